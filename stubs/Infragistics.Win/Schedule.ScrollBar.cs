// Stand-in for the scroll bar of the suite's core library (Infragistics.Win.UltraWinScrollBar) that the
// schedule part calls: the scroll bar's range and value (ScrollBarInfo) and the element that draws
// it with arrows, track and thumb and scrolls it by arrow, page and thumb drag. Values run from Minimum to
// Maximum; LargeChange is the page the thumb stands for.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>The look settings of scroll bars.</summary>
	[Serializable]
	public partial class ScrollBarLook : SubObjectBase, ISerializable
	{
		private AppearancesCollection appearances;

		public ScrollBarLook() { }

		public ScrollBarLook(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		/// <summary>
		/// Reads nothing from the serialization info in this stub, so a deserialized look has only
		/// its default settings; the library's look restores the settings it saved.
		/// </summary>
		protected ScrollBarLook(SerializationInfo info, StreamingContext context) { }

		/// <summary>
		/// Writes nothing in this stub, so serializing a look keeps none of its settings; the
		/// library's look writes them out.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) { }

		public void InitializeAppearances(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		/// <summary>
		/// Always false in this stub, so a designer never writes the look out; the library's look
		/// answers true when any of its settings differ from their defaults.
		/// </summary>
		public bool ShouldSerialize() { return false; }

		/// <summary>
		/// Does nothing in this stub; the library's look puts its settings back to their defaults.
		/// </summary>
		public void Reset() { }
	}

	/// <summary>The range, value and steps of a scroll bar.</summary>
	public partial class ScrollBarInfo : IDisposable
	{
		private Control control;
		private Orientation orientation;
		private int minimum;
		private int maximum = 100;
		private int value;
		private int smallChange = 1;
		private int largeChange = 10;
		private bool visible = true;
		private bool enabled = true;
		private ScrollBarLook scrollBarLook;

		public event ScrollEventHandler Scroll;
		public event EventHandler ValueChanged;

		public ScrollBarInfo(Control control, Orientation orientation, AppearancesCollection appearances)
		{
			this.control = control;
			this.orientation = orientation;
		}

		public Control Control { get { return this.control; } }
		public Orientation Orientation { get { return this.orientation; } }
		public ScrollBarLook ScrollBarLook { get { return this.scrollBarLook; } set { this.scrollBarLook = value; } }
		public bool Visible { get { return this.visible; } set { this.visible = value; } }
		public bool Enabled { get { return this.enabled; } set { this.enabled = value; } }
		public int SmallChange { get { return this.smallChange; } set { this.smallChange = Math.Max(0, value); } }
		public int LargeChange { get { return this.largeChange; } set { this.largeChange = Math.Max(0, value); } }

		public int Minimum
		{
			get { return this.minimum; }
			set { this.Initialize(value, Math.Max(value, this.maximum), this.smallChange, this.largeChange); }
		}

		public int Maximum
		{
			get { return this.maximum; }
			set { this.Initialize(Math.Min(value, this.minimum), value, this.smallChange, this.largeChange); }
		}

		public int Value
		{
			get { return this.value; }
			set
			{
				int newValue = Math.Max(this.minimum, Math.Min(this.maximum, value));
				if (newValue == this.value)
					return;
				this.value = newValue;
				EventHandler handler = this.ValueChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		/// <summary>Sets the range and steps; the value is kept inside the range.</summary>
		public void Initialize(int minimum, int maximum, int smallChange, int largeChange)
		{
			this.minimum = minimum;
			this.maximum = Math.Max(minimum, maximum);
			this.smallChange = smallChange;
			this.largeChange = largeChange;
			this.value = Math.Max(this.minimum, Math.Min(this.maximum, this.value));
		}

		/// <summary>Raises Scroll for a user scroll to <paramref name="newValue"/>, then sets the value unless a handler changed it.</summary>
		public void PerformScroll(ScrollEventType type, int newValue)
		{
			newValue = Math.Max(this.minimum, Math.Min(this.maximum, newValue));
			ScrollEventArgs e = new ScrollEventArgs(type, this.value, newValue,
				this.orientation == Orientation.Vertical ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll);
			ScrollEventHandler handler = this.Scroll;
			if (handler != null)
				handler(this, e);
			this.Value = e.NewValue;
			if (this.control != null)
				this.control.Invalidate();
		}

		public void Dispose()
		{
			this.Scroll = null;
			this.ValueChanged = null;
		}
	}

	/// <summary>Draws a ScrollBarInfo and scrolls it with the mouse.</summary>
	public partial class ScrollBarUIElement : UIElement
	{
		private ScrollBarInfo info;
		private bool draggingThumb;
		private int dragOffset;

		public ScrollBarUIElement(UIElement parent, ScrollBarInfo scrollBarInfo) : base(parent)
		{
			this.info = scrollBarInfo;
		}

		public ScrollBarInfo ScrollBarInfo { get { return this.info; } }

		/// <summary>Points the element at another scroll bar, as when it is reused.</summary>
		public void Initialize(ScrollBarInfo scrollBarInfo)
		{
			this.info = scrollBarInfo;
		}

		private bool Vertical { get { return this.info.Orientation == Orientation.Vertical; } }

		private int ArrowLength
		{
			get
			{
				Rectangle r = this.Rect;
				int length = this.Vertical ? r.Width : r.Height;
				int total = this.Vertical ? r.Height : r.Width;
				return Math.Min(length, total / 2);
			}
		}

		private Rectangle TrackRect
		{
			get
			{
				Rectangle r = this.Rect;
				int arrow = this.ArrowLength;
				return this.Vertical ? new Rectangle(r.X, r.Y + arrow, r.Width, r.Height - 2 * arrow)
					: new Rectangle(r.X + arrow, r.Y, r.Width - 2 * arrow, r.Height);
			}
		}

		private Rectangle ThumbRect
		{
			get
			{
				Rectangle track = this.TrackRect;
				int range = this.info.Maximum - this.info.Minimum;
				int trackLength = this.Vertical ? track.Height : track.Width;
				if (range <= 0 || trackLength <= 8)
					return Rectangle.Empty;
				int page = Math.Max(1, this.info.LargeChange);
				int thumb = Math.Max(8, trackLength * page / (range + page));
				int offset = (trackLength - thumb) * (this.info.Value - this.info.Minimum) / range;
				return this.Vertical ? new Rectangle(track.X, track.Y + offset, track.Width, thumb)
					: new Rectangle(track.X + offset, track.Y, thumb, track.Height);
			}
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Graphics g = drawParams.Graphics;
			Rectangle r = this.Rect;
			int arrow = this.ArrowLength;
			bool enabled = this.info.Enabled && this.info.Maximum > this.info.Minimum;
			using (Brush track = new SolidBrush(SystemColors.ScrollBar))
				g.FillRectangle(track, r);
			ButtonState state = enabled ? ButtonState.Normal : ButtonState.Inactive;
			if (this.Vertical)
			{
				ControlPaint.DrawScrollButton(g, new Rectangle(r.X, r.Y, r.Width, arrow), ScrollButton.Up, state);
				ControlPaint.DrawScrollButton(g, new Rectangle(r.X, r.Bottom - arrow, r.Width, arrow), ScrollButton.Down, state);
			}
			else
			{
				ControlPaint.DrawScrollButton(g, new Rectangle(r.X, r.Y, arrow, r.Height), ScrollButton.Left, state);
				ControlPaint.DrawScrollButton(g, new Rectangle(r.Right - arrow, r.Y, arrow, r.Height), ScrollButton.Right, state);
			}
			Rectangle thumb = this.ThumbRect;
			if (enabled && !thumb.IsEmpty)
				ControlPaint.DrawButton(g, thumb, ButtonState.Normal);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.info.Enabled)
				return true;
			Point p = new Point(e.X, e.Y);
			Rectangle r = this.Rect;
			int arrow = this.ArrowLength;
			int pos = this.Vertical ? p.Y - r.Y : p.X - r.X;
			int length = this.Vertical ? r.Height : r.Width;
			Rectangle thumb = this.ThumbRect;
			if (pos < arrow)
				this.info.PerformScroll(ScrollEventType.SmallDecrement, this.info.Value - this.info.SmallChange);
			else if (pos >= length - arrow)
				this.info.PerformScroll(ScrollEventType.SmallIncrement, this.info.Value + this.info.SmallChange);
			else if (thumb.Contains(p))
			{
				this.draggingThumb = true;
				this.dragOffset = this.Vertical ? p.Y - thumb.Y : p.X - thumb.X;
				captureMouseForElement = this;
			}
			else if (this.Vertical ? p.Y < thumb.Y : p.X < thumb.X)
				this.info.PerformScroll(ScrollEventType.LargeDecrement, this.info.Value - Math.Max(1, this.info.LargeChange));
			else
				this.info.PerformScroll(ScrollEventType.LargeIncrement, this.info.Value + Math.Max(1, this.info.LargeChange));
			this.Invalidate();
			return true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!this.draggingThumb)
				return;
			Rectangle track = this.TrackRect;
			Rectangle thumb = this.ThumbRect;
			int trackLength = (this.Vertical ? track.Height - thumb.Height : track.Width - thumb.Width);
			if (trackLength <= 0)
				return;
			int pos = (this.Vertical ? e.Y - track.Y : e.X - track.X) - this.dragOffset;
			int value = this.info.Minimum + (int)Math.Round((double)pos * (this.info.Maximum - this.info.Minimum) / trackLength);
			this.info.PerformScroll(ScrollEventType.ThumbTrack, value);
			this.Invalidate();
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (this.draggingThumb)
			{
				this.draggingThumb = false;
				this.info.PerformScroll(ScrollEventType.EndScroll, this.info.Value);
			}
			return true;
		}
	}
}
