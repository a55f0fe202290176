// Stand-in for the ctSchedule ActiveX scheduling control that AxctSchedule wraps, written from
// EltaRia's SchedulingControl and the wrapper. It draws plainly: a list column with one row per item,
// a date ruler over the visible dates, colour bands, and each row's time bars in their styles. Bars are
// drawn, moved and resized with the mouse, and the control's events go to the sinks handed to Advise.
// Dates are whole OLE automation dates (days since 30 Dec 1899); times are minutes since midnight.
// Items and bars are numbered from 1; 0 means none.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CTSCHEDULELib;

namespace ctSchedule
{
    public partial class ctScheduleControl : Control, _DctSchedule
    {
        private class Bar
        {
            public int TimeStart, TimeEnd, DateStart, DateEnd, Data, Z;
            public string KeyID = string.Empty, Text = string.Empty;
            public short Style, FillType, TextAlign;
        }

        private class Item
        {
            public string Text;
            public int Data;
            public readonly List<Bar> Bars = new List<Bar>();
        }

        private class BarStyle
        {
            public short Height, VOffset, FillType, StartImage, EndImage;
            public uint BackColor = 0xFF8080, ForeColor, BorderColor, GradColorFrom = 0xFFFFFF, GradColorTo = 0xFF8080;
        }

        private class ColorBar
        {
            public int TimeStart, TimeEnd, DateStart, DateEnd;
            public uint Color;
            public short Index;
        }

        private enum Drag { None, New, Move, Start, End }

        private const int ListWidth = 140, RulerHeight = 36, RowHeight = 24, Grip = 4;

        private readonly List<Item> _items = new List<Item>();
        private readonly List<BarStyle> _styles = new List<BarStyle>();
        private readonly List<ColorBar> _colorBars = new List<ColorBar>();
        private readonly List<_DctScheduleEvents> _sinks = new List<_DctScheduleEvents>();
        private readonly VScrollBar _scroll = new VScrollBar { Dock = DockStyle.Right };
        private readonly ToolTip _tips = new ToolTip();
        private int _timeStart, _timeEnd = 1440, _dateStart, _dateEnd, _step = 1440;
        private bool _drawn;
        private short _overIndex, _overBar;

        // The bar being drawn or dragged, where the drag began, and the bar's span when it began.
        private Drag _drag;
        private Bar _dragBar;
        private short _dragIndex, _dragNumber;
        private Point _dragFrom;
        private int[] _dragSpan;

        public ctScheduleControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            _dateStart = _dateEnd = (int)DateTime.Today.ToOADate();
            _scroll.ValueChanged += (sender, e) => Invalidate();
            Controls.Add(_scroll);
        }

        /// <summary>Hands the control's events to a sink, as a connection point does.</summary>
        public void Advise(_DctScheduleEvents sink)
        {
            _sinks.Add(sink);
        }

        private void Raise(Action<_DctScheduleEvents> call)
        {
            foreach (_DctScheduleEvents sink in _sinks.ToArray())
                call(sink);
        }

        #region Items, bars and styles

        private Item ItemAt(short nIndex)
        {
            return _items[nIndex - 1];
        }

        private Bar BarAt(short nIndex, short nBar)
        {
            return _items[nIndex - 1].Bars[nBar - 1];
        }

        private BarStyle StyleAt(short nIndex)
        {
            return _styles[nIndex - 1];
        }

        public void ClearSchedule()
        {
            _items.Clear();
            _colorBars.Clear();
            _overIndex = _overBar = 0;
            Invalidate();
        }

        public short AddItem(string strText)
        {
            _items.Add(new Item { Text = strText });
            Invalidate();
            return (short)_items.Count;
        }

        public string get_ItemText(short nIndex) { return ItemAt(nIndex).Text; }
        public int get_ItemData(short nIndex) { return ItemAt(nIndex).Data; }
        public void set_ItemData(short nIndex, int p1) { ItemAt(nIndex).Data = p1; }
        public short get_BarCount(short nIndex) { return (short)ItemAt(nIndex).Bars.Count; }

        public short AddTimeBar(short nIndex, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd)
        {
            return AddBar(nIndex, lTimeStart, lTimeEnd, lDateStart, lDateEnd, string.Empty, false);
        }

