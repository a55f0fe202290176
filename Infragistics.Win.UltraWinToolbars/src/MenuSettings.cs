#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;


#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region MenuSettings Class

	/// <summary>
	/// A class that contains settings which can apply to popup menus. These settings will apply if they have not been
	/// specified at the <see cref="UltraToolbarsManager.Settings"/> property.
	/// </summary>
	[ TypeConverter( typeof( ExpandableObjectConverter ) ),
	Serializable() ]
	public class MenuSettings : SettingsBase, ISerializable
	{
		/// <summary>
		/// Initializes a new instance of the MenuSettings class
		/// </summary>
		/// <param name="owner">The owner of the settings object</param>
		internal MenuSettings( object owner ) : base( owner )
		{
		}

		/// <summary>
		/// This protected constructor is required for serialization
		/// </summary>
		/// <param name="info">The SerializationInfo object containing the property values</param>
		/// <param name="context">The StreamingContext object</param>
		protected MenuSettings( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Loop over the serialization entries
			//
			foreach( SerializationEntry entry in info )
			{
				// Entry names must match the ones written in GetObjectData; any other name is
				// ignored here. A property with no entry keeps its field initializer, which is its
				// unset value.
				switch ( entry.Name )
				{
					case "IconAreaAppearance":
						this.iconAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.iconAreaAppearanceHolder );
						break;
					case "IconAreaExpandedAppearance":
						this.iconAreaExpandedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.iconAreaExpandedAppearanceHolder );
						break;
					case "IsSideStripVisible":
						this.isSideStripVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.isSideStripVisible );
						break;
					case "PopupStyle":
						this.popupStyle = (PopupStyle)Utils.DeserializeProperty( entry, typeof( PopupStyle ), this.popupStyle );
						break;
					case "SideStripAppearance":
						this.sideStripAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.sideStripAppearanceHolder );
						break;
					case "SideStripImagePadding":
						this.sideStripImagePadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sideStripImagePadding );
						break;
					case "SideStripText":
						this.sideStripText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.sideStripText );
						break;
					case "SideStripWidth":
						this.sideStripWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sideStripWidth );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		/// <summary>
		/// This method is required for serialization
		/// </summary>
		/// <param name="info">The SerializationInfo object containing the property values</param>
		/// <param name="context">The StreamingContext object</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Base data is written first. After that, only properties that differ from their unset
			// value are added, so a restored object gets the initializer default for anything left
			// out.
			base.GetObjectData( info, context );

			// Serialize each property on this object if they are set to a non-default value
			//
			if ( this.ShouldSerializeIconAreaAppearance() ) 
				Utils.SerializeProperty( info, "IconAreaAppearance", this.iconAreaAppearanceHolder );

			if ( this.ShouldSerializeIconAreaExpandedAppearance() ) 
				Utils.SerializeProperty( info, "IconAreaExpandedAppearance", this.iconAreaExpandedAppearanceHolder );

			if ( this.ShouldSerializeIsSideStripVisible() ) 
				Utils.SerializeProperty( info, "IsSideStripVisible", this.isSideStripVisible );

			if ( this.ShouldSerializePopupStyle() ) 
				Utils.SerializeProperty( info, "PopupStyle", this.popupStyle );

			if ( this.ShouldSerializeSideStripAppearance() ) 
				Utils.SerializeProperty( info, "SideStripAppearance", this.sideStripAppearanceHolder );

			if ( this.ShouldSerializeSideStripImagePadding() ) 
				Utils.SerializeProperty( info, "SideStripImagePadding", this.sideStripImagePadding );

			// Text is written only when it is non-empty, so an empty string comes back as null
			// after a round trip. Both count as unset wherever they are tested.
			if ( this.ShouldSerializeSideStripText() ) 
				Utils.SerializeProperty( info, "SideStripText", this.sideStripText );

			if ( this.ShouldSerializeSideStripWidth() ) 
				Utils.SerializeProperty( info, "SideStripWidth", this.sideStripWidth );
		}

		#region IconAreaAppearance

		/// <summary>
		/// Returns or sets the appearance to be applied to the area behind the icons of the popup menu
		/// </summary>
		/// <remarks>
		/// <p class="body">When one or more tools in the popup menu has an image specified, the popup menu will display an icon area on the leftside of the 
		/// tool. This property applies only if the <see cref="PopupMenuTool.DisplayStyle"/> is set to 'Menu'</p>
		/// <p class="note"><b>Note:</b>The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_MenuSettings_P_IconAreaAppearance"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase IconAreaAppearance
		{
			// Reading this creates the holder if it is missing, so use HasIconAreaAppearance to
			// test for a value without creating one.
			get 
			{
				if ( this.iconAreaAppearanceHolder == null )
				{
					this.iconAreaAppearanceHolder = new AppearanceHolder( );
					this.iconAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Collection is set again on every read because the owner can change through
				// Initialize. Until there is a manager, the holder has no collection.
				if ( this.ToolbarsManager != null )
					this.iconAreaAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.iconAreaAppearanceHolder.Appearance;
			}	
			set
			{
				// The write and the change notice are skipped only when an existing holder already
				// has this same appearance. A first assignment always notifies, even for the value
				// the getter would have returned.
				if ( this.iconAreaAppearanceHolder == null ||
					 this.iconAreaAppearanceHolder.HasAppearance == false || 
					value != this.iconAreaAppearanceHolder.Appearance )
				{
					if ( this.iconAreaAppearanceHolder == null )
					{
						this.iconAreaAppearanceHolder = new AppearanceHolder( );
						this.iconAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
						
					if ( this.ToolbarsManager != null )
						this.iconAreaAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.iconAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.IconAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the IconAreaAppearance 'Property' has an appearance to it.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false ) ]
		public bool HasIconAreaAppearance
		{
			get 
			{ 
				// Unlike the getter, this never creates the holder.
				return ( this.iconAreaAppearanceHolder != null && this.iconAreaAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IconAreaAppearance" /> property shoud be persisted.
		/// </summary>
		protected bool ShouldSerializeIconAreaAppearance() 
		{
			// HasIconAreaAppearance is checked first, so the holder is known to be non-null before
			// its own ShouldSerialize is called.
			return this.HasIconAreaAppearance && this.iconAreaAppearanceHolder.ShouldSerialize() ;
		}
        
		/// <summary>
		/// Resets the appearance for the area behind the icons in the popup menu
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIconAreaAppearance()
		{
			// Nothing is raised when no appearance was set, so resetting an unused appearance
			// sends no change notice.
			if ( this.HasIconAreaAppearance )
			{
				this.iconAreaAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.IconAreaAppearance );
			}
		}

		#endregion IconAreaAppearance

		#region IconAreaExpandedAppearance

		/// <summary>
		/// Returns or sets the appearance to be applied to the icon area when the menu has been expanded.
		/// </summary>
		/// <remarks>
		/// <p class="body">When one or more tools in the popup menu hsa an image specified, the popup menu will display an icon area on the leftside of the 
		/// tool. This property applies only if the <see cref="PopupMenuTool.DisplayStyle"/> is set to 'Menu'</p>
		/// <p class="note"><b>Note:</b>The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_MenuSettings_P_IconAreaExpandedAppearance"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase IconAreaExpandedAppearance
		{
			// Same pattern as IconAreaAppearance: reading creates the holder and points it at the
			// manager's Appearances.
			get 
			{
				if ( this.iconAreaExpandedAppearanceHolder == null )
				{
					this.iconAreaExpandedAppearanceHolder = new AppearanceHolder( );
					this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ToolbarsManager != null )
					this.iconAreaExpandedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.iconAreaExpandedAppearanceHolder.Appearance;
			}	
			set
			{
				// A notice is raised unless an existing holder already has this exact appearance.
				if ( this.iconAreaExpandedAppearanceHolder == null ||
					this.iconAreaExpandedAppearanceHolder.HasAppearance == false || 
					value != this.iconAreaExpandedAppearanceHolder.Appearance )
				{
					if ( this.iconAreaExpandedAppearanceHolder == null )
					{
						this.iconAreaExpandedAppearanceHolder = new AppearanceHolder( );
						this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ToolbarsManager != null )
						this.iconAreaExpandedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.iconAreaExpandedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the IconAreaExpandedAppearance has an appearance specified to it.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false ) ]
		public bool HasIconAreaExpandedAppearance
		{
			get 
			{ 
				// Does not create the holder.
				return ( this.iconAreaExpandedAppearanceHolder != null && this.iconAreaExpandedAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IconAreaExpandedAppearance" /> property shoud be persisted.
		/// </summary>
		protected bool ShouldSerializeIconAreaExpandedAppearance()
		{
			// The Has check guards the holder against null before its ShouldSerialize is called.
			return this.HasIconAreaExpandedAppearance && this.iconAreaExpandedAppearanceHolder.ShouldSerialize() ;
		}
        
		/// <summary>
		/// Resets the IconAreaExpandedAppearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIconAreaExpandedAppearance()
		{
			// No notice when nothing was set.
			if ( this.HasIconAreaExpandedAppearance )
			{
				this.iconAreaExpandedAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance );
			}
		}

		#endregion IconAreaExpandedAppearance

		#region IsSideStripVisible

		/// <summary>
		/// Returns or sets whether a sidestrip is displayed on the leftside of the popup menu
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way of scaling a popup menu. A user can set the <see cref="SideStripWidth"/> property to a large value, and if no TextStrings are applied, 
		/// the popup menu will default to painting a strip on the leftside of the popup menu. This strip can be used for any kind of paint job, from reinforcing a product's 
		/// image to advertising another library product. The <see cref="UltraToolbarsManager.UseLargeImages"/> property can be used to scale images.
		/// </p><p class="note"><b>Note:</b>The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_MenuSettings_P_IsSideStripVisible") ]
		public DefaultableBoolean IsSideStripVisible
		{ 
			// Default means unset here. The resolved value then falls back to the manager's
			// MenuSettings and finally to false.
			get { return this.isSideStripVisible; }
			
			set 
			{
				if ( value != this.isSideStripVisible )
				{					
					this.isSideStripVisible = value;
					this.NotifyPropChange( PropertyIds.IsSideStripVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IsSideStripVisible" /> property shoud be persisted.
		/// </summary>
		protected bool ShouldSerializeIsSideStripVisible()
		{
			// Only True or False is persisted; Default is the unset marker.
			return this.isSideStripVisible != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the IsSideStripVisible property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIsSideStripVisible()
		{
			// Goes through the setter, so a notice is raised only if the value was not already
			// Default.
			this.IsSideStripVisible = DefaultableBoolean.Default;
		}

		#endregion IsSideStripVisible

		#region PopupStyle

		/// <summary>
		/// Returns or sets the style in which popup menus are displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">One sets the PopupStyle property to determine how popup menus in menu bars and popup menus that are nested in other popup menus can look.</p>
		/// <p class="note"><b>Note:</b> The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_MenuSettings_P_PopupStyle") ]
		public PopupStyle PopupStyle
		{ 
			get { return this.popupStyle; }
			
			set 
			{
				if ( value != this.popupStyle )
				{					
					// This check runs only after the equality test, so assigning the current value
					// never throws. An undefined value throws InvalidEnumArgumentException and
					// leaves the field unchanged.
					if ( !Enum.IsDefined( typeof( PopupStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_31"));

					this.popupStyle = value;
					this.NotifyPropChange( PropertyIds.PopupStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the <strong>PopupStyle</strong> property shoud be persisted.
		/// </summary>
		protected internal bool ShouldSerializePopupStyle()
		{
			// Default is the unset marker. The resolved style then uses the manager's value, or
			// Menu.
			return this.popupStyle != PopupStyle.Default;
		}

		/// <summary>
		/// Resets the PopupStyle to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPopupStyle()
		{
			this.PopupStyle = PopupStyle.Default;
		}

		#endregion PopupStyle

		#region SideStripAppearance

		/// <summary>
		/// Returns or sets the appearance to be applied to the sidestrip
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way of scalingfa popup menu. A user can set the <see cref="SideStripWidth"/> property to a large value, and if no 
		/// TextStrings are applied, the popup menu will default to painting a strip on the leftside of the popup menu. This strip can be used for any kind of paint job, 
		/// from reinforcing a product's image to advertising another library product. The UltraToolbarsManager.UseLargeImages property can be used to scale images. 
		/// This property is used to appoint an appearance to the strip. 
		/// <note type="note">The setting for the <see cref="UltraToolbarsManager.Settings"/> PopupMenuTool property overrides any setting in the UltraToolbarsManager property. </note>
		/// </p><p class="note"><b>Note: </b>The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_MenuSettings_P_SideStripAppearance"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase SideStripAppearance
		{
			// Same pattern as IconAreaAppearance: reading creates the holder if it is missing.
			get 
			{
				if ( this.sideStripAppearanceHolder == null )
				{
					this.sideStripAppearanceHolder = new AppearanceHolder( );
					this.sideStripAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ToolbarsManager != null )
					this.sideStripAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.sideStripAppearanceHolder.Appearance;
			}	
			set
			{
				// A notice is raised unless an existing holder already has this exact appearance.
				if ( this.sideStripAppearanceHolder == null ||
					this.sideStripAppearanceHolder.HasAppearance == false || 
					value != this.sideStripAppearanceHolder.Appearance )
				{
					if ( this.sideStripAppearanceHolder == null )
					{
						this.sideStripAppearanceHolder = new AppearanceHolder( );
						this.sideStripAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ToolbarsManager != null )
						this.sideStripAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.sideStripAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.SideStripAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <strong>SideStripAppearance</strong> 'Property' has an appearance associated with it.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false ) ]
		public bool HasSideStripAppearance
		{
			get 
			{ 
				// Does not create the holder.
				return ( this.sideStripAppearanceHolder != null && this.sideStripAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SideStripAppearance" /> property shoud be persisted.
		/// </summary>
		protected bool ShouldSerializeSideStripAppearance() 
		{
			// The Has check guards the holder against null.
			return this.HasSideStripAppearance && this.sideStripAppearanceHolder.ShouldSerialize() ;
		}
        
		/// <summary>
		/// Resets the SideStripAppearance to its default value. This includes resetting the SideStripAppearance 'Properties' to none.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSideStripAppearance()
		{
			// No notice when nothing was set.
			if ( this.HasSideStripAppearance )
			{
				this.sideStripAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.SideStripAppearance );
			}
		}

		#endregion SideStripAppearance

		#region SideStripImagePadding

		/// <summary>
		/// Returns or sets a number (in pixels) specifying the padding between the side strip and the popup menu when displayed 
		/// vertically as a nested popup menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way of scaling a popup menu. A user can set the <see cref="SideStripWidth"/> property to a large value, and if no TextStrings 
		/// are applied, the popup menu will default to painting a strip on the leftside of the popup menu. This strip can be used for any kind of paint job, from 
		/// reinforcing a product's image to advertising another library product. This property is used to offsett images placed on strips. </p>
		/// <p class="note"><b>Note:</b> The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_MenuSettings_P_SideStripImagePadding") ]
		public int SideStripImagePadding
		{ 
			get { return this.sideStripImagePadding; }
			
			set 
			{
				// There is no range check, so any int is stored. Every value except -1 is
				// persisted, but the resolver treats all negative values as unset. For example, -5
				// is saved yet resolves the same as -1.
				if ( value != this.sideStripImagePadding )
				{					
					this.sideStripImagePadding = value;
					this.NotifyPropChange( PropertyIds.SideStripImagePadding );
				}
			}
		}

		/// <summary>
		/// Returns true if the <strong>SideStripImagePadding</strong> property shoud be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSideStripImagePadding()
		{
			// -1 is the unset marker. It matches the field initializer and
			// ResetSideStripImagePadding.
			return this.sideStripImagePadding != -1;
		}

		/// <summary>
		/// Resets the SideStripImagePadding to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSideStripImagePadding()
		{
			this.SideStripImagePadding = -1;
		}

		#endregion SideStripImagePadding

		#region SideStripText

		/// <summary>
		/// Returns or sets string text that can be displayed on the SideStrip.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property controls the text of the SideStrip, of a popup menu. This property is used to display text in a strip that works 
		/// as a kind of banner next to a popup menu. The <see cref="SideStripWidth"/> can be used to set the height of a SideStrip. </p>
		/// <p class="note"><b>Note:</b> The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"), 
		Localizable( true ),
		LocalizedDescription("LD_MenuSettings_P_SideStripText") ]
		public string SideStripText
		{ 
			get { return this.sideStripText; }
			
			set 
			{
				// String != compares content, so assigning an equal string raises no notice.
				if ( value != this.sideStripText )
				{					
					this.sideStripText = value;
					this.NotifyPropChange( PropertyIds.SideStripText );
				}
			}
		}

		/// <summary>
		/// Returns true if the <strong>SideStripText</strong> property shoud be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSideStripText()
		{
			// Null and empty both mean unset, so text reset to Empty is not persisted.
			return this.sideStripText != null && this.sideStripText.Length > 0;
		}

		/// <summary>
		/// Resets the SideStripText to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSideStripText()
		{
			// Reset stores Empty rather than the initial null. Both resolve the same way.
			this.SideStripText = string.Empty;
		}

		#endregion SideStripText

		#region SideStripWidth

		/// <summary>
		/// Returns or sets the width (in pixels) of the sidestrip located on the leftside of a popup menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way of scaling a popup menu. A user can set the SideStripWidth property to a large value, and if no 
		/// TextStrings are applied, the popup menu will default to painting a strip on the leftside of the popup menu. This strip can be used for any 
		/// kind of paint job, from reinforcing a product's image to advertising another library product. The <see cref="UltraToolbarsManager.UseLargeImages"/> property can be 
		/// used to scale images.</p>
		/// <p class="note"><b>Note:</b> The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_MenuSettings_P_SideStripWidth") ]
		public int SideStripWidth
		{ 
			get { return this.sideStripWidth; }
			
			set 
			{
				// There is no range check. Negative widths are stored and persisted, but they
				// resolve as unset because the resolver accepts only values above 0.
				if ( value != this.sideStripWidth )
				{					
					this.sideStripWidth = value;
					this.NotifyPropChange( PropertyIds.SideStripWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if the <strong>SideStripWidth</strong> property shoud be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSideStripWidth()
		{
			// 0 is the unset marker. It matches the field initializer and ResetSideStripWidth.
			return this.sideStripWidth != 0;
		}

		/// <summary>
		/// Resets the SideStripWidth to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSideStripWidth()
		{
			this.SideStripWidth = 0;
		}

		#endregion SideStripWidth

		#region Reset
		/// <summary>
		/// Resets all appearance properties to their default values.
		/// </summary>
		public override void Reset( )
		{
			// Call the base class methods
			//
			base.Reset( );

			// The base state is reset first. Each call below raises its own notice only if its
			// value actually changes, so resetting an object that is already at its defaults
			// raises none of them.
			this.ResetIconAreaAppearance();
			this.ResetIconAreaExpandedAppearance();
			this.ResetIsSideStripVisible();
			this.ResetPopupStyle();
			this.ResetSideStripAppearance();
			this.ResetSideStripText();
			this.ResetSideStripWidth();
			this.ResetSideStripImagePadding();
		}
		#endregion Reset

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub-object notifies of a change in one of its properties.
		/// </summary>
		/// <param name="propChange">Object describing the change</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Check to see where this propChange comes from
			//
			if ( this.HasSideStripAppearance && this.sideStripAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.SideStripAppearance, propChange );
			else if ( this.HasIconAreaAppearance && this.iconAreaAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.IconAreaAppearance, propChange );
			else if ( this.HasIconAreaExpandedAppearance && this.iconAreaExpandedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.IconAreaExpandedAppearance, propChange );
			else
				// If none is found call the base class method
				//
				base.OnSubObjectPropChanged( propChange );
		}
		#endregion OnSubObjectPropChanged

		#region Initialize

		// Added an Initialize method which can be called from the Item object's
		// Initialize method.
		//
		/// <summary>
		/// Called when the settings object is associated with a new owner
		/// </summary>
		/// <param name="owner">New owner of the object</param>
		protected internal override void Initialize( object owner ) 
		{
			base.Initialize( owner );

			// Without a manager, nothing is re-pointed. Only holders that already exist are
			// touched here; holders created later by the getters get the collection and the
			// handler at that point.
			if ( this.ToolbarsManager != null )
			{
				if ( this.iconAreaAppearanceHolder != null )
				{
					this.iconAreaAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					// Holders restored by the deserialization constructor get a change handler
					// only here. The getters and setters subscribe only to holders they create
					// themselves.
					this.iconAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.iconAreaExpandedAppearanceHolder != null )
				{
					this.iconAreaExpandedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.iconAreaExpandedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.sideStripAppearanceHolder != null )
				{
					this.sideStripAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.sideStripAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}
		#endregion Initialize

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of this object's properties are set to values that are not the default.
		/// </summary>
		/// <remarks>
		/// <p class="body">The CodeSerializationManager uses this property to determine whether to serialize any of this object's properties.</p>
		/// </remarks>
		protected internal override bool ShouldSerialize()
		{
			// Stops at the first property found set. The properties checked are the same ones
			// GetObjectData writes.
			return	base.ShouldSerialize() ||
				this.ShouldSerializeIconAreaAppearance() ||
				this.ShouldSerializeIconAreaExpandedAppearance() ||
				this.ShouldSerializeIsSideStripVisible() ||
				this.ShouldSerializePopupStyle() ||
				this.ShouldSerializeSideStripAppearance() ||
				this.ShouldSerializeSideStripImagePadding() ||
				this.ShouldSerializeSideStripText() ||
				this.ShouldSerializeSideStripWidth();
		}
		#endregion ShouldSerialize

		#region Private Vars

		/// <summary>
		/// Holders stay null until an appearance getter or setter, or deserialization, creates
		/// them.
		/// </summary>
		private AppearanceHolder		sideStripAppearanceHolder			= null;
		private AppearanceHolder		iconAreaAppearanceHolder			= null;
		private AppearanceHolder		iconAreaExpandedAppearanceHolder	= null;

		/// <summary>
		/// Default is the unset marker tested by ShouldSerializePopupStyle and PopupStyleResolved.
		/// </summary>
		private PopupStyle popupStyle				= PopupStyle.Default;

		#endregion Private Vars

		#region Private Vars to override the UltraToolbarsManager's settings

		/// <summary>
		/// Default defers to the manager's MenuSettings.
		/// </summary>
		private DefaultableBoolean	isSideStripVisible								= DefaultableBoolean.Default;

		// Text displayed on the SideStrip. This property is supposed to be localizable.
		//
		private string sideStripText = null;

		/// <summary>
		/// 0 means unset because the resolver uses only widths above 0. A zero width therefore
		/// resolves to the manager's value or DEFAULT_SIDESTRIP_WIDTH, never to 0.
		/// </summary>
		private int sideStripWidth				= 0;
		
		/// <summary>
		/// Here -1, not 0, marks unset because 0 is a valid padding; the resolver accepts values
		/// from 0 upward.
		/// </summary>
		private int sideStripImagePadding		= -1;
		#endregion Private Vars to override the UltraToolbarsManager's settings
	}

	#endregion MenuSettings Class

	#region MenuSettingsResolved Class

	/// <summary>
	/// Provides access to all <see cref="MenuSettings"/> propeties that are resolvable to a value. Those are properties that 
	/// return true for their HasValue property and those that do not have a value will have an <i>Resolved</i> property provided
	/// to access their default value.
	/// </summary>
	public class MenuSettingsResolved
	{
		#region Private Vars

		/// <summary>
		/// Only the tool is held. Every property reads the tool's and the manager's current
		/// settings on each call, so results follow later changes with nothing cached.
		/// </summary>
		private PopupMenuTool	popupMenuTool		= null;

		#endregion Private Vars
	
		#region Constructor
		
		/// <summary>
		/// popupMenuTool must be non-null. The properties dereference it and its ToolbarsManager
		/// without checks.
		/// </summary>
		internal MenuSettingsResolved( PopupMenuTool popupMenuTool )
		{
			this.popupMenuTool = popupMenuTool;
		}

		#endregion Constructor
	
		#region Properties

		#region IsSideStripVisibleResolved
		/// <summary>
		/// Returns or sets whether a sidestrip is displayed on the leftside of the popu menu
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way of scaling a popup menu. A user can set the <see cref="MenuSettings.SideStripWidth"/> to a large value, 
		/// and will allow a strip to be painted and inserted on the left side of a popup menu. The usefullness 
		/// of this property could range from reinforceing a product's image to advertising another library's product.
		/// </p>
		/// </remarks>
		public bool IsSideStripVisibleResolved
		{
			get
			{
				// Both arguments are evaluated before resolving, so the manager's MenuSettings is
				// read even when the tool's own value decides. For example, tool Default with
				// manager True gives true, and tool False with manager True gives false.
				return this.ResolveDefaultableBoolean( this.popupMenuTool.Settings.IsSideStripVisible,
						this.popupMenuTool.ToolbarsManager.MenuSettings.IsSideStripVisible, 
						false ); 
			}
		}
		#endregion IsSideStripVisibleResolved
		
		#region PopupStyleResolved

		/// <summary>
		/// Returns or sets the style in which popup menus are displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">One sets the PopupStyle property to determine how popup menus in menu bars and popup menus that are nested in other popup menus can look.</p>
		/// <p class="note"><b>Note:</b> The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		public PopupStyle PopupStyleResolved
		{
			// The order is tool, then manager, then Menu. Default at either level means fall
			// through to the next.
			get
			{ 
				// first check the tool for the setting
				if ( this.popupMenuTool.Settings.PopupStyle != PopupStyle.Default )
					return this.popupMenuTool.Settings.PopupStyle;

				// if the tool is not set then return what the ToolbarsManger is set to
				if ( this.popupMenuTool.ToolbarsManager.MenuSettings.PopupStyle != PopupStyle.Default )
					return this.popupMenuTool.ToolbarsManager.MenuSettings.PopupStyle;

				// if the ToolbarsManger is not set then return Menu which is the default
				return PopupStyle.Menu;
			}
		}
		#endregion PopupStyleResolved

		#region SideStripImagePaddingResolved
		/// <summary>
		/// Returns or sets a number (in pixels) specifying the padding between the side strip and the popup menu when displayed 
		/// vertically as a nested popup menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way of scaling a popup menu. A user can set the <see cref="MenuSettings.SideStripWidth"/> property to a large value, 
		/// and will allow a strip to be painted and inserted on the left side of a popup menu. The usefullness 
		/// of this property could range from reinforceing a product's image to advertising another library's product. 
		/// This property could be used to offsett images placed on strips.
		/// </p>
		/// </remarks>
		public int SideStripImagePaddingResolved
		{
			// Any negative value counts as unset, and 0 is a real padding. For example, tool -1
			// with manager 4 gives 4, and tool 0 gives 0.
			get
			{
				// first check the tool for the setting
				if ( this.popupMenuTool.Settings.SideStripImagePadding >= 0)
				{
					return this.popupMenuTool.Settings.SideStripImagePadding;
				}

				// if the tool is not set then return what the ToolbarsManger is set to
				if ( this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripImagePadding >= 0)
				{
					return this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripImagePadding;
				}

				// if the ToolbarsManger is not set then return the DEFAULT_SIDESTRIP_IMAGE_PADDING which is the default
				return PopupMenuTool.DEFAULT_SIDESTRIP_IMAGE_PADDING;
			}
		}
		#endregion SideStripImagePaddingResolved

		#region SideStripTextResolved
		/// <summary>
		/// Returns or sets string text that will be displayed on the SideStrip
		/// </summary>
		/// <remarks>
		/// <p class="body">This property controls the text of the SideStrip, of a popup menu. This property could be used to display text in a strip that works 
		/// as a kind of banner next to a popup menu. The <see cref="MenuSettings.SideStripWidth"/> property could be used to set the height of a SideStrip.
		/// </p>
		/// </remarks>
		public string SideStripTextResolved
		{ 
			// Null and empty both fall through. For example, tool "" with manager "Tools" gives
			// "Tools".
			get 
			{
				// first check the tool for the setting
				if ( this.popupMenuTool.Settings.SideStripText != null &&
					this.popupMenuTool.Settings.SideStripText.Length > 0)
				{
					return this.popupMenuTool.Settings.SideStripText;
				}

				// if the tool is not set then return what the ToolbarsManger is set to
				if ( this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripText != null &&
					this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripText.Length > 0 )
				{
					return this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripText;
				}

				// if the ToolbarsManger is not set then return string.Empty which is the default
				return string.Empty;
			}
		}
		#endregion SideStripTextResolved

		#region SideStripWidthResolved

		/// <summary>
		/// Returns or sets the width (in pixels) of the SideStrip located on the leftside of a popup menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a way of scaling a popup menu. A user can set the <see cref="MenuSettings.SideStripWidth"/> property to a large value, 
		/// and will allow a strip to be painted and inserted on the left side of a popup menu. 
		/// This property could be used to offsett images placed on strips.
		/// </p>
		/// </remarks>
		public int SideStripWidthResolved
		{ 
			// Only positive widths count. For example, tool 0 with manager 30 gives 30, and both 0
			// gives DEFAULT_SIDESTRIP_WIDTH.
			get 
			{
				// first check the tool for the setting
				if ( this.popupMenuTool.Settings.SideStripWidth > 0 )
				{
					return this.popupMenuTool.Settings.SideStripWidth;
				}

				// if the tool is not set then return what the ToolbarsManger is set to
				if ( this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripWidth > 0 )
				{
					return this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripWidth;
				}

				// if the ToolbarsManger is not set then return the DEFAULT_SIDESTRIP_WIDTH which is the default
				return PopupMenuTool.DEFAULT_SIDESTRIP_WIDTH;
			}
		}

		#endregion SideStripWidthResolved

		#region ToolDisplayStyleResolved

		/// <summary>
		/// Specifies how tools are to be displayed in the popup menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">One sets the ToolDisplayStyle property to specify whether the popup menu displays a single item - that identified by the ItemKey property - or displays all the 
		/// items in its Tools collection. This property provides a way for nested popup menu to be displayed for touch screens.</p>
		/// <p class="note"><b>Note: </b> The setting for the PopupMenuTool property overrides any setting in the UltraToolbarsManager property.</p>
		/// </remarks>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{ 
			// Unlike the other properties, the last fallback is the unset value itself, so callers
			// can still receive DefaultForToolType and must handle it.
			get 
			{
				// first check the tool for the setting
				if ( this.popupMenuTool.Settings.ToolDisplayStyle != ToolDisplayStyle.DefaultForToolType )
				{
					return this.popupMenuTool.Settings.ToolDisplayStyle;
				}

				// if the tool is not set then return what the ToolbarsManger is set to
				if ( this.popupMenuTool.ToolbarsManager.MenuSettings.ToolDisplayStyle != ToolDisplayStyle.DefaultForToolType )
				{
					return this.popupMenuTool.ToolbarsManager.MenuSettings.ToolDisplayStyle;
				}

				// if the ToolbarsManger is not set then return DefaultForToolType which is the default
				return ToolDisplayStyle.DefaultForToolType;
			}
		}

		#endregion ToolDisplayStyleResolved

		#endregion Properties

		#region Methods

		#region ResolveDefaultableBoolean
		/// <summary>
		/// The primary value wins unless it is Default. Then the secondary wins unless it is
		/// Default. Otherwise defaultBool is used. At any level, a value other than True or Default
		/// returns false.
		/// </summary>
		private bool ResolveDefaultableBoolean( DefaultableBoolean primaryBool,
								DefaultableBoolean secondaryBool,
								bool defaultBool )
		{
			switch (primaryBool)
			{
				case DefaultableBoolean.True:				
					return true;				
				case DefaultableBoolean.Default:
					switch (secondaryBool)
					{
						case DefaultableBoolean.True:							
							return true;
						case DefaultableBoolean.Default:
							return defaultBool;
					}
					// The secondary is neither True nor Default, so the result is false.
					return false;
			}

			// The primary is neither True nor Default, so the result is false without looking at
			// the secondary.
			return false;

		}
		#endregion ResolveDefaultableBoolean

		#endregion Methods
	}

	#endregion MenuSettingsResolved Class
}
