using System;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Shared;
using Shell = Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region SharedProps Class

    /// <summary>
    /// Enables all instances of a tool to share properties.
    /// </summary>
    /// <seealso cref="ToolBase.SharedProps"/>
    /// <seealso cref="ToolInstanceProps"/>
    [ Serializable(), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)) ]
	public sealed partial class SharedProps : ToolPropsBase, ISerializable, IToolsCollectionOwner
    {
		#region Private Members

		private string accessibleName;
		private string accessibleDescription;
		private ToolBase rootTool = null;
		private ToolsCollection toolInstances = null;
		private string category = string.Empty;
		private string customizerDescription = string.Empty;
		private string customizerCaption = string.Empty;
		private string toolTipText = string.Empty;
		private string shortcutString = string.Empty;
		private int mergeOrder = 0;
		private int priority = 0;
		private bool allowMultipleInstances = true;
		private bool allowMultipleInstancesInitialized = false;
		private bool enabled = true;
		private bool spring = false;
		private bool visible = true;
		private bool isShortcutCustomized = false;
		private bool showInCustomizer = true;
		private Shortcut customizedShortcut = Shortcut.None;
		private Shortcut shortcut = Shortcut.None;
		private MenuMergeType mergeType = MenuMergeType.Default;
		private object[] extraSharedProps = null;
        private System.ComponentModel.EventHandlerList events = null;
		private System.Windows.Forms.AccessibleRole accessibleRole = System.Windows.Forms.AccessibleRole.Default;
		private Shortcut shortcutStringValue = Shortcut.None;
        #endregion //Private Members        
    
        internal SharedProps()
		{
		}

        #region Serialization/Deserialization
		/// <summary>
		/// Every field is reset to its default before reading, because GetObjectData skips values
		/// that are at their default and those entries are missing from the stream; unknown entry
		/// names are ignored.
		/// </summary>
		private SharedProps(SerializationInfo info, StreamingContext context) : base(info, context)
		{
            // first set defaults for properties that may not get 
            // deserialized
            //
            rootTool = null;
            this.toolInstances = null;
            category = string.Empty;
            customizerDescription = string.Empty;
            customizerCaption = string.Empty;
            toolTipText = string.Empty;
            shortcutString = string.Empty;
            mergeOrder = 0;
            priority = 0;
            allowMultipleInstances = true;
            allowMultipleInstancesInitialized = false;
            enabled = true;
            spring = false;
            visible = true;
            isShortcutCustomized = false;
            showInCustomizer = true;
            customizedShortcut = Shortcut.None;
            shortcut = Shortcut.None;
            mergeType = MenuMergeType.Default;

            this.extraSharedProps = null;

            this.events = null;

            this.accessibleRole = System.Windows.Forms.AccessibleRole.Default;
            this.shortcutStringValue = Shortcut.None;

			foreach (SerializationEntry e in info)
			{	
                switch (e.Name)					
				{
                    case "AccessibleDescription":
                        this.accessibleDescription = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(string), this.accessibleDescription);
                        break;
                    case "AccessibleName":
                        this.accessibleName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(string), this.accessibleName);
                        break;
                    case "AccessibleRole":
                        this.accessibleRole = (System.Windows.Forms.AccessibleRole)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(System.Windows.Forms.AccessibleRole), this.accessibleRole);
                        break;
                    case "AllowMultipleInstances":
                        this.allowMultipleInstances = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(bool), this.allowMultipleInstances);
                        break;
                    case "Category":
                        this.category = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(string), this.category);
                        break;
                    case "CustomizedShortcut":
                        this.customizedShortcut = (Shortcut)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(Shortcut), this.customizedShortcut);
                        break;
                    case "CustomizerCaption":
                        this.customizerCaption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(string), this.customizerCaption);
                        break;
                    case "CustomizerDescription":
                        this.customizerDescription = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(string), this.customizerDescription);
                        break;
                    case "Enabled":
                        this.enabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(bool), this.enabled);
                        break;
                    case "IsShortcutCustomized":
                        this.isShortcutCustomized = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(bool), this.isShortcutCustomized);
                        break;
                    case "MergeOrder":
                        this.mergeOrder = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(int), this.mergeOrder);
                        break;
                    case "MergeType":
                        this.mergeType = (MenuMergeType)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(MenuMergeType), this.mergeType);
                        break;
                    case "Priority":
                        this.priority = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(int), this.priority);
                        break;
                    case "Shortcut":
                        this.shortcut = (Shortcut)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(Shortcut), this.shortcut);
                        break;
                    case "ShowInCustomizer":
                        this.showInCustomizer = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(bool), this.showInCustomizer);
                        break;
                    case "Spring":
                        this.spring = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(bool), this.spring);
                        break;
                    case "ToolTipText":
                        this.toolTipText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(string), this.toolTipText);
                        break;
                    case "Visible":
                        this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e, typeof(bool), this.visible);
                        break;
				}
			}
		}
		
		/// <summary>
		/// Priority is written here when ShouldSerializePriority returns true, and is restored by
		/// the deserialization constructor.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            base.GetObjectData(info,context);

				if ( this.ShouldSerializeAccessibleDescription() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AccessibleDescription", this.accessibleDescription );
				if ( this.ShouldSerializeAccessibleName() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AccessibleName", this.accessibleName );
				if ( this.ShouldSerializeAccessibleRole() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AccessibleRole", this.accessibleRole );

				if ( this.ShouldSerializeAllowMultipleInstances() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AllowMultipleInstances", this.allowMultipleInstances );
				if ( this.ShouldSerializeCategory() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Category", this.category );
				if ( this.ShouldSerializeCustomizerCaption() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CustomizerCaption", this.customizerCaption );
				if ( this.ShouldSerializeCustomizerDescription() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CustomizerDescription", this.customizerDescription );
				if ( this.ShouldSerializeEnabled() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Enabled", this.enabled );
				if ( this.ShouldSerializeMergeOrder() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MergeOrder", this.mergeOrder );
				if ( this.ShouldSerializeMergeType() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MergeType", this.mergeType );
				if ( this.ShouldSerializePriority() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Priority", this.priority );
				if ( this.ShouldSerializeShortcut() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Shortcut", this.shortcut );
				if ( this.ShouldSerializeShowInCustomizer() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowInCustomizer", this.showInCustomizer );
				if ( this.ShouldSerializeSpring() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Spring", this.spring );
				if ( this.ShouldSerializeToolTipText() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );
				if ( this.ShouldSerializeVisible() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Visible", this.visible );
				

			// These two are written unconditionally, unlike the other properties, so a customized
			// shortcut, including one set to None, always survives a round trip.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CustomizedShortcut", this.customizedShortcut );
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "IsShortcutCustomized", this.isShortcutCustomized );
		}		
		#endregion //Serialization/Deserialization
     
        #region Initialize

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override void Initialize( ToolBase tool )
		{
			rootTool = tool;

			base.Initialize( tool );
		}

		#endregion // Initialize
     
        #region SharedProps Properties
     
            #region AccessibleDescription

		/// <summary>
		/// Gets or sets a string indicating the accesible description for the associated tool.
		/// </summary>
		/// <seealso cref="ResetAccessibleDescription"/>
		[ LocalizedCategory("LC_Accessibility"), LocalizedDescription("LD_SharedProps_P_AccessibleDescription") ]
		public string AccessibleDescription
		{
			get { return this.accessibleDescription; }
			set
			{
				// Every setter returns early on an equal value, so no modification check or change
				// notification happens for a no-op assignment.
				if ( this.accessibleDescription != value )
				{
					this.VerifyCanBeModified();

					this.accessibleDescription = value;

					// This setter reports the change under PropertyIds.AccessibleName rather than
					// an id of its own.
					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeAccessibleDescription()
		{
			// Null and empty both count as the default here, unlike Category and the customizer
			// strings.
			return this.accessibleDescription != null && this.accessibleDescription.Length > 0;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = null;
		}

            #endregion //AccessibleDescription	
    
            #region AccessibleName

		/// <summary>
		/// Gets or sets a string indicating the accesible name for the associated tool.
		/// </summary>
		/// <seealso cref="ResetAccessibleName"/>
		[ LocalizedCategory("LC_Accessibility"), LocalizedDescription("LD_SharedProps_P_AccessibleName") ]
		public string AccessibleName
		{
			get { return this.accessibleName; }
			set
			{
				if ( this.accessibleName != value )
				{
					this.VerifyCanBeModified();

					this.accessibleName = value;

					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeAccessibleName()
		{
			return this.accessibleName != null && this.accessibleName.Length > 0;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetAccessibleName()
		{
			this.AccessibleName = null;
		}

            #endregion //AccessibleName	
    
            #region AccessibleRole

		/// <summary>
		/// Gets or sets the accessible role as defined by the <see cref="AccessibleRole"/> enumeration.
		/// </summary>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException">The value being set is not a valid <see cref="AccessibleRole"/>.</exception>
		/// <seealso cref="ResetAccessibleRole"/>
		[ LocalizedDescription("LD_SharedProps_P_AccessibleRole"), LocalizedCategory("LC_Accessibility") ]
		public System.Windows.Forms.AccessibleRole AccessibleRole
		{
			get { return this.accessibleRole; }
			set
			{
				if ( this.accessibleRole != value )
				{
					this.VerifyCanBeModified();

					// The range check runs after VerifyCanBeModified, so a read-only state is
					// reported before an invalid value.
					if ( Enum.IsDefined( typeof( System.Windows.Forms.AccessibleRole ), value ) == false )
						throw new InvalidEnumArgumentException( Shell.SR.GetString("LE_V2_Exception_122") );

					this.accessibleRole = value;

					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeAccessibleRole()
		{
			return this.accessibleRole != System.Windows.Forms.AccessibleRole.Default;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetAccessibleRole()
		{
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Default;
		}

            #endregion //AccessibleRole	
    
            #region AllowMultipleInstances

		/// <summary>
		/// Specifies whether the tool can be displayed in multiple instances through the use of PopupMenuTools and PopupToolMenus.
		/// </summary>
		/// <seealso cref="ResetAllowMultipleInstances"/>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_SharedProps_P_AllowMultipleInstances") ]
		public bool AllowMultipleInstances
		{
			get {return this.allowMultipleInstances;}
			set 
			{
				if ( this.allowMultipleInstances != value )
				{
                    this.VerifyCanBeModified();

					this.allowMultipleInstances = value;

					// Once set through this property, InternalSetRootTool no longer overwrites the
					// value with the tool's default.
					this.allowMultipleInstancesInitialized = true;

					// Turning multiple instances off removes the extra copies at once, keeping
					// exactly one placed copy.
					if ( !this.allowMultipleInstances ) 
						this.RemoveToolInstancesHelper( true ); 
					
					this.NotifyPropChange( PropertyIds.AllowMultipleInstances );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeAllowMultipleInstances()
		{
			// The default depends on the tool type, so without a root tool nothing is written.
			return this.rootTool != null && this.allowMultipleInstances != this.rootTool.DefaultAllowMultipleInstances;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetAllowMultipleInstances()
		{
			// Setting the tool default goes through the property, which can remove extra copies;
			// without a root tool the field is set to true.
			if ( this.rootTool != null )
				this.AllowMultipleInstances = this.rootTool.DefaultAllowMultipleInstances;
			else
				this.allowMultipleInstances = true;
		}

            #endregion //AllowMultipleInstances	
    
            #region Category

		/// <summary>
		/// Specifies an optional category string that is used by the Customizer dialog.  
		/// </summary>
		/// <remarks>
		/// <p>The dialog inserts an new category in the categories list for all dissimilar values and presents the tools grouped by category in the tools list.</p>
		/// </remarks>
		/// <seealso cref="ResetCategory"/>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_SharedProps_P_Category"), Localizable(true) ]
		public string Category
		{
			get { return this.category; }
			set
			{
				if ( this.category != value )
				{
					this.VerifyCanBeModified();

					this.category = value;

					this.NotifyPropChange( PropertyIds.Category );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeCategory()
		{
			// Compares against the empty string only, so a null value counts as changed and is
			// serialized.
			if ( Category != string.Empty )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetCategory()
		{
			this.Category = string.Empty;
		}

            #endregion //Category	
    
            #region CustomizerDescription

		/// <summary>
		/// Returns or sets the description displayed for the tool in the Customize dialog.
		/// </summary>
		/// <seealso cref="ResetCustomizerDescription"/>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_SharedProps_P_CustomizerDescription"), Localizable(true) ]
		public string CustomizerDescription
		{
			get { return this.customizerDescription; }
			set
			{
				if ( this.customizerDescription != value )
				{
					this.VerifyCanBeModified();

					this.customizerDescription = value;

					this.NotifyPropChange( PropertyIds.CustomizerDescription );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeCustomizerDescription()
		{
			if ( customizerDescription != string.Empty )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetCustomizerDescription()
		{
			this.CustomizerDescription = string.Empty;
		}

            #endregion //CustomizerDescription	
    
            #region CustomizerCaption
		
		/// <summary>
		/// Returns or sets the caption of the tool as it is displayed the Customize dialog.
		/// </summary>
		/// <seealso cref="ResetCustomizerCaption"/>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_SharedProps_P_CustomizerCaption"), Localizable(true) ]
		public string CustomizerCaption
		{
			get { return this.customizerCaption; }
			set
			{
				if ( this.customizerCaption != value )
				{
					this.VerifyCanBeModified();

					this.customizerCaption = value;

					this.NotifyPropChange( PropertyIds.CustomizerCaption );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeCustomizerCaption()
		{
			if ( customizerCaption != string.Empty )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetCustomizerCaption()
		{
			this.CustomizerCaption = string.Empty;
		}

            #endregion //CustomizerCaption	
        
            #region Enabled

		/// <summary>
		/// Gets or sets a value that specifies whether the user can interact with the associated tool.
		/// </summary>
		/// <remarks>
		/// <p>If Enabled is set to true, the user can interact with the tool. This is the default behavior.</p>
		/// </remarks>
		/// <seealso cref="ResetEnabled"/>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_SharedProps_P_Enabled") ]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if ( value != enabled )
				{
					this.VerifyCanBeModified();

					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}
        
		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
         EditorBrowsableAttribute(EditorBrowsableState.Never),
        ]
        public bool ShouldSerializeEnabled()
        {
			bool v = true;
			return (v != enabled);
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
         EditorBrowsableAttribute(EditorBrowsableState.Advanced),
        ]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

            #endregion //Enabled	
    
            #region MergeOrder
		
		/// <summary>
		/// Indicates how the position of a tool within its menu or toolbar is determined when merging.
		/// </summary>
		/// <seealso cref="ResetMergeOrder"/>
		/// <seealso cref="RootTool"/> 
		/// <seealso cref="Priority"/>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_SharedProps_P_MergeOrder") ]
		public int MergeOrder
		{
			get {return this.mergeOrder; }
			set {
					if ( value != this.mergeOrder )
					{
						this.VerifyCanBeModified();

						this.mergeOrder = value;

						this.NotifyPropChange( PropertyIds.MergeOrder );
					}
				}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeMergeOrder()
		{
			return 0 != mergeOrder;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetMergeOrder()
		{
			this.MergeOrder = 0;
		}

            #endregion //MergeOrder	
    
                #region MergeType
		
		/// <summary>
		/// Controls how a popup menu will be merged with another either by inserting it as a sub menu or by moving it's items into the specified or immediate parent menu.
		/// </summary>
		/// <remarks>
		/// <p>Only a <see cref="PopupMenuTool"/> can have a MergeType of MergeItems.</p>
		/// </remarks>
		/// <seealso cref="ResetMergeType"/>
		[
		LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_SharedProps_P_MergeType") 
		]
		public MenuMergeType MergeType
		{
			get {return this.mergeType; }
			set {

					if ( value != this.mergeType )
					{
						this.VerifyCanBeModified();

						if ( Enum.IsDefined( typeof( MenuMergeType ), value ) == false )
							throw new InvalidEnumArgumentException( Shell.SR.GetString("LE_V2_Exception_46") );

						// only popup tools can have merge type of MergeItems
						//
						if ( value == MenuMergeType.MergeItems &&
							null != this.Tool &&
							null != this.Tool.UnderlyingTool && 
							false == this.Tool.UnderlyingTool is PopupMenuTool )
						{
							throw new InvalidEnumArgumentException( "Invalid value for MergeType!  Only PopupMenuTools can have a MergeType of 'MergeItems'." );
						}

						this.mergeType = value;

						this.NotifyPropChange( PropertyIds.MergeType );
					}
				}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeMergeType()
		{
			return MenuMergeType.Default != this.mergeType;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetMergeType()
		{
			this.MergeType = MenuMergeType.Default;
		}

            #endregion MergeType	
    
            #region Priority

		/// <summary>
		/// Returns or sets the display priority of the tool.
		/// </summary>
		/// <remarks>
		/// <p>All tools default to a priority of zero which indicates no priority.</p>
		/// </remarks>
		/// <seealso cref="RootTool"/>
		/// <seealso cref="MergeOrder"/>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_SharedProps_P_Priority") ]
		public int Priority 
		{
			get { return priority; }
			set {
				if (value != priority)
				{
					this.VerifyCanBeModified();

					this.priority = value;

					this.NotifyPropChange( PropertyIds.Priority );
				}
			 }
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializePriority()
		{
			// Only positive priorities count as changed; a negative value is kept but is reported
			// as not needing serialization.
			return priority > 0;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetPriority()
		{
			this.Priority = 0;
		}

            #endregion //Priority	
		
            #region RootTool

		/// <summary>
		/// Returns the root tool.
		/// </summary>
		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public ToolBase RootTool
		{
			get{return this.rootTool;}
			
		}

            #endregion //RootTool   
    
            #region Shortcut

		/// <summary>
		/// Returns or sets the shortcut key for performing the tool associated operation.
		/// </summary>
		/// <remarks>
		/// <p>The default is <b>None,</b> which indicates that there is no shortcut for the tool.</p>
		/// </remarks>
		/// <seealso cref="ResetShortcut"/>
		/// <seealso cref="ShortcutString"/>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_SharedProps_P_Shortcut") ]
		public Shortcut Shortcut
		{
			get { return shortcut; }
			set { 
				// Setting Shortcut always discards any user customization, even when the value is
				// unchanged, so the designed shortcut wins again.
				this.ResetCustomizedShortcut();
				if (value != shortcut)
				{
					this.VerifyCanBeModified();

					this.shortcut = value;

					this.NotifyPropChange( PropertyIds.Shortcut );
					// The cached display string is cleared after notification so that
					// ShortcutString rebuilds it on the next read.
					this.shortcutString = string.Empty;
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeShortcut()
		{
			return Shortcut.None != this.shortcut;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetShortcut()
		{
			this.Shortcut = Shortcut.None;
		}

            #endregion //Shortcut
    
            #region ShowInCustomizer

		/// <summary>
		/// Returns or sets a flag determining whether or not this tool will appear in the Customize dialog's category tool list.
		/// </summary>
		/// <remarks>
		/// <p>If set to true, the tool will appear in the Customize dialog's category tool list box; otherwise, it will not. The default is true.</p>
		/// </remarks>
		/// <seealso cref="ResetShowInCustomizer"/>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_SharedProps_P_ShowInCustomizer") ]
		public bool ShowInCustomizer
		{
			get { return showInCustomizer; }
			set {
				if (value != showInCustomizer)
				{
					this.VerifyCanBeModified();

					this.showInCustomizer = value;

					this.NotifyPropChange( PropertyIds.ShowInCustomizer );
				}
			 }
		}
        
		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
        EditorBrowsableAttribute(EditorBrowsableState.Never),
        ]
        public bool ShouldSerializeShowInCustomizer()
        {
			bool v = true;
			return ( v != showInCustomizer );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
        EditorBrowsableAttribute(EditorBrowsableState.Advanced),
        ]
		public void ResetShowInCustomizer()
		{
			this.ShowInCustomizer = true;
		}

            #endregion //ShowInCustomizer
    
            #region Spring

		/// <summary>
		/// Tells a toolbar to squeeze in additional space before displaying this tool.
		/// </summary>
		/// <seealso cref="ToolBase.Spring"/>
		/// <seealso cref="ResetSpring"/>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_SharedProps_P_Spring") ]
		public bool Spring 
		{
			get { return spring; }
			set { 
				if (value != spring)
				{
					this.VerifyCanBeModified();

					this.spring = value;

					this.NotifyPropChange( PropertyIds.Spring );
				}
			}
		}

		/// <summary>
		/// Returns true when Spring differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeSpring()
		{
			return this.Spring;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetSpring()
		{
			this.Spring = false;
		}

            #endregion //Spring	
    
                #region ToolInstances
    
		/// <summary>
		/// Collection of tool instances that are created from this tool when it is added to SubObject owners such as a PopupMenuTool.
		/// </summary>
		/// <remarks>
		/// <p>The ToolInstances collection is read only. It is used to iterate the instances of this tool.</p>
		/// </remarks>
		[
		Browsable( false ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ToolsCollection ToolInstances
		{
			get
			{
                if (this.toolInstances == null)
                {
                    this.toolInstances = new ToolsCollection(this);
                }

                return this.toolInstances;
			}
		}

                #endregion //ToolInstances

            #region ToolTipText
		
		/// <summary>
		/// The tool tip text displayed for a tool when the cursor is over the tool for a moment.
		/// </summary>
		/// <remarks>
		/// <p>Use this property to specify tool tip text for the tool.</p>
		/// </remarks>
		/// <seealso cref="ToolBase.ToolTipText"/>
		/// <seealso cref="ResetToolTipText"/>
		[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_SharedProps_P_ToolTipText"), Localizable(true) ]
		public string ToolTipText 
		{ 
			get { return toolTipText; } 
			set { 
				if (toolTipText != value)
				{
					this.VerifyCanBeModified();

					this.toolTipText = value; 

					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeToolTipText()
		{
			if ( toolTipText != string.Empty )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetToolTipText()
		{
			this.ToolTipText = string.Empty;
		}

            #endregion //ToolTipText	
    
            #region Visible

		/// <summary>
		/// Gets or sets a value that specifies whether the associated tool is displayed in the user interface.
		/// </summary>
		/// <remarks>
		/// <p>If the Visible property is set to true, the associated tool is displayed; otherwise, the tool is not displayed. The default is true. </p>
		/// </remarks>
		/// <seealso cref="ResetVisible"/>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_SharedProps_P_Visible") ]
		public bool Visible
		{
			get {return this.visible;}
			set {
				if ( this.visible != value )
				{
					this.VerifyCanBeModified();

					this.visible = value;

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never),
		]
		public bool ShouldSerializeVisible()
		{
			bool v = true;
			return v != visible;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced),
		]
		public void ResetVisible()
		{
			this.Visible = true;
		}


            #endregion //Visible

        #endregion //SharedProps Properties
     
        #region Internal Properties

			#region CustomizedShortcut

		internal Shortcut CustomizedShortcut
		{
			get {return this.customizedShortcut;}
			set
			{
				// Assigning None always goes through, even when the stored value is already None,
				// so that clearing a customization still marks the shortcut as customized and
				// drops the cached string.
				if ( value != this.customizedShortcut || 
					Shortcut.None == value )
				{
					this.customizedShortcut = value;

					this.isShortcutCustomized = true;

					this.shortcutString = string.Empty;
				}
			}
		}

			#endregion //CustomizedShortcut

			#region Events
        internal System.ComponentModel.EventHandlerList Events
        {
            get 
            {
                if (this.events == null)
                {
                    this.events = new System.ComponentModel.EventHandlerList();
                }

                return this.events;
            }
        }
			#endregion //Events

			#region IsShortcutCustomized

		internal bool IsShortcutCustomized
		{
			get {return this.isShortcutCustomized;}
		}

			#endregion //IsShortcutCustomized

			#region ShortcutString

		internal string ShortcutString
		{
			get 
			{
				// Uses the resolved shortcut of the tool, so a customized shortcut takes part;
				// this needs a root tool and throws when none is set.
				Shortcut shortcut = this.Tool.ShortcutResolved;

				if ( shortcut == Shortcut.None )
					return string.Empty;

				// reuse the cached string if it was built for the same shortcut
				if ( this.shortcutString != string.Empty && shortcut == this.shortcutStringValue )
					return this.shortcutString;

				try
				{
					SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					// Asserting the permission before demanding it lets the demand succeed for
					// partially trusted callers; if it still fails, an empty string is returned
					// instead of throwing.
					permission.Assert( );
					permission.Demand( );
					shortcutString = Utilities.GetLocalizedShortcutString( shortcut );

					// Records which shortcut the cached string belongs to, so a later change of
					// the resolved shortcut rebuilds it.
					shortcutStringValue = shortcut;
				}
				catch ( SecurityException )
				{
					return string.Empty;
				}				

				return shortcutString;
			}
		}

			#endregion //ShortcutString

        #endregion //Internal Properties

		#region Protected Properties

		internal protected override ToolBase Tool 
		{ 
			get{ return this.rootTool; } 
		}

		internal protected override UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.rootTool ? this.rootTool.ToolbarsManager : null; }
		}

		#endregion // Protected Properties

		#region Methods

		/// <summary>
		/// Resets all the properties of this SharedProps to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.ResetAccessibleDescription();
			this.ResetAccessibleName();
			this.ResetAccessibleRole();
			this.ResetAllowMultipleInstances();			
			this.ResetCategory();
			this.ResetCustomizerDescription();
			this.ResetCustomizerCaption();
			this.ResetEnabled();			
			this.ResetMergeOrder();
			this.ResetMergeType();
			this.ResetPriority();
			this.ResetShortcut();
			this.ResetShowInCustomizer();
			this.ResetSpring();
			this.ResetToolTipText();
			this.ResetVisible();
		}
        
		#region Clone
		
		/// <summary>
		/// For Internal Use Only.  Called by the clone operation to clone a shared propty object.
		/// </summary>
		/// <param name="rootTool">The root tool to associated the cloned SharedProps with.</param>
		/// <returns>The cloned SharedProps.</returns>
		internal SharedProps Clone(ToolBase rootTool)
		{
			SharedProps p = new SharedProps();

			// The root tool is set before copying, so the tool default is applied first and then
			// replaced by the source's value in InitializeFrom.
			p.InternalSetRootTool( rootTool );

			p.InitializeFrom( this );

			return p;
		}

		#endregion //Clone
		

		#region GetExtraSharedProps

        internal object GetExtraSharedProps(int extraSharedPropsIndex, int totalExtraSharedProps)
		{
			// The array is sized by the first caller only; later calls with a different total keep
			// the first size, and an index at or beyond that size throws.
			if (this.extraSharedProps == null)
				this.extraSharedProps = new object[totalExtraSharedProps];

			// Add range check on index before checking the array contents
			//
			if (extraSharedPropsIndex < 0 || extraSharedPropsIndex > extraSharedProps.Length - 1 )
			{
				throw new System.ArgumentException(Shell.SR.GetString("LE_V2_Exception_48"));
			}
			
			// A slot that was never set returns null.
			return this.extraSharedProps[extraSharedPropsIndex];
		}

		#endregion //GetExtraSharedProps

		#region InternalSetRootTool

		internal void InternalSetRootTool(ToolBase rootTool)
		{				
			this.rootTool = rootTool;

			// Applies the tool type's default only while nobody has set AllowMultipleInstances
			// explicitly.
			if ( null != this.rootTool && ! this.allowMultipleInstancesInitialized )
				this.allowMultipleInstances = this.rootTool.DefaultAllowMultipleInstances;
		}



		#endregion

		#region InitializeFrom

		internal void InitializeFrom(SharedProps sourceProps)
		{
			base.InitializeFrom(sourceProps);

			this.category				= sourceProps.category;
			
			this.customizerDescription	= sourceProps.customizerDescription;
			this.customizerCaption		= sourceProps.customizerCaption;
			this.toolTipText			= sourceProps.toolTipText;
			// The cached shortcut string is copied but shortcutStringValue and extraSharedProps
			// are not, so the clone's cache and extra slots start fresh.
			this.shortcutString			= sourceProps.shortcutString;

			this.mergeOrder				= sourceProps.mergeOrder;

			this.priority				= sourceProps.priority;
            
			this.allowMultipleInstances			= sourceProps.allowMultipleInstances;
			this.enabled						= sourceProps.enabled;
			this.spring							= sourceProps.spring;
			this.visible						= sourceProps.visible;
			this.isShortcutCustomized			= sourceProps.isShortcutCustomized;
			this.showInCustomizer				= sourceProps.showInCustomizer;

			this.customizedShortcut				= sourceProps.customizedShortcut;
			this.shortcut						= sourceProps.shortcut;

			this.mergeType						= sourceProps.mergeType;

			this.accessibleName = sourceProps.accessibleName;
			this.accessibleDescription = sourceProps.accessibleDescription;
			this.accessibleRole = sourceProps.accessibleRole;
		}

		#endregion

		#region InitializeShortcutString

		internal void InitializeShortcutString( string text )
		{
			this.shortcutString = text;
		}

		#endregion

		#region RemoveToolInstancesHelper

		// Removes the instances of the tool. When leaveOneInstance is true, the first
		// instance found is left behind.
		//
		internal void RemoveToolInstancesHelper( bool leaveOneInstance )
		{	
			// Nothing to remove while the tool is unattached or before ToolInstances has ever been
			// read, because the collection is created lazily.
			if ( null != this.rootTool && null != this.toolInstances )
			{
				// Works on a snapshot of the collection so that removing copies inside the second
				// loop does not disturb the iteration.
				object[] instances = toolInstances.All;

				int visibleIndex = 0;
				
				// First pass only touches submenus; it must finish before the removal loop so that
				// the removal works on fully populated menus.
				foreach ( object instance in instances )				
				{
					ToolBase inst = (ToolBase)instance;

					// Access the tools of a collapsed popup menu so that they are all
					// in the tool instances collection.
					//
					if ( null != inst.InstanceProps && inst.OwnerIsMenu && ! inst.OwningMenu.IsRootTool )
					{
						// The read of Count is done only for its side effect of filling the
						// submenu's tools, so that its copies of this tool are in the instances
						// collection before anything is removed; the value itself is unused.
						int dummy = inst.OwningMenu.Tools.Count;
					}
				}
				
				// Second pass does the removal: root-tool copies, copies with no owner and copies
				// inside a collapsed submenu are kept and not counted; every other copy is counted
				// in visibleIndex, and when leaveOneInstance is true the first counted copy
				// survives while later ones are removed.
				foreach ( object instance in instances )				
				{
					ToolBase inst = (ToolBase)instance;

					if ( ! inst.IsRootTool && ! inst.OwnerIsNull )
					{
						if ( null != inst.InstanceProps && inst.OwnerIsMenu && ! inst.OwningMenu.IsRootTool ) 
						{
							// keep tools of a collapsed menu
						} 
						else
						{
							// Example with leaveOneInstance true and three counted copies: the
							// copy at count 0 is kept, and the copies at counts 1 and 2 are
							// removed.
							if ( visibleIndex > 0 || ! leaveOneInstance )
							{
								// A copy on a root menu goes through Remove, while a copy on a
								// toolbar goes through RemoveHelper with false; a counted copy
								// that is neither is counted but left in place.
								if ( inst.OwnerIsMenu && inst.OwningMenu.IsRootTool )
								{
									inst.ParentCollection.Remove( inst );
								}
								else if ( inst.OwnerIsToolbar )
								{
									inst.ParentCollection.RemoveHelper( inst, false );
								}
							}
													 
							visibleIndex++;
						}
					}
				}
			}
		}

		#endregion // RemoveToolInstancesHelper

		#region ResetCustomizedShortcut

		internal void ResetCustomizedShortcut()
		{
			this.customizedShortcut = Shortcut.None;

			this.isShortcutCustomized = false;
		}

		#endregion

		#region SetExtraSharedProps

        internal void SetExtraSharedProps(
			object	extraSharedProps, 
			int		extraSharedPropsIndex, 
			int		totalExtraSharedProps)
		{
			if (this.extraSharedProps == null)
				this.extraSharedProps = new object[totalExtraSharedProps];

			// Add range check on index before checking the array contents
			//
			if (extraSharedPropsIndex < 0 || extraSharedPropsIndex > this.extraSharedProps.Length - 1 )
			{
				throw new System.ArgumentException(Shell.SR.GetString("LE_V2_Exception_48"));
			}

			this.extraSharedProps[extraSharedPropsIndex] = extraSharedProps;
		}
        
		#endregion

		#region ShouldSerialize

		/// <summary>
		/// Returns true of the tool has changed any of its properties from their default value
		/// </summary>
		/// <returns></returns>
		internal protected override bool ShouldSerialize()
		{
			return 
				base.ShouldSerialize() ||
				
				this.ShouldSerializeAccessibleDescription( ) ||
				this.ShouldSerializeAccessibleName( ) ||
				this.ShouldSerializeAccessibleRole( ) ||

				this.ShouldSerializeAllowMultipleInstances( ) ||
				this.ShouldSerializeCategory( ) ||
				this.ShouldSerializeCustomizerDescription( ) ||
				this.ShouldSerializeCustomizerCaption( ) ||
				this.ShouldSerializeEnabled( ) ||				
				this.ShouldSerializeMergeOrder( ) ||
				this.ShouldSerializeMergeType( ) ||
				this.ShouldSerializePriority( ) ||
				this.ShouldSerializeShortcut( ) ||
				this.ShouldSerializeShowInCustomizer( ) ||				
				this.ShouldSerializeSpring( ) ||
				this.ShouldSerializeToolTipText( ) ||
				this.ShouldSerializeVisible( );
		}

		#endregion // ShouldSerialize
        
		#endregion // Methods
        
		#region IToolsCollectionOwner implementation

		/// <summary>
		/// Duplicates are allowed because several copies of one tool share the same key; the
		/// collection is read-only to callers and the add and remove callbacks below deliberately
		/// do nothing.
		/// </summary>
		bool IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return true;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return true;
		}


		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				return null == this.rootTool ? null : this.rootTool.ToolbarsManager;
			}
		}


		object IToolsCollectionOwner.Object
		{
			get
			{
				return this;
			}
		}


		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		bool IToolsCollectionOwner.CanAddType( System.Type type, ToolsCollectionBase toolsCollection )
		{
			// Only subclasses of ToolBase are accepted; ToolBase itself is rejected because
			// IsSubclassOf excludes the type itself.
			return type.IsSubclassOf( typeof( ToolBase ) );
		}

		#endregion // IToolsCollectionOwner implementation
    }

    #endregion //SharedProps Class
}