        public short AddKeyTimeBar(short nIndex, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd, string cKeyID)
        {
            return AddBar(nIndex, lTimeStart, lTimeEnd, lDateStart, lDateEnd, cKeyID, false);
        }

        private short AddBar(short nIndex, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd, string cKeyID, bool mouse)
        {
            List<Bar> bars = ItemAt(nIndex).Bars;
            bars.Add(new Bar { TimeStart = lTimeStart, TimeEnd = lTimeEnd, DateStart = lDateStart, DateEnd = lDateEnd, KeyID = cKeyID ?? string.Empty, Z = bars.Count });
            short nBar = (short)bars.Count;
            Invalidate();
            Raise(s => s.BarAdded(nIndex, nBar, mouse, !string.IsNullOrEmpty(cKeyID)));
            return nBar;
        }

        public int get_BarTimeStart(short nIndex, short nBar) { return BarAt(nIndex, nBar).TimeStart; }
        public int get_BarTimeEnd(short nIndex, short nBar) { return BarAt(nIndex, nBar).TimeEnd; }
        public int get_BarDateStart(short nIndex, short nBar) { return BarAt(nIndex, nBar).DateStart; }
        public int get_BarDateEnd(short nIndex, short nBar) { return BarAt(nIndex, nBar).DateEnd; }
        public string get_BarKeyID(short nIndex, short nBar) { return BarAt(nIndex, nBar).KeyID; }
        public int get_BarData(short nIndex, short nBar) { return BarAt(nIndex, nBar).Data; }
        public void set_BarData(short nIndex, short nBar, int p2) { BarAt(nIndex, nBar).Data = p2; }
        public string get_BarText(short nIndex, short nBar) { return BarAt(nIndex, nBar).Text; }
        public void set_BarText(short nIndex, short nBar, string p2) { BarAt(nIndex, nBar).Text = p2 ?? string.Empty; Invalidate(); }
        public void set_BarTextAlign(short nIndex, short nBar, short p2) { BarAt(nIndex, nBar).TextAlign = p2; Invalidate(); }
        public void set_BarStyle(short nIndex, short nBar, short p2) { BarAt(nIndex, nBar).Style = p2; Invalidate(); }
        public void set_BarFillType(short nIndex, short nBar, short p2) { BarAt(nIndex, nBar).FillType = p2; Invalidate(); }

        public bool BringToFront(short nIndex, short nBar)
        {
            List<Bar> bars = ItemAt(nIndex).Bars;
            BarAt(nIndex, nBar).Z = bars.Max(b => b.Z) + 1;
            Invalidate();
            return true;
        }

        public bool SendToBack(short nIndex, short nBar)
        {
            List<Bar> bars = ItemAt(nIndex).Bars;
            BarAt(nIndex, nBar).Z = bars.Min(b => b.Z) - 1;
            Invalidate();
            return true;
        }

        /// <summary>Adds a colour band over the span, on row nIndex or, for 0, on every row.</summary>
        public short AddColorBar(int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd, uint clrTimeColor, short nIndex)
        {
            _colorBars.Add(new ColorBar { TimeStart = lTimeStart, TimeEnd = lTimeEnd, DateStart = lDateStart, DateEnd = lDateEnd, Color = clrTimeColor, Index = nIndex });
            Invalidate();
            return (short)_colorBars.Count;
        }

        /// <summary>Styles are numbered from 1; a bar of style 0, or of a style not added, is drawn plain.</summary>
        public short AddBarStyle(short nHeight, short nVOffset)
        {
            _styles.Add(new BarStyle { Height = nHeight, VOffset = nVOffset });
            return (short)_styles.Count;
        }

        public void ClearBarStyles()
        {
            _styles.Clear();
            Invalidate();
        }

        public void set_StyleBarHeight(short nIndex, short p1) { StyleAt(nIndex).Height = p1; }
        public void set_StyleVOffset(short nIndex, short p1) { StyleAt(nIndex).VOffset = p1; }
        public void set_StyleFillType(short nIndex, short p1) { StyleAt(nIndex).FillType = p1; }
        public void set_StyleBackColor(short nIndex, uint p1) { StyleAt(nIndex).BackColor = p1; }
        public void set_StyleForeColor(short nIndex, uint p1) { StyleAt(nIndex).ForeColor = p1; }
        public void set_StyleBorderColor(short nIndex, uint p1) { StyleAt(nIndex).BorderColor = p1; }
        public void set_StyleGradColorFrom(short nIndex, uint p1) { StyleAt(nIndex).GradColorFrom = p1; }
        public void set_StyleGradColorTo(short nIndex, uint p1) { StyleAt(nIndex).GradColorTo = p1; }
        public void set_StyleStartImage(short nIndex, short p1) { StyleAt(nIndex).StartImage = p1; }
        public void set_StyleEndImage(short nIndex, short p1) { StyleAt(nIndex).EndImage = p1; }

