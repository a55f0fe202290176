// Stand-in for the tab elements of the suite's core library (Infragistics.Win.UltraWinTabs): the tab
// area (TabGroupUIElement) that places a TabItemUIElement for each tab the TabManager lays out, the
// tab element that draws the tab with its resolved appearance and selects it on a click, and the
// scroll buttons of a single row. Written from the tab control part's callers.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The area that shows the tabs of a <see cref="TabManager"/>.</summary>
	public class TabGroupUIElement : UIElement
	{
		private TabManager tabManager;

		public TabGroupUIElement(UIElement parent, TabManager tabManager) : base(parent)
		{
			this.tabManager = tabManager;
		}

		public TabManager TabManager { get { return this.tabManager; } }

		protected override bool ClipChildren { get { return true; } }

		// The width of the page's border, which the area overlaps on its page side.
		private int PageBorderWidth
		{
			get { return DrawUtility.CalculateBorderWidth(this.tabManager.TabPageBorderStyle); }
		}

		// The band along the page side of a rectangle, as wide as the page's border.
		private Rectangle PageBand(Rectangle r)
		{
			int border = this.PageBorderWidth;
			switch (this.tabManager.PageSide)
			{
				case Border3DSide.Top: return new Rectangle(r.X, r.Y, r.Width, border);
				case Border3DSide.Left: return new Rectangle(r.X, r.Y, border, r.Height);
				case Border3DSide.Right: return new Rectangle(r.Right - border, r.Y, border, r.Height);
				default: return new Rectangle(r.X, r.Bottom - border, r.Width, border);
			}
		}

		/// <summary>The page's border runs along the page side of the area, where the page leaves it out; the selected tab covers it.</summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			if (this.PageBorderWidth == 0 || this.tabManager.TabProvider.Tabs.Count == 0)
				return;
			Rectangle band = this.PageBand(this.Rect);
			Border3DSide pageSide = this.tabManager.PageSide;
			// A rectangle that starts at the band and runs into the page, with only the side facing the tabs drawn.
			Rectangle r = band;
			Border3DSide side;
			switch (pageSide)
			{
				case Border3DSide.Top: r.Y -= band.Height; r.Height *= 2; side = Border3DSide.Bottom; break;
				case Border3DSide.Left: r.X -= band.Width; r.Width *= 2; side = Border3DSide.Right; break;
				case Border3DSide.Right: r.Width *= 2; side = Border3DSide.Left; break;
				default: r.Height *= 2; side = Border3DSide.Top; break;
			}
			drawParams.DrawBorders(this.tabManager.TabPageBorderStyle, side, r);
		}

		/// <summary>Unselected tabs stop short of the page's border band.</summary>
		internal Rectangle ShortenToBand(Rectangle r)
		{
			int border = this.PageBorderWidth;
			switch (this.tabManager.PageSide)
			{
				case Border3DSide.Top: r.Y += border; r.Height -= border; break;
				case Border3DSide.Left: r.X += border; r.Width -= border; break;
				case Border3DSide.Right: r.Width -= border; break;
				default: r.Height -= border; break;
			}
			return r;
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.tabManager.TabProvider.ResolveDefaultAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>One element for each tab shown, the selected one last (on top), then the scroll buttons.</summary>
		protected override void PositionChildElements()
		{
			ArrayList old = new ArrayList(this.ChildElements);
			this.ChildElements.Clear();
			Hashtable rects = this.tabManager.GetTabRects();
			Point origin = this.Rect.Location;
			ITabItem selected = this.tabManager.SelectedTabItem;
			TabItemUIElement selectedElement = null;
			foreach (ITabItem tab in this.tabManager.TabProvider.Tabs)
			{
				if (!rects.ContainsKey(tab))
					continue;
				TabItemUIElement element = null;
				foreach (UIElement candidate in old)
				{
					TabItemUIElement tabElement = candidate as TabItemUIElement;
					if (tabElement != null && tabElement.TabItem == tab)
					{
						element = tabElement;
						old.Remove(candidate);
						break;
					}
				}
				if (element == null)
					element = new TabItemUIElement(this, tab);
				Rectangle r = (Rectangle)rects[tab];
				r.Offset(origin);
				if (tab == selected)
				{
					r = this.tabManager.RaiseSelected(r);
					selectedElement = element;
				}
				else
					r = this.ShortenToBand(r);
				element.Rect = r;
				if (tab != selected)
					this.ChildElements.Add(element);
			}
			if (selectedElement != null)
				this.ChildElements.Add(selectedElement);

			Rectangle buttons = this.tabManager.GetScrollButtonsRect();
			if (!buttons.IsEmpty)
			{
				buttons.Offset(origin);
				ArrayList types = this.tabManager.ScrollButtonTypeList;
				bool vertical = buttons.Height > buttons.Width;
				int extent = (vertical ? buttons.Height : buttons.Width) / Math.Max(1, types.Count);
				for (int i = 0; i < types.Count; i++)
				{
					TabScrollButtonType type = (TabScrollButtonType)types[i];
					TabScrollButtonUIElement button = null;
					foreach (UIElement candidate in old)
					{
						TabScrollButtonUIElement b = candidate as TabScrollButtonUIElement;
						if (b != null && b.ScrollButtonType == type)
						{
							button = b;
							old.Remove(candidate);
							break;
						}
					}
					if (button == null)
						button = new TabScrollButtonUIElement(this, type, vertical);
					button.Rect = vertical
						? new Rectangle(buttons.X, buttons.Y + i * extent, buttons.Width, extent)
						: new Rectangle(buttons.X + i * extent, buttons.Y, extent, buttons.Height);
					this.ChildElements.Add(button);
				}
			}
			foreach (UIElement element in old)
			{
				if (element != null && !(element is TextUIElement))
					element.Dispose();
			}
		}
	}

	/// <summary>One tab: drawn with its resolved appearance; a left click selects it, and a drag onto another tab moves it there when allowed.</summary>
	public class TabItemUIElement : UIElement
	{
		private ITabItem tabItem;

		public TabItemUIElement(UIElement parent, ITabItem tabItem) : base(parent, tabItem)
		{
			this.tabItem = tabItem;
		}

		public ITabItem TabItem { get { return this.tabItem; } }

		private TabManager Manager { get { return ((TabGroupUIElement)this.Parent).TabManager; } }

		private ITabProvider Provider { get { return this.Manager.TabProvider; } }

		public override bool Enabled
		{
			get { return this.tabItem.Enabled && base.Enabled; }
			set { base.Enabled = value; }
		}

		private TabState State
		{
			get { return this.Provider.GetTabItemState(this.tabItem); }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.tabItem.ResolveAppearance(this.State, ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override bool ClipSelf { get { return true; } }

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBackColor(this.Rect);
		}

		/// <summary>Property page tabs are raised on the three sides away from the page; the other styles are framed or drawn as buttons.</summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.Rect;
			bool selected = (this.State & TabState.Selected) != 0;
			switch (this.Provider.Style)
			{
				case TabStyle.StateButtons:
					drawParams.DrawButtonBorders(UIElementButtonStyle.Button3D, selected ? UIElementButtonState.StateButtonDown : UIElementButtonState.Normal, r);
					return;
				case TabStyle.Flat:
				case TabStyle.PropertyPageFlat:
				case TabStyle.Excel:
				case TabStyle.VisualStudio:
				case TabStyle.Wizard:
					drawParams.DrawBorders(UIElementBorderStyle.Solid, this.SidesAwayFromPage, r);
					return;
				default:
					drawParams.DrawBorders(UIElementBorderStyle.RaisedSoft, this.SidesAwayFromPage, r);
					return;
			}
		}

		// A selected tab is open towards its page; the others are closed by the page's border line.
		private Border3DSide SidesAwayFromPage
		{
			get { return (this.State & TabState.Selected) != 0 ? Border3DSide.All & ~this.Manager.PageSide : Border3DSide.All; }
		}

		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image image = drawParams.AppearanceData.GetImage(this.Provider.ImageList);
			if (image == null)
				return;
			Size size = this.tabItem.ImageSize;
			if (size.IsEmpty)
				size = image.Size;
			Rectangle inside = this.ContentRect;
			Rectangle r = new Rectangle(inside.X, inside.Y + (inside.Height - size.Height) / 2, size.Width, size.Height);
			drawParams.DrawImage(image, r, this.Provider.ScaleImages != ScaleImage.Never, null);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.ContentRect;
			Size image = this.tabItem.ImageSize;
			if (image.Width > 0 && drawParams.AppearanceData.GetImage(this.Provider.ImageList) != null)
			{
				r.X += image.Width + 2;
				r.Width = Math.Max(0, r.Width - image.Width - 2);
			}
			AppearanceData appearance = drawParams.AppearanceData;
			HAlign hAlign = appearance.TextHAlign == HAlign.Default ? HAlign.Center : appearance.TextHAlign;
			using (StringFormat format = DrawUtility.CreateStringFormat(hAlign, VAlign.Middle, false, this.Provider.HotkeyPrefix, TextTrimming.EllipsisCharacter))
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
				bool vertical = this.Manager.IsVerticalOrientation && this.Provider.TextOrientation == TextOrientation.Default;
				if (vertical)
					format.FormatFlags |= StringFormatFlags.DirectionVertical;
				drawParams.DrawString(this.tabItem.Text, r, format);
			}
		}

		protected override bool DrawsFocusRect
		{
			get
			{
				Control control = this.Control;
				return this.Provider.ShowFocus && control != null && control.Focused && (this.State & TabState.Active) != 0;
			}
		}

		private Rectangle ContentRect
		{
			get
			{
				Rectangle r = this.Rect;
				Size padding = this.Provider.TabPadding;
				r.Inflate(-2 - padding.Width, -2 - padding.Height);
				if (r.Width < 0) r.Width = 0;
				if (r.Height < 0) r.Height = 0;
				return r;
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.Enabled)
				return false;
			this.Manager.SelectedTabItem = this.tabItem;
			if (this.tabItem.AllowMoving && this.Provider.AllowTabMoving)
				captureMouseForElement = this;
			return true;
		}

		/// <summary>The end of a drag: a tab released over another tab moves before it, or after it when dragged forward.</summary>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			UIElement parent = this.Parent;
			if (parent == null || !this.tabItem.AllowMoving)
				return false;
			UIElement hit = parent.ElementFromPoint(new Point(e.X, e.Y));
			TabItemUIElement target = hit == null ? null : hit.GetAncestor(typeof(TabItemUIElement)) as TabItemUIElement;
			if (target == null || target == this)
				return false;
			IList tabs = this.Provider.Tabs;
			bool forward = tabs.IndexOf(target.tabItem) > tabs.IndexOf(this.tabItem);
			this.Manager.MoveTabItem(this.tabItem, target.tabItem, forward ? RelativePosition.AfterTargetItem : RelativePosition.BeforeTargetItem);
			return true;
		}

		protected override void OnMouseEnter()
		{
			this.Manager.SetHotTrackTabItem(this.tabItem);
		}

		protected override void OnMouseLeave()
		{
			this.Manager.HideToolTip();
			if (this.Manager.HotTrackTabItem == this.tabItem)
				this.Manager.SetHotTrackTabItem(null);
		}

		protected override bool WantsMouseHoverNotification { get { return true; } }

		protected override void OnMouseHover()
		{
			this.Manager.ShowToolTip(this.tabItem);
		}

		public override bool IsAccessibleElement { get { return true; } }
	}

	/// <summary>A button that scrolls a single row of tabs.</summary>
	public class TabScrollButtonUIElement : ScrollButtonUIElement
	{
		private TabScrollButtonType scrollButtonType;

		public TabScrollButtonUIElement(UIElement parent, TabScrollButtonType scrollButtonType, bool vertical)
			: base(parent, ArrowOf(scrollButtonType, vertical))
		{
			this.scrollButtonType = scrollButtonType;
			this.AutoScrollEnabled = true;
		}

		public TabScrollButtonType ScrollButtonType { get { return this.scrollButtonType; } }

		private static ScrollButton ArrowOf(TabScrollButtonType type, bool vertical)
		{
			switch (type)
			{
				case TabScrollButtonType.First:
				case TabScrollButtonType.Previous:
				case TabScrollButtonType.PreviousPage:
					return vertical ? ScrollButton.Up : ScrollButton.Left;
				default:
					return vertical ? ScrollButton.Down : ScrollButton.Right;
			}
		}

		private TabManager Manager
		{
			get
			{
				TabGroupUIElement group = this.GetAncestor(typeof(TabGroupUIElement)) as TabGroupUIElement;
				return group == null ? null : group.TabManager;
			}
		}

		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				TabManager manager = this.Manager;
				UIElementButtonStyle style = manager == null ? UIElementButtonStyle.Default : manager.TabProvider.ScrollButtonStyle;
				return style == UIElementButtonStyle.Default ? UIElementButtonStyle.Button3D : style;
			}
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			TabManager manager = this.Manager;
			if (manager != null)
				manager.TabProvider.ResolveScrollButtonAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override bool ButtonClick()
		{
			TabManager manager = this.Manager;
			if (manager == null)
				return false;
			ScrollType type;
			switch (this.scrollButtonType)
			{
				case TabScrollButtonType.First: type = ScrollType.First; break;
				case TabScrollButtonType.Last: type = ScrollType.Last; break;
				case TabScrollButtonType.Previous: type = ScrollType.Previous; break;
				case TabScrollButtonType.PreviousPage: type = ScrollType.PreviousPage; break;
				case TabScrollButtonType.NextPage: type = ScrollType.NextPage; break;
				default: type = ScrollType.Next; break;
			}
			manager.ScrollTabs(type, 1);
			return true;
		}
	}

	/// <summary>A button shown in the tab area.</summary>
	public class TabButtonUIElement : ButtonUIElementBase
	{
		public TabButtonUIElement(UIElement parent) : base(parent) { }
	}
}
