#region Using directives
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;

#endregion	

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for the settings that determine the default appearance and display style of tools.
	/// </summary>
	/// <exclude />
	/// <exclude />
	/// <exclude />
	public abstract class SettingsBase : Infragistics.Shared.SubObjectBase
	{
		#region Member Variables

		/// <summary>
		/// The owner may be an UltraToolbarsManager, an UltraToolbar or a ToolBase. Its type
		/// decides how ToolbarsManager is found and whether lock checks apply.
		/// </summary>
		private object					owner					= null;
		private AppearanceHolder		appearanceHolder		= null;
		private AppearanceHolder		editAppearanceHolder	= null;
		private AppearanceHolder		hotTrackAppearanceHolder= null;
		private AppearanceHolder		pressedAppearanceHolder	= null;
		private AppearanceHolder		toolAppearanceHolder	= null;
		private ToolDisplayStyle		toolDisplayStyle		= ToolDisplayStyle.Default;
		
		#endregion // Member Variables

		#region Constructor

		internal SettingsBase( object owner )
		{
			this.owner = owner;
		}
		#endregion Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Constructor required for deserialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected SettingsBase( SerializationInfo info, StreamingContext context ) : base()
		{	
			// loop through all of the serialized entries and deserialize the settings 
			// so that we don't get an exception due to property ordering!
			//
			foreach ( SerializationEntry entry in info )
			{   
				switch ( entry.Name )
				{   
					case "Appearance":
						appearanceHolder 		= (AppearanceHolder)Utils.DeserializeProperty( entry,
												  typeof(AppearanceHolder),appearanceHolder );
						break;

					case "EditAppearance":
						editAppearanceHolder	= (AppearanceHolder)Utils.DeserializeProperty( entry,
												  typeof(AppearanceHolder),editAppearanceHolder );
						break;

					case "HotTrackAppearance":
						hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry,
												  typeof(AppearanceHolder),hotTrackAppearanceHolder );
						break;

					case "PressedAppearance":
						pressedAppearanceHolder	= (AppearanceHolder)Utils.DeserializeProperty( entry,
												  typeof(AppearanceHolder),pressedAppearanceHolder );
						break;

					case "ToolAppearance":
						toolAppearanceHolder	= (AppearanceHolder)Utils.DeserializeProperty( entry,
												  typeof(AppearanceHolder),toolAppearanceHolder );
						break;

						
					case "Tag":
						base.DeserializeTag(entry);
						break;

                    case "ToolDisplayStyle":
                        // Missing entries leave the field at its declared default, Default, which
                        // matches GetObjectData skipping a Default style.
                        toolDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty(entry, typeof(ToolDisplayStyle), toolDisplayStyle);
                        break;

				}
			}
		}
		#endregion Deserialization Constructor
				
		#region GetObjectData

		/// <summary>
		/// Serializes these settings.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// only serialize if shouldSerialize is true
			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if (this.ShouldSerializeEditAppearance())
				Utils.SerializeProperty( info, "EditAppearance", this.editAppearanceHolder );

			if (this.ShouldSerializeHotTrackAppearance())
				Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );

			if (this.ShouldSerializePressedAppearance())
				Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );

			if (this.ShouldSerializeToolAppearance())
				Utils.SerializeProperty( info, "ToolAppearance", this.toolAppearanceHolder );

            if (this.ShouldSerializeToolDisplayStyle())
                Utils.SerializeProperty(info, "ToolDisplayStyle", this.toolDisplayStyle);
			
			base.SerializeTag(info);
		}

		#endregion GetObjectData

        #region OnSubObjectPropChanged

		/// <summary>
		/// Called when a PropChangeNotification is received from a SubObject of this object.
		/// </summary>
		/// <param name="propChange">Notification information</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// The change source is matched against each holder's root appearance in a fixed order,
			// and only the first match is reported. Changes that match no holder are not passed
			// on.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.EditAppearance, propChange );
			else if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
			else if ( this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.PressedAppearance, propChange );
			else if ( this.HasToolAppearance && this.toolAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ToolAppearance, propChange );
		}
		
		#endregion //OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns a string representation of these settings.
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			// An empty string keeps the property grid from showing a type name for this expandable
			// object.
			return string.Empty;
		}
		
		#endregion // ToString	
												            												            
		#region Properties
		
		#region Appearance

		/// <summary>
		/// Returns or sets a <see cref="AppearanceBase"/> object whose properties are used to determine the default 
		/// appearance for tools. Note that this appearance is only used when the <b>UseAppearance</b> property of each tool's 
		/// <see cref="ToolBase.Settings"/> object is set to <b>True</b>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> property is used to determine a value for the <see cref="AppearanceBase.ForeColor"/> property
		/// of the toolbar's text. Note that if you specify a value for the <see cref="AppearanceBase.ForeColor"/> property of the toolbar itself,
		/// the value set for <b>Appearance</b> is ignored.</p>
		/// </remarks>
		[ LocalizedDescription("LD_SettingsBase_P_Appearance") ]		
		[ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ) ] 
		public AppearanceBase Appearance
		{
			// Creates the holder on first read and hooks its changes, so reading the property is
			// enough to start watching it.
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                // The appearance collection is pointed at the manager on every read, because the
                // owner, and so the manager, can change after the holder was created.
                if (this.ToolbarsManager != null)
                    this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;
				
				return this.appearanceHolder.Appearance;
			}
			set
			{
                // The value is stored and a change raised unless the holder already has an
                // appearance and the same one is being set again. Setting a value on a new or
                // empty holder always notifies.
                if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance)
                {
                    if (this.appearanceHolder == null)
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if (this.ToolbarsManager != null)
                        this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

                    // The collection has to be set before the appearance is assigned, so that a
                    // shared appearance can be resolved against the manager's Appearances.
                    this.appearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyIds.Appearance);
                }
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="SettingsBase.Appearance"/> reference is not null and 
		/// contains any non-default property values.
		/// </summary>
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ] 
		[ Browsable( false ) ] 
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null
					&& this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the Appearance should be serialized
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance 
				&& this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance()
		{
			// Resetting an appearance that was never set does nothing and raises no change.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );                
			}
		}
											            												            
		#endregion Appearance

		#region EditAppearance

		/// <summary>
		/// Returns or sets a <see cref="AppearanceBase"/> object whose properties are used to determine the default 
		/// appearance for tools when they are in edit mode (i.e. an editor is onscreen and 
		/// at least some fraction of its text is selected). Note that this appearance is only used 
		/// when the <b>UseAppearance</b> property of each tool's <see cref="ToolBase.Settings"/> object is set to <b>True</b>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>EditAppearance</b> property is used to determine a value for the <see cref="AppearanceBase.ForeColor"/> property
		/// and of the tool text and the <see cref="AppearanceBase.BackColor"/>) property of the background for the tool. </p>
		/// </remarks>
		[ LocalizedDescription("LD_SettingsBase_P_EditAppearance") ]		
		[ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ) ] 
		public AppearanceBase EditAppearance
		{
			get
			{
				if ( null == this.editAppearanceHolder )
				{
					this.editAppearanceHolder = new AppearanceHolder( );
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                if (this.ToolbarsManager != null)
                    this.editAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.editAppearanceHolder.Appearance;
			}
			set
			{
                if (this.editAppearanceHolder == null || !this.editAppearanceHolder.HasAppearance || value != this.editAppearanceHolder.Appearance)
                {
                    if (this.editAppearanceHolder == null)
                    {
                        this.editAppearanceHolder = new AppearanceHolder();
                        this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if (this.ToolbarsManager != null)
                        this.editAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

                    this.editAppearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyIds.EditAppearance);
                }
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="SettingsBase.EditAppearance"/> reference is not null and 
		/// contains any non-default property values.
		/// </summary>
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ] 
		[ Browsable( false ) ] 
		public bool HasEditAppearance
		{
			get
			{
				return this.editAppearanceHolder != null
					&& this.editAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the EditAppearance should be serialized
		/// </summary>
		protected bool ShouldSerializeEditAppearance()
		{
			return this.HasEditAppearance 
				&& this.editAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="EditAppearance"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEditAppearance()
		{
			if ( this.HasEditAppearance )
			{
				this.editAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.EditAppearance );                
			}
		}
											            												            
		#endregion EditAppearance

        #region ForceSerialization

        /// <summary>
        /// For internal use only.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ) ]
        [ DefaultValue( false ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public bool ForceSerialization
        {
            // Returns true only in design mode, only for the manager's MenuSettings or
            // ToolbarSettings, and only when the manager is inherited and nothing else would be
            // serialized. This makes the designer still write out these settings in that case.
            // Values assigned to the property are discarded.
            get
            {
                if ( null != this.ToolbarsManager && this.ToolbarsManager.IsDesignMode == true )
                {
                    if ( this == this.ToolbarsManager.MenuSettings ||
                         this == this.ToolbarsManager.ToolbarSettings )
                    {
                        InheritanceAttribute ih = Utilities.GetInheritanceAttribute( this.ToolbarsManager );

                        if ( null != ih && ih.InheritanceLevel == InheritanceLevel.Inherited )
                            return !this.ShouldSerialize();
                    }
                }
                
                return false;
            }
            set{}
        }
        		
        #endregion ForceSerialization	

		#region HotTrackAppearance

		/// <summary>
		/// Returns or sets a <see cref="AppearanceBase"/> object whose properties are used to determine the default 
		/// appearance for tools when the tool is highligted. Note that this appearance is only used 
		/// when the <b>UseAppearance</b> property of each tool's <see cref="ToolBase.Settings"/> 
		/// object is set to <b>True</b>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>HotTrackAppearance</b> property is used to determine a value for the <see cref="AppearanceBase.ForeColor"/> property
		/// and of the tool text and the <see cref="AppearanceBase.BackColor"/>) property of the background for the tool. </p>
		/// </remarks>
		[ LocalizedDescription("LD_SettingsBase_P_HotTrackAppearance") ]		
		[ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ) ] 
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder( );
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                if (this.ToolbarsManager != null)
                    this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
                if (this.hotTrackAppearanceHolder == null || !this.hotTrackAppearanceHolder.HasAppearance || value != this.hotTrackAppearanceHolder.Appearance)
                {
                    if (this.hotTrackAppearanceHolder == null)
                    {
                        this.hotTrackAppearanceHolder = new AppearanceHolder();
                        this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if (this.ToolbarsManager != null)
                        this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

                    this.hotTrackAppearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyIds.HotTrackAppearance);
                }
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="SettingsBase.HotTrackAppearance"/> reference is not null and 
		/// contains any non-default property values.
		/// </summary>
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ] 
		[ Browsable( false ) ] 
		public bool HasHotTrackAppearance
		{
			get
			{
				return this.hotTrackAppearanceHolder != null
					&& this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearance should be serialized
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return this.HasHotTrackAppearance 
				&& this.hotTrackAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="HotTrackAppearance"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackAppearance()
		{
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );                
			}
		}
											            												            
		#endregion HotTrackAppearance

		#region PressedAppearance

		/// <summary>
		/// Returns or sets a <see cref="AppearanceBase"/> object whose properties are used to determine the default 
		/// appearance for tools when the tool is pressed. Note that this appearance is only used 
		/// when the <b>UseAppearance</b> property of each tool's <see cref="ToolBase.Settings"/> 
		/// object is set to <b>True</b>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>PressedAppearance</b> property is used to determine a value for the <see cref="AppearanceBase.ForeColor"/> property
		/// and of the tool text and the <see cref="AppearanceBase.BackColor"/>) property of the background for the tool. </p>
		/// </remarks>
		[ LocalizedDescription("LD_SettingsBase_P_PressedAppearance") ]		
		[ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ) ] 
		public AppearanceBase PressedAppearance
		{
			get
			{
				if ( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder( );
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                if (this.ToolbarsManager != null)
                    this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.pressedAppearanceHolder.Appearance;
			}
			set
			{
                if (this.pressedAppearanceHolder == null || !this.pressedAppearanceHolder.HasAppearance || value != this.pressedAppearanceHolder.Appearance)
                {
                    if (this.pressedAppearanceHolder == null)
                    {
                        this.pressedAppearanceHolder = new AppearanceHolder();
                        this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if (this.ToolbarsManager != null)
                        this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

                    this.pressedAppearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyIds.PressedAppearance);
                }
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="SettingsBase.PressedAppearance"/> reference is not null and 
		/// contains any non-default property values.
		/// </summary>
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ] 
		[ Browsable( false ) ] 
		public bool HasPressedAppearance
		{
			get
			{
				return this.pressedAppearanceHolder != null
					&& this.pressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearance should be serialized
		/// </summary>
		protected bool ShouldSerializePressedAppearance()
		{
			return this.HasPressedAppearance 
				&& this.pressedAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="PressedAppearance"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPressedAppearance()
		{
			if ( this.HasPressedAppearance )
			{
				this.pressedAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.PressedAppearance );                
			}
		}

        #endregion PressedAppearance
		
		#region ToolAppearance

		/// <summary>
		/// Returns or sets a <see cref="AppearanceBase"/> object whose properties are used to determine the default 
		/// appearance for tools. Note that this appearance is only used when the <b>UseAppearance</b> property of each 
		/// tool's <see cref="ToolBase.Settings"/> 
		/// object is set to <b>True</b>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ToolAppearance</b> property is used to determine a value for the <see cref="AppearanceBase.ForeColor"/> property
		/// of the tool text and the <see cref="AppearanceBase.BackColor"/>) property of the background for the tool. </p>
		/// </remarks>
		[ LocalizedDescription("LD_SettingsBase_P_ToolAppearance") ]		
		[ LocalizedCategory("LC_Appearance") ]
        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Visible ) ] 
		public AppearanceBase ToolAppearance
		{
			get
			{
				if ( null == this.toolAppearanceHolder )
				{
					this.toolAppearanceHolder = new AppearanceHolder( );
					this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                if (this.ToolbarsManager != null)
                    this.toolAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.toolAppearanceHolder.Appearance;
			}
			set
			{
                if (this.toolAppearanceHolder == null || !this.toolAppearanceHolder.HasAppearance || value != this.toolAppearanceHolder.Appearance)
                {
                    if (this.toolAppearanceHolder == null)
                    {
                        this.toolAppearanceHolder = new AppearanceHolder();
                        this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if (this.ToolbarsManager != null)
                        this.toolAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

                    this.toolAppearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyIds.ToolAppearance);
                }
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="SettingsBase.ToolAppearance"/> reference is not null and 
		/// contains any non-default property values.
		/// </summary>
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ] 
		[ Browsable( false ) ] 
		public bool HasToolAppearance
		{
			get
			{
				return this.toolAppearanceHolder != null
					&& this.toolAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the ToolAppearance should be serialized
		/// </summary>
		protected bool ShouldSerializeToolAppearance()
		{
			return this.HasToolAppearance 
				&& this.toolAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="ToolAppearance"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetToolAppearance()
		{
			if ( this.HasToolAppearance )
			{
				this.toolAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.ToolAppearance );                
			}
		}
											            												            
		#endregion ToolAppearance		

		#region ToolbarsManager

		/// <summary>
		/// Returns the associated instance of the <see cref="UltraToolbarsManager"/> control instance. 
		/// </summary>
        /// <remarks><p class="note"><B>Note:</B> An instance of UltraToolbarsManager is returned for all the tools in the <see cref="ToolsCollection"/> of the control unless the tool has been added to the <see cref="ToolbarBase.Tools"/> collection of the <see cref="UltraToolbar"/> or <see cref="ToolBase.ParentTool"/> of the Tool is an instance of the <see cref="PopupMenuTool"/> that is not associated with an UltraToolbarsManager instance.</p></remarks>
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ] 
		[ Browsable( false ) ] 
        public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Each owner kind is checked in turn; a null owner or any other type gives null.
				if ( this.owner is UltraToolbarsManager )
					return (UltraToolbarsManager)this.owner;
				
				if ( this.owner is UltraToolbar )
					return ((UltraToolbar)(this.owner)).ToolbarsManager;
    
				// For a tool, a manager is returned only when its underlying tool is a
				// PopupMenuTool; other tools give null.
				if ( this.owner is ToolBase )
				{
					ToolBase tool = this.owner as ToolBase;

					if ( tool != null && 
						 tool.UnderlyingTool is PopupMenuTool )
						return ((PopupMenuTool)(tool)).ToolbarsManager;
				}
			
				return null;
			}
		}

		#endregion // ToolbarsManager

		#region ToolDisplayStyle

		/// <summary>
		/// Determines how tools are displayed.
		/// </summary>
		/// <remarks><p class="note"><B>Note:</B> The ToolDisplayStyle cannot be changed for tools that are associated with a <see cref="UltraToolbar"/> whose <see cref="UltraToolbar.IsLocked"/> property is set to true.</p>
        /// <p class="body">This property determines how tools are displayed. There are 
        /// five different choices: <see cref="ToolDisplayStyle.Default"/>, <see cref="ToolDisplayStyle.ImageAndText"/>, 
        /// <see cref="ToolDisplayStyle.ImageOnly"/>, <see cref="ToolDisplayStyle.TextOnlyAlways"/>, and
        /// <see cref="ToolDisplayStyle.TextOnlyOnShortcutMenus"/>.</p></remarks>
        [ LocalizedDescription("LD_SettingsBase_P_ToolDisplayStyle") ]
        [ LocalizedCategory("LC_Appearance") ]
        public ToolDisplayStyle ToolDisplayStyle
        {
            get
            {
                return this.toolDisplayStyle;
            }
            set
            {
                // An unchanged value returns before the lock check, so assigning the current style
                // to a locked toolbar does not throw.
                if ( value != this.toolDisplayStyle )
                {
					// The lock check comes before the enum check, so a locked toolbar refuses any
					// change, valid or not.
					this.VerifyCanBeModified();
					
					// Values outside the enum, such as a cast integer, throw
					// InvalidEnumArgumentException and leave the stored style as it was.
					if ( !Enum.IsDefined( typeof(ToolDisplayStyle), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_45") );

                    this.toolDisplayStyle = value;
                    
                    this.NotifyPropChange( PropertyIds.ToolDisplayStyle );									
                }
            }
        }

		/// <summary>
		/// Returns true if the ToolDisplayStyle should be serialized
		/// </summary>
		protected bool ShouldSerializeToolDisplayStyle()
		{
			// Only a non-Default style is written.
			return this.toolDisplayStyle != ToolDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the <see cref="ToolDisplayStyle"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetToolDisplayStyle()
		{
			// Goes through the property, so the reset raises a change and is also subject to the
			// toolbar lock check.
			this.ToolDisplayStyle = ToolDisplayStyle.Default;
		}

        #endregion ToolDisplayStyle

	    #endregion Properties	

        #region Methods

        #region Reset

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        public virtual void Reset()
        {
            // Each reset raises its own change only if its value was not already at the default.
            this.ResetAppearance();
            this.ResetEditAppearance();
            this.ResetHotTrackAppearance();
            this.ResetPressedAppearance();
            this.ResetTag();
            this.ResetToolAppearance();
            this.ResetToolDisplayStyle();
        }
        #endregion Reset

        #region Initialize

        /// <summary>
        /// Called after construction or deserialization to attach the owner. Holders are linked to
        /// the manager's appearances and their changes hooked only when a manager can be found from
        /// the owner; otherwise they are left as they are.
        /// </summary>
        internal protected virtual void Initialize( object owner )
		{
			this.owner = owner;

            if (this.ToolbarsManager != null)
            {
				#region Update Appearance Holders

                if (this.appearanceHolder != null)
                {
                    this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.editAppearanceHolder != null)
                {
                    this.editAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.hotTrackAppearanceHolder != null)
                {
                    this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.pressedAppearanceHolder != null)
                {
                    this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.toolAppearanceHolder != null)
                {
                    this.toolAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
				#endregion // Update Appearance Holders

			}
		}
		#endregion Initialize

        #region ShouldSerialize

        /// <summary>
        /// Indicates whether the object should be serialized.
        /// </summary>
        /// <returns>True if the object should be serialized</returns>
        protected internal virtual bool ShouldSerialize()
        {
            // True if any single property would be written, which is the same set of checks
            // GetObjectData uses.
            return  this.ShouldSerializeAppearance() ||
                    this.ShouldSerializeEditAppearance() ||
                    this.ShouldSerializeHotTrackAppearance() ||
                    this.ShouldSerializePressedAppearance() ||
                    this.ShouldSerializeTag() ||
                    this.ShouldSerializeToolAppearance() ||
                    this.ShouldSerializeToolDisplayStyle();
        }

        #endregion ShouldSerialize

		#region VerifyCanBeModified

		/// <summary>
		/// Only a toolbar owner can block changes; settings owned by a manager or a tool are never
		/// blocked here.
		/// </summary>
		internal void VerifyCanBeModified()
		{
			UltraToolbar toolbar = this.owner as UltraToolbar;
			if (null != toolbar)
				toolbar.VerifyCanBeModified();
		}

		#endregion //VerifyCanBeModified

		#endregion Methods	
    }
}
