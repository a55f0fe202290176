/*
 * Holds the tree's horizontal and vertical ScrollBarInfo objects, creating each on first access
 * and routing its Scroll event back into this class. ShowVerticalScroll and ShowHorizontalScroll
 * toggle the visibility flags and recompute ranges. Because each bar changes the space left for
 * the other, changing one also recalculates the other. Scroll events are clamped to
 * MaximumDragValue and handed to the control's OnScroll, which may adjust the position by ref.
 * That position is written back, and the control is dirtied for a repaint. The rectangle
 * properties lay the bars along the right and bottom of the area inside the borders, with a corner
 * square where both show.
 */
using System;
using Infragistics.Shared;

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;


namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// This class is used to contain the scrollbar controls used by the tree
	/// control.
	/// </summary>
	public class ScrollbarControl
	{
		private ScrollBarInfo hscrollBar = null;
		private ScrollBarInfo vscrollBar = null;

		// The control that these scrollbars are inside of.
		//
		private IScrollableControl control = null;

		/// <summary>
		/// Start dirty so the first read of VScrollRect or HScrollRect recalculates the bar ranges.
		/// </summary>
		private bool dirtyVScrollBar = true;
		private bool dirtyHScrollBar = true;
		/// <summary>
		/// Cached vertical position; the VScrollPosition getter pushes it into the bar whenever the
		/// two differ, which is how a clamp made in RecalcVScroll reaches the bar.
		/// </summary>
		private int vscrollPos = 0;
		private int hscrollPos = 0;
		/// <summary>
		/// These flags only change through the visibility setters once the matching bar exists.
		/// </summary>
		private bool isVScrollBarVisible = false;
		private bool isHScrollBarVisible = false;


		/// <summary>
		/// Initializes a new instance of the ScrollbarControl class.
		/// </summary>
		/// <param name="control"></param>
		///
		internal ScrollbarControl( IScrollableControl control)
		{
			if (control == null)
			{
				throw new ArgumentNullException();
			}
			this.control = control;
		}

		/// <summary>
		/// Shows or hides the vertical scroll bar.
		/// </summary>
		/// <param name="show"></param>
		internal void ShowVerticalScroll( bool show )
		{
			if (control == null) return;
			// The dirty flag is cleared even when the visibility does not change.
			this.SetVScrollbarDirty(false);

			if ( show == this.isVScrollBarVisible )
				return;
			
			if ( show )
			{
				// The VScrollVisible setter does nothing until the bar exists, so the bar is
				// created through VerticalScroll first.
				if ( this.VerticalScroll != null && !this.VScrollVisible )
					VScrollVisible = true;
				
				this.RecalcVScroll();
			}
			else if ( this.vscrollBar != null )
			{
				// Reset to zero before hiding, because the position setter is ignored once the bar
				// is marked hidden.
				this.VScrollPosition = 0;
				VScrollVisible = false;
			}			

			// need to recalc the hscroll if it is visible
			if ( this.HScrollVisible )
				RecalcHScroll();

			control.DirtyControl();
		}

		/// <summary>
		/// Shows or hides the horizontal scroll bar.
		/// </summary>
		/// <param name="show"></param>
		internal void ShowHorizontalScroll( bool show )
		{
			if (control == null) return;
			this.SetHScrollbarDirty(false);

			if ( show == this.isHScrollBarVisible )
				return;

			if ( show )
			{
				// RecalcHScroll reads HorizontalScroll, which creates the bar; the visibility
				// setter below does nothing without it, so this order matters.
				RecalcHScroll();
				HScrollVisible = true;                
			}
			else if ( this.hscrollBar != null )
			{
				// Same as the vertical case: the position must be reset while the bar still counts
				// as visible.
				this.HScrollPosition = 0;
				HScrollVisible = false;
			}

			// need to recalc the vscroll if it is visible
			if ( this.VScrollVisible )
				RecalcVScroll();

			control.DirtyControl();
		}

		/// <summary>
		/// Gets a reference to the vertical scroll bar.
		/// </summary>
		internal ScrollBarInfo VerticalScroll
		{
			get
			{
				if (this.vscrollBar == null && control != null)
				{
					// These getters cast the control to UltraTree, so the bar can only be created
					// for an UltraTree.
					this.vscrollBar = new ScrollBarInfo((Control)control, Orientation.Vertical, ((UltraTree)control).Appearances);
					this.vscrollBar.ScrollBarLook = ((UltraTree)control).ScrollBarLook;
					this.vscrollBar.Scroll += new ScrollEventHandler(OnVerticalScroll);
					this.vscrollBar.AutoDisable = true;
				}
				return vscrollBar;
			}
		}

		internal void OnVerticalScroll( object sender, ScrollEventArgs arg )
		{
			// Values past MaximumDragValue are pulled back to it before the control sees them.
			if ( this.vscrollBar != null && control != null )
			{
				// The bar is scrolled no further than its last drag value, one page short of its maximum.
				if ( arg.NewValue > this.vscrollBar.MaximumDragValue )
					arg.NewValue = this.vscrollBar.MaximumDragValue;

				UltraTree ultraTree = control as UltraTree;

				// IsScrollingVertically stays true only during OnScroll, and the finally block
				// resets it even if OnScroll throws.
				try
				{
					if ( null != ultraTree )
						ultraTree.IsScrollingVertically = true;

					int vScrollPosition = this.VScrollPosition;
					// The control may change the position by ref; the result goes through the
					// setter, which ignores it if unchanged, hidden or too large.
					control.OnScroll( ScrollBarType.vertical, arg, ref vScrollPosition );
					this.VScrollPosition = vScrollPosition;
				}
				finally
				{
					if ( null != ultraTree )
						ultraTree.IsScrollingVertically = false;
				}
			}
		}

		/// <summary>
		/// Gets a reference to the horizontal scroll bar.
		/// </summary>
		internal ScrollBarInfo HorizontalScroll
		{
			get
			{
				if (this.hscrollBar == null && control != null)
				{
					this.hscrollBar = new ScrollBarInfo((Control)control, Orientation.Horizontal, ((UltraTree)control).Appearances);
					this.hscrollBar.ScrollBarLook = ((UltraTree)control).ScrollBarLook;
					this.hscrollBar.Scroll += new ScrollEventHandler(OnHorizontalScroll);
					this.hscrollBar.AutoDisable = true;
				}
				return hscrollBar;
			}
		}

		internal void OnHorizontalScroll( object obj, ScrollEventArgs arg )
		{
			if ( this.hscrollBar != null && control != null )
			{
				if ( arg.NewValue > this.hscrollBar.MaximumDragValue )
					arg.NewValue = this.hscrollBar.MaximumDragValue;

				// Same round trip as the vertical handler, without the scrolling flag.
				int pos = this.HScrollPosition;
				control.OnScroll( ScrollBarType.horizontal, arg, ref pos );
				this.HScrollPosition = pos;
			}
		}

		/// <summary>
		/// Calculates the parameters passed to the Vertical scrollbar.
		/// </summary>
		internal void RecalcVScroll()
		{
			Rectangle r = this.control.RectInsideBorders;

			this.VerticalScroll.Maximum =control.MaxSize(ScrollBarType.vertical);
			// Keeps the cached position inside the new range; for example, if MaximumDragValue
			// falls to 40 while vscrollPos is 55, vscrollPos becomes 40 and the next
			// VScrollPosition read applies it.
			if ( this.vscrollPos > this.VerticalScroll.MaximumDragValue )
				this.vscrollPos = this.VerticalScroll.MaximumDragValue;

			int smallVerticalChange = this.control.MinSize(ScrollBarType.vertical);
			int largeVerticalChange = this.control.LargeChange(ScrollBarType.vertical);
			// Changes are forced to at least 1 so a zero size from the control still gives a
			// working step.
			this.VerticalScroll.SmallChange = Math.Max(1, smallVerticalChange);
			this.VerticalScroll.LargeChange = Math.Max(1, largeVerticalChange);
		}

		/// <summary>
		/// Calculates the parameters passed to the Horizontal scrollbar.
		/// </summary>
		internal void RecalcHScroll()
		{
			Rectangle r = this.control.RectInsideBorders;

			this.HorizontalScroll.Maximum = control.MaxSize(ScrollBarType.horizontal) + 5;

			// The page width excludes a visible vertical bar. For example, an inner width of 300
			// with a 17-pixel bar gives 283, and LargeChange becomes Convert.ToInt32(254.7) = 255.
			int width = ( this.vscrollBar != null && this.isVScrollBarVisible ) ? r.Width - SystemInformation.VerticalScrollBarWidth : r.Width;

			// should be ( width * 0.9 )
			this.HorizontalScroll.LargeChange = Math.Max(Convert.ToInt32(width * 0.9), 0);
			this.HorizontalScroll.SmallChange = this.control.MinSize(ScrollBarType.horizontal);            
		}

		// Set the dirty scroll flag.
		//
		internal void SetVScrollbarDirty( bool dirty )
		{
			this.dirtyVScrollBar = dirty;
		}

		// Set the dirty scroll flag.
		//
		internal void SetHScrollbarDirty( bool dirty )
		{
			this.dirtyHScrollBar = dirty;
		}

		internal bool VScrollVisible
		{
			get
			{
				return this.vscrollBar != null && this.isVScrollBarVisible;
			}
			set
			{
				// The horizontal ranges are recalculated because their page width depends on
				// whether the vertical bar shows.
				if ( this.vscrollBar != null && value != this.isVScrollBarVisible )
				{
					this.isVScrollBarVisible = value;

					if ( this.isHScrollBarVisible )
						this.RecalcHScroll();
				}
			}
		}

		internal bool HScrollVisible
		{
			get
			{
				return this.hscrollBar != null && this.isHScrollBarVisible;
			}
			set
			{
				// When horizontal visibility changes, the vertical ranges are recalculated too.
				if ( this.hscrollBar != null && value != this.isHScrollBarVisible )
				{
					this.isHScrollBarVisible = value;

					if ( this.isVScrollBarVisible )
						this.RecalcVScroll();
				}
			}
		}

		internal int HScrollPosition
		{
			get
			{
				if (this.hscrollBar != null)
					return this.hscrollBar.Value;
				return 0;
			}
			set
			{
				if ( this.hscrollBar != null && this.isHScrollBarVisible )
				{
					this.hscrollPos = value;
					this.hscrollBar.Value = value;
					this.control.DirtyControl();
				}
			}
		}

		internal int VScrollPosition
		{
			get
			{
				if (this.vscrollBar != null)
				{
					if ( this.vscrollPos != this.vscrollBar.Value )
						this.vscrollBar.Value = this.vscrollPos;
					return this.vscrollBar.Value;
				}

				return 0;
			}
			set
			{
				// Ignored while the bar is hidden, the value exceeds MaximumDragValue, or it
				// equals the cached one; a negative value such as -3 is stored as 0.
				if ( this.vscrollBar != null && this.isVScrollBarVisible && value <= this.vscrollBar.MaximumDragValue && this.vscrollPos != value )
				{
					if ( value < 0 )
						value = 0;
					this.vscrollPos = value;
					this.vscrollBar.Value = value;
					this.control.DirtyControl();
				}
			}
		}

		internal Rectangle VScrollRect
		{
			get
			{
				if ( !this.isVScrollBarVisible )
					return new Rectangle(0, 0, 0, 0);

				// Deferred recalculation requested through SetVScrollbarDirty(true) happens here,
				// on the first rectangle read.
				if ( this.dirtyVScrollBar )
				{
					this.SetVScrollbarDirty(false);
					RecalcVScroll();
				}

				Rectangle r = control.RectInsideBorders;

				// For an inner area (0,0,200,150) with 17-pixel bars and both bars visible, this
				// gives (183,0,17,133).
				Rectangle rect = new Rectangle( r.Right - SystemInformation.VerticalScrollBarWidth,
					r.Top ,
					SystemInformation.VerticalScrollBarWidth,
					this.isHScrollBarVisible ? r.Height - SystemInformation.HorizontalScrollBarHeight : r.Height );

				return rect;
			}
		}

		internal Rectangle HScrollRect
		{
			get
			{
				if ( !this.isHScrollBarVisible )
					return new Rectangle(0, 0, 0, 0);

				if ( this.dirtyHScrollBar )
				{
					RecalcHScroll();
					SetHScrollbarDirty( false );
				}

				Rectangle r = control.RectInsideBorders;

				// With the same 200x150 area, this gives (0,133,183,17).
				Rectangle rect = new Rectangle( r.Left, 
					r.Bottom - SystemInformation.HorizontalScrollBarHeight,
					this.isVScrollBarVisible ? r.Width - SystemInformation.VerticalScrollBarWidth : r.Width,
					SystemInformation.HorizontalScrollBarHeight );
				
				return rect;
			}
		}

		internal void ScrollVertical( ScrollEventType type )
		{
			// The vertical bar must already exist; unhandled event types return the current value,
			// so nothing scrolls.
			int value = this.CalculateNewScrollBarValue(this.vscrollBar, type);
			
			if (value != this.vscrollBar.Value)
			{
				ScrollEventArgs e = new ScrollEventArgs(type, value);
				OnVerticalScroll(null, e);
			}
		}

		/// <summary>
		/// Steps the value by SmallChange or LargeChange, clamped to Minimum and MaximumDragValue;
		/// for example, Value 10 with SmallChange 16 and SmallDecrement gives max(0,-6) = 0.
		/// </summary>
		private int CalculateNewScrollBarValue(ScrollBarInfo scrollbar, ScrollEventType type)
		{
			switch (type)
			{
				// small decrement
				//
				case ScrollEventType.SmallDecrement:
					return Math.Max(scrollbar.Minimum, scrollbar.Value - scrollbar.SmallChange);

				// small increment
				//
				case ScrollEventType.SmallIncrement:
					return Math.Min(scrollbar.MaximumDragValue, scrollbar.Value + scrollbar.SmallChange);

				// large decrement
				//
				case ScrollEventType.LargeDecrement:
					return Math.Max(scrollbar.Minimum, scrollbar.Value - scrollbar.LargeChange);

				// large increment
				//
				case ScrollEventType.LargeIncrement:
					return Math.Min(scrollbar.MaximumDragValue, scrollbar.Value + scrollbar.LargeChange);
			}

			return scrollbar.Value;
		}

		internal void ScrollHorizontal( ScrollEventType type )
		{
			int value = this.CalculateNewScrollBarValue(this.hscrollBar, type);

			if (value != this.hscrollBar.Value)
			{
				// Unlike ScrollVertical, the position is set before the handler runs, and the
				// handler then passes it to the control.
				this.HScrollPosition = value;
				ScrollEventArgs e = new ScrollEventArgs(type, value);
				OnHorizontalScroll(null, e);
			}
		}

		internal int LargeVerticalChange
		{
			get
			{
				return this.vscrollBar.LargeChange;
			}
		}

		/// <summary>
		/// Returns true if the ScrollbarIntersectionUIElement should be displayed.
		/// </summary>
		internal bool ShowIntersectionElement
		{
			get
			{
				// The corner square is shown only when both bars exist and are visible.
				if (this.hscrollBar == null || this.vscrollBar == null)
					return false;

				return this.isHScrollBarVisible && this.isVScrollBarVisible;
			}
		}
		
		/// <summary>
		/// Rectangle to render the ScrollbarIntersection in.
		/// </summary>
		internal Rectangle IntersectionElementRect
		{
			get
			{
				if (this.ShowIntersectionElement)
				{
					Rectangle r = control.RectInsideBorders;

					Rectangle rect = new Rectangle( r.Right - SystemInformation.VerticalScrollBarWidth, 
						r.Bottom - SystemInformation.HorizontalScrollBarHeight,
						SystemInformation.VerticalScrollBarWidth,
						SystemInformation.HorizontalScrollBarHeight );
					return rect;
				}
				return new Rectangle(0, 0, 0, 0);
			}
		}
	}
}
