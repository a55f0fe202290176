#region Using directives

using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Drawing.Design;
using System.Reflection;

using Infragistics.Shared;
using Infragistics.Win;

using TabsPalettePropIds = Infragistics.Win.UltraWinTabs.TabsPalettePropIds;

using Button = Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement;
using ButtonType = Infragistics.Win.UltraWinTabs.TabScrollButtonType;
using ButtonStyle = Infragistics.Win.UltraWinTabs.TabScrollButtonStyle;
using ButtonLocations = Infragistics.Win.UltraWinTabs.TabScrollButtonLocations;
using DialogLauncher = Infragistics.Win.UltraWinTabs.TabButtonUIElement;
using LauncherStyle = Infragistics.Win.UltraWinTabs.TabButtonStyle;

#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// The base class from which the UltraTabControl and UltraTabStripControl derive.
    /// </summary>
    /// <remarks>
    /// <p class="body">It is not necessary to create an instance of this class since its derived 
    /// classes derive all its capabilities. The <see cref="UltraTabControlBase"/> provides all
    /// the tab functionality in the UltraWinTabControl. The UltraTabControl and UltraTabStripControl
    /// classes are simply variations on this functionality.</p>
    /// </remarks>
    /// <seealso cref="ActiveTab"/>
    /// <seealso cref="ActiveTabAppearance"/>
    /// <seealso cref="AllowTabMoving"/>
    /// <seealso cref="AutoSelect"/>
    /// <seealso cref="AutoSelectDelay"/>
    /// <seealso cref="Appearance"/>
    /// <seealso cref="Appearances"/>
    /// <seealso cref="ClientAreaAppearance"/>
    public abstract partial class UltraTabControlBase : UltraControlBase, 
                                                IImageListProvider,
                                                System.ComponentModel.ISupportInitialize
    {

        #region Methods

        #region Overrides

            #region Dispose

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing">True to release managed resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only on an explicit dispose. Nulled fields let this run again
			// without disposing anything twice.
			if ( disposing )
			{
				// Unhook the designer change service first, so no component-change notification
				// reaches a control that is being torn down.
				this.UnhookComponentChangeService( );

				if ( this.sharedControls != null )
					this.sharedControls = null;

				if ( this.designTimeLiteralFont != null )
				{
					this.designTimeLiteralFont.Dispose( );
					this.designTimeLiteralFont = null;
				}

				if ( this.mainElement != null )
				{
					this.mainElement.Dispose( );
					this.mainElement = null;
				}

				if ( this.appearanceHolder != null )
				{
					// Detach the handler before Reset so that resetting the holder does not send a
					// property change back into this control during disposal.
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset( );
					this.appearanceHolder = null;
				}

				if ( this.activeTabAppearanceHolder != null )
				{
					this.activeTabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.activeTabAppearanceHolder.Reset( );
					this.activeTabAppearanceHolder = null;
				}

				if ( this.clientAreaAppearanceHolder != null )
				{
					this.clientAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.clientAreaAppearanceHolder.Reset( );
					this.clientAreaAppearanceHolder = null;
				}

				if ( this.selectedTabAppearanceHolder != null )
				{
					this.selectedTabAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.selectedTabAppearanceHolder.Reset( );
					this.selectedTabAppearanceHolder = null;
				}

				if ( this.hotTrackAppearanceHolder != null )
				{
					this.hotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.hotTrackAppearanceHolder.Reset( );
					this.hotTrackAppearanceHolder = null;
				}

				if ( this.tabHeaderAreaAppearanceHolder != null )
				{
					this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.tabHeaderAreaAppearanceHolder.Reset( );
					this.tabHeaderAreaAppearanceHolder = null;
				}

				// The cached image and stream arrays are indexed 0 to 3 here. Each image is
				// disposed before its stream is closed, and both slots are cleared so a later pass
				// skips them.
				for ( int i = 0; i < 4; i++ )
				{
					if ( this.cachedImages[i] != null )
					{
						this.cachedImages[i].Dispose( );
						this.cachedImages[i] = null;
					}

					if ( this.cachedImageStreams[i] != null )
					{
						this.cachedImageStreams[i].Close( );
						this.cachedImageStreams[i] = null;
					}
				}

				if ( this.tabManager != null )
				{
					// Every manager event is unsubscribed before the manager is disposed, so no
					// event raised during its disposal calls back into this control.
					this.tabManager.SelectedTabItemChanged -= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventHandler( this.OnManagerSelectedTabItemChanged );
					this.tabManager.SelectedTabItemChanging -= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventHandler( this.OnManagerSelectedTabItemChanging );
					this.tabManager.TabItemMoved -= new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventHandler( this.OnManagerTabItemMoved );
					this.tabManager.TabItemMoving -= new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventHandler( this.OnManagerTabItemMoving );
					this.tabManager.TabScrolled -= new Infragistics.Win.UltraWinTabs.TabScrolledEventHandler( this.OnManagerTabScrolled );
					this.tabManager.TabScrolling -= new Infragistics.Win.UltraWinTabs.TabScrollingEventHandler( this.OnManagerTabScrolling );
					this.tabManager.Dispose( );
					this.tabManager = null;
					// The provider is cleared together with the manager, so the two never outlive
					// each other.
					this.tabProvider = null;
				}
			}

			// The base dispose always runs, including when disposing is false and nothing above
			// runs.
			base.Dispose( disposing );
		}

            #endregion Dispose

            #region EndUpdate

		/// <summary>
		/// Resumes painting and repositions the tab pages.
		/// </summary>
		public override void EndUpdate( )
		{
			base.EndUpdate( );
			// Painting must resume before the tab pages are repositioned, because the layout has
			// to reflect every change made during the update.
			this.PositionTabPages( true );
		}

            #endregion EndUpdate

            #region IsInputKey

		/// <summary>
		/// Determines whether the specified key is handled by the control.
		/// </summary>
		/// <param name="keyData">Key to check.</param>
		/// <returns>True if the key is an input key for the control.</returns>
		protected override bool IsInputKey( Keys keyData )
		{
			// Only the key code is compared below, so Shift, Ctrl and Alt do not change whether an
			// arrow key counts as an input key.
			Keys keyCode = keyData & Keys.KeyCode;

			// Left and Right navigate only when tabs run horizontally, or when there are multiple
			// rows. In a multi-row layout all four arrows are claimed.
			if ( this.IsMultiRow || !this.IsVerticalTabOrientation )
			{
				if ( keyCode == Keys.Left )
					return true;

				if ( keyCode == Keys.Right )
					return true;
			}

			// Up and Down navigate only for vertical tabs or multiple rows. A single horizontal
			// row leaves them to the form.
			if ( this.IsMultiRow || this.IsVerticalTabOrientation )
			{
				if ( keyCode == Keys.Down )
					return true;

				if ( keyCode == Keys.Up )
					return true;
			}

			if ( base.IsInputKey( keyData ) )
				return true;

			// Any other key counts as input only when a key action is mapped to it for the current
			// navigation state.
			return this.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState );
		}

            #endregion IsInputKey

            #region IsPointDesignTimeActive

		/// <summary>
		/// Determines whether the element at the specified point responds to the mouse at design time.
		/// </summary>
		/// <param name="point">Point in client coordinates.</param>
		/// <returns>True if the point is active at design time.</returns>
		protected override bool IsPointDesignTimeActive( Point point )
		{
			// A bound control never takes design-time mouse input, so tabs produced from data
			// cannot be manipulated in the designer.
			if ( this.IsBound )
				return false;

			UIElement element = this.mainElement.ElementFromPoint( point );

			if ( element == null )
				return false;

			// Scroll buttons, note-page ear marks and wizard navigation buttons, including any
			// child of a wizard button, are active only while enabled.
			if ( element is ScrollButtonUIElement ||
				 element is NotePageEarMarkUIElement ||
				 element is WizardNavigationButtonUIElement ||
				 element.Parent is WizardNavigationButtonUIElement )
				return element.Enabled;

			// Any element whose context resolves to a tab item, such as a tab's text or image, is
			// always design-time active, so tabs can be clicked in the designer.
			Infragistics.Win.UltraWinTabs.ITabItem tabItem = element.GetContext( typeof( Infragistics.Win.UltraWinTabs.ITabItem ), true ) as Infragistics.Win.UltraWinTabs.ITabItem;

			if ( tabItem != null )
				return true;

			Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement scrollButton = element.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement ) ) as Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement;

			// Anything inside a tab scroll button is active only if it is enabled. Every other
			// element falls through to false.
			return scrollButton != null && element.Enabled;
		}

            #endregion IsPointDesignTimeActive

            #region OnCreateControl

		/// <summary>
		/// Called when the control is created.
		/// </summary>
		protected override void OnCreateControl( )
		{
			base.OnCreateControl( );

			// The main element must be sized to the client area before the delayed initialization
			// and page layout run, because both work from its rectangle.
			this.mainElement.Rect = this.ClientRectangle;

			this.PerformDelayedInitialize( );
			this.PositionTabPages( );
		}

            #endregion OnCreateControl

            #region Focus related

		/// <summary>
		/// Called when the control is entered.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnEnter( EventArgs e )
		{
			// The active tab is repainted on every focus transition because its look depends on
			// whether the control has focus.
			this.InvalidateActiveTab( );
			base.OnEnter( e );
		}

		/// <summary>
		/// Called when the control receives focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnGotFocus( EventArgs e )
		{
			this.InvalidateActiveTab( );
			base.OnGotFocus( e );
		}

		/// <summary>
		/// Called when the control is left.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnLeave( EventArgs e )
		{
			this.InvalidateActiveTab( );
			base.OnLeave( e );
		}

		/// <summary>
		/// Called when the control loses focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnLostFocus( EventArgs e )
		{
			this.InvalidateActiveTab( );
			base.OnLostFocus( e );
		}

            #endregion Focus related

            #region OnFontChanged

		/// <summary>
		/// Called when the font of the control changes.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.InternalFontChanged( );
		}

            #endregion OnFontChanged

            #region OnMouseEnterElement / OnMouseLeaveElement

		/// <summary>
		/// Raises the MouseEnterElement event if it is enabled.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
			// A disabled event is skipped entirely, including the base handling.
			if ( !this.EventManager.CanFireEvent( UltraTabControlEventId.MouseEnterElement ) )
				return;

			// The in-progress count is kept balanced by the finally block, even if a handler
			// throws.
			this.EventManager.IncrementInProgress( UltraTabControlEventId.MouseEnterElement );

			try
			{
				base.OnMouseEnterElement( e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( UltraTabControlEventId.MouseEnterElement );
			}
		}

		/// <summary>
		/// Raises the MouseLeaveElement event if it is enabled.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseLeaveElement( UIElementEventArgs e )
		{
			if ( !this.EventManager.CanFireEvent( UltraTabControlEventId.MouseLeaveElement ) )
				return;

			this.EventManager.IncrementInProgress( UltraTabControlEventId.MouseLeaveElement );

			try
			{
				base.OnMouseLeaveElement( e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( UltraTabControlEventId.MouseLeaveElement );
			}
		}

            #endregion OnMouseEnterElement / OnMouseLeaveElement

            #region OnPaint

		/// <summary>
		/// Paints the control, completing the delayed initialization on the first paint.
		/// </summary>
		/// <param name="e">Paint event arguments.</param>
		protected override void OnPaint( PaintEventArgs e )
		{
			// This one-time setup waits for the first paint outside BeginUpdate/EndUpdate. While
			// updating, the flag stays set and the next paint retries.
			if ( this.firstDraw && !this.IsUpdating )
			{
				this.firstDraw = false;

				this.PerformDelayedInitialize( );

				// The cast assumes only UltraTabStripControl can be bound, so IsBound must never
				// be true for another subclass.
				if ( this.IsBound )
					((UltraTabStripControl)this).VerifyBindingManagerInitialized( );

				this.PositionTabPages( );

				// The active control is captured before the shared controls are reparented,
				// because reparenting can move focus away. It is then reactivated if it is still
				// visible.
				Control activeControl = this.GetActiveControl( );

				this.ReparentSharedControls( );

				if ( activeControl != null )
					this.ReactivateControlIfVisible( activeControl );
			}

			base.OnPaint( e );
		}

            #endregion OnPaint

            #region OnPropertyChanged

		/// <summary>
		/// Called when a property of the control has changed.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			base.OnPropertyChanged( e );

			// Property changes made before the handle exists are ignored. The first paint performs
			// the full layout instead.
			if ( !this.Created )
				return;

			bool layoutChanged = false;

			// Only this control's own property ids dirty the tab manager. Changes from appearances
			// and other sub-objects fall through to the relayout below.
			if ( this.tabManager != null && e.ChangeInfo.PropId is UltraTabControlPropertyId )
			{
				switch ( (UltraTabControlPropertyId)e.ChangeInfo.PropId )
				{
					case UltraTabControlPropertyId.DataMember:
					case UltraTabControlPropertyId.DataSource:
					case UltraTabControlPropertyId.HotTrack:
					case UltraTabControlPropertyId.MultiRowSelectionStyle:
					case UltraTabControlPropertyId.TabKeyMember:
					case UltraTabControlPropertyId.TabTextMember:
					case UltraTabControlPropertyId.MaxTabWidth:
					case UltraTabControlPropertyId.TabsPerRow:
					case UltraTabControlPropertyId.InterTabSpacing:
					case UltraTabControlPropertyId.ScaleImages:
					case UltraTabControlPropertyId.ShowButtonSeparators:
					case UltraTabControlPropertyId.MinTabWidth:
						// These properties affect tab metrics only. The third Dirty flag is set
						// and the page bounds are left alone.
						this.tabManager.Dirty( false, false, true );
						break;

					case UltraTabControlPropertyId.ImageList:
					case UltraTabControlPropertyId.ImageSize:
					case UltraTabControlPropertyId.MaxVisibleTabRows:
					case UltraTabControlPropertyId.ScrollTrackExtent:
					case UltraTabControlPropertyId.ScrollButtonTypes:
					case UltraTabControlPropertyId.Style:
					case UltraTabControlPropertyId.TabLayoutStyle:
					case UltraTabControlPropertyId.TabOrientation:
					case UltraTabControlPropertyId.TabPadding:
					case UltraTabControlPropertyId.TabPageMargins:
					case UltraTabControlPropertyId.TabPageSize:
					case UltraTabControlPropertyId.TabSize:
					case UltraTabControlPropertyId.TextOrientation:
					case UltraTabControlPropertyId.FixedWidth:
					case UltraTabControlPropertyId.ScrollButtons:
					case UltraTabControlPropertyId.InterRowSpacing:
						// These properties change the tab area or page geometry, so the pages are
						// repositioned below using the layout-changed path.
						layoutChanged = true;
						this.tabManager.Dirty( false, false, true );
						break;

					case UltraTabControlPropertyId.SortDirection:
					case UltraTabControlPropertyId.SortMember:
						// Sorting changes the order but not the sizes, so only the second Dirty
						// flag is set.
						this.tabManager.Dirty( false, true, false );
						break;
				}
			}

			// The child elements are always dirtied, whatever property changed, so the next paint
			// rebuilds them.
			this.mainElement.DirtyChildElements( true );

			if ( layoutChanged )
				this.PositionTabPages( false, this.Initialized );
			else
				this.PositionTabPages( );

			// Before the first paint there is nothing shown to invalidate. Afterwards the selected
			// tab's page is redrawn, or the shared page if no tab page exists.
			if ( !this.firstDraw )
			{
				UltraTab selectedTab = this.SelectedTab;

				if ( selectedTab != null && selectedTab.TabPage != null )
					selectedTab.TabPage.Invalidate( );
				else if ( this.sharedControlsPage != null )
					this.sharedControlsPage.Invalidate( );
			}
		}

            #endregion OnPropertyChanged

            #region OnResize

		/// <summary>
		/// Called when the control is resized.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );

			if ( this.Created )
			{
				this.PositionTabPages( );
				// The region is reapplied after positioning, because it depends on the new page
				// bounds.
				this.SetTabPageRegion( );
			}
		}

            #endregion OnResize

        #endregion Overrides

        #region ProtectedMethods

            #region OnSubObjectPropChanged

        /// <summary>
        /// <p class="body">Responsible for raising and propogating the <b>SubObjectPropertyChanged</b> event up through the control.
        /// Usually called by embedded objects when a property changes. Do not call from user code.</p>
        /// </summary>
        /// <param name="propChangeInfo"><see cref="Infragistics.Shared.PropChangeInfo"/> object</param>
        protected void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
			// do nothing if not created - we don't want to do any work in the 
			// control constructor or while its still being initialized
			// (the Created flag is set to false in DestroyHandle)
			//
			if ( this.Created == false )
				return;

			// The source is matched by reference against each owned sub-object to choose which
			// property id to forward upward.
			Object source = propChangeInfo.Source;

			bool requireFontReset = false;

			Enum propertyId;

			if ( source == this.tabs )
				propertyId = UltraTabControlPropertyId.Tabs;
			else if ( source == this.sharedControls )
				propertyId = UltraTabControlPropertyId.SharedControls;
			else if ( source == this.appearances )
				propertyId = UltraTabControlPropertyId.Appearances;
			else if ( source == this.tabPageMargins )
				propertyId = UltraTabControlPropertyId.TabPageMargins;
			else if ( this.HasAppearance && source == this.appearanceHolder.RootAppearance )
			{
				propertyId = UltraTabControlPropertyId.Appearance;

				// A font change in a text-bearing appearance changes tab metrics, so a font reset
				// runs before the change is forwarded.
				if ( propChangeInfo.PropId is Infragistics.Win.AppearancePropIds && 
					   (Infragistics.Win.AppearancePropIds)propChangeInfo.PropId == Infragistics.Win.AppearancePropIds.FontData )
					requireFontReset = true;
			}
			else if ( this.HasHotTrackAppearance && source == this.hotTrackAppearanceHolder.RootAppearance )
			{
				propertyId = UltraTabControlPropertyId.HotTrackAppearance;

				if ( propChangeInfo.PropId is Infragistics.Win.AppearancePropIds && 
					(Infragistics.Win.AppearancePropIds)propChangeInfo.PropId == Infragistics.Win.AppearancePropIds.FontData )
					requireFontReset = true;
			}
			else if ( this.HasTabHeaderAreaAppearance && this.tabHeaderAreaAppearanceHolder.RootAppearance == source )
				propertyId = UltraTabControlPropertyId.TabHeaderAreaAppearance;
			else if ( this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.RootAppearance == source )
				propertyId = UltraTabControlPropertyId.ScrollButtonAppearance;
			else if ( this.HasScrollTrackAppearance && this.scrollTrackAppearanceHolder.RootAppearance == source )
				propertyId = UltraTabControlPropertyId.ScrollTrackAppearance;
			else if ( this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.RootAppearance == source )
			{
				propertyId = UltraTabControlPropertyId.SelectedTabAppearance;

				if ( propChangeInfo.PropId is Infragistics.Win.AppearancePropIds && 
					(Infragistics.Win.AppearancePropIds)propChangeInfo.PropId == Infragistics.Win.AppearancePropIds.FontData )
					requireFontReset = true;
			}
			else if ( this.HasActiveTabAppearance && this.activeTabAppearanceHolder.RootAppearance == source )
			{
				propertyId = UltraTabControlPropertyId.ActiveTabAppearance;

				if ( propChangeInfo.PropId is Infragistics.Win.AppearancePropIds && 
					(Infragistics.Win.AppearancePropIds)propChangeInfo.PropId == Infragistics.Win.AppearancePropIds.FontData )
					requireFontReset = true;
			}
            else if ( this.HasClientAreaAppearance && this.clientAreaAppearanceHolder.RootAppearance == source )
            {
                propertyId = UltraTabControlPropertyId.ClientAreaAppearance;
            }
            else
			{
				// An unrecognized source is dropped, so it is neither forwarded nor able to
				// trigger a font reset.
				Debug.Assert(false, "Received SubObjectPropChangeEvent from unknown source in OnSubObjectPropChanged");

				// Can't figure out the notification - exit
				//
				return;
			}

			// The font reset runs before notification, so listeners see metrics that are already
			// updated.
			if ( requireFontReset )
				this.InternalFontChanged();

			this.NotifyPropChange(propertyId, propChangeInfo);
		}

			#endregion OnSubObjectPropChanged

            #region ProcessMnemonic

        /// <summary>
        /// This method is called when the control contains the specified Mnemonic (ampersand) character.
        /// If the control is enabled and (visible == true) then the SelectedTab changes to the first 
        /// mnemonic equal to the passed in charCode. If no match is found, charCode is checked against
        /// any control that is the Tag of a tab. If a match is found the control is brought into focus.
        /// </summary>
        /// <param name="charCode">Mnemonic to process.</param>
        /// <returns>True if the specified charCode value is a mnemonic on either a
        /// tab or a control that is the Tag of a tab.</returns>
        protected override bool   ProcessMnemonic( char charCode )
        {
            // Mnemonics are ignored when they are turned off, or when the control is disabled or
            // hidden, so the key can go to other controls.
            if (!this.UseMnemonicsResolved || !this.Enabled || !this.Visible)
                return false;

            // With no tabs, the search below would have nothing to scan. Returning false lets the
            // form try other controls.
            if ( this.tabs == null || this.tabs.Count < 1 )
                return false;

            // The search starts after the selected tab, so repeating the same mnemonic cycles
            // through tabs that share it.
            return this.ProcessMnemonicHelper( charCode, this.SelectedTab, null );
        }
        #endregion ProcessMnemonic

        #endregion ProtectedMethods
        #region PrivateMethods

            #region ProcessMnemonicHelper (private)

        /// <summary>
        /// Determines the actual tab to activate.
        /// </summary>
        /// <param name="charCode">Mnemonic to process.</param>
        /// <param name="startAfterTab">Tab to process after,null to process from the first tab.</param>
        /// <param name="stopAtTab">Tab at which to stop processing.</param>
        /// <returns>True if a tab can be activated or a control been brought to focus.</returns>
        bool ProcessMnemonicHelper( char charCode, UltraTab startAfterTab, UltraTab stopAtTab )
        {
            // The search is a wrap-around scan. The first pass runs from just after startAfterTab
            // to the end. If that finds nothing, a second pass runs from the start and stops at
            // startAfterTab. With 5 visible tabs and the tab at index 3 selected, the order is 4,
            // 0, 1, 2, 3.
            VisibleTabsCollection visibleTabs = this.VisibleTabs;
            int startPos   = 0; 
            int totalCount = visibleTabs.Count;
            
            if ( startAfterTab != null )
            {
                startPos = startAfterTab.VisibleIndex + 1;
                // When the start tab is the last one, the scan begins at 0 and no second pass is
                // needed.
                if ( startPos >= totalCount )
                {
                    // Since we'll start at the beginning setting
                    // the startAfterTab to null will save us some
                    // repetetive checks
                    //
                    startAfterTab = null;
                    startPos = 0;
                }
            }
            
            for ( int i = startPos; i < totalCount; i++ )
            {
                UltraTab t = visibleTabs[ i ];

				// A tab must be enabled, visible and a match. Disabled or hidden matches are
				// skipped and the scan continues.
				if ( t.EnabledResolved && t.VisibleResolved && t.IsMnemonic( charCode ) )
                {
                    this.SelectedTab = t;

					// Setting SelectedTab can be cancelled by a handler. Focus is taken only if
					// the selection actually changed. A match still returns true either way, so
					// the key is consumed.
					if ( this.SelectedTab == t )
                    {
						if(this.TabProvider.ShowFocus && !this.Focused)
						{
                        this.InternalSetFocus();
						}
                    }
                    return true;
                }
                else if ( stopAtTab == t )
                {
                    return false;
                }
            }

            // The recursion happens at most once. The second call passes null, so it cannot
            // recurse again.
            return startAfterTab != null 
                   && this.ProcessMnemonicHelper( charCode, null, startAfterTab );
        }
            #endregion ProcessMnemonicHelper (private)

        #endregion PrivateMethods

        #endregion Methods

        #region Properties

            #region Overrides

                #region ForeColor

		/// <summary>
		/// The foreground color of the control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

                #endregion ForeColor

                #region Site

		/// <summary>
		/// Returns or sets the site of the control.
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				// The component change service is unhooked before the site goes away, because it
				// was obtained through that site.
				if ( value == null )
					this.UnhookComponentChangeService( );

				base.Site = value;

				// When the control is dropped onto a form that has already loaded, extra setup is
				// posted to run after the current designer operation completes. During loading
				// this is skipped.
				if ( value != null && value.DesignMode )
				{
					IDesignerHost host = value.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

					if ( host != null && 
						 !host.Loading && 
						 host.Container != null && 
						 host.Container.Components.Count > 0 )
					{
						// Components[0] is taken to be the root container. If it is not a
						// ContainerControl, the deferred setup is skipped.
						ContainerControl container = host.Container.Components[0] as ContainerControl;

						if ( container != null )
							container.BeginInvoke( new MethodInvoker( this.OnTabControlAddedAfterLoad ) );
					}
				}
			}
		}

                #endregion Site

                #region Text

		/// <summary>
		/// The text of the control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

                #endregion Text

            #endregion Overrides

            #region Public

                #region ActiveTab

        /// <summary>
        /// Returns or sets the most recently activated tab. 
        /// </summary>
        /// <remarks>
        /// <para class="body">The ActiveTab and <see cref="SelectedTab"/> properties specify
        /// the most recent tab that was activated. If the tabs are not multi-select then both
        /// will return references to the same tab.</para>
        /// <para class="body">If the tabs are multi-select (<see cref="UltraTabControl.MultiSelect"/> == true) 
        /// then the <see cref="SelectedTabs"/> collection may contain multiple tabs. The SelectedTab and
        /// <see cref="ActiveTab"/> properties reference the most recent tab that was selected.</para>
        /// </remarks>
        /// <returns>The most recently activated tab.</returns>
        /// <seealso cref="UltraTabControl.MultiSelect"/>
        /// <seealso cref="SelectedTab"/>
        /// <seealso cref="SelectedTabs"/>
		[ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraTab  ActiveTab
		{
			get
			{
				// If activeTab was deleted for some reason, return SelectedTab.
				//
				return null == this.activeTab ? this.SelectedTab : this.activeTab;
			}
			set 
			{
				// The old value is read through the getter, so it may be the selected tab rather
				// than the field.
				UltraTab oldTab = this.ActiveTab;

				if ( oldTab != value )
				{
                    // If the activeTab is about to change, then make sure that the
                    // embeddable in the currently active tab can close. If not then 
                    // exit out. No need to check if the embeddable can close if activeTab
                    // is getting set to null.
                    //
                    if ( null != oldTab && null != value && !this.InternalValidateContainer( ) )
                        return;

					ActiveTabChangingEventArgs changingArgs =
						new ActiveTabChangingEventArgs( value );
					this.RaiseEvent( UltraTabControlEventId.ActiveTabChanging, changingArgs );

					// A cancel is honoured except when a bound strip's position is changing. Then
					// the active tab must follow the data position anyway.
					if ( changingArgs.Cancel )
					{
						// The ActiveTab still has to change if we are bound
						// and the position has changed.
						//
						bool doNotDirty = true;
						if ( this.IsBound )
						{
							UltraTabStripControl tabStrip = this as UltraTabStripControl;
							if ( null != tabStrip && tabStrip.InPositionChanged )
								doNotDirty = false;
						}

						if ( doNotDirty )
							return;
					}

					this.activeTab = value;

					// Before initialization the tab manager is not laid out, so only the field is
					// set and the tabs are not dirtied or scrolled.
					if ( this.Initialized )
					{
						if ( null != oldTab )
                            this.TabManager.DirtyTabItem( oldTab, true, false, false );

						if ( null != this.activeTab )
						{							
							// A tab that is out of view is scrolled into view, which repaints it.
							// Only a tab already in view needs an explicit dirty.
							if ( this.activeTab.IsInView )
                                this.TabManager.DirtyTabItem( this.activeTab, true, false, false );
							else
								this.activeTab.EnsureTabInView( );
						}
					}
					
					// Accessibility clients are told the new focus index, with -1 when there is no
					// active tab.
					if ( null != this.activeTab )
						AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, this.ActiveTab.VisibleIndex );
					else
						AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, -1 );

					this.RaiseEvent( UltraTabControlEventId.ActiveTabChanged, 
						new ActiveTabChangedEventArgs( value,oldTab ) );
				}
			}
		}

                #endregion ActiveTab

                #region ActiveTabAppearance

		/// <summary>
		/// Allows you to control the appearance of active tabs (where the property <see cref="TabAppearance.Active"/> 
		/// is <b>true</b>) without affecting selected tabs (where <see cref="TabAppearance.Selected"/>
		/// is also set to <b>true</b>).
		/// </summary>
		/// <remarks>
		/// <para class="body">The ActiveTabAppearance allows you to control the appearance of active tabs 
		/// independently from selected tabs, which is especially important when using multiple selection 
		/// (where the <see cref="UltraTabControl.MultiSelect"/> property is set to true). However even with single select,
		/// having an ActiveTabAppearance allows the user to identify the last tab the user activated even if the tab
		/// is currently deselected. When the ActiveTabAppearance has not explictly been set, it will return the same
		/// reference as the <see cref="SelectedTabAppearance"/>, which means modifications to one will effect the other.
		/// As soon as you set this tab to its own instance of an appearance, modifications will then be distinct 
		/// from changes to the SelectedTabAppearance.</para>
		/// <para class="note">If you wanted multi-select to behave similar to single-select, for example under 
		/// the Windows Classic style, simply set the SelectedTabAppearance and ActiveTabAppearance to the same 
		/// instance or set the MultiSelect to false and leave the SelectedTabAppearance at its default setting.</para>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Active"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// <seealso cref="ResetActiveTabAppearance"/>
		/// <seealso cref="HasActiveTabAppearance"/>
		/// <seealso cref="ActiveTabAppearance"/>
		/// <seealso cref="UltraTabControl.MultiSelect"/>
		/// <seealso cref="SelectedTabAppearance"/>
		
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_ActiveTabAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ActiveTabAppearance
		{
			get
			{
				// The holder is created on first read so that reading the appearance yields a
				// usable object. HasActiveTabAppearance still reports whether one was assigned.
				if ( this.activeTabAppearanceHolder == null )
				{
					this.activeTabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every access so the holder resolves named
				// appearances against the current Appearances collection.
				this.activeTabAppearanceHolder.Collection = this.Appearances;

				return activeTabAppearanceHolder.Appearance;
			}
			set
			{
				// Assignment is skipped only when the same appearance is already held. Assigning
				// null to an empty holder still runs and raises a notification.
				if ( this.activeTabAppearanceHolder == null ||
					 !this.activeTabAppearanceHolder.HasAppearance ||
					 value != this.activeTabAppearanceHolder.Appearance )
				{
					if ( this.activeTabAppearanceHolder == null )
					{
						this.activeTabAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.activeTabAppearanceHolder.Collection = this.Appearances;

					this.activeTabAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ActiveTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ActiveTabAppearance"/> has been set by the user (the HasActiveTabAppearance);
		/// otherwise returns false.
		/// </summary>
		/// <seealso cref="ActiveTabAppearance"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Active"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Active"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// <seealso cref="ResetActiveTabAppearance"/>
		/// <seealso cref="ActiveTabAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveTabAppearance
		{
			get
			{
				return ( this.activeTabAppearanceHolder != null 
					     && this.activeTabAppearanceHolder.HasAppearance);
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ActiveTabAppearance"/> property should be persisted. 
		/// </summary>
		/// <seealso cref="ActiveTabAppearance"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Active"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Active"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// <seealso cref="ResetActiveTabAppearance"/>
		/// <seealso cref="ActiveTabAppearance"/>
		protected bool ShouldSerializeActiveTabAppearance()
		{
		    return this.HasActiveTabAppearance 
			       && this.activeTabAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the ActiveTabAppearance to its default settings.
		/// </summary>
		/// <seealso cref="ActiveTabAppearance"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Active"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Active"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// <seealso cref="HasActiveTabAppearance"/>
		/// <seealso cref="ActiveTabAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveTabAppearance()
		{
			if ( this.HasActiveTabAppearance)
			{
				this.activeTabAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.ActiveTabAppearance );
			}
		}

                #endregion ActiveTabAppearance

                #region AllowTabMoving

        /// <summary>
        /// Specifies whether the tab control allows the moving and reordering of tabs.
        /// </summary>
        /// <remarks>
        /// <para class="body">With AllowTabMoving set to true, you can reoder the <see cref="UltraTabBase.Tabs"/> collection
        /// dynamically at run-time using the mouse. Tabs can be dynamically reordered at design-time using the 
        /// designer-tab editor.</para>
        /// </remarks>
		/// <seealso cref="UltraTabBase"/>
		/// <seealso cref="UltraTab"/>
		/// <seealso cref="UltraTabControl.Tabs"/>
		/// <seealso cref="UltraTab.TabPage"/>
		/// <seealso cref="UltraTab.ToolTipText"/>
		/// <seealso cref="UltraTab.Visible"/>
		/// <seealso cref="UltraTabControl.MultiSelect"/>
		/// <seealso cref="AddNewTab"/>
		/// <seealso cref="HoverTabSelection"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTabControlBase_P_AllowTabMoving")]
		public bool AllowTabMoving
		{
			get
			{
				return allowTabMoving;
			}
			set
			{
				if ( value != this.allowTabMoving )
				{
					this.allowTabMoving = value;
					this.NotifyPropChange( UltraTabControlPropertyId.AllowTabMoving );
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="AllowTabMoving"/> property should be persisted. 
		/// </summary>
		protected bool ShouldSerializeAllowTabMoving()
		{
			// Persisted only when true, because false is the default that Reset restores.
			return allowTabMoving;
		}

		/// <summary>
		/// Resets the AllowTabMoving to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowTabMoving()
		{
			this.AllowTabMoving = false;
		}

                #endregion AllowTabMoving

                #region AutoSelect

        /// <summary>
        /// Allows the tabs to be activated when receiving mouse hover.
        /// </summary>
        /// <remarks>
		/// <para class="body">Setting this property to true allows the user to hover the mouse pointer over
		/// the tab instead of having to click on the tab to activate it. Once the mouse pointer hovers over
		/// the tab for the specified <see cref="UltraTabControlBase.AutoSelectDelay"/> the tab will be selected as
		/// though it been clicked upon. This allows a mouse user to activate tabs without requiring the clicking
		/// action and allows more compatibility during drag-and-drop operations.</para>
		/// </remarks>
		/// <seealso cref="UltraTabControl.MultiSelect"/>
		/// <seealso cref="AutoSelectDelay"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTabControlBase_P_AutoSelect")]
		public bool AutoSelect
		{
			get
			{
				return this.autoSelect;
			}
			set
			{
				if ( value != this.autoSelect )
				{
					this.autoSelect = value;
					this.NotifyPropChange( UltraTabControlPropertyId.AutoSelect );
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="AutoSelect"/> property should be persisted. 
		/// </summary>
		/// <seealso cref="UltraTabControl.MultiSelect"/>
		/// <seealso cref="AutoSelect"/>
		/// <seealso cref="AutoSelect"/>
		/// <seealso cref="ResetAutoSelect"/>
		/// <seealso cref="AddNewTab"/>
		/// <seealso cref="AutoSelectDelay"/>
		protected bool ShouldSerializeAutoSelect()
		{
			return this.autoSelect;
		}

		/// <summary>
		/// Resets the AutoSelect to its default settings.
		/// </summary>
		/// <seealso cref="UltraTabControl.MultiSelect"/>
		/// <seealso cref="AutoSelect"/>
		/// <seealso cref="AutoSelect"/>
		/// <seealso cref="ShouldSerializeAutoSelect"/>
		/// <seealso cref="AddNewTab"/>
		/// <seealso cref="HoverTabSelection"/>
		/// <seealso cref="AutoSelectDelay"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoSelect()
		{
			this.AutoSelect = false;
		}

                #endregion AutoSelect

                #region AutoSelectDelay

		/// <summary>
		/// Determines the time in milliseconds in which to activate the tab when <see cref="AutoSelect"/> is true.
		/// </summary>
		/// <seealso cref="UltraTabControl.MultiSelect"/>
		/// <seealso cref="AutoSelect"/>
		/// <seealso cref="AutoSelect"/>
		/// <seealso cref="ShouldSerializeAutoSelect"/>
		/// <seealso cref="ResetAutoSelect"/>
		/// <seealso cref="AddNewTab"/>
		/// <seealso cref="HoverTabSelection"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTabControlBase_P_AutoSelectDelay")]
		public int AutoSelectDelay
		{
			get
			{
				return this.autoSelectDelay;
			}
			set
			{
				if ( value != this.autoSelectDelay )
				{
					// The range is checked only when the value changes, so assigning the current
					// value never throws. Zero and negative delays are rejected.
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( );

					this.autoSelectDelay = value;
					this.NotifyPropChange( UltraTabControlPropertyId.AutoSelectDelay );
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="AutoSelectDelay"/> property should be persisted. 
		/// </summary>
		protected bool ShouldSerializeAutoSelectDelay()
		{
			// The value is persisted only when it differs from DefaultAutoSelectDelay, which Reset
			// restores.
			return this.autoSelectDelay != DefaultAutoSelectDelay;
		}

		/// <summary>
		/// Resets the AutoSelectDelay to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoSelectDelay()
		{
			this.AutoSelectDelay = DefaultAutoSelectDelay;
		}

                #endregion AutoSelectDelay

                #region Appearance

		/// <summary>
		/// Returns or sets the overall appearance of the control.  The foreground, background, and border colors
		/// may be set for all elements via this property.
		/// </summary>
		/// <remarks>
		/// <para class="body">Setting the Appearance of the control provides a convenient way of setting the 
		/// foreground,background, and border colors for the elements. For finer-grain control, please refer to 
		/// the <see cref="Appearances"/> collection.</para>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Selected"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{				
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.Appearances;

				return appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null ||
					 !this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.Appearances;

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> has been set by the user (the HasAppearance
		/// will be true); otherwise returns false.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Selected"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return ( this.appearanceHolder != null &&
					    this.appearanceHolder.HasAppearance);
			}
		}

		/// <summary>
		/// Returns whether the <see cref="Appearance"/> property should be persisted. 
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// <seealso cref="ResetAppearance"/>
		protected bool ShouldSerializeAppearance()
		{
		    return this.HasAppearance 
			       && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance of this control and the associated elements to their default settings.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// <seealso cref="ShouldSerializeAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance)
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.Appearance );
			}
		}

                #endregion Appearance

                #region Appearances

		/// <summary>
		/// Returns or sets a collection of <see cref="Infragistics.Win.AppearanceBase"/> objects used to specify the appearance settings 
		/// for elements displayed by this control.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="AppearancesCollection"/>
		/// <seealso cref="AppearancesCollection.Add( string )"/>
		/// <seealso cref="TabAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_Appearances")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				// The collection is created lazily with this control as owner, and it is hooked so
				// that changes inside it reach OnSubObjectPropChanged.
				if ( appearances == null )
				{
					appearances = new AppearancesCollection(this);
					appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return appearances;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="Appearances"/> property should be persisted. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			// The collection is persisted only when it holds at least one appearance. An empty
			// collection, created or not, is not written.
			if ( this.appearances != null &&
					this.appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the collection of appearances.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="AppearancesCollection"/>
		/// <seealso cref="AppearancesCollection.Add( string )"/>
		/// <seealso cref="TabAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void  ResetAppearances()
		{
			// Nothing is notified if the collection was never created, because there is nothing to
			// clear.
			if( this.appearances == null )
				return;
			this.appearances.Clear();
			this.NotifyPropChange( UltraTabControlPropertyId.Appearances );
		}

                #endregion Appearances

                #region ClientAreaAppearance

		/// <summary>
		/// Returns or sets the appearance of the tab control client area.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>The client area is an invisible portion of the control in which
		/// the contents of the selected tab are displayed. Since the tab header consumes the majority of the space
		/// within the tab control, the available client area is typically quite small.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_ClientAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ClientAreaAppearance
		{
			get
			{				
				if ( this.clientAreaAppearanceHolder == null )
				{
					this.clientAreaAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.clientAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.clientAreaAppearanceHolder.Collection = this.Appearances;

				return clientAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.clientAreaAppearanceHolder == null ||
					 !this.clientAreaAppearanceHolder.HasAppearance ||
					 value != this.clientAreaAppearanceHolder.Appearance )
				{
					if ( this.clientAreaAppearanceHolder == null )
					{
						this.clientAreaAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.clientAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.clientAreaAppearanceHolder.Collection = this.Appearances;

					this.clientAreaAppearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraTabControlPropertyId.ClientAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ClientAreaAppearance"/> has been set by the user (the HasClientAreaAppearance
		/// will be true); otherwise returns false.
		/// </summary>
		/// <seealso cref="ClientAreaAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasClientAreaAppearance
		{
			get
			{
				return ( this.clientAreaAppearanceHolder != null &&
					this.clientAreaAppearanceHolder.HasAppearance);
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ClientAreaAppearance"/> property should be persisted. 
		/// </summary>
		/// <seealso cref="ClientAreaAppearance"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// <seealso cref="ResetClientAreaAppearance"/>
		protected bool ShouldSerializeClientAreaAppearance()
		{
		    return this.HasClientAreaAppearance 
			       && this.clientAreaAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the ClientAreaAppearance of this control and the associated elements to their default settings.
		/// </summary>
		/// <seealso cref="ClientAreaAppearance"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="Appearances"/>
		/// <seealso cref="TabAppearance"/>
		/// <seealso cref="TabAppearance.Selected"/>
		/// <seealso cref="ShouldSerializeClientAreaAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetClientAreaAppearance()
		{
			if ( this.HasClientAreaAppearance)
			{
				this.clientAreaAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.ClientAreaAppearance );
			}
		}

                #endregion ClientAreaAppearance

                #region CurrentState

        /// <summary>
        /// Returns flags representing the current Tab Key navigation state with respect
        /// to the tab control. This state represents the current context within
        /// which tab key navigation will be resolved.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTabControlStates CurrentState
        {
            get
            {
                // The states are combined as bit flags and matched against key action mappings in
                // IsInputKey.
                int state = 0;


                UltraTab selTab = SelectedTab;

                if ( selTab != null )
                {
                    // In a single-tab control the tab can be both first and last, so both flags
                    // may be set together.
                    if ( selTab == VisibleTabs.FirstSelectableTab ) 
                        state |= (int)(UltraTabControlStates.FirstTab);

                    if ( selTab == VisibleTabs.LastSelectableTab ) 
                        state |= (int)(UltraTabControlStates.LastTab);

                    if ( selTab == this.ActiveTab )
                        state |= (int)UltraTabControlStates.ActiveTabIsSelected;
                }

                if ( this is UltraTabControl )
                    state |= (int)(UltraTabControlStates.TabControl );
                else if ( this is UltraTabStripControl )
                    state |= (int)(UltraTabControlStates.TabStripControl );


                // The orientation and row flags are added only while tabs are displayed, so hidden
                // tabs never enable arrow-key mappings that depend on layout.
                if ( this.AreTabsDisplayed )
                {
                    state |= (int)(UltraTabControlStates.TabsDisplayed );

                    if ( this.IsVerticalTabOrientation )
                       state |= (int)(UltraTabControlStates.TabOrientationVertiical );

                    if ( this.IsMultiRow )
                    {
                        state |= (int)(UltraTabControlStates.IsMultiRow );

                        if ( selTab != null )
                        {
                            // Row numbers start at 1 here. A selected tab in a single row gets
                            // both FirstRow and LastRow.
                            int row = this.TabManager.GetTabItemRowNumber( selTab );

                            if ( row == 1 )
                                state |= (int)(UltraTabControlStates.FirstTabRow );
                            if ( row == this.TabManager.TabRowCount ) 
                                state |= (int)(UltraTabControlStates.LastTabRow);    
                        }
                    }
                }

                return (UltraTabControlStates)state;
            }
        }

                #endregion CurrentState

                #region EventManager

		/// <summary>
		/// Returns an <see cref="UltraWinTabControl.UltraTabControlEventManager"/> instance which can be used to enable/disable
		/// events.
		/// </summary>
        /// <seealso cref="SegmentedInfoProvider.EventManager"/>
        /// <example>
        /// <code>
        /// // Disable the <see cref="UltraTabControl.MouseEnterElement"/> event.
        /// ultraTabControl.EventManager.SetEnabled( UltraTabControlEventId.MouseEnterElement, false );
        /// </code>
        /// <code>
        /// // Re-enable the <see cref="UltraTabControl.MouseEnterElement"/> event.
        /// ultraTabControl.EventManager.SetEnabled( UltraTabControlEventId.MouseEnterElement, true );
        /// </code>
        /// </example>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraTabControlEventManager EventManager
        {
            get
            {
                // The manager is created lazily, so the event checks in OnMouseEnterElement and
                // OnMouseLeaveElement always find one.
                if ( this.eventManager == null )
					this.eventManager = new UltraTabControlEventManager(this);

                return this.eventManager;
            }
        }

                #endregion EventManager

            #endregion Public

        #endregion Properties
    }
}
