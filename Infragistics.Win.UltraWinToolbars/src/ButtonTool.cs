using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using Infragistics.Win;
using System.Runtime.Serialization;
using System.Globalization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ButtonTool class

	/// <summary>
	/// Button Tool
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ButtonTool.ButtonToolConverter))]
	public class ButtonTool : ToolBase, ISerializable
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">Unique key that identifies the object in a collection of objects</param>
		public ButtonTool( string key ) : base( key )
		{
		}

		/// <summary>
		/// serialization constructor
		/// </summary>
		protected ButtonTool( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
		}

		#endregion //Constructor

		#region ISerializable.GetObjectData

		/// <summary>
		/// Explicit interface implementation; the serialization data comes from the inherited
		/// GetObjectData, so this type adds no fields of its own.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            this.GetObjectData(info, context);
		}

		#endregion //ISerializable.GetObjectData

		#region CalculateLogicalSizeOfToolInstanceHelper

        /// <summary>
        /// Computes an instance's logical size. On a toolbar the image, caption, caption placement,
        /// padding and border all count. Anywhere else the default size is used, with the text
        /// width replacing the default width when text is shown.
        /// </summary>
        internal static System.Drawing.Size CalculateLogicalSizeOfToolInstanceHelper(ToolBase tool)
        {
            // If an instance displays image, this is the size of its image.
            // If an instance displays text, this is the size of its text.
            //
            Size imageSizeLogical = new Size( 0, 0 );
            // Both sizes stay zero for a part that is not displayed, so the padding branches below
            // can tell an image-only, text-only or combined button apart.
            Size textSize = new Size( 0, 0 );

			// This is only assigned on the toolbar branch, which is the only place it is used.
			UltraToolbar ownerToolbar;

			if ( tool.OwnerIsToolbar )
			{
				ownerToolbar = tool.OwningToolbar;

                if ( tool.InstanceDisplaysImage )
                {
                    // On a vertical toolbar the button is laid out rotated, so the image's width
                    // and height are swapped.
                    if ( ownerToolbar.IsVertical )
                    {
                        imageSizeLogical.Width = tool.ToolbarsManager.ImageSizeToolbarResolved.Height;
                        imageSizeLogical.Height = tool.ToolbarsManager.ImageSizeToolbarResolved.Width;
                    }
                    else
                    {
                        imageSizeLogical.Width = tool.ToolbarsManager.ImageSizeToolbarResolved.Width;
                        imageSizeLogical.Height = tool.ToolbarsManager.ImageSizeToolbarResolved.Height;
                    }
                }
                if ( tool.InstanceDisplaysText )
                    textSize = tool.GetTextSize( );

				int width = 0;

                // if the caption is placed beside the image then the width holds both
				if ( ownerToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right ||
					 ownerToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left )
				{
					// With side placement the widths add. For example, a 16 wide image with 40
					// wide text gives 56, unless DefaultSize.Width is larger.
					width = Math.Max( tool.DefaultSize.Width, imageSizeLogical.Width + textSize.Width );
					// This border is added in both placement branches. Only the padding differs by
					// content.
					width += 2 * ToolBase.DEFAULT_BORDER_WIDTH;
					
					// no text
					if ( imageSizeLogical.Width > 0 && textSize.Width == 0 )
						width += 2 * ToolBase.DEFAULT_IMAGE_PADDING;
					// no image
					else if ( imageSizeLogical.Width == 0 && textSize.Width > 0 )
						width += 2 * ToolBase.DEFAULT_TEXT_PADDING;
					// extra space only between image and text
					else if ( imageSizeLogical.Width > 0 && textSize.Width > 0 )
						width += ToolBase.DEFAULT_TEXT_PADDING + 2 * ToolBase.DEFAULT_IMAGE_PADDING;
				}
				else
				{
					// pick the wider of the image and the text and add space for padding
					if ( imageSizeLogical.Width > textSize.Width )
						width = Math.Max( tool.DefaultSize.Width, imageSizeLogical.Width ) + 2 * ToolBase.DEFAULT_IMAGE_PADDING;
					else
						width = Math.Max( tool.DefaultSize.Width, textSize.Width ) + 2 * ToolBase.DEFAULT_TEXT_PADDING;

					// and lastly space for a border
					width += 2 * ToolBase.DEFAULT_BORDER_WIDTH;
				}

				// The height follows the same rules as the width, with Above/Below placement
				// taking the place of Left/Right.
				int height = 0;

                // if the caption is placed above or below the image then the height holds both
				if ( ownerToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
					ownerToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
				{
					// With stacked placement the heights add. For example, a 16 high image with 13
					// high text gives 29 before the border and padding are added.
					height = Math.Max( tool.DefaultSize.Height, imageSizeLogical.Height + textSize.Height );
					height = height + 2 * ToolBase.DEFAULT_BORDER_WIDTH;
					
					// no text
					if ( imageSizeLogical.Height > 0 && textSize.Height == 0 )
						height += 2 * ToolBase.DEFAULT_IMAGE_PADDING;
					// no image
					else if ( imageSizeLogical.Height == 0 && textSize.Height > 0 )
						height += 2 * ToolBase.DEFAULT_TEXT_PADDING;
					// extra space only between image and text
					else if ( imageSizeLogical.Height > 0 && textSize.Height > 0 )
						height += ToolBase.DEFAULT_TEXT_PADDING + 2 * ToolBase.DEFAULT_IMAGE_PADDING;
				}
				else
				{
					// pick the taller of the image and the text and add space for padding
					if ( imageSizeLogical.Height > textSize.Height )
						height = Math.Max( tool.DefaultSize.Height, imageSizeLogical.Height ) + 2 * ToolBase.DEFAULT_IMAGE_PADDING;
					else
						height = Math.Max( tool.DefaultSize.Height, textSize.Height ) + 2 * ToolBase.DEFAULT_TEXT_PADDING;

					// and lastly space for a border
					height += 2 * ToolBase.DEFAULT_BORDER_WIDTH;
				}

				// When both the image and the text are zero in a dimension, only the default size
				// and the border count for it.
				return new Size( width, height );
			}
			else
			{
                // Off a toolbar, the height is always DefaultSize.Height, whatever the image or
                // text is.
                Size size = tool.DefaultSize;

                if ( tool.InstanceDisplaysText )
                    size.Width = tool.GetTextSize( ).Width;

                return size;
            }
		}
        #endregion //CalculateLogicalSizeOfToolInstanceHelper


        #region CalculateLogicalSizeOfToolInstance
        /// <summary>
        /// Calculates the logical size of a tool instance (based on the owning toolbar and
        /// toolbars manager style setting, text/image, etc.) and returns the value as a size.
        /// </summary>
        /// <returns></returns>
        protected internal override Size CalculateLogicalSizeOfToolInstance( )
        {
            // The calculation lives in a static helper so it can be run for any ToolBase, not only
            // a ButtonTool.
            return ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(this);
        }
        #endregion //CalculateLogicalSizeOfToolInstance

        #region AccessibleState
        /// <summary>
		/// Returns AccessibleStates that represent the current state of the button
		/// </summary>
		protected internal override System.Windows.Forms.AccessibleStates AccessibleState
		{
			get 
			{
				// Only a state is added here. The states from the base class are kept.
				AccessibleStates state = base.AccessibleState;

				// if we're visible and enabled add the focusable state
				if ( this.VisibleResolved && this.EnabledResolved )
					state |= AccessibleStates.Focusable;

				return state;
			}
		}
		#endregion	// AccessibleState

		#region CanSetDisplayStyle
		/// <summary>
		/// Determines whether the AppearancesOverlap.DisplayStyle property can be set for this instance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
			Browsable( false ) ]
        protected internal override bool CanSetDisplayStyle
		{
			get { return true; }
        }
        #endregion //CanSetDisplayStyle

        #region Clone
        /// <summary>
        /// Returns a copy of this tool
        /// </summary>
        /// <param name="cloneNewInstance">True if the instances of this tool should be cloned, false if the instances should be discarded</param>
        /// <returns>A clone of this tool</returns>
        protected internal override ToolBase Clone( bool cloneNewInstance )
        {
            // The clone has the same key. InitializeFrom copies everything else, including the
            // instances if cloneNewInstance is true.
            ButtonTool clone = new ButtonTool( this.Key );
            clone.InitializeFrom( this, cloneNewInstance );
            return clone;
        }
		#endregion // Clone

		#region DefaultAccessibleRole
        /// <summary>
        /// Returns the default accessible role for a button tool to system's accessibility scheme (active accessibility).
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				if (this.OwnerIsMenu)
				{
					return System.Windows.Forms.AccessibleRole.MenuItem;
				}
				else
				{
					return System.Windows.Forms.AccessibleRole.PushButton;
				}
			}
		}
		#endregion //DefaultAccessibleRole

        #region DefaultAction
        /// <summary>
        /// returns the action when the control is double clicked
        /// </summary>
        protected override string DefaultAction
        {
            get
            {
                // A disabled tool reports no default action, which matches DoDefaultAction doing
                // nothing in that case.
                if ( this.EnabledResolved == false )
                    return null;
				
				if (this.OwnerIsMenu)
				{
					return SR.GetString("DefaultAction_Item_On_Menu");
				}
                else
                    return SR.GetString( "DefaultAction_ButtonTool_On_Toolbar" );
            }
        }
        #endregion //DefaultAction

        #region DoDefaultAction
        /// <summary>
        /// Method that performs the default action for the accessible tool - protected
        /// because the toolbars set focus to themselves before doing the default action (accessible and otherwise)
        /// </summary>
        protected override void DoDefaultAction()
        {
            if ( this.EnabledResolved == false )
                return;

            // The default action is routed through the shortcut-key path, so it behaves like
            // pressing the tool's shortcut.
            this.OnShortcutKeyPressed();
        }
        #endregion //DoDefaultAction

		#region GetToolbarUIElement
		/// <summary>Returns object that is associated with a ButtonTool instance</summary>
		/// <param name="tool">ButtonTool instance that is hosted by the new object</param>
		/// <param name="parentElement">UI Element instance that will host the new object</param>
		/// <param name="previousElement">UI Element instance that contains a compatible type of object that was used to cache</param>
		/// <param name="drawAsActive">Determines if an object associated with a ButtonTool instance should be drawn as active</param>
		/// <param name="drawAsPressed">determines pressed state of UI element associated object.</param>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// An element cannot be built without an owning toolbar, so this throws instead of
			// returning null.
			UltraToolbar toolbar = this.OwningToolbar;
			if ( toolbar == null )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_1") );
			

			// The element from the previous layout is reused only if its exact type matches and it
			// was built for a tool whose underlying type is this same type.
			ButtonToolUIElement button					= null;

			// try to use the previous object
            if (previousElement != null && ((object)previousElement).GetType() == typeof( ButtonToolUIElement ) )
			{
				// make sure that previous element was used with compatible tool
				ToolBase previousTool					= previousElement.GetContext() as ToolBase;
				if ( previousTool != null && previousTool.UnderlyingTool != null &&
                    ((object)previousTool.UnderlyingTool).GetType() == this.GetType())
					button							= previousElement as ButtonToolUIElement;
			}

            bool isStateButton = this is StateButtonTool;

			// A reused element must also have the same parent. Otherwise a new one is created.
			bool create = button == null || button.Parent != parentElement;

			if ( create )
                button = new ButtonToolUIElement(parentElement, tool, isStateButton 
                    ? UIElementButtonType.StateButton 
                    : UIElementButtonType.Button);
			else
			{
                // A reused element that still has the mouse held down over it keeps drawing
                // pressed, so rebuilding the layout mid-press does not flash the button up.
                if (button.IsMouseDownAndOver)
                    drawAsPressed = true;

                // The reused element is pointed at the current instance, because it may have been
                // built for an earlier one.
                button.InitializeElement(tool);

                button.ButtonType               = isStateButton 
                    ? UIElementButtonType.StateButton 
                    : UIElementButtonType.Button;
			}

            button.UseTextPlacement = InstanceDisplaysText;
			// Alignments are translated on vertical toolbars, to match the rotated image size used
			// in the sizing.
			button.ImageAndTextElement.TranslateAlignments = toolbar.IsVertical;

			if (InstanceDisplaysText )
			{
				button.Text							= this.CaptionResolved;
				button.TextPlacement				= toolbar.SettingsResolved.CaptionPlacementResolved;
				// The hotkey prefix is shown, so an ampersand in the caption is drawn as an
				// underlined access key.
				button.HotkeyPrefix					= System.Drawing.Text.HotkeyPrefix.Show;
				button.Vertical						= toolbar.IsVertical;
			}
			else
				button.Text							= null;

            // The image is cleared first, so a reused element never keeps an old image when none
            // is resolved below.
            button.Image = null;
			if (InstanceDisplaysImage )
				{

				AppearanceData appearance			= new AppearanceData();

				AppearancePropFlags requestedProps			= ( AppearancePropFlags.Image |
																AppearancePropFlags.ImageBackground |
																AppearancePropFlags.ImageBackgroundStyle );

                Image image = null;

                // The appearance is resolved for the current active and pressed state, so the
                // image can differ per state.
                this.ResolveAppearance(ref appearance, ref requestedProps, drawAsActive, drawAsPressed);

                if ( null != appearance.Image )
                    image = appearance.GetImage(this.ImageList);

                // fall back to the default image when no caption is displayed
                if ( null == image && !this.InstanceDisplaysText )
                {
                    image = this.DefaultImage;
                }

                if (image != null )
				{
                    button.Image = image;
                    Size defaultImageSize			= image.Size;
					button.ImagePadding				= new Size( DEFAULT_IMAGE_PADDING, DEFAULT_IMAGE_PADDING );
					// Extra space for the image shadow is reserved only in the OfficeXP style.
					button.ReserveShadowSpace = (this.ToolbarsManager.Style == ToolbarStyle.OfficeXP);
					// System action tools keep their image at its native size.
					if (this is SystemActionTool)
						button.ScaleImage			= ScaleImage.Never;
					else
					{
						button.ScaledImageSize			= this.ToolbarsManagerInControl.ImageSizeToolbarResolved;
						// The image is scaled only when the manager decides that its native size
						// differs enough from the toolbar's resolved image size.
						button.ScaleImage = this.ToolbarsManager.ShouldScaleImage(
							defaultImageSize,
							button.ScaledImageSize)
							? ScaleImage.Always
							: ScaleImage.Never;
					}

					// mimic the back color tiling and shadow effects
					button.ImageAndTextElement.ImageElement.ColorMaps	= tool.GetColorRemapTable( appearance.Image, true );
				}
			}

			return button;
			}
		#endregion GetToolbarUIElement

		#region GetToolbarUIElementType
		/// <summary>
		/// Returns object of type ButtonToolUIElement.
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof( ButtonToolUIElement );
		}
		#endregion

		#region InitializeFrom
		/// <summary>
		/// Copies property values from a source tool to this one
		/// </summary>
		/// <param name="sourceTool">Source tool</param>
		/// <param name="cloneNewInstance">True if the instances of the source tool should be cloned, false if the instances should be discarded</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
		}
        #endregion InitializeFrom

        #region OnEnterKeyPressed

        /// <summary>
		/// Invoked when an activated tool receives the ENTER key.
		/// </summary>
        /// <returns>true if the key was handled</returns>
		protected internal override bool OnEnterKeyPressed()
		{
			this.OnToolClick( );

            return true;
		}
		#endregion  //OnEnterKeyPressed

        #region ButtonToolConverter
        /// <summary>
        /// Converts a button tool to an expandable object and to an instance descriptor.
        /// </summary>
        /// <seealso cref="ButtonTool"/>
        public class ButtonToolConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Overridden. See <see cref="TypeConverter.CanConvertTo(ITypeDescriptorContext, Type)"/> for more details.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Overridden. See <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, object, Type)"/> for more details.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    System.Reflection.ConstructorInfo ctor = typeof(ButtonTool).GetConstructor(new Type[] { typeof(string) });
                    ButtonTool t = (ButtonTool)value;

                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { t.Key }, false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion ButtonToolConverter
    }
	#endregion // ButtonTool class

	#region ButtonToolUIElement class

	/// <summary>
	/// UI Element associated with ButtonTool instance.
	/// </summary>
	public class ButtonToolUIElement : ImageAndTextButtonUIElement
	{
		#region Private Vars

        private DateTime lastClickProcessedTime = DateTime.MinValue;
        private bool mouseDownSinceLastClick = false;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// The tool becomes the primary context, which the Tool property casts back.
		/// </summary>
		internal ButtonToolUIElement( UIElement parent, ToolBase tool, UIElementButtonType buttonType ) : base( parent, buttonType )
		{
			this.PrimaryContext = tool;
        }
        #endregion // Constructor

        #region BorderSides

        /// <summary>
		/// Returns the sides of the element to which the border style is applied. 
		/// This property applies only when the <b>BorderStyle</b> property is not set to None, Flat or the default setting.
		/// </summary>
		public override Border3DSide BorderSides
		{
			// With a drop-down arrow, the button takes its borders from the parent popup element
			// while the popup is open or the arrow is not segmented. In the XP and 2003 styles the
			// right side is dropped, so the button and the arrow read as one control.
			get
			{
				// the system menu has a custom border
				if ( this.Tool is SystemMenuTool )
					return 0;

				// If we have a split tool, the border of the button
				// depends on the state of its popup
				if ( this.ToolbarsManager != null &&
					this.Tool != null )
				{
					PopupToolBase popup = this.Tool.PopupTool;

					if ( popup != null && popup.DisplayDropDownArrow )
					{
						// A segmented arrow on a closed popup falls through to the default sides.
						if ( popup.IsOpen
							|| !popup.DisplayDropDownArrowSegmented )
						{
							if ( this.ToolbarsManager.IsXpOr2003Style )
								return base.Parent.BorderSides & ( Border3DSide.Left
									| Border3DSide.Top
									| Border3DSide.Bottom );
							else
								return base.Parent.BorderSides;
						}
					}
				}

				return base.BorderSides;
			}
		}
        #endregion // BorderSides

        #region BorderStyle

        /// <summary>
		/// Returns or sets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( this.Tool != null )
				{
					// the system menu tool has no border
					if ( this.Tool is SystemMenuTool )
						return UIElementBorderStyle.None;
					else if ( this.Tool is SystemActionTool &&
						this.Tool.OwnerIsToolbar )
					{
						// System action tools on a toolbar always look raised, whatever the popup
						// state.
						return UIElementBorderStyle.Raised;
					}

					// if a popup is open, make us look like
					// a popup button
					PopupToolBase popup = this.Tool.PopupTool;
					// In the XP and 2003 styles an open popup borrows the parent's style. Other
					// styles use an inset border.
					if ( popup != null && popup.IsOpen )
						return this.Tool.ToolbarsManager.IsXpOr2003Style
							? this.Parent.BorderStyle
							: UIElementBorderStyle.InsetSoft;
				}

				return base.BorderStyle;
			}
		}
        #endregion // BorderStyle

        #region ButtonState

        /// <summary>
		/// Returns or sets the button's current condition.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			// The checks run in order. The system menu rule and the state-button style come first,
			// so none of the hot rules after them apply to those.
			get
			{
				// We can't be in a selected or popup state on the menu bar
				if ( this.Tool is SystemMenuTool )
					return base.ButtonState & ~(UIElementButtonState.Selected |
						UIElementButtonState.StateButtonDown |
						UIElementButtonState.MouseOverPopupAppearance);

				if ( this.ButtonStyle == UIElementButtonStyle.Office2000StateButton )
					return base.ButtonState;

				// an open or active popup makes the button hot
				PopupToolBase popup = this.Tool.PopupTool;
				if ( popup != null )
				{
					if ( popup.IsOpen || popup.DrawAsActive )
						return base.ButtonState | UIElementButtonState.Hot;
				}

				// If a tool is being edited, clear out our "hot" state so we don't
				// give visual indication that we'd be invoked
				if ( this.ToolbarsManager != null && this.ToolbarsManager.ToolBeingEdited != null )
				{
					return base.ButtonState & ~UIElementButtonState.Hot;
				}

				if ( this.Tool.DrawAsActive )
					return base.ButtonState | UIElementButtonState.Hot;

				return base.ButtonState;
			}
			set
			{
				base.ButtonState = value;
			}
		}
        #endregion // ButtonState

        #region ButtonStyle

        /// <summary>
        /// This is called to determine how the Button should be rendered on screen.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // The ToolbarsManager check here comes before any use of the manager below.
                if (this.Tool is SystemMenuTool ||
					this.ToolbarsManager == null)
					return UIElementButtonStyle.Windows;

				if (this.Tool is SystemActionTool && this.Tool.OwnerIsToolbar)
				{
					if (this.ToolbarsManager.IsXpOr2003Style )
						return UIElementButtonStyle.WindowsXPToolbarButton;
					else
						return UIElementButtonStyle.Office2000StateButton;
				}
				// A tool that is not the active tool should not be reported as hot
				else if (this.Tool != this.ToolbarsManager.ActiveTool && (base.ButtonState & UIElementButtonState.Hot) != 0)
					return UIElementButtonStyle.Windows;
				else
				{
					ToolbarStyle toolbarsManagerStyle = this.ToolbarsManager.Style;

                if (toolbarsManagerStyle == ToolbarStyle.OfficeXP)
                    return UIElementButtonStyle.FlatBorderless;
                if (toolbarsManagerStyle == ToolbarStyle.Office2003)
						return UIElementButtonStyle.Office2003ToolbarButton;
                    else
                        return UIElementButtonStyle.Button3D;
                }
            }
		}
		#endregion // ButtonStyle

		#region DrawBackColor
		/// <summary>
		/// Called to draw the object's background color.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> used to draw the objects.</param>
		protected override void DrawBackColor( ref	UIElementDrawParams	drawParams )
		{
			// the system menu tool never has a backcolor
			if (this.Tool is SystemMenuTool)
				return;
			
			// If our tool is a popup tool that is not pressed, don't draw our backcolor.
			if ( this.Tool != null && this.Tool.PopupTool != null &&
				this.Tool.IsPressed == false && this.IsMouseDownAndOver == false )
				return;

			base.DrawBackColor (ref drawParams);
		}
        #endregion // DrawBackColor

        #region DrawBorders

        /// <summary>
		/// Called to draw the object's borders.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> used to draw the objects.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// We always draw our own border for the system menu
			if (this.Tool is SystemMenuTool)
				return;

			// An open popup in the XP or 2003 style draws the full border directly and skips the
			// base border logic.
			PopupToolBase popup = this.Tool.PopupTool;
			if ( popup != null && popup.IsOpen && this.ToolbarsManager != null && this.ToolbarsManager.IsXpOr2003Style )
			{
				drawParams.DrawBorders();
				return;
			}

			base.DrawBorders (ref drawParams);
		}
        #endregion // DrawBorders

        #region DrawImageBackground
        /// <summary>
		/// Called to draw the object's image with background.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> used to draw the objects.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// We don't draw background images for the system menu or system action tools
			if ( this.Tool is SystemMenuTool || this.Tool is SystemActionTool )
				return;

			// If we're a popup, all our image drawing is done by our popup tool
			if ( this.Tool != null && this.Tool.PopupTool != null )
				return;

			base.DrawImageBackground (ref drawParams);
		}
		#endregion // DrawImageBackground

		#region DrawForeground
		/// <summary>
		/// Called to draw the object's foreground.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> used to draw the objects.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if (this.Tool is SystemMenuTool)
				return;

			// The base foreground is drawn first, so the customizing markers below are painted on
			// top of it.
			base.DrawForeground (ref drawParams);

			// Popup tools draw their own markers, so this returns before drawing them a second
			// time.
			if ( this.Tool != null && this.Tool.PopupTool != null )
				return;

			if ( this.ToolbarsManager == null )
				return;

			#region Customizing support
			// draw the selection rectangles around selected tools
			if ( this.ToolbarsManager.CustomizingTool(this.Tool) )
			{
				this.ToolbarsManager.DrawToolSelectionRect( this, ref drawParams );
			}

			// Draw the drag insertion point
			if ( this.ToolbarsManager.IsToolBeingDragged() &&
				this.ToolbarsManager.ToolBeingDragged != this.Tool &&
				this.ToolbarsManager.ToolDragPointInfo.IsOverNoDropZone == false &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
			{
				UltraToolbarsManager.DrawToolDragInsertionPoint(
					! this.Tool.OwningToolbar.IsVertical,
					this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd,
					this, ref drawParams );
			}
			#endregion // Customizing support
		}
        #endregion // DrawForeground

        #region DrawTheme
        /// <summary>
		/// Called to draw the object using Windows XP visual styles. Returns true to indicate that the theme has been drawn and no additional custom drawing is required.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> used to draw the objects.</param>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Themes are never used here. Returning false always lets the custom drawing run.
			return false;
		}
        #endregion // DrawTheme

        #region InitAppearance
        /// <summary>
		/// Called when an object's appearance is resolved.
		/// </summary>
		/// <param name="appearance">A copy of the object's <see cref="AppearanceData"/> object to be initialized.</param>
		/// <param name="requestedProps">Flags indicating which properties are being requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
            // The hatch and the darkening below both need the manager's style, so nothing is
            // resolved without it.
            if (this.ToolbarsManager == null)
                return;

			// apply a hatched appearance for pressed state buttons in the Office2000 style
			if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000
                && !( this.Tool is SystemMenuTool )
				&& this.IsStateButtonDown && ! this.IsMouseOver && ! this.IsMouseOver )
			{
				appearance.BackHatchStyle		= BackHatchStyle.UpwardDiagonal;
				appearance.BackColor2				= System.Drawing.Color.White;
				appearance.BackGradientStyle	= GradientStyle.Horizontal;

				// These flags are removed once they are set here, so the tool's resolution below
				// cannot overwrite the hatch.
				requestedProps	&= ~	   ( AppearancePropFlags.BackHatchStyle |
												AppearancePropFlags.BackColor2 |
												AppearancePropFlags.BackGradientStyle );
			}
            
			// Pass in our "mouse down" state as well to the tool
			this.Tool.ResolveAppearance( ref appearance, ref requestedProps, 
				this.Tool.DrawAsActive, this.Tool.IsPressed || this.IsMouseDownAndOver );

			// While a hot XP or 2003 button is being pressed, the standard hover colors switch to
			// the mouse-down highlight. Any other color is darkened by 25 instead.
			if ( this.Tool.DrawAsActive && this.ToolbarsManager.IsXpOr2003Style )
			{
				if ( this.IsMouseDownAndOver ||
					this.IsMouseOver && this.Tool.IsPressed )
				{
					if ( appearance.BackColor == XPItemColor.HighlightMouseOver ||
                        appearance.BackColor == XPItemColor.HighlightStateToolPressed )
					{
						appearance.BackColor = XPItemColor.HighlightMouseDown;
					}
					else
						appearance.BackColor = UltraToolbarsManager.DarkenColor( appearance.BackColor, 25 );
				}
			}
        }
        #endregion // InitAppearance

        #region OnClick
        /// <summary>
        /// Called when mouse is clicked in given region of object.
        /// </summary>
        protected override void OnClick()
        {
            // Passing null marks a click with no mouse data. DoClickProcessing then calls
            // base.OnClick instead of base.OnMouseUp.
            this.DoClickProcessing( null );
        }
        #endregion OnClick

        #region OnDoubleClick

        /// <summary>
		/// Called when mouse is double clicked in given region of object.
		/// </summary>
		/// <param name="adjustableArea">True if the mouse was double clicked in the ui element's adjustable area.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// disabled button tools ignore double clicks
			if ( this.Tool != null && this.Tool.EnabledResolved == false )
				return;

			base.OnDoubleClick( adjustableArea );
		}
        #endregion OnDoubleClick

        #region OnAfterDraw

		/// <summary>
		/// Called after Draw() is called.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> used to draw the objects.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			// The same customizing markers are drawn as in DrawForeground, so the selection and
			// drag marks are also painted after drawing ends.
			if ( this.Tool != null && this.Tool.PopupTool != null )
				return;

            if ( this.ToolbarsManager == null )
                return;

			#region Customizing support
			// draw the selection rectangles around selected tools
			if ( this.ToolbarsManager.CustomizingTool(this.Tool) )
			{
				this.ToolbarsManager.DrawToolSelectionRect( this, ref drawParams );
			}

			// Draw the drag insertion point
			if ( this.ToolbarsManager.IsToolBeingDragged() &&
				this.ToolbarsManager.ToolBeingDragged != this.Tool &&
				this.ToolbarsManager.ToolDragPointInfo.IsOverNoDropZone == false &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
			{
				UltraToolbarsManager.DrawToolDragInsertionPoint(
					! this.Tool.OwningToolbar.IsVertical,
					this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd,
					this, ref drawParams );
			}
			#endregion // Customizing support

		}
		#endregion OnAfterDraw

		#region OnButtonStateChange
		/// <summary>
		/// Called when button state has changed. This is caused by a change in the <see cref="ButtonState"/> property.
		/// </summary>
        protected override void OnButtonStateChange()
        {
			// Non-state buttons dirty their siblings when the state changes, because neighbouring
			// borders depend on the state. This is skipped during drawing so it does not start a
			// repaint loop.
			base.OnButtonStateChange();

			if ( !( this.Tool.UnderlyingTool is StateButtonTool ) &&
				this.IsDrawing == false )
				this.Parent.DirtyChildElements();
        }
        #endregion // OnButtonStateChange

        #region OnMouseDown
        /// <summary>
        /// Called when mouse button is pressed down while over element.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="adjustableArea"></param>
        /// <param name="captureMouseForElement">UI element that wants to capture the mouse from the UI element.</param>
        /// <returns>True to discontinue process</returns>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            // remember that mouse down was received since the last click was processed.
            this.mouseDownSinceLastClick    = true;

            // While customizing, the press is swallowed, so tools can be selected without being
            // run.
            if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing ) 
                return true; 

			if ( this.Tool.EnabledResolved == false )
				return true;

            // When the mouse is pressed down, we will force tool's activation.
            //
            if ( this.ToolbarsManager.ActiveTool != this.Tool )
                this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, true, true );

			// If the popup tool is not segmented, then forward the event to the parent element.
			// 
			PopupToolBase popup = this.Tool.PopupTool;
			// With a non-segmented arrow the whole button acts as the drop-down, so the press goes
			// to the popup element.
			if ( null != popup && ! popup.DisplayDropDownArrowSegmented )
			{
				PopupToolUIElement parent = this.Parent as PopupToolUIElement;
				if ( null != parent )
					return parent.ForwardOnMouseDown( e, adjustableArea, ref captureMouseForElement );
			}

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement); 
        }
        #endregion OnMouseDown

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters the UIElement.
        /// </summary>
		protected override void OnMouseEnter()
		{
			// The order matters here. The tooltip is shown before the enabled check, so disabled
			// buttons still show their tip.
			if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing ) 
				return;

			if ( this.Tool != null && this.Tool.PopupTool != null )
			{
				base.OnMouseEnter();
				return;
			}

			// Set the tooltip, even if the button is disabled
			this.Tool.DisplayToolTip();

			// Only bother with hot states for enabled buttons
			if ( this.Tool.EnabledResolved == false )
				return;

			// Activation can be refused, so the check below confirms it happened before any menus
			// are closed.
			this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, false );

            if ( this.ToolbarsManager.ActiveTool == null || 
				! this.ToolbarsManager.ActiveTool.Equals( this.Tool ) )
				return;

			// make sure that we don't release the toolbar's capture while closing menus
			this.ToolbarsManager.AllowToolbarCaptureRelease = false;

			try 
			{
				UltraToolbar owningToolbar =  this.Tool.OwningToolbar;

				// if the QuickCustomize menu is open, close it, otherwise close
				// the open submenus
				if ( owningToolbar.QuickCustomizeTool != null && owningToolbar.QuickCustomizeTool.IsOpen )
				{
					owningToolbar.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
				}
				else
				{
					owningToolbar.CloseOpenSubmenuTools( this.Tool );
				}
			}
			finally
			{
				this.ToolbarsManager.AllowToolbarCaptureRelease = true;
			}

			// We need to do this at the end to eliminate a "flash"
			base.OnMouseEnter();
		}
        #endregion OnMouseEnter

        #region OnMouseHover

        /// <summary>
        /// Called when mouse is hovered over element.
        /// </summary>
		protected override void OnMouseHover()
		{
			// Hover switches to immediate tooltips, so moving to neighbouring tools shows their
			// tips without a delay. OnMouseLeave turns this off again.
			if ( this.ToolbarsManager == null )
				return;

			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

			// If we don't have an active tool, display the tooltip now
			if ( this.ToolbarsManager.ActiveTool == null )
				this.Tool.DisplayToolTip();
		}
        #endregion OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the UIElement.
        /// </summary>
		protected override void OnMouseLeave()
		{
			// The tooltip is always hidden on leave, even for disabled tools. Hot state and
			// activation are changed only for enabled tools.
			if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing ) 
				return;

			if ( this.Tool != null && this.Tool.PopupTool != null )
			{
				base.OnMouseLeave();
				return;
			}

			// Always hide the tooltip
			this.Tool.HideToolTip();

			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			if ( this.Tool.EnabledResolved == false )
				return;

			base.OnMouseLeave();

            // deactivate the tool if it (or its underlying tool) is the active tool
            if ( this.Tool.EnabledResolved && ( this.ToolbarsManager.ActiveTool == this.Tool || this.ToolbarsManager.ActiveTool == this.Tool.UnderlyingTool ) )
            {
                // If the tool is on the toolbar that has capture, don't make it inactive
                if (this.Tool.OwnerIsToolbar == false || this.Tool.OwningToolbar != this.ToolbarsManager.ToolbarWithCapture )
					this.ToolbarsManager.InternalSetActiveTool( this.Tool, false, false );
            }
		}
        #endregion OnMouseLeave

        #region OnMouseMove

        /// <summary>
        /// Called when mouse is moved in given region of object.
        /// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			// With no active tool, any button under the mouse shows its tip. If another tool is
			// active, this button does nothing.
			if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing ) 
				return; 

			if ( this.ToolbarsManager.ActiveTool == null )
				this.Tool.DisplayToolTip();
			else if ( this.ToolbarsManager.ActiveTool.Equals( this.Tool ) )
			{
				// if it's the active tool, we want to make sure the tip shows
				this.Tool.DisplayToolTip();

				base.OnMouseMove(e);
			}
		}
        #endregion OnMouseMove

        #region OnMouseUp

        /// <summary>
        /// Called when mouse button is released while over element.
        /// </summary>
        /// <param name="e"></param>
        /// <returns>True to discontinue process</returns>
        protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // A mouse up released outside the button goes to the base handler, which cancels the
            // press without clicking.
            if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing ) 
                return true;

			if ( this.Tool.EnabledResolved == false )
				return true;

            // determines whether the mouse is on the UIElement
            //
            if ( ! this.Rect.Contains( new Point( e.X, e.Y ) ) )
                return base.OnMouseUp(e);

            return this.DoClickProcessing(e);
        }
        #endregion OnMouseUp

		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns whether the element wants to receive mouse hover notifications. When true the host control will call the ForwardOnMouseHover method of the root UIElement whenever a MouseHover event is received.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Popup tools handle their own hover and tooltips.
				if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing )
					return false;

				return this.Tool == null || this.Tool.PopupTool == null;
			}
		}
        #endregion WantsMouseHoverNotification

        #region Tool

        /// <summary>
        /// Returns the tool instance that is associated with this UI element.
        /// </summary>		
        public ToolBase Tool
        {
            // This cast fails if the primary context is not a ToolBase. The constructor and
            // InitializeElement set it.
            get { return (ToolBase)this.PrimaryContext; }
        }
        #endregion Tool	
		
		#region ToolbarsManager

		/// <summary>
		/// Returns the ToolbarsManager instance associated with this UIElement.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// This throws if Tool is null, although several callers test the result for null.
				return this.Tool.ToolbarsManager;
			}
		}
		#endregion //ToolbarsManager

		#region Methods

		#region ClearMouseOver
		/// <summary>
		/// Resets the state and dirties the siblings before sending the leave logic, so borders and
		/// tooltips are cleared together.
		/// </summary>
		internal void ClearMouseOver()
		{
			this.ResetButtonState();
			this.Parent.DirtyChildElements();
			this.OnMouseLeave();
		}
		#endregion // ClearMouseOver

		#region InitializeElement
		internal void InitializeElement( ToolBase tool )
		{
            this.PrimaryContext = tool;
        }
		#endregion // InitializeElement
		#endregion // Methods

		#region Private Methods

            #region DoClickProcessing

        /// <summary>
        /// Runs a click for either a mouse up (e set) or a click with no mouse data (e null). It
        /// returns the base handler's result, or false when the click is suppressed.
        /// </summary>
        private bool DoClickProcessing( System.Windows.Forms.MouseEventArgs e )
        {
            bool retVal = false;

            // remember the time and the last time we processed a click
            //
            DateTime time                   = DateTime.Now;
            // The previous click time is taken before the finally block overwrites the field.
            DateTime lastClickProcessedTime = this.lastClickProcessedTime;

            // Without a left button down no click is processed. This return comes before the try,
            // so the click time and the mouse-down flag stay as they were.
            if ( ! this.leftButtonDown ) 
                return retVal; 

            if ( this.ToolbarsManager == null )
                return false;

            // Every exit after this point goes through finally, so the click time and the
            // mouse-down flag are updated even when a click is rejected.
            try
            {
                if ( this.ToolbarsManager.Customizing )
                    return retVal; 

                if ( this.Tool.EnabledResolved == false ) 
                    return retVal;

                // don't do click processing if it's the SystemMenuTool
                //
                if ( this.Tool is SystemMenuTool )
                    return retVal;

                // Don't process clicks for popup tools with a non-segmented drop down arrow
                PopupToolBase popupTool = this.Tool.PopupTool;
                // A non-segmented drop-down opens on press, so a release never fires ToolClick.
                if ( popupTool != null && popupTool.DisplayDropDownArrow && !popupTool.DisplayDropDownArrowSegmented )
                    return retVal;

                // The base mouse-up raises OnClick, which has run this processing for the click.
                if ( e != null )
                    return base.OnMouseUp( e );
                else
                {
                    base.OnClick();
                }

                // If we have not seen a mouse down since the last click processing
                // within the double click time, the click comes from a double click
                // and is discarded so the ToolClick fires only once
                if (this.mouseDownSinceLastClick == false)
                {
                    // For example, with a 500 ms double-click time, a second click 300 ms later
                    // with no mouse down between them is dropped.
                    TimeSpan ts = time.Subtract(lastClickProcessedTime);
                    if (System.Windows.Forms.SystemInformation.DoubleClickTime > ts.TotalMilliseconds)
                        return retVal;
                }

                // increment the click count
                //
                this.Tool.IncrementClickCount();

                // make this tool the active tool
                //
                if ( this.ToolbarsManager.ActiveTool != this.Tool )
                {
                    // Activation can fail, for example if the manager refuses it, and then
                    // ToolClick does not fire.
                    this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, true, true );

                    // Check and make sure we don't get kicked out
                    if ( this.ToolbarsManager.ActiveTool != this.Tool )
                        return retVal;
                }
				
				// Popups are closed before the click event, so handlers see the menus already
				// closed.
				this.ToolbarsManager.PopupManager.CloseAllPopups( );			
			
                // The element is dirtied before ToolClick, because the handler may change the
                // caption or image.
                this.DirtyChildElements();

                // User code runs here and can change or dispose the control, which is why
                // everything is checked again afterwards.
                this.Tool.OnToolClick( );

				// The UIElement can be disposed by the time the click returns to this point
				if ( this.ToolbarsManager == null || this.Control == null )
					return false;
				
				if (this.Control.IsDisposed)
					return false;

				// The pressed state is reset only after confirming that the control is still
				// alive.
				this.ResetButtonState();
				if ( this.ToolbarsManager.ActiveTool == this.Tool )
				{
				
					Control parent = this.Control;
                    if ( parent != null && !parent.IsDisposed && !parent.Disposing )
                    {	
					    // The cursor position is read again, because the handler may have moved
					    // the UI or the mouse since the release.
					    Point mousePosition = parent.PointToClient( Control.MousePosition );

					    // deactivate the tool if the mouse is no longer over it
					    if ( this.Rect.Contains( mousePosition ) == false )
						    this.ToolbarsManager.InternalSetActiveTool( this.Tool, false, true );
                    }
				}
            }
            finally
            {
                // remember the time of this click for the double click comparison
                this.lastClickProcessedTime = DateTime.Now;
    
                // reset the bool that checks to see if mouse got a mouse down since the
                // last processed click
                //
                this.mouseDownSinceLastClick = false;
            }
            return retVal;
        }
            #endregion DoClickProcessing

		#endregion Private Methods
	}
	#endregion // ButtonToolUIElement class
}
