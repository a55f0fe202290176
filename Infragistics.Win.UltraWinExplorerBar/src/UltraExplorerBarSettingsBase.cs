using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.CodeDom;



using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Base class for ExplorerBar and ExplorerBarGroup settings.
	/// </summary>
	public abstract class UltraExplorerBarSettingsBase : Infragistics.Shared.SubObjectBase
	{
		#region Constants

		internal const int defaultMaxLines = 0;

		#endregion Constants

		#region Private Members

		private object owner = null;
		private DefaultableBoolean allowEdit = DefaultableBoolean.Default;
		private EmbeddableEditorBase embeddableEditor = null;
		private System.Windows.Forms.Control editorControl = null;
		private string editorControlName = null;
		private DefaultableBoolean hotTracking = DefaultableBoolean.Default;
		private int maxLines = defaultMaxLines;
		private DefaultableBoolean showToolTips = DefaultableBoolean.Default;
		private DefaultableBoolean useMnemonics = DefaultableBoolean.Default;
		
		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor. You cannot call the constructor with the new operator
		/// </summary>
		/// <param name="owner">Owning object.</param>
		internal UltraExplorerBarSettingsBase(object owner)
		{
			// Only bar and group owners are expected. Any other owner is accepted with only a
			// debug warning, and members that rely on ExplorerBar may then get null.
			if ( !( owner is UltraExplorerBar ) &&
				!( owner is UltraExplorerBarGroup ) )
				Debug.WriteLine( "[WARNING]: Object does not have a settings object, NullReferenceExceptions may be thrown when trying to call methods." );

			this.owner = owner;
		}
			
		#endregion Constructor

		#region ISerializable

		#region DeserializationConstructor

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo.</param>
		/// <param name="context">The unique System.Runtime.Serialization.StreamingContext.</param>
		protected UltraExplorerBarSettingsBase( SerializationInfo info, StreamingContext context )
		{
			foreach (SerializationEntry serializationEntry in info)
			{
				// Names must match those written by GetObjectData; anything not listed here only
				// asserts in debug builds and is otherwise dropped.
				switch ( serializationEntry.Name )
				{					
					case "AllowEdit":
						this.allowEdit = (DefaultableBoolean)Utils.DeserializeProperty(serializationEntry, typeof(DefaultableBoolean), this.allowEdit);
						break;
					case "HotTracking":
						this.hotTracking = (DefaultableBoolean)Utils.DeserializeProperty(serializationEntry, typeof(DefaultableBoolean), this.hotTracking);
						break;
					case "MaxLines":
						this.maxLines = (int)Utils.DeserializeProperty(serializationEntry, typeof(int), this.maxLines);
						break;
					case "ShowToolTips":
						this.showToolTips = (DefaultableBoolean)Utils.DeserializeProperty(serializationEntry, typeof(DefaultableBoolean), this.showToolTips);
						break;
					case "Tag":	
						this.DeserializeTag( serializationEntry );
						break;
					case "UseMnemonics":
						this.useMnemonics = (DefaultableBoolean)Utils.DeserializeProperty(serializationEntry, typeof(DefaultableBoolean), this.useMnemonics);
						break;
					case "EditorControlName":
						// Only the name is restored; the EditorControl getter later resolves it to
						// a control on the form.
						this.editorControlName = (string)Utils.DeserializeProperty(serializationEntry, typeof(string), this.editorControlName);
						break;
					default:
						Debug.Assert( false, "Encountered an unexpected entry in " + this.GetType().Name + "! - " + serializationEntry.Name );
						break;
				}
			}
		}

		#endregion //DeserializationConstructor

		#region GetObjectData

		/// <summary>
		/// Returns the data necessary to serialize this object.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization. (This parameter is reserved and is ignored.)</param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{

			if ( this.ShouldSerializeAllowEdit() )
				Utils.SerializeProperty( info, "AllowEdit", this.allowEdit );

			if ( this.ShouldSerializeHotTracking() )
				Utils.SerializeProperty( info, "HotTracking", this.hotTracking );

			if ( this.ShouldSerializeMaxLines())
				Utils.SerializeProperty( info, "MaxLines", this.maxLines );

			if ( this.ShouldSerializeShowToolTips() )
				Utils.SerializeProperty( info, "ShowToolTips", this.showToolTips );

			// A resolved control is saved by its current name. Otherwise a name that was set but
			// never resolved is still written, so it survives a round trip even when the control
			// cannot be found.
			if ( this.ShouldSerializeEditorControl() )
				Utils.SerializeProperty( info, "EditorControlName", this.EditorControl.Name );
			else if (this.editorControlName != null && this.editorControlName.Length > 0)
				// If the control is no longer part of the form because it was removed in code, we won't be able to 
				// get it, but we should still persist its name since the user has set it.
				Utils.SerializeProperty(info, "EditorControlName", this.editorControlName);

			this.SerializeTag( info );

			if ( this.ShouldSerializeUseMnemonics() )
				Utils.SerializeProperty( info, "UseMnemonics", this.useMnemonics );
		}

		#endregion //GetObjectData

		#endregion //ISerializable

		#region Properties

		#region Public Properties

			#region AllowEdit

		/// <summary>
		/// Returns or sets a value which specifies whether items can be edited.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>AllowEdit</b> property to specify whether or not the 
		/// user is allowed to edit items. The value of this property can be different 
		/// than the value of the <see cref="UltraExplorerBarGroup.AllowEdit"/> property. In 
		/// that case, whether or not a particular item is editable depends on the setting of 
		/// the <b>AllowEdit</b> property of the item.</p> 
		/// <seealso cref="UltraExplorerBar.AllowEdit"/>
		/// <seealso cref="UltraExplorerBar.GroupSettings"/>
		/// <seealso cref="UltraExplorerBar.ItemSettings"/>
		/// <seealso cref="UltraExplorerBarGroup.AllowEdit"/>
		/// <seealso cref="UltraExplorerBarGroup.Settings"/>
		/// <seealso cref="UltraExplorerBarItem.AllowEdit"/>
		/// <seealso cref="UltraExplorerBarItem.Settings"/>
		/// </remarks>
		public DefaultableBoolean AllowEdit 
		{ 
			get
			{ 
				return this.allowEdit;
			}
			set 
			{ 
				if( value != this.allowEdit )
				{
					this.allowEdit = value; 
					this.NotifyPropChange( PropertyIds.AllowEdit );
				}
			}
		}

			#endregion //AllowEdit

			#region ExplorerBar

		/// <summary>
		/// Returns a reference to the associated UltraExplorerBar.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]	
		public UltraExplorerBar ExplorerBar
		{ 
			get
			{ 
				// For an item owner the bar is reached through item.Group; an item not yet in a
				// group yields null.
				if ( this.owner is UltraExplorerBar )
					return this.owner as UltraExplorerBar;

				if ( this.owner is UltraExplorerBarGroup )
				{
					UltraExplorerBarGroup group = this.owner as UltraExplorerBarGroup;
					return group.ExplorerBar;
				}

				if ( this.owner is UltraExplorerBarItem )
				{
					UltraExplorerBarItem item = this.owner as UltraExplorerBarItem;
					if ( item.Group != null )
						return item.Group.ExplorerBar;
				}

				return null;
			}
		}

			#endregion //ExplorerBar

			#region Editor
		/// <summary>
		/// Returns or sets the editor to which commands are forwarded for groups in the UltraExplorerBar.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Many controls only support a few or maybe a couple of the embedded editors. 
		/// The solution is to forward the operation to a separately-controlled embedded editor component 
		/// that contains the appropriate editor, essentially “isolating” the required functionality.
		/// The isolation works because the UltraExplorerBar is connected to an 'embeddable editor' component 
		/// that can be shared across several controls - such as the <b>UltraToolbarsManager</b>. 
		/// None of the 'embeddable editors' have value-format-setting or editor-style-setting properties of their own. 
		/// When accessing the editor embedded in a control (using the Editor property), you find its value-setting, 
		/// value-getting, and other properties directly exposed there. When accessing a control's embeddable editor 
		/// component (using the EditorComponent property), you set its appearance properties (sometimes including the 
		/// type of editor) and simply 'connect' one or more controls to it. Appearance properties of the 'embeddable editor' 
		/// component are passed along to the control every time an editor is needed and/or created. 
		/// Control the formatting and behavior of such editors at design time by setting the properties of the 
		/// appropriate 'embeddable editor' component that you assign to the EditorComponent property of the control.
		/// </p>
		/// <seealso cref="Editor"/>
		/// <seealso cref="UltraExplorerBar.EditorComponent"/>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.embeddableEditor;
			}
			set
			{
				if ( value != this.embeddableEditor )
				{
					this.embeddableEditor = value;
					this.NotifyPropChange( PropertyIds.Editor );
				}
			}
		}

			#endregion //Editor

			#region EditorControl

		/// <summary>
		/// Returns or sets the control that will provide the embeddable editors used when our Appearances 
		/// specify EditorControlName.
		/// </summary>
		[ TypeConverter(typeof(Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorControlConverter))]
		public System.Windows.Forms.Control EditorControl
		{
			get
			{
				// The name is resolved lazily and only once. After any lookup attempt the name is
				// cleared, even if no matching control is found, so a failed lookup is not
				// repeated.
				if ( this.editorControl == null && null != this.editorControlName )
				{
					// if the UltraExplorerBar is currently initializing then don't resolve the control yet since
					// this property may have been set before the new container (Form) has been assigned.
					if ( null != this.ExplorerBar && !this.ExplorerBar.IsInitializing && !this.ExplorerBar.Disposing && !this.ExplorerBar.IsDisposed )
					{
						try
						{
							UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
							// The UI permission is asserted so the form search works under partial
							// trust; if the assert fails, the SecurityException is swallowed and
							// the name is kept for a later try.
							uiPermission.Assert();
							Control ctrl = Utilities.FindContainedControlByName( this.ExplorerBar.FindForm(), this.editorControlName );

							// A control found under that name is ignored unless it provides an
							// embeddable editor.
							if ( ctrl is IProvidesEmbeddableEditor )
								this.editorControl = ctrl;

							this.editorControlName = null;
						}
						catch ( System.Security.SecurityException )
						{
						}
					}
				}

				return this.editorControl;
			}
			set
			{
				if ( value != this.editorControl )
				{
					// Same rule as the lazy lookup: only a control that provides an embeddable
					// editor is accepted; null clears it.
					if ( value != null && !( value is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( Infragistics.Shared.SR.GetString( "LER_Exception_EditorControl", value.Name ) );

					this.editorControl = value;
					// Setting the control directly drops any pending name so the getter will not
					// resolve it later and replace the chosen control.
					this.editorControlName = null;
					this.NotifyPropChange( PropertyIds.EditorControl );				
				}
			}
		}

			#endregion // EditorControl

			#region ForceSerialization
		
			/// <summary>
			/// Returns or sets a value indicating that this instance needs to embed the defaults inside the designer generated serialized code.
			/// </summary>
			[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), DefaultValue( false ) ]
			public bool ForceSerialization
			{
				get
				{
					if ( ( null != this.ExplorerBar ) && ( this.ExplorerBar.IsDesignMode ) )
					{
						// In design mode, only the bar's shared GroupSettings or ItemSettings on
						// an inherited bar return true when they hold only defaults, so the
						// designer still writes out the defaults. The setter is deliberately empty
						// so the designer can assign it.
						if ( this == this.ExplorerBar.GroupSettings || this == this.ExplorerBar.ItemSettings )
						{
							InheritanceAttribute inheritanceAttribute = Utilities.GetInheritanceAttribute( this.ExplorerBar );

							if ( null != inheritanceAttribute && inheritanceAttribute.InheritanceLevel == InheritanceLevel.Inherited )
							{
								return !this.ShouldSerialize();
							}
						}
					}
					return false;
				}
				set
				{

				}
			}
	
			#endregion //ForceSerialization
	
			#region HotTracking
		
		/// <summary>
		/// Returns or sets a value which specifies whether the item will appear "hot" when the mouse moves over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Only 'live' areas of the ExplorerBar support 'hot' tracking, i.e. a 'live' area is 
		/// capable of drawing itself with highlight when the mouse pointer moves over it. For 
		/// example ExplorerBar header and items are 'hot', but other areas need not be. This 
		/// property specifies whether the Items respond to the mouse input. You usually set this 
		/// property to true to provide a visual feedback to the user concerning the location of 
		/// the mouse pointer when it moves over the ExplorerBar. The <b>HotTracking</b> property 
		/// is the default value for all the items in the ExplorerBar.
		/// </p> 
		/// <seealso cref="UltraExplorerBar.HotTracking"/>
		/// <seealso cref="UltraExplorerBar.ItemSettings"/>
		/// <seealso cref="UltraExplorerBarItem.HotTracking"/>
		/// <seealso cref="UltraExplorerBarItem.Settings"/>
		/// </remarks>
		public DefaultableBoolean HotTracking
		{ 
			get
			{ 
				return this.hotTracking;
			}
			set 
			{ 
				if( value != this.hotTracking )
				{
					this.hotTracking = value; 
					this.NotifyPropChange( PropertyIds.HotTracking );
				}
			}
		}
	
			#endregion //HotTracking
	
			#region MaxLines

		/// <summary>
		/// Returns or sets a value which specifies how many lines you can display in the 
		/// content area of the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can restrict the number of lines of a text that is 
		/// displayed in the content area of the item. Setting this property 
		/// adds "..." to the end of the shortened text. When a negative number is set as the 
		/// value of the property, the entire text of the item will be displayed. If you 
		/// do not want the text to wrap within the content area, you must set the 
		/// <see cref="UltraExplorerBar.ItemSettings"/>.<see cref="UltraExplorerBarSettings.Appearance">Appearance</see>.TextTrimming
		/// to convert the text to single line.</p>
		/// <seealso cref="UltraExplorerBarSettings.Appearance"/>
		/// </remarks>
		public int MaxLines
		{ 
			get
			{ 
				return this.maxLines;
			}
			set 
			{ 
				// No range check is made; 0 (defaultMaxLines) is the value that is left
				// unserialized.
				if( value != this.maxLines )
				{
					this.maxLines = value; 
					this.NotifyPropChange( PropertyIds.MaxLines );
				}
			}
		}

			#endregion //MaxLines
	
			#region ShowToolTips

		/// <summary>
		/// Returns or sets a value which specifies whether a tooltip will be shown if the 
		/// item text is truncated.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the item text is truncated (because the text is too long), by 
		/// setting to ShowToolTips to true you can display the complete text in a tooltip. 
		/// The display of tooltip is subject to the ToolTipManager.Enabled property 
		/// of the UltraExplorerBar.
		/// </p> 
		/// <seealso cref="UltraExplorerBar.ShowToolTips"/>
		/// <seealso cref="UltraExplorerBarItem.ShowToolTips"/>
		/// <seealso cref="UltraExplorerBar.ItemSettings"/>
		/// <seealso cref="UltraExplorerBarItem.Settings"/>
		/// </remarks>
		public DefaultableBoolean ShowToolTips
		{ 
			get
			{ 
				return this.showToolTips;
			}
			set 
			{ 
				if( value != this.showToolTips )
				{
					this.showToolTips = value; 
					this.NotifyPropChange( PropertyIds.ShowToolTips );
				}
			}
		}

			#endregion //ShowToolTips

			#region UseMnemonics

		/// <summary>
		/// Returns or sets a value indicating whether mnemonics are used in displaying 
		/// associated caption strings.
		/// </summary>
		/// <remarks>
		/// <p class="body">Specify this property to determine whether an ampersand in the caption marks a mnemonic.</p> 
		/// <seealso cref="UltraExplorerBar.UseMnemonics"/>
		/// <seealso cref="UltraExplorerBarGroup.UseMnemonics"/>
		/// </remarks>
		public DefaultableBoolean UseMnemonics
		{ 
			get
			{ 
				return this.useMnemonics;
			}
			set
			{ 
				if( value != this.useMnemonics )
				{
					this.useMnemonics = value; 
					this.NotifyPropChange( PropertyIds.UseMnemonics );
				}
			}
		}
	
			#endregion //UseMnemonics
	
		#endregion //Public Properties

		#endregion //Properties

		#region Methods

		#region Public Methods

			#region ShouldSerialize
		
		/// <summary>
		/// Determines if any of the properties on this instance require serialization.
		/// </summary>
		/// <returns>True if any properties require serialization, false otherwise.</returns>
		public virtual bool ShouldSerialize()
		{
			// Editor and Tag count here but GetObjectData writes no Editor entry, so a settings
			// object with only an editor reports it needs saving yet saves nothing for it.
			return this.ShouldSerializeAllowEdit() ||
						this.ShouldSerializeEditor() ||
						this.ShouldSerializeEditorControl() ||
						this.ShouldSerializeHotTracking() ||
						this.ShouldSerializeMaxLines() ||
						this.ShouldSerializeShowToolTips() ||
						this.ShouldSerializeTag() ||
						this.ShouldSerializeUseMnemonics();
		}
			#endregion //ShouldSerialize
	
			#region ShouldSerializeProperty

		/// <summary>
		/// Determines if the AllowEdit property should be serialized for persistence.
		/// </summary>
		/// <returns>
		/// True if the property should be serialized, false
		/// otherwise.
		/// </returns>
		public bool ShouldSerializeAllowEdit()
		{
			return this.allowEdit != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Determines if the Editor property should be serialized for persistence.
		/// </summary>
		/// <returns>
		/// True if the property should be serialized, false
		/// otherwise.
		/// </returns>
		public bool ShouldSerializeEditor()
		{
			return this.embeddableEditor != null;
		}

		/// <summary>
		/// Determines if the EditorControl property should be serialized for persistence.
		/// </summary>
		/// <returns>
		/// True if the property should be serialized, false
		/// otherwise.
		/// </returns>
		public bool ShouldSerializeEditorControl()
		{
			return null != this.editorControl;
		}

		/// <summary>
		/// Determines if the HotTracking property should be serialized for persistence.
		/// </summary>
		/// <returns>
		/// True if the property should be serialized, false
		/// otherwise.
		/// </returns>
		public bool ShouldSerializeHotTracking()
		{
			return this.hotTracking != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Determines if the MaxLines property should be serialized for persistence.
		/// </summary>
		/// <returns>
		/// True if the property should be serialized, false
		/// otherwise.
		/// </returns>
		public bool ShouldSerializeMaxLines()
		{
			return this.maxLines != defaultMaxLines;
		}

		/// <summary>
		/// Determines if the ShowToolTips property should be serialized for persistence.
		/// </summary>
		/// <returns>
		/// True if the property should be serialized, false
		/// otherwise.
		/// </returns>
		public bool ShouldSerializeShowToolTips()
		{
			return this.showToolTips != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Determines if the UseMnemonics property should be serialized for persistence.
		/// </summary>
		/// <returns>
		/// True if the property should be serialized, false
		/// otherwise.
		/// </returns>
		public bool ShouldSerializeUseMnemonics()
		{
			return this.useMnemonics != DefaultableBoolean.Default;
		}

			#endregion //ShouldSerializeProperty

			#region Reset
		
		/// <summary>
		/// Resets the object back to its default state. If called on an instance held
		/// in a control derived from System.Windows.Forms.Control or another object
		/// with a ISite object assigned to it (which would mean it the object is "owned"
		/// by the control) then the control will, in the case of a UIElement, redisplay
		/// the object, and in the case of an object, simply process the change
		/// notification that notifies the control of the state change.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Always ) ]
		public virtual void Reset()
		{
			// Each reset goes through the property setter, so a change notification is raised for
			// every value that was not already at its default.
			this.ResetAllowEdit();
			this.ResetEditor();
			this.ResetEditorControl();
			this.ResetHotTracking();
			this.ResetMaxLines();
			this.ResetShowToolTips();
			this.ResetTag();
			this.ResetUseMnemonics();
		}
			#endregion // Reset

			#region Reset<property-name>

		/// <summary>
		/// Resets the AllowEdit property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowEdit()
		{
			this.AllowEdit = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the Editor property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEditor()
		{
			this.Editor = null;
		}
	
		/// <summary>
		/// Resets the EditorControl property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEditorControl()
		{
			this.EditorControl = null;
		}

		/// <summary>
		/// Resets the HotTracking property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTracking()
		{
			this.HotTracking = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the MaxLines property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxLines()
		{
			this.MaxLines = defaultMaxLines;
		}
	
		/// <summary>
		/// Resets the ShowToolTips property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the UseMnemonics property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = DefaultableBoolean.Default;
		}
	
			#endregion // Reset<property-name>


		#endregion Public Methods

		#region Internal/Private Methods

			#region Initialize

		/// <summary>
		/// Initializes the instance. Called from constructor or from deserialization class.
		/// </summary>
		protected internal virtual void Initialize( object owner )
		{
			this.owner = owner;
		}

			#endregion //Initialize
	
			#region InitializeFrom

		/// <summary>
		/// Initializes the instance. Called from constructor or from deserialization class.
		/// </summary>
		protected internal virtual void InitializeFrom( UltraExplorerBarSettingsBase sourceSettingsBase )
		{
			// This copies by reference: the editor and control instances are shared with the
			// source. The pending editor control name, the tag and UseMnemonics are not copied.
			this.allowEdit   = sourceSettingsBase.allowEdit;
			this.embeddableEditor   = sourceSettingsBase.embeddableEditor;
			this.editorControl = sourceSettingsBase.editorControl;
			this.hotTracking = sourceSettingsBase.hotTracking;
			this.maxLines    = sourceSettingsBase.maxLines;
			this.showToolTips = sourceSettingsBase.showToolTips;
		}

			#endregion //InitializeFrom

		#endregion //Internal/Private Methods

		#endregion //Methods

		#region Properties
		/// <summary>
		/// Gets the owner of the settings object
		/// </summary>
		protected internal object Owner
		{
			get { return this.owner; }
		}
		#endregion //Properties
	}
}