        #endregion

        #region The view

        /// <summary>The first and last dates shown; each shows the minutes TimeStart to TimeEnd.</summary>
        public int DateStart { get { return _dateStart; } set { _dateStart = value; Invalidate(); } }
        public int DateEnd { get { return _dateEnd; } set { _dateEnd = value; Invalidate(); } }
        public int TimeStart { get { return _timeStart; } set { _timeStart = value; Invalidate(); } }
        public int TimeEnd { get { return _timeEnd; } set { _timeEnd = value; Invalidate(); } }

        /// <summary>
        /// Shows the span and makes nMinSize minutes the step that drawn and dragged bars keep to;
        /// returns the width of a step in pixels.
        /// </summary>
        public short SetView(int nTimeStart, int nTimeEnd, int nDteStart, int nDateEnd, short nMinSize)
        {
            _timeStart = nTimeStart;
            _timeEnd = nTimeEnd;
            _dateStart = nDteStart;
            _dateEnd = nDateEnd;
            _step = Math.Max((short)1, nMinSize);
            Invalidate();
            return (short)(_step * ScheduleArea(ClientRectangle).Width / Math.Max(1, TotalMinutes));
        }

        public bool TextIntoView { get; set; }
        public bool TimeLines { get; set; }
        public int TimeLineStart { get; set; }
        public enumLineType TimeLineWidth { get; set; }
        public short TipsDelay { get { return (short)_tips.InitialDelay; } set { _tips.InitialDelay = value; } }
        public string PrintTitle { get; set; }
        public string PrintSubTitle { get; set; }

        uint _DctSchedule.BackColor
        {
            get { return (uint)ColorTranslator.ToOle(BackColor); }
            set { BackColor = ColorTranslator.FromOle((int)value); }
        }

        private int DayMinutes { get { return _timeEnd > _timeStart ? _timeEnd - _timeStart : 1440; } }
        private int TotalMinutes { get { return (_dateEnd - _dateStart + 1) * DayMinutes; } }

        private Rectangle ScheduleArea(Rectangle bounds)
        {
            int scroll = _scroll.Visible && bounds == ClientRectangle ? _scroll.Width : 0;
            return new Rectangle(bounds.Left + ListWidth, bounds.Top + RulerHeight, Math.Max(1, bounds.Width - ListWidth - scroll), Math.Max(0, bounds.Height - RulerHeight));
        }

        /// <summary>The x of a date and time: each date shows only its minutes TimeStart to TimeEnd.</summary>
        private float XOf(Rectangle area, int date, int time)
        {
            double minutes = (double)(date - _dateStart) * DayMinutes + Math.Min(Math.Max(time - _timeStart, 0), DayMinutes);
            return (float)(area.Left + minutes * area.Width / TotalMinutes);
        }

        /// <summary>The date and time at x, kept to the view's step.</summary>
        private void PointAt(Rectangle area, int x, bool end, out int date, out int time)
        {
            double minutes = Math.Min(Math.Max(x - area.Left, 0), area.Width) * (double)TotalMinutes / area.Width;
            int step = Math.Min(_step, DayMinutes);
            FromShown((int)Math.Round(minutes / step) * step, end, out date, out time);
        }

        /// <summary>
        /// The date and time a number of shown minutes after the view's start. Where dates show only
        /// part of the day, an end that falls between two dates is the end of the earlier one.
        /// </summary>
        private void FromShown(int shown, bool end, out int date, out int time)
        {
            int dayStart = _timeEnd > _timeStart ? _timeStart : 0;
            date = _dateStart + (int)Math.Floor((double)shown / DayMinutes);
            time = dayStart + (shown - (date - _dateStart) * DayMinutes);
            if (end && DayMinutes < 1440 && time == dayStart && shown > 0)
            {
                date--;
                time = dayStart + DayMinutes;
            }
        }

