#pragma warning disable 1591

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Text;


using System.Runtime.Serialization;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Object which encapsulates a group's customizable settings
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraExplorerBarGroupSettings : UltraExplorerBarSettingsBase, ISerializable
	{
		private DefaultableBoolean allowDrag = DefaultableBoolean.Default;
		// Drop Between Groups
		// 
		private DefaultableBoolean allowItemDrop = DefaultableBoolean.Default;

		private DefaultableBoolean allowItemUncheck = DefaultableBoolean.Default;

		// Individual Group Appearances in Outlook Short Cut: Spec 3.9.6
		//
		private UltraExplorerBarGroupAppearances appearancesSmall = null;

		// Individual Group Appearances in Outlook Short Cut: Spec 3.9.6
		//
		private UltraExplorerBarGroupAppearances appearancesLarge = null;

		// UIElementButtonStyle 
		//
		private UIElementButtonStyle headerButtonStyle = UIElementButtonStyle.Default;

		private UIElementBorderStyle borderStyleItemArea = UIElementBorderStyle.Default;

		// Hide Group Header & Add Hide Group Header Context Menu Item
		//
		private DefaultableBoolean headerVisible = DefaultableBoolean.Default;

		// Add support for item Margins
		private Margins itemAreaOuterMargins = null;
		private Margins itemAreaOuterMarginsResolved = null;		// cached resolved margins
		private ItemSortType itemSort = ItemSortType.Default;
		private IComparer itemSortComparer = null;
		
		private GroupStyle style = GroupStyle.Default;

		/// <summary>
		/// -1 is the sentinel for "not set". ShouldSerializeContainerHeight and
		/// ResetContainerHeight both depend on this exact value.
		/// </summary>
		private int containerHeight = -1;

		private Margins itemAreaInnerMargins = null;
		private Margins itemAreaInnerMarginsResolved = null;	// cached resolved margins
		
		// Group Navigation Options
		//
		private DefaultableBoolean navigationAllowHide = DefaultableBoolean.Default;
	
		private DefaultableBoolean showExpansionIndicator = DefaultableBoolean.Default;

		/// <summary>
		/// UltraExplorerBarGroupSettings constructor
		/// </summary>
		public UltraExplorerBarGroupSettings( object owner ) : base( owner )
		{
		}

        #region Private/Internal methods and properties


        #region De/Serializing
        /// <summary>
        /// UltraExplorerBarGroupSettings constructor used for deserialization
        /// </summary>
        protected UltraExplorerBarGroupSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // initialize the member variables to their defaults
            allowDrag = DefaultableBoolean.Default;
            allowItemDrop = DefaultableBoolean.Default;
            allowItemUncheck = DefaultableBoolean.Default;
            appearancesSmall = null;
            appearancesLarge = null;
            headerButtonStyle = UIElementButtonStyle.Default;
            borderStyleItemArea = UIElementBorderStyle.Default;
            headerVisible = DefaultableBoolean.Default;
            itemAreaOuterMargins = null;
            itemAreaOuterMarginsResolved = null;
            itemSort = ItemSortType.Default;
            itemSortComparer = null;
            style = GroupStyle.Default;
            containerHeight = -1;
            itemAreaInnerMargins = null;
            itemAreaInnerMarginsResolved = null;
            navigationAllowHide = DefaultableBoolean.Default;
            showExpansionIndicator = DefaultableBoolean.Default;

            // now get all the serialized values for this object
            SerializationEntry serEntry;
            // ItemSortComparer is never written to the stream, so after deserialization it is
            // always null.
            foreach (SerializationEntry entry in info)
            {
                serEntry = entry;

                // Entry names must match the keys written in GetObjectData exactly. Unknown names,
                // including ones handled by the base class, are ignored here.
                switch (serEntry.Name)
                {
                    case "AllowDrag":
                        allowDrag = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), allowDrag);
                        break;
                    case "AllowItemDrop":
                        allowItemDrop = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), allowItemDrop);
                        break;
                    case "AllowItemUncheck":
                        allowItemUncheck = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), allowItemUncheck);
                        break;
                    case "AppearancesLarge":
                        appearancesLarge = (UltraExplorerBarGroupAppearances)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarGroupAppearances), appearancesLarge);
                        break;
                    case "AppearancesSmall":
                        appearancesSmall = (UltraExplorerBarGroupAppearances)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarGroupAppearances), appearancesSmall);
                        break;
                    case "ContainerHeight":
                        containerHeight = (int)Utils.DeserializeProperty(entry, typeof(int), containerHeight);
                        break;
                    case "HeaderButtonStyle":
                        headerButtonStyle = (UIElementButtonStyle)Utils.DeserializeProperty(entry, typeof(UIElementButtonStyle), headerButtonStyle);
                        break;
                    case "BorderStyleItemArea":
                        borderStyleItemArea = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), borderStyleItemArea);
                        break;
                    case "HeaderVisible":
                        headerVisible = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), headerVisible);
                        break;
                    case "ItemAreaOuterMargins":
                        itemAreaOuterMargins = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), itemAreaOuterMargins);
                        break;
                    case "ItemAreaInnerMargins":
                        itemAreaInnerMargins = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), itemAreaInnerMargins);
                        break;
                    case "ItemSort":
                        itemSort = (ItemSortType)Utils.DeserializeProperty(entry, typeof(ItemSortType), itemSort);
                        break;
                    case "NavigationAllowHide":
                        navigationAllowHide = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), navigationAllowHide );
                        break;
                    case "ShowExpansionIndicator":
                        showExpansionIndicator = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), showExpansionIndicator);
                        break;
                    case "Style":
                        style = (GroupStyle)Utils.DeserializeProperty(entry, typeof(GroupStyle), style);
                        break;
                }
            }
        }

        /// <summary>
        /// Called during serialization to populate the serialized properties.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first. Only non-default values get an entry, and that
            // matches the missing-entry defaults the deserializing constructor falls back on.
            base.GetObjectData(info, context);

            if (this.ShouldSerializeAllowDrag())
                Utils.SerializeProperty(info, "AllowDrag", this.allowDrag);

            if (this.ShouldSerializeAllowItemDrop())
                Utils.SerializeProperty(info, "AllowItemDrop", this.allowItemDrop);

            if (this.ShouldSerializeAllowItemUncheck())
                Utils.SerializeProperty(info, "AllowItemUncheck", this.allowItemUncheck);

            if (this.ShouldSerializeAppearancesLarge())
                Utils.SerializeProperty(info, "AppearancesLarge", this.appearancesLarge);

            if (this.ShouldSerializeAppearancesSmall())
                Utils.SerializeProperty(info, "AppearancesSmall", this.appearancesSmall);

            if (this.ShouldSerializeContainerHeight())
                Utils.SerializeProperty(info, "ContainerHeight", this.containerHeight);

            if (this.ShouldSerializeHeaderButtonStyle())
                Utils.SerializeProperty(info, "HeaderButtonStyle", this.headerButtonStyle);

            if (this.ShouldSerializeBorderStyleItemArea())
                Utils.SerializeProperty(info, "BorderStyleItemArea", this.borderStyleItemArea);

            if (this.ShouldSerializeHeaderVisible())
                Utils.SerializeProperty(info, "HeaderVisible", this.headerVisible);

            if (this.ShouldSerializeItemAreaOuterMargins())
                Utils.SerializeProperty(info, "ItemAreaOuterMargins", this.itemAreaOuterMargins);

            if (this.ShouldSerializeItemAreaInnerMargins())
                Utils.SerializeProperty(info, "ItemAreaInnerMargins", this.itemAreaInnerMargins);

            if (this.ShouldSerializeItemSort())
                Utils.SerializeProperty(info, "ItemSort", this.itemSort);

            if (this.ShouldSerializeNavigationAllowHide())
                Utils.SerializeProperty(info, "NavigationAllowHide", this.navigationAllowHide);

            if (this.ShouldSerializeShowExpansionIndicator())
                Utils.SerializeProperty(info, "ShowExpansionIndicator", this.showExpansionIndicator);

            if (this.ShouldSerializeStyle())
                Utils.SerializeProperty(info, "Style", this.style);
        }
        #endregion //De/Serializing


        #region Initialize
        /// <summary>
        /// Internal initialize function. Called by explorer bar when settings object is connected 
        /// up with an owner.
        /// </summary>
        /// <param name="owner"></param>
        protected internal override void Initialize(object owner)
        {
            base.Initialize(owner);
            
            // The appearances are only initialized if they already exist. Calling the getters
            // would create empty ones, and that would pass through the ShouldSerialize checks
            // anyway but allocate for no reason.
            if (this.HasAppearancesLarge)
                this.AppearancesLarge.Initialize(this);

            if (this.HasAppearancesSmall)
                this.AppearancesSmall.Initialize(this);
        }
        #endregion // Initialize


        #endregion // Private/Internal methods and properties


        #region Public Properties
        /// <summary>
        /// Return or set a whether a group can be dragged.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowDrag")]
        public DefaultableBoolean AllowDrag
        {
			get { return this.allowDrag; }
			set
			{
	            if (value != this.allowDrag)
				{
					this.allowDrag = value;
					this.NotifyPropChange( PropertyIds.AllowDrag );
				}
			}
        }

		// Drop Between Groups
		// 
		/// <summary>
		/// Indicates whether an item is allowed to be dragged into a group (i.e. dropped into a group)
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowItemDrop")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowItemDrop
		{
			get { return this.allowItemDrop; }
			set
			{
				if (value != this.allowItemDrop)
				{
					this.allowItemDrop = value;
					this.NotifyPropChange( PropertyIds.AllowItemDrop );
				}
			}
		}

		/// <summary>
		/// Indicates whether an item can be automatically unchecked when the user checks another item in the group. Applies to groups that do 
		/// not have the UltraExplorerBarItemSettings.AllowCheck property set to UltraExplorerBarAllowCheck.Single.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AllowItemUncheck")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowItemUncheck
		{
			get { return this.allowItemUncheck; }
			set
			{
				if (value != this.allowItemUncheck)
				{
					this.allowItemUncheck = value;
					this.NotifyPropChange(PropertyIds.AllowItemUncheck);
				}
			}
		}

		// Individual Group Appearances in Outlook Short Cut: Spec 3.9.6
		//
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AppearancesSmall")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UltraExplorerBarGroupAppearances AppearancesSmall
        {
			get
			{
				if ( null == this.appearancesSmall )
				{
					// Created on first read, and this object's handler is attached so that changes
					// inside the appearance are forwarded as AppearancesSmall changes.
					// HasAppearancesSmall reports whether this has happened yet.
					this.appearancesSmall = new UltraExplorerBarGroupAppearances( this );	
                    this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesSmall;
			}
        }

        /// <summary>
        /// Indicates whether this object has /AppearancesSmall set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasAppearancesSmall
        {
            get { return !(null == this.appearancesSmall); }
        }
		
		// Individual Group Appearances in Outlook Short Cut: Spec 3.9.6
		//
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_AppearancesLarge")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraExplorerBarGroupAppearances AppearancesLarge
        {
			get
			{
				if ( null == this.appearancesLarge )
				{
					// Created on first read, with this object's handler attached, so that changes
					// inside are forwarded as AppearancesLarge changes.
					this.appearancesLarge = new UltraExplorerBarGroupAppearances( this );
                    this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesLarge;
			}
        }

        /// <summary>
        /// Indicates whether this object has /AppearancesLarge set.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable(false)]
        public bool HasAppearancesLarge
        {
            get { return !(null == this.appearancesLarge); }
        }

		
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ContainerHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int ContainerHeight
		{
			get
			{
				return this.containerHeight;
			}
			set
			{
				if ( value != this.containerHeight )
				{
					// -1 means "use default" and is the lowest value allowed, so anything below -1
					// throws. The check sits inside the inequality test, so assigning a value
					// equal to the current one never validates it.
					if ( value < -1 )
						throw new ArgumentException(SR.GetString("LE_V2_Exception_12") );
					
					this.containerHeight = value;
					this.NotifyPropChange( PropertyIds.ContainerHeight );
				}
			}
		}


        /// <summary>
        /// Return or set a UIElementButtonStyle that controls the border around each group's expand/collapse button
        /// </summary>

		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_HeaderButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
        public UIElementButtonStyle HeaderButtonStyle
        {
			get { return this.headerButtonStyle; }
			set
			{
				if ( value != this.headerButtonStyle )
				{
					this.headerButtonStyle = value;
					this.NotifyPropChange( PropertyIds.HeaderButtonStyle );
				}
			}
        }

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_BorderStyleItemArea")]
		public UIElementBorderStyle BorderStyleItemArea
		{
			get
			{
				return this.borderStyleItemArea;
			}
			set
			{
				if ( this.borderStyleItemArea != value )
				{
					this.borderStyleItemArea = value;
					this.NotifyPropChange( PropertyIds.BorderStyleItemArea );
				}
			}
		}

		/// <summary>
		/// Indicates whether the group header is visible.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_HeaderVisible")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean HeaderVisible
		{
			get
			{ 
				return headerVisible; 
			}
			set
			{ 
				if ( this.headerVisible != value )
				{ 
					this.headerVisible = value;
					this.NotifyPropChange( PropertyIds.HeaderVisible );
				}
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemAreaOuterMargins")]
		public Margins ItemAreaOuterMargins
		{
			get
			{
				if ( null == this.itemAreaOuterMargins )
				{
					// -1 on a side means "not set" and is what the Resolved getters replace with a
					// style default. Creating this object lazily lets
					// ShouldSerializeItemAreaOuterMargins stay false until something actually
					// reads or sets it.
					this.itemAreaOuterMargins = new Margins(-1,-1,-1,-1, false);
					this.itemAreaOuterMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.itemAreaOuterMargins;
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemAreaInnerMargins")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Margins ItemAreaInnerMargins
		{
			get
			{
				if ( null == this.itemAreaInnerMargins )
				{
					this.itemAreaInnerMargins = new Margins(-1,-1,-1,-1, false);
					this.itemAreaInnerMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.itemAreaInnerMargins;
			}
		}
		
		/// <summary>
		/// Returns the ItemAreaOuterMargins object with all the resolved ovewrides.
		/// </summary>
		[Browsable(false) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Margins ItemAreaOuterMarginsResolved
		{
			get
			{
				// If no explorer bar is attached, the result is a fresh all-zero Margins that is
				// not cached, and ItemAreaOuterMargins is not touched or created.
				if (this.ExplorerBar == null)
					return new Margins(0, 0, 0, 0, false);

				// A new Margins is created on every get, so a caller that holds on to an earlier
				// result never sees later changes. The cached field only keeps the most recent
				// result.
				this.itemAreaOuterMarginsResolved = new Margins( 0, 0, 0, 0, false);
				// In the Office 2003 navigation pane style, an unset (-1) side resolves to 0,
				// except Bottom, which resolves to 1. An explicit value, including 0, is always
				// used unchanged.
				if (ExplorerBar.IsViewStyleOffice2003 && ExplorerBar.IsOutlookNavigationPaneStyle)				{
					if (this.ItemAreaOuterMargins.Left == -1) 
						this.itemAreaOuterMarginsResolved.Left = 0;
					else 
						this.itemAreaOuterMarginsResolved.Left = this.ItemAreaOuterMargins.Left;

					if (this.ItemAreaOuterMargins.Top == -1) 
						this.itemAreaOuterMarginsResolved.Top = 0;
					else 
						this.itemAreaOuterMarginsResolved.Top = this.ItemAreaOuterMargins.Top;

					if (this.ItemAreaOuterMargins.Right == -1) 
						this.itemAreaOuterMarginsResolved.Right = 0;
					else 
						this.itemAreaOuterMarginsResolved.Right = this.ItemAreaOuterMargins.Right;

					if (this.ItemAreaOuterMargins.Bottom == -1) 
						this.itemAreaOuterMarginsResolved.Bottom = 1;
					else 
						this.itemAreaOuterMarginsResolved.Bottom = this.ItemAreaOuterMargins.Bottom;
				}
				else
				{
					// set the outer margins to larger by default in the listbar style
					if (this.ItemAreaOuterMargins.Left == -1) 
						this.itemAreaOuterMarginsResolved.Left = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
					else 
						this.itemAreaOuterMarginsResolved.Left = this.ItemAreaOuterMargins.Left;

					if (this.ItemAreaOuterMargins.Top == -1) 
						this.itemAreaOuterMarginsResolved.Top = this.ExplorerBar.IsViewStyleExplorerBar ? 0 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
					else 
						this.itemAreaOuterMarginsResolved.Top = this.ItemAreaOuterMargins.Top;

					if (this.ItemAreaOuterMargins.Right == -1) 
						this.itemAreaOuterMarginsResolved.Right = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
					else 
						this.itemAreaOuterMarginsResolved.Right = this.ItemAreaOuterMargins.Right;

					if (this.ItemAreaOuterMargins.Bottom == -1) 
						this.itemAreaOuterMarginsResolved.Bottom = this.ExplorerBar.IsViewStyleExplorerBar ? 1 : this.ExplorerBar.IsListbarStyle ? 5 : 2;
					else 
						this.itemAreaOuterMarginsResolved.Bottom = this.ItemAreaOuterMargins.Bottom;
				}

				return this.itemAreaOuterMarginsResolved; 
			}
		}

		/// <summary>
		/// Returns the ItemAreaInnerMargins object with all the resolved ovewrides.
		/// </summary>
		[Browsable(false) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Margins ItemAreaInnerMarginsResolved
		{
			get
			{
				// If no explorer bar is attached, the result is a fresh all-zero Margins and the
				// cache field is left as it is.
				if (this.ExplorerBar == null)
					return new Margins(0, 0, 0, 0, false);

				this.itemAreaInnerMarginsResolved = new Margins( 0, 0, 0, 0, false);

				// Explorer bar view resolves unset sides to 12/9/5/9 (left/top/right/bottom), and
				// every other style resolves them to 0. For example, Left=4 with the rest unset
				// gives 4,9,5,9 in explorer bar view.
				if (this.ItemAreaInnerMargins.Left == -1) 
					this.itemAreaInnerMarginsResolved.Left = this.ExplorerBar.IsViewStyleExplorerBar ? 12 : 0;
				else 
					this.itemAreaInnerMarginsResolved.Left = this.ItemAreaInnerMargins.Left;

				if (this.ItemAreaInnerMargins.Top == -1) 
					this.itemAreaInnerMarginsResolved.Top = this.ExplorerBar.IsViewStyleExplorerBar ? 9 : 0;
				else 
					this.itemAreaInnerMarginsResolved.Top = this.ItemAreaInnerMargins.Top;

				if (this.ItemAreaInnerMargins.Right == -1) 
					this.itemAreaInnerMarginsResolved.Right = this.ExplorerBar.IsViewStyleExplorerBar ? 5 : 0;
				else 
					this.itemAreaInnerMarginsResolved.Right = this.ItemAreaInnerMargins.Right;

				if (this.ItemAreaInnerMargins.Bottom == -1) 
					this.itemAreaInnerMarginsResolved.Bottom = this.ExplorerBar.IsViewStyleExplorerBar ? 9 : 0;
				else 
					this.itemAreaInnerMarginsResolved.Bottom = this.ItemAreaInnerMargins.Bottom;

				return this.itemAreaInnerMarginsResolved;
			}
		}

		// Add support for item Sorting UWE562 Extender - Sort Items Within A Group
		/// <summary>
		/// Determines how items are sorted within the group.
		/// </summary>
	
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ItemSort")]
		public ItemSortType ItemSort
		{
			get
			{
				return this.itemSort;
			}
			set
			{
				if ( value != this.itemSort ) 
				{
					this.itemSort = value;
					this.NotifyPropChange ( PropertyIds.ItemSort );
				}			
			}
		}

		/// <summary>
		/// Returns or sets the user defined sorting criteria for use with the ExplorerBarItemSort.UserDefined sort order.
		/// </summary>
		/// <remarks>
		/// <p class="body">The specified object is expected to implement the <b>System.Collections.IComparer</b> interface. The comparer is used internally when sorting items added to the group when <see cref="ItemSort"/> property of the group is set to <b>ItemSortType.UserDefined</b>.</p>
		/// <seealso cref="UltraExplorerBarGroupSettings.ItemSort"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public IComparer ItemSortComparer
		{
			get
			{
				return this.itemSortComparer;
			}
			set
			{
				if ( value != this.itemSortComparer ) 
				{
					this.itemSortComparer = value;
					this.NotifyPropChange ( PropertyIds.ItemSortComparer );
				}
			}
		}

		// Group Navigation Options
		//
		/// <summary>
		/// Indicates whether clicking an expanded group will cause it to collapse.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_NavigationAllowHide")]
		public DefaultableBoolean NavigationAllowHide
		{ 
			get
			{
				return this.navigationAllowHide;
			}
			set
			{
				if ( value != this.navigationAllowHide )
				{
					this.navigationAllowHide = value;
					this.NotifyPropChange( PropertyIds.NavigationAllowHide );
				}
			}
		}
		protected bool ShouldSerializeNavigationAllowHide()
		{
			return this.navigationAllowHide != DefaultableBoolean.Default;
		}
		/// <summary>
		/// Resets the NavigationAllowHide property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNavigationAllowHide()
		{
			this.NavigationAllowHide = DefaultableBoolean.Default;
		}


		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_Style")]
		public GroupStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					this.style = value;
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		/// <summary>
		/// Indicates whether a group will expand items on mouse hover or if the user will have to click the group to expand the item.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarGroupSettings_P_ShowExpansionIndicator")]
		public DefaultableBoolean ShowExpansionIndicator
		{
			get
			{
				return showExpansionIndicator;
			}
			set
			{
				if ( showExpansionIndicator != value )
				{
					showExpansionIndicator = value;
					this.NotifyPropChange( PropertyIds.ShowExpansionIndicator );
				}
			}
		}

        #endregion // Public Properties


        #region Internal Methods
		internal void InternalSetStyle( GroupStyle style )
		{
			// Sets the field without NotifyPropChange, so listeners are not told about this
			// change.
			this.style = style;
		}
		#endregion //Internal Methods
        

        #region Overridden Methods

        /// <summary>
        /// Called when a sub object propchange notification is first received.
        /// </summary>
        /// <param name="propChange"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Each change is matched to its source by reference. Once a field has been replaced by
            // an unsubscribed instance, changes from that instance never arrive here.
            if (propChange.Source == this.appearancesLarge)
            {
                this.NotifyPropChange(PropertyIds.AppearancesLarge, propChange);
                return;
            }

            if (propChange.Source == this.appearancesSmall)
            {
                this.NotifyPropChange(PropertyIds.AppearancesSmall, propChange);
                return;
            }

            if (propChange.Source == this.itemAreaOuterMargins)
            {
                this.NotifyPropChange(PropertyIds.ItemAreaOuterMargins, propChange);
                return;
            }

            if (propChange.Source == this.itemAreaInnerMargins)
            {
                this.NotifyPropChange(PropertyIds.ItemAreaInnerMargins, propChange);
                return;
            }

        }

		/// <summary>
		/// Returns string representation of this group's settings.
		/// </summary>
		/// <returns></returns>
		// Added to make the collection easier to use in the debugger.
		//
		public override string ToString()
		{
			// At design time an empty string is returned so that no type name appears in the
			// designer's property grid text.
			if ( this.ExplorerBar != null && this.ExplorerBar.IsDesignMode )
				return "";

			return base.ToString();
		}
        #endregion // Overridden Methods

        # region ShouldSerializeXXX Methods


		/// <summary>
		/// Indicates whether any property of this object should be persisted.
		/// </summary>
        public override bool ShouldSerialize()
		{
			// Any single non-default setting, or base state, is enough to make the whole object
			// persist. Each check must match one in GetObjectData, except ItemSortComparer.
			return this.ShouldSerializeAllowDrag				() ||
                   // Drop Between Groups
                   //
				   this.ShouldSerializeAllowItemDrop			() ||

				   this.ShouldSerializeAllowItemUncheck			() ||

				   this.ShouldSerializeAppearancesLarge			() ||
                   this.ShouldSerializeAppearancesSmall			() ||
                   this.ShouldSerializeContainerHeight			() ||
		           this.ShouldSerializeHeaderButtonStyle		() ||
                   this.ShouldSerializeBorderStyleItemArea		() ||
                   this.ShouldSerializeHeaderVisible			() ||
                   this.ShouldSerializeItemSort					() ||
                   this.ShouldSerializeItemSortComparer			() ||
                   this.ShouldSerializeStyle					() ||
                   this.ShouldSerializeItemAreaOuterMargins     () ||
                        this.ShouldSerializeItemAreaInnerMargins () ||

                        // Group Navigation Options
                        //
                        this.ShouldSerializeNavigationAllowHide () ||
                        this.ShouldSerializeShowExpansionIndicator() ||

                        base.ShouldSerialize();
		}


		public bool ShouldSerializeAllowDrag()
		{
			return this.allowDrag != DefaultableBoolean.Default;
		}
        // Drop Between Groups
        public bool ShouldSerializeAllowItemDrop()
		{
			return this.allowItemDrop != DefaultableBoolean.Default;
		}

		public bool ShouldSerializeAllowItemUncheck()
		{
			return this.allowItemUncheck != DefaultableBoolean.Default;
		}


		public bool ShouldSerializeContainerHeight()
		{
			return this.containerHeight != -1;
		}
		

		public bool ShouldSerializeHeaderButtonStyle()
		{
			return this.headerButtonStyle != UIElementButtonStyle.Default;
		}

		
		public bool ShouldSerializeBorderStyleItemArea()
		{
			return this.borderStyleItemArea != UIElementBorderStyle.Default;
		}

		
		public bool ShouldSerializeHeaderVisible()
		{
			return this.headerVisible != DefaultableBoolean.Default;
		}

		public bool ShouldSerializeItemAreaOuterMargins()
		{
			return null != this.itemAreaOuterMargins && this.itemAreaOuterMargins.ShouldSerialize();
		}

		public bool ShouldSerializeItemAreaInnerMargins()
		{
			return null != this.itemAreaInnerMargins && this.itemAreaInnerMargins.ShouldSerialize();
		}

		
		public bool ShouldSerializeItemSort()
		{
			return this.itemSort != ItemSortType.Default;
		}

		/// <summary>
		/// Returns true for any comparer, so ShouldSerialize() reports state to persist even though
		/// GetObjectData never writes the comparer.
		/// </summary>
		public bool ShouldSerializeItemSortComparer()
		{
			return this.itemSortComparer != null;
		}
	
		
		public bool ShouldSerializeStyle()
		{
			return this.style != GroupStyle.Default;
		}

        /// <summary>
        /// Indicates whether the /AppearancesSmall property should be persisted
        /// </summary>
        protected bool ShouldSerializeAppearancesSmall()
        {
            // A never-accessed (null) appearance counts as default, so reading it only for display
            // does not cause it to be persisted.
            return null != this.appearancesSmall && appearancesSmall.ShouldSerialize();
        }

        /// <summary>
        /// Indicates whether the /AppearancesLarge property should be persisted
        /// </summary>
        protected bool ShouldSerializeAppearancesLarge()
        {
            return null != this.appearancesLarge && appearancesLarge.ShouldSerialize();
        }
		
		public bool ShouldSerializeShowExpansionIndicator()
		{
			return showExpansionIndicator != DefaultableBoolean.Default;
		}

        #endregion //ShouldSerializeXXX Methods


        #region Reset Methods

		[EditorBrowsable( EditorBrowsableState.Always )]
		public override void Reset()
		{
			this.ResetAllowDrag(); 
            // Drop Between Groups
            this.ResetAllowItemDrop(); 

			this.ResetAllowItemUncheck();

			// The appearance objects are reset in place and kept, so their event subscriptions
			// survive. The margins are replaced instead.
			this.ResetAppearancesSmall();
            this.ResetAppearancesLarge();
		    this.ResetContainerHeight();
            this.ResetHeaderButtonStyle();
			this.ResetBorderStyleItemArea();
            this.ResetHeaderVisible();
			this.ResetItemAreaOuterMargins();
			this.ResetItemAreaInnerMargins();
			this.ResetItemSort();
			this.ResetItemSortComparer();

            // Group Navigation Options
            //
            this.ResetNavigationAllowHide();
			this.ResetShowExpansionIndicator();

			this.ResetStyle();

			// The base reset runs last, after every group-level property has raised its own change
			// notification.
			base.Reset();
		}
	
		/// <summary>
		/// Resets the AllowDrag property to its default
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetAllowDrag()
		{
			this.AllowDrag = DefaultableBoolean.Default;
		}

        // Drop Between Groups
		/// <summary>
		/// Resets the AllowItemDrop property to its default
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )] 
        public void ResetAllowItemDrop()
		{
			this.AllowItemDrop = DefaultableBoolean.Default;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )] 
        public void ResetAllowItemUncheck()
		{
			this.AllowItemUncheck = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the AppearancesSmall property to its default value All properties in AppearancesSmall are also reset to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetAppearancesSmall()
		{
			// Nothing happens when the appearance was never created, and that means no
			// notification is sent.
			if ( null != this.appearancesSmall )
			{
				this.appearancesSmall.Reset();
				
				this.NotifyPropChange( PropertyIds.AppearancesSmall );
			}
		}

		/// <summary>
		/// Resets the AppearancesLarge property to its default value All properties in AppearancesLarge are also reset to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetAppearancesLarge()
		{
			if ( null != this.appearancesLarge )
			{
				this.appearancesLarge.Reset();
				
				this.NotifyPropChange( PropertyIds.AppearancesLarge );
			}
		}

		/// <summary>
		/// Resets the ContainerHeight property to its default
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetContainerHeight()
		{
			this.ContainerHeight = -1;
		}

		/// <summary>
		/// Resets the HeaderButtonStyle property to its default
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetHeaderButtonStyle()
		{
			this.HeaderButtonStyle = UIElementButtonStyle.Default;
		}
		
		/// <summary>
		/// Resets the BorderStyleItemArea property to its default
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetBorderStyleItemArea()
		{
			this.BorderStyleItemArea = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the HeaderVisible property to its default
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetHeaderVisible()
		{
			this.HeaderVisible = DefaultableBoolean.Default;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetItemAreaOuterMargins()
		{
			// The old Margins is replaced rather than reset, and the new one is hooked to
			// SubObjectPropChanged so later edits to its sides reach OnSubObjectPropChanged.
			this.itemAreaOuterMargins = new Margins(-1, -1, -1, -1, false);
			this.itemAreaOuterMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.ItemAreaOuterMargins );
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetItemAreaInnerMargins()
		{
			// Same as the outer margins: the replacement instance is subscribed to
			// SubObjectPropChanged, so later side edits are reported.
			this.itemAreaInnerMargins = new Margins(-1, -1, -1, -1, false);
			this.itemAreaInnerMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.ItemAreaInnerMargins );
		}

		/// <summary>
		/// Resets the ItemSort property to its default
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		// Add support for item Sort UWE562 Extender - Sort Items Within A Group
		public void ResetItemSort()
		{
			this.ItemSort = ItemSortType.Default;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetItemSortComparer()
		{
			this.ItemSortComparer = null;
		}
	
		/// <summary>
		/// Resets the Style property to its default
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetStyle()
		{
			this.Style = GroupStyle.Default;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )] 
		public void ResetShowExpansionIndicator()
		{
			this.ShowExpansionIndicator = DefaultableBoolean.Default;
		}

        # endregion //Reset Methods

        #region Clone Methods
        internal UltraExplorerBarGroupSettings Clone()
        {
            // Create new object.
            //
            UltraExplorerBarGroupSettings clone = new UltraExplorerBarGroupSettings(this.Owner);

            // Copy all of the properties.
            //
            clone.InitializeFrom(this);

            // Have the clone return ... itself!
            // 
            return clone;
        }

        /// <summary>
        /// Initializes this instance's properties from the specified instance of UltraExplorerBarGroupSettings
        /// </summary>
        protected internal override void InitializeFrom(UltraExplorerBarSettingsBase sourceGroupSettings)
        {
            base.InitializeFrom(sourceGroupSettings);

            // The cast yields null for any other settings type, and the next line then throws
            // NullReferenceException. Callers must pass an UltraExplorerBarGroupSettings.
            UltraExplorerBarGroupSettings sourceGroupSettingsGrp = sourceGroupSettings as UltraExplorerBarGroupSettings;

            // Fields are written directly instead of through the property setters, so no
            // NotifyPropChange fires for anything copied here.
            this.allowDrag = sourceGroupSettingsGrp.allowDrag;
            this.allowItemDrop = sourceGroupSettingsGrp.allowItemDrop;
            this.allowItemUncheck = sourceGroupSettingsGrp.allowItemUncheck;

            // AppearancesLarge and AppearancesSmall are read through their getters, so a source
            // that never touched them gets empty appearance objects created on it first. Clone()
            // gives this object its own copies rather than sharing the source's.
            this.appearancesLarge = sourceGroupSettingsGrp.AppearancesLarge.Clone();
            this.appearancesSmall = sourceGroupSettingsGrp.AppearancesSmall.Clone();
            this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            this.borderStyleItemArea = sourceGroupSettingsGrp.borderStyleItemArea;
            this.headerButtonStyle = sourceGroupSettingsGrp.headerButtonStyle;
            this.headerVisible = sourceGroupSettingsGrp.headerVisible;
            // Like the appearances, the margin objects are copied, and each copy has this
            // object's handler hooked to SubObjectPropChanged.
            this.itemAreaInnerMargins = this.CopyMargins(sourceGroupSettingsGrp.itemAreaInnerMargins);
            this.itemAreaOuterMargins = this.CopyMargins(sourceGroupSettingsGrp.itemAreaOuterMargins);
            this.itemSort = sourceGroupSettingsGrp.itemSort;
            this.itemSortComparer = sourceGroupSettingsGrp.itemSortComparer;
            this.showExpansionIndicator = sourceGroupSettingsGrp.showExpansionIndicator;
            this.containerHeight = sourceGroupSettingsGrp.containerHeight;
            this.navigationAllowHide = sourceGroupSettingsGrp.navigationAllowHide;
            this.style = sourceGroupSettingsGrp.style;

            // tagValue is copied as a reference, so both objects end up pointing at the same tag
            // object.
            this.tagValue = sourceGroupSettingsGrp.tagValue;
        }

        private Margins CopyMargins(Margins source)
        {
            if (null == source)
                return null;

            Margins copy = new Margins(source.Left, source.Right, source.Top, source.Bottom, false);
            copy.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            return copy;
        }
        #endregion // Clone Methods

        #region Group

        /// <summary>
        /// This is null when the owner is something other than a group, such as a control-level
        /// default.
        /// </summary>
        internal UltraExplorerBarGroup Group
        {
            // The Owner can now be the group
            get
            {
                return this.Owner as UltraExplorerBarGroup; 
            }
        }

        #endregion // Group
    }
}
