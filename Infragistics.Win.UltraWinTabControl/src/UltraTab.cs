#region Using directives 

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Object that represents an inidividual tab in an UltraTabControl.
	/// </summary>
	[TypeConverter(typeof(UltraTab.UltraTabTypeConverter))]
	public class UltraTab : KeyedSubObjectBase,
		ITabItem
	{
		#region AppearanceResolutionPhase enum 

		/// <summary>
		/// Phases in the order ResolveAppearance walks them. Each phase only fills properties still
		/// left in the requested flags, so an earlier phase wins over a later one.
		/// </summary>
		private enum AppearanceResolutionPhase
		{
			HotTrack,
			Active,
			Selected,
			Tab,
			Final
		}

		#endregion // AppearanceResolutionPhase enum

		#region Member variables 

		private DefaultableBoolean	allowMoving				= DefaultableBoolean.Default;
		private bool				enabled					= true;
		/// <summary>
		/// Null means no explicit text, so bound or default text is used. An empty string counts as
		/// explicit text in the Text getter, but ShouldSerializeText does not persist it.
		/// </summary>
		private string				text					= null;
		private string				toolTipText				= string.Empty;
		private UltraTabControlBase	tabControl				= null;
		/// <summary>
		/// Set only by the bool constructor that designer code emits. InitControl reads it once to
		/// select this tab and then clears it.
		/// </summary>
		private bool				selectedWhenSerialized	= false;
		private bool				visible					= true;
		/// <summary>
		/// -1 until the tab is placed. The VisibleIndex getter treats this field as a cache and
		/// checks it against VisibleTabs before trusting it.
		/// </summary>
		private int					visibleIndex			= -1;
		private bool				isAddRow				= false;
		private int					index					= 0;
		private int					fixedWidth				= 0;

		private AppearanceHolder			appearanceHolder			= null;
		private AppearanceHolder			activeAppearanceHolder		= null;
		private AppearanceHolder			clientAreaAppearanceHolder	= null;
		private AppearanceHolder			hotTrackAppearanceHolder	= null;
		private AppearanceHolder			selectedAppearanceHolder	= null;
		private SharedControlsCollection	excludedSharedControls		= null;

		private UltraTabPageControl			tabPage						= null;

		private object						listObject					= null;
		private int							listIndex					= 0;
		private int							cachedVisibleIndex			= 0;

		private UltraTabVisibleOrderSerializer	visibleOrderSerializer	= null;

		private object						tabItemTag					= null;

		private AccessibleObject			accessibilityObject			= null;

		#endregion // Member variables

		#region Constructors 

		/// <summary>
		/// Initializes a new <see cref="UltraTab"/>.
		/// </summary>
		public UltraTab()
		{
		}

		/// <summary>
		/// Used only by generated designer code to mark the tab that was selected when saved.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UltraTab(bool selected)
		{
			this.selectedWhenSerialized = selected;
		}

		internal UltraTab(UltraTabControlBase tabControl)
		{
			this.InternalSetOwningControl(tabControl);
		}

		internal UltraTab(UltraTabStripControl tabStripControl, int listIndex)
		{
			if (null == tabStripControl)
				return;

			this.InternalSetOwningControl(tabStripControl);

			// Bound tabs start with the list position as their index in Tabs, visible index and
			// list index, until the control reorders them.
			this.listIndex		= listIndex;
			this.index			= listIndex;
			this.visibleIndex	= listIndex;

			if (null == tabStripControl.List)
				return;

			if (tabStripControl.List.Count <= listIndex)
				return;
		}

		internal UltraTab(UltraTabControlBase tabControl, string key)
			: base(key)
		{
			this.InternalSetOwningControl(tabControl);
		}

		#endregion // Constructors

		#region ToString 

		/// <summary>
		/// Overridided: Returns the string representation of this object.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('[');

			// Example: key "tab1" with text "General" gives "[tab1] - General". A tab with no key
			// at index 3 and no text gives "[3]".
			if (null != this.Key && this.Key.Length > 0)
				sb.Append(this.Key);
			else
				sb.Append(this.Index);

			sb.Append(']');
			if (null != this.text && this.text.Length > 0)
			{
				sb.Append(" - ");
				sb.Append(this.text);
			}

			return sb.ToString();
		}

		#endregion ToString

		#region OnRemovedFromCollection

		/// <summary>
		/// Overridden; Called when the object is removed from a collection. Overridden to let
		/// it know that it is no longer associated with a collection.
		/// </summary>
		/// <param name="collection">Collection from which the tab is removed</param>
		protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			base.OnRemovedFromCollection(collection);
			// The tag belongs to whoever manages the tab item. It is dropped once the tab leaves
			// the collection so it is not reused.
			this.tabItemTag = null;
		}

		#endregion // OnRemovedFromCollection

		#region OnSubObjectPropChanged 

		/// <summary>
		/// Called when a subordinate object has notified its owner of a change in one of its properties.
		/// </summary>
		/// <param name="propChangeInfo">
		/// A PropChangeInfo object that represents the change that has been made, and the route by which
		/// the object reached this object.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// The initial value is always overwritten or the method returns early.
			UltraTabControlPropertyId	propId					= UltraTabControlPropertyId.Appearance;

			// Maps the changed child object to the property id owners listen for. Changes from
			// unknown sources are ignored without notifying.
			if (propChangeInfo.Source == this.excludedSharedControls)
			{
				propId = UltraTabControlPropertyId.ExcludedSharedControls;
			}
			else if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
			{
				propId = UltraTabControlPropertyId.Appearance;
			}
			else if (this.HasHotTrackAppearance && propChangeInfo.Source == this.hotTrackAppearanceHolder.RootAppearance)
			{
				propId = UltraTabControlPropertyId.HotTrackAppearance;
			}
			else if (this.HasSelectedAppearance && this.selectedAppearanceHolder.RootAppearance == propChangeInfo.Source)
			{
				propId = UltraTabControlPropertyId.SelectedAppearance;
			}
			else if (this.HasActiveAppearance && this.activeAppearanceHolder.RootAppearance == propChangeInfo.Source)
			{
				propId = UltraTabControlPropertyId.ActiveAppearance;
			}
			else if (this.HasClientAreaAppearance && this.clientAreaAppearanceHolder.RootAppearance == propChangeInfo.Source)
			{
				propId = UltraTabControlPropertyId.ClientAreaAppearance;
			}
			else
				return;

			this.NotifyPropChange(propId, propChangeInfo);
		}

		#endregion // OnSubObjectPropChanged

		#region ITabItem Members 

		bool ITabItem.AllowMoving
		{
			get
			{
				// In design mode every tab can be dragged, whatever its setting.
				if (null != this.tabControl && this.tabControl.IsDesignMode)
					return true;

				switch (this.allowMoving)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.Default:
					default:
						// Default defers to the control's AllowTabMoving. With no owner, moving is
						// not allowed.
						return null != this.tabControl && this.tabControl.AllowTabMoving;
				}
			}
		}

		bool ITabItem.Enabled
		{
			get
			{
				return this.EnabledResolved;
			}
		}

		int ITabItem.FixedWidth
		{
			get
			{
				return this.FixedWidth;
			}
		}

		bool ITabItem.HotTrack
		{
			get
			{
				return (null != this.tabControl && this.tabControl.HotTrackResolved);
			}
		}

		int ITabItem.Index
		{
			get
			{
				// The tab manager works in visible positions, so it receives VisibleIndex rather
				// than the index in Tabs.
				return this.VisibleIndex;
			}
		}

		void ITabItem.ResolveAppearance(Infragistics.Win.UltraWinTabs.TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance(ref appearance, requestedProps, state);
		}

		Size ITabItem.ImageSize
		{
			get
			{
				// With no owner there is no image list size to report, so no image space is
				// reserved.
				if (this.tabControl == null)
					return Size.Empty;

				Size imageSize = this.tabControl.ImageSize;

				// RootAppearance and the Has checks are used so that probing for an image never
				// creates an appearance object as a side effect.
				if (this.appearanceHolder != null &&
					this.appearanceHolder.RootAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					return imageSize;
				}

				if ( this.hotTrackAppearanceHolder != null &&
					this.hotTrackAppearanceHolder.RootAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					return imageSize;
				}

				if (this.selectedAppearanceHolder != null &&
					this.selectedAppearanceHolder.RootAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					return imageSize;
				}

				if (this.activeAppearanceHolder != null &&
					this.activeAppearanceHolder.RootAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					return imageSize;
				}

				if (this.tabControl.HasAppearance &&
					this.tabControl.Appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					return imageSize;
				}

				if (this.tabControl.HasHotTrackAppearance &&
					this.tabControl.HotTrackAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					return imageSize;
				}

				if (this.tabControl.HasSelectedTabAppearance &&
					this.tabControl.SelectedTabAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					return imageSize;
				}


				// No appearance in the chain sets an image, so the tab reserves no image area. Any
				// one of them setting it reserves the control's full ImageSize.
				return Size.Empty;
			}
		}

		object ITabItem.Tag
		{
			get{ return this.tabItemTag; }
			set
			{
				this.tabItemTag = value;
			}
		}

		string ITabItem.Text
		{
			get
			{
				return this.Text;
			}
		}

		string ITabItem.ToolTipText
		{
			get
			{
				return this.ToolTipText;
			}
		}

		bool ITabItem.Visible
		{
			get
			{
				return this.VisibleResolved;
			}
		}


		#endregion // ITabItem Members

		#region Properties

		#region Active

		/// <summary>
		/// Gets or sets whether the tab that this UltraTab object represents is currently the active tab.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active
		{
			get
			{
				if (null == this.tabControl)
					return false;

				return (this.tabControl.ActiveTab == this);
			}
			set
			{
				// The tab can only be made active, never inactive, so false throws. With no owner,
				// a true value is ignored.
				if (false == value)
					throw new  System.ArgumentException(SR.GetString("LE_V2_Exception_16"));

				if (null != this.tabControl)
					this.tabControl.ActiveTab = this;
			}
		} 
		#endregion // Active

		#region ActiveAppearance

		/// <summary>
		/// Gets or sets the appearance for the active tab.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTab_P_ActiveAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ActiveAppearance
		{
			get
			{
				// The holder is created lazily and the change handler is attached only here, once
				// per holder.
				if (null == this.activeAppearanceHolder)
				{
					this.activeAppearanceHolder = new AppearanceHolder();
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is refreshed on every read so the holder tracks the current
				// owner's Appearances.
				if (null != this.tabControl)
					this.activeAppearanceHolder.Collection = this.tabControl.Appearances;

				return this.activeAppearanceHolder.Appearance;
			}
			set
			{
				// Notifies when there was no holder, no appearance yet, or a different object.
				// Setting the same appearance again is silent.
				if (null == this.activeAppearanceHolder ||
					false == this.activeAppearanceHolder.HasAppearance ||
					value != this.activeAppearanceHolder.Appearance)
				{
					if (null == this.activeAppearanceHolder)
					{
						this.activeAppearanceHolder = new AppearanceHolder();
						this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (null != this.tabControl)
						this.activeAppearanceHolder.Collection = this.tabControl.Appearances;

					this.activeAppearanceHolder.Appearance = value;

					this.NotifyPropChange(UltraTabControlPropertyId.ActiveAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an AppearanceBase object has been created for the <see cref="ActiveAppearance"/>.
		/// </summary>
		/// <value>True if a AppearanceBase object has been created for the <see cref="ActiveAppearance"/></value>
		/// <remarks>
		/// <p class="body">Use the <b>HasActiveAppearance</b> property to test whether the <b>ActiveAppearance</b>
		/// property has had an object created for it. Accessing the <b>ActiveAppearance</b>
		/// without first checking the <b>HasActiveAppearance</b> will result in an object being
		/// created for the <b>ActiveAppearance</b> property even if just accessed to read the value. If the
		/// accessed is just reading the value, the object in the <b>ActiveAppearance</b> property will
		/// have the initial default setings and will only be created as a side-effect of reading the
		/// property.</p>
		/// </remarks>
		/// <seealso cref="ActiveAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveAppearance
		{
			get
			{
				return this.activeAppearanceHolder != null && this.activeAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ActiveAppearance"/> property contents should be serialized at design-time serialization.
		/// </summary>
		/// <returns>True if the value should be serialized; false if it should not be.</returns>
		/// <remarks>This method is called by the property browser and is used to see if the <see cref="ActiveAppearance"/> property
		/// and which values within it should be serialized.</remarks>
		/// <seealso cref="ActiveAppearance"/>
		protected bool ShouldSerializeActiveAppearance()
		{
			return (this.HasActiveAppearance && this.activeAppearanceHolder.ShouldSerialize() == true);
		}

		/// <summary>
		/// Resets the ActiveAppearance to its default.
		/// </summary>
		/// <seealso cref="ActiveAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveAppearance()
		{
			if (this.HasActiveAppearance)
			{
				this.activeAppearanceHolder.Reset();
				this.NotifyPropChange(UltraTabControlPropertyId.ActiveAppearance);
			}
		}
		#endregion // ActiveAppearance

		#region AllowMoving

		/// <summary>
		/// Determines whether the user can reposition this tab within its owning <see cref="UltraTabControl"/> instance.
		/// </summary>
		/// <seealso cref="UltraTabControl.AllowTabMoving"/>
		/// <seealso cref="UltraTabControl.TabMovingAllowed"/>
		/// <seealso cref="UltraTabControl.TabMoving"/>
		/// <seealso cref="UltraTabControl.TabHasMoved"/>
		/// <seealso cref="SelectedTabsCollection.Move(UltraTab[], int)"/>
		[LocalizedDescription("LD_UltraTab_P_AllowMoving")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowMoving
		{
			get 
			{
				return this.allowMoving; 
			}
			set 
			{
				if ( this.allowMoving != value )
				{
					// Checked only when the value differs. An undefined enum value throws before
					// anything is stored.
					if ( !Enum.IsDefined( typeof(DefaultableBoolean), value ) )
						throw new System.ArgumentException();

					this.allowMoving = value;

					this.NotifyPropChange( UltraTabControlPropertyId.AllowMoving );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AllowMoving"/> property contents should be serialized at design-time serialization.
		/// </summary>
		/// <returns>True if the value should be serialized; false if it should not be.</returns>
		/// <remarks>This method is called by the property browser and is used to see if the <see cref="AllowMoving"/> property
		/// and which values within it should be serialized.</remarks>
		/// <seealso cref="AllowMoving"/>
		protected bool ShouldSerializeAllowMoving()
		{
			return DefaultableBoolean.Default != this.allowMoving;
		}

		/// <summary>
		/// Resets the AllowMoving to its default.
		/// </summary>
		/// <seealso cref="AllowMoving"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowMoving()
		{
			this.AllowMoving = DefaultableBoolean.Default;
		}
		#endregion // AllowMoving

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance for this UltraTab object.
		/// </summary>
		[LocalizedDescription("LD_UltraTab_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (null != this.tabControl)
					this.appearanceHolder.Collection = this.tabControl.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (null == this.appearanceHolder ||
					false == this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if (null == this.appearanceHolder)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (null != this.tabControl)
						this.appearanceHolder.Collection = this.tabControl.Appearances;

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange(UltraTabControlPropertyId.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an <see cref="AppearanceBase"/> object has been created for the <see cref="Appearance"/> property.
		/// </summary>
		/// <value>True if a AppearanceBase object has been created for the <see cref="Appearance"/> property.</value>
		/// <remarks>
		/// <p class="body">Use the <b>HasAppearance</b> property to test whether the <b>Appearance</b> property
		/// has had an object created for it. Accessing the <b>Appearance</b> without first checking the
		/// <b>HasAppearance</b> will result in an object being created for the <b>Appearance</b> property 
		/// even if just accessed to read the value.  If the accessed is just reading the value, the 
		/// object in <b>Appearance</b> properties will have the initial default setings and will only 
		/// be created as a side-effect of reading the property.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Appearance"/> property contents should be serialized at design-time serialization.
		/// </summary>
		/// <returns>True if the value should be serialized; false if it should not be.</returns>
		/// <remarks>This method is called by the property browser and is used to see if the <see cref="Appearance"/> property
		/// and which values within it should be serialized.</remarks>
		protected bool ShouldSerializeAppearance()
		{
			return (this.HasAppearance && this.appearanceHolder.ShouldSerialize() == true);
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(UltraTabControlPropertyId.Appearance);
			}
		}
		#endregion // Appearance

		#region ClientAreaAppearance

		/// <summary>
		/// Gets or sets the appearance for the client area of the currently selected tab. (This area is not applicable to Infragistics themes).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTab_P_ClientAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ClientAreaAppearance
		{
			get
			{
				if (null == this.clientAreaAppearanceHolder)
				{
					this.clientAreaAppearanceHolder = new AppearanceHolder();
					this.clientAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (null != this.tabControl)
					this.clientAreaAppearanceHolder.Collection = this.tabControl.Appearances;

				return this.clientAreaAppearanceHolder.Appearance;
			}
			set
			{
				if (null == this.clientAreaAppearanceHolder ||
					false == this.clientAreaAppearanceHolder.HasAppearance ||
					value != this.clientAreaAppearanceHolder.Appearance)
				{
					if (null == this.clientAreaAppearanceHolder)
					{
						this.clientAreaAppearanceHolder = new AppearanceHolder();
						this.clientAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (null != this.tabControl)
						this.clientAreaAppearanceHolder.Collection = this.tabControl.Appearances;

					this.clientAreaAppearanceHolder.Appearance = value;

					this.NotifyPropChange(UltraTabControlPropertyId.ClientAreaAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an AppearanceBase object has been created for the <see cref="ClientAreaAppearance"/> property.
		/// </summary>
		/// <value>True if a AppearanceBase object has been created for the <see cref="ClientAreaAppearance"/> property.</value>
		/// <remarks>
		/// <p class="body">Use the <b>HasClientAreaAppearance</b> property to test whether the <b>ClientAreaAppearance</b>
		/// property has had an object created for it. Accessing the <b>ClientAreaAppearance</b> without first
		/// checking the <b>HasClientAreaAppearance</b> will result in an object being created for the
		/// <b>ClientAreaAppearance</b> property even if just accessed to read the value. If the accessed is
		/// just reading the value, the object in the <b>ClientAreaAppearance</b> property will have the
		/// initial default setings and will only be created as a side-effect of reading the property.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasClientAreaAppearance
		{
			get
			{
				return this.clientAreaAppearanceHolder != null && this.clientAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ClientAreaAppearance"/> property contents should be serialized at design-time serialization.
		/// </summary>
		/// <returns>True if the value should be serialized; false if it should not be.</returns>
		/// <remarks>This method is called by the property browser and is used to see if the <see cref="ClientAreaAppearance"/> property
		/// and which values within it should be serialized.</remarks>
		protected bool ShouldSerializeClientAreaAppearance()
		{
			return (this.HasClientAreaAppearance && this.clientAreaAppearanceHolder.ShouldSerialize() == true);
		}

		/// <summary>
		/// Resets the ClientAreaAppearance to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetClientAreaAppearance()
		{
			if (this.HasClientAreaAppearance)
			{
				this.clientAreaAppearanceHolder.Reset();
				this.NotifyPropChange(UltraTabControlPropertyId.ClientAreaAppearance);
			}
		}
		#endregion // ClientAreaAppearance

		#region Enabled

		/// <summary>
		/// Indicates whether the tab associated with the UltraTab object is enabled.
		/// </summary>
		[LocalizedDescription("LD_UltraTab_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get
			{
				// Only need to grab the enabled state from the hosted tab page if we 
				// have not created a shared controls page.
				//
				if (   null != this.tabPage 
					&& !(this.tabPage is UltraTabSharedControlsPage))
				{
					// We have a situation where if in design mode, the Enabled property
					// is not necessarily applied to the UltraTabPageControl where the
					// correct place to supply this value is to the controls colleciton
					// for the UltraTabPageControl -- i.e., we need to extract this
					// info from the designer control host, hence the need to query the
					// IDesignerHost service.
					//
					if (null != this.tabControl)
					{
						// In design mode the Enabled value is read through the page's property
						// descriptor. A designer can shadow Enabled, so the control's own Enabled
						// would not hold the designed value.
						if (this.tabControl.IsDesignMode)
						{
							if ( null != this.TabPage )
							{
								PropertyDescriptorCollection 
									props = TypeDescriptor.GetProperties(this.TabPage);
								if ( null != props )
								{
									PropertyDescriptor enabled = props["Enabled"];
									if ( null != enabled )
									{
										// The value read is cached into the field, so the field
										// follows the page rather than the other way round.
										this.enabled = (bool)enabled.GetValue(this.TabPage);
										return this.enabled;
									}
								}
							}

							// In design mode with no descriptor found, the cached field is the
							// answer. The page's runtime Enabled is not consulted.
							return this.enabled;
						}
					}

					this.enabled = this.tabPage.Enabled;
				}

				return this.enabled;
			}
			set
			{
				// Before the control is initialized only the field is set. InitControl or a later
				// TabPage assignment carries the value over to the page.
				if (null != this.tabControl && this.tabControl.Initialized && null != this.TabPage)
				{
					// A shared controls page is touched only while this tab is selected, because
					// that page is shown for whichever tab is selected.
					if (this.Selected || false == this.TabPage is UltraTabSharedControlsPage)
					{
						if (this.tabControl.IsDesignMode)
						{
							// Written through the descriptor so the designer records the change,
							// which a direct Enabled write would bypass.
							PropertyDescriptorCollection 
								props = TypeDescriptor.GetProperties(this.TabPage);

							if (null != props)
							{
								PropertyDescriptor 
									enabledProp = props["Enabled"];

								if (null != enabledProp)
									enabledProp.SetValue(this.TabPage, value);
							}
						}
						else
						{
							this.TabPage.Enabled = value;
						}
					}
				}

				// Always updates the field and notifies, even when no page was touched.
				this.InternalSetEnabled(value);
			}
		}

		/// <summary>
		/// Should Serialize for Enabled
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			// True is the default and is never written. False is skipped while an UltraTabControl
			// is in its own Serializing pass.
			if (this.Enabled)
				return false;

			UltraTabControl tabControl = this.tabControl as UltraTabControl;
			return null  == tabControl || !tabControl.Serializing;
		}

		/// <summary>
		/// Resets the Enabled to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}
		#endregion // Enabled

		#region ExcludedSharedControls

		/// <summary>
		/// Returns a collection of Controls that may be shared amongst the TabPages of the owning control
		/// that will be now be excluded from the UltraTab object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public SharedControlsCollection ExcludedSharedControls
		{
			get
			{
				if (this.excludedSharedControls == null)
				{
					// Lazily created, and serialized only once it holds at least one control.
					this.excludedSharedControls = new SharedControlsCollection(null, this);
					this.excludedSharedControls.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.excludedSharedControls;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ExcludedSharedControls"/> property contents should be serialized at design-time serialization.
		/// </summary>
		/// <returns>True if the value should be serialized; false if it should not be.</returns>
		/// <remarks>This method is called by the property browser and is used to see if the <see cref="ExcludedSharedControls"/> property
		/// and which values within it should be serialized.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeExcludedSharedControls()
		{
			if (this.excludedSharedControls != null && this.excludedSharedControls.Count > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Returns true if a <see cref="SharedControlsCollection"/> object has been created for the <see cref="ExcludedSharedControls"/> property.
		/// </summary>
		/// <value>True if a <see cref="SharedControlsCollection"/> object has been created for the <see cref="ExcludedSharedControls"/> property.</value>
		/// <remarks>
		/// <p class="body">Use the HasExcludedSharedControls property to test whether the ExcludedSharedControls property has had an object 
		/// created for it.  Accessing the ExcludedSharedControls without first checking the HasExcludedSharedControls will result in an object 
		/// being created for the ExcludedSharedControls property even if just accessed to read the value.  If the accessed is just reading the 
		/// value, the object in the ExcludedSharedControls property will have the initial default setings and will only be created as a side-effect 
		/// of reading the property.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasExcludedSharedControls
		{
			get
			{
				return this.excludedSharedControls != null && this.excludedSharedControls.Count > 0;
			}
		}


		#endregion // ExcludedSharedControls

		#region FixedWidth 

		/// <summary>
		/// Gets or sets the width that will be applied to this tab when its style is set to FixedSizeTabs.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTab_P_FixedWidth")]
		public int FixedWidth
		{
			get
			{
				return this.fixedWidth;
			}
			set
			{
				if (value != this.fixedWidth)
				{
					// Zero means not fixed. Negative widths throw, and the same value is ignored.
					if (value < 0)
						throw new ArgumentException();

					this.fixedWidth = value;
					this.NotifyPropChange(UltraTabControlPropertyId.FixedWidth);
				}    
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="FixedWidth"/> property contents should be serialized at design-time serialization.
		/// </summary>
		/// <returns>True if the value should be serialized; false if it should not be.</returns>
		/// <remarks>This method is called by the property browser and is used to see if the <see cref="FixedWidth"/> property
		/// and which values within it should be serialized.</remarks>
		protected bool ShouldSerializeFixedWidth()
		{
			return 0 != this.fixedWidth;
		}

		/// <summary>
		/// Resets the FixedWidth to its default.
		/// </summary>
		/// <seealso cref="FixedWidth"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFixedWidth()
		{
			this.FixedWidth = 0;
		}
		#endregion // FixedWidth

		#region HasTabPage

		internal bool HasTabPage
		{
			get
			{
				return null != this.tabPage; 
			}
		}

		#endregion // HasTabPage

		#region HotTrackAppearance

		/// <summary>
		/// Gets or sets the appearance for the tab when hot-tracked.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTab_P_HotTrackAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				if (null == this.hotTrackAppearanceHolder)
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (null != this.tabControl)
					this.hotTrackAppearanceHolder.Collection = this.tabControl.Appearances;

				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if (null == this.hotTrackAppearanceHolder ||
					false == this.hotTrackAppearanceHolder.HasAppearance ||
					value != this.hotTrackAppearanceHolder.Appearance)
				{

					if (null == this.hotTrackAppearanceHolder)
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();
						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (null != this.tabControl)
						this.hotTrackAppearanceHolder.Collection = this.tabControl.Appearances;

					this.hotTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange(UltraTabControlPropertyId.HotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an AppearanceBase object has been created for the <see cref="HotTrackAppearance"/> property.
		/// </summary>
		/// <value>True if a AppearanceBase object has been created for the <see cref="HotTrackAppearance"/> property.</value>
		/// <remarks>
		/// <p class="body">Use the <b>HasHotTrackAppearance</b> property to test whether the <b>HotTrackAppearance</b>
		/// property has had an object created for it. Accessing the <b>HotTrackAppearance</b>
		/// without first checking the <b>HasHotTrackAppearance</b> will result in an object being created
		/// for the <b>HotTrackAppearance</b> property even if just accessed to read the value.  If the
		/// accessed is just reading the value, the object in the <b>HotTrackAppearance</b> property will have 
		/// the initial default setings and will only be created as a side-effect of reading the property.</p>
		/// </remarks>
		/// <seealso cref="HotTrackAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance
		{
			get
			{
				return this.hotTrackAppearanceHolder != null && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="HotTrackAppearance"/> property contents should be serialized at design-time serialization.
		/// </summary>
		/// <returns>True if the value should be serialized; false if it should not be.</returns>
		/// <remarks>This method is called by the property browser and is used to see if the <see cref="HotTrackAppearance"/> property
		/// and which values within it should be serialized.</remarks>
		/// <seealso cref="HotTrackAppearance"/>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackAppearance to its default.
		/// </summary>
		/// <seealso cref="HotTrackAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance()
		{
			if (this.HasHotTrackAppearance)
			{
				this.hotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(UltraTabControlPropertyId.HotTrackAppearance);
			}
		}
		#endregion // HotTrackAppearance

		#region Index

		/// <summary>
		/// Returns the index of this tab in the collection of all tabs associated with the owning UltraTabControl object.
		/// </summary>
		/// <seealso cref="VisibleIndex"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
				if (null == this.tabControl)
					return -1;

				// While a bound control is raising TabDataInitialized, the cached value is
				// returned and the Tabs collection is not touched.
				if (this.tabControl.IsBound && this.tabControl.EventManager.InProgress(UltraTabControlEventId.TabDataInitialized))
					return this.index;

				// If we're moving we may be updating the collection before notifying via the VisibleOrder
				// so we may need to check the current value and clear the collection's cache if necessary.
				// We need to check before we return the cached index.
				if (this.index >= 0 && this.index < this.tabControl.Tabs.Count && this == this.tabControl.Tabs[this.index])
					return this.index;


				// The cached index no longer points at this tab, so it is looked up again and
				// re-cached. This happens after a move or removal. It gives -1 if the tab is not
				// in Tabs.
				this.index = this.tabControl.Tabs.IndexOf(this);
				return this.index;
			}
		}

		#endregion // Index

		#region IsHotTracked

		/// <summary>
		/// Returns true if the mouse cursor is positioned over the tab.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsHotTracked
		{
			get
			{
				if (null == this.tabControl)
					return false;

				if (this.tabControl.IsBound && this.tabControl.EventManager.InProgress(UltraTabControlEventId.TabDataInitialized))
					return false;

				return this.tabControl.HotTrackedTab == this;
			}
		}

		#endregion // IsHotTracked

		#region IsInView

		/// <summary>
		/// Returns true if the tab is either partially or completely visible.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInView
		{
			get
			{
				if (null == this.tabControl)
					return false;

				if (this.tabControl.IsBound && this.tabControl.EventManager.InProgress(UltraTabControlEventId.TabDataInitialized))
					return false;

				return this.tabControl.TabManager.IsTabItemInView(this);
			}
		}

		#endregion // IsInView

		#region Key

		/// <summary>
		/// Returns or sets the string that uniquely identifies the object within the collection that contains it.
		/// If this value is null, an automatic key will be generated for this object when it is added to a collection.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTab_P_Key")]
		[MergableProperty(false)]
		public override string Key
		{
			get
			{
				// An explicit key always wins. Without one, the key comes from the bound key
				// member. A failed read or a missing value gives an empty string, never null.
				if (base.Key.Length > 0)
					return base.Key;

				if (
					this.TabStripControl != null && 
					this.TabStripControl.TabKeyMemberDescriptor != null &&
					this.TabStripControl.List != null && 
					this.ListObject != null)
				{
					object val = null;

					try
					{
						val = this.TabStripControl.TabKeyMemberDescriptor.GetValue(this.ListObject);
					}
					catch (System.Exception)
					{
						return string.Empty;
					}

					if (val is string)
						return val as string;

					if (null != val)
						return val.ToString();
				}

				return string.Empty;
			}
			set
			{
				// Notifies only on a real change. This relies on base.Key never being null, which
				// the getter also assumes.
				if (false == base.Key.Equals(value))
				{
					base.Key = value;

					this.NotifyPropChange(UltraTabControlPropertyId.Key);
				}
			}
		}

		#endregion // Key

		#region RowNumber

		/// <summary>
		/// Gets a value that indicates which row of the TabControl the tab currently resides in.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RowNumber
		{
			get
			{
				// With no owner the tab reports row 1.
				if (null == this.tabControl)
					return 1;

				return this.tabControl.TabManager.GetTabItemRowNumber( this );
			}
		}

		#endregion // RowNumber

		#region Selected

		/// <summary>
		/// Gets or sets whether this tab is currently selected.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Selected
		{
			get
			{
				// Without an owner, the flag written by designer code is reported.
				if (null == this.tabControl)
					return this.selectedWhenSerialized;

				return (this == this.tabControl.SelectedTab);
			}
			set
			{
				// As with Active, only true is accepted. Deselecting is done by selecting another
				// tab.
				if (false == value)
					throw new ArgumentException(SR.GetString("LE_V2_Exception_0"));

				if (null != this.tabControl)
					this.tabControl.SelectedTab = this;
			}
		}

		#endregion // Selected

		#region SelectedAppearance

		/// <summary>
		/// Gets or sets the appearance for the currently selected tab.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTab_P_SelectedAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				if (null == this.selectedAppearanceHolder)
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (null != this.tabControl)
					this.selectedAppearanceHolder.Collection = this.tabControl.Appearances;

				return this.selectedAppearanceHolder.Appearance;
			}
			set
			{
				if (null == this.selectedAppearanceHolder ||
					false == this.selectedAppearanceHolder.HasAppearance ||
					value != this.selectedAppearanceHolder.Appearance)
				{
					if (null == this.selectedAppearanceHolder)
					{
						this.selectedAppearanceHolder = new AppearanceHolder();
						this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (null != this.tabControl)
						this.selectedAppearanceHolder.Collection = this.tabControl.Appearances;

					this.selectedAppearanceHolder.Appearance = value;

					this.NotifyPropChange(UltraTabControlPropertyId.SelectedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an AppearanceBase object has been created for the <see cref="SelectedAppearance"/> property.
		/// </summary>
		/// <value>True if a AppearanceBase object has been created for the <see cref="SelectedAppearance"/> property.</value>
		/// <remarks>
		/// <p class="body">Use the <b>HasSelectedAppearance</b> property to test whether the <b>SelectedAppearance</b>
		/// property has had an object created for it. Accessing the <b>SelectedAppearance</b>
		/// without first checking the <b>HasSelectedAppearance</b> will result in an object being created
		/// for the <b>SelectedAppearance</b> property even if just accessed to read the value.  If the
		/// accessed is just reading the value, the object in the <b>SelectedAppearance</b> property will have 
		/// the initial default setings and will only be created as a side-effect of reading the property.</p>
		/// </remarks>
		/// <seealso cref="SelectedAppearance"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedAppearance
		{
			get
			{
				return this.selectedAppearanceHolder != null && this.selectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="SelectedAppearance"/> property contents should be serialized at design-time serialization.
		/// </summary>
		/// <returns>True if the value should be serialized; false if it should not be.</returns>
		/// <remarks>This method is called by the property browser and is used to see if the <see cref="SelectedAppearance"/> property
		/// and which values within it should be serialized.</remarks>
		/// <seealso cref="SelectedAppearance"/>
		protected bool ShouldSerializeSelectedAppearance()
		{
			return (this.HasSelectedAppearance && this.selectedAppearanceHolder.ShouldSerialize() == true);
		}

		/// <summary>
		/// Resets the SelectedAppearance to its default.
		/// </summary>
		/// <seealso cref="SelectedAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedAppearance()
		{
			if (this.HasSelectedAppearance)
			{
				this.selectedAppearanceHolder.Reset();
				this.NotifyPropChange(UltraTabControlPropertyId.SelectedAppearance);
			}
		}
		#endregion // SelectedAppearance

		#region TabControl

		/// <summary>
		/// Gets a reference to the owning <see cref="UltraTabControlBase"/> instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTabControlBase TabControl
		{
			get
			{
				return this.tabControl;
			}
		}

		#endregion // TabControl

		#region TabPage

		/// <summary>
		/// Returns or sets the <see cref="UltraTabPageControl"/> associated with the UltraTab object's corresponding tab.
		/// </summary>
		/// <remarks>
		/// <p class="body">The TabPage property returns or sets a reference to the <see cref="UltraWinTabControl.UltraTabPageControl"/>
		/// that is associated with the corresponding tab in the <see cref="UltraTabControl"/>.</p>
		/// <p class="body">If the owning tab control is an instance of <see cref="UltraTabStripControl"/>, a 
		/// <see cref="UltraSharedControls"/>Page instance is returned if a tab page has not been created and 
		/// exposed. Since the only control in this page is the <see cref="UltraWinTabs.SharedControlsCtrl"/> control, 
		/// it is not listed in the Controls property.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public UltraTabPageControl TabPage
		{
			get
			{
				if (null != this.tabControl)
				{
					// A tab strip never owns a page per tab. Every tab hands back the strip's
					// single shared controls page.
					if (this.tabControl is UltraWinTabControl.UltraTabStripControl)
						return ((UltraWinTabControl.UltraTabStripControl)tabControl).SharedControlsPage;
					else
					{
						if (null == this.tabPage)
						{
							// The page is created on first read and added to the control's
							// Controls. That makes even a read of TabPage create a child control.
							this.tabPage = this.tabControl.CreateTabPage(this);

							if (null != this.tabPage)
							{
								// An InvalidOperationException from Controls.Add is swallowed. The
								// page is still kept and returned, even though it may not have
								// been added.
								try
								{
									this.tabControl.Controls.Add(this.tabPage);
								}
								catch (System.InvalidOperationException) { }
							}
						}
					}
				}

				return this.tabPage;
			}
			set
			{
				if (this.tabPage != value)
				{
					// A tab takes a page at most once. Replacing the page, or clearing it to null,
					// throws. DestroyTabPage is the only path that releases it.
					if (null != this.tabPage)
						throw new ArgumentException(SR.GetString("LE_V2_Exception_1"));

					this.tabPage = value;

					if (null != this.tabPage)
					{
						// The page is bound to this tab before anything reads its Enabled value.
						this.tabPage.InitializeTab(this);

						if (null != this.tabControl && this.tabControl.Initialized && tabControl.IsDesignMode)
						{
							// Setting Enabled to itself pushes the tab's state onto the newly
							// attached page through the designer descriptor.
							this.Enabled = this.Enabled;
						}
					}
				}
			}
		}

		/// <summary>
		/// Should Serialize for TabPage
		/// </summary>
		protected bool ShouldSerializeTabPage()
		{
			// Strip pages are shared and created by the strip itself, so they are never written as
			// a tab's page.
			if (null == this.tabControl || this.tabControl is UltraTabStripControl)
				return false;

			return null != this.tabPage;
		}

		#endregion // TabPage

		#region Text

		/// <summary>
		/// Returns or sets the text associated with this UltraTab object.
		/// </summary>
		[Localizable(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTab_P_Text")]
		public string Text
		{
			get
			{
				UltraTabStripControl tabStripControl =
					this.TabStripControl;

				// In design mode with a text member bound, the member's name is shown instead of
				// data, because the designer has no list rows.
				if ( tabStripControl != null
					&& tabStripControl.IsDesignMode
					&& tabStripControl.TabTextMemberDescriptor != null )
					return tabStripControl.TabTextMemberDescriptor.Name;

				// Explicit text, including an empty string, takes precedence over bound data.
				if (this.text != null)
					return this.text;
						
				if (
					tabStripControl != null && 
					tabStripControl.TabTextMemberDescriptor != null &&
					tabStripControl.List != null &&
					this.ListObject != null)
				{
					object val = null;

					// A failing descriptor read yields an empty caption rather than an exception
					// during painting.
					try
					{
						val = TabStripControl.TabTextMemberDescriptor.GetValue(this.ListObject);
					}
					catch (System.Exception)
					{
						return string.Empty;
					}

					if (val is string)
						return val as string;

					if (null != val)
						return val.ToString();
				}

				return string.Empty;
			}
			set
			{
				this.text = value;

				this.NotifyPropChange(UltraTabControlPropertyId.Text);
			}
		}

		/// <summary>
		/// Should Serialize for Text
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeText()
		{
			// An empty explicit text is not persisted, so reloading turns it back into null.
			return null != this.text && this.text.Length > 0;
		}

		/// <summary>
		/// Resets the Text to its default.
		/// </summary>
		/// <seealso cref="Text"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			// Clearing to null, rather than empty, lets bound text show again.
			if (this.ShouldSerializeText())
				this.Text = null;
		}
		#endregion // Text

		#region ToolTipText 

		/// <summary>
		/// Returns or sets the ToolTipText associated with this UltraTab object.
		/// </summary>
		[Localizable(true)]
		[LocalizedDescription("LD_UltraTab_P_ToolTipText")]
		[LocalizedCategory("LC_Misc")]
		public string ToolTipText
		{
			get
			{
				// An empty tooltip counts as unset here, unlike Text, so bound data can fill it
				// in.
				if (null != this.toolTipText && this.toolTipText.Length > 0)
					return this.toolTipText;
						
				// Bound tooltips are not read in design mode. There the tooltip is empty unless
				// set explicitly.
				if (
					this.TabStripControl != null && 
					this.TabStripControl.ToolTipTextMemberDescriptor != null &&
					this.TabStripControl.List != null &&
					false == this.TabStripControl.IsDesignMode &&
					null != this.ListObject )
				{
					object val = null;

					try
					{
						val = TabStripControl.ToolTipTextMemberDescriptor.GetValue(this.ListObject);
					}
					catch (System.Exception)
					{
						return string.Empty;
					}

					if (val is string)
						return val as string;

					if (null != val)
						return val.ToString();
				}

				return string.Empty;
			}
			set
			{
				this.toolTipText = value;

				this.NotifyPropChange(UltraTabControlPropertyId.ToolTipText);
			}
		}

		/// <summary>
		/// Should Serialize for ToolTipText
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeToolTipText()
		{
			return null != this.toolTipText && this.toolTipText.Length > 0;
		}

		/// <summary>
		/// Resets the ToolTipText to its default.
		/// </summary>
		/// <seealso cref="ToolTipText"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipText()
		{
			// Null rather than empty is written back, keeping the field distinct from an
			// explicitly set value.
			if (this.ShouldSerializeToolTipText())
				this.ToolTipText = null;
		}
		#endregion // ToolTipText

		#region Visible

		/// <summary>
		/// Specifies whether this tab is visible.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTab_P_Visible")]
		public bool Visible
		{
			get
			{
				return this.visible; 
			}
			set
			{
				if (value != this.visible)
				{
					// A replacement must be picked while this tab still counts as visible, because
					// the lookups start from this tab. This is skipped in design mode, where every
					// tab stays shown.
					if (false == value && this.Selected && null != this.tabControl && !this.tabControl.IsDesignMode)
					{
						// Fallback order: next selectable, previous selectable, next visible,
						// previous visible. If none exists, SelectedTab becomes null.
						UltraTab nextTab;
						nextTab = this.tabControl.TabManager.GetNextSelectableTabItem(this, false) as UltraTab;

						if ( nextTab == null )
							nextTab = this.tabControl.TabManager.GetPreviousSelectableTabItem(this, false) as UltraTab;

						if ( nextTab == null )
							nextTab = this.tabControl.TabManager.GetNextVisibleTabItem(this, false) as UltraTab;

						if ( nextTab == null )
							nextTab = this.tabControl.TabManager.GetPreviousVisibleTabItem(this, false) as UltraTab;

						this.tabControl.SelectedTab = nextTab;
					}

					// Stored before the auto-select below, so a tab made visible can become the
					// selected tab when nothing else is selected.
					this.visible = value; 

					// If this tab is being made visible, and there is no currently selected tab, then select this tab.
					//
					if ( value && null != this.tabControl && 
						false == this.tabControl.IsDesignMode	&&
						null == this.tabControl.SelectedTab)
						this.tabControl.SelectedTab = this;

					this.NotifyPropChange(UltraTabControlPropertyId.Visible);
				}
			}
		}

		/// <summary>
		/// Should Serialize for Visible
		/// </summary>
		protected bool ShouldSerializeVisible()
		{
			// Only a hidden tab is written, since visible is the default.
			return !this.visible;
		}

		/// <summary>
		/// Resets the Visible to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = true;
		}
		#endregion // Visible

		#region VisibleIndex

		/// <summary>
		/// Gets or sets the tab's index within the collection of visible tabs.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when the index is out of range.</exception>
		/// <exception cref="System.InvalidOperationException">Thrown if the tab control isn't initialized or is being disposed.</exception>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VisibleIndex
		{
			get
			{
				if (null == this.tabControl)
					return this.visibleIndex;

				// Same rule as Index: during TabDataInitialized on a bound control, the raw cached
				// value is returned.
				if (this.tabControl.IsBound && this.tabControl.EventManager.InProgress(UltraTabControlEventId.TabDataInitialized))
					return this.visibleIndex;

				VisibleTabsCollection	visibleTabs	= this.tabControl.VisibleTabs;

				// The cached index is trusted only if VisibleTabs still holds this tab at that
				// slot. Otherwise IndexOf rebuilds it, and gives -1 for a hidden tab.
				if (this.visibleIndex >= 0 && this.visibleIndex < visibleTabs.Count && this == visibleTabs[this.visibleIndex])
					return this.visibleIndex;

				this.visibleIndex = visibleTabs.IndexOf(this);
				return this.visibleIndex;
			}
			set
			{
				// Compares against the resolved VisibleIndex, not the field, so a stale cache does
				// not cause a needless move.
				if (value != this.VisibleIndex)
				{
					if (null == this.tabControl || !this.tabControl.Initialized || this.tabControl.Disposing || this.tabControl.IsDisposed)
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_2"));

					int count = this.tabControl.Tabs.Count;

					if (value < 0 || value >= count)
						throw new ArgumentOutOfRangeException();

					UltraTab nextVisibleTab = this.tabControl.VisibleTabs[value];

					RelativePosition relativePosition;

					// Moving later lands the tab after the tab now at the target slot; moving
					// earlier lands it before. Example: a tab at 1 set to 3 goes after the tab
					// currently at 3, so it ends at 3 once the others shift down.
					if (value > this.VisibleIndex)
						relativePosition = RelativePosition.AfterTargetItem;
					else
						relativePosition = RelativePosition.BeforeTargetItem;

					this.Reposition(nextVisibleTab, relativePosition);

					// The cache is updated only after Reposition returns. If Reposition throws,
					// the old cache stays and the getter re-validates it.
					this.visibleIndex = value;
				}
			}
		}

		#endregion // VisibleIndex

		#region CachedVisibleIndex 

		internal int CachedVisibleIndex
		{
			get
			{
				return this.cachedVisibleIndex;
			}
		}

		#endregion // CachedVisibleIndex

		#region EnabledResolved 

		internal bool EnabledResolved
		{
			get
			{
				// In design mode every tab is treated as enabled and visible so all of them stay
				// reachable.
				if (null != this.tabControl && this.tabControl.IsDesignMode)
					return true;

				return this.Enabled;
			}
		}

		#endregion // EnabledResolved

		#region IsAddRow

		internal bool IsAddRow
		{
			get
			{
				return this.isAddRow;
			}
		}

		#endregion IsAddRow

		#region ListIndex 

		internal int ListIndex
		{
			get
			{
				return this.listIndex;
			}
		}

		#endregion // ListIndex

		#region ListObject 

		internal object ListObject
		{
			get
			{
				UltraTabStripControl tabStripControl =
					this.TabStripControl;

				// Stale list objects are resynced on the strip before the field is read, so
				// callers see rows that match the current list version.
				if (tabStripControl != null && tabStripControl.ListObjectVersion != tabStripControl.ListObjectVersionSynched)
					tabStripControl.SyncListObjects();

				return this.listObject;
			}
		}

		#endregion // ListObject

		#region SortValue 

		internal object SortValue
		{
			get
			{
				object val = null;

				// Returns null with no strip, no sort member or no list. A failing read also gives
				// null, so sorting treats both the same.
				if (null != this.TabStripControl && null != this.TabStripControl.SortMemberDescriptor && null != this.TabStripControl.List)
				{
					try
					{
						val = TabStripControl.SortMemberDescriptor.GetValue(this.ListObject);
					}
					catch (System.Exception)
					{
						val = null;
					}
				}
				else
					return null;

				return val;
			}
		}

		#endregion // SortValue

		#region TabStripControl 

		internal UltraTabStripControl TabStripControl
		{
			get
			{
				return this.tabControl as UltraTabStripControl;
			}
		}

		#endregion // TabStripControl

		#region VisibleOrderSerializer 

		internal UltraTabVisibleOrderSerializer VisibleOrderSerializer
		{
			get
			{
				return this.visibleOrderSerializer;
			}
			set
			{
				this.visibleOrderSerializer = value;
			}
		}   

		#endregion // VisibleOrderSerializer

		#region VisibleResolved 

		internal bool VisibleResolved
		{
			get
			{
				// The stored Visible value is ignored in design mode, where hidden tabs are still
				// shown.
				if (null != this.tabControl && this.tabControl.IsDesignMode)
					return true;

				return this.visible;
			}
		}   

		#endregion // VisibleResolved

		#endregion // Properties

		#region Methods

		#region EnsureTabInView 

		/// <summary>
		/// Forces the tab bar to position so that the tab is within the readable area.
		/// </summary>
		public void EnsureTabInView()
		{
			if (this.tabControl != null)
			{
				if (this.tabControl.IsBound && this.tabControl.EventManager.InProgress(UltraTabControlEventId.TabDataInitialized))
					return;

				this.tabControl.TabManager.EnsureTabItemInView(this);
			}
		}

		#endregion EnsureTabInView

		#region Reposition 

		/// <summary>
		/// Relocates the tab before or after another.
		/// </summary>
		/// <param name="relativeTab">The tab that this tab should be positioned relative to, or null to put this tab first.</param>
		/// <param name="relativePosition">Value indicating where the tab should appear.</param>
		/// <exception cref="System.InvalidOperationException">Thrown if the tab control isn't initialized or is being disposed.</exception>
		/// <exception cref="System.ArgumentNullException">Thrown if tab is null.</exception>
		/// <exception cref="System.ArgumentException">If the tab isn't a member of the tab control or if relativePosition is not a valid value.</exception>
		/// <exception cref="System.InvalidOperationException">Thrown if invoked on a tab without a TabStripControl or if that tab control is not databound.</exception>
		public void Reposition(UltraTab relativeTab, RelativePosition relativePosition)
		{

			// Reposition is refused while the owner is missing, initializing or being disposed.
			if (this.tabControl == null || this.tabControl.Disposing || this.tabControl.IsDisposed || this.tabControl.Initializing)
				throw new InvalidOperationException(SR.GetString("LE_V2_Exception_2"));

			// In design mode the Tabs collection moves the tab. At run time the tab manager moves
			// it and raises its moving events.
			if (this.tabControl.IsDesignMode)
				this.tabControl.Tabs.RepositionTab(this, relativeTab, relativePosition);
			else
				this.TabControl.TabManager.MoveTabItem(this, relativeTab, relativePosition);

		}
		#endregion // Reposition

		#region ResolveAppearance

		/// <summary>
		/// Retrieves the resolved appearance for this UltraTab object.
		/// </summary>
		/// <param name="appearance">An AppearanceData structure to be filled with resolved appearance properties.</param>
		/// <param name="requestedProps">Flags indicating which properties to resolve.</param>
		public void ResolveAppearance(ref AppearanceData appearance, AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance(ref appearance, requestedProps, false);
		}

		/// <summary>
		/// Resolves the appearance of the tab based on the specified state and requested properties.
		/// </summary>
		/// <param name="appearance">Reference of an AppearanceData object whose properties will be populated based on the appearance settings for the tab.</param>
		/// <param name="requestedProps">The properties to be resolved.</param>
		/// <param name="excludeHotTrackSettings"></param>
		public void ResolveAppearance(ref AppearanceData appearance, AppearancePropFlags requestedProps, bool excludeHotTrackSettings)
		{
			// The state is built from live values. Passing true for excludeHotTrackSettings leaves
			// HotTrack out even while the mouse is over the tab.
			TabState tabState = 0;

			if (this.Selected)
			{
				tabState |= TabState.Selected;
			}

			// Hot-track merging needs both the mouse over this tab and hot tracking enabled on the
			// control.
			if (false == excludeHotTrackSettings &&
				this.IsHotTracked && ((ITabItem)this).HotTrack)
			{
				tabState |= TabState.HotTrack;
			}

			if (this.Active)
			{
				tabState |= TabState.Active;
			}

			this.ResolveAppearance(ref appearance, requestedProps, tabState);
		}

		/// <summary>
		/// Resolves the appearance of the tab for the specified state and requested properties.
		/// </summary>
		/// <param name="appearance">Reference of an AppearanceData object whose properties will be populated based on the appearance settings for the tab.</param>
		/// <param name="requestedProps">The properties to be resolved.</param>
		/// <param name="state">A TabState enumeration value that represents the current tab state.</param>
		public void ResolveAppearance(ref AppearanceData appearance, AppearancePropFlags requestedProps, TabState state)
		{
			// Appearances are resolved in this order: hot track, active, selected, the tab's
			// own appearance and finally the default tab appearance of the control.

			// Hot track appearances are not resolved for the wizard and note page styles.
			// --------------------------------------------------------------------------------------
			if ( ( TabState.HotTrack & state ) != 0 )
			{
				// Style is read without a null check, so this overload needs an owning control
				// whenever HotTrack is in the state. Wizard and the note page styles skip
				// hot-track merging entirely.
				switch ( this.tabControl.Style )
				{
					case UltraTabControlStyle.Wizard:
					case UltraTabControlStyle.NotePage:
					case UltraTabControlStyle.NotePageFlat:
						break;
					default:
						this.ResolveAppearancePhase(AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
						break;
				}
			}

			// ---------------------------------------------------------------------------------------------------

			if ( AppearancePropFlags.None != requestedProps && (TabState.Active & state) != 0 )
				this.ResolveAppearancePhase(AppearanceResolutionPhase.Active, ref appearance, ref requestedProps);

			// ---------------------------------------------------------------------------------------------------

			if ( AppearancePropFlags.None != requestedProps && (TabState.Selected & state)  != 0)
				this.ResolveAppearancePhase(AppearanceResolutionPhase.Selected, ref appearance, ref requestedProps);

			// ---------------------------------------------------------------------------------------------------

			if ( AppearancePropFlags.None != requestedProps )
				this.ResolveAppearancePhase(AppearanceResolutionPhase.Tab, ref appearance, ref requestedProps);

			// ---------------------------------------------------------------------------------------------------

			// if there are still properties on the return object whose
			// IsDefault flags are still set then we need to look at
			// the DefaultTabSettins collection

			if (AppearancePropFlags.None != requestedProps)
				this.ResolveAppearancePhase(AppearanceResolutionPhase.Final, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Within a phase, the tab's own appearance merges before the control-wide one, so tab
		/// settings win. The Final phase always needs a non-null owning control.
		/// </summary>
		private void ResolveAppearancePhase(AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Note: we aren't calling the ResolveAppearance for the specified appearance object because it 
			// resolves the parent appearances which we should have already taken into account here.
			//
			switch (phase)
			{
				case AppearanceResolutionPhase.HotTrack:
				{
					if (this.HasHotTrackAppearance)
						this.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);

					if (this.tabControl.HasHotTrackAppearance)
						this.tabControl.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);

					return;
				}
				case AppearanceResolutionPhase.Active:
				{
					if (this.HasActiveAppearance)
						this.ActiveAppearance.MergeData(ref appearance, ref requestedProps);

					if (this.tabControl.HasActiveTabAppearance)
						this.tabControl.ActiveTabAppearance.MergeData(ref appearance, ref requestedProps);

					return;
				}
				case AppearanceResolutionPhase.Selected:
				{
					if (this.HasSelectedAppearance)
						this.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

					if (this.tabControl.HasSelectedTabAppearance)
						this.tabControl.SelectedTabAppearance.MergeData(ref appearance, ref requestedProps);

					return;
				}
				case AppearanceResolutionPhase.Tab:
				{
					if (this.HasAppearance)
						this.Appearance.MergeData(ref appearance, ref requestedProps);

					return;
				}
				case AppearanceResolutionPhase.Final:
				{
					// Last resort: the control fills whatever is still requested from its default
					// tab settings.
					this.tabControl.ResolveDefaultTabAppearance(this, ref appearance, ref requestedProps);
					return;
				}
			}
		}

		#endregion // ResolveAppearance

		#region CacheVisibleIndex 

		internal void CacheVisibleIndex()
		{
			// Freezes the current visible position, so it can be compared after tabs are shown,
			// hidden or moved.
			this.cachedVisibleIndex = this.VisibleIndex;
		}

		#endregion // CacheVisibleIndex

		#region CreateVisibleOrderSerializer 

		internal UltraTabVisibleOrderSerializer CreateVisibleOrderSerializer()
		{
			// Snapshot of both positions, taken at the moment of the call.
			return new UltraTabVisibleOrderSerializer(
				this.Index, 
				this.VisibleIndex);
		}

		#endregion // CreateVisibleOrderSerializer

		#region DestroyTabPage 

		internal void DestroyTabPage()
		{
			// Nothing happens for a shared page, a page already being disposed, or a tab with no
			// owner.
			if (null == this.tabPage || null == this.tabControl || this.tabPage is UltraTabSharedControlsPage ||
				this.tabPage.IsDisposed || this.tabPage.Disposing)
				return;

			ISite site = this.tabControl.Site;
			IDesignerHost designerHost = null;

			if (null != site)
				designerHost = site.GetService(typeof(IDesignerHost)) as IDesignerHost;

			// Selection is cleared before the page goes away, so the control never has a selected
			// tab whose page is disposed.
			if (this.Selected)
				this.tabControl.SelectedTab = null;

			// Shared controls the page borrowed are handed back to the control first, so they are
			// not taken down with the page.
			if (tabPage.HasReparentedSharedControls)
			{
				tabPage.HasReparentedSharedControls = false;
				this.tabControl.ReparentSharedControls();
			}

			// Under a designer the host destroys the component so the removal goes through the
			// designer. Otherwise the page is just disposed.
			if (null != designerHost)
				designerHost.DestroyComponent(this.tabPage);
			else
				this.tabPage.Dispose();

			// Cleared last so the TabPage setter accepts a new page later.
			this.tabPage = null;
		}

		#endregion // DestroyTabPage

		#region InitControl 

		internal void InitControl(UltraTabControlBase tabControl)
		{
			// Only the first owner is adopted. A tab already owned keeps its control, but the page
			// and pending selection steps below still run.
			if (null == this.tabControl)
			{
				this.InternalSetOwningControl(tabControl);

				if (null != this.tabControl)
				{
					// Holders created before the tab had an owner are now tied to the owner's
					// Appearances collection.
					if (null != this.excludedSharedControls)
						this.excludedSharedControls.InitTabControl(this.tabControl);

					if (null != this.appearanceHolder)
						this.appearanceHolder.Collection = this.tabControl.Appearances;

					if (null != this.hotTrackAppearanceHolder)
						this.hotTrackAppearanceHolder.Collection = this.tabControl.Appearances;

					if (null != this.selectedAppearanceHolder)
						this.selectedAppearanceHolder.Collection = this.tabControl.Appearances;

					if (null != this.activeAppearanceHolder)
						this.activeAppearanceHolder.Collection = this.tabControl.Appearances;

					if (null != this.clientAreaAppearanceHolder)
						this.clientAreaAppearanceHolder.Collection = this.tabControl.Appearances;
				}
			}

			if (null != this.tabPage)
				this.tabPage.InitializeTab(this);

			// Applies the selection captured by the bool constructor, then clears the flag so this
			// happens only once. In design mode it also becomes the InitialSelectedTab that the
			// converter reads back.
			if (this.selectedWhenSerialized && null != this.tabControl)
			{
				this.TabControl.SelectedTab = this;

				this.selectedWhenSerialized = false;

				if (this.TabControl.IsDesignMode)
					this.TabControl.InitialSelectedTab = this;
			}
		}

		#endregion // InitControl

		#region InternalOnRemovedFromCollection 

		internal void InternalOnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			this.OnRemovedFromCollection(collection);
		}

		#endregion // InternalOnRemovedFromCollection

		#region InternalSetEnabled

		internal void InternalSetEnabled(bool value)
		{
			// Notifies only on a real change, so repeated sets raise no events.
			if (value != this.enabled)
			{
				this.enabled = value;

				this.NotifyPropChange(UltraTabControlPropertyId.Enabled);
			}
		}

		#endregion // InternalSetEnabled

		#region InternalSetIsAddRow 

		internal void InternalSetIsAddRow(bool val)
		{
			this.isAddRow = val;

			// Only entering the add-row state reports this tab to the strip as the last one added.
			// Clearing the flag does not.
			if (this.isAddRow)
				if (null != this.TabStripControl)
					this.TabStripControl.InternalSetLastAddedTab(this);
		}

		#endregion // InternalSetIsAddRow

		#region InternalSetListIndex 

		internal void InternalSetListIndex(int listIndex)
		{
			this.listIndex = listIndex;
		}

		#endregion // InternalSetListIndex

		#region InternalSetListObject 

		internal void InternalSetListObject(object listObject)
		{
			this.listObject = listObject;
		}

		#endregion // InternalSetListObject

		#region IsMnemonic 

		internal bool IsMnemonic(char charCode)
		{
			string s = this.Text;
			// Fewer than two characters cannot hold an ampersand and a following mnemonic letter,
			// as in "&A".
			if (s == null || s.Length < 2)
				return false;

			return Control.IsMnemonic(charCode, s);
		}

		#endregion // IsMnemonic

		#region ResetListIndex 

		internal void ResetListIndex(int listIndex, object listObject)
		{
			this.listIndex	= listIndex;
			this.listObject = listObject;
		}

		#endregion // ResetListIndex

		#endregion // Methods

		#region Private/Internal Methods

		#region InternalSetOwningControl 

		private void InternalSetOwningControl(UltraTabControlBase tabControl)
		{
			this.tabControl = tabControl;

			// Joining the owner's Tabs as primary collection ties key handling to that collection.
			if (tabControl != null)
				this.PrimaryCollection = this.tabControl.Tabs;
		}

		#endregion // InternalSetOwningControl

		#endregion // Private/Internal Methods

		#region UltraTabTypeConverter Class 

		/// <summary>
		/// use this type converter to tell the code generator how to initialize a tab
		/// as opposed to toggling each property individually
		/// </summary>
		public sealed class UltraTabTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Override the CanConvertTo to return InstanceDescriptor
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType)
			{
				// An InstanceDescriptor lets designer code build the tab through a public
				// constructor.
				if  ( destinationType == typeof ( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo(context,destinationType);
			}

			/// <summary>
			/// Override the ConvertTo method to retun the InstanceDescriptor.
			/// It checks to see if this Tab was the SelectedTab when deseralized
			/// If so then we need to pass 'true' to constructor so the serializer 
			/// generates the code that will select the tab when the object is
			/// deserialized.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo (ITypeDescriptorContext context, CultureInfo culture, object value, 
				Type destinationType) 
			{
				if ( destinationType == null )
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_0"));

				if  ( destinationType == typeof ( InstanceDescriptor ) && value is UltraTab )
				{

					UltraTab t = ( UltraTab ) value;

					ConstructorInfo c;
					// Only the InitialSelectedTab gets the bool constructor, so the generated code
					// reselects it on load.
					bool selected = t.TabControl != null && t.Equals(t.TabControl.InitialSelectedTab);

					if (selected)
						c = typeof(UltraTab).GetConstructor(new Type[] { typeof(bool) });
					else
						c = typeof(UltraTab).GetConstructor(new Type[] { });

					if ( null != c )
					{
						if (selected)
							return new InstanceDescriptor(c, new object[] { selected } , false);
						else
							return new InstanceDescriptor( c, new object[] { } , false);
					}
				}

				return base.ConvertTo ( context, culture, value, destinationType );
			}
		}

		#endregion // UltraTabTypeConverter Class

        #region AccessibilityObject

        /// <summary>
        /// Returns the accessible object that represents this tab.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject AccessibilityObject
        {
            get
            {
                // Created on first request once the tab has an owner. Before that this returns
                // null and retries on the next request.
                if (this.accessibilityObject == null)
                {
                    UltraTabControlBase control = TabControl;
                    if (control != null)
                        this.accessibilityObject = control.CreateTabAccessibilityInstance(this);
                }

                return this.accessibilityObject;
            }
        }

        #endregion //AccessibilityObject
	}
}
