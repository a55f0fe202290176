namespace Infragistics.Win.UltraWinToolbars
{
	using System;
    using System.Runtime.Serialization;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Security.Permissions;

    using Infragistics.Win;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    
/// <summary>
/// Per-instance properties that are specific to the individual tool.
/// </summary>
[ Serializable ]
[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
public sealed partial class InstanceProps : ToolPropsBase, ISerializable
{
    private ToolBase    tool        = null;

	private bool        recentlyUsed    = true;
    private bool        isFirstInGroup  = false;
    private DefaultableBoolean   visible         = DefaultableBoolean.Default;
    private DefaultableBoolean   spring          = DefaultableBoolean.Default;

	#region Constructors

	internal InstanceProps( ToolBase tool )
	{
		this.tool = tool;
	}

	#endregion Constructors

	#region Serialization/Deserialization

    /// <summary>
    /// Deserialization constructor. The base constructor reads the shared entries first, then this
    /// one restores the four per-instance values. Entries with other names are ignored.
    /// </summary>
    private InstanceProps( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		: base( info, context )
	{
		// set defaults
		this.tool = null;
		// Defaults are set before the loop. A property left at its default is never written by
		// GetObjectData, so a missing entry must come back as this default.
		this.recentlyUsed = true;
		this.isFirstInGroup = false;
		this.visible = DefaultableBoolean.Default;
		this.spring = DefaultableBoolean.Default;

		// Entries are matched by name and not by position, so the order they were written in does
		// not matter.
		foreach ( SerializationEntry entry in info )
		{
			switch ( entry.Name )
			{
				case "IsFirstInGroup":
					this.isFirstInGroup = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isFirstInGroup );
					break;
				case "RecentlyUsed":
					this.recentlyUsed = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.recentlyUsed );
					break;
				case "Spring":
					this.spring = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.spring );
					break;
				case "Visible":
					this.visible = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.visible );
					break;
			}
		}
	}

    /// <summary>
    /// Only values that differ from their defaults are written, so the stream stays small. The
    /// deserialization constructor supplies the defaults again on load.
    /// </summary>
    void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
	{
        // The base writes the caption, widths, display style, appearances and tag into the same
        // info. Its entry names must not clash with the four names used here.
        base.GetObjectData( info, context );

		if ( this.ShouldSerializeIsFirstInGroup() )
			Utils.SerializeProperty( info, "IsFirstInGroup", this.isFirstInGroup );

		if ( this.ShouldSerializeRecentlyUsed() )
			Utils.SerializeProperty( info, "RecentlyUsed", this.recentlyUsed );

		if ( this.ShouldSerializeSpring() )
			Utils.SerializeProperty( info, "Spring", this.spring );

		if ( this.ShouldSerializeVisible() )
			Utils.SerializeProperty( info, "Visible", this.visible );
    }

	// Reinitialize the tool reference after the instance props
	// have been deserialized.
	//
	protected internal override void Initialize( ToolBase tool )
	{
		// The deserialization constructor leaves tool null, so until this runs the width getters
		// do not defer to the tool. The field is set before the base call so that Tool is already
		// valid while the base reinitializes the appearances.
		this.tool = tool;
		base.Initialize( tool );
	}

	#endregion Serialization/Deserialization
	
	#region Public Properties

	/// <summary>
	/// Returns or sets whether a button should be the first one in its group.
	/// </summary>
	[ LocalizedDescription("LD_InstanceProps_P_IsFirstInGroup") ]
	[ LocalizedCategory("LC_Behavior") ] 
	public bool IsFirstInGroup
	{
		get { return this.isFirstInGroup; }
		set
		{
			// Only a real change checks modifiability and raises a notice. Assigning the same
			// value never throws and never notifies.
			if ( value != this.isFirstInGroup )
			{
				this.VerifyCanBeModified();
				this.isFirstInGroup = value;
				this.NotifyPropChange( PropertyIds.IsFirstInGroup );
			}
		}
	}

	/// <summary>
	/// Returns true when IsFirstInGroup differs from its default, false.
	/// </summary>
	protected bool ShouldSerializeIsFirstInGroup()
	{
		return this.IsFirstInGroup;
	}

	/// <summary>
	/// Resets IsFirstInGroup to its default value.
	/// </summary>
	/// <seealso cref="IsFirstInGroup"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetIsFirstInGroup()
	{
		this.IsFirstInGroup = false;
	}

	/// <summary>
	/// Returns or sets whether this tool will be seen as a recently used one by ultraToolbar.  
	/// </summary>
	/// <value>
	/// Returns or sets whether this tool will be seen as a recently used one by ultraToolbar.  
	/// </value>
	[ LocalizedDescription("LD_InstanceProps_P_RecentlyUsed") ]
	[ LocalizedCategory("LC_Appearance") ] 
	public bool RecentlyUsed
	{
		get { return this.recentlyUsed; }
		set
		{
			// Default is true, so a tool counts as recently used until it is cleared. Only false
			// is persisted.
			if ( value != this.recentlyUsed )
			{
				this.VerifyCanBeModified();
				this.recentlyUsed = value;
				this.NotifyPropChange( PropertyIds.RecentlyUsed );
			}
		}
	}

	/// <summary>
	/// Returns True if the value is other than the default value.
	/// </summary>
	[ EditorBrowsable(EditorBrowsableState.Never) ]
	public bool ShouldSerializeRecentlyUsed()
	{
		bool defaultVal = true;
		return this.recentlyUsed != defaultVal;
	}

	/// <summary>
	/// Resets the RecentlyUsed property to its default value.
	/// </summary>
	/// <seealso cref="ShouldSerializeRecentlyUsed"/>
	/// <seealso cref="RecentlyUsed"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetRecentlyUsed()
	{
		this.RecentlyUsed = true;
	}

	/// <summary>
	/// Returns or sets whether the tool is sized to take up free space. 
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>Spring</b> returns or sets whether the tool should be sized to take up
	/// any free space so that it moves any following tools to the right of the toolbar. 
	/// </p>
	/// </remarks>
	[ LocalizedDescription("LD_InstanceProps_P_Spring") ]
	[ LocalizedCategory("LC_Behavior") ] 
	public DefaultableBoolean Spring
	{
		get { return this.spring; }
		set
		{
			if ( value != this.spring )
			{
				this.VerifyCanBeModified();

				// The enum check comes after VerifyCanBeModified. On a locked tool an invalid
				// value therefore fails that check first.
				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_9") );

				this.spring = value;
				this.NotifyPropChange( PropertyIds.Spring );
			}
		}
	}

	/// <summary>
	/// Determines whether the <see cref="Spring"/> property needs to be serialized.
	/// </summary>
	/// <seealso cref="Spring"/>
	[ EditorBrowsable(EditorBrowsableState.Never) ]
	public bool ShouldSerializeSpring()
	{
		return this.spring != DefaultableBoolean.Default;
	}

	/// <summary>
	/// Resets the <see cref="Spring"/> property to its default value.
	/// </summary>
	/// <seealso cref="Spring"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetSpring()
	{
		this.Spring = DefaultableBoolean.Default;
	}

	#endregion Public Properties

	#region Private Properties

    /// <summary>
    /// Returns the tool object that this object is associated with.
    /// </summary>
    [ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
    protected internal override ToolBase Tool
    {
        get
        {
            return this.tool;
        }
    }

	/// <summary>
	/// Returns or sets whether the tool is visible.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>Visible</b> returns or sets whether the tool is displayed.
	/// </p>
	/// </remarks>
	[ LocalizedDescription("LD_InstanceProps_P_Visible") ]
	[ LocalizedCategory("LC_Appearance") ] 
	public DefaultableBoolean Visible
	{
		get{ return this.visible; }
		set
		{
			if ( value != this.visible )
			{
				this.VerifyCanBeModified();

				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_10") );

				this.visible = value;
				this.NotifyPropChange( PropertyIds.Visible );
			}
		}
	}

	/// <summary>
	/// Determines whether the <see cref="Visible"/> property needs to be serialized.
	/// </summary>
	/// <seealso cref="Visible"/>
	[ EditorBrowsable(EditorBrowsableState.Never) ]
	public bool ShouldSerializeVisible()
	{
		return this.visible != DefaultableBoolean.Default;
	}

	/// <summary>
	/// Resets the <see cref="Visible"/> property to its default value.
	/// </summary>
	/// <seealso cref="Visible"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetVisible()
	{
		this.Visible = DefaultableBoolean.Default;
	}

	/// <summary>
	/// Returns null when no tool is attached, for example just after deserialization and before
	/// Initialize.
	/// </summary>
	protected internal override UltraToolbarsManager ToolbarsManager
	{
		get
		{
			return null != this.tool ? this.tool.ToolbarsManager : null;
		}
	}

	#endregion Private Properties

	#region Methods
	
	/// <summary>
	/// Resets all properties to their default values.
	/// </summary>
	public override void Reset( )
	{
		// Do the base class' reset first
		//
		base.Reset( );

		// These run after base.Reset. Each goes through its setter, so only properties that
		// actually change raise a notice.
		this.ResetIsFirstInGroup( );
		this.ResetRecentlyUsed( );
		this.ResetSpring( );
		this.ResetVisible( );
	}

	/// <summary>
	/// The copy is bound to owningTool and not to this instance's tool. Values are copied without
	/// going through the setters, so no change notices are raised.
	/// </summary>
	internal InstanceProps Clone( ToolBase owningTool )
	{
		InstanceProps newIP = new InstanceProps( owningTool );
		newIP.InitializeFrom( this );	
		return newIP;
	}

	#endregion Methods

	#region Private Methods
	
	internal void InitializeFrom( InstanceProps sourceProps )
	{
		// Initial the base class first
		//
		base.InitializeFrom( sourceProps );

		// Fields are assigned directly, which skips VerifyCanBeModified, the enum checks and the
		// notifications.
		this.isFirstInGroup = sourceProps.isFirstInGroup;
		this.recentlyUsed = sourceProps.RecentlyUsed;
		this.spring = sourceProps.Spring;
		this.visible = sourceProps.Visible;
	}

	#endregion Private Methods

	#region Internal Methods

	// Adds to, rather than overwriting, the base class' ShouldSerialize
	// implementation.
	//
	protected internal override bool ShouldSerialize()
	{
		// The result is true if any base or per-instance value is non-default. It is false only
		// when everything is at its default.
		return base.ShouldSerialize() ||
			this.ShouldSerializeIsFirstInGroup() || 
			this.ShouldSerializeRecentlyUsed() || 
			this.ShouldSerializeSpring() || 
			this.ShouldSerializeVisible() ;
	}

	#endregion Internal Methods
}
}
