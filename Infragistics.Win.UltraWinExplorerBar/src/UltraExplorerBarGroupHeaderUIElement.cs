using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBarGroupHeaderUIElement Class
	/// <summary>
	/// UI element of a group header.
	/// </summary>
	public class UltraExplorerBarGroupHeaderUIElement : ButtonUIElement, IToolTipItem
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		public UltraExplorerBarGroupHeaderUIElement( UIElement parent )
			: base( parent )
		{
			this.InitializeElement();
		}
		#endregion Constructors

		#region InitializeElement
		/// <summary>
		/// Initialize the element.
		/// </summary>
		internal void InitializeElement()
		{
			// ensure that tooltip logic is hooked up. we need to do this because the ToolTipItem
			// is set to null if the group's header height is 0.
			if( this.Group.SettingsResolved.ShowToolTips )
			{
				// Assigning or clearing the tooltip item on every initialization keeps it in step
				// with the current ShowToolTips setting when an element is reused.
				this.ToolTipItem = this;
			}
			else
			{
				this.ToolTipItem = null;
			}
		}

		internal void InitializeElement( UltraExplorerBarGroup group )
		{
			// The group is stored as the primary context so that Group resolves to it first, ahead
			// of any parent GroupUIElement.
			this.PrimaryContext = group;

			this.InitializeElement();
		}
		#endregion InitializeElement

		#region BorderSides
		/// <summary>
		/// Gets the sides of the borders to draw.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// The Office2003 view style draws only a bottom line under the header, whatever
				// the base class would choose.
				if ( null != this.ExplorerBar && this.ExplorerBar.IsViewStyleOffice2003 )
					return System.Windows.Forms.Border3DSide.Bottom;
				else
					return base.BorderSides;
			}
		}

	
		#endregion // BorderSides
		
		#region InitAppearance
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			if ( this.Group == null || this.ExplorerBar == null )
				return;

			this.Group.ResolveHeaderAppearance( ref appearance,
				ref requestedProps,
				false,
				this.Group.IsHeaderHotTracking,
				this.Group.Active,
				this.Group.Selected,
				this.Group.IsDisplayingLargeHeaderImages,
				this.IsNavigationPaneHeader );

			// While the header is pressed in the XP view style (but not the explorer bar style),
			// the two gradient colors are swapped so the header looks pushed in.
			if ( this.Group.ExplorerBar.IsExplorerBarStyle == false &&
				this.Group.ExplorerBar.IsViewStyleXP == true &&
				this.IsMouseDownAndOver )
			{
				// The swap happens only when a gradient is drawn. With no gradient only BackColor
				// paints, so swapping would change the solid color to BackColor2.
				if ( appearance.BackGradientStyle != GradientStyle.None)
				{
					Color clr = appearance.BackColor2;
					appearance.BackColor2 = appearance.BackColor;
					appearance.BackColor = clr;

				}
			}
		}
		#endregion // InitAppearance

		#region DrawFocus
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = UltraExplorerBarUtility.RectMinusPadding( 
				this.RectInsideBorders, 
				this.ExplorerBar.Metrics.Header.FocusRectPadding);

			drawParams.DrawFocusRectangle( rect );
		}
		#endregion // DrawFocus

		#region DrawsFocusRect
		protected override bool DrawsFocusRect
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				// In the Outlook navigation pane style, the navigation pane header never draws a
				// focus rectangle, even for the active group.
				if ( this.ExplorerBar.IsOutlookNavigationPaneStyle )
					return this.ExplorerBar.Focused &&
						this.ExplorerBar.ActiveGroup == this.Group && 
						this.IsNavigationPaneHeader == false;

				return this.ExplorerBar.Focused &&
					this.ExplorerBar.ActiveGroup == this.Group;
			}
		}
		#endregion // DrawsFocusRect

		#region DrawTheme
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if ( this.ExplorerBar == null )
				return false;

			if ( this.ExplorerBar.ThemesActive == false )
				return false;

			// Themed drawing is used only for the explorer bar view style. Returning false lets
			// the base class draw the background itself.
			if ( this.ExplorerBar.IsViewStyleOffice2000 || this.ExplorerBar.IsViewStyleXP )
				return false;

			if ( this.ExplorerBar.IsViewStyleExplorerBar == false )
				return false;

			return XPThemes.Explorer.DrawBackground( 
				ThemedExplorer.BackgroundType.Header,
				ref drawParams,
				this.RectInsideBorders,
				drawParams.InvalidRect );
		}
		#endregion // DrawTheme

		#region OnClick
		/// <summary>
		/// Called when ui element is clicked.
		/// </summary>
		protected override void OnClick()
		{
			// The finally block makes sure the base click handling still runs if DoHeaderClick
			// throws.
			try
			{
				Group.DoHeaderClick();
			}
			finally
			{
				base.OnClick ();
			}
		}
		#endregion // OnClick

		#region OnDoubleClick
		/// <summary>
		/// Called when ui element is double clicked.
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// A double click is handled as one more click, so DoHeaderClick runs for the second
			// click as well. Two quick clicks therefore act twice.
			OnClick ();
		}
		#endregion // OnDoubleClick

		#region ButtonStyle
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.Group.SettingsResolved.HeaderButtonStyle;
			}
		}
		#endregion // ButtonStyle

		#region ExplorerBar
		/// <summary>
		/// Gets the UltraExplorerBar associated with this UIElement object.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				if ( this.Group == null || this.Group.ExplorerBar == null )
					return null;

				// This returns null when the group is not attached to an explorer bar. Otherwise
				// it returns the owning control cast to UltraExplorerBar.
				return this.Control as UltraExplorerBar;
			}
		}
		#endregion // ExplorerBar

		#region Group
		/// <summary>
		/// Gets the group associated with this UIElement object.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				// The primary context set by InitializeElement(group) wins over the parent
				// GroupUIElement.
				if ( this.PrimaryContext is UltraExplorerBarGroup )
					return this.PrimaryContext as UltraExplorerBarGroup;

				GroupUIElement groupElement = this.parentElement as GroupUIElement;

				return groupElement != null ? groupElement.Group : null;
			}
		}
		#endregion // Group

		#region HeaderState
		internal UIElementButtonState HeaderState
		{
			get
			{

				// A disabled group reports Disabled no matter where the mouse is.
				if ( !this.Group.Enabled )
					return UIElementButtonState.Disabled;

				bool isMouseOver = this.IsMouseOver;
				// Control.MouseButtons reads the global button state. A left button pressed
				// outside this element still counts as down here.
				bool isMouseDown = ( Control.MouseButtons & System.Windows.Forms.MouseButtons.Left ) == System.Windows.Forms.MouseButtons.Left;

				if ( isMouseOver && isMouseDown )
					return UIElementButtonState.MouseDownAndOver;
				else if ( isMouseOver )
					return UIElementButtonState.MouseOver;
				else if ( isMouseDown )
					return UIElementButtonState.MouseDownButNotOver;

				return UIElementButtonState.Normal;
			}
		}
		#endregion // HeaderState

		#region ImageList
		internal ImageList ImageList
		{
			get
			{
				return this.ExplorerBar.UseLargeGroupHeaderImagesResolved ?
					this.ExplorerBar.ImageListLarge :
					this.ExplorerBar.ImageListSmall;
			}
		}
		#endregion // ImageList

		#region IsNavigationPaneHeader
		internal bool IsNavigationPaneHeader
		{
			get
			{
				NavigationAreaUIElement navAreaElement = this.GetAncestor (typeof(NavigationAreaUIElement)) as NavigationAreaUIElement;

				// A header counts as the navigation pane header only when it has no
				// NavigationAreaUIElement ancestor.
				return this.ExplorerBar.IsOutlookNavigationPaneStyle && 
					navAreaElement == null;
			}
		}
		#endregion // IsNavigationPaneHeader

		#region IsTextFullyVisible
		internal bool IsTextFullyVisible
		{
			get
			{
				// Null text has nothing to clip, so it is treated as fully visible and no
				// clipped-text tooltip is shown.
				if ( this.Group.Text == null )
					return true;

				// get the element
				EmbeddableUIElementBase elem = this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
				return null == elem || elem.IsDataFullyVisible;
			}
		}
		#endregion // IsTextFullyVisible
	
		#region OnMouseUp

		protected override bool OnMouseUp ( System.Windows.Forms.MouseEventArgs e )
		{
			// Only display when the mouse was released in a given spot.
			//
			if ((e.Button & System.Windows.Forms.MouseButtons.Right) == System.Windows.Forms.MouseButtons.Right &&
				!this.ExplorerBar.IsDesignMode )
			{
				// In design mode the right click is passed to the base class instead of opening
				// the context menu.
				this.ExplorerBar.ShowGroupHeaderContextMenu( this.Group, ClickArea.GroupHeader );
				return true;
			}

			return base.OnMouseUp (e);
		}

		#endregion //OnMouseUp

		#region OnMouseDown
		/// <summary>
		/// Handles toggling the expanded state of a group
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ( ( e.Button & System.Windows.Forms.MouseButtons.Left ) == System.Windows.Forms.MouseButtons.Left )
			{
				// only update active group if group is enabled
				if ( this.Group.EnabledResolved )
					this.ExplorerBar.ActiveGroup = this.Group;
			}

			// The button is recorded for every press, including right and middle presses and
			// presses on a disabled group.
			this.Group.lastMouseButtonDownOnHeader = e.Button;

			// The base class is called only when the first two conditions hold, because && stops
			// at the first false. Everywhere else the press is reported as unhandled and no mouse
			// capture is requested.
			return this.ExplorerBar.IsOutlookNavigationPaneStyle &&
				this.IsNavigationPaneHeader == false &&
				base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown

		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse pointer moves into the UI element's parent and the element is visible.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			try
			{
				base.OnMouseEnter();
			}
			finally
			{
				// This runs in finally so that the hot-tracking state and layout are refreshed
				// even if the base handler throws. When the header height depends on hot tracking,
				// the whole group area has to be laid out again, not just this element.
				bool needsVisibleGroupsUpdate = this.VerifyHeaderHeightForHotTracking();
            
				this.ButtonState = this.HeaderState;
				if ( needsVisibleGroupsUpdate)
				{
					GroupAreaUIElement groupAreaElement = 
						this.GetAncestor( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;
					if (groupAreaElement != null)
						groupAreaElement.DirtyChildElements( !this.ExplorerBar.IsAnimationActive );
				}
				else
				{
					// trigger this element to reposition children
					this.DirtyChildElements( !this.ExplorerBar.IsAnimationActive );
				}
			}
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse pointer moves outside of the UI element's parent.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			try
			{
				base.OnMouseLeave();
			}
			finally
			{
				bool needsVisibleGroupsUpdate = this.VerifyHeaderHeightForHotTracking();
            
				this.ButtonState = this.HeaderState;

				// ExplorerBar can be null here, for example when the group has left the control,
				// so the re-layout is skipped.
				if ( this.ExplorerBar != null )
				{
					if ( needsVisibleGroupsUpdate)
					{
						// Call DirtyChildElements so we invalidate as necessary.
						GroupAreaUIElement groupAreaElement = 
							this.GetAncestor( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;
						if (groupAreaElement != null)
							groupAreaElement.DirtyChildElements( !this.ExplorerBar.IsAnimationActive );
					}
					else
					{
						// trigger this element to reposition children
						this.DirtyChildElements( !this.ExplorerBar.IsAnimationActive );
					}
				}
			}
		}
		#endregion // OnMouseLeave

		#region IToolTipItem Interface
		/// <summary>
		/// Called when a tooltip is about to be displayed
		/// </summary>
		/// <param name="mousePosition">The position of the mouse</param>
		/// <param name="element">The element for which a tooltip is being requested</param>
		/// <param name="previousToolTipElement">Previous element for which a tooltip was displayed</param>
		/// <param name="toolTipInfo">The ToolTipInfo for a tooltip that is being constructed</param>
		/// <returns>An instance of an <see cref="T:Infragistics.Win.ToolTipInfo"/> that has all necessary fields set or an updated instance of an existing <see cref="T:Infragistics.Win.ToolTipInfo"/> that was passed in to the method.</returns>
		ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo )
		{
			// The incoming info is returned unchanged, which means no tooltip text is added for
			// disabled groups or when tooltips are off.
			if( !this.Group.EnabledResolved || !this.Group.SettingsResolved.ShowToolTips )
			{
				return toolTipInfo;
			}

			// only display tooltips if text is clipped or ToolTipText has been set
			if( !this.IsToolTipTextExplicitlySet && this.IsTextFullyVisible )
			{
				return toolTipInfo;
			}
			
			toolTipInfo.ToolTipText = this.Group.ToolTipTextResolved;
			// The tooltip is placed below the cursor, not at the element.
			toolTipInfo.Location = this.ToolTipLocation;

			// The width limit applies only to multi-line headers, so their tooltip wraps to the
			// text area width.
			if ( this.Group.SettingsResolved.MaxLines > 1 )
				toolTipInfo.MaxWidth = this.ToolTipMaxWidth;

			return toolTipInfo;
		}
		#endregion

		#region PositionChildElements
		protected override void PositionChildElements()
		{
			// get existing childelements collection
			UIElementsCollection oldElements = this.ChildElements;

			// force the childelements property of the parent class to create a new collection
			this.childElementsCollection = null;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor |
				AppearancePropFlags.FontData |
				AppearancePropFlags.BackColor |
				AppearancePropFlags.ImageAlpha |
				AppearancePropFlags.TextHAlign |
				AppearancePropFlags.TextVAlign |
				AppearancePropFlags.WrapText |
				AppearancePropFlags.TextTrimming |
				AppearancePropFlags.Image |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign;

			// Initialize the apperance data
			//
			this.InitAppearance ( ref appData, ref requestedProps );

			// create an embeddable element for the group header text
			UIElement textElement = null;

			// Headers in the group list of the navigation pane style use a plain TextUIElement.
			// The navigation pane header and the other styles use the editor's embeddable element.
			if ( this.ExplorerBar.IsOutlookNavigationPaneStyle && this.IsNavigationPaneHeader == false )
			{
				TextUIElement textUIElement = (TextUIElement)UIElement.ExtractExistingElement(
					oldElements, typeof(TextUIElement), true );

				if ( textUIElement == null )
					textUIElement = new TextUIElement( this, this.Group.Text );
				else
				{
					// A reused element can still carry MultiLine and WrapText from an earlier
					// AdjustHeightForMaxLines call, so both are reset before they are decided
					// again.
					textUIElement.Text = this.Group.Text;

					// reset the multiline and wrap text properties as they may have been set by a
					// prior call to this method
					//
					textUIElement.MultiLine = false;
					textUIElement.WrapText = false;
				}

				if ( this.Group.SettingsResolved.UseMnemonics )
					textUIElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				else
					textUIElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;

				textElement = textUIElement;
			}
			else
			{
				textElement = this.GetEmbeddableUIElement( oldElements );
			}

			// position the text element
			this.PositionTextElement( textElement, ref appData );
 
			// The text goes in first, then the image, then the expansion button. That is the order
			// of the child collection.
			this.ChildElements.Add( textElement );

			// create an image element for the header image
			if ( appData.Image != null )
			{
				// The image is resolved against the large or small image list, depending on
				// UseLargeGroupHeaderImagesResolved.
				ImageUIElement imageElement = this.GetImageUIElement( oldElements, appData.GetImage( this.ImageList ) );

				// set the size and position of the image element
				this.InitializeImageUIElement( imageElement, ref appData );

				// add the image element
				this.ChildElements.Add( imageElement );	
			}			
			
			// The expansion button exists only in the explorer bar style, and only when the
			// indicator is turned on.
			if ( this.ExplorerBar.IsExplorerBarStyle && this.Group.SettingsResolved.ShowExpansionIndicator  )
			{
				// Create an element for the expansion button
				ExpansionButtonUIElement expansionButtonElement = this.GetExpansionButtonUIElement( oldElements );

				// set the size and position of the expansion button element
				this.PositionExpansionButtonUIElement( expansionButtonElement, ref appData );

				// add the expansion button element
				this.ChildElements.Add( expansionButtonElement );	
			}
		}
		#endregion // PositionChildElements

		#region GetEmbeddableUIElement
		private EmbeddableUIElementBase GetEmbeddableUIElement( UIElementsCollection oldElements )
		{
			EmbeddableUIElementBase textElement = UIElement.ExtractExistingElement( oldElements, 
				typeof( EmbeddableUIElementBase ), true ) as EmbeddableUIElementBase;

			// A recovered element is passed in so the editor can reuse it. When none was found it
			// gets null.
			textElement = this.Group.SettingsResolved.Editor.GetEmbeddableElement(
				this,
				this.Group.ExplorerBar.EditorOwner,
				this.Group,
				true,			// useElementType
				false,			// checkProvider
				false,			// allowNull 
				false,			// isPrinting
				textElement);

			return textElement;
		}
		#endregion // GetEmbeddableUIElement

		#region GetImageUIElement
		private ImageUIElement GetImageUIElement( UIElementsCollection oldElements, Image image )
		{
			ImageUIElement imageElement = UIElement.ExtractExistingElement( oldElements, 
				typeof( ImageUIElement ), true ) as ImageUIElement;

			if ( imageElement == null )
				imageElement = new ImageUIElement( this, image );
			else
			{
				imageElement.Image = image;

				// we should reset the ColorMaps section as this might have
				// been assigned previously. once the code below applies it
				// will set the value as necessary
				imageElement.ColorMaps = null;
			}

			imageElement.Enabled = this.Group.EnabledResolved;

			return imageElement;
		}
		#endregion // GetImageUIElement

		#region GetExpansionButtonUIElement
		private ExpansionButtonUIElement GetExpansionButtonUIElement( UIElementsCollection oldElements )
		{
			ExpansionButtonUIElement expansionButtonElement = UIElement.ExtractExistingElement( oldElements, 
				typeof( ExpansionButtonUIElement ), true ) as ExpansionButtonUIElement;

			if ( expansionButtonElement == null )
				expansionButtonElement = new ExpansionButtonUIElement( this );
			
			return expansionButtonElement;
		}
		#endregion // GetExpansionButtonUIElement

		#region PositionTextElement
		private void PositionTextElement( UIElement textElement, ref AppearanceData appData )
		{
			// calculate available rect
			Rectangle rectAvailable = null == this.ExplorerBar || this.ExplorerBar.ThemesActive ? 
				this.Rect : 
				this.RectInsideBorders;

			// calculate top & height of element
			int textElementTop = rectAvailable.Top + this.TextPaddingResolved.Top;
			// The height can come out negative when the vertical text padding is larger than the
			// header.
			int textElementHeight = rectAvailable.Height - ( this.TextPaddingResolved.Top + this.TextPaddingResolved.Bottom );

			int textElementWidth = UltraExplorerBarUtility.GetWidthAvailableForHeaderText( this.Group,
				rectAvailable.Width,
				ref appData,
				this.IsNavigationPaneHeader );

			int left = this.GetTextElementLeft ( ref appData );

			// set the rect since it may change
			textElement.Rect = new Rectangle ( left, textElementTop, textElementWidth, textElementHeight );

			this.AdjustHeightForMaxLines( ref textElement);

			// Adjust the rect when the mouse is down
			if ( this.ShouldDrawPressed )
				textElement.Rect = new Rectangle( textElement.Rect.Left + 1, textElement.Rect.Top + 1, textElement.Rect.Width, textElement.Rect.Height );
		}
		#endregion // PositionTextElement

		#region GetTextElementLeft
		private int GetTextElementLeft( ref AppearanceData appData )
		{
			int imageElementWidth = 0;

			// A centered image sits behind the text and takes no horizontal space. A right-aligned
			// image adds no offset on the left either.
			if ( null != appData.Image && 
				appData.ImageHAlign != HAlign.Center )
				imageElementWidth = this.Group.ExplorerBar.GroupHeaderImageSize.Width;

			int rectLeft = this.RectInsideBorders.Left;

			int left;

			if ( appData.Image != null && 
				appData.ImageHAlign == HAlign.Left )
			{
				left = rectLeft + 
					this.ExplorerBar.Metrics.Header.ImagePadding.Left +
					imageElementWidth + 
					this.ExplorerBar.Metrics.Header.PaddingBetweenTextAndImage.Left;
			}
			else
			{
				left = rectLeft + this.TextPaddingResolved.Left;
			}

			return  left;
		}
		#endregion // GetTextElementLeft

		#region AdjustHeightForMaxLines
		private void AdjustHeightForMaxLines( ref UIElement textElement )
		{
			int maxLines = this.Group.SettingsResolved.MaxLines;

			// if it is set to 1 then no further adjustments need to be made
			//
			if ( maxLines == 1)
				return;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor |
				AppearancePropFlags.FontData;
			this.InitAppearance ( ref appData, ref requestedProps );

			// calculate the needed height based on the actual text
			//
			Font font = this.ExplorerBar.Font;
			Font fontNew = null;
			if ( appData.HasFontData )
			{
				fontNew = appData.CreateFont( font );
				if ( fontNew != null )
					font = fontNew;
			}

			// The cached graphics object has to be released after measuring. Only a font created
			// here is disposed; the control's own font is left alone.
			Graphics gDevice = DrawUtility.GetCachedGraphics ( this.ExplorerBar );

			Size textSize = gDevice.MeasureString ( this.Group.Text, font ).ToSize();

			DrawUtility.ReleaseCachedGraphics(gDevice);

			if ( fontNew != null )
				fontNew.Dispose();

			// Empty text measures 0 wide and is skipped. Wrapping is turned on only when the text
			// is at least as wide as its rect.
			if ( 0 != textSize.Width && textSize.Width >= textElement.Rect.Width )
			{
				int height = textSize.Height;

				// muliply the height times the number of lines max lines
				height *= maxLines;

				int adjust;

				// if the actual element is taller than the calculated height
				// then we need to vertically align the element in the available areaa
				//
				if ( textElement.Rect.Height > height )
				{
					// so first figure out how much we need to adjust it by
					//
					adjust = 0;
					if ( appData.TextVAlign == VAlign.Middle )
						adjust = ( textElement.Rect.Height - height ) / 2;
					else if ( appData.TextVAlign == VAlign.Bottom )
						adjust = textElement.Rect.Height - height;


					textElement.Rect = new Rectangle ( textElement.Rect.Left,
						textElement.Rect.Top + adjust, textElement.Rect.Width, height );
				}

				// Only a TextUIElement gets the multi-line flags. An embeddable editor element
				// keeps its own wrapping.
				if ( textElement is Infragistics.Win.TextUIElement )
				{
					((Infragistics.Win.TextUIElement)textElement).MultiLine = true;
					((Infragistics.Win.TextUIElement)textElement).WrapText  = true;
				}
			}
		}
		#endregion // AdjustHeightForMaxLines

		#region InitializeImageUIElement
		private void InitializeImageUIElement( ImageUIElement imageElement, ref AppearanceData appData )
		{
			// calculate left and top of image element
			//
			Padding padding = this.ExplorerBar.Metrics.Header.ImagePadding;
			Rectangle rect = this.RectInsideBorders;

			int width = this.Group.ExplorerBar.GroupHeaderImageSize.Width;
			int height = this.Group.ExplorerBar.GroupHeaderImageSize.Height;

			int left = rect.Left + padding.Left;

			if ( appData.ImageHAlign == HAlign.Right )
				left = rect.Right - 
					this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Right -
					this.ExplorerBar.Metrics.Header.ExpandButtonSize.Width - 
					this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Left -
					padding.Right -
					padding.Left -
					this.ExplorerBar.Metrics.Header.PaddingBetweenTextAndImage.Right - 
					width;
			else if ( appData.ImageHAlign == HAlign.Center )
				left = rect.Left + ( rect.Width / 2  ) - ( width / 2 );

			int top = rect.Top + padding.Top;

			if ( appData.ImageVAlign == VAlign.Middle )
				top = rect.Top + ( rect.Height / 2 ) - ( height / 2 );
			else if ( appData.ImageVAlign == VAlign.Bottom )
				top = rect.Bottom - padding.Bottom - height;

			Color imageTransparentColor = this.ExplorerBar.ImageTransparentColor;

			UltraExplorerBarUtility.ApplyTransparentColor( imageElement, imageTransparentColor );

			imageElement.Scaled = true;
			imageElement.Enabled = this.Group.EnabledResolved;

			// Turn off shadows;
			imageElement.Shadowed = false;

			imageElement.Rect = new Rectangle ( left, top, width, height );

			// Adjust the rect when the mouse is down
			if ( this.ShouldDrawPressed )
				imageElement.Rect = new Rectangle( imageElement.Rect.Left + 1, imageElement.Rect.Top + 1, imageElement.Rect.Width, imageElement.Rect.Height );
		}
		#endregion // InitializeImageUIElement

		#region PositionExpansionButtonUIElement
		private void PositionExpansionButtonUIElement( ExpansionButtonUIElement expansionButtonElement, ref AppearanceData appData )
		{
			Rectangle rect		= this.RectInsideBorders;
			// The button is right-aligned within its padding and centered vertically. For example,
			// an inner rect 24 high with a 16-high button gives top = rect.Top + 4.
			int			left		= rect.Right - this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Right - this.ExplorerBar.Metrics.Header.ExpandButtonSize.Width;
			int		top		= rect.Top + ( rect.Height - this.ExplorerBar.Metrics.Header.ExpandButtonSize.Height ) / 2; 

			expansionButtonElement.Rect = new Rectangle( left, top, this.ExplorerBar.Metrics.Header.ExpandButtonSize.Width, this.ExplorerBar.Metrics.Header.ExpandButtonSize.Height );

		}
		#endregion // PositionExpansionButtonUIElement

		#region ShouldDrawPressed
		internal bool ShouldDrawPressed
		{
			get
			{
				if ( !this.ExplorerBar.IsToolboxStyle )
					return false;

				// Only the toolbox style combined with the Office2000 view draws the pressed
				// offset.
				return this.ExplorerBar.IsViewStyleOffice2000 && this.IsMouseDownAndOver;
			}
		}
		#endregion // ShouldDrawPressed

		#region TextPaddingResolved
		private Padding TextPaddingResolved
		{
			get
			{
				if ( this.IsNavigationPaneHeader )
					return this.ExplorerBar.Metrics.Header.TextPaddingNavigationPaneHeader;

				return this.ExplorerBar.Metrics.Header.TextPadding;
			}
		}
		#endregion // TextPaddingResolved

		#region VerifyHeaderHeightForHotTracking
		private bool VerifyHeaderHeightForHotTracking()
		{
			if ( this.Group.DoesHeaderHeightChangeWithState( GroupHeaderState.HotTracking ) )
			{
				// The cached height is dirtied first so that VerifyVisibleGroups measures the
				// header in its new hot-tracking state.
				this.Group.DirtyCachedHeaderHeight();

				this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;

				// Since we are reformatting the group regions, we should call
				// VerifyVisibleGroups which will reposition the group elements.
				//
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				// True tells the mouse handlers to re-layout the whole group area instead of only
				// this element.
				return true;
			}

			return false;
		}
		#endregion // VerifyHeaderHeightForHotTracking

		#region ToolTipLocation
		internal Point ToolTipLocation
		{
			get
			{
				Point loc = Cursor.Position;
				// The offset of 20 pixels keeps the tooltip away from the cursor so this element
				// keeps getting mouse events.
				loc.Offset( 0, 20 ); // ensure tooltip edit doesnt cover this element so child elements may get events

				return loc;
			}
		}
		#endregion
		
		#region IsToolTipTextExplicitlySet
		internal bool IsToolTipTextExplicitlySet
		{
			get
			{
				return this.Group.ToolTipText != null && this.Group.ToolTipText.Length > 0;
			}
		}
		#endregion
		
		#region ToolTipMaxWidth
		internal int ToolTipMaxWidth
		{
			get
			{
				// A width of 120 is the fallback when the header has no text child.
				int maxWidth = 120;

				// Grab the text sub element
				TextUIElement textElement = this.GetDescendant( typeof( TextUIElement ) ) as TextUIElement;

				// A plain TextUIElement is looked for first, then the embeddable element.
				if ( textElement != null )
					maxWidth = textElement.Rect.Width;
				else
				{
					EmbeddableUIElementBase embeddableElement = this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
					if ( embeddableElement != null )
						maxWidth = embeddableElement.Rect.Width;
				}

				return maxWidth;
			}
		}
		#endregion
		
		#region AccessibilityInstance

		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// Only the navigation pane header uses its own accessible object. When none has
				// been set it returns null.
				if ( !this.IsNavigationPaneHeader )
					return this.Group.AccessibilityObject;
						
				if (this.Group.NavigationPaneHeaderAccesibleObject != null)
					return this.Group.NavigationPaneHeaderAccesibleObject;

				// if its a navigation header and no accessible object
				// was supplied then return null
				//				
				return null;
			}
		}

		#endregion // AccessibilityInstance
		
		#region IsAccessibleElement

		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		#endregion // IsAccessibleElement
	}
	#endregion
}
