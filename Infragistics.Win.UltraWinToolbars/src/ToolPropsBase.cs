namespace Infragistics.Win.UltraWinToolbars
{
	using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Security.Permissions;
    using System.Runtime.Serialization;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Shared.Serialization;
    
/// <summary>
/// Abstract base class for tool property classes.
/// </summary>
public abstract class ToolPropsBase : SubObjectBase
{
	#region Constructor/Desctructor

	internal ToolPropsBase(  )
	{
	}

    /// <summary>
    /// Constructor used for deserialization
    /// </summary>
    /// <param name="info">SerializationInfo object</param>
    /// <param name="context">StreamingContext object</param>
    protected ToolPropsBase( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
	{
		// Fields not found in info keep their initializer values: width values -1, an empty
		// caption, Default style and no appearances.
		foreach ( SerializationEntry entry in info )
		{
			switch ( entry.Name )
			{
				case "AppearancesSmall":
					this.appearancesSmall = (ToolAppearances)Utils.DeserializeProperty(entry, typeof(ToolAppearances), this.appearancesSmall );
					break;
				case "AppearancesLarge":
					this.appearancesLarge = (ToolAppearances)Utils.DeserializeProperty(entry, typeof(ToolAppearances), this.appearancesLarge );
					break;
				case "Caption":
					this.caption = (string)Utils.DeserializeProperty(entry, typeof(string), this.caption );
					break;
				case "DisplayStyle":
					this.displayStyle = (ToolDisplayStyle)Utils.DeserializeProperty(entry, typeof(ToolDisplayStyle), this.displayStyle );
					break;
				case "MaxWidth":
					this.maxWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.maxWidth );
					break;
				case "MinWidth":
					this.minWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.minWidth );
					break;
				case "Tag":
					this.DeserializeTag( entry );
					break;
				case "Width":
					// The width is read straight into the field. The tool is not known yet, so the
					// setter's check on ShouldSerializeWidthProperties cannot apply here.
					this.width = (int)Utils.DeserializeProperty(entry, typeof(int), this.width );;
					break;
			}
		}
	}

    /// <summary>
    /// Serialization method 
    /// </summary>
    /// <param name="info">SerializationInfo object</param>
    /// <param name="context">StreamingContext object</param>
    protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
	{
		if ( this.ShouldSerializeAppearancesSmall() )
			Utils.SerializeProperty( info, "AppearancesSmall", this.appearancesSmall );

		if ( this.ShouldSerializeAppearancesLarge() )
			Utils.SerializeProperty( info, "AppearancesLarge", this.appearancesLarge );

		if ( this.ShouldSerializeCaption() )
			Utils.SerializeProperty( info, "Caption", this.caption );

		if ( this.ShouldSerializeDisplayStyle() )
			Utils.SerializeProperty( info, "DisplayStyle", this.displayStyle );
		
		if ( this.ShouldSerializeMaxWidth())
			Utils.SerializeProperty( info, "MaxWidth", this.maxWidth );

		if ( this.ShouldSerializeMinWidth() )
			Utils.SerializeProperty( info, "MinWidth", this.minWidth );

		if ( this.ShouldSerializeWidth() )
			Utils.SerializeProperty( info, "Width", this.width );

		// Call base classe' implementation to serialize the Tag
		this.SerializeTag( info );
    }
	
	/// <summary>
	/// Handles the SubObject's PropChanged event.
	/// </summary>
	/// <param name="propChange"></param>
	protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
	{
		// Only changes coming from this object's own two appearance collections are forwarded. Any
		// other source is ignored.
		if ( this.appearancesSmall == propChange.Source )
		{
			this.NotifyPropChange( PropertyIds.AppearancesSmall, propChange );

			return;
		}

		if ( this.appearancesLarge == propChange.Source )
		{
			this.NotifyPropChange( PropertyIds.AppearancesLarge, propChange );

			return;
		}
	}

	/// <summary>
	/// Merges the appearance chosen by three choices: phase (Tool, HotTrack, Pressed), location
	/// (menu takes priority over toolbar, otherwise the general one) and image size. Only one
	/// appearance is merged per call. Nothing is merged if that collection was never created or
	/// that slot is unset, so no lazy objects get created here.
	/// </summary>
	internal void MergeAppearance( ToolBase.AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
		bool largeImages, bool onMenu, bool onToolbar )
	{
		switch ( phase )
		{
			case ToolBase.AppearanceResolutionPhase.Tool:
				if ( onMenu )
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasAppearanceOnMenu )
							this.appearancesLarge.AppearanceOnMenu.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasAppearanceOnMenu )
							this.AppearancesSmall.AppearanceOnMenu.MergeData( ref appearance, ref requestedProps );
					}
				}
				else if ( onToolbar )
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasAppearanceOnToolbar )
							this.appearancesLarge.AppearanceOnToolbar.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasAppearanceOnToolbar )
							this.AppearancesSmall.AppearanceOnToolbar.MergeData( ref appearance, ref requestedProps );
					}
				}
				else
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasAppearance )
							this.appearancesLarge.Appearance.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasAppearance )
							this.appearancesSmall.Appearance.MergeData( ref appearance, ref requestedProps );
					}
				}
				break;
			case ToolBase.AppearanceResolutionPhase.HotTrack:
				if ( onMenu )
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasHotTrackAppearanceOnMenu )
							this.appearancesLarge.HotTrackAppearanceOnMenu.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasHotTrackAppearanceOnMenu )
							this.AppearancesSmall.HotTrackAppearanceOnMenu.MergeData( ref appearance, ref requestedProps );
					}
				}
				else if ( onToolbar )
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasHotTrackAppearanceOnToolbar )
							this.appearancesLarge.HotTrackAppearanceOnToolbar.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasHotTrackAppearanceOnToolbar )
							this.AppearancesSmall.HotTrackAppearanceOnToolbar.MergeData( ref appearance, ref requestedProps );
					}
				}
				else
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasHotTrackAppearance )
							this.appearancesLarge.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasHotTrackAppearance )
							this.appearancesSmall.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					}
				}
				break;
			case ToolBase.AppearanceResolutionPhase.Pressed:
				if ( onMenu )
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasPressedAppearanceOnMenu )
							this.appearancesLarge.PressedAppearanceOnMenu.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasPressedAppearanceOnMenu )
							this.AppearancesSmall.PressedAppearanceOnMenu.MergeData( ref appearance, ref requestedProps );
					}
				}
				else if ( onToolbar )
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasPressedAppearanceOnToolbar )
							this.appearancesLarge.PressedAppearanceOnToolbar.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasPressedAppearanceOnToolbar )
							this.AppearancesSmall.PressedAppearanceOnToolbar.MergeData( ref appearance, ref requestedProps );
					}
				}
				else
				{
					if ( largeImages )
					{
						if ( this.HasAppearancesLarge && this.AppearancesLarge.HasPressedAppearance )
							this.appearancesLarge.PressedAppearance.MergeData( ref appearance, ref requestedProps );
					}
					else
					{
						if ( this.HasAppearancesSmall && this.AppearancesSmall.HasPressedAppearance )
							this.appearancesSmall.PressedAppearance.MergeData( ref appearance, ref requestedProps );
					}
				}
				break;
		}
	}

	/// <summary>
	/// Returns the string description of the object.
	/// </summary>
	/// <returns>Returns the string description of the object</returns>
	public override string ToString()
	{
		// Returns an empty string, so property grids show no summary text for this expandable
		// object.
		return String.Empty;
	}

	#endregion Constructor/Desctructor

	#region Abstract Properties

	/// <summary>
	/// Returns the tool object that this object is associated with.
	/// </summary>
	protected internal abstract ToolBase Tool
	{
		get;
	}

	/// <summary>
	/// Returns the toolbars manager that this object is associated with.
	/// </summary>
	protected internal abstract UltraToolbarsManager ToolbarsManager
	{
		get;
	}

	#endregion Abstract Properties

	#region Variables (cached properties)

	private ToolAppearances			appearancesSmall	= null;
	private ToolAppearances			appearancesLarge	= null;
	private ToolDisplayStyle		displayStyle		= ToolDisplayStyle.Default;
	/// <summary>
	/// -1 means unset for all three widths. Serialization and reset treat -1 as the default.
	/// </summary>
	private int						width				= -1;
	private int						minWidth			= -1;
	private int						maxWidth			= -1;
	private string					caption				= String.Empty;

	#endregion Variables (cached properties)
	
	#region Public Properties

	/// <summary>
	/// When a separate appearance is set for small tool images, <b>AppearancesSmall</b> property is used to control 
	/// the attributes that are used when ToolbarsManager.<see cref="UltraToolbarsManager.SeparateSmallImageAndLargeImage"/> property is set to <b>true</b>.
	/// <see cref="UltraToolbarsManager.SeparateSmallImageAndLargeImage"/>
	/// </summary>
	[ LocalizedDescription("LD_ToolPropsBase_P_AppearancesSmall") ]
	[ LocalizedCategory("LC_Appearance") ]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content) ]
	public ToolAppearances AppearancesSmall
	{
		get
		{
			// Created lazily on first access and hooked to the change handler. Reading this
			// property therefore creates the object, while HasAppearancesSmall does not.
			if ( null == this.appearancesSmall )
			{
				this.appearancesSmall = new ToolAppearances( this );
				this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return this.appearancesSmall;	
		}
	}

	/// <summary>
	/// Returns true if the appearances are not the default appearances. (Read-only)
	/// </summary>
	[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
	public bool HasAppearancesSmall
	{
		get
		{
			return null != this.appearancesSmall;
		}
	}

	/// <summary>
	/// Determines if the appearances object needs to be persisted.
	/// </summary>
	protected bool ShouldSerializeAppearancesSmall()
	{
		// A collection that was created but still holds only defaults is not persisted.
		return null != this.appearancesSmall && this.appearancesSmall.ShouldSerialize();	
	}

	/// <summary>
	/// Resets the AppearancesSmall back to its default visibility.
	/// </summary>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetAppearancesSmall()
	{
		// Never creates the collection. A notice is raised only if one already exists.
		if ( null != this.appearancesSmall )
		{
			this.appearancesSmall.Reset();
			this.NotifyPropChange( PropertyIds.AppearancesSmall );
		}
	}

	/// <summary>
	/// When a separate appearance is set for Large tool images, <b>AppearancesLarge</b> property is used to control 
	/// the attributes that are used when ToolbarsManager.<see cref="UltraToolbarsManager.SeparateSmallImageAndLargeImage"/> property is set to <b>true</b>.
	/// <see cref="UltraToolbarsManager.SeparateSmallImageAndLargeImage"/>
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
	[ LocalizedDescription("LD_ToolPropsBase_P_AppearancesLarge") ]
	[ LocalizedCategory("LC_Appearance") ]
	public ToolAppearances AppearancesLarge
	{
		get
		{
			if ( null == this.appearancesLarge )
			{
				this.appearancesLarge = new ToolAppearances( this );
				this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return this.appearancesLarge;	
		}
	}

	/// <summary>
	/// Returns true if the appearances are not the default appearances. (Read-only)
	/// </summary>
	[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
	public bool HasAppearancesLarge
	{
		get
		{
			return null != this.appearancesLarge;
		}
	}

	/// <summary>
	/// Determines if the appearances object needs to be persisted.
	/// </summary>
	protected bool ShouldSerializeAppearancesLarge()
	{
		return null != this.appearancesLarge && this.appearancesLarge.ShouldSerialize();	
	}

	/// <summary>
	/// Resets the Large back to its default visibility.
	/// </summary>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetAppearancesLarge()
	{
		if ( null != this.appearancesLarge )
		{
			this.appearancesLarge.Reset();
			this.NotifyPropChange( PropertyIds.AppearancesLarge );
		}
	}

	/// <summary>
	/// Returns or sets the text that is displayed in the button. May be different from that specified in the Key property.   
	/// </summary>
	[ LocalizedCategory("LC_Data") ]
	[ Localizable(true) ]
	[ LocalizedDescription("LD_ToolPropsBase_P_Caption") ]
	public string Caption 
	{
		get
		{
			return this.caption;
		}
		set
		{
			if ( this.caption != value )
			{
				this.VerifyCanBeModified();
				this.caption = value;
				this.NotifyPropChange( PropertyIds.Caption );
			}
		}
	}

	/// <summary>
	/// Determines whether the <see cref="Caption"/> property needs to be serialized.
	/// </summary>
	/// <seealso cref="Caption"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	protected internal  bool ShouldSerializeCaption( )
	{        
		return this.caption != String.Empty;
	} 

	/// <summary>
	/// Resets the <see cref="Caption"/> property to its default value.
	/// </summary>
	/// <seealso cref="Caption"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetCaption( )
	{
		this.Caption = String.Empty;
	}

	/// <summary>
	/// Returns or sets whether the tool is displayed normally, always as a submenu and text-only
	/// in the toolbar, or with a dropdown. 
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>DisplayStyle</b> is a tool-specific setting that controls whether
	/// the tool is displayed normally, always as a submenu and text-only
	/// in the toolbar, or with a dropdown. <b>TextAndDropdown</b> shows the tool's caption
	/// along with a dropdown to the right of the tool. Some tools display
	/// this automatically because it's more appropriate for their function. In many
	/// cases, you can use this property to specify one style or another.
	/// </p>
	/// </remarks>
	[ LocalizedDescription("LD_ToolPropsBase_P_DisplayStyle") ]
	[ LocalizedCategory("LC_Appearance") ]
	public ToolDisplayStyle DisplayStyle
	{
		get { return this.displayStyle; }
		set 
		{
			if ( value != this.displayStyle )
			{
				this.VerifyCanBeModified();

				if ( !Enum.IsDefined( typeof( ToolDisplayStyle ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_45") );

				this.displayStyle = value;
				this.NotifyPropChange( PropertyIds.DisplayStyle );
			}
		}
	}

	/// <summary>
	/// Determines whether the <see cref="DisplayStyle"/> property needs to be serialized.
	/// </summary>
	/// <seealso cref="DisplayStyle"/>
	protected internal  bool ShouldSerializeDisplayStyle()
	{
		return this.displayStyle != ToolDisplayStyle.Default;
	}

	/// <summary>
	/// Resets the <see cref="DisplayStyle"/> property to its default value.
	/// </summary>
	/// <seealso cref="DisplayStyle"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetDisplayStyle()
	{
		this.DisplayStyle = ToolDisplayStyle.Default;
	}

	/// <summary>
	/// Returns or sets the maximum width of the tool. <b>WidthResolved</b>, <see cref="ToolBase.WidthResolved"/>,
	/// property is the resolved value of the Width property.
	/// </summary>
	[ LocalizedCategory("LC_Appearance") ]
	[ LocalizedDescription("LD_ToolPropsBase_P_MaxWidth") ]
	public int MaxWidth
	{
		get
		{
			// When the tool does not keep its own width settings, all three width getters return
			// WidthResolved in place of the stored value. The setters throw in that case.
			if ( null != this.Tool && !this.Tool.ShouldSerializeWidthProperties )
				return this.Tool.WidthResolved;

			return this.maxWidth;
		}
		set
		{
			if ( null != this.Tool && !this.Tool.ShouldSerializeWidthProperties )
				throw new InvalidOperationException( SR.GetString("LER_Exception_7", this.Tool.GetType( ).ToString( ) ) );

			if ( this.maxWidth != value )
			{
				this.VerifyCanBeModified();
				this.maxWidth = value;
				this.NotifyPropChange( PropertyIds.MaxWidth );
			}
		}
	} 

	/// <summary>
	/// Determines whether the <see cref="MaxWidth"/> property needs to be serialized.
	/// </summary>
	/// <seealso cref="MaxWidth"/>
	protected internal  bool ShouldSerializeMaxWidth()
	{
		// Unlike ShouldSerializeWidth, this dereferences Tool with no null check, so it needs an
		// attached tool. ShouldSerializeMinWidth and the three Reset width methods share this
		// requirement.
		return this.Tool.ShouldSerializeWidthProperties && -1 != this.maxWidth;
	}

	/// <summary>
	/// Resets the <see cref="MaxWidth"/> property to its default value.
	/// </summary>
	/// <seealso cref="MaxWidth"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetMaxWidth()
	{
		if ( this.Tool.ShouldSerializeWidthProperties )
			this.MaxWidth = -1;
	}

	/// <summary>
	/// Returns or sets the minimum width of the tool.  <b>WidthResolved</b>, <see cref="ToolBase.WidthResolved"/> 
	/// property, is the resolved value of the <b>WidthResolved</b> property.
	/// </summary>
	/// <value>Returns or sets the minimum width of the tool.  <b>MinWidthResolved</b>, <see cref="ToolBase.WidthResolved"/> 
	/// property, is the resolved value of the <b>WidthResolved</b> property.</value>
	[ LocalizedDescription("LD_ToolPropsBase_P_MinWidth") ]
	[ LocalizedCategory("LC_Appearance") ]
	public int MinWidth
	{
		get
		{
			if ( null != this.Tool && !this.Tool.ShouldSerializeWidthProperties )
				return this.Tool.WidthResolved;

			return this.minWidth;
		}
		set
		{
			if ( null != this.Tool && !this.Tool.ShouldSerializeWidthProperties )
				throw new InvalidOperationException( SR.GetString("LER_Exception_8", this.Tool.GetType( ).ToString( ) ) );

			if ( this.minWidth != value )
			{
				this.VerifyCanBeModified();
				this.minWidth = value;
				this.NotifyPropChange( PropertyIds.MinWidth );
			}
		}
	}

	/// <summary>
	/// Determines whether the <see cref="MinWidth"/> property needs to be serialized.
	/// </summary>
	/// <seealso cref="MinWidth"/>
	protected internal  bool ShouldSerializeMinWidth()
	{
		return this.Tool.ShouldSerializeWidthProperties && -1 != this.minWidth;
	}

	/// <summary>
	/// Resets the <see cref="MinWidth"/> property to its default value.
	/// </summary>
	/// <seealso cref="MinWidth"/>
	[ EditorBrowsable(EditorBrowsableState.Advanced) ]
	public void ResetMinWidth()
	{
		if ( this.Tool.ShouldSerializeWidthProperties )
			this.MinWidth = -1;
	}

	/// <summary>
	/// Returns or sets the width of the tool. <b>WidthResolved</b> property, <see cref="ToolBase.WidthResolved"/> property, 
	/// is the resolved value of the <b>WidthResolved</b> property.
	/// </summary>
	/// <value>Returns or sets the width of the tool. <b>WidthResolved</b> property, <see cref="ToolBase.WidthResolved"/> property, 
	/// is the resolved value of the <b>WidthResolved</b> property.</value>
	[ LocalizedDescription("LD_ToolPropsBase_P_Width") ]
	[ LocalizedCategory("LC_Appearance") ]
	public int Width
	{
		get
		{
			if ( null != this.Tool && !this.Tool.ShouldSerializeWidthProperties )
				return this.Tool.WidthResolved;

			return this.width;
		}
		set
		{
			if ( null != this.Tool && !this.Tool.ShouldSerializeWidthProperties )
				throw new InvalidOperationException( SR.GetString("LER_Exception_9", this.Tool.GetType( ).ToString( ) ) );

			if ( this.width != value )
			{
				this.VerifyCanBeModified();
				this.width = value;
				this.NotifyPropChange( PropertyIds.Width );
			}
		}
	}

	/// <summary>
	/// Determines whether the <see cref="Width"/> property needs to be serialized.
	/// </summary>
	/// <seealso cref="Width"/>
	protected internal  bool ShouldSerializeWidth()
	{
		// Any negative width counts as unset, while MaxWidth and MinWidth only treat exactly -1 as
		// unset.
		return null != this.Tool && this.Tool.ShouldSerializeWidthProperties && this.width >= 0;
	}

	/// <summary>
	/// Resets the <see cref="Width"/> property to its default value.
	/// </summary>
	/// <seealso cref="Width"/>
	[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
	public void ResetWidth()
	{
		if ( this.Tool.ShouldSerializeWidthProperties )
			this.Width = -1;
	}

	#endregion Public Properties

	#region Public Methods

	/// <summary>
	/// Resets all cacheable properties to their default settings.
	/// </summary>
	public virtual void Reset()
	{
		// Each reset goes through the public setter or the reset logic, so notices are raised only
		// for values that change. The width resets are skipped when the tool does not persist
		// width properties.
		this.ResetAppearancesSmall();
		this.ResetAppearancesLarge();
		this.ResetCaption();
		this.ResetDisplayStyle();
		this.ResetMaxWidth();
		this.ResetMinWidth();
		this.ResetTag();
		this.ResetWidth();
	}

	#endregion Public Methods
	
	#region Internal Methods

	/// <summary>
	/// Determines whether the properties need to be serialized.
	/// </summary>
	protected internal  virtual bool ShouldSerialize( )
	{
		return 
			this.ShouldSerializeAppearancesSmall( ) || 
			this.ShouldSerializeAppearancesLarge() ||
			this.ShouldSerializeCaption() ||
			this.ShouldSerializeDisplayStyle( ) || 
			this.ShouldSerializeMaxWidth( ) || 
			this.ShouldSerializeMinWidth( ) ||
			this.ShouldSerializeTag( ) ||
			this.ShouldSerializeWidth( );
	}

	/// <summary>
	/// Called when a reference to the parent of this object needs to be reset
	/// </summary>
	protected internal virtual void Initialize(ToolBase tool)
	{
		// Reattaches the owner of collections restored by deserialization. Collections that were
		// never created are skipped.
		if ( null != this.appearancesSmall )
		{
			this.appearancesSmall.Initialize( this );
			this.appearancesSmall.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
		
		if ( null != this.appearancesLarge )
		{
			this.appearancesLarge.Initialize( this );
			this.appearancesLarge.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
	}
	
	internal void InitializeFrom( ToolPropsBase sourceProps )
	{
		// The target collection is created only when the source has one. An existing target
		// collection is not cleared when the source has none.
		if ( sourceProps.HasAppearancesSmall )
			this.AppearancesSmall.InitializeFrom( sourceProps.AppearancesSmall );
		if ( sourceProps.HasAppearancesLarge )
			this.AppearancesLarge.InitializeFrom( sourceProps.AppearancesLarge );

		this.displayStyle = sourceProps.DisplayStyle;

		// Widths are copied only when the source keeps its own width settings. Otherwise the
		// getters would return the resolved width and not the stored one, and the target keeps its
		// current widths.
		if ( null == sourceProps.Tool || sourceProps.Tool.ShouldSerializeWidthProperties )
		{
			this.maxWidth = sourceProps.MaxWidth;
			this.minWidth = sourceProps.MinWidth;
			this.width = sourceProps.Width;
		}

		this.caption = sourceProps.Caption;
	}

	internal void VerifyCanBeModified( )
	{
		// With no tool attached, modification is always allowed.
		Tool?.VerifyCanBeModified();
	}
	#endregion Internal Methods
}
}
