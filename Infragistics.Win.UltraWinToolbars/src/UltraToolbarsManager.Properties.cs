namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.Security;
	using System.Security.Permissions;
	using System.Text;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars.Design;
	
	// This implements a manager component which owns and manages toolbars on a form.
	//
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, 
		System.ComponentModel.ISupportInitialize, IToolsCollectionOwner, System.ComponentModel.IExtenderProvider, 
		System.Windows.Forms.IMessageFilter, IImageListProvider, IPopupItemProvider
	{

        #region DockAreaVerticalAppearance
        /// <summary>
        /// Returns or sets a value which determines the appearance settings for the left and right sides of the dock area when the left, right, top and bottom sides are using different appearances. (resolved)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraToolbarsManager_P_DockAreaVerticalAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase DockAreaVerticalAppearance
        {
            get
            {
                // The holder is created on first read and hooked so changes to the appearance's
                // own properties raise notifications through this manager.
                if (null == this.dockAreaVerticalAppearanceHolder)
                {
                    this.dockAreaVerticalAppearanceHolder = new AppearanceHolder();
                    this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                // The collection is reassigned on every read so the holder always resolves against
                // the current Appearances collection.
                this.dockAreaVerticalAppearanceHolder.Collection = this.Appearances;
                return this.dockAreaVerticalAppearanceHolder.Appearance;
            }

            set
            {
                // The setter proceeds when there is no holder or no appearance yet, even if the
                // value looks equal, so the first assignment always reaches the holder and raises
                // a notification.
                if (null == this.dockAreaVerticalAppearanceHolder || !this.dockAreaVerticalAppearanceHolder.HasAppearance ||
                    value != this.dockAreaVerticalAppearanceHolder.Appearance)
                {
                    if (null == this.dockAreaVerticalAppearanceHolder)
                    {
                        this.dockAreaVerticalAppearanceHolder = new AppearanceHolder();
                        this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    this.dockAreaVerticalAppearanceHolder.Collection = this.Appearances;
                    this.dockAreaVerticalAppearanceHolder.Appearance = value;

                    NotifyPropChange(PropertyIds.DockAreaVerticalAppearance);
                }
            }
        }


        /// <summary>
        /// Indicates if a appearance object for the left and right sides of the dock area has been allocated.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasDockAreaVerticalAppearance
        {
            get
            {
                return null != this.dockAreaVerticalAppearanceHolder && this.dockAreaVerticalAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Should serialize the DockAreaVerticalAppearance property
        /// </summary>
        protected bool ShouldSerializeDockAreaVerticalAppearance()
        {
            // Serialized only when an appearance exists and the holder itself has something to
            // write.
            return this.HasDockAreaVerticalAppearance && this.dockAreaVerticalAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the Appearance object for the left and right sides of the dock area (frees it).
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetDockAreaVerticalAppearance()
        {
            // Nothing happens, and no notification is raised, when no appearance was allocated.
            if (this.HasDockAreaVerticalAppearance)
            {
                this.dockAreaVerticalAppearanceHolder.Reset();

                NotifyPropChange(PropertyIds.DockAreaVerticalAppearance);
            }
        }
        #endregion //DockAreaVerticalAppearance

		#region DockWithinContainer
		/// <summary>
		/// Returns or sets a value indicating the container control for the UltraToolbarsManager.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(DockWithinContainerConverter))]
		[LocalizedDescription("LD_UltraToolbarsManager_P_DockWithinContainer")]
		public Control DockWithinContainer 
		{
			get 
			{ 
				return this.dockWithinContainer; 
			}
			set 
			{ 
				if ( this.dockWithinContainer != value )
				{					
					// DockWithinContainer cannot be set manually when the container
					// control is set on the form by hooking onto form's events.
					//
					if ( containerSetOnAncestorForm ) 
						throw new NotSupportedException( SR.GetString("LE_V2_Exception_112") );

					// If the new container control is already managed by another
					// toolbars manager, throw an exception (at design time the
					// change is ignored instead).
					//
					if ( value != null )
					{
						try
						{
							VerifyNotAlreadyManaged( value );
						}
						catch
						{
							// At design time a container already managed by another toolbars
							// manager is silently ignored rather than thrown, so the designer is
							// not interrupted; at run time the exception from
							// VerifyNotAlreadyManaged is rethrown unchanged.
							if ( base.DesignMode )
								return;

							throw;
						}
					}

					// Tear down the old container before touching the new one: edit mode is ended
					// (run time only), form events are unhooked, docking areas destroyed and the
					// container unregistered, in that order, so nothing stays attached to a
					// container the manager no longer owns.
					if ( this.dockWithinContainer != null  )
					{
						if ( false == base.DesignMode )
							ForceExitEditMode();

						this.UnhookFormEvents( );
						
						DestroyDockingAreas( );

						this.UnregisterDockWithinContainer( );

						this.dockWithinContainer = null;
					}

					// Initialize the new container control.
					//
					this.InitializeDockWithinContainer( value );											
					// If the manager was already initialized, create the docking areas
					// and the change the docking area toolbars.
					//
					if ( this.Initialized && value != null )
					{

						// The fill control is checked before the docking areas are created on the
						// container.
						this.CheckForFillControl( value );

						// Create the docking areas on the container control.
						//
						this.CreateDockingAreas( value );						

						// Initialize the docking area toolbars.
						//
						this.InitializeDockAreaToolbars( );				
					}


					// Check to see if we need a subclasser for mdi client
					// in case the new container is an mdi parent
					//
					this.CheckIfMdiClientSubclasserNeeded( this.FindForm( ) ); 

					// The change is announced after the container swap is complete, so listeners
					// see the new container fully set up.
					NotifyPropChange( PropertyIds.DockWithinContainer );

					// The message filter is kept only while there is a container; clearing the
					// container removes it.
					if ( value != null )
						AddMessageFilter();
					else
						RemoveMessageFilter();
					
					
				}
			}
		}
		/// <summary>
		/// Returns a boolean value indicating if the DockWithinContainer property should be serialized.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never )]			
		protected bool ShouldSerializeDockWithinContainer()
		{
			return null != this.dockWithinContainer;
		}

		/// <summary>
		/// Resets the DockWithinContainer property.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetDockWithinContainer()
		{
			// Goes through the property setter so the full container teardown runs.
			if ( this.dockWithinContainer != null ) 
				this.DockWithinContainer = null;
		}		
		#endregion //DockWithinContainer

		#region EventManager

		/// <summary>
		/// Returns an object that can be used to enable or disable events.
		/// </summary>
		[Browsable(false)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolbarsEventManager EventManager
		{
			get 
			{ 
				// Created on first use and kept for the life of the manager.
				if ( this.eventManager == null )
					this.eventManager = new ToolbarsEventManager( this );

				return this.eventManager;
			}
		}
		#endregion //EventManager

		#region FloatingToolbarFadeDelay
		/// <summary>
		/// Returns or sets a value indicating how long to wait in miliseconds before automatically hiding an unused floating toolbar. This value can be set to 0 to disable the floating toolbar automatically hiding.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_FloatingToolbarFadeDelay")]
		public int FloatingToolbarFadeDelay
		{
			get
			{
				return this.floatingToolbarFadeDelay;
			}
			set
			{
				if ( this.floatingToolbarFadeDelay != value )
				{
					// Negative delays throw; 0 is allowed and turns automatic hiding off.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_97"), SR.GetString("LE_V2_Exception_98") );

					this.floatingToolbarFadeDelay = value;

					this.NotifyPropChange( PropertyIds.FloatingToolbarFadeDelay );

					// The fade timer is re-evaluated after the new delay is stored and announced,
					// so it starts or stops based on the new value.
					this.CheckFloatingToolbarFadeTimerState();					
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the FloatingToolbarFadeDelay property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeFloatingToolbarFadeDelay()
		{
			// 0 is the default, so only a non-zero delay is written out.
			return this.floatingToolbarFadeDelay != 0;
		}

		/// <summary>
		/// Resets the floatingToolbarFadeDelay property.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetFloatingToolbarFadeDelay()
		{
			this.FloatingToolbarFadeDelay = 0;
		}
		#endregion // FloatingToolbarFadeDelay

		#region HideToolbars

		/// <summary>
		/// Returns or sets a value indicating whether to display actaully the toolbars or to hide them. Used by the designer to preview the toolbars.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraToolbarsManager_P_HideToolbars")]
		public bool HideToolbars
		{
			get { return this.hideToolbars; }
			set
			{
				// Only honored in design mode; at run time the assignment is ignored.
				if ( value != this.hideToolbars  && this.DesignMode)
				{
					this.hideToolbars = value;
					this.EvaluateToolbarVisibility();					
			
					// marks the container dirty so the InitializeComponent re-generates the new property value
					//
					IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
					if ( changeService != null )
						changeService.OnComponentChanged( this, null, null, null );
				}
			}
		}

		/// <summary>
		/// Initializes the value of the HideToolbars property to false.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never )]						
		public virtual void ResetHideToolbars()
		{
			// Sets the field directly, so toolbar visibility is not re-evaluated and no change is
			// reported.
			this.hideToolbars = false;
		}
		#endregion //HideToolbars

		#region ImageListSmall
		/// <summary>
		/// Returns or sets a value indicating the ImageList that contains the small images that are associated with the tools on the toolbars.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageListSmall")]
		public System.Windows.Forms.ImageList ImageListSmall
		{
			get 
			{ 
				return this.imageListSmall; 
			}
			set 
			{ 
				if (this.imageListSmall != value)
				{										
					this.imageListSmall = value;
					this.NotifyPropChange( PropertyIds.ImageListSmall );
				}
			}
		}

		/// <summary>
		/// Indicates if a ImageList associated with the image index property has been allocated.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]			
		protected bool ShouldSerializeImageListSmall()
		{
			return null != this.imageListSmall;
		}

		/// <summary>
		/// Resets the value of the image index property to the initial default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]			
		public virtual void ResetImageListSmall()
		{
			// Assigns the field directly, so no property change notification is raised.
			this.imageListSmall = null;
		}
		#endregion //ImageListSmall

		#region ImageListLarge
		/// <summary>
		/// Returns or sets a value indicating the ImageList that contains the large images that are associated with the tools on the toolbars.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageListLarge")]
		public System.Windows.Forms.ImageList ImageListLarge
		{
			get 
			{ 
				return this.imageListLarge; 
			}
			set 
			{ 
				if (this.imageListLarge != value)
				{										
					this.imageListLarge = value;
					this.NotifyPropChange( PropertyIds.ImageListLarge );
				}
			}
		}

		/// <summary>
		/// Indicates if a ImageList associated with the image index property has been allocated.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]			
		protected bool ShouldSerializeImageListLarge()
		{
			return null != this.imageListLarge;
		}

		/// <summary>
		/// Resets the value of the image index property to the initial default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]			
		public virtual void ResetImageListLarge()
		{
			// Assigns the field directly, so no property change notification is raised.
			this.imageListLarge = null;
		}
		#endregion //ImageListLarge

		#region ImageListMenuResolved

		/// <summary>
		/// Returns the ImageList that should be used to display images for popup items (resolved).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ImageList ImageListMenuResolved
		{
			get
			{
				// When merged into a parent, the parent's large-image flag decides which list is
				// wanted, but the lists themselves are this manager's own. If the wanted list is
				// null or empty, the other list is returned, which may itself be null. E.g. large
				// wanted, ImageListLarge has 0 images: ImageListSmall is returned.
				if (null != this.MdiParentManager && this.IsMdiMerged)
				{
					if (this.MdiParentManager.UseLargeImagesOnMenu)
						return null != this.ImageListLarge && this.ImageListLarge.Images.Count > 0 ? this.ImageListLarge : this.ImageListSmall;

					return null != this.ImageListSmall && this.ImageListSmall.Images.Count > 0 ? this.ImageListSmall : this.ImageListLarge;
				}

				// Not merged: the same fallback, driven by this manager's own
				// UseLargeImagesOnMenu.
				if (this.UseLargeImagesOnMenu)
					return null != this.ImageListLarge && this.ImageListLarge.Images.Count > 0 ? this.ImageListLarge : this.ImageListSmall;

				return null != this.ImageListSmall && this.ImageListSmall.Images.Count > 0 ? this.ImageListSmall : this.ImageListLarge;
			}
		}
		#endregion //ImageListMenuResolved

		#region ImageListToolbarResolved

		/// <summary>
		/// Returns the ImageList that should be used to display images on toolbars(resolved).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ImageList ImageListToolbarResolved
		{
			get
			{
				// Same rule as the menu image list, but driven by UseLargeImagesOnToolbar.
				if (null != this.MdiParentManager && this.IsMdiMerged)
				{
					if (this.MdiParentManager.UseLargeImagesOnToolbar)
						return null != this.ImageListLarge && this.ImageListLarge.Images.Count > 0 ? this.ImageListLarge : this.ImageListSmall;

					return null != this.ImageListSmall && this.ImageListSmall.Images.Count > 0 ? this.ImageListSmall : this.ImageListLarge;
				}

				if (this.UseLargeImagesOnToolbar)
					return null != this.ImageListLarge && this.ImageListLarge.Images.Count > 0 ? this.ImageListLarge : this.ImageListSmall;

				return null != this.ImageListSmall && this.ImageListSmall.Images.Count > 0 ? this.ImageListSmall : this.ImageListLarge;
			}
		}
		#endregion //ImageListToolbarResolved

		#region ImageSizeLarge
		/// <summary>
		/// Returns or sets a value specifies the width and height of the images field in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting the <b>ImageSizeLarge</b> property controls the width and height of the large ImageList used to display tool images.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageSizeLarge")]
		public System.Drawing.Size ImageSizeLarge
		{
			get { return this.imageSizeLarge; }
			set
			{
				if (this.imageSizeLarge != value)
				{
					this.imageSizeLarge = value;
					this.NotifyPropChange(PropertyIds.ImageSizeLarge);
				}
			}
		}
		/// <summary>
		/// Returns a boolean value indicating if the ImageSizeLarge property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageSizeLarge()
		{
			// (32, 32) is the default, matching ResetImageSizeLarge.
			return this.imageSizeLarge != new Size( 32, 32 );
		}
		/// <summary>
		/// Resets the ImageSize property to (32, 32).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageSizeLarge()
		{
			this.ImageSizeLarge = new Size(32, 32);
		}
		#endregion //ImageSizeLarge

		#region ImageSizeSmall
		/// <summary>
		/// Returns or sets a value specifies the width and height of the images field in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting the <b>ImageSizeSmall</b> property controls the width and height of the small ImageList used to display tool images.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageSizeSmall")]
		public System.Drawing.Size ImageSizeSmall
		{
			get { return this.imageSizeSmall; }
			set
			{
				if (this.imageSizeSmall != value)
				{
					this.imageSizeSmall = value;
					this.NotifyPropChange(PropertyIds.ImageSizeSmall);
				}
			}
		}
		/// <summary>
		/// Returns a boolean value indicating if the ImageSizeSmall property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageSizeSmall()
		{
			// (16, 16) is the default, matching ResetImageSizeSmall.
			return this.imageSizeSmall != new Size( 16, 16 );
		}
		/// <summary>
		/// Resets the ImageSize property to (16, 16).
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetImageSizeSmall()
		{
			this.ImageSizeSmall = new Size(16, 16);
		}
		#endregion //ImageSizeSmall

		#region ImageSizeMenuResolved
		/// <summary>
		/// Returns the ImageSize that should be used to size images on menus(resolved)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Size ImageSizeMenuResolved
		{
			get
			{
				// When merged, the size comes entirely from the parent, unlike the image list, so
				// merged tools are sized to match the parent's menus.
				if (null != this.MdiParentManager && this.IsMdiMerged)
					return this.MdiParentManager.ImageSizeMenuResolved;

				return this.UseLargeImagesOnMenu ? this.ImageSizeLarge : this.ImageSizeSmall;
			}
		}	

		#endregion //ImageSizeMenuResolved

		#region ImageSizeToolbarResolved

		/// <summary>
		/// Returns the ImageSize that should be used to size images on toolbars(resolved).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Size ImageSizeToolbarResolved
		{
			get
			{
				// When merged, the size comes entirely from the parent so merged toolbar images
				// match the parent's.
				if (null != this.MdiParentManager && this.IsMdiMerged)
					return this.MdiParentManager.ImageSizeToolbarResolved;

				return this.UseLargeImagesOnToolbar ? this.ImageSizeLarge : this.ImageSizeSmall;
			}
		}	

		#endregion //ImageSizeToolbarResolved		
	
		#region ImageTransparentColor
		/// <summary>
		/// Returns or sets a value indicating the transparent color of tool images.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ImageTransparentColor")]
		public System.Drawing.Color ImageTransparentColor
		{
			get	{ return this.imageTransparentColor; }
			set
			{
				if ( this.imageTransparentColor != value )
				{
					this.imageTransparentColor = value;

					this.NotifyPropChange( PropertyIds.ImageTransparentColor );
				}
			}
		}
        /// <summary>
        /// Returns a boolean value indicating if the ImageTransparentColor property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeImageTransparentColor()
        {
            return imageTransparentColor != System.Drawing.Color.Transparent;
        }
        /// <summary>
        /// Initializes the value of the ImageTransparentColor property to transparent.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public void ResetImageTransparentColor()
        {
            this.ImageTransparentColor = Color.Transparent;
        }
		#endregion // ImageTransparentColor

		// Locks down the toolbars preventing any docking and moving.
		// 
		#region LockToolbars
		/// <summary>
		/// Returns or sets a value indicating whether to lock toolbars and prevent positioning, docking..
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_LockToolbars")]
		public bool LockToolbars
		{
			get 
			{ 
				return this.lockToolbars; 
			}
			set 
			{ 
				if ( value != this.lockToolbars )
				{
					this.lockToolbars = value;
					this.NotifyPropChange( PropertyIds.LockToolbars );
				}
			}
		}

		/// <summary>
		/// Returns true when LockToolbars differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeLockToolbars()
		{
			return this.lockToolbars;
		}

		/// <summary>
		/// Initializes the LockToolbars property to false.
		/// </summary>		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]						
		public void ResetLockToolbars()
		{
			this.LockToolbars = false;
		}
		#endregion //LockToolbars

		#region MdiMergeable

		/// <summary>
		/// Returns or sets a value indicating whether to enable merging.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_MdiMergeable")]
		public bool MdiMergeable
		{
			get
			{
				return this.mdiMergeable;
			}
			set
			{
				if ( value != this.mdiMergeable )
				{
					// Once initialized and merged at least once, mergeability is fixed; changing
					// it would leave already merged tools inconsistent, so it throws instead.
					if (this.Initialized && this.hasBeenMergedAtLeastOnce)
						throw new InvalidOperationException(SR.GetString("LER_Exception_14"));

					this.mdiMergeable = value;
					this.NotifyPropChange( PropertyIds.MdiMergeable );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the MdiMergeable property should be serialized.
		/// </summary>
		protected bool ShouldSerializeMdiMergeable()
		{
			const bool initialValue = true;

			return this.mdiMergeable != initialValue;
		}

		/// <summary>
		/// Resets the MdiMergeable property.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetMdiMergeable()
		{
			this.MdiMergeable = true;
		}
		#endregion //MdiMergeable

		#region MdiParentManager

		/// <summary>
		/// Returns or sets the <see cref="UltraToolbarsManager"/> manager that is used to access the mdi child's tools.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager MdiParentManager
		{
			get
			{
				return this.mdiParentManager;
			}
			set
			{
				// Rules for changing the parent: a manager cannot be its own parent, and neither
				// this manager nor the current parent may be mergeable. The old parent drops this
				// as its active child before the new parent takes it, so at most one parent points
				// at this manager.
				if ( value != this.mdiParentManager )
				{
					if (value == this)
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_119"));

					if (this.mdiMergeable)
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_118"));

					if (null != this.mdiParentManager)
					{
						if (this.mdiParentManager.MdiMergeable)
							throw new InvalidOperationException(SR.GetString("LE_V2_Exception_118"));

						this.mdiParentManager.ActiveMdiChildManager = null;
					}

					if (null != value)
						value.ActiveMdiChildManager = this;
				}
			}
		}

		#endregion //MdiParentManager

		#region MenuAnimationStyle
		/// <summary>
		/// Returns or sets a value indicating how to display a UITextButton popup menu.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_MenuAnimationStyle")]
		public MenuAnimationStyle MenuAnimationStyle
		{
			get { return this.menuAnimationStyle; }
			set
			{
				if (value != this.menuAnimationStyle)
				{
					// Undefined enum values, such as a cast integer, are rejected before being
					// stored.
					if ( !Enum.IsDefined(typeof(MenuAnimationStyle), value) )
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_99"));

					this.menuAnimationStyle = value;
					this.NotifyPropChange(PropertyIds.MenuAnimationStyle);
				}
			}
		}
		/// <summary>
		/// Returns a boolean value indicating if the MenuAnimationStyle property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeMenuAnimationStyle()
		{
			return this.menuAnimationStyle != MenuAnimationStyle.None;
		}
		/// <summary>
		/// Resets the MenuAnimationStyle property to default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetMenuAnimationStyle()
		{
			this.MenuAnimationStyle = MenuAnimationStyle.None;
		}
		#endregion //MenuAnimationStyle

		#region MenuSettings

		/// <summary>
		/// Returns an object that provides menu settings such as image margin appearance.
		/// </summary>		
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_MenuSettings")]	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuSettings MenuSettings 
		{ 
			get 
			{
				// Created on first use and hooked so changes to its settings raise notifications
				// through this manager.
				if ( this.menuSettings == null )
				{					
					this.menuSettings = new MenuSettings( this );
					this.menuSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				
				return this.menuSettings; 
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the menu settings should be serialized.
		/// </summary>
		protected bool ShouldSerializeMenuSettings()
		{
			// Reading MenuSettings here allocates the settings object if it does not exist yet, so
			// the later null check always passes; ForceSerialization can force output even when
			// nothing differs from defaults.
			return this.MenuSettings.ShouldSerialize() || (null != this.menuSettings && this.menuSettings.ForceSerialization );
		}

		/// <summary>
		/// Resets the MenuSettings property.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetMenuSettings( )
		{
			// If the settings were never allocated there is nothing to reset.
			if ( null != this.menuSettings )
				this.menuSettings.Reset( );
		}
		#endregion //MenuSettings

		#region MergedTools

		/// <summary>
		/// Returns a collection of Tools that were merged from toolbars that are owned by this UltraToolbarsManager's MdiParentManager
		/// </summary>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_MergedTools")]
		public MergedToolsCollection MergedTools
		{
			get
			{
				if ( null == this.mergedTools )
				{
					// Created on first use and hooked for sub-object change notifications;
					// ResetMergedTools unhooks and drops it.
					this.mergedTools = new MergedToolsCollection( this );
					this.mergedTools.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.mergedTools;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the MergedTools  property should be serialized.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never )]			
		protected bool ShouldSerializeMergedTools()
		{
			return null != this.mergedTools && this.mergedTools.Count > 0;
		}

		/// <summary>
		/// Resets the MergedTools property.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never )]			
		public virtual void ResetMergedTools()
		{			
			if ( null != this.mergedTools )
			{
				// Unhook before dropping the collection so it cannot keep calling back into this
				// manager.
				this.mergedTools.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.mergedTools = null;
			}
		}
		#endregion //MergedTools

		#region OptionSets

		/// <summary>
		/// Returns a collection of OptionSet object. 
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_OptionSets")]
		[Editor( typeof(OptionSetsCollectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public OptionSetsCollection OptionSets
		{
			get
			{
				if ( this.optionSets == null )
				{
					// Created on first use and hooked for sub-object change notifications.
					this.optionSets = new OptionSetsCollection( this );
					this.optionSets.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
            
				return this.optionSets;
			}
		}

		/// <summary>
		/// Indicates whether any option sets are contained in the collection. 
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never )]			
		protected bool ShouldSerializeOptionSets()
		{
			return null != this.optionSets && this.optionSets.Count > 0;
		}

		/// <summary>
		/// Resets the collection to it's empty state
		/// </summary>		
		[EditorBrowsableAttribute(EditorBrowsableState.Never )]			
		public virtual void ResetOptionSets()
		{
			if ( null != this.optionSets ) 
			{
				if ( this.DesignMode && this.hasInheritedOptionSets )
				{
					// Only non-inherited option sets are removed when some are inherited at design
					// time; inherited ones belong to the base form and must stay. The index is
					// stepped back after RemoveAt because the next item shifts into slot i;
					// without it every other item would be skipped.
					for ( int i = 0; i < this.optionSets.Count; i++ )
					{
						if ( false == this.optionSets[i].Inherited )
						{
							this.optionSets.RemoveAt( i );
							i--;
						}
					}
				}
				else
					this.optionSets.Clear();
			}
		}
		#endregion //OptionSets

		#region RightAlignedMenus

		/// <summary>
		/// Returns or sets a value indicating whether to right align menu items showing shortcuts.
		/// </summary>
		[DefaultValue(typeof(DefaultableBoolean), "Default")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_RightAlignedMenus")]
		public DefaultableBoolean RightAlignedMenus
		{
			get
			{
				return this.rightAlignedMenus;
			}
			set
			{
				if ( value != this.rightAlignedMenus  )
				{
					this.rightAlignedMenus = value;

					this.NotifyPropChange( PropertyIds.RightAlignedMenus );
				}
			}
		}
		#endregion //RightAlignedMenus

		#region ShowFontNamesInFont

		/// <summary>
		/// Returns or sets a value indicating whether to display the font names in the specified fonts in the menus of font list tools.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ShowFontNamesInFont")]
		public bool ShowFontNamesInFont
		{
			get
			{
				return this.showFontNamesInFont;
			}
			set
			{
				if ( value != this.showFontNamesInFont  )
				{
					this.showFontNamesInFont = value;
					// An existing font editor is updated right away so open font lists reflect the
					// new setting.
					if ( null != this.fontEditor )
						this.fontEditor.ShowFontNamesInFont = value;

					this.NotifyPropChange( PropertyIds.ShowFontNamesInFont );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="UltraToolbarsManager.ShowFontNamesInFont"/>  property should be serialized.
		/// </summary>
		protected bool ShouldSerializeShowFontNamesInFont()
		{
			const bool initialValue = true;

			return this.showFontNamesInFont != initialValue;
		}

		/// <summary>
		/// Resets the <see cref="UltraToolbarsManager.ShowFontNamesInFont"/>  property.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetShowFontNamesInFont()
		{
			this.ShowFontNamesInFont = true;
		}
		#endregion //ShowFontNamesInFont

		#region ShowFullMenusDelay
		/// <summary>
		/// Returns or sets a value, in miliseconds specifying how long it takes for a personalized menu to display all menu items.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ShowFullMenusDelay")]
		public int ShowFullMenusDelay
		{
			get { return this.showFullMenusDelay; }
			set
			{
				if (value != this.showFullMenusDelay)
				{
					// Negative delays throw; 5000 ms is the default, matching
					// ResetShowFullMenusDelay.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_100"), SR.GetString("LE_V2_Exception_98") );

					this.showFullMenusDelay = value;
					this.NotifyPropChange(PropertyIds.ShowFullMenusDelay);
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the ShowFullMenusDelay property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeShowFullMenusDelay()
		{
			return this.showFullMenusDelay != 5000;
		}
		/// <summary>
		/// Resets the ShowFullMenusDelay property to default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetShowFullMenusDelay()
		{
			this.ShowFullMenusDelay = 5000;
		}
		#endregion //ShowFullMenusDelay

		#region ShowMenuShadows( + ShowMenuShadowsResolved)
		/// <summary>
		/// Returns or sets a value indicating whether to display a shadow beneath menus.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ShowMenuShadows")]
		public DefaultableBoolean ShowMenuShadows
		{
			get { return this.showMenuShadows; }
			set
			{
				if (value != this.showMenuShadows)
				{					
					this.showMenuShadows = value;
					this.NotifyPropChange(PropertyIds.ShowMenuShadows);
				}
			}
		}
		/// <summary>
		/// Returns a boolean value indicating if the ShowMenuShadows property should be serialized.
		/// </summary>
		protected bool ShouldSerializeShowMenuShadows()
		{
			return this.showMenuShadows != DefaultableBoolean.Default;
		}
		/// <summary>
		/// Resets the ShowMenuShadows property to Default.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetShowMenuShadows()
		{
			this.ShowMenuShadows = DefaultableBoolean.Default;
		}

		/// <summary>
		/// returns true if a shadow should be rendered because its been turned on and we are not rendering relative to the native popup items.
		/// </summary>
		[Browsable(false)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowMenuShadowsResolved
		{
			get 
			{ 
				// No shadows are drawn while customizing, whatever ShowMenuShadows says.
				if ( this.Customizing )
					return false;

				switch (this.showMenuShadows)
				{
					// Default means shadows only for the XP or 2003 styles.
					case DefaultableBoolean.Default:
						return this.IsXpOr2003Style;

					case DefaultableBoolean.True:
						return true;

					default:
						return false;
				}
			}
		}

		#endregion //ShowMenuShadows( + ShowMenuShadowsResolved)

		#region ShowQuickCustomizeButton
		/// <summary>
		/// Returns or sets a value indicating if the quick customize button is displayed when popup menus are displayed.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ShowQuickCustomizeButton")]
		public bool ShowQuickCustomizeButton
		{
			get
			{
				return this.showQuickCustomizeButton;
			}
			set
			{
				if ( value != this.showQuickCustomizeButton )
				{
					this.showQuickCustomizeButton = value;

					this.NotifyPropChange( PropertyIds.ShowQuickCustomizeButton );
				}
			}
		}
		/// <summary>
		/// Returns a boolean value indicating if the ShowQuickCustomizeButton property should be serialized.
		/// </summary>
		protected bool ShouldSerializeShowQuickCustomizeButton()
		{
			const bool initialValue = true;

			return this.showQuickCustomizeButton != initialValue;
		}

		/// <summary>
		/// Initializes the ShowQuickCustomizeButton property to true.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]						
		public void ResetShowQuickCustomizeButton()
		{
			this.ShowQuickCustomizeButton = true;
		}
		#endregion //ShowQuickCustomizeButton

		#region ShowShortcutsInToolTips

		/// <summary>
		/// Returns or sets a value, specifying whether to include the key shortcuts in tooltips.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ShowShortcutsInToolTips")]
		public bool ShowShortcutsInToolTips
		{
			get
			{
				return this.showShortcutsInToolTips;
			}
			set
			{
				if ( value != this.showShortcutsInToolTips )
				{
					this.showShortcutsInToolTips = value;
					this.NotifyPropChange( PropertyIds.ShowShortcutsInToolTips  );
				}
			}
		}
		/// <summary>
		/// Returns true when ShowShortcutsInToolTips differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeShowShortcutsInToolTips()
		{
			return this.showShortcutsInToolTips;
		}

		/// <summary>
		/// Initializes the value of the ShowShortcutsInToolTips property to false.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetShowShortcutsInToolTips()
		{
			this.ShowShortcutsInToolTips = false;
		}
		#endregion //ShowShortcutsInToolTips

		#region ShowToolTips
		/// <summary>
		/// Returns or sets a value indicating whether to display tooltips when mouse hovers on a tool.
		/// </summary>	
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_ShowToolTips")]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips; 
			}
			set
			{
				if ( value != this.showToolTips )
				{
					this.showToolTips = value;
					this.NotifyPropChange( PropertyIds.ShowToolTips );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the ShowToolTips property should be serialized.
		/// </summary>
		protected bool ShouldSerializeShowToolTips()
		{
			const bool initialValue = true;

			return this.showToolTips != initialValue;
		}

		/// <summary>
		/// Initializes the value of the ShowToolTips property to true.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced )]			
		public void ResetShowToolTips()
		{
			this.ShowToolTips = true;
		}

		#endregion //ShowToolTips

		#region Style
		/// <summary>
		/// Returns or sets a value indicating the toolbars' style.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_Style")]
		public ToolbarStyle Style
		{
			get { return this.style; }
			set
			{
				if (value != this.style)
				{
					// Undefined enum values are rejected before being stored.
					if ( !Enum.IsDefined(typeof(ToolbarStyle), value) )
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_101"));

					this.style = value;
					this.NotifyPropChange(PropertyIds.Style);
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the Style property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeStyle()
		{
			// OfficeXP is the default style, so only other styles are written out.
			return this.style != ToolbarStyle.OfficeXP;
		}
		#endregion //Style
	}
}
