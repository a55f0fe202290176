using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinStatusBar {
	/// <summary>
	/// Root element of the status bar. It lays out the size grip, the panels and the splitters
	/// between them, or a single image-and-text element when panels are hidden.
	/// </summary>
	public class UltraStatusBarUIElement : ControlUIElementBase
	{
		private ImageAndTextUIElement imageAndtextElement = null;
		private SizeGripUIElement sizeGripElement = null;

		public UltraStatusBarUIElement(UltraStatusBar owner) : base( owner, owner ) 
		{ }

		public UltraStatusBar UltraStatusBar
		{
			get { return this.Control as UltraStatusBar; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.UltraStatusBar.BorderStyleResolved; }
		}

		private SizeGripUIElement SizeGripElement
		{
			get
			{
				// The grip element is kept across layouts and recreated only when it is missing or
				// has been disposed.
				if (this.sizeGripElement == null || this.sizeGripElement.Disposed)
				{
					this.sizeGripElement = new SizeGripUIElement(this);
				}
				return this.sizeGripElement;
			}
		}


		private ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				// A live element is reused, but its provider is reset each time so it follows the
				// current control.
				if (this.imageAndtextElement == null || this.imageAndtextElement.Disposed)
					this.imageAndtextElement = new ImageAndTextUIElement(this.UltraStatusBar, this);
				else
					this.imageAndtextElement.InitProvider(this.UltraStatusBar);

				return this.imageAndtextElement;
			}
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraStatusBar control = this.UltraStatusBar;
			// Appearance is not resolved from a control that is being disposed; the base class
			// still fills in defaults.
			if (control != null && !control.Disposing)
			{
				control.ResolveAppearance(ref appearance, ref requestedProps);
			}

			//Call Base Class
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Rebuilds the child list on every layout. The previous children stay in oldElements so
		/// panel and splitter elements can be matched to their panel and reused.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;

			// Clearing the field makes ChildElements start empty, while oldElements keeps the
			// previous children for reuse.
			this.childElementsCollection = null;

			Rectangle controlRect = this.RectInsideBorders;

			UltraStatusBar statusbar = this.UltraStatusBar;

			if (statusbar.SizeGripVisibleResolved == DefaultableBoolean.True)
			{
				// The grip sits one pixel in from the right edge.
				controlRect.Width -= 1;

				int gripsize = 16;
				// The grip is 16 pixels square, but never larger than the space left. For example,
				// a bar with 12 pixels of inner height gets a 12 by 12 grip.
				gripsize = Math.Min( gripsize, Math.Min( controlRect.Height, controlRect.Width ) );

				this.SizeGripElement.Rect = new Rectangle( controlRect.Right - gripsize, controlRect.Bottom - gripsize, gripsize, gripsize );

				this.ChildElements.Add( this.SizeGripElement );

				controlRect.Width -= gripsize;

				// When the grip uses all the width, nothing else is laid out.
				if ( controlRect.Width <= 0 )
					return;
			} 

			// Adjust controlRect for the padding.
			UIElementMargins padding = this.UltraStatusBar.Padding;
			controlRect -= padding;
			
			// With panels hidden, every panel's custom control is hidden and the bar shows its own
			// image and text across the whole area.
			if( ! statusbar.PanelsVisibleResolved ) 
			{
				PanelsEnumerator panels = statusbar.Panels.GetEnumerator();
				while( panels.MoveNext() ) 
				{
					UltraStatusPanel aPanel = panels.Current;
					aPanel.SetCustomControlVisibility( false );
				}

				this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap( null ); 
				this.ImageAndTextElement.Rect = controlRect;
				this.ChildElements.Add( this.ImageAndTextElement );

				return;
			}

			UltraStatusBar ssBar = this.UltraStatusBar;
			UltraStatusPanelsCollection panelsCol = ssBar.Panels;

			// With no panels there is nothing more to position; the grip, if any, is already
			// added.
			if( panelsCol == null || panelsCol.Disposed || panelsCol.Count == 0 ) return;

			// Position all the panels in the collection.
			UltraStatusPanel aPanel0 = null;

			// Both counters take the same deductions here. origWidth decides whether the panels
			// overflow, and availWidth is the spare width handed to spring panels.
			int origWidth = controlRect.Width;
			int availWidth = controlRect.Width;
			int totalFixed16BitWidth = 0;
			int totalSpring16BitWidth = 0;
			int numSprings = 0;
			int panelBorderWidth = ssBar.InterPanelSpacing;
			int lastPanelNumVisible = 0;

			for( int i = 0; i < panelsCol.Count; ++i ) 
			{
				aPanel0 = ssBar.Panels[ i ];
				// Records the last index examined. It reaches Count - 1 only if the loop did not
				// stop early on overflow, and it counts hidden panels too.
				lastPanelNumVisible = i;

				if (aPanel0.Visible && !aPanel0.Disposed)
				{
					switch( aPanel0.SizingMode )
					{
						case PanelSizingMode.Automatic:
							availWidth -= aPanel0.AutoSizeWidth;
							origWidth  -= aPanel0.AutoSizeWidth;
							totalFixed16BitWidth += aPanel0.AutoSizeWidth;
							break;
						case PanelSizingMode.Spring:
							availWidth -= aPanel0.MinWidth;
							origWidth  -= aPanel0.MinWidth;
							numSprings ++;
							totalSpring16BitWidth += aPanel0.MinWidth;
							break;
						case PanelSizingMode.Fixed:
						default:
							availWidth -= aPanel0.Width;
							origWidth  -= aPanel0.Width;
							break;
					}
					// Each visible panel also uses one inter-panel gap, even the last one.
					availWidth -= panelBorderWidth;
					origWidth  -= panelBorderWidth;
					// Once we run out of space the remaining panels are all invisible.
					if( origWidth <= 0 ) break;
				}
			}

			// If the last panel is visible (if it's not, then there is no extra space to
			// consider here), then add additional width compensation for the left over
			// space at the end.
			//
			if ( lastPanelNumVisible == panelsCol.Count - 1 )
			{
				// The last panel needs no gap after it, so that gap is given back. For example, a
				// width of 100 with two fixed 40-pixel panels and spacing 5 gives 100 - 45 - 45 +
				// 5 = 15 spare.
				origWidth += panelBorderWidth;
				availWidth += panelBorderWidth;
			}

			// No space left over: lay out the panels at their own widths until the space runs out.
			if( origWidth <= 0 ) 
			{
				for( int i = 0; i < panelsCol.Count; ++i ) 
				{
					aPanel0 = ssBar.Panels[ i ];
					// Once the work rectangle is used up, every later panel is hidden along with
					// its custom control.
					if ( controlRect.Width <= 0 || ! aPanel0.Visible || aPanel0.Disposed )
					{
						aPanel0.SetCustomControlVisibility( false );
					}
					else 
					{
						
						int w =0;
						switch( aPanel0.SizingMode )
						{
							case PanelSizingMode.Automatic:
								w = aPanel0.AutoSizeWidth;
								break;
							case PanelSizingMode.Spring:
								w = aPanel0.MinWidth;
								break;
							case PanelSizingMode.Fixed:
							default:
								w = aPanel0.Width;
								break;
						}

						AddPanelHelper( aPanel0, oldElements, ref controlRect, w );
						AddPanelSplitterHelper( aPanel0, oldElements, ref controlRect, panelBorderWidth );
					
						aPanel0.SetCustomControlVisibility( true );
					}
				}

				return;

			}

			// Space is left over: stretch the spring panels to fill it.
			if( availWidth > 0 ) 
			{
				// Example: spare 30 with springs of MinWidth 20 and 70 gives a total of 120 and an
				// average of 60. The 70 panel is above 60, so it keeps 70, and the remaining 50
				// goes to the other spring.
				int aSpringsTotalWidth = totalSpring16BitWidth + availWidth;
				int averageWidth       = numSprings == 0 ? 0 : aSpringsTotalWidth / numSprings;

				// Update the 'averageWidth' to the fixed spring size we should use if we resolved
				// any springs to fixed size.  Any Spring size panels smaller then 'averageWidth'
				// will be stretched to fit that width.  This can effectively use up all the
				// availWidth and leave other spring size panels with their original sizes.
				// Therefore, we should time the 'averageWidth' to reflect more accurately how
				// much room the non-stretched springs really have to fit and modify 'averageWidth'
				// variable if we have to.
				int averageWidth1 = averageWidth;
				if ( numSprings > 0 )
				{ 
					// Subtract of the available spring space from panels that are already bigger
					// then the 'averageWidth' and therefore will not be stretched.
					//
					for( int i = 0; i < panelsCol.Count; ++i ) 
					{
						aPanel0 = ssBar.Panels[ i ];
						if ( aPanel0.Visible && ! aPanel0.Disposed 
							&& aPanel0.SizingMode == PanelSizingMode.Spring && aPanel0.MinWidth > averageWidth )
						{
							aSpringsTotalWidth -= aPanel0.MinWidth;
							numSprings --;
						}
					}

					// If the out resolved some of the spring-size panels to actual fixed size then
					// update the 'averageWidth'.
					//
					if ( numSprings > 0 )
						averageWidth1 = aSpringsTotalWidth / numSprings;
				}

				// Lay out the panels, giving the spring panels the leftover space.
				for( int i = 0; i < panelsCol.Count; ++i ) 
				{
					aPanel0 = ssBar.Panels[ i ];
					if ( controlRect.Width <= 0 || ! aPanel0.Visible || aPanel0.Disposed )
					{
						aPanel0.SetCustomControlVisibility( false );
					}
					else 
					{
						int w = 0;
						switch( aPanel0.SizingMode )
						{
							case PanelSizingMode.Automatic:
								w = aPanel0.AutoSizeWidth;
								break;
							case PanelSizingMode.Spring:
								// This tests against averageWidth, not averageWidth1, so it
								// excludes exactly the springs removed from the count above.
								if( aPanel0.MinWidth > averageWidth ) 
								{
									w = aPanel0.MinWidth;
								}
								else 
								{
									// Using average width here can, and should, make every last spring
									// take up the same proportion of available space as it did originally.
									if( numSprings == 1) w = aSpringsTotalWidth;
									else w = averageWidth1;
									aSpringsTotalWidth -= w;
									numSprings --;
								}
								break;
							case PanelSizingMode.Fixed:
							default:
								w = aPanel0.Width;
								break;
						}

						AddPanelHelper( aPanel0, oldElements, ref controlRect, w );
						AddPanelSplitterHelper( aPanel0, oldElements, ref controlRect, panelBorderWidth );
					
						aPanel0.SetCustomControlVisibility( true );
					}
				}
			}
		}

		private void AddPanelSplitterHelper( UltraStatusPanel panel, UIElementsCollection oldElements, ref Rectangle workRect, int width )
		{
			// The gap is clamped to the space left. It is consumed even when no splitter is drawn,
			// so the panels stay spaced.
			width = Math.Min( width, workRect.Width );

			if ( width <= 0 )
				return;

			// A splitter element is created only for Adjustable panels, and only when resizing is
			// enabled; otherwise the gap stays blank.
			if ( this.UltraStatusBar.ResizeStyle != ResizeStyle.None && 
				null != panel && panel.SizingMode == PanelSizingMode.Adjustable )
			{
				PanelSplitterUIElement splitterElement = this.ExtractExistingElementWithContext(
					oldElements, typeof( PanelSplitterUIElement ), panel ) as PanelSplitterUIElement;

				if ( null == splitterElement )
					splitterElement = new PanelSplitterUIElement( this, panel );
				else
					splitterElement.Initialize( panel );

				splitterElement.Rect = new Rectangle( workRect.X, workRect.Y, width, workRect.Height );
				this.ChildElements.Add( splitterElement );
			}

			// Adjust for next panel.
			workRect.Width -= width;
			workRect.X += width;
		}

		private UIElement ExtractExistingElementWithContext( UIElementsCollection oldElements, 
			Type elementType, object context )
		{
			// A null context never matches, so a new element is created instead.
			if ( null == context )
				return null;

			Type contextType = context.GetType( );

			for ( int i = 0; i  < oldElements.Count; i++ )
			{
				UIElement elem = oldElements[i];

				if ( null != elem && elem.GetType( ) == elementType 
					&& elem.GetContext( contextType ) == context )
				{
					// Nulling the slot keeps the same old element from being handed out twice in
					// one layout.
					oldElements[i] = null;
					return elem;
				}
			}

			return null;
		}

		private void AddPanelHelper( UltraStatusPanel panel, UIElementsCollection oldElements, ref Rectangle workRect, int width )
		{
			// Panelelement.
			PanelUIElement paneleElement = this.ExtractExistingElementWithContext(
				oldElements, typeof( PanelUIElement ), panel ) as PanelUIElement;

			if ( null == paneleElement )
				paneleElement = new PanelUIElement( this, panel );
			else
				paneleElement.Initialize( panel );

			// Set bounds and add to child collection.
			width = Math.Min( width, workRect.Width );

			// If the panel is a marquee panel and the width is changing then dirty the
			// text so it can recompute where marquee should be displayed.
			//
			if ( PanelStyle.Marquee == panel.Style )
			{
				// The marquee text is dirtied only on a real width change, so an unchanged layout
				// does not restart its position.
				if ( paneleElement.Rect.Width != width )
					panel.DirtyText( );
			}

			paneleElement.Rect = new System.Drawing.Rectangle( workRect.X, workRect.Y, width, workRect.Height );
			this.ChildElements.Add( paneleElement );

			// Adjust for next panel.
			workRect.Width -= width;
			workRect.X += width;
		}


		/// <summary>
		/// Draws the themed background of this element.
		/// </summary>
		/// <param name="drawParams">Draw Parameters</param>
		/// <returns>True if the element should perform default drawing</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// A transparent back color is drawn as the themed transparent field without filling
			// the back color. Otherwise the back color is painted first and the themed field is
			// drawn over it.
			if (drawParams.AppearanceData.GetBackColor(this.Enabled) == System.Drawing.Color.Transparent)
			{
				return Infragistics.Win.XPThemes.StatusBar.DrawStatusBarItem(
					ThemedStatusBar.StatusBarItem.TransparentStatusField,
					ref drawParams, this.Rect, drawParams.InvalidRect);
			}

			this.DrawBackColor(ref drawParams);

			return Infragistics.Win.XPThemes.StatusBar.DrawStatusBarItem(
				ThemedStatusBar.StatusBarItem.StatusField,
				ref drawParams, this.Rect, drawParams.InvalidRect);
		}
	}
}
