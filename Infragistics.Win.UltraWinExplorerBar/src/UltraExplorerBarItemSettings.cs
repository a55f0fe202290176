using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Settings common to both action and normal items.
	/// </summary>
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ] 
	[Serializable()]
	public class UltraExplorerBarItemSettings : UltraExplorerBarSettingsBase, ISerializable
	{
		#region Constants

		/// <summary>
		/// A Height of 0 is the default and means the height is not fixed explicitly.
		/// ShouldSerializeHeight and ResetHeight both test against this constant.
		/// </summary>
		internal const int				defaultHeight = 0;
		/// <summary>
		/// The default indent is -1 rather than 0, so that 0 remains available as an explicit
		/// indent value.
		/// </summary>
		internal const int				defaultIndent = -1;
		#endregion // Constants

		#region Private/Internal Members

		private ItemDragStyle			allowDragCopy = ItemDragStyle.Default;
		private ItemDragStyle			allowDragMove = ItemDragStyle.Default;
		private int						height        = defaultHeight;
		private ItemHotTrackStyle       hotTrackStyle = ItemHotTrackStyle.Default;
		private UIElementBorderStyle    hotTrackBorderStyle = UIElementBorderStyle.Default;
		private int						indent = defaultIndent;
		private ItemStyle				style = ItemStyle.Default;
		private DefaultableBoolean		useDefaultImage = DefaultableBoolean.Default;
		private UltraExplorerBarItemAppearances appearancesSmall = null;
		private UltraExplorerBarItemAppearances appearancesLarge = null;
		private DefaultableBoolean		enabled = DefaultableBoolean.Default;
		private SeparatorStyle			separatorStyle = SeparatorStyle.Default;
		private DefaultableBoolean		reserveImageSpace = DefaultableBoolean.Default;

		private static System.Collections.Hashtable serializationPropertyHash = null;

		#endregion // Private/Internal Members

		#region Constructors

		internal UltraExplorerBarItemSettings( object owner ) : base( owner )
		{
		}

		#endregion Constructors

		#region Constructors For Serialization

		internal UltraExplorerBarItemSettings(  ) : base( null )
		{
		}

		/// <summary>
		/// ISerializable method. 
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraExplorerBarItemSettings( SerializationInfo info, StreamingContext context ) 
			: base( info, context )
		{
			#region Deserialize properties

			#region Switch statement from hell
			// The lookup table is static and built lazily on first deserialization, so later
			// instances share it. Two threads deserializing at once may each build a table; both
			// hold identical contents and the last assignment wins.
			if ( UltraExplorerBarItemSettings.serializationPropertyHash == null )
			{
				// The table holds thirteen names with a load factor of 0.5 and a capacity of 24.
				// The integer values must match the case labels in the switch
				// below, so renaming a key or changing its number means changing both together.
				System.Collections.Hashtable serPropHash = new System.Collections.Hashtable(24, 0.50f);
				serPropHash.Add("AllowDragCopy", 0);
				serPropHash.Add("AllowDragMove", 1);
				serPropHash.Add("AppearancesLarge", 2);
				serPropHash.Add("AppearancesSmall", 3);
				serPropHash.Add("Enabled", 4);
				serPropHash.Add("Height", 5);
				serPropHash.Add("HotTrackStyle", 6);
				serPropHash.Add("HotTrackBorderStyle", 7);
				serPropHash.Add("Indent", 8);
				serPropHash.Add("Style", 9);
				serPropHash.Add("UseDefaultImage", 10);
				serPropHash.Add("ReserveImageSpace", 11);
				serPropHash.Add("SeparatorStyle", 12);
				UltraExplorerBarItemSettings.serializationPropertyHash = serPropHash;
			}

			// obtain the serialized obeject's properties
			//
			this.allowDragCopy = ItemDragStyle.Default;
			this.allowDragMove = ItemDragStyle.Default;
			this.height = UltraExplorerBarItemSettings.defaultHeight;
			this.hotTrackStyle = ItemHotTrackStyle.Default;
			this.hotTrackBorderStyle = UIElementBorderStyle.Default;
			this.indent = UltraExplorerBarItemSettings.defaultIndent;
			this.style = ItemStyle.Default;
			this.useDefaultImage = DefaultableBoolean.Default;
			
			this.appearancesSmall = null;
			this.appearancesLarge = null;
			this.enabled = DefaultableBoolean.Default;
			this.separatorStyle = SeparatorStyle.Default;
			
			this.reserveImageSpace = DefaultableBoolean.Default;

			SerializationEntry se;
			SerializationInfoEnumerator infoenum;
			infoenum = info.GetEnumerator();

			while ( infoenum.MoveNext() ) 
			{	
				se = infoenum.Current;

				string sKey = se.Name;

				object oIndex = sKey;
				if (oIndex != null)
				{
					// Names not in the table, including entries written by the base class, map to
					// null and are ignored, so unknown data in the stream never throws here. Each
					// DeserializeProperty call is given the current field value, which serves as
					// the fallback value.
					oIndex = UltraExplorerBarItemSettings.serializationPropertyHash[sKey];
					if (oIndex != null)
						switch ((int) oIndex)
						{
							case 0:
								this.allowDragCopy = (ItemDragStyle)Shared.Serialization.Utils.DeserializeProperty( se, typeof( ItemDragStyle ), this.allowDragCopy );
								break;
							case 1:
								this.allowDragMove = (ItemDragStyle)Shared.Serialization.Utils.DeserializeProperty( se, typeof( ItemDragStyle ), this.allowDragMove );
								break;
							case 2:
								this.appearancesLarge = (UltraExplorerBarItemAppearances)Shared.Serialization.Utils.DeserializeProperty( se, typeof( UltraExplorerBarItemAppearances ), this.appearancesLarge );
								break;
							case 3:
								this.appearancesSmall = (UltraExplorerBarItemAppearances)Shared.Serialization.Utils.DeserializeProperty( se, typeof( UltraExplorerBarItemAppearances ), this.appearancesSmall );
								break;
							case 4:
								this.enabled = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( se, typeof( DefaultableBoolean ), this.enabled );
								break;
							case 5:
								this.height = (int)Shared.Serialization.Utils.DeserializeProperty( se, typeof( int ), this.height );
								break;
							case 6:
								this.hotTrackStyle = (ItemHotTrackStyle)Shared.Serialization.Utils.DeserializeProperty( se, typeof( ItemHotTrackStyle ), this.hotTrackStyle );
								break;
							case 7:
								this.hotTrackBorderStyle = (UIElementBorderStyle)Shared.Serialization.Utils.DeserializeProperty( se, typeof( UIElementBorderStyle ), this.hotTrackBorderStyle );
								break;
							case 8:
								this.indent = (int)Shared.Serialization.Utils.DeserializeProperty( se, typeof( int ), this.indent );
								break;
							case 9:
								this.style = (ItemStyle)Shared.Serialization.Utils.DeserializeProperty( se, typeof( ItemStyle ), this.style );
								break;
							case 10:
								this.useDefaultImage = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( se, typeof( DefaultableBoolean ), this.useDefaultImage );
								break;
							case 11:
								this.reserveImageSpace = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( se, typeof( DefaultableBoolean ), this.reserveImageSpace );
								break;
							case 12:
								this.separatorStyle = (SeparatorStyle)Shared.Serialization.Utils.DeserializeProperty( se, typeof( SeparatorStyle ), this.separatorStyle );
								break;
						}
				}
			}
			#endregion // Switch statement from hell

			#endregion // Deserialize properties
		}

		/// <summary>
		/// ISerializable method.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The base data is written first, into the same SerializationInfo, so its entry names
			// must not collide with the names written below.
			base.GetObjectData( info, context );

			#region Serialize Properties
			// Serialize the properties from both the item and override object - the values are ased to save
			// space by not serializing defaults
			//
			if (this.ShouldSerializeAllowDragCopy())
				Shared.Serialization.Utils.SerializeProperty( info, "AllowDragCopy", this.allowDragCopy );

			// Only non-default values are written. The deserializing constructor restores any
			// omitted entry to the matching default, so leaving a value out loses nothing.
			if (this.ShouldSerializeAllowDragMove())
				Shared.Serialization.Utils.SerializeProperty( info, "AllowDragMove", this.allowDragMove );

			if (this.ShouldSerializeAppearancesLarge())
				Shared.Serialization.Utils.SerializeProperty( info, "AppearancesLarge", this.appearancesLarge );

			if (this.ShouldSerializeAppearancesSmall())
				Shared.Serialization.Utils.SerializeProperty( info, "AppearancesSmall", this.appearancesSmall );

			if (this.ShouldSerializeEnabled())
				Shared.Serialization.Utils.SerializeProperty( info, "Enabled", this.enabled );

			if (this.ShouldSerializeHeight())
				Shared.Serialization.Utils.SerializeProperty( info, "Height", this.height );

			if (this.ShouldSerializeHotTrackStyle())
				Shared.Serialization.Utils.SerializeProperty( info, "HotTrackStyle", this.hotTrackStyle );

			if (this.ShouldSerializeHotTrackBorderStyle())
				Shared.Serialization.Utils.SerializeProperty( info, "HotTrackBorderStyle", this.hotTrackBorderStyle );

			if (this.ShouldSerializeIndent())
				Shared.Serialization.Utils.SerializeProperty( info, "Indent", this.indent );

			if (this.ShouldSerializeStyle())
				Shared.Serialization.Utils.SerializeProperty( info, "Style", this.style );

			if (this.ShouldSerializeUseDefaultImage())
				Shared.Serialization.Utils.SerializeProperty( info, "UseDefaultImage", this.useDefaultImage );

			if (this.ShouldSerializeSeparatorStyle())
				Shared.Serialization.Utils.SerializeProperty( info, "SeparatorStyle", this.separatorStyle );

			if (this.ShouldSerializeReserveImageSpace())
				Shared.Serialization.Utils.SerializeProperty( info, "ReserveImageSpace", this.reserveImageSpace );
			#endregion // Serialize Properties

		}

		#endregion // Constructors For Serialization

		#region Base Overrides

		#region Initialize
		/// <summary>
		/// The appearances objects are initialized with this settings object as their owner only
		/// when they already exist. This keeps Initialize from allocating empty appearances through
		/// the public getters.
		/// </summary>
		protected internal override void Initialize( object owner )
		{
			base.Initialize( owner );

			if ( this.HasAppearancesLarge )
				this.AppearancesLarge.Initialize( this );

			if ( this.HasAppearancesSmall )
				this.AppearancesSmall.Initialize( this );

		}
		#endregion // Initialize

		#endregion // Base Overrides

		#region Public Properties

			#region AllowDragCopy

		/// <summary>
		/// Returns or sets a value which determines if an item can be dragged from a group in one ExplorerBar to a 
		/// group in the same or another ExplorerBar. A copy of the item is placed
		/// wherever the drag is dropped.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.AllowDragCopy, which defaults to False. If 
		/// this property is set to True then the item can be dragged, and dropped, copying the item.</p>
		/// <p class="body">The drop location must be a group from an UltraExplorerBar.</p>
		/// </remarks>
		/// <seealso cref="AllowDragMove"/>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AllowDragCopy") ]
		[ LocalizedCategory("LC_Behavior") ]
		public ItemDragStyle AllowDragCopy
		{
			get
			{
				return this.allowDragCopy;
			}

			set
			{
				// The equality check suppresses change notifications when the value does not
				// change. The same pattern in every setter below means that assigning the current
				// value raises no PropertyIds event.
				if ( value != this.allowDragCopy )
				{
					this.allowDragCopy = value;

					this.NotifyPropChange( PropertyIds.AllowDragCopy );
				}
			}
		}

			#endregion // AllowDragCopy

			#region  AllowDragMove

		/// <summary>
		/// Returns or sets a value which determines if an item can be dragged from a group in one ExplorerBar to a 
		/// group in the same or another ExplorerBar. The item is removed from the initial group and placed wherever
		/// the drag is dropped.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.AllowDragMove, which defaults to False. If 
		/// this property is set to True then the item can be dragged, and dropped, and the item will be moved from
		/// the initial location to the drop destination.</p>
		/// <p class="body">The drop location must be a group from an UltraExplorerBar.</p>
		/// </remarks>
		/// <seealso cref="AllowDragCopy"/>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AllowDragMove") ]
		[ LocalizedCategory("LC_Behavior") ]
		public ItemDragStyle AllowDragMove
		{
			get
			{
				return this.allowDragMove;
			}

			set
			{
				if ( value != this.allowDragMove )
				{
					this.allowDragMove = value;
					this.NotifyPropChange( PropertyIds.AllowDragMove );
				}
			}
		}

			#endregion // AllowDragMove

			#region Appearance Properties

				#region AppearancesSmall

		/// <summary>
		/// Returns or sets a value which determines the default appearance for items which are displayed using the Small view.
		/// This object is used to by an item to control its appearance unless the same appearance property is set explicitly
		/// on the items Override object.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property also gets applied to overflow items and other items that are in display mode even if
		/// the owning group is actually in Large view.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AppearancesSmall") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public UltraExplorerBarItemAppearances AppearancesSmall
		{
			get
			{
				// The appearances object is created on first read and hooked to the base change
				// handler. Any read of this property, including from a designer, therefore
				// allocates it and makes HasAppearancesSmall true.
				if (null == this.appearancesSmall)
				{
					this.appearancesSmall = new UltraExplorerBarItemAppearances( this );
					this.appearancesSmall.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.appearancesSmall;
			}
		}

		/// <summary>
		/// Returns true if the AppearancesSmall property has been allocated which will happen automatically
		/// if any appearance settings under the AppearancesSmall property are set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearancesSmall
		{
			get
			{
				// Reading this flag never allocates, which is why the serialize, reset and
				// initialize paths test the field and not the property.
				return null != this.appearancesSmall;
			}
		}

				#endregion // AppearancesSmall

				#region AppearancesLarge

		/// <summary>
		/// Returns or sets a value which determines the default appearance for items which are displayed using the Large view.
		/// This object is used to by an item to control its appearance unless the same appearance property is set explicitly
		/// on the items Override object.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property also gets applied to overflow items and other items that are in display mode even if
		/// the owning group is actually in Large view.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AppearancesLarge") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public UltraExplorerBarItemAppearances AppearancesLarge
		{
			get
			{
				// The appearances object is allocated lazily in the same way as AppearancesSmall,
				// so reading this property makes HasAppearancesLarge true from then on.
				if (null == this.appearancesLarge)
				{
					this.appearancesLarge = new UltraExplorerBarItemAppearances( this );
					this.appearancesLarge.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
				
				return this.appearancesLarge;
			}
		}

		/// <summary>
		/// Returns true if the AppearancesLarge property has been allocated which will happen automatically
		/// if any appearance settings under the AppearancesLarge property are set.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasAppearancesLarge
		{
			get
			{
				return null != this.appearancesLarge;
			}
		}

				#endregion // AppearancesLarge

			#endregion // Appearance Properties

			#region Enabled
		/// <summary>
		/// Returns or sets a value which determines if an item will respond to user interaction.
		/// The item will appear dimmed if this property is set to False.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.Enabled, which defaults to True. If 
		/// this property is set to False then the item will appear dimmed and will not respond to users.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Enabled") ]
		[ LocalizedCategory("LC_Behavior") ]
		public DefaultableBoolean Enabled
		{
			get
			{
				return this.enabled;
			}

			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}
			#endregion Enabled

			#region Height

		/// <summary>
		/// Returns or sets a value which determines the display height, in pixels, of the item.  
		/// </summary>
		/// <remarks>
		/// <p class="body">Heights are based on pixel measurements because a complex mix of pixels and font sizes 
		/// determine the display of item text.</p>
		/// <p class="body">This value is defaulted by ItemSettings.Height, which defaults to 0. When set to 0 
		/// the default height for an item is determined by the font definition assigned to the item.</p>
		/// <p class="body"><b>Note:</b> Only larger than default sizes are supported.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Height") ]
		[ LocalizedCategory("LC_Behavior") ]
		public int Height
		{
			get
			{
				return this.height;
			}

			set
			{
				if ( value != this.height )
				{
					this.height = value;
					this.NotifyPropChange( PropertyIds.Height );
				}
			}
		}

			#endregion // Height
			
			#region HotTrackStyle

		/// <summary>
		/// Returns or sets a value that determines how the item is displayed when the user moves
		/// the mouse over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.HotTrackStyle, which defaults to Item.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_HotTrackStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public ItemHotTrackStyle HotTrackStyle
		{
			get
			{
				return this.hotTrackStyle;
			}
			set
			{
				if ( value != this.hotTrackStyle )
				{
					this.hotTrackStyle = value;
					this.NotifyPropChange( PropertyIds.HotTrackStyle );
				}
			}
		}

			#endregion // HotTrackStyle
			
			#region HotTrackBorderStyle

		/// <summary>
		/// Determines the borders that are visible around the item.
		/// Used with relation to the HotTrackStyle property.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.HotTrackBorderStyle, which defaults to Default.</p>
		/// </remarks>
		/// <seealso cref="HotTrackStyle"/>
		/// <seealso cref="UIElementBorderStyle"/>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_HotTrackBorderStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public UIElementBorderStyle HotTrackBorderStyle
		{
			get
			{
				return this.hotTrackBorderStyle;
			}
			set
			{
				if ( value != this.hotTrackBorderStyle )
				{
					this.hotTrackBorderStyle = value;
					this.NotifyPropChange( PropertyIds.HotTrackBorderStyle );
				}
			}
		}

			#endregion // HotTrackBorderStyle
			
			#region Indent

		/// <summary>
		/// Returns or sets the amount an item will be indented, in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.Indent, which defaults to None.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Indent") ]
		[ LocalizedCategory("LC_Appearance") ]
		public int Indent
		{
			get
			{
				return this.indent;
			}
			set
			{
				if ( value != this.indent )
				{
					this.indent = value;
					this.NotifyPropChange( PropertyIds.Indent );
				}
			}
		}

			#endregion // Indent
			
			#region Style

		/// <summary>
		/// Specifies how the item is displayed. Defaults to normal button style display.
		/// <see cref="ItemStyle"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.Style, which defaults to Button.</p>
		/// <p class="note"><b>Note:</b> If ItemSettings.Style is set to Hyperlink then other formatting is ignored.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Style") ]
		[ LocalizedCategory("LC_Behavior") ]
		public ItemStyle Style
		{
			get { return this.style; }
			set
			{
				if ( value != this.style )
				{
					this.style = value;
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

			#endregion // Style

			#region UseDefaultImage

		/// <summary>
		/// Determines if the small or large image, if specified, for the owning group is used if no item image is specified.  
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.UseDefaultImage, which defaults to True.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_UseDefaultImage") ]
		[ LocalizedCategory("LC_Appearance") ]
		public DefaultableBoolean UseDefaultImage
		{
			get
			{
				return this.useDefaultImage;
			}
			set
			{
				if ( value != this.useDefaultImage )
				{
					this.useDefaultImage = value;
					this.NotifyPropChange( PropertyIds.UseDefaultImage );
				}
			}
		}

			#endregion // UseDefaultImage

			#region SeparatorStyle

		/// <summary>
		/// Returns or sets a value that determines if / how a separator is displayed between groups.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.SeparatorStyle, which defaults to Default.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_SeparatorStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public SeparatorStyle SeparatorStyle
		{
			get { return this.separatorStyle; }
			set
			{
				if ( value != this.separatorStyle )
				{
					this.separatorStyle = value;
					this.NotifyPropChange( PropertyIds.SeparatorStyle );
				}
			}
		}
			#endregion // SeparatorStyle

			#region ReserveImageSpace

		/// <summary>
		/// Returns or sets a value which determines if space is provided for an image for the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value is defaulted by ItemSettings.ReserveImageSpace, which defaults to False.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarItemSettings_P_ReserveImageSpace") ]
		[ LocalizedCategory("LC_Appearance") ]
		public DefaultableBoolean ReserveImageSpace
		{
			get{								
				return this.reserveImageSpace;
			}

			set 
			{ 
				if ( value != this.reserveImageSpace )
				{
					this.reserveImageSpace = value;

					this.NotifyPropChange( PropertyIds.ReserveImageSpace );
				}
			}
		}

			#endregion // ReserveImageSpace

		#endregion // Public Properties

		#region Overrides

		#region OnSubObjectPropChanged*

		/// <summary>
		/// Called when a subobject has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Changes are forwarded only from the two appearances objects this instance holds. A
			// change arriving from any other source is dropped here.
			if ( propChange.Source == this.appearancesLarge )
				this.NotifyPropChange( PropertyIds.AppearancesLarge, propChange );
			else if ( propChange.Source == this.appearancesSmall )
				this.NotifyPropChange( PropertyIds.AppearancesSmall, propChange );

		}

		#endregion // OnSubObjectPropChanged

		#region ToString
		/// <summary>
		/// <p>Overridden. Returns a string representation of the object.</p>
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		/// <remarks>
		/// <seealso cref="UltraExplorerBarItemOverride.ToString"/></remarks>
		public override string ToString()
		{
			// Don't return anything if in design mode, as toString is used
			// to generate subproperty values.
			if ( this.ExplorerBar != null && this.ExplorerBar.IsDesignMode )
				return string.Empty;

			return base.ToString();
		}
		#endregion //ToString

		#region ShouldSerialize
		/// <summary>
		/// Indicates whether any property values differ from the default values
		/// and therefore should be serialized.
		/// </summary>
		/// <returns>True if any property values differ from the default values otherwise false.</returns>
		public override bool ShouldSerialize()
		{	
			// Each test returns false for a default value, so the whole check is true when at
			// least one value has been set. For example, a Height of 20 with everything else left
			// at its default gives true. The base check runs last.
			return this.ShouldSerializeAppearancesLarge() || 
				this.ShouldSerializeAppearancesSmall()    ||
				this.ShouldSerializeAllowDragCopy()       ||
				this.ShouldSerializeAllowDragMove()       ||
				this.ShouldSerializeEnabled()             ||
				this.ShouldSerializeHeight()              ||
				this.ShouldSerializeHotTrackStyle()       ||
				this.ShouldSerializeHotTrackBorderStyle() ||
				this.ShouldSerializeIndent()              ||
				this.ShouldSerializeStyle()               ||
				this.ShouldSerializeUseDefaultImage()     ||
				this.ShouldSerializeSeparatorStyle()      ||
                this.ShouldSerializeReserveImageSpace() ||
				// Call the base event last because the value is the most likely to be true
				base.ShouldSerialize();
		}

		#region ShouldSerialize methods

		/// <summary>
		/// Indicates whether the AppearancesSmall property's value has changed from its default.
		/// </summary>
		/// <returns>True if the property value differs from the default value otherwise false.</returns>
		protected bool ShouldSerializeAppearancesSmall()
		{	
			// An appearances object that was allocated but never changed counts as default, so
			// reading the property alone does not cause it to be persisted.
			return null != this.appearancesSmall && this.appearancesSmall.ShouldSerialize();
		}

		/// <summary>
		/// Indicates whether the AppearancesLarge property's value has changed from its default.
		/// </summary>
		/// <returns>True if the property value differs from the default value otherwise false.</returns>
		protected bool ShouldSerializeAppearancesLarge()
		{	
			return null != this.appearancesLarge && this.appearancesLarge.ShouldSerialize();
		}
		
		/// <summary>
		/// Indicates whether the AllowDragCopy property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeAllowDragCopy()
		{
			return ItemDragStyle.Default != this.AllowDragCopy;
		}

		/// <summary>
		/// Indicates whether the AllowDragMove property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeAllowDragMove()
		{	
			return ItemDragStyle.Default != this.AllowDragMove;
		}

		/// <summary>
		/// Indicates whether the Enabled property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeEnabled()
		{
			return DefaultableBoolean.Default != this.enabled;
		}

		/// <summary>
		/// Indicates whether the Height property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeHeight()
		{
			// A Height of 0 is the default and is not persisted. Any other value, including a
			// negative one, is persisted.
			return UltraExplorerBarItemSettings.defaultHeight != this.Height;
		}

		/// <summary>
		/// Indicates whether the HotTrackStyle property's has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeHotTrackStyle()
		{
			return ItemHotTrackStyle.Default != this.HotTrackStyle;
		}

		/// <summary>
		/// Indicates whether the HotTrackBorderStyle property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeHotTrackBorderStyle()
		{
			return UIElementBorderStyle.Default != this.HotTrackBorderStyle;
		}

		/// <summary>
		/// Indicates whether the Indent property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeIndent()
		{
			// The default indent is -1, not 0, so an explicit Indent of 0 differs from the default
			// and is persisted.
			return UltraExplorerBarItemSettings.defaultIndent != this.Indent;
		}

		/// <summary>
		/// Indicates whether the Style property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeStyle()
		{
			// Style is compared with ItemStyle.Default only, so any explicitly set style,
			// including Button, is persisted.
			return ItemStyle.Default != this.Style; // can't test by comparing with DC because of hyperlink
		}

		/// <summary>
		/// Indicates whether the UseDefaultImage property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeUseDefaultImage()
		{
			return DefaultableBoolean.Default != this.UseDefaultImage;
		}

		/// <summary>
		/// Indicates whether the SeparatorStyle property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeSeparatorStyle()
		{
			return SeparatorStyle.Default != this.SeparatorStyle;
		}

		/// <summary>
		/// Indicates whether the ReserveImageSpace property has a value other than the default value for the property.
		/// </summary>
		/// <returns>True if the property has a value other than the default value for the property, otherwise False.</returns>
		protected bool ShouldSerializeReserveImageSpace()
		{
			return DefaultableBoolean.Default != this.ReserveImageSpace;
		}

		#endregion //ShouldSerialize methods
		#endregion //ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Always ) ]
		public override void Reset()
		{
			// Resetting the appearances never allocates them: each reset method does nothing while
			// its field is null. Each one that does exist raises its own change notification.
			this.ResetAppearancesLarge();
			this.ResetAppearancesSmall();

			this.ResetAllowDragCopy();
			this.ResetAllowDragMove();
			this.ResetEnabled();
			this.ResetHeight();
			this.ResetHotTrackStyle();
			this.ResetHotTrackBorderStyle();
			this.ResetIndent();
			this.ResetStyle();
			this.ResetUseDefaultImage();
			this.ResetSeparatorStyle();
			this.ResetReserveImageSpace();

			//Reset Base settings
			//
			base.Reset();
		}

		/// <summary>
		/// Resets AppearancesSmall to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearancesSmall()
		{
			if ( this.appearancesSmall != null )
			{
				// The existing appearances instance is reset in place rather than replaced, so its
				// subscription to the change handler stays in effect.
				this.appearancesSmall.Reset( );
				this.NotifyPropChange( PropertyIds.AppearancesSmall );
			}
		}

		/// <summary>
		/// Resets AppearancesLarge to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearancesLarge()
		{
			if ( this.appearancesLarge != null )
			{
				this.appearancesLarge.Reset( );
				this.NotifyPropChange( PropertyIds.AppearancesLarge );
			}
		}

		/// <summary>
		/// Resets AllowDragCopy to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowDragCopy()
		{
			// Assigning through the property means a notification is raised only when the value
			// actually changes. Resetting a value that is already at its default raises nothing.
			this.AllowDragCopy = ItemDragStyle.Default;
		}

		/// <summary>
		/// Resets AllowDragMove to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowDragMove()
		{
			this.AllowDragMove = ItemDragStyle.Default;
		}

		/// <summary>
		/// Resets Enabled to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEnabled()
		{
			this.Enabled = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets Height to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHeight()
		{
			this.Height = UltraExplorerBarItemSettings.defaultHeight;
		}

		/// <summary>
		/// Resets HotTrackStyle to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackStyle()
		{
			this.HotTrackStyle = ItemHotTrackStyle.Default;
		}

		/// <summary>
		/// Resets HotTrackBorderStyle to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackBorderStyle()
		{
			this.HotTrackBorderStyle = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets Indent to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIndent()
		{
			this.Indent = UltraExplorerBarItemSettings.defaultIndent;
		}

		/// <summary>
		/// Resets Style to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetStyle()
		{
			this.Style = ItemStyle.Default;
		}

		/// <summary>
		/// Resets UseDefaultImage to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetUseDefaultImage()
		{
			this.UseDefaultImage = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets SeparatorStyle to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSeparatorStyle()
		{
			this.SeparatorStyle = SeparatorStyle.Default;
		}

		/// <summary>
		/// Resets ReserveImageSpace to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetReserveImageSpace()
		{
			this.ReserveImageSpace = DefaultableBoolean.Default;
		}

		#endregion // Reset

		#endregion // Overrides

		#region Internal/Private Methods/Properties

		#region Clone
		
		internal UltraExplorerBarItemSettings Clone( )
		{
			// The copy shares this object's owner. InitializeFrom then fills in all the values.
			UltraExplorerBarItemSettings newUltraExplorerBarItemSettings
				= new UltraExplorerBarItemSettings(this.Owner);

			newUltraExplorerBarItemSettings.InitializeFrom( this );

			return newUltraExplorerBarItemSettings;
		}
		#endregion // Clone

		#region InitializeFrom

		/// <summary>
		/// Copies the property values from the source item settings object
		/// </summary>
		/// <param name="sourceItemSettings">The object that whose property values will be copied</param>
		protected internal override void InitializeFrom( UltraExplorerBarSettingsBase sourceItemSettings )
		{
			// Base values are copied first, and the item-specific fields below then overwrite this
			// object's own state. Every field is replaced and none is merged, so copying onto an
			// object with existing settings discards them.
			base.InitializeFrom( sourceItemSettings );

			// The cast yields null when the source is a different settings type, and the next line
			// would then throw. Callers must pass an UltraExplorerBarItemSettings.
			UltraExplorerBarItemSettings source = sourceItemSettings as UltraExplorerBarItemSettings;

			//Clone the values.
			this.allowDragCopy		  = source.AllowDragCopy;
			this.allowDragMove		  = source.AllowDragMove;
			// AppearancesLarge and AppearancesSmall are read through the public getters, which
			// allocate an empty appearances object on the source when none exists yet. Copying
			// therefore always gives both objects an appearances instance, even when the source
			// never had one. The clones here are hooked to SubObjectPropChangeHandler, like
			// the instances the getters create.
			this.appearancesLarge	  = source.AppearancesLarge.Clone();
			this.appearancesSmall	  = source.AppearancesSmall.Clone();
			this.appearancesLarge.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			this.appearancesSmall.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			this.enabled			  = source.enabled;
			this.height				  = source.height;
			this.hotTrackStyle		  = source.hotTrackStyle;
			this.hotTrackBorderStyle  = source.hotTrackBorderStyle;
			this.indent				  = source.indent;
			this.style				  = source.style;
			this.useDefaultImage	  = source.useDefaultImage;
			this.separatorStyle		  = source.separatorStyle;
			this.reserveImageSpace    = source.reserveImageSpace;
		}

		#endregion // InitializeFrom

		#region Item

		/// <summary>
		/// Returns the owning item for this UltraExplorerBarItemSettings object.
		/// </summary>
		internal UltraExplorerBarItem Item
		{
			// This returns null when the owner is not an UltraExplorerBarItem, or when the object
			// was created with no owner, as the parameterless and deserializing constructors do.
			get { return this.Owner as UltraExplorerBarItem; }
		}		
		#endregion // Item

		#endregion Internal/Private Methods/Properties
	}
}
