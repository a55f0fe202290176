// Stand-in for the tab manager of the suite's core library (Infragistics.Win.UltraWinTabs) that the tab
// control part builds on. The manager lays out the provider's tabs in rows along one edge
// (measured with the provider's metrics font, sized by the layout style, wrapped into rows or scrolled
// in one row), keeps the selected, hot-tracked and first displayed tab, answers the navigation
// questions (next/previous selectable tab, tab of the next row), moves tabs and raises the change and
// scroll events that the provider's control turns into its own. The elements it creates
// (Tabs.Elements.cs) draw the tabs and hand clicks back to it. Written from Infragistics.Win.UltraWinTabControl's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>Lays out, selects, scrolls and moves the tabs of an <see cref="ITabProvider"/>.</summary>
	public partial class TabManager : IDisposable
	{
		private const int ScrollButtonExtent = 16;
		private const int SelectedTabRise = 2;

		private ITabProvider provider;
		private ITabItem selectedTabItem;
		private ITabItem hotTrackTabItem;
		private ITabItem firstDisplayedTabItem;
		private Font metricsFont;
		private bool layoutDirty = true;
		private bool disposed;

		// Layout results: the rows (ArrayLists of ITabItem, row 0 farthest from the page), the size of
		// each tab along the edge and the row thickness; the rectangles are relative to the tab area.
		private ArrayList rows = new ArrayList();
		private Hashtable tabLengths = new Hashtable();
		private Hashtable tabRects = new Hashtable();
		private int rowThickness;
		private int availableLength;
		private bool showScrollButtons;
		private Size tabAreaSize;

		public TabManager(ITabProvider provider)
		{
			if (provider == null)
				throw new ArgumentNullException("provider");
			this.provider = provider;
		}

		public ITabProvider TabProvider { get { return this.provider; } }

		#region Events

		public delegate void SelectedTabItemChangingEventHandler(object sender, SelectedTabItemChangingEventArgs e);
		public delegate void SelectedTabItemChangedEventHandler(object sender, SelectedTabItemChangedEventArgs e);
		public delegate void TabItemMovingEventHandler(object sender, TabItemMovingEventArgs e);
		public delegate void TabItemMovedEventHandler(object sender, TabItemMovedEventArgs e);

		public event SelectedTabItemChangingEventHandler SelectedTabItemChanging;
		public event SelectedTabItemChangedEventHandler SelectedTabItemChanged;
		public event TabItemMovingEventHandler TabItemMoving;
		public event TabItemMovedEventHandler TabItemMoved;
		public event TabScrollingEventHandler TabScrolling;
		public event TabScrolledEventHandler TabScrolled;

		/// <summary>A tab is about to be selected; Cancel keeps the old one.</summary>
		public class SelectedTabItemChangingEventArgs : CancelEventArgs
		{
			private ITabItem tabItem;

			public SelectedTabItemChangingEventArgs(ITabItem tabItem) { this.tabItem = tabItem; }

			public ITabItem TabItem { get { return this.tabItem; } }
		}

		/// <summary>Another tab was selected.</summary>
		public class SelectedTabItemChangedEventArgs : EventArgs
		{
			private ITabItem tabItem;
			private ITabItem previousSelectedTabItem;

			public SelectedTabItemChangedEventArgs(ITabItem tabItem, ITabItem previousSelectedTabItem)
			{
				this.tabItem = tabItem;
				this.previousSelectedTabItem = previousSelectedTabItem;
			}

			public ITabItem TabItem { get { return this.tabItem; } }

			public ITabItem PreviousSelectedTabItem { get { return this.previousSelectedTabItem; } }
		}

		/// <summary>A tab is about to move next to another; Cancel stops it.</summary>
		public class TabItemMovingEventArgs : CancelEventArgs
		{
			private ITabItem tabItem;
			private ITabItem relativeTab;
			private RelativePosition relativePosition;

			public TabItemMovingEventArgs(ITabItem tabItem, ITabItem relativeTab, RelativePosition relativePosition)
			{
				this.tabItem = tabItem;
				this.relativeTab = relativeTab;
				this.relativePosition = relativePosition;
			}

			public ITabItem TabItem { get { return this.tabItem; } }
			public ITabItem RelativeTab { get { return this.relativeTab; } }
			public RelativePosition RelativePosition { get { return this.relativePosition; } }
		}

		/// <summary>A tab moved next to another.</summary>
		public class TabItemMovedEventArgs : EventArgs
		{
			private ITabItem tabItem;
			private ITabItem relativeTab;
			private RelativePosition relativePosition;

			public TabItemMovedEventArgs(ITabItem tabItem, ITabItem relativeTab, RelativePosition relativePosition)
			{
				this.tabItem = tabItem;
				this.relativeTab = relativeTab;
				this.relativePosition = relativePosition;
			}

			public ITabItem TabItem { get { return this.tabItem; } }
			public ITabItem RelativeTab { get { return this.relativeTab; } }
			public RelativePosition RelativePosition { get { return this.relativePosition; } }
		}

		#endregion Events

		#region Tab area elements

		/// <summary>Creates the element that shows the tabs, in <paramref name="parentElement"/>.</summary>
		public TabGroupUIElement CreateTabAreaUIElement(UIElement parentElement)
		{
			TabGroupUIElement element = this.CreateNewTabAreaElement(parentElement);
			this.tabAreaElement = element;
			return element;
		}

		private TabGroupUIElement tabAreaElement;

		protected virtual TabGroupUIElement CreateNewTabAreaElement(UIElement parentElement)
		{
			return new TabGroupUIElement(parentElement, this);
		}

		/// <summary>The border of the page beside the tabs.</summary>
		public UIElementBorderStyle TabPageBorderStyle
		{
			get
			{
				switch (this.provider.Style)
				{
					case TabStyle.Flat:
					case TabStyle.PropertyPageFlat:
					case TabStyle.Excel:
					case TabStyle.VisualStudio:
						return UIElementBorderStyle.Solid;
					case TabStyle.StateButtons:
					case TabStyle.Wizard:
						return UIElementBorderStyle.None;
					default:
						return UIElementBorderStyle.RaisedSoft;
				}
			}
		}

		#endregion Tab area elements

		#region Tabs and navigation

		private IList Tabs
		{
			get { return this.provider.Tabs ?? new ArrayList(); }
		}

		// The provider's tabs that are shown, in order; a tab whose Visible is false keeps its place
		// in the provider's list but takes no room.
		private ArrayList ShownTabs
		{
			get
			{
				ArrayList shown = new ArrayList();
				foreach (ITabItem tab in this.Tabs)
				{
					if (tab.Visible)
						shown.Add(tab);
				}
				return shown;
			}
		}

		private static bool IsSelectable(ITabItem tab)
		{
			return tab != null && tab.Visible && tab.Enabled;
		}

		public ITabItem FirstVisibleTabItem
		{
			get { return this.Step(null, 1, false); }
		}

		public ITabItem FirstSelectableTabItem
		{
			get { return this.Find(-1, 1, false); }
		}

		public ITabItem LastSelectableTabItem
		{
			get { return this.Find(this.Tabs.Count, -1, false); }
		}

		// The first selectable tab from start + step onwards, wrapping round once when asked; the
		// tab at start itself is not counted.
		private ITabItem Find(int start, int step, bool wrap)
		{
			IList tabs = this.Tabs;
			int count = tabs.Count;
			int limit = start >= 0 && start < count ? count - 1 : count;
			for (int n = 1; n <= limit; n++)
			{
				int i = start + step * n;
				if (i < 0 || i >= count)
				{
					if (!wrap)
						return null;
					i = ((i % count) + count) % count;
				}
				ITabItem tab = (ITabItem)tabs[i];
				if (IsSelectable(tab))
					return tab;
			}
			return null;
		}

		public ITabItem GetNextSelectableTabItem(ITabItem tab, bool wrap)
		{
			return this.Find(tab == null ? -1 : this.Tabs.IndexOf(tab), 1, wrap);
		}

		public ITabItem GetPreviousSelectableTabItem(ITabItem tab, bool wrap)
		{
			return this.Find(tab == null ? this.Tabs.Count : this.Tabs.IndexOf(tab), -1, wrap);
		}

		public ITabItem GetNextVisibleTabItem(ITabItem tab, bool wrap)
		{
			return this.Step(tab, 1, wrap);
		}

		public ITabItem GetPreviousVisibleTabItem(ITabItem tab, bool wrap)
		{
			return this.Step(tab, -1, wrap);
		}

		// The next shown tab after (or before) <paramref name="tab"/>; from the start (or end) when it is null.
		private ITabItem Step(ITabItem tab, int step, bool wrap)
		{
			IList tabs = this.Tabs;
			int count = tabs.Count;
			int start = tab == null ? (step > 0 ? -1 : count) : tabs.IndexOf(tab);
			int limit = start >= 0 && start < count ? count - 1 : count;
			for (int n = 1; n <= limit; n++)
			{
				int i = start + step * n;
				if (i < 0 || i >= count)
				{
					if (!wrap)
						return null;
					i = ((i % count) + count) % count;
				}
				ITabItem next = (ITabItem)tabs[i];
				if (next.Visible)
					return next;
			}
			return null;
		}

		/// <summary>The selected tab; setting it raises SelectedTabItemChanging (which may cancel) and SelectedTabItemChanged.</summary>
		public ITabItem SelectedTabItem
		{
			get { return this.selectedTabItem; }
			set
			{
				if (value == this.selectedTabItem)
					return;
				SelectedTabItemChangingEventHandler changing = this.SelectedTabItemChanging;
				if (changing != null)
				{
					SelectedTabItemChangingEventArgs args = new SelectedTabItemChangingEventArgs(value);
					changing(this, args);
					if (args.Cancel)
						return;
				}
				ITabItem previous = this.selectedTabItem;
				this.selectedTabItem = value;
				if (value != null && this.provider.MultiRowSelectionStyle == MultiRowSelectionStyle.Activate)
					this.layoutDirty = true;
				this.EnsureTabItemInView(value);
				this.InvalidateTabArea();
				SelectedTabItemChangedEventHandler changed = this.SelectedTabItemChanged;
				if (changed != null)
					changed(this, new SelectedTabItemChangedEventArgs(value, previous));
			}
		}

		/// <summary>The tab under the pointer, if hot tracking.</summary>
		public ITabItem HotTrackTabItem
		{
			get { return this.hotTrackTabItem; }
		}

		/// <summary>The pointer moved onto <paramref name="tab"/> (null: off the tabs). With AutoSelect the tab is selected once the pointer has stayed AutoSelectDelay milliseconds.</summary>
		internal void SetHotTrackTabItem(ITabItem tab)
		{
			if (tab == this.hotTrackTabItem)
				return;
			ITabItem old = this.hotTrackTabItem;
			this.hotTrackTabItem = tab;
			if (this.provider.HotTrack)
			{
				this.InvalidateTabItem(old);
				this.InvalidateTabItem(tab);
			}
			this.StopAutoSelect();
			if (tab != null && tab.Enabled && tab != this.selectedTabItem && this.provider.AutoSelect)
			{
				this.autoSelectTimer = new Timer();
				this.autoSelectTimer.Interval = Math.Max(1, this.provider.AutoSelectDelay);
				this.autoSelectTimer.Tick += new EventHandler(this.OnAutoSelectTick);
				this.autoSelectTimer.Start();
			}
		}

		private Timer autoSelectTimer;

		private void OnAutoSelectTick(object sender, EventArgs e)
		{
			ITabItem tab = this.hotTrackTabItem;
			this.StopAutoSelect();
			if (tab != null && tab.Enabled)
				this.SelectedTabItem = tab;
		}

		private void StopAutoSelect()
		{
			if (this.autoSelectTimer == null)
				return;
			this.autoSelectTimer.Stop();
			this.autoSelectTimer.Dispose();
			this.autoSelectTimer = null;
		}

		private ToolTip toolTip;

		/// <summary>Shows the tool tip text of <paramref name="tab"/> when the provider shows tool tips.</summary>
		internal void ShowToolTip(ITabItem tab)
		{
			Control control = this.provider.GetMarshallingControl();
			if (!this.provider.ShowToolTips || control == null || tab.ToolTipText == null || tab.ToolTipText.Length == 0)
				return;
			if (this.toolTip == null)
				this.toolTip = new ToolTip(control);
			this.toolTip.ToolTipText = tab.ToolTipText;
			this.toolTip.Show(true);
		}

		internal void HideToolTip()
		{
			if (this.toolTip != null)
				this.toolTip.Hide();
		}

		/// <summary>The first tab shown in a scrolled single row.</summary>
		public ITabItem FirstDisplayedTabItem
		{
			get
			{
				if (this.firstDisplayedTabItem == null || !this.ShownTabs.Contains(this.firstDisplayedTabItem))
					this.firstDisplayedTabItem = this.FirstVisibleTabItem;
				return this.firstDisplayedTabItem;
			}
			set
			{
				if (value == this.firstDisplayedTabItem)
					return;
				this.firstDisplayedTabItem = value;
				this.Dirty(true, true, false);
			}
		}

		/// <summary>Moves <paramref name="tab"/> before or after <paramref name="relativeTab"/> (first when null) in the provider's tabs.</summary>
		public void MoveTabItem(ITabItem tab, ITabItem relativeTab, RelativePosition relativePosition)
		{
			IList tabs = this.Tabs;
			if (tab == null || !tabs.Contains(tab) || tab == relativeTab)
				return;
			TabItemMovingEventHandler moving = this.TabItemMoving;
			if (moving != null)
			{
				TabItemMovingEventArgs args = new TabItemMovingEventArgs(tab, relativeTab, relativePosition);
				moving(this, args);
				if (args.Cancel)
					return;
			}
			tabs.Remove(tab);
			int index = relativeTab == null ? -1 : tabs.IndexOf(relativeTab);
			bool after = relativePosition != RelativePosition.BeforeTargetItem;
			if (index < 0)
				index = after ? 0 : tabs.Count;
			else if (after)
				index++;
			tabs.Insert(index, tab);
			this.Dirty(true, true, false);
			TabItemMovedEventHandler moved = this.TabItemMoved;
			if (moved != null)
				moved(this, new TabItemMovedEventArgs(tab, relativeTab, relativePosition));
		}

		#endregion Tabs and navigation

		#region Dirtying

		/// <summary>Marks the layout to be done again (and the font to be measured again when <paramref name="dirtyFont"/>); repaints when <paramref name="invalidate"/>.</summary>
		public void Dirty(bool invalidate, bool dirtyLayout, bool dirtyFont)
		{
			this.layoutDirty = true;
			if (dirtyFont)
				this.DirtyFont();
			if (this.tabAreaElement != null && !this.tabAreaElement.Disposed)
			{
				this.tabAreaElement.DirtyChildElements(false);
				UIElement parent = this.tabAreaElement.Parent;
				if (parent != null)
					parent.DirtyChildElements(false);
			}
			if (invalidate)
				this.InvalidateTabArea();
		}

		public void DirtyTabItem(ITabItem tab, bool invalidate, bool dirtySize, bool dirtyFont)
		{
			if (dirtySize || dirtyFont)
				this.Dirty(invalidate, dirtySize, dirtyFont);
			else if (invalidate)
				this.InvalidateTabItem(tab);
		}

		/// <summary>Drops the metrics font so that the next layout measures with a new one.</summary>
		public void DirtyFont()
		{
			if (this.metricsFont != null)
			{
				this.metricsFont.Dispose();
				this.metricsFont = null;
			}
			this.layoutDirty = true;
		}

		public void InvalidateTabItem(ITabItem tab)
		{
			if (tab == null || this.tabAreaElement == null)
				return;
			UIElement element = this.tabAreaElement.GetDescendant(typeof(TabItemUIElement), tab);
			if (element != null)
				element.Invalidate();
			else
				this.InvalidateTabArea();
		}

		private void InvalidateTabArea()
		{
			if (this.tabAreaElement != null && !this.tabAreaElement.Disposed)
				this.tabAreaElement.Invalidate();
			else
			{
				Control control = this.provider.GetMarshallingControl();
				if (control != null && !control.IsDisposed)
					control.Invalidate();
			}
		}

		#endregion Dirtying

		#region Layout

		internal bool IsVerticalOrientation { get { return this.IsVertical; } }

		private bool IsVertical
		{
			get
			{
				switch (this.provider.TabOrientation)
				{
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return true;
				}
				return false;
			}
		}

		private bool IsMultiRowStyle
		{
			get { return this.provider.TabLayoutStyle >= TabLayoutStyle.MultiRowAutoSize; }
		}

		public MultiRowSelectionStyle MultiRowSelectionStyleResolved
		{
			get { return this.provider.MultiRowSelectionStyle; }
		}

		/// <summary>The scroll buttons a single row shows; none in a multi-row layout.</summary>
		public ScrollButtonTypes ScrollButtonTypesResolved
		{
			get
			{
				if (this.IsMultiRowStyle || this.provider.ScrollButtons == TabScrollButtons.None)
					return ScrollButtonTypes.None;
				ScrollButtonTypes types = this.provider.ScrollButtonTypes & ~ScrollButtonTypes.Default;
				return types;
			}
		}

		/// <summary>The size of the area that the tabs need: the whole length of the edge by the rows' thickness.</summary>
		public Size TabAreaSize
		{
			get
			{
				this.VerifyLayout();
				return this.tabAreaSize;
			}
		}

		public int TabRowCount
		{
			get
			{
				this.VerifyLayout();
				return Math.Max(1, this.rows.Count);
			}
		}

		/// <summary>The 1-based row of <paramref name="tab"/>, counted from the row farthest from the page; 1 when it isn't shown.</summary>
		public int GetTabItemRowNumber(ITabItem tab)
		{
			this.VerifyLayout();
			for (int i = 0; i < this.rows.Count; i++)
			{
				if (((ArrayList)this.rows[i]).Contains(tab))
					return i + 1;
			}
			return 1;
		}

		private Font MetricsFont
		{
			get
			{
				if (this.metricsFont == null)
					this.metricsFont = this.provider.CreateMetricsFont() ?? (Font)Control.DefaultFont.Clone();
				return this.metricsFont;
			}
		}

		private void VerifyLayout()
		{
			int length = this.IsVertical ? this.provider.MaxAvailableTabAreaSize.Height : this.provider.MaxAvailableTabAreaSize.Width;
			if (!this.layoutDirty && length == this.availableLength)
				return;
			this.layoutDirty = false;
			this.availableLength = length;
			this.PerformLayout();
		}

		// Measures the tabs, wraps them into rows (or picks the ones a single row shows) and places
		// them in the tab area.
		private void PerformLayout()
		{
			IList tabs = this.ShownTabs;
			this.rows.Clear();
			this.tabLengths.Clear();
			this.tabRects.Clear();
			this.showScrollButtons = false;

			Size padding = this.provider.TabPadding;
			Font font = this.MetricsFont;
			int spacing = Math.Max(0, this.provider.InterTabSpacing.GetValue(0));
			int rowSpacing = Math.Max(0, this.provider.InterRowSpacing.GetValue(0));
			TabLayoutStyle style = this.provider.TabLayoutStyle;
			bool fixedSize = style == TabLayoutStyle.SingleRowFixed || style == TabLayoutStyle.MultiRowFixed;

			// Tabs on the left or right edge with horizontal text stand across the edge: as thick as
			// their widest text and as long as a line of text.
			bool crossways = this.IsVertical && this.provider.TextOrientation != TextOrientation.Default;
			int thickness = font.Height;
			foreach (ITabItem tab in tabs)
			{
				Size image = tab.ImageSize;
				Size text = DrawUtility.MeasureString(tab.Text ?? string.Empty, font);
				int length;
				if (crossways)
				{
					thickness = Math.Max(thickness, text.Width + (image.Width > 0 ? image.Width + 2 : 0) + 2 * padding.Width + 12);
					length = Math.Max(font.Height, image.Height) + 2 * padding.Height + 6;
				}
				else
				{
					thickness = Math.Max(thickness, this.IsVertical ? image.Width : image.Height);
					if (tab.FixedWidth > 0)
						length = tab.FixedWidth;
					else if (fixedSize && this.provider.TabSize.Width > 0)
						length = this.provider.TabSize.Width;
					else
					{
						length = text.Width + (image.Width > 0 ? (this.IsVertical ? image.Height : image.Width) + 2 : 0) + 2 * padding.Width + 8;
						if (this.provider.MinTabWidth > 0)
							length = Math.Max(length, this.provider.MinTabWidth);
						if (this.provider.MaxTabWidth > 0)
							length = Math.Min(length, this.provider.MaxTabWidth);
					}
				}
				this.tabLengths[tab] = length;
			}
			if (!crossways)
				thickness += 2 * padding.Height + 6;
			if (fixedSize && this.provider.TabSize.Height > 0)
				thickness = this.provider.TabSize.Height;
			this.rowThickness = thickness;

			int available = Math.Max(0, this.availableLength);
			if (this.IsMultiRowStyle)
				this.WrapRows(tabs, available, spacing);
			else
				this.FillSingleRow(tabs, available, spacing);

			int rowCount = this.rows.Count;
			int shownRows = rowCount;
			if (this.provider.MaxVisibleTabRows > 0)
				shownRows = Math.Min(shownRows, this.provider.MaxVisibleTabRows);
			int extent = tabs.Count == 0 ? 0 : SelectedTabRise + shownRows * thickness + Math.Max(0, shownRows - 1) * rowSpacing;
			this.tabAreaSize = this.IsVertical ? new Size(extent, available) : new Size(available, extent);

			// The row of the selected tab moves next to the page when asked.
			if (rowCount > 1 && this.provider.MultiRowSelectionStyle == MultiRowSelectionStyle.Activate && this.selectedTabItem != null)
			{
				for (int i = 0; i < rowCount; i++)
				{
					ArrayList row = (ArrayList)this.rows[i];
					if (row.Contains(this.selectedTabItem))
					{
						this.rows.RemoveAt(i);
						this.rows.Add(row);
						break;
					}
				}
			}

			for (int r = 0; r < rowCount; r++)
			{
				int across = SelectedTabRise + r * (thickness + rowSpacing);
				int along = 0;
				foreach (ITabItem tab in (ArrayList)this.rows[r])
				{
					int length = (int)this.tabLengths[tab];
					this.tabRects[tab] = this.ToAreaRect(along, across, length, thickness);
					along += length + spacing;
				}
			}
		}

		private void WrapRows(IList tabs, int available, int spacing)
		{
			TabLayoutStyle style = this.provider.TabLayoutStyle;
			ArrayList row = null;
			int used = 0;
			int perRow = Math.Max(1, this.provider.TabsPerRow);
			foreach (ITabItem tab in tabs)
			{
				int length = (int)this.tabLengths[tab];
				bool full = row != null && (style == TabLayoutStyle.MultiRowTabsPerRow
					? row.Count >= perRow
					: used + spacing + length > available);
				if (row == null || full)
				{
					row = new ArrayList();
					this.rows.Add(row);
					used = length;
				}
				else
					used += spacing + length;
				row.Add(tab);
			}
			if (style == TabLayoutStyle.MultiRowSizeToFit || style == TabLayoutStyle.MultiRowTabsPerRow)
			{
				foreach (ArrayList r in this.rows)
					this.Stretch(r, available, spacing, style == TabLayoutStyle.MultiRowTabsPerRow ? perRow : r.Count);
			}
		}

		// Gives the tabs of a row equal shares of the length, as if it held <paramref name="slots"/> tabs.
		private void Stretch(ArrayList row, int available, int spacing, int slots)
		{
			if (row.Count == 0)
				return;
			int share = Math.Max(1, (available - spacing * (slots - 1)) / slots);
			foreach (ITabItem tab in row)
				this.tabLengths[tab] = share;
		}

		private void FillSingleRow(IList tabs, int available, int spacing)
		{
			ArrayList row = new ArrayList();
			this.rows.Add(row);
			if (tabs.Count == 0)
				return;
			if (this.provider.TabLayoutStyle == TabLayoutStyle.SingleRowSizeToFit)
			{
				// The tabs shrink or grow in proportion to fill the row.
				int total = 0;
				foreach (ITabItem tab in tabs)
					total += (int)this.tabLengths[tab];
				int room = available - spacing * (tabs.Count - 1);
				if (total > 0 && room > 0)
				{
					foreach (ITabItem tab in tabs)
						this.tabLengths[tab] = Math.Max(1, (int)this.tabLengths[tab] * room / total);
				}
				row.AddRange(tabs);
				this.firstDisplayedTabItem = (ITabItem)tabs[0];
				return;
			}

			int all = 0;
			foreach (ITabItem tab in tabs)
				all += (int)this.tabLengths[tab] + spacing;
			this.showScrollButtons = this.ScrollButtonTypesResolved != ScrollButtonTypes.None && all - spacing > available;
			int room2 = available - (this.showScrollButtons ? this.ScrollButtonsLength : 0);

			// When all the tabs fit, none is scrolled out of view.
			if (!this.showScrollButtons && all - spacing <= available)
				this.firstDisplayedTabItem = (ITabItem)tabs[0];
			int first = Math.Max(0, tabs.IndexOf(this.FirstDisplayedTabItem));
			int used = 0;
			for (int i = first; i < tabs.Count; i++)
			{
				ITabItem tab = (ITabItem)tabs[i];
				// The first tab is always shown; a tab that doesn't fit is shown cut off.
				if (row.Count > 0 && used >= room2)
					break;
				row.Add(tab);
				used += (int)this.tabLengths[tab] + spacing;
			}
		}

		private int ScrollButtonsLength
		{
			get { return this.ScrollButtonTypeList.Count * ScrollButtonExtent; }
		}

		internal ArrayList ScrollButtonTypeList
		{
			get
			{
				ArrayList list = new ArrayList();
				ScrollButtonTypes types = this.ScrollButtonTypesResolved;
				if ((types & ScrollButtonTypes.FirstLast) != 0)
					list.Add(TabScrollButtonType.First);
				if ((types & ScrollButtonTypes.NextPagePreviousPage) != 0)
					list.Add(TabScrollButtonType.PreviousPage);
				if ((types & ScrollButtonTypes.NextPrevious) != 0)
					list.Add(TabScrollButtonType.Previous);
				if ((types & ScrollButtonTypes.NextPrevious) != 0)
					list.Add(TabScrollButtonType.Next);
				if ((types & ScrollButtonTypes.NextPagePreviousPage) != 0)
					list.Add(TabScrollButtonType.NextPage);
				if ((types & ScrollButtonTypes.FirstLast) != 0)
					list.Add(TabScrollButtonType.Last);
				return list;
			}
		}

		// A rectangle given along and across the edge (across counted from the side away from the
		// page) turned into the tab area's coordinates for the provider's orientation.
		private Rectangle ToAreaRect(int along, int across, int length, int thickness)
		{
			Size area = this.tabAreaSize;
			TabOrientation orientation = this.provider.TabOrientation;
			bool fromEnd = orientation == TabOrientation.TopRight || orientation == TabOrientation.BottomRight
				|| orientation == TabOrientation.LeftBottom || orientation == TabOrientation.RightBottom;
			int total = this.IsVertical ? area.Height : area.Width;
			if (fromEnd)
				along = total - along - length;
			switch (orientation)
			{
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					return new Rectangle(along, area.Height - across - thickness, length, thickness);
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					return new Rectangle(across, along, thickness, length);
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					return new Rectangle(area.Width - across - thickness, along, thickness, length);
				default:
					return new Rectangle(along, across, length, thickness);
			}
		}

		/// <summary>The rectangles of the tabs shown, relative to the tab area, by tab.</summary>
		internal Hashtable GetTabRects()
		{
			this.VerifyLayout();
			return this.tabRects;
		}

		/// <summary>The rectangle of the scroll buttons relative to the tab area, empty when none are shown.</summary>
		internal Rectangle GetScrollButtonsRect()
		{
			this.VerifyLayout();
			if (!this.showScrollButtons)
				return Rectangle.Empty;
			int length = this.ScrollButtonsLength;
			Rectangle r = this.ToAreaRect(this.availableLength - length, SelectedTabRise, length, Math.Min(this.rowThickness, ScrollButtonExtent + 2));
			return r;
		}

		/// <summary>The side of a tab rectangle that faces the page.</summary>
		internal Border3DSide PageSide
		{
			get
			{
				switch (this.provider.TabOrientation)
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						return Border3DSide.Top;
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						return Border3DSide.Right;
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return Border3DSide.Left;
					default:
						return Border3DSide.Bottom;
				}
			}
		}

		/// <summary>Grows a selected tab's rectangle by the rise, away from the page.</summary>
		internal Rectangle RaiseSelected(Rectangle r)
		{
			switch (this.PageSide)
			{
				case Border3DSide.Top: r.Height += SelectedTabRise; break;
				case Border3DSide.Right: r.X -= SelectedTabRise; r.Width += SelectedTabRise; break;
				case Border3DSide.Left: r.Width += SelectedTabRise; break;
				default: r.Y -= SelectedTabRise; r.Height += SelectedTabRise; break;
			}
			return r;
		}

		#endregion Layout

		#region Scrolling and rows

		/// <summary>Whether the whole of <paramref name="tab"/> is shown.</summary>
		public bool IsTabItemInView(ITabItem tab)
		{
			Hashtable rects = this.GetTabRects();
			if (tab == null || !rects.ContainsKey(tab))
				return false;
			Rectangle r = (Rectangle)rects[tab];
			int end = this.IsVertical ? r.Bottom : r.Right;
			int start = this.IsVertical ? r.Top : r.Left;
			int limit = this.availableLength - (this.showScrollButtons ? this.ScrollButtonsLength : 0);
			return start >= 0 && end <= limit;
		}

		/// <summary>Scrolls a single row so that <paramref name="tab"/> is shown.</summary>
		public void EnsureTabItemInView(ITabItem tab)
		{
			if (tab == null || this.IsMultiRowStyle || !tab.Visible || !this.Tabs.Contains(tab))
				return;
			IList tabs = this.ShownTabs;
			int index = tabs.IndexOf(tab);
			if (index < tabs.IndexOf(this.FirstDisplayedTabItem))
			{
				this.FirstDisplayedTabItem = tab;
				return;
			}
			// Move the first displayed tab on until the tab fits.
			while (!this.IsTabItemInView(tab) && tabs.IndexOf(this.FirstDisplayedTabItem) < index)
			{
				this.firstDisplayedTabItem = (ITabItem)tabs[tabs.IndexOf(this.FirstDisplayedTabItem) + 1];
				this.Dirty(true, true, false);
			}
		}

		/// <summary>Scrolls a single row by <paramref name="count"/> steps of <paramref name="scrollType"/>, raising TabScrolling and TabScrolled.</summary>
		public void ScrollTabs(ScrollType scrollType, int count)
		{
			IList tabs = this.ShownTabs;
			if (tabs.Count == 0 || this.IsMultiRowStyle)
				return;
			int first = Math.Max(0, tabs.IndexOf(this.FirstDisplayedTabItem));
			int shown = Math.Max(1, ((ArrayList)this.rows[0]).Count - 1);
			int target;
			switch (scrollType)
			{
				case ScrollType.First: target = 0; break;
				case ScrollType.Last: target = tabs.Count - 1; break;
				case ScrollType.Previous: target = first - count; break;
				case ScrollType.PreviousPage: target = first - count * shown; break;
				case ScrollType.NextPage: target = first + count * shown; break;
				default: target = first + count; break;
			}
			target = Math.Max(0, Math.Min(tabs.Count - 1, target));
			if (target == first)
				return;
			TabScrollingEventHandler scrolling = this.TabScrolling;
			if (scrolling != null)
			{
				TabScrollingEventArgs args = new TabScrollingEventArgs(scrollType, count);
				scrolling(this, args);
				if (args.Cancel)
					return;
			}
			this.FirstDisplayedTabItem = (ITabItem)tabs[target];
			TabScrolledEventHandler scrolled = this.TabScrolled;
			if (scrolled != null)
				scrolled(this, new TabScrolledEventArgs(scrollType, count));
		}

		public ITabItem GetCorrespondingTabItemOnNextRow(ITabItem tab)
		{
			return this.CorrespondingTabItem(tab, 1);
		}

		public ITabItem GetCorrespondingTabItemOnPreviousRow(ITabItem tab)
		{
			return this.CorrespondingTabItem(tab, -1);
		}

		public ITabItem GetCorrespondingTabItemOnNextPage(ITabItem tab)
		{
			return this.CorrespondingTabItem(tab, this.rows.Count);
		}

		public ITabItem GetCorrespondingTabItemOnPreviousPage(ITabItem tab)
		{
			return this.CorrespondingTabItem(tab, -this.rows.Count);
		}

		// The selectable tab of the row <paramref name="rowStep"/> rows on (clamped to the first and
		// last rows) that lies nearest along the edge to <paramref name="tab"/>.
		private ITabItem CorrespondingTabItem(ITabItem tab, int rowStep)
		{
			this.VerifyLayout();
			int row = this.GetTabItemRowNumber(tab) - 1;
			if (tab == null || this.rows.Count < 2 || !this.tabRects.ContainsKey(tab))
				return null;
			int target = Math.Max(0, Math.Min(this.rows.Count - 1, row + rowStep));
			if (target == row)
				return null;
			Rectangle from = (Rectangle)this.tabRects[tab];
			int centre = this.IsVertical ? from.Top + from.Height / 2 : from.Left + from.Width / 2;
			ITabItem best = null;
			int bestDistance = int.MaxValue;
			foreach (ITabItem candidate in (ArrayList)this.rows[target])
			{
				if (!IsSelectable(candidate))
					continue;
				Rectangle r = (Rectangle)this.tabRects[candidate];
				int start = this.IsVertical ? r.Top : r.Left;
				int end = this.IsVertical ? r.Bottom : r.Right;
				int distance = centre < start ? start - centre : (centre > end ? centre - end : 0);
				if (distance < bestDistance)
				{
					best = candidate;
					bestDistance = distance;
				}
			}
			return best;
		}

		#endregion Scrolling and rows

		public void Dispose()
		{
			if (this.disposed)
				return;
			this.disposed = true;
			this.StopAutoSelect();
			if (this.toolTip != null)
				this.toolTip.Dispose();
			this.toolTip = null;
			this.DirtyFont();
			this.tabAreaElement = null;
			this.selectedTabItem = null;
			this.hotTrackTabItem = null;
			this.firstDisplayedTabItem = null;
		}

		#region TabItemAccessibleObject

		/// <summary>The accessible object of a tab: a page tab that can be selected by its default action.</summary>
		public class TabItemAccessibleObject : AccessibleObject
		{
			private ITabItem tab;
			private TabManager manager;

			public TabItemAccessibleObject(ITabItem tab, TabManager manager)
			{
				this.tab = tab;
				this.manager = manager;
			}

			/// <summary>The object handed to accessibility clients.</summary>
			public AccessibleObject AccessibleObject { get { return this; } }

			public override string Name { get { return this.tab.Text; } set { } }

			public override string Description { get { return this.tab.ToolTipText; } }

			public override AccessibleRole Role { get { return AccessibleRole.PageTab; } }

			public override string DefaultAction { get { return "Switch"; } }

			public override AccessibleObject Parent { get { return this.manager.provider.GetTabParentAccessibleObject(); } }

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.Selectable;
					if (!this.tab.Enabled)
						state |= AccessibleStates.Unavailable;
					if (this.manager.SelectedTabItem == this.tab)
						state |= AccessibleStates.Selected;
					if (!this.manager.IsTabItemInView(this.tab))
						state |= AccessibleStates.Invisible;
					return state;
				}
			}

			public override Rectangle Bounds
			{
				get
				{
					Hashtable rects = this.manager.GetTabRects();
					Control control = this.manager.provider.GetMarshallingControl();
					if (!rects.ContainsKey(this.tab) || control == null || this.manager.tabAreaElement == null)
						return Rectangle.Empty;
					Rectangle r = (Rectangle)rects[this.tab];
					r.Offset(this.manager.tabAreaElement.Rect.Location);
					return control.RectangleToScreen(r);
				}
			}

			public override void DoDefaultAction()
			{
				if (this.tab.Enabled)
					this.manager.SelectedTabItem = this.tab;
			}
		}

		#endregion TabItemAccessibleObject
	}
}
