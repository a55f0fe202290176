using System;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Globalization;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupColorPickerTool Class

	/// <summary>
	/// A popup-control style tool which allows users to pick a color from a list
	/// of standard colors (via a drop-down popup) or define their own custom colors and use them.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(PopupColorPickerTool.PopupColorPickerToolConverter))]
	public class PopupColorPickerTool : PopupControlContainerToolBase, ISerializable
	{
		private CustomColorBox colorControl = null;

		private PopupColorPickerToolExtraSharedProps serializedProps = null;

		private CustomColor[] customColors = null;

		/// <summary>
		/// Constructor for the PopupColorPickerTool.
		/// </summary>
		/// <param name="key">The tool's unique key.</param>
		public PopupColorPickerTool( string key ) : base( key ) { }

		/// <summary>
		/// Initializes a new <b>PopupColorPickerTool</b>. 
		/// </summary>
		/// <param name="info">The SerializationInfo.</param>
		/// <param name="context">The StreamingContext.</param>
		protected PopupColorPickerTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{		
			// Entries are matched by name, so unknown names are skipped and either color may be
			// absent from the stream, which leaves the default from SerializedProps.
			for ( SerializationInfoEnumerator e = info.GetEnumerator(); e.MoveNext(); )
			{
				SerializationEntry entry = e.Current;
				
				switch ( entry.Name )
				{
					case "ReplaceableColor":
					{
						// Values are parked in SerializedProps because the tool has no toolbars
						// manager or shared props yet; Initialize moves them into the shared props
						// later.
						this.SerializedProps.replaceableColor = (System.Drawing.Color) Utils.DeserializeProperty( entry, typeof ( System.Drawing.Color ), this.SerializedProps.replaceableColor );
						break;
					}
					case "SelectedColor":
					{
						this.SerializedProps.selectedColor = (System.Drawing.Color) Utils.DeserializeProperty( entry, typeof ( System.Drawing.Color ), this.SerializedProps.selectedColor );
						break;
					}								
				}
			}
			
		}

		#region ISerializable interface implementation

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion ISerializable interface implementation

		#region ReplaceableColor

		/// <summary>
		/// Identifies the color in the tool's image that will be replaced by a specified color.
		/// </summary>
		/// <remarks>
		/// <p class="body">The tool's image, which is represented by its <b>Image</b> property, often contains pixels that are different colors. One of the colors in the image can be designated as transparent &#8212; if you display the image on something other than a flat surface, such as over a menu, the background shows through the transparent parts of the image. If no color in the image is transparent (or if you want to replace another color in the image), you can use the <b>ReplaceableColor</b> property to indicate the specific color in the original image that should be replaced.</p>
		/// <p class="body">At run time, you use the <b>SelectedColor</b> property to specify a replacement color. Set this property at design time to specify a default color for the tool and parallel tools.</p> 
		/// </remarks>
		/// <seealso cref="SelectedColor"/>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PopupColorPickerTool_P_ReplaceableColor") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public System.Drawing.Color ReplaceableColor
		{
			// Reads and writes go through the shared props, so every instance of this tool sees
			// the same color.
			get { return this.ExtraSharedProps.ReplaceableColor; }

			set { this.ExtraSharedProps.ReplaceableColor = value; }
		}

		/// <summary>
		/// Determines whether to serialize the <b>ReplaceableColor</b> property of the tool.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeReplaceableColor()
		{
			// Only the root tool writes the color, so shared values are stored once. Magenta is
			// the default and is not written.
			return this.IsRootTool && System.Drawing.Color.Magenta != this.ReplaceableColor;
		}

		/// <summary>
		/// Resets the <b>ReplaceableColor</b> property of the tool.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetReplaceableColor()
		{
			// Uses the setter, so the reset is checked by VerifyCanBeModified and raises a
			// property change.
			this.ReplaceableColor = System.Drawing.Color.Magenta;
		}

		#endregion ReplaceableColor

		#region SelectedColor

		/// <summary>
		/// Returns or sets the color that <i>should</i> be applied to the replaceable color in the tool's image.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>ReplaceableColor</b> property to set the color in the tool's image that you want replaced. At run time, use the <b>SelectedColor</b> property to specify what color should be replaced with the "Selected" color.</p>
		/// <p class="note"><b>Note:</b> Windows supports 65,536 possible color representations (shades). If you're using a display driver that uses a palette (like 8-bit (256 color) display drivers), then if Windows cannot find an exact match for color that you specify, Windows will simulate the color using a mixture of "pure" colors.</p>
		/// </remarks>
		/// <seealso cref="ReplaceableColor"/>
		[ LocalizedDescription("LD_PopupColorPickerTool_P_SelectedColor") ]
		[ LocalizedCategory("LC_Data") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public System.Drawing.Color SelectedColor
		{
			get { return this.ExtraSharedProps.SelectedColor; }
			set
			{
				// Setting the same color again returns early, so no sync and no ToolValueChanged
				// event fire.
				if ( this.ExtraSharedProps.SelectedColor != value )
				{
					this.ExtraSharedProps.SelectedColor = value;

					// Call SynchronizeColorChange on the parallel tools so we can synchronize
					// selected color choices for the parallel tools.
					//
					// ------------------------------------------------------------------------
					if ( null != this.ToolbarsManager && this.ToolbarsManager.Initialized )
					{
						// The shared props are already updated, so the other instances only need
						// their open color boxes brought in line.
						foreach ( PopupColorPickerTool tool in this.SharedProps.ToolInstances )
						{
							// The root tool is skipped; it is the one that changed the value.
							if ( ! tool.IsRootTool )
								tool.SynchronizeColorChange( );
						}

						// The event fires only after the manager has finished initializing, so
						// loading stored settings raises no ToolValueChanged.
						this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolValueChanged,
							new ToolEventArgs( this ) );
					}
					// ------------------------------------------------------------------------
				}
			}
		}

		/// <summary>
		/// Determines whether to serialize the <b>SelectColor</b> property of the tool.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeSelectedColor()
		{
			// Only the root tool writes the color; Color.Empty is the default and is not written.
			return this.IsRootTool && System.Drawing.Color.Empty != this.SelectedColor;
		}

		/// <summary>
		/// Resets the <b>SelectColor</b> property of the tool.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedColor()
		{
			this.SelectedColor = System.Drawing.Color.Empty;
		}

		#endregion SelectedColor	

		#region SerializedProps

		/// <summary>
		/// Created on demand and owned by this tool, so deserialization works before the tool joins
		/// a collection.
		/// </summary>
		private PopupColorPickerToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( null == this.serializedProps )
					this.serializedProps = new PopupColorPickerToolExtraSharedProps( this );

				return this.serializedProps;
			}
		}

		#endregion // SerializedProps

		#region PopupColorPickerToolExtraSharedProps class

		private PopupColorPickerToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// The slot at base.ExtraSharedPropsCount is the one this class adds in
				// ExtraSharedPropsCount, just after the base class slots.
				if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
				{
					PopupColorPickerToolExtraSharedProps extraProps;
					// The props are bound to the root tool when one exists, so VerifyCanBeModified
					// and the change notice always run against the root.
					if ( null != this.SharedProps.RootTool )
						extraProps = new PopupColorPickerToolExtraSharedProps( this.SharedProps.RootTool as PopupColorPickerTool );
					else
						extraProps = new PopupColorPickerToolExtraSharedProps( this );

					this.SetExtraSharedProps( extraProps, base.ExtraSharedPropsCount );
				}

				return (PopupColorPickerToolExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}			
		}

		/// <summary>
		/// Holds the two colors shared by all instances of the tool. The setters check
		/// VerifyCanBeModified and send a change notice only when the value really changes.
		/// </summary>
		private class PopupColorPickerToolExtraSharedProps : SubObjectBase
		{
			private PopupColorPickerTool owningTool = null;
			/// <summary>
			/// Empty means no color has been picked; it is also the value that is not serialized.
			/// </summary>
			internal System.Drawing.Color selectedColor = System.Drawing.Color.Empty;
			internal System.Drawing.Color replaceableColor = System.Drawing.Color.Magenta;

			internal PopupColorPickerToolExtraSharedProps( PopupColorPickerTool owningTool )
			{
				this.owningTool = owningTool;
			}

			internal System.Drawing.Color ReplaceableColor
			{
				get { return this.replaceableColor; }
				set
				{
					if ( this.replaceableColor != value )
					{
						// Runs before the field is assigned, so if the check throws, the value
						// stays as it was.
						this.owningTool.VerifyCanBeModified( );
						this.replaceableColor = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.ReplaceableColor );
					}
				}
			}

			internal System.Drawing.Color SelectedColor
			{
				get { return this.selectedColor; }
				set
				{
					if ( this.selectedColor != value )
					{
						this.owningTool.VerifyCanBeModified( );
						this.selectedColor = value;
						
						this.owningTool.CallNotifyPropChange( PropertyIds.SelectedColor );
					}
				}
			}
		}

		#endregion // PopupColorPickerToolExtraSharedProps class

		#region PopupColorPickerToolConverter Class

		/// <summary>
		/// A type converter used for display <see cref="PopupColorPickerTool"/> instances
		/// in a property grid container.
		/// </summary>
		public class PopupColorPickerToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert an object to the specified type. 
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type to which you want to convert.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			/// <remarks>
			/// <para class="body">
			/// <see cref="CanConvertTo"/> is called to handle serialization to code.
			/// CodeDom needs a way to know what conversions are available to it or you'll
			/// receive a serialization error saying the property could not be serialized.
			/// The conversion you're interested in is to converting an InstanceDescriptor.
			/// If destinationType is typeof(InstanceDescriptor), the converter has been asked to
			/// handle CodeDom's request for an InstanceDescriptor and should return true.
			/// </para>
			/// </remarks>
			/// <seealso cref="TypeConverter.CanConvertTo(ITypeDescriptorContext, Type)"/>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				// Code serialization needs this so the designer can write the tool as a
				// constructor call.
				if (destinationType == typeof(InstanceDescriptor)) 
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Returns a converted representation of the object. 
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/> that specifies the culture to represent the font.</param>
			/// <param name="value">The item to convert.</param>
			/// <param name="destinationType">The type to convert the item to.</param>
			/// <returns>The converted value.</returns>
			/// <exception cref="ArgumentNullException"><paramref name="destinationType"/> is null. </exception>
			/// <exception cref="NotSupportedException">The conversion cannot be performed.</exception>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
			{
				if (destinationType == typeof(InstanceDescriptor)) 
				{
					Type type = typeof(PopupColorPickerTool);

					// Uses the key-only constructor, so the generated code rebuilds the tool from
					// its key alone; the colors are written as separate properties.
					ConstructorInfo ci = type.GetConstructor(new Type[] {typeof(string)});

					PopupColorPickerTool t = (PopupColorPickerTool)value;

					// False marks the descriptor as incomplete, so the designer also serializes
					// the remaining properties.
					return new InstanceDescriptor(ci, new object[] {t.Key}, false);
						
				}
			
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion PopupColorPickerToolConverter Class	

		#region Reset
		/// <summary>
		/// Resets the <see cref="PopupColorPickerTool"/> to default values.
		/// </summary>
		/// <seealso cref="PopupColorPickerTool.ResetReplaceableColor"/>
		/// <seealso cref="PopupColorPickerTool.ResetSelectedColor"/>
		public override void Reset()
		{
			// Only the selected color is reset; the replaceable color is left as it is.
			base.Reset( );

			this.ResetSelectedColor( );
		}
		#endregion // Reset

		#region SynchronizeColorChange

		/// <summary>
		/// Does nothing until the color box is created, and the Control getter calls this once the
		/// box exists.
		/// </summary>
		internal void SynchronizeColorChange( )
		{
			// This null check only covers colorControl. ToolbarsManager is not checked here, and
			// the box is only created when a manager exists.
			if ( null != this.colorControl )
			{
				this.colorControl.Color = this.SelectedColor;

				// Adjust the style of the CustomColorBox at run-time based on the toolbar manager's style.
				//
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Office2000Style;
				else if ( ToolbarStyle.Office2003 == this.ToolbarsManager.Style )
					this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.Office2003Style;
				else
					this.colorControl.DisplayStyle = CustomColorBoxDisplayStyle.OfficeXPStyle;
			}
		}

		#endregion // SynchronizeColorChange

		// Event handlers that handle changes to the custom colors.
		//
		private void OnBeforeShowMoreColorsDialog( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// The dialog result is wired up one time only; OnMoreColorsDialogColorChanged removes
			// this handler after the first color change.
			if ( null != this.colorControl )
			{
				this.colorControl.ColorChanged += new EventHandler( this.OnMoreColorsDialogColorChanged );

				// Custom colors from an earlier dialog are passed back, so user-defined colors
				// last across dialogs.
				if ( null != this.customColors )
					this.colorControl.CustomColors = this.customColors;
			}

			// Popups are closed before the dialog opens.
			this.ToolbarsManager.PopupManager.CloseAllPopups( );
		}

		private void OnMoreColorsDialogColorChanged( object sender, EventArgs e )
		{
			CustomColorBox picker = sender as CustomColorBox;
			if ( null != picker )
			{
				this.SelectedColor = picker.Color;
				// The handler removes itself so later color changes are not seen as dialog
				// results.
				picker.ColorChanged -= new EventHandler( this.OnMoreColorsDialogColorChanged );

				this.customColors = picker.CustomColors;
			}
		}

		private void OnColorChange( object sender, EventArgs e )
		{
			// Picking a color applies it to the tool and closes the drop-down.
			this.SelectedColor = this.colorControl.Color;
			this.ToolbarsManager.PopupManager.CloseAllPopups( );
		}

		private void OnControlDisposed( object sender, EventArgs e )
		{
			// Handlers are removed and the field is cleared, so the next Control get builds a new
			// color box.
			if ( null != this.colorControl )
			{
				this.colorControl.Disposed -= new EventHandler( this.OnControlDisposed );
				this.colorControl.ColorChanged -= new EventHandler( this.OnColorChange );
				this.colorControl.BeforeShowMoreColorsDialog -= new CancelEventHandler( this.OnBeforeShowMoreColorsDialog );

				this.colorControl = null;
			}
		}

		#region Clone

		/// <summary>
		/// Clones the tool.
		/// </summary>
		/// <param name="cloneNewInstance">Determines if a new instance needs to be cloned or an already initialized instance needs to be copied.</param>
		/// <returns>Returns the reference to the clone.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// Created with the key only; InitializeFrom copies the state, and the colors only when
			// cloneNewInstance is false.
			PopupColorPickerTool tool = new PopupColorPickerTool( this.Key );
			tool.InitializeFrom( this, cloneNewInstance );
			return tool;
		}

		#endregion // Clone

		#region Control

		/// <summary>
		/// Gets the reference to the control tool hosts or displays under popup mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">In case of control container tool, if a control is specified as this property, it first checks to see if it's a runtime visible control. If yes, then it uses that control instead. If no, then it makes a copy of the control to serve as the hosted control. In this case, to get a reference to the control the tool actually uses, get the <b>Control</b> property.</p>
		/// <p class="body">Control container tool always only host or display one control at a time.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false ), EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
		public override System.Windows.Forms.Control Control
		{
			get
			{
				// Built lazily, and only once a toolbars manager exists. Without one the getter
				// returns null, and OkToDropDown then blocks the drop-down.
				if ( null == this.colorControl && null != this.ToolbarsManager )
				{
					this.colorControl = new CustomColorBox( );
					this.colorControl.ColorChanged += new EventHandler( this.OnColorChange );
					this.colorControl.Disposed += new EventHandler( this.OnControlDisposed );

					this.colorControl.BeforeShowMoreColorsDialog += new CancelEventHandler( this.OnBeforeShowMoreColorsDialog );
					
					this.SynchronizeColorChange( );
				}

				return this.colorControl;
			}
			set
			{
				// The hosted control is always the built-in color box, so it cannot be replaced.
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_35" ) );
			}
		}

		#endregion // Control

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns the default accessible role.
		/// </summary>
		protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.ButtonDropDown; }
		}

		#endregion //DefaultAccessibleRole

		#region DefaultImage

		/// <summary>
		/// Returns the default image for the tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property cannot be reset directly. In fact, Appearance.Image property setting determines this value. If the Appearance.Image is not set then returns the a default image that is part of this assembly.</p>
		/// </remarks>
		protected internal override Image DefaultImage
		{
			get
			{
				// There is no default image until the tool belongs to a manager.
				return null != this.ToolbarsManager
					? this.ToolbarsManager.GetDefaultPopupColorPickerBitmap( ) : null;
			}
		}

		#endregion // DefaultImage

		#region GetColorRemapTable

		internal protected override System.Drawing.Imaging.ColorMap[] GetColorRemapTable(object image, bool isOnToolbar)
		{
			System.Drawing.Imaging.ColorMap [] colorMappings;

			// When there is a transparency map it comes first, and the selected color map goes at
			// the last index.
			System.Drawing.Imaging.ColorMap transparentMap = ToolbarsManager.GetTransparentColorMap(image, isOnToolbar);

			int arrayIndex = 0;

			if (transparentMap != null)
			{
				colorMappings = new ColorMap[2];
				colorMappings[0] = transparentMap;
				arrayIndex = 1;
			}
			else
			{
				colorMappings = new ColorMap[1];
				arrayIndex = 0;
			}
		
			colorMappings[arrayIndex] = new ColorMap();

			colorMappings[arrayIndex].NewColor = this.SelectedColor;
			// Example: if ReplaceableColor is Magenta and SelectedColor is Red, magenta pixels in
			// the icon are drawn red.
			colorMappings[arrayIndex].OldColor = this.ReplaceableColor;

			return colorMappings;
		}

		#endregion // GetColorRemapTable

		#region GetObjectData

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data. </param>
		/// <param name="context">The destination (see StreamingContext) for this serialization. </param>	
		protected override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			base.GetObjectData(info, context);

			// The ShouldSerialize checks keep default values and non-root instances out of the
			// stream.
			if ( this.ShouldSerializeReplaceableColor() )
				Utils.SerializeProperty(info, "ReplaceableColor", this.ReplaceableColor ); 

			if ( this.ShouldSerializeSelectedColor() )
				Utils.SerializeProperty(info, "SelectedColor", this.SelectedColor ); 
		}

		#endregion // GetObjectData

		#region Initialize

		internal protected override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize( parentCollection );

			// Moves the deserialized colors into the shared props once the tool has a collection;
			// the buffer is then dropped, so this happens only once.
			if (null != this.serializedProps)
			{				
				// The fields are set directly, so no VerifyCanBeModified check and no change
				// notice take place while loading.
				this.ExtraSharedProps.replaceableColor = this.serializedProps.replaceableColor;                
				this.ExtraSharedProps.selectedColor	= this.serializedProps.selectedColor;

				this.serializedProps = null;
			}
		}

		#endregion // Initialize

		#region InitializeFrom

		internal protected override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// A copy into an existing instance takes the source's colors; a new clone gets its
			// colors from the shared props.
			if ( ! cloneNewInstance )
			{
				this.ExtraSharedProps.selectedColor		= ((PopupColorPickerTool)sourceTool).ExtraSharedProps.SelectedColor;
				this.ExtraSharedProps.replaceableColor	= ((PopupColorPickerTool)sourceTool).ExtraSharedProps.ReplaceableColor;
			}
		}

		#endregion // InitializeFrom

		#region ToolWithContainedControl

		internal protected override ToolBase ToolWithContainedControl
		{
			get
			{
				// Failures while reading Control or its parent are treated as no tool holding the
				// control.
				try
				{
					Control c = this.Control;               
					// The tool counts as holding the control only while the control is parented,
					// that is, while it is shown somewhere.
					if ( null != c.Parent )
						return this;
				}
				catch
				{
				}
            
				return null;
			}
		}

		#endregion // ToolWithContainedControl

		#region OnDispose

		/// <summary>
		/// Cleans up any unmanaged resources used by the current instance and invokes the base implementation
		/// of the Dispose method to handle the disposal of the base class' unmanaged resources.
		/// </summary>
		protected override void OnDispose()
		{
			if (null != this.colorControl)
			{
				this.colorControl.Disposed -= new EventHandler( this.OnControlDisposed );
				// The BeforeShowMoreColorsDialog handler is not removed here.
				this.colorControl.ColorChanged -= new EventHandler( this.OnColorChange );

				this.colorControl.Dispose( );
				this.colorControl = null;
			}

			// Only the root tool disposes the shared props, because the other instances share
			// them.
			if ( this.IsRootTool )
				this.ExtraSharedProps.Dispose( );

			base.OnDispose( );
		}

		#endregion // OnDispose

		#region ExtraSharedPropsCount

		/// <summary>
		/// A protected non-browsable property to be used for optimization. This property
		/// returns the number of extra shared properties the tool is using for various
		/// property implementations. 
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int ExtraSharedPropsCount
		{
			get 
			{
				// Adds one slot on top of the base count for PopupColorPickerToolExtraSharedProps.
				return base.ExtraSharedPropsCount + 1;
			}
		}

		#endregion // ExtraSharedPropsCount
	}
	#endregion PopupColorPickerTool Class	
}
