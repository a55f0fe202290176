using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A tool based on <see cref="ToolBase"/> that is meant to act solely as a label in a toolbar.
    /// </summary>
    /// <seealso cref="ToolBase"/>
    [Serializable(), TypeConverter(typeof(LabelTool.LabelToolConverter))]
    public class LabelTool : ToolBase, ISerializable
	{
        /// <summary>
		/// Constructs a new label tool.
		/// </summary>
		/// <param name="key">The key by which the tool should be identified. Cannot be null or empty string.</param>
		/// <exception cref="ArgumentNullException">
		/// Exception thrown if <paramref name="key"/> 
		/// is a null reference or empty string.
		/// </exception>
		public LabelTool( string key ) : base( key ) {}
		
		/// <summary>
		///  Initializes a new instance of the tool
		/// </summary>
		/// <param name="info">The SerializationInfo object</param>
		/// <param name="context">All of the streaming contexts for the current stream</param>
		protected LabelTool( SerializationInfo info, StreamingContext context ) : base( info,context ) {}

        /// <summary>
        /// A method to serialize a tool.
        /// </summary>
        /// <param name="info">The SerializationInfo to add the value to.</param>
        /// <param name="context">All of the streaming contexts for the current stream.</param>
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Explicit interface implementation that forwards to the inherited serializer, so a
			// label tool writes the same data as its base and is read back through the protected
			// serialization constructor.
			this.GetObjectData( info, context );
		}

        #region CanActivate

        /// <summary>
        /// Indicates if a tool instance can actively respond to
        /// input, either via the mouse or via keyboard navigation.
        /// </summary>
        /// <value>This value is always <b>false</b> for a <b>LabelTool</b> as it can never be activated.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override bool CanActivate { get { return false; } }

        #endregion //CanActivate

        #region CanSetToolWidth

        /// <summary>
        /// Indicates if the <see cref="ToolBase.Width"/> setter is supported for this tool.
        /// </summary>
        protected internal override bool CanSetToolWidth { get { return true; } }

        #endregion //CanSetToolWidth

        #region CalculateLogicalSizeOfToolInstance

        /// <summary>
        /// Returns the logical size of this tool instance.
        /// </summary>
        /// <returns>The logical size of this tool instance.</returns>
        protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			// Starts from the button tool's measurement of caption and image, which includes the
			// button border on each side.
			Size logicalSize = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( this );
		
			// don't include borders but
			// make sure we end up at least the size of the default size
			logicalSize.Width	= Math.Max( this.DefaultSize.Width, logicalSize.Width - 2 * DEFAULT_BORDER_WIDTH );
			// The border allowance is removed twice per axis, once for each edge, then clamped so
			// the tool never shrinks below DefaultSize. With a border width of 1 and a measured
			// height of 20, the result is 18 unless DefaultSize.Height is larger.
			logicalSize.Height	= Math.Max( this.DefaultSize.Height, logicalSize.Height - 2 * DEFAULT_BORDER_WIDTH );

			// A label draws no button border, so the returned size is the space its content needs,
			// not the space a button would need.
			return logicalSize;
		}

        #endregion //CalculateLogicalSizeOfToolInstance

        #region CanSetDisplayStyle

        /// <summary>
        /// Indicates if the <see cref="ToolBase.DisplayStyle"/> setter is supported for this tool.
        /// </summary>
        /// <value>Always true for a <b>LabelTool</b> instance.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected internal override bool CanSetDisplayStyle { get { return true; } }

        #endregion //CanSetDisplayStyle

        #region Clone

        /// <summary>
        /// Creates a new instance of the tool that has the same settings as this instance.
        /// </summary>
		/// <param name="cloneNewInstance">Determines if the new tool should be an exact-clone or if a default instance should be returned</param>
		/// <returns>Returns a new tool object based on this instance.</returns>
        protected internal override ToolBase Clone( bool cloneNewInstance )
        {
			// The clone is built from the same key, and every other setting is copied by
			// InitializeFrom, so a subclass would lose its own type here.
			LabelTool labelTool = new LabelTool( this.Key );

			labelTool.InitializeFrom( this, cloneNewInstance );

			return labelTool;
        }

        #endregion //Clone

        #region DefaultAccessibleRole

        /// <summary>
        /// Returns the default accessible role (<b>Default</b>).
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole { get { return AccessibleRole.Default; } }

        #endregion //DefaultAccessibleRole

        #region DefaultAction

        /// <summary>
        /// Returns the default action.
        /// </summary>
        protected override string DefaultAction { get { return null; } }

        #endregion //DefaultAction

        #region DefaultTextHAlign

        /// <summary>
        /// Returns the default value to use when resolving the horizontal text alignment.
        /// </summary>
        protected internal override HAlign DefaultTextHAlign
        {
            get
            {
                // Only toolbar instances follow caption placement; menu and other instances always
                // center their text.
                if (this.OwnerIsToolbar)
                {
                    switch (this.OwningToolbar.SettingsResolved.CaptionPlacementResolved)
                    {
                        case TextPlacement.Left:
                            // Text placed left of the image hugs the image's side, so the image and
                            // caption sit together rather than drifting apart when the tool is
                            // widened.
                            return HAlign.Right;

                        case TextPlacement.Right:
                            return HAlign.Left;
                    }
                }
                // Top, Bottom, and any placement without a toolbar fall through to centered text.
                return HAlign.Center;
            }
        }

        #endregion //DefaultTextHAlign

        #region GetToolbarUIElement

        /// <summary>
        /// Creates and returns the UI element that represents this tool.
        /// </summary>
        /// <param name="tool">The tool that needs to be represented by a tool element.</param>
        /// <param name="parentElement">The parent UIElement of the tool UIElement to be created</param>
        /// <param name="previousElement">The previous UIElement (if re-using elements)</param>
        /// <param name="drawAsActive">Indicates whether the tool element should be drawn as though the tool is selected (i.e. raised).</param>
        /// <param name="drawAsPressed">Indicates whether the tool element should be drawn as though the mouse is pressed on the tool (i.e. depressed).</param>
        /// <returns>The UI element that represents the tool.</returns>
        protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
        {
			// An element is reused only when its exact runtime type is LabelToolUIElement; a
			// derived element type is replaced, not reused.
			LabelToolUIElement labelToolUIElement = null;

			// See if we can reuse the previous element.
			//
			if (previousElement != null && previousElement.GetType() == typeof(LabelToolUIElement))
			{
				labelToolUIElement = previousElement as LabelToolUIElement;

				// We need to re-initialize the element since next time it may be
				// the same type of element but for an entirely different tool.
				//
				labelToolUIElement.InitializeElement(tool);
			}
			else
			{
				// New elements receive the tool as context only when it is owned by a toolbar; see
				// the element constructor.
				labelToolUIElement = new LabelToolUIElement( parentElement, tool );
			}

			return labelToolUIElement;
        }

        #endregion //GetToolbarUIElement

        #region GetToolbarUIElementType

        /// <summary>
        /// Returns the type of the UI element most closely associated with this tool.
        /// </summary>
        protected internal override System.Type GetToolbarUIElementType ()
        {
			// Must match the type created in GetToolbarUIElement, or reuse checks elsewhere will
			// not line up with the element actually produced.
			return typeof( LabelToolUIElement );
        }

        #endregion //GetToolbarUIElementType

        #region InitializeFrom

        /// <summary>
        /// Copies the properties from this instance to another instance.
        /// </summary>
		/// <param name="sourceTool">The item from which to copy from</param>
		/// <param name="cloneNewInstance">If true, this instance represents a new instance being cloned.</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
        {
            // A label adds no state of its own, so copying reduces to the base copy.
            base.InitializeFrom(sourceTool, cloneNewInstance);
        }

        #endregion //InitializeFrom

        #region DefaultInstanceDisplaysTextOnToolbars

        /// <summary>
        /// Indicates if a instance of this tool will automatically display its text on toolbars
        /// that are arranged horizontally.  Always true for a <b>LabelTool</b> instance.
        /// </summary>
        protected internal override bool DefaultInstanceDisplaysTextOnToolbars { get { return true; } }

        #endregion //DefaultInstanceDisplaysTextOnToolbars

        #region MinimumSize

        /// <summary>
        /// Gets the minimum size of the LabelTool.
        /// </summary>
        /// <value>
        /// The minimum size of the LabelTool.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                // Don't account for borders. This behavior is consistent with
                // ButtonTool.MinimumSize
				// We need to account for padding because the logical
				// size is the actual tool size.
				//
				Size minSize = base.MinimumSize;

				// The image width counts only on toolbars, where ImageSizeToolbarResolved applies.
				int imageWidth	= (this.InstanceDisplaysImage && this.OwnerIsToolbar) ? this.ToolbarsManager.ImageSizeToolbarResolved.Width : 0;
				// Text is measured live, so MinimumSize changes whenever the caption or font
				// changes.
				int textWidth	= this.InstanceDisplaysText ? this.GetTextSize().Width : 0;

				// Padding is counted on both sides for both text and image. A 60-pixel caption
				// with a 16-pixel image and paddings of 2 gives 60 + 16 + 4 + 4 = 84. Height is
				// left as the base value.
				minSize.Width	= textWidth + imageWidth + 2 * DEFAULT_TEXT_PADDING + 2 * DEFAULT_IMAGE_PADDING;

                return minSize;
            }
        }

        #endregion  // MinSize

        /// <summary>
        /// Default width, in pixels, applied to a label when it is sized along the toolbar.
        /// </summary>
        internal static readonly int DEFAULT_LABEL_WIDTH = 100;

        #region ToolbarConverter
		/// <summary>
		/// Converter used by the object to do things like convert from being used in the design-time to serializing in the
		/// initializecomponent method.
		/// </summary>
		/// <seealso cref="LabelTool"/>
		public class LabelToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if the object can be converted to the specified destinationType.
			/// </summary>
			/// <param name="context">A type descriptor that provides context information.</param>
			/// <param name="destinationType">The type that the object should be converted to.</param>
			/// <returns>True if can be converted to destinationType, false if not.</returns>
			/// <seealso cref="LabelTool"/>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// InstanceDescriptor support lets the designer emit a `new LabelTool(key)` call
				// into the generated initialization code.
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				// Other destination types fall back to the expandable-object behaviour, which
				// exposes the properties in the property grid.
				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the object to the specified destinationType.
			/// </summary>
			/// <param name="context">A type descriptor that provides context information.</param>
			/// <param name="culture">The CultureInfo being used.</param>
			/// <param name="value">Object to convert.</param>
			/// <param name="destinationType">Type that the object should be converted to.</param>
			/// <returns>The converted value.</returns>
			/// <seealso cref="LabelTool"/>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				//Convert into constructor code.
				if( destinationType == typeof( InstanceDescriptor ) )
				{
					// Resolves the public constructor that takes a single string key; it must stay
					// public and keep this signature for designer code generation to work.
					ConstructorInfo ci = typeof( LabelTool ).GetConstructor( new Type[] { typeof( string ) } );
					LabelTool tool = (LabelTool)value;
					// The descriptor is marked incomplete, which tells the serializer that the key
					// alone does not rebuild the tool, so the remaining properties are written as
					// separate assignments.
					return new InstanceDescriptor( ci , new object[]{ tool.Key }, false );
				}

				// Non-InstanceDescriptor requests are handled by the base converter.
				return base.ConvertTo( context, culture, value, destinationType );
			}
		}        
		#endregion ToolbarConverter
    }
}