        private int FirstRow { get { return _scroll.Visible ? _scroll.Value : 0; } }

        /// <summary>The item (from 1) and the bar (from 1, topmost first) under the point; 0 for none.</summary>
        private void HitTest(Point p, out short nIndex, out short nBar)
        {
            nIndex = nBar = 0;
            Rectangle area = ScheduleArea(ClientRectangle);
            if (p.Y < area.Top)
                return;
            int row = (p.Y - area.Top) / RowHeight + FirstRow;
            if (row >= _items.Count)
                return;
            nIndex = (short)(row + 1);
            if (p.X < area.Left)
                return;
            List<Bar> bars = _items[row].Bars;
            foreach (Bar bar in bars.OrderByDescending(b => b.Z))
            {
                if (BarRectangle(area, row - FirstRow, bar).Contains(p))
                {
                    nBar = (short)(bars.IndexOf(bar) + 1);
                    return;
                }
            }
        }

        private RectangleF BarRectangle(Rectangle area, int visibleRow, Bar bar)
        {
            float left = XOf(area, bar.DateStart, bar.TimeStart);
            float right = Math.Max(XOf(area, bar.DateEnd, bar.TimeEnd), left + 2);
            BarStyle style = bar.Style > 0 && bar.Style <= _styles.Count ? _styles[bar.Style - 1] : null;
            int height = style != null && style.Height > 0 ? Math.Min((int)style.Height, RowHeight) : RowHeight - 6;
            int offset = style != null && style.Height > 0 ? Math.Min((int)style.VOffset, RowHeight - height) : 3;
            return new RectangleF(left, area.Top + visibleRow * RowHeight + offset, right - left, height);
        }

        #endregion

