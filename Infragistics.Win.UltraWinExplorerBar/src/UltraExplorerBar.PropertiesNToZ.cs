using System;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using PropChangeEventHandler = Infragistics.Shared.SubObjectPropChangeEventHandler;

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region UltraExplorerBar

    /// <summary>
    /// UltraExplorerBar implements a Explorer Bar (aka Outlook 2000 ExplorerBar)
    /// as a Windows control.
    /// </summary>
    public partial class UltraExplorerBar : UltraControlBase,
        Infragistics.Shared.IUltraLicensedComponent, IImageListProvider,

        System.ComponentModel.ISupportInitialize,
        Infragistics.Shared.Serialization.ICodeDomSerializableEX,
        Infragistics.Shared.Serialization.ICodeDomSerializable,

        ISelectionManager
    {
		#region NavigationAllowGroupReorder

		/// <summary>
		/// Gets/sets a value that determines whether the group order can be changed at run-time.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>NavigationAllowGroupReorder</b> property returns or sets whether the end-user can
		/// reorder the groups at run-time.
		/// </p>
		/// <p class="body">
		/// This property only applies to the <see cref="UltraExplorerBarStyle.Listbar"/>, 
		/// <see cref="UltraExplorerBarStyle.OutlookNavigationPane"/> and <see cref="UltraExplorerBarStyle.Toolbox"/> 
		/// styles.
		/// </p>
		/// <p class="body">So, setting the <see cref="UltraExplorerBar.Style"/> to a different
		/// style e.g. <see cref="UltraExplorerBarStyle.ExplorerBar"/> will have not effect.
		/// </p>
        /// <p class="body">
        /// Clicking and dragging a group header image in the group or overflow areas will reorder the group based
        /// on where the group is released.
        /// </p>
        /// <seealso cref="UltraExplorerBarGroup.AllowReorder"/>
        /// <seealso cref="UltraExplorerBarStyle"/>
        /// </remarks>
        [LocalizedDescription( "LD_UltraExplorerBar_P_NavigationAllowGroupReorder" )]
        [ LocalizedCategory("LC_Behavior") ]
        public bool NavigationAllowGroupReorder
		{
			get
			{
				return this.navigationAllowGroupReorder;	
			}
			set
			{
                // Only Outlook navigation pane style lays out by group position, so the relayout
                // and immediate repaint are limited to that style; the change notification is sent
                // in every style.
                if ( value != this.navigationAllowGroupReorder )
				{
					this.navigationAllowGroupReorder = value;

                    // If we are in Outlook mode, we need to dirty the group positions, because we need to determine
                    // whether each group is the last at each location
                    if (this.IsOutlookNavigationPaneStyle)
                    {
                        this.VisibleGroupsManager.GroupPositionsDirty = true;

                        this.ControlUIElement.DirtyChildElements(true);
                        // Update forces the dirtied elements to repaint now rather than on the
                        // next paint message.
                        this.Update();
                    }

                    this.NotifyPropChange( PropertyIds.NavigationAllowGroupReorder );	
				}

			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigationAllowGroupReorder"/> property has changed since
		/// being loaded. Used by the designer to determine whether to serialize the property value in
		/// code.
		/// </summary>
        protected bool ShouldSerializeNavigationAllowGroupReorder()
		{ 
            // Default is true, which must match ResetNavigationAllowGroupReorder and the field's
            // initial value.
            bool defaultValue = true;
			return( this.navigationAllowGroupReorder != defaultValue );
		}

		/// <summary>
		/// Resets the NavigationAllowGroupReorder property to its default value.
		/// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetNavigationAllowGroupReorder()
		{
            this.NavigationAllowGroupReorder = true;
		}

		#endregion // NavigationAllowGroupReorder

		#region NavigationCurrentGroupAreaHeaderVisible

		/// <summary>
		/// Gets/sets whether the header of the current group is displayed in the group area.
		/// </summary>
		/// <remarks>
        /// <p class="body">The <b>NavigationCurrentGroupAreaHeaderVisible</b> property specifies whether the header of the 
        /// current group is displayed in the group area.</p>
        /// <seealso cref="UltraExplorerBarStyle"/>
        /// <seealso cref="NavigationCurrentGroupAreaMinHeight"/>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription( "LD_UltraExplorerBar_P_NavigationCurrentGroupAreaHeaderVisible" ) ]
        public bool NavigationCurrentGroupAreaHeaderVisible
		{
			get
			{
                return this.navigationCurrentGroupAreaHeaderVisible;
			}
			set
			{
                if ( value != navigationCurrentGroupAreaHeaderVisible )
				{
					// Only the element tree is dirtied, since this setting does not change which
					// groups are visible.
					this.navigationCurrentGroupAreaHeaderVisible = value;

                    // This property is relevent for drawing and requires an repositioning, so dirty the elements. 
                    // No need to objectively dirty the group positions  because there is no reason to invalidate  
                    // the COM based on this property, since there is no way for this property to lead to a 
                    // different set of visible groups.
                    this.ControlUIElement.DirtyChildElements();
                    
                    this.NotifyPropChange( PropertyIds.NavigationCurrentGroupAreaHeaderVisible );
				}
			}
		}
		
		/// <summary>
		/// Returns true if the <see cref="NavigationCurrentGroupAreaHeaderVisible"/> property
		/// has been changed.
		/// </summary>
        protected bool ShouldSerializeNavigationCurrentGroupAreaHeaderVisible()
		{
            bool defaultValue = true;
            return (this.navigationCurrentGroupAreaHeaderVisible != defaultValue);
		}

		/// <summary>
		/// Resets the NavigationCurrentGroupAreaHeaderVisible. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <seealso cref="NavigationCurrentGroupAreaHeaderVisible" />
		/// <seealso cref="UltraExplorerBarStyle" />
		/// </p>
		/// </remarks>
        [ EditorBrowsable( EditorBrowsableState.Advanced) ]
        public void ResetNavigationCurrentGroupAreaHeaderVisible()
		{
            this.NavigationCurrentGroupAreaHeaderVisible = true;
		}

		#endregion // NavigationCurrentGroupAreaHeaderVisible

        #region NavigationCurrentGroupAreaMinHeight

        /// <summary>
        /// Gets or sets the minimum height of the Current Group Area .
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>NavigationCurrentGroupAreaMinHeight</b> property specifies the minimum height of the current group area.</p>
        /// <seealso cref="UltraExplorerBarStyle"/>
        /// <seealso cref="NavigationCurrentGroupAreaHeaderVisible"/>
        /// </remarks>
        [LocalizedDescription( "LD_UltraExplorerBar_P_NavigationCurrentGroupAreaMinHeight" ) ]
        [LocalizedCategory("LC_Appearance") ]
        public int NavigationCurrentGroupAreaMinHeight
        {
            get
            {
                return this.navigationCurrentGroupAreaMinHeight;
            }
            set
            {
                // The range check runs only when the value changes, so setting the same value
                // again does not validate it against the current height.
                if ( value != this.navigationCurrentGroupAreaMinHeight )
                {
                    // The minimum must be from 0 up to but not including the control's current
                    // height, so it also depends on Height at the moment it is set. For a 300
                    // pixel high control, 299 is accepted and 300 throws.
                    if ( value < 0 || value >= this.Height )
                    {
                        throw new System.ArgumentOutOfRangeException( 
                            Shared.SR.GetString( "Invalid value for NavigationCurrentGroupAreaMinHeight!" ) );
                    }
	
                    this.navigationCurrentGroupAreaMinHeight = value;

                    if (this.IsOutlookNavigationPaneStyle)
                    {
                        this.VisibleGroupsManager.GroupPositionsDirty = true;

                        this.ControlUIElement.DirtyChildElements();
                    }

                    this.NotifyPropChange( PropertyIds.NavigationCurrentGroupAreaMinHeight );
                }
            }
        }

        #region ShouldSerialize/Reset method for NavigationCurrentGroupAreaMinHeight Property

        /// <summary>
        /// Returns true if NavigationCurrentGroupAreaMinHeight has changed since being loaded. Used by the designer to determine whether to serialize the NavigationCurrentGroupAreaMinHeight.
        /// </summary>
        protected internal bool ShouldSerializeNavigationCurrentGroupAreaMinHeight()
        {
            return (this.navigationCurrentGroupAreaMinHeight != 
                DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT);
        }

        /// <summary>
        /// Resets NavigationCurrentGroupAreaMinHeight to its default value. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationCurrentGroupAreaMinHeight()
        {
            this.NavigationCurrentGroupAreaMinHeight = 
                DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT;
        }

        #endregion // ShouldSerialize/Reset method for NavigationCurrentGroupAreaMinHeight Property

        #endregion // NavigationCurrentGroupAreaMinHeight

        #region NavigationCurrentGroupAreaUIElement

        /// <summary>
		/// Gets the NavigationCurrentGroupAreaUIElement. 
		/// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaUIElement")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GroupUIElement NavigationCurrentGroupAreaUIElement
		{
			get 
			{
                // Returns null before the element tree holds a group area, so callers must check
                // the result.
                GroupAreaUIElement groupAreaUIElement = this.ControlUIElement.GetDescendant( 
                    typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;

                if ( groupAreaUIElement != null )
				{
                    return groupAreaUIElement.GetDescendant( typeof( GroupUIElement ) ) as GroupUIElement;
				}

				return null;
			}
		}

		#endregion // NavigationCurrentGroupAreaUIElement
        
		#region NavigationMaxGroupHeaders

        /// <summary>
        /// Gets/sets the maximum number of Group headers that can appear in the Expanded Group area.
        /// </summary>
		/// <remarks>
		/// <p class="body">The <b>NavigationMaxGroupHeaders</b> property sets the maximum number of group headers that
		/// can appear in the overflow area.</p>
		/// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationMaxGroupHeaders")]
        [ LocalizedCategory("LC_Appearance") ]
        public int NavigationMaxGroupHeaders
        {
            get
            {
                return this.navigationMaxGroupHeaders;
            }
            set
            {
                if ( value != this.navigationMaxGroupHeaders )
                {
                    // -1 is the lowest accepted value and is also the default used by reset and
                    // serialization; any value below -1 throws.
                    if ( value < -1 )
                        throw new System.ArgumentOutOfRangeException (Shared.SR.GetString("Invalid value for NavigationMaxGroupHeaders!"));
					
                    this.navigationMaxGroupHeaders = value;

                    // This drastically changes the visible groups and positions, so dirty the group positions.
                    if (this.IsOutlookNavigationPaneStyle)
                    {
                        this.VisibleGroupsManager.GroupPositionsDirty = true;

                        this.ControlUIElement.DirtyChildElements(true);
                        this.Update();
                    }

                    this.NotifyPropChange( PropertyIds.NavigationMaxGroupHeaders );	
                }
            }
        }

        /// <summary>
        /// Returns true if NavigationMaxGroupHeaders has changed since being loaded. Used by the designer to determine whether to serialize the NavigationMaxGroupHeaders.
        /// </summary>
        protected internal bool ShouldSerializeNavigationMaxGroupHeaders()
        {
            return (this.navigationMaxGroupHeaders != -1);
        }

        /// <summary>
        /// Resets NavigationMaxGroupHeaders to its default value.
        /// </summary>
        [ EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
        public void ResetNavigationMaxGroupHeaders()
        {
            this.NavigationMaxGroupHeaders = -1;
        }

        #endregion // NavigationMaxGroupHeaders
        
        #region NavigationOverflowButtonAreaAppearance

        /// <summary>
		/// Returns or sets the <see cref="AppearanceBase"/> of the NavigationOverflowButtonAreaAppearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>NavigationOverflowButtonAreaAppearance</b> property sets the appearance of the overflow button area</p>
		/// <seealso cref="NavigationAllowGroupReorder"/>
		/// <seealso cref="NavigationMaxGroupHeaders"/>
		/// <seealso cref="UltraExplorerBarStyle"/>
		/// </remarks>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible) ]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaAppearance")] 
		[LocalizedCategory("LC_Appearance")] 
		public AppearanceBase NavigationOverflowButtonAreaAppearance
		{
			get
			{
                // The holder is created lazily and hooked to SubObjectPropChanged once, so changes
                // inside the appearance reach this control.
                if (this.navigationOverflowButtonAreaAppearanceHolder == null)
				{
                    this.navigationOverflowButtonAreaAppearanceHolder = new AppearanceHolder();
                    this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += 
                        new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

                // The collection is reassigned on every read so the holder always resolves against
                // the current Appearances collection.
                this.navigationOverflowButtonAreaAppearanceHolder.Collection = this.Appearances;

				return this.navigationOverflowButtonAreaAppearanceHolder.Appearance;
			}

			set
			{
                // The setter goes ahead when there is no holder or no appearance yet, even if
                // value matches, so the first assignment always notifies.
                if ((this.navigationOverflowButtonAreaAppearanceHolder == null) ||				
					!this.navigationOverflowButtonAreaAppearanceHolder.HasAppearance      || 
					value != this.navigationOverflowButtonAreaAppearanceHolder.Appearance   )
				{
                    if (this.navigationOverflowButtonAreaAppearanceHolder == null)
					{
                        this.navigationOverflowButtonAreaAppearanceHolder = new AppearanceHolder();
                        this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += 
                            new PropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

                    this.navigationOverflowButtonAreaAppearanceHolder.Collection = this.Appearances;

                    this.navigationOverflowButtonAreaAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the object has a Appearance instance associated with it.  
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
        [ Browsable(false)]
        public bool HasNavigationOverflowButtonAreaAppearance
		{
			get
			{
                return this.navigationOverflowButtonAreaAppearanceHolder != null &&
                    this.navigationOverflowButtonAreaAppearanceHolder.HasAppearance;
			}
		}

        /// <summary>
        /// Returns true if NavigationOverflowButtonAreaAppearance has changed since being loaded. Used by the designer to determine whether to serialize the NavigationOverflowButtonAreaAppearance.
        /// </summary>
        protected bool ShouldSerializeNavigationOverflowButtonAreaAppearance()
        {
            // Nothing is serialized unless a holder exists, it has an appearance, and that
            // appearance reports changes.
            return this.HasNavigationOverflowButtonAreaAppearance && 
                this.navigationOverflowButtonAreaAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets NavigationOverflowButtonAreaAppearance to its default value. 
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetNavigationOverflowButtonAreaAppearance()
		{
			// Reset sends a notification only when an appearance was present, so resetting an
			// unset property raises no event.
			if ( this.HasNavigationOverflowButtonAreaAppearance )
			{
				this.navigationOverflowButtonAreaAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAreaAppearance );
			}
		}

		#endregion // NavigationOverflowButtonAreaAppearance

        #region NavigationOverflowButtonAreaUIElement

        /// <summary>
		/// Gets the NavigationOverflowButtonAreaUIElement. 
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaUIElement")]
        [Browsable(false)]
        public NavigationOverflowButtonAreaUIElement NavigationOverflowButtonAreaUIElement
		{
			get 
			{
                GroupAreaUIElement groupAreaUIElement = this.ControlUIElement.GetDescendant(
                    typeof(GroupAreaUIElement)) as GroupAreaUIElement;

                if (groupAreaUIElement != null)
                {
                    NavigationAreaUIElement navigationAreaUIElement = 
                        groupAreaUIElement.GetDescendant(typeof(NavigationAreaUIElement)) as NavigationAreaUIElement;

                    if (navigationAreaUIElement != null)
                        return navigationAreaUIElement.GetDescendant(
                            typeof(NavigationOverflowButtonAreaUIElement)) as NavigationOverflowButtonAreaUIElement;
                }

				return null;
			}
		}

		#endregion // NavigationOverflowButtonAreaUIElement

        #region NavigationOverflowQuickCustomizeButtonUIElement

        /// <summary>
		/// Gets the NavigationOverflowQuickCustomizeButtonUIElement. 
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowQuickCustomizeButtonUIElement")]
        [Browsable(false)]
        public NavigationOverflowQuickCustomizeButtonUIElement NavigationOverflowQuickCustomizeButtonUIElement
		{
			get 
			{
                NavigationOverflowButtonAreaUIElement navigationOverflowButtonAreaUIElement = 
                    this.NavigationOverflowButtonAreaUIElement;

                if (navigationOverflowButtonAreaUIElement != null)
                    return navigationOverflowButtonAreaUIElement.GetDescendant(
                        typeof(NavigationOverflowQuickCustomizeButtonUIElement)) as NavigationOverflowQuickCustomizeButtonUIElement;

				return null;
			}
		}

		#endregion // NavigationOverflowQuickCustomizeButtonUIElement

        #region NavigationSplitterAppearance

        /// <summary>
		/// Returns or sets the <see cref="AppearanceBase"/> of the NavigationSplitterAppearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>NavigationSplitterAppearance</b> property sets the appearance of the splitter that separate the elements within 
		/// the navigation pane while the style is <b>UltraExplorerBarStyle.OutlookNavigationPane .</b> .</p>
		/// <seealso cref="NavigationMaxGroupHeaders"/>
		/// <seealso cref="NavigationOverflowButtonAreaAppearance"/>
		/// <seealso cref="NavigationAllowGroupReorder"/>
		/// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_NavigationSplitterAppearance")] 
		[LocalizedCategory("LC_Appearance")] 
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible) ]
		public AppearanceBase NavigationSplitterAppearance
		{
			get
			{
                // Same lazy creation and hookup as the overflow button area appearance.
                if (this.navigationSplitterAppearanceHolder == null)
				{
                    this.navigationSplitterAppearanceHolder = new AppearanceHolder();

                    this.navigationSplitterAppearanceHolder.SubObjectPropChanged += 
                        new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

                this.navigationSplitterAppearanceHolder.Collection = this.Appearances;
				
					
				return this.navigationSplitterAppearanceHolder.Appearance;
			}

			set
			{
				if  ( ( this.navigationSplitterAppearanceHolder == null ) ||				
					!this.navigationSplitterAppearanceHolder.HasAppearance ||
					value != this.navigationSplitterAppearanceHolder.Appearance   )
				{
					if ( this.navigationSplitterAppearanceHolder == null )
					{
                        this.navigationSplitterAppearanceHolder = new AppearanceHolder();

                        this.navigationSplitterAppearanceHolder.SubObjectPropChanged += 
                            new PropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

                    this.navigationSplitterAppearanceHolder.Collection = this.Appearances;

                    this.navigationSplitterAppearanceHolder.Appearance = value;
				
					this.NotifyPropChange( PropertyIds.NavigationSplitterAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the object has a Appearance instance associated with it.  
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
        [ Browsable(false)]
        public bool HasNavigationSplitterAppearance
		{
			get
			{
                return this.navigationSplitterAppearanceHolder != null && 
                    this.navigationSplitterAppearanceHolder.HasAppearance;
			}
		}

        /// <summary>
        /// Returns true if NavigationSplitterAppearance has changed since being loaded. Used by the designer to determine whether to serialize the NavigationSplitterAppearance.
        /// </summary>
        protected bool ShouldSerializeNavigationSplitterAppearance()
        {
            // Returns false while the holder is missing, so reading the property in the designer
            // alone does not cause serialization.
            return this.HasNavigationSplitterAppearance && this.navigationSplitterAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets NavigationSplitterAppearance to its default value. 
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetNavigationSplitterAppearance()
		{
			if ( this.HasNavigationSplitterAppearance )
			{
				this.navigationSplitterAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.NavigationSplitterAppearance );
			}
		}

		#endregion // NavigationSplitterAppearance

		#region Scrollbars

        /// <summary>
        /// Gets or sets a value that indicates whether scroll bars are visible. 
        /// </summary>
        [LocalizedDescription( "LD_UltraExplorerBar_P_Scrollbars" ) ]
        [LocalizedCategory("LC_Appearance") ]
        public ScrollbarStyle Scrollbars
        {
            get
            {
                return this.scrollbars;
            }
            set
            {
                if ( this.scrollbars != value )
                {
                    // Values outside ScrollbarStyle are rejected before the field changes.
                    if (false == Enum.IsDefined(typeof(ScrollbarStyle), value))
                    {
                        throw new System.ArgumentOutOfRangeException(
                            Shared.SR.GetString("LE_V2_Exception_34"));
                    }
                    this.scrollbars = value;

                    // Group positions are dirtied in every style, but the element tree is dirtied
                    // only in ExplorerBar style.
                    this.VisibleGroupsManager.GroupPositionsDirty = true;

                    if (this.IsExplorerBarStyle)
                        this.ControlUIElement.DirtyChildElements();

                    this.NotifyPropChange( PropertyIds.Scrollbars );
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Scrollbars"/> property has been changed.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeScrollbars()
        {
            return this.scrollbars != ScrollbarStyle.Automatic;
        }

        /// <summary>
        /// Resets the Scrollbars property to its default value.
        /// </summary>
        [ EditorBrowsableAttribute( EditorBrowsableState.Advanced ) ]
        public void ResetScrollbars()
        {
            this.Scrollbars = ScrollbarStyle.Automatic;
        }

        #endregion // Scrollbars

		#region ScrollBarLook

		/// <summary>
		/// Gets or sets the look of the embedded scroll bar. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ScrollBarLook</b> property specifies the look of the embedded scroll bar 
		/// used to customize the user interface. </p>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedDescription("LD_UltraExplorerBar_P_ScrollBarLook") ]
		[ LocalizedCategory("LC_Appearance") ]
        public ScrollBarLook ScrollBarLook
		{
			get
			{
				// A disposed look is replaced just like a missing one, so callers always get a
				// live instance.
				if ( this.scrollBarLook == null || this.scrollBarLook.Disposed )
				{
					this.scrollBarLook = new ScrollBarLook( this.Appearances );
					this.scrollBarLook.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
					this.scrollBarLook.InitializeAppearances( this.Appearances );

					// An existing scroll bar is pointed at the new look so both keep using the
					// same object.
					if ( this.scrollBar != null )
						this.scrollBar.ScrollBarLook = this.scrollBarLook;

				}
				
				return this.scrollBarLook;
			}
			set
			{
				if ( this.scrollBarLook == value )
					return;

				// The handler is removed from the old look before swapping, so the old object
				// stops sending change events to this control.
				if ( this.scrollBarLook != null )
					this.scrollBarLook.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );

				this.scrollBarLook = value;

				if ( this.scrollBar != null )
					this.scrollBar.ScrollBarLook = this.scrollBarLook;

				// Assigning null is allowed and leaves no look until the getter creates a new one.
				if ( this.scrollBarLook != null )
				{
					this.scrollBarLook.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
					this.scrollBarLook.InitializeAppearances( this.Appearances );
				}
					
				this.NotifyPropChange( PropertyIds.ScrollBarLook, null );
			}
		}

		/// <summary>
		/// Determines if any properties of the ScrollBarLook sub object need to be persisted. Used by the Windows Forms designer to determine of code needs to be generated for the ScrollBarLook property of an object of this instance. 
		/// </summary>
		/// <returns>True if any properties need persistence.</returns>
		protected bool ShouldSerializeScrollBarLook()
		{
			return this.scrollBarLook != null && this.scrollBarLook.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the ScrollBarLook Property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetScrollBarLook()
		{
			// Reset clears the look's settings in place and raises no property change notification
			// here.
			if ( this.scrollBarLook != null )
				this.scrollBarLook.Reset();
		}

		#endregion //ScrollBarLook

		#region SelectedGroup

		/// <summary>
		/// Gets/sets the group that is currently selected in the UltraExplorerBar.
		/// </summary>
		/// <exception cref="InvalidOperationException">The control in set to the <see cref="UltraExplorerBarStyle.ExplorerBar"/>.</exception>
		/// <exception cref="ArgumentException">null is specified as the value to set the property to, or the specified group does not belong to this control.</exception>
		/// <remarks>
		/// <p class="body">
		/// The <see cref="UltraExplorerBar.SelectedGroup"/> property returns or sets a reference to the 
		/// <see cref="UltraExplorerBarGroup"/> object that is currently selected in the control.
		/// </p>
		/// <p class="body">
		/// This property only applies to <see cref="UltraExplorerBarStyle.Listbar"/> and <see cref="UltraExplorerBarStyle.Toolbox"/> styles. 
		/// If the <see cref="UltraExplorerBar.Style"/> property is set to <see cref="UltraExplorerBarStyle.ExplorerBar"/>, an 
		/// <see cref="InvalidOperationException"/> is thrown.
		/// </p>
		/// <p class="body">
		/// When a new group is selected in the control, the <see cref="UltraExplorerBar.SelectedGroupChanging"/> event is fired.
		/// </p>
		/// <seealso cref="UltraExplorerBar.ViewStyle"/>
		/// <seealso cref="UltraExplorerBarStyle"/>
		/// </remarks>
		[Browsable( false ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public  UltraExplorerBarGroup SelectedGroup
		{
			get 
			{
				// Cannot return anything for this property when in ExplorerBar style
				if (this.IsExplorerBarStyle)
				    return null;

				// If the selected group equals null and there are groups in the
				// Groups collection then return the first group in the collection as 
				// the selected group.
                if ( this.selectedGroup == null && this.Groups.Count > 0 )
                    this.selectedGroup = this.Groups[0];
	
				return this.selectedGroup; 
			}
			set
			{
				// Cannot set this property when control is in ExplorerBar style
				if ( this.IsExplorerBarStyle )
					throw new InvalidOperationException(Shared.SR.GetString("LE_V2_Exception_35"));

				// Cannot set this property to null
                if (value == null)
                    throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_36"));

                // Validate the group instance being passed
                UltraExplorerBarGroup group = value;
                // Because value was already checked for null, this check only matters if the cast
                // could produce null, which it cannot for a non-null value.
                if (group == null)
                    throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_37"));

                // The group must belong to this control and be in its Groups collection; a group
                // from another bar, or one already removed, is rejected.
                if (group.ExplorerBar != this || this.Groups.IndexOf( (IKeyedSubObject) group) < 0)
                    throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_38"));

                // Comparing as object keeps the check to reference identity even if an equality
                // operator is defined for the group type. Reading SelectedGroup here may also
                // default it to the first group.
                if ((object)this.SelectedGroup == (object)value)
					return;

                // A selection requested during an animation is dropped without an error or an
                // event, so the caller cannot assume the group changed.
                if (this.IsAnimationActive || this.IsAnimationPending )
					return;

                CancelableGroupEventArgs e = new CancelableGroupEventArgs( group, false );
                // Handlers of SelectedGroupChanging may cancel; then no animation runs and
                // accessibility clients are not notified.
                this.FireEvent(UltraExplorerBarEventIds.SelectedGroupChanging, e);
				
				if (!e.Cancel)
				{			
					this.AnimateGroupSelection( group );
						
					this.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.Reorder, -1);
				}

			}
		}

		#endregion // SelectedGroup

        #region ShowDefaultContextMenu

        /// <summary>
        /// A property that determines whether the default context menu is displayed when the user right-clicks on the control.
        /// </summary>
        /// <remarks>
        /// <p class="body">When the <b>ShowDefaultContextMenu</b> property is set to true (default value), Infragistics Context Menu is displayed when the user right-clicks on the control.</p>
        /// <p class="body">When the value is set to false, the context menu is not displayed on right mouse button click. However, this property has no affect on the custom context menu displayed by right-clicking with the left/right Shift key pressed.</p>
        /// </remarks>
        [ LocalizedCategory("LC_Behavior") ]
        [ LocalizedDescription("LD_UltraExplorerBar_P_ShowDefaultContextMenu") ]
        public bool ShowDefaultContextMenu
        {
            get
            {
                return this.showDefaultContextMenu;
            }
            set
            {
                if ( value != this.showDefaultContextMenu )
                {
                    this.showDefaultContextMenu = value;

                    this.NotifyPropChange( PropertyIds.ShowDefaultContextMenu );
                }
            }
        }
		
        /// <summary>
        /// Returns true if ShowDefaultContextMenu has changed since  being loaded. Used by theDesigner to determine whether to serialize the ShowDefaultContextMenu.
        /// </summary>
        protected bool ShouldSerializeShowDefaultContextMenu()
        {
            bool defaultValue = true;
            return (this.showDefaultContextMenu != defaultValue);
        }

        /// <summary>
        /// Resets ShowDefaultContextMenu to its default value.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetShowDefaultContextMenu()
        {
            this.ShowDefaultContextMenu = true;
        }

        #endregion // ShowDefaultContextMenu

        #region StateButtonCheckStyle

		/// <summary>
		/// Gets/Sets whether the checkbuttons in the UltraExplorerBar show check relative to other buttons in the same group or the entire UltraExplorerBar. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///		<b>Note:</b> This setting only affects the UltraExplorerBar when it is in the <see cref="UltraExplorerBarStyle.Listbar"/> or 
		///		<see cref="UltraExplorerBarStyle.Toolbox"/> Styles.
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_StateButtonCheckStyle") ]
        [ LocalizedCategory("LC_Behavior") ]
        public StateButtonCheckStyle StateButtonCheckStyle
        {
            get
            {
                return this.stateButtonCheckStyle;
            }
            set
            {
                if ( value != this.stateButtonCheckStyle )
                {
                    // Values outside the enum are rejected before the field changes.
                    if (false == Enum.IsDefined(typeof(StateButtonCheckStyle), value))
                    {
                        throw new System.ArgumentOutOfRangeException(
                            Shared.SR.GetString("LE_V2_Exception_39"));
                    }

                    this.stateButtonCheckStyle = value;
                    // The notification is sent before checked items are cleared, so listeners see
                    // the new style while old check states are still present.
                    this.NotifyPropChange( PropertyIds.StateButtonCheckStyle );

                    // Uncheck all of the checked items
                    this.UncheckAllItems();

					this.ControlUIElement.DirtyChildElements();

                }
            }
        }

        /// <summary>
        /// Returns true if StateButtonCheckStyle has changed since  being loaded. Used by theDesigner to determine whether to serialize the StateButtonCheckStyle.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        protected bool ShouldSerializeStateButtonCheckStyle()
        {
            return this.stateButtonCheckStyle != Infragistics.Win.UltraWinExplorerBar.StateButtonCheckStyle.DefaultForControlStyle;
        }

        /// <summary>
        /// Resets StateButtonCheckStyle to its default value.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetStateButtonCheckStyle()
        {
            this.StateButtonCheckStyle = StateButtonCheckStyle.DefaultForControlStyle;
        }

        #endregion // StateButtonCheckStyle

		#region Style

		/// <summary>
        /// Gets/sets which type of style is used to display and initiate groups at run-time.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_Style")]
		[ LocalizedCategory("LC_Behavior") ]
		public UltraExplorerBarStyle Style
		{
			get
			{
				return this.style;	
			}
			set
			{
				if ( value != this.style )
				{
                    // Values outside the enum are rejected before any state changes.
                    if (false == Enum.IsDefined(typeof(UltraExplorerBarStyle), value))
                    {
                        throw new System.ArgumentOutOfRangeException(
                            Shared.SR.GetString("LE_V2_Exception_40"));
                    }

                    this.style = value;

					// Margins, header image size, visible groups, item heights, visible item
					// caches and metrics all depend on the style, so each cache is invalidated
					// before relayout.
					this.marginsResolvedDirty              = true;

					this.cachedGroupHeaderImageSizeDirty      = true;

					this.VisibleGroupsManager.VisibleGroupsDirty			  = true;

					this.BumpItemHeightVersion();

					// Bump the VisibleItemsVersion so that cached item
					// collections will be recalculated
                    this.VisibleItemsVersion++;

					this.Metrics.ResetCachedMetrics();

					// Make sure we don't set a non-activateable group to the selected group
					this.VerifySelectableControlStyleSetting();

					this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.Style );

					// The group layout changes completely with the style, so accessibility clients
					// are told to reorder.
					this.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.Reorder, -1);
				}
			}
		}



		/// <summary>
		/// Returns true if the Style property has been changed.
		/// </summary>
        [ EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeStyle()
		{
			return this.style != UltraExplorerBarStyle.ExplorerBar;
		}

        /// <summary>
        /// Resets the Style property to its default value.
        /// </summary>
        [ EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
        public void ResetStyle()
		{
			this.Style = UltraExplorerBarStyle.ExplorerBar;
		}

		#endregion // Style

        #region Text

        /// <summary>
        /// Returns the text of the caption bar of the form, which is always an empty string.
        /// </summary>
        [Browsable( false ) ]
        [EditorBrowsable( EditorBrowsableState.Never ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text 
        {
            get
            {
                // Passes straight through to the base class; the override only hides the property
                // from the designer and the property browser.
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        #endregion //Text
        
        #region UIElement
		
        /// <summary>
		/// Gets a UI element that encompasses all the user interface elements that represent an UltraExplorerBar UI element.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraExplorerBarUIElement UIElement
		{
			get { return this.controlUIElement; }
		}

        #endregion // UIElement

        #region UseLargeGroupHeaderImages

        /// <summary>
		/// Gets/sets whether large images should be used for the group header sizes.
		/// </summary>
        [LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_UltraExplorerBar_P_UseLargeGroupHeaderImages") ]
        public DefaultableBoolean UseLargeGroupHeaderImages
        {
            get
            {
                return this.useLargeGroupHeaderImages;
            }
            set
            {
                if ( value != this.useLargeGroupHeaderImages )
                {
                    this.useLargeGroupHeaderImages = value;

                    // We need to recalculate the min client area so dirty the
                    // child elements for spin calculations
                    this.cachedGroupHeaderImageSizeDirty = true;
                    this.VisibleGroupsManager.VisibleGroupsDirty = true;
					this.ControlUIElement.DirtyChildElements();
                    this.NotifyPropChange( PropertyIds.UseLargeGroupHeaderImages );
                }
            }

        }

		/// <summary>
		/// Returns true if the UseLargeGroupHeaderImages property has been changed.
		/// </summary>
		protected bool ShouldSerializeUseLargeGroupHeaderImages()
		{
			return this.useLargeGroupHeaderImages != DefaultableBoolean.Default;
		}

        /// <summary>
        /// Resets the UseGroupHeaderImages property to its default value.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetUseLargeGroupHeaderImages()
		{
			this.UseLargeGroupHeaderImages = DefaultableBoolean.Default;
		}

		#endregion // UseLargeGroupHeaderImages

        #region UseLargeGroupHeaderImagesResolved

        /// <summary>
		/// Resolves whether to use large images in the group header parts
		/// based on whether the control is in explorer bar mode.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable(false) ]
        public bool UseLargeGroupHeaderImagesResolved
        {
            get
            {
                switch ( this.UseLargeGroupHeaderImages )
                {
                    case DefaultableBoolean.Default:
                        // By default, large header images are used only in ExplorerBar and Outlook
                        // navigation pane styles.
                        return this.IsExplorerBarStyle || 
                               this.IsOutlookNavigationPaneStyle;
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                }
				
                // Reached only for a value outside the three DefaultableBoolean members.
                return false;			
            }
        }

        #endregion // UseLargeGroupHeaderImagesResolved

        #region UseLargeNavigationOverflowButtonImages
        /// <summary>
        /// Gets/sets whether large images sized to the client's SmallImageSize should be used for the navigation overflow button.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_P_UseLargeNavigationOverflowButtonImages")] 
        [ LocalizedCategory("LC_Appearance") ] 
        public bool UseLargeNavigationOverflowButtonImages
        {
            get
            {
                return this.useLargeNavigationOverflowButtonImages;
            }
            set
            {
                if ( value != this.useLargeNavigationOverflowButtonImages )
                {
                    this.useLargeNavigationOverflowButtonImages = value;

                    this.cachedNavigationOverflowButtonImageSizeDirty = true;

                    // if we're in outlook navigation mode, then recalc visible groups to
                    // account for the difference in the height of the overflow section
                    if ( this.IsOutlookNavigationPaneStyle )
                    {
                        this.VisibleGroupsManager.VisibleGroupsDirty = true;
                        this.ControlUIElement.DirtyChildElements();
                    }

                    this.NotifyPropChange( PropertyIds.UseLargeNavigationOverflowButtonImages );
                }
            }
        }

		/// <summary>
		/// Resets the UseLargeNavigationOverflowButtonImages property to its default value.
		/// </summary>
        [ EditorBrowsable(EditorBrowsableState.Advanced) ]
        public void ResetUseLargeNavigationOverflowButtonImages()
		{
            this.UseLargeNavigationOverflowButtonImages = false;
		}

        #endregion UseLargeNavigationOverflowButtonImages

        #region ViewStyle

        /// <summary>
        /// Gets/sets the view style used to display groups and items on the UltraExplorerBar.
        /// </summary>
        /// <remarks>
        /// If <see cref="UltraExplorerBar.ViewStyle"/> is not set,
        /// the <see cref="UltraExplorerBar.ViewStyleResolved"/>
        /// property will derive the view style type based on the value
        /// of the <see cref="UltraExplorerBar.Style"/> property.
        /// <seealso cref="UltraExplorerBar.ViewStyleResolved"/>
        /// <seealso cref="UltraExplorerBar.Style"/>
        /// </remarks>
        [LocalizedCategory("Appearance")] 
        [ LocalizedDescription("LD_UltraExplorerBar_P_ViewStyle") ]
        public UltraExplorerBarViewStyle ViewStyle
        {
            get
            {
                return this.viewStyle;
            }

            set
            {
                if (value != this.viewStyle)
                {
                    // Undefined values throw InvalidEnumArgumentException, unlike the other enum
                    // setters here, which throw ArgumentOutOfRangeException.
                    if (false == Enum.IsDefined(typeof(UltraExplorerBarViewStyle), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_41"));

                    this.viewStyle = value;

                    this.VisibleGroupsManager.VisibleGroupsDirty = true;

                    // Also bump the item height version to force a
                    // recalculation of height for all items
                    this.BumpItemHeightVersion();

                    // Also invalid cached metrics for this element and all descendants
                    this.Metrics.ResetCachedMetrics();

                    // Set the scrollbar style to react to the new appearance type.
                    //
                    this.SetScrollBarStyle();

                    this.ControlUIElement.DirtyChildElements();

                    this.NotifyPropChange(PropertyIds.ViewStyle);
                }
            }
        }

        /// <summary>
        /// Returns true if the ViewStyle property has been changed.
        /// </summary>
        protected internal bool ShouldSerializeViewStyle()
        {
            return this.viewStyle != UltraExplorerBarViewStyle.Default;
        }

        /// <summary>
        /// Resets the ViewStyle property to its default value.
        /// </summary>
        [ EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
        public void ResetViewStyle()
        {
            this.ViewStyle = UltraExplorerBarViewStyle.Default;
        }

        /// <summary>
        /// Gets the resolved view style depending on whether ViewStyle is
        /// Default Style is set.
        /// </summary>
        [Browsable(false) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public UltraExplorerBarViewStyle ViewStyleResolved
        {
            get
            {
                // An explicit view style wins. Otherwise it is derived from Style: ExplorerBar
                // gives XPExplorerBar, Listbar and Toolbox give XP, Outlook navigation pane gives
                // Office2003.
                if ( this.ViewStyle != UltraExplorerBarViewStyle.Default )
                    return this.ViewStyle;

                switch (this.Style)
                {
					case UltraExplorerBarStyle.ExplorerBar:
						return UltraExplorerBarViewStyle.XPExplorerBar;
					case UltraExplorerBarStyle.Listbar:
					case UltraExplorerBarStyle.Toolbox:
						return UltraExplorerBarViewStyle.XP;
					case UltraExplorerBarStyle.OutlookNavigationPane:
						return UltraExplorerBarViewStyle.Office2003;
					// Any other Style value falls back to the same view style as ExplorerBar.
					default:
						return UltraExplorerBarViewStyle.XPExplorerBar;
                }
            }
        }

        #endregion ViewStyle

        #region Internal and Private Properties

        #region ActivateableGroups
		
        /// <summary>
        /// This reads through to VisibleGroupsManager, so it reflects whatever state that manager
        /// currently holds.
        /// </summary>
        internal GroupArrayList ActivateableGroups
        {
            get { return this.VisibleGroupsManager.ActivateableGroupsArray; }
        }

        #endregion //ActivateableGroups	
	
		#region ActivateableGroupsAndItems
		
		internal ActivateableGroupsAndItemsArrayList ActivateableGroupsAndItems
		{
			get
			{
                // The first allocation sizes the list at ten entries per group, for example 30 for
                // three groups. The list grows past that as needed.
                if (this.activateableGroupsAndItems == null)
                    this.activateableGroupsAndItems = new ActivateableGroupsAndItemsArrayList(this, this.Groups.Count*10);

                // The list is rebuilt only when the dirty flag is set; the flag is cleared before
                // the rebuild, so anything that changes groups or items must set
                // ActivateableGroupsAndItemsDirty again or the cached list goes stale.
                if (this.ActivateableGroupsAndItemsDirty)
				{
					this.ActivateableGroupsAndItemsDirty = false;

                    this.activateableGroupsAndItems.Clear();

					// In Outlook navigation pane style the order is the selected group's items,
					// then the group entries, then the quick customize button if it exists. In
					// other styles each visible group comes before its own items.
					if ( this.IsOutlookNavigationPaneStyle )
					{
						// With no selected group in Outlook style the list stays empty.
						// SelectedGroup picks the first group when none is set, so it stays empty
						// only while Groups is empty.
						if ( this.SelectedGroup != null )
						{
							for ( int i = 0; i < this.SelectedGroup.ActivateableItems.Count; i++ )
								this.activateableGroupsAndItems.Add( this.SelectedGroup.ActivateableItems[i] );

							// Since the group area will include an uielement for the group header(s) the
							// non-selected groups will have entries in the activateable collection.
							for ( int i = 0; i < this.ActivateableGroups.Count; i++ )
								this.activateableGroupsAndItems.Add( this.ActivateableGroups[i] );

                            // The quick customize button appears only when the element tree holds
                            // it, so the count of entries can differ between two rebuilds with the
                            // same groups.
                            NavigationOverflowQuickCustomizeButtonUIElement quickCustomizeUIElement = 
                                this.NavigationOverflowQuickCustomizeButtonUIElement;

                            if ( quickCustomizeUIElement != null )
                                this.activateableGroupsAndItems.Add( quickCustomizeUIElement );
						}
					}
					else
					{
                        for ( int i=0, count = this.VisibleGroups.Count; i < count; i++ )
                        {
                            UltraExplorerBarGroup group = this.VisibleGroups[i];

                            // A group that cannot be activated is skipped, but its activateable
                            // items are still added.
                            if ( group.IsActivateable )
                                this.activateableGroupsAndItems.Add( group);

                            // The item count is read once before the loop, so the loop assumes
                            // ActivateableItems does not change while the list is filled.
                            for( int j=0, itemcount = group.ActivateableItems.Count; j < itemcount; j++ )
                                activateableGroupsAndItems.Add( group.ActivateableItems[j] );
                        }
					}
				}
			
				return this.activateableGroupsAndItems;
			}
		}

        internal bool ActivateableGroupsAndItemsDirty
		{
			get
			{
				return this.activateableGroupsAndItemsDirty;
			}

			set
			{
				this.activateableGroupsAndItemsDirty = value;
			}
		}

		#endregion //ActivateableGroupsAndItems


         #region ActivateableItemsVersion

        internal int ActivateableItemsVersion
        {
            get
            {
                return this.activateableItemsVersion;
            }

			set
			{
				this.activateableItemsVersion = value;
			}

		}

        #endregion //ActivateableItemsVersion

        #region AllContainerControlsNeedRefresh

        internal bool AllContainerControlsNeedRefresh
        {
            get
            {
                return this.allContainerControlsNeedRefresh;
            }
            set
            {
                this.allContainerControlsNeedRefresh = value;
            }

        }

        #endregion //AllContainerControlsNeedRefresh

        #region AnimationStageBefore

        internal AnimationStage AnimationStageBefore
		{
			get
			{
				return this.animationStageBefore;
			}

		}

		#endregion //AnimationStageBefore

		#region AnimationStageAfter

		internal AnimationStage AnimationStageAfter
		{
			get
			{
				return this.animationStageAfter;
			}

		}
		#endregion //AnimationStageAfter

        #endregion // Internal and Private Properties
    }
    #endregion // UltraExplorerBar
}
