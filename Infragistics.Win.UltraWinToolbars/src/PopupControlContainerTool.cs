using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupControlContainerTool Class


	/// <summary>
	/// Implements a popup tool which can host a user control.
	/// </summary>
	/// <remarks>
	/// <p class="body">A <b>PopupControlContainerTool</b> instance implements a popup tool on a toolbar. When clicked, it will display the specified user control in a non-modal manner.</p>
	/// <p class="body">The <see cref="PopupControlContainerToolBase.Control"/> property can be used to specify a user control.</p>
	/// <p class="body">By default, <see cref="PopupToolBase.SharedProps"/> are shared and <see cref="PopupToolBase.AllowTearOff"/> is False.</p>
	/// </remarks>
	[Serializable()]
	[TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.PopupControlContainerTool.PopupControlContainerToolConverter))]
	public class PopupControlContainerTool : Infragistics.Win.UltraWinToolbars.PopupControlContainerToolBase, ISerializable
	{
		/// <summary>
		/// Private member to track the name of the control when deserializing.
		/// </summary>
		private string controlName = null;


		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PopupControlContainerTool"/> instance. 
		/// </summary>
		/// <param name="key">Specifies the <see cref="ToolBase.Key"/>. Can be null (Nothing in Visual Basic) but not an empty string.</param>
		public PopupControlContainerTool( string key ) : base( key ) 
		{
		}
		#endregion //Constructor

		#region ISerializable Members
		/// <summary>
		/// Called when the instance is being deserialized.
		/// </summary>
		/// <param name="info">SerializationInfo from which to retrieve data.</param>
		/// <param name="context">Represents the source and destination of a given serialized stream.</param>
		/// <seealso cref="UltraToolbarsManager.Deserialize(object, UltraToolbarSerializationType, bool)"/>
		/// <seealso cref="UltraToolbarsManager.DeserializeFromResource(string, UltraToolbarSerializationType, bool)"/>
		/// <seealso cref="UltraToolbarsManager.DeserializeToolsAndSettings(string)"/>
		/// <seealso cref="UltraToolbarsManager.DeserializeToolsAndSettings(Stream)"/>
		/// <seealso cref="UltraToolbarsManager.DeserializeToolsAndSettings(string, StreamingContext)"/>
		/// <seealso cref="UltraToolbarsManager.DeserializeToolsAndSettings(System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext)"/>	
		/// <seealso cref="UltraToolbarsManager.DeserializeToolsAndSettings(Stream, StreamingContext)"/>
		/// <seealso cref="UltraToolbarsManager.DeserializeToolsAndSettings(string, Stream, StreamingContext)"/>
		protected PopupControlContainerTool( SerializationInfo info, StreamingContext context ) : 
		base(info, context )
		{
			// Only the "Control" entry is read here; every other entry is left to the base
			// constructor. The control itself cannot be rebuilt from a stream, so only its name is
			// kept until Initialize can look it up.
			foreach( SerializationEntry entry in info )
			{
				switch ( entry.Name  )
				{
					case "Control":
						this.controlName = (string)Utils.DeserializeProperty( entry, typeof( string ), this.controlName );
						break;
				}
			}
		}

		
		/// <summary>
		/// The explicit interface method passes on to the protected virtual GetObjectData, so
		/// derived tools that override it are serialized through this same path.
		/// </summary>
		void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion //ISerializable Members

		#region Public Properties

		#region Control

		/// <summary>
		/// Returns or sets the control displayed when the tool's PopupToolbar is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This control can be sited on a form by the user, and it is hosted by the UltraToolbarsManager. If you move the control to another form or UserControl, you must move it back to the form being used by the UltraToolbarsManager and call <see cref="UltraToolbarsManager.Reorganize()"/>.</p>
		/// <p class="body">The control is moved to the next available position when it is no longer visible. Calling UltraToolbarsManager.Reorganize() updates this condition. For controls moved between Forms and UserControls, Reorganize will also update whether it is visible or not.</p>
		/// </remarks>
		[LocalizedDescription("LD_PopupControlContainerTool_P_Control")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[TypeConverter( typeof( Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter ) )]
		[Browsable(true)]
		[LocalizedCategory("LC_Behavior")]
		public override Control Control
		{
			get { return this.ExtraSharedProps.Control; }
			set 
			{
				// Assigning the control that is already set does nothing, which skips the
				// ownership check and the change notification.
				if( value != this.ExtraSharedProps.Control )
				{
					if ( this.ToolbarsManager != null )
					{
						// A control may belong to only one set of shared props. Tools that share
						// this tool's SharedProps may host the same control, but a tool with any
						// other SharedProps that already owns it makes this setter throw.
						ToolBase ownerOfControl = this.ToolbarsManager.GetControlContainerTool( value );

						if ( ownerOfControl != null && ownerOfControl.SharedProps != this.SharedProps )
							throw new NotSupportedException(SR.GetString("LER_Exception_2", ownerOfControl.ToString( )));
					}

					// This writes to the shared-props object, so every tool that shares them sees
					// the new control.
					this.ExtraSharedProps.Control = value;
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Control"/> property should be serialized.
		/// </summary>
		/// <returns>True if the property was set through code; otherwise false.</returns>
		protected bool ShouldSerializeControl( )
		{
			// Only the root tool writes the control, so tools sharing the same props do not each
			// write a copy of it.
			return this.IsRootTool && this.ExtraSharedProps.Control != null;
		}

		/// <summary>
		/// Resets the <see cref="Control"/> property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetControl( )
		{
			// This goes through the shared-props setter, so clearing it raises the same modify
			// check and property-change notification as a normal set.
			this.ExtraSharedProps.Control = null;
		}

		#endregion //Control

		#endregion //Public Properties

		#region Public Methods

		#region Reset

		/// <summary>
		/// Resets settings to their default values.
		/// </summary>
		public override void Reset()
		{
			this.ResetControl();
		}
		#endregion //Reset

		#endregion //Public Methods
		#region Protected/Internal Methods
		/// <summary>
		/// Creates a new instance of a <see cref="ToolBase"/> derived class of the same type.
		/// </summary>
		/// <param name="cloneNewInstance">True if the clone method is being used by the objects job; false if the cloned instance is being used as part of the object creation process.</param>
		/// <returns>A new ToolBase derived object.</returns>
		protected internal override ToolBase Clone(System.Boolean cloneNewInstance)
		{
			// The clone is created with just the key, and InitializeFrom then copies the shared
			// settings over from this tool.
			PopupControlContainerTool tool = new PopupControlContainerTool( this.Key );
            tool.InitializeFrom( this, cloneNewInstance );
			return tool;
		}




		#endregion//Protected/Internal Methods
		#region Protected properties
		/// <summary>
		/// Gets the default accessibility role for the tool.
		/// </summary>
		/// <seealso cref="ToolBase.ResolvedAccessiblity"/>
		/// <seealso cref="ToolBase.AccessibleRole"/>
		/// <seealso cref="ToolBase.IsHighContrastResolved"/>
		/// <seealso cref="ToolBase.AccessibilityInstance"/>
		/// <seealso cref="ToolBase.AccessibleName"/>
		/// <seealso cref="ToolBase.AccessibleDescription"/>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return AccessibleRole.ButtonDropDown;
			}
		}
		#endregion//Protected properties
		#region Protected/Internal Methods
		/// <summary>
		/// Called when the instance is being serialized.
		/// </summary>
		/// <param name="info">SerializationInfo with which to populate the data.</param>
		/// <param name="context">The destination context of a given serialized stream.</param>
		/// <seealso cref="UltraToolbarsManager.Serialize(object, UltraToolbarSerializationType, bool)"/>
		/// <seealso cref="UltraToolbarsManager.SerializeToolsAndSettings(SerializationInfo, StreamingContext)"/>
		/// <seealso cref="UltraToolbarsManager.SerializeToolsAndSettings(Stream)"/>
		/// <seealso cref="UltraToolbarsManager.SerializeToolsAndSettings(Stream, StreamingContext)"/>
		/// <seealso cref="UltraToolbarsManager.SerializeToolsAndSettings(string)"/>
		/// <seealso cref="UltraToolbarsManager.SerializeToolsAndSettings(string, StreamingContext)"/>
		/// <seealso cref="UltraToolbarsManager.SerializeToolsAndSettings(string, Stream, StreamingContext)"/>
		protected override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// The base data is written first; the control is stored by its Name alone, under the
			// same "Control" entry the deserializing constructor reads.
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeControl( ))
				Utils.SerializeProperty(info, "Control", this.Control.Name );

		}

		/// <summary>
		/// Called when the tool has been added to a ToolsCollection and the tool is being initialized.
		/// </summary>
		/// <param name="parentCollection">The collection of tools that the tool is being added to.</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			// The base initialization runs first so that ToolbarsManager can be resolved before
			// the stored name is looked up.
			base.Initialize( parentCollection );

			// We need to resolve the control if any that was hooked up to this tool in the InitializeTools event.
			// Use the name of the control as set from deserialize since controlName will have already been 
			// assigned the control via the serialization support if any.
			if ( this.controlName == null )
				return;

			// With no manager the name stays in controlName, so a later Initialize can still
			// resolve it.
			if ( this.ToolbarsManager == null )
				return;		

			// Assigning through the Control property runs the same-owner check, so a name that
			// resolves to a control owned by a tool with other SharedProps throws here.
			this.Control = this.ToolbarsManager.GetControlFromName( this.controlName );

			// The name is cleared once it has been resolved, so a later Initialize does not assign
			// the control again.
			this.controlName = null;	
		}

		/// <summary>
		/// Copies the settings and other shared members from the specified source to this instance.
		/// </summary>
		/// <param name="sourceTool">The tool from which to copy settings.</param>
		/// <param name="cloneNewInstance">True if the clone method is being used by the objects job; false if the cloned instance is being used as part of the object creation process.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
            base.InitializeFrom( sourceTool, cloneNewInstance );
		}

		/// <summary>
		/// Sets the tool that defines the control hosted by this tool.
		/// </summary>
		protected internal override void InternalSetToolWithContainedControl( ToolBase tool )
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}

		/// <summary>
		/// Returns true if the tool instance supports hosting a control.
		/// </summary>
		public override bool IsControlContainer
		{
			get { return true; }
		}

		/// <summary>
		/// Returns True if the object has tool who's ContainedControl is the same as this tool.
		/// </summary>
		/// <seealso cref="IsControlContainer"/>
		protected internal override bool IsContainedControlShared
		{
			get { return true; }
		}

		/// <summary>
		/// Called when customize mode begins; disables the hosted control.
		/// </summary>
		protected internal override void OnCustomizeModeBegin()
		{
			this.ExtraSharedProps.OnCustomizeModeBegin();
		}

		/// <summary>
		/// Called when customize mode ends; restores the enabled state of the hosted control.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{			
            this.ExtraSharedProps.OnCustomizeModeEnd();
		}

		#endregion //Protected/Internal Methods

		#region Protected/Internal Properties


		/// <summary>
		/// A tool that further defines the Control that should be hosted as a part of this tool.
		/// </summary>
		/// <seealso cref="IsControlContainer"/>
		protected internal override ToolBase ToolWithContainedControl
		{
			get { return this.ExtraSharedProps.ToolWithControl; }
		}

		#endregion Protected/Internal Properties

		#region ExtraSharedPropsCount

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			get 
			{
				// This tool keeps one extra shared-props slot after the base class's slots. Its
				// index is base.ExtraSharedPropsCount, and the ExtraSharedProps getter uses that
				// same index.
				return base.ExtraSharedPropsCount + 1;
			}
            
		}

		#endregion //ExtraSharedPropsCount

		#region PopupControlContainerToolExtraSharedProps

		/// <summary>
		/// Property object to which this class is a sub object.
		/// </summary>
		private PopupControlContainerToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// if we don't have a ExtraSharedProps, create one
				if ( this.GetExtraSharedProps( base.ExtraSharedPropsCount ) == null )
				{
					// The extra props are created lazily. A tool that has a root tool gets an
					// object owned by the root, so modify checks and change notifications go
					// through the root tool.
					PopupControlContainerToolExtraSharedProps extraShared;

					// if this tool has a root tool, retrieve the extra shared properties from the
					// root and assign them to this tool
					if ( this.SharedProps.RootTool != null	)
						extraShared = new PopupControlContainerToolExtraSharedProps( this.SharedProps.RootTool as PopupControlContainerTool );
					else
						extraShared = new PopupControlContainerToolExtraSharedProps( this );

					// assign the extra props to this tool
					this.SetExtraSharedProps( extraShared, base.ExtraSharedPropsCount ); 
				}

				return (PopupControlContainerToolExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}

		/// <summary>
		/// Holds the properties shared between all instances of the tool.
		/// </summary>
		private class PopupControlContainerToolExtraSharedProps : SubObjectBase
		{
			/// <summary>
			/// This holds the control's Enabled value from before customize mode, so it can be put
			/// back when customizing ends.
			/// </summary>
			private bool enabledPreCustomize;
			private PopupControlContainerTool owningTool = null;
			private Control control = null;
			private ToolBase toolWithControl = null;
			private bool customizing = false;

			internal PopupControlContainerToolExtraSharedProps( PopupControlContainerTool owningTool )
			{
				this.owningTool = owningTool;
			}

			internal Control Control
			{
				get { return this.control; }
				set
				{
					if ( value != this.control )
					{
						// The owning tool may refuse the change before the field is written, and
						// in that case the notification is not raised either.
						this.owningTool.VerifyCanBeModified();

						this.control = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.Control );
					}
				}
			}

			internal ToolBase ToolWithControl
			{
				get
				{
					// The tool that defines the hosted control is reported only while the control
					// sits inside a parent.
					if ( this.toolWithControl == null )
						return null;

					// If Control is null, reading its Parent throws. The empty catch swallows that
					// and the stored tool is returned.
					try
					{
						// the control is not hosted anywhere
						if ( this.Control.Parent == null )
							return null;
					}
					catch
					{
					}

					return this.toolWithControl;
				}
				set
				{
					if ( value != this.toolWithControl )
						this.toolWithControl = value;
				}
			}

			internal void OnCustomizeModeBegin()
			{
				// The customizing flag keeps a second begin from overwriting the saved Enabled
				// value with false.
				if ( this.customizing || this.control == null )
					return;

				// leave the control alone at design time
				if ( this.owningTool.ToolbarsManagerInControl != null && this.owningTool.ToolbarsManagerInControl.IsDesignMode )
					return;

				// The flag is set only once the control has actually been disabled. An end call
				// without a matching begin therefore leaves Enabled alone.
				this.customizing = true;
				this.enabledPreCustomize = this.control.Enabled;
				this.control.Enabled = false;
			}

			internal void OnCustomizeModeEnd()
			{
				if ( !this.customizing )
					return;

				this.customizing = false;

				// The control may have been cleared while customizing; the flag is still reset so
				// the next begin works.
				if ( this.control != null )
					this.control.Enabled = this.enabledPreCustomize;
			}
		}

        #endregion //PopupControlContainerToolExtraSharedProps

        #region PopupControlContainerToolConverter

        /// <summary>
		/// Provides a type converter to convert PopupControlContainerTool objects to and from other representations
        /// </summary>
		public class PopupControlContainerToolConverter : ExpandableObjectConverter
		{	
        	/// <summary>
        	/// Returns whether this converter can convert the object to the specified type.
        	/// </summary>
        	/// <param name="context"></param>
        	/// <param name="destinationType"></param>
        	/// <returns></returns>
        	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        	{
        		if (destinationType == typeof(InstanceDescriptor))
        			return true;
        		return base.CanConvertTo(context, destinationType);
        	}
        	
        	/// <summary>
        	/// Converts the specified object to another type.
        	/// </summary>
        	/// <param name="context"></param>
        	/// <param name="culture"></param>
        	/// <param name="value"></param>
        	/// <param name="destinationType"></param>
        	/// <returns></returns>
        	public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        	{
        		if (destinationType == typeof(InstanceDescriptor))
        		{
        			Type type = typeof(PopupControlContainerTool);
        			// The designer rebuilds the tool through its public string constructor,
        			// passing only the key.
        			ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(string) });
        			PopupControlContainerTool tool = (PopupControlContainerTool)value;
        			// The final false marks the descriptor as incomplete, so the designer
        			// serializes the remaining properties separately.
        			return new InstanceDescriptor(ctor, new object[] { tool.Key }, false);
        		}
        		return base.ConvertTo(context, culture, value, destinationType);
        	}    	
        }

		#endregion //PopupControlContainerToolConverter
	}

	#endregion //PopupControlContainerTool Class
}