        #region Drawing, printing and images

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScroll();
        }

        private void UpdateScroll()
        {
            int visibleRows = Math.Max(1, (ClientSize.Height - RulerHeight) / RowHeight);
            _scroll.Visible = _items.Count > visibleRows;
            _scroll.Maximum = Math.Max(0, _items.Count - 1);
            _scroll.LargeChange = visibleRows;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!_drawn)
            {
                _drawn = true;
                Raise(s => s.FirstDraw());
            }
            UpdateScroll();
            Draw(e.Graphics, ClientRectangle, FirstRow);
        }

        private static Color FromOle(uint color)
        {
            return ColorTranslator.FromOle((int)color);
        }

        /// <summary>Draws the list, the ruler, the colour bands and the bars into bounds.</summary>
        private void Draw(Graphics g, Rectangle bounds, int firstRow)
        {
            Rectangle area = ScheduleArea(bounds);
            g.FillRectangle(SystemBrushes.Window, bounds);
            g.FillRectangle(SystemBrushes.Control, bounds.Left, bounds.Top, bounds.Width, RulerHeight);
            g.FillRectangle(SystemBrushes.Control, bounds.Left, area.Top, ListWidth, area.Height);
            int rows = Math.Min(_items.Count - firstRow, (area.Height + RowHeight - 1) / RowHeight);

            foreach (ColorBar band in _colorBars)
            {
                float left = XOf(area, band.DateStart, band.TimeStart);
                float right = XOf(area, band.DateEnd, band.TimeEnd);
                float top = band.Index == 0 ? area.Top : area.Top + (band.Index - 1 - firstRow) * RowHeight;
                float height = band.Index == 0 ? area.Height : RowHeight;
                using (Brush brush = new SolidBrush(FromOle(band.Color)))
                    g.FillRectangle(brush, left, top, right - left, height);
            }

            DrawRuler(g, area);

            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                for (int r = 0; r < rows; r++)
                {
                    Item item = _items[firstRow + r];
                    int top = area.Top + r * RowHeight;
                    g.DrawString(item.Text, Font, SystemBrushes.ControlText, new RectangleF(bounds.Left + 4, top, ListWidth - 8, RowHeight), format);
                    g.DrawLine(SystemPens.ControlLight, bounds.Left, top + RowHeight - 1, area.Right, top + RowHeight - 1);

                    Region clip = g.Clip;
                    g.SetClip(area, CombineMode.Intersect);
                    foreach (Bar bar in item.Bars.OrderBy(b => b.Z))
                        DrawBar(g, area, r, bar, format);
                    g.Clip = clip;
                }
            }
            g.DrawLine(SystemPens.ControlDark, area.Left - 1, bounds.Top, area.Left - 1, bounds.Bottom);
            g.DrawLine(SystemPens.ControlDark, bounds.Left, area.Top - 1, bounds.Right, area.Top - 1);
        }

        /// <summary>
        /// Two lines of dates over the schedule: days or hours below, and months or days above, as
        /// the width allows; time lines, when on, run down from each lower mark.
        /// </summary>
        private void DrawRuler(Graphics g, Rectangle area)
        {
            float dayWidth = (float)area.Width / (_dateEnd - _dateStart + 1);
            bool hours = _timeEnd > _timeStart && _timeEnd - _timeStart < 1440;
            using (Pen line = new Pen(Color.Gainsboro, TimeLineWidth == enumLineType.ctNormal ? 1 : 2))
            {
                for (int date = _dateStart; date <= _dateEnd; date++)
                {
                    DateTime day = DateTime.FromOADate(date);
                    float x = XOf(area, date, _timeStart);
                    if (hours)
                    {
                        if (dayWidth > 60)
                            g.DrawString(day.ToString("ddd d MMM"), Font, SystemBrushes.ControlText, x + 2, area.Top - RulerHeight + 2);
                        int every = Math.Max(1, (int)Math.Ceiling(30 * (_timeEnd - _timeStart) / 60f / dayWidth));
                        for (int hour = (_timeStart + 59) / 60; hour * 60 <= _timeEnd; hour += every)
                        {
                            float hx = XOf(area, date, hour * 60);
                            g.DrawString(hour.ToString("00"), Font, SystemBrushes.ControlText, hx + 1, area.Top - RulerHeight / 2 + 2);
                            if (TimeLines)
                                g.DrawLine(line, hx, area.Top, hx, area.Bottom);
                        }
                    }
                    else
                    {
                        if (day.Day == 1 || date == _dateStart)
                            g.DrawString(day.ToString("MMMM yyyy"), Font, SystemBrushes.ControlText, x + 2, area.Top - RulerHeight + 2);
                        if (dayWidth >= 18 || day.DayOfWeek == DayOfWeek.Monday && dayWidth >= 3)
                            g.DrawString(day.Day.ToString(), Font, SystemBrushes.ControlText, x + 1, area.Top - RulerHeight / 2 + 2);
                        if (TimeLines && (dayWidth >= 6 || day.DayOfWeek == DayOfWeek.Monday))
                            g.DrawLine(line, x, area.Top, x, area.Bottom);
                    }
                    g.DrawLine(SystemPens.ControlDark, x, area.Top - RulerHeight / 2, x, area.Top);
                }
            }
        }

        private void DrawBar(Graphics g, Rectangle area, int visibleRow, Bar bar, StringFormat format)
        {
            RectangleF r = BarRectangle(area, visibleRow, bar);
            if (r.Right < area.Left || r.Left > area.Right)
                return;
            BarStyle style = bar.Style > 0 && bar.Style <= _styles.Count ? _styles[bar.Style - 1] : new BarStyle();
            // Fill type 0 is plain; 1 runs the gradient left to right, 2 top to bottom.
            if (bar.FillType == 1 || bar.FillType == 2)
            {
                LinearGradientMode mode = bar.FillType == 1 ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
                using (Brush brush = new LinearGradientBrush(r, FromOle(style.GradColorFrom), FromOle(style.GradColorTo), mode))
                    g.FillRectangle(brush, r);
            }
            else
            {
                using (Brush brush = new SolidBrush(FromOle(style.BackColor)))
                    g.FillRectangle(brush, r);
            }
            using (Pen border = new Pen(FromOle(style.BorderColor)))
                g.DrawRectangle(border, r.X, r.Y, r.Width, r.Height);

            // The text stays within the part of the bar in view.
            RectangleF text = RectangleF.Intersect(r, area);
            format.Alignment = bar.TextAlign == 1 ? StringAlignment.Far : bar.TextAlign == 2 ? StringAlignment.Center : StringAlignment.Near;
            using (Brush brush = new SolidBrush(FromOle(style.ForeColor)))
                g.DrawString(bar.Text, Font, brush, TextIntoView ? text : r, format);
            format.Alignment = StringAlignment.Near;
        }

        /// <summary>Prints every row, with the title and subtitle above, scaled to the page.</summary>
        public bool PrintSchedule()
        {
            using (PrintDocument document = new PrintDocument { DocumentName = PrintTitle ?? "Schedule" })
            {
                document.DefaultPageSettings.Landscape = true;
                document.PrintPage += (sender, e) => PrintPage(e.Graphics, e.MarginBounds);
                try
                {
                    document.Print();
                    return true;
                }
                catch (InvalidPrinterException)
                {
                    return false;
                }
            }
        }

        private void PrintPage(Graphics g, Rectangle page)
        {
            using (Font title = new Font(Font.FontFamily, 14, FontStyle.Bold))
            {
                g.DrawString(PrintTitle ?? string.Empty, title, Brushes.Black, page.Left, page.Top);
                g.DrawString(PrintSubTitle ?? string.Empty, Font, Brushes.Black, page.Left, page.Top + title.Height + 2);
                int top = page.Top + title.Height + Font.Height + 10;
                Size size = new Size(ClientSize.Width, RulerHeight + _items.Count * RowHeight);
                float scale = Math.Min(1f, Math.Min((float)page.Width / size.Width, (float)(page.Bottom - top) / size.Height));
                g.TranslateTransform(page.Left, top);
                g.ScaleTransform(scale, scale);
                Draw(g, new Rectangle(Point.Empty, size), 0);
            }
        }

        /// <summary>Saves the schedule as drawn to a JPEG; a width or height below 1 takes the control's own.</summary>
        public bool CreateJPG(string strFileName, short nWidth, short nHeight)
        {
            int width = nWidth > 0 ? nWidth : Math.Max(1, ClientSize.Width);
            int height = nHeight > 0 ? nHeight : Math.Max(1, ClientSize.Height);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    Draw(g, new Rectangle(0, 0, width, height), FirstRow);
                bitmap.Save(strFileName, ImageFormat.Jpeg);
            }
            return true;
        }

        #endregion

        #region Mouse and keys

        private static short Shift()
        {
            Keys keys = ModifierKeys;
            return (short)(((keys & Keys.Shift) != 0 ? 1 : 0) | ((keys & Keys.Control) != 0 ? 2 : 0) | ((keys & Keys.Alt) != 0 ? 4 : 0));
        }

        private static short Button(MouseButtons button)
        {
            return (short)(button == MouseButtons.Left ? 1 : button == MouseButtons.Right ? 2 : button == MouseButtons.Middle ? 4 : 0);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_scroll.Visible)
                _scroll.Value = Math.Max(0, Math.Min(_scroll.Maximum - _scroll.LargeChange + 1, _scroll.Value - Math.Sign(e.Delta)));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Raise(s => s.MouseDown(Button(e.Button), Shift(), e.X, e.Y));
            if (e.Button != MouseButtons.Left)
                return;
            short nIndex, nBar;
            HitTest(e.Location, out nIndex, out nBar);
            Rectangle area = ScheduleArea(ClientRectangle);
            if (nIndex == 0 || e.X < area.Left)
                return;
            _dragIndex = nIndex;
            _dragNumber = nBar;
            _dragFrom = e.Location;
            if (nBar == 0)
            {
                _drag = Drag.New;
                _dragBar = new Bar();
                PointAt(area, e.X, false, out _dragBar.DateStart, out _dragBar.TimeStart);
                _dragBar.DateEnd = _dragBar.DateStart;
                _dragBar.TimeEnd = _dragBar.TimeStart;
                return;
            }
            _dragBar = BarAt(nIndex, nBar);
            _dragSpan = new[] { _dragBar.DateStart, _dragBar.TimeStart, _dragBar.DateEnd, _dragBar.TimeEnd };
            RectangleF r = BarRectangle(area, nIndex - 1 - FirstRow, _dragBar);
            _drag = e.X <= r.Left + Grip ? Drag.Start : e.X >= r.Right - Grip ? Drag.End : Drag.Move;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Raise(s => s.MouseMove(Button(e.Button), Shift(), e.X, e.Y));
            short nIndex, nBar;
            HitTest(e.Location, out nIndex, out nBar);
            if (nIndex != _overIndex || nBar != _overBar)
            {
                _overIndex = nIndex;
                _overBar = nBar;
                _tips.SetToolTip(this, nBar == 0 ? null : get_BarText(nIndex, nBar));
                Raise(s => s.ScheduleOver(nIndex, nBar));
            }
            if (_drag != Drag.None && Math.Abs(e.X - _dragFrom.X) > 3)
                DragTo(e.X);
        }

        /// <summary>Moves the dragged end, or the whole bar, to x, keeping to the view's step.</summary>
        private void DragTo(int x)
        {
            Rectangle area = ScheduleArea(ClientRectangle);
            int date, time;
            PointAt(area, x, _drag != Drag.Start, out date, out time);
            switch (_drag)
            {
                case Drag.New:
                case Drag.End:
                    _dragBar.DateEnd = date;
                    _dragBar.TimeEnd = time;
                    break;
                case Drag.Start:
                    _dragBar.DateStart = date;
                    _dragBar.TimeStart = time;
                    break;
                case Drag.Move:
                    int fromDate, fromTime;
                    PointAt(area, _dragFrom.X, false, out fromDate, out fromTime);
                    PointAt(area, x, false, out date, out time);
                    int shift = (date - fromDate) * DayMinutes + (time - fromTime);
                    Shifted(_dragSpan[0], _dragSpan[1], shift, false, out _dragBar.DateStart, out _dragBar.TimeStart);
                    Shifted(_dragSpan[2], _dragSpan[3], shift, true, out _dragBar.DateEnd, out _dragBar.TimeEnd);
                    break;
            }
            Invalidate();
        }

        /// <summary>A date and time moved by a number of shown minutes.</summary>
        private void Shifted(int date, int time, int minutes, bool end, out int newDate, out int newTime)
        {
            int shown = (date - _dateStart) * DayMinutes + Math.Min(Math.Max(time - (_timeEnd > _timeStart ? _timeStart : 0), 0), DayMinutes);
            FromShown(shown + minutes, end, out newDate, out newTime);
        }

        private static bool Before(int date, int time, int otherDate, int otherTime)
        {
            return date < otherDate || date == otherDate && time < otherTime;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Raise(s => s.MouseUp(Button(e.Button), Shift(), e.X, e.Y));
            short nIndex, nBar;
            HitTest(e.Location, out nIndex, out nBar);
            Drag drag = _drag;
            _drag = Drag.None;
            if (drag == Drag.New)
            {
                Bar b = _dragBar;
                if (Before(b.DateEnd, b.TimeEnd, b.DateStart, b.TimeStart))
                    AddBar(_dragIndex, b.TimeEnd, b.TimeStart, b.DateEnd, b.DateStart, string.Empty, true);
                else if (Before(b.DateStart, b.TimeStart, b.DateEnd, b.TimeEnd))
                    AddBar(_dragIndex, b.TimeStart, b.TimeEnd, b.DateStart, b.DateEnd, string.Empty, true);
                return;
            }
            if (drag != Drag.None)
            {
                Bar b = _dragBar;
                if (!Before(b.DateStart, b.TimeStart, b.DateEnd, b.TimeEnd))
                {
                    b.DateStart = _dragSpan[0]; b.TimeStart = _dragSpan[1]; b.DateEnd = _dragSpan[2]; b.TimeEnd = _dragSpan[3];
                    Invalidate();
                }
                else if (!new[] { b.DateStart, b.TimeStart, b.DateEnd, b.TimeEnd }.SequenceEqual(_dragSpan))
                {
                    short index = _dragIndex, number = _dragNumber;
                    Raise(s => s.BarChanged(index, number, b.KeyID, b.TimeStart, b.TimeEnd, b.DateStart, b.DateEnd));
                    return;
                }
            }
            if (nIndex == 0 || e.X < ScheduleArea(ClientRectangle).Left)
                return;
            if (nBar != 0 && e.Button == MouseButtons.Left)
                Raise(s => s.BarLeftClick(nIndex, nBar));
            if (nBar != 0 && e.Button == MouseButtons.Right)
                Raise(s => s.BarRightClick(nIndex, nBar));
            Raise(s => s.ScheduleClick((short)e.X, (short)e.Y, Button(e.Button)));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            short nIndex, nBar;
            HitTest(e.Location, out nIndex, out nBar);
            if (nBar != 0 && e.Button == MouseButtons.Left)
                Raise(s => s.BarDblClick(nIndex, nBar));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Raise(s => s.KeyDown((short)e.KeyCode, Shift()));
        }

        #endregion
    }
}
