namespace Infragistics.Win.UltraWinExplorerBar
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

    /// <summary>
    /// A container control that can display groups of UltraExplorerBarItems as explorer bar, outlook bar, outlook navigation bar, listbar, or toolbox.
    /// </summary>
    /// <remarks>
    /// <p class="body">Use the <b>UltraExplorerBar</b> control to add a customizable user interface for navigating your application and accessing items and related tasks.</p>
    /// </remarks>
    /// <seealso cref="UltraExplorerBarItem"/> 
    /// <seealso cref="UltraExplorerBarGroup"/> 
    /// <seealso cref="UltraExplorerBarAppearance"/> 
    public partial class UltraExplorerBar : UltraControlBase, 
									Infragistics.Shared.IUltraLicensedComponent,
									IImageListProvider,
									System.ComponentModel.ISupportInitialize,
		                            ICodeDomSerializableEX,
		                            ISelectionManager
    {
        #region Overrides

        #region OnMouseWheel

        /// <summary>
        /// Overriden. Handles mouse wheel, scrolling explorer bar if the scrollbar is visible or the selected group if the
        /// collapsed group style scrolling is mouse.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel( MouseEventArgs e )
        {
            base.OnMouseWheel( e );

            // Wheel messages are handled only while the control has focus.
            if ( ! this.Focused )
                return;

            if ( this.Groups.Count == 0 )
                return;

            // Non-explorer-bar styles scroll inside the selected group one small step per message,
            // whatever the notch count, instead of scrolling the whole control.
            if ( ! this.IsExplorerBarStyle && null != this.SelectedGroup )
            {
                if ( e.Delta < 0 )
                    this.SelectedGroup.DoVerticalScroll_Listbar( ScrollEventType.SmallIncrement );
                else
                    this.SelectedGroup.DoVerticalScroll_Listbar( ScrollEventType.SmallDecrement );

                return;
            }

            // The wheel delta comes in multiples of 120 per notch, and the sign is flipped so that
            // rolling down scrolls forward. Integer division truncates partial notches to zero.
            // With one notch down (-120) and 3 scroll lines: -120 / 120 * 3 * -1 = 3.
            int delta = e.Delta / 120 * SystemInformation.MouseWheelScrollLines * -1;
            // Each wheel line moves 15 pixels, so 3 lines scroll by 45.
            int delta2 = delta * 15;

            // Refresh the scrollbar metrics before moving, so the new ScrollPosition is checked
            // against current extents.
            this.ResetScrollbarMetrics( );

            this.ScrollPosition += delta2;
            
        }
        #endregion // OnMouseWheel

        #region OnMouseDown

        /// <summary>
        /// OnMouseDown override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
            UltraExplorerBarItem item  = this.ItemFromPoint( e.X, e.Y );
            UltraExplorerBarGroup group = this.GroupFromPoint( e.X, e.Y );

            if ( MouseButtons.Left == e.Button )
			{

				// Remember which group header or item the left button went down on. A header
				// counts only when the point is inside its header element, not anywhere in the
				// group's item area. Items win over groups.
				this.lastGroupOrItemToReceiveMouseDown = null;

				if ( null != item )
				{
					this.lastGroupOrItemToReceiveMouseDown = item;
				}
				else if ( null != group )
				{
					UIElement groupUI = UltraExplorerBarUtility.GetGroupUIElement( group );
					if ( null != groupUI )
					{
						UltraExplorerBarGroupHeaderUIElement headerUI = groupUI.GetDescendant(
							typeof(UltraExplorerBarGroupHeaderUIElement) ) as UltraExplorerBarGroupHeaderUIElement;

						if ( null != headerUI )
						{
							if ( headerUI.Rect.Contains( p ) )
								this.lastGroupOrItemToReceiveMouseDown = group;
						}
					}
				}
			}


            // If we are in designmode select the item or group
            //
            if ( this.IsDesignMode )
            {
                if ( null != item && item.IsActivateable )
                    this.ActiveItem = item;
                else if ( null != group && group.IsActivateable )
                    this.ActiveGroup = group;
            }
			
            // Only exit the editor if we are not hitting the editor itself.
            // 
            if ( this.IsInEditMode )
            {
                // A click inside the element being edited keeps the editor open; any other click
                // ends edit mode.
                bool fireExitEditMode = true;

                if ( null != this.ElementBeingEdited )
                {
                    if ( this.ElementBeingEdited.Rect.Contains( p ) )
                        fireExitEditMode = false;
                }

                if ( fireExitEditMode )
                    this.ExitEditMode( );
            }
            
            // VS.NET bug, when Control.ContextMenu is null it doesn't populate it with the default
			// context menu provided by the framework. We want to use our own internal context menu
            // though so we need to set the Control.ContextMenu to dummy menu so the base process
            // will not display the default framework context menu.
            // 
            if ( ShouldDisplayDefaultContextMenu )
            { 
                this.dummyContextMenuIsSet = true;
                this.ContextMenu = new ContextMenu( );
            }

            base.OnMouseDown( e );
        }

        #endregion // OnMouseDown

        #region OnMouseUp 
	
        /// <summary>
        /// OnMouseUp override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp( MouseEventArgs e )
        {
            try
            {
                base.OnMouseUp( e );

                // A left press and release on the same item, within its click area, or on the same
                // group header, is a click. A header that already took the click as a button does
                // not take it twice, as DoHeaderClick acts once per press.
                object pressed = this.lastGroupOrItemToReceiveMouseDown;
                this.lastGroupOrItemToReceiveMouseDown = null;
                System.Drawing.Point point = new System.Drawing.Point( e.X, e.Y );
                UltraExplorerBarItem item = pressed as UltraExplorerBarItem;
                UltraExplorerBarGroup group = pressed as UltraExplorerBarGroup;
                UIElement groupUI = null == group ? null : UltraExplorerBarUtility.GetGroupUIElement( group );
                UIElement headerUI = null == groupUI ? null : groupUI.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) );
                if ( MouseButtons.Left != e.Button )
                    return;
                if ( null != item && item == this.ItemFromPoint( e.X, e.Y ) && item.IsPointInClickArea( point ) )
                    item.DoClick( );
                else if ( null != headerUI && headerUI.Rect.Contains( point ) )
                    group.DoHeaderClick( );
            }
            finally
            {
                // We set the context menu to dummy menu (for a workaround to a VS.NET bug)
                // in OnMouseDown so reset it here in OnMouseUp.
                //
                if ( this.dummyContextMenuIsSet )
                    this.ContextMenu = null;
                this.dummyContextMenuIsSet = false;
            }
        }

        #endregion // OnMouseUp

        #region OnDoubleClick

        /// <summary>
        /// OnDoubleClick override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick( EventArgs e )
        {
            base.OnDoubleClick( e );

            Point point = this.PointToClient( Control.MousePosition );

            // When in Listbar style, dont fire any events if a double clicking on the listbar scroll buttons.
            // 
            if ( this.IsListbarStyle && null != this.UIElement )
            {
                // In listbar style a double click on a scroll button raises no ItemDoubleClick.
                UIElement element = this.UIElement.ElementFromPoint( point );
                if ( null != element && null != element.GetDescendant( typeof( ScrollButtonUIElement ) ) )    
                    return;
            }

            UltraExplorerBarItem item = this.ItemFromPoint( point );
            // ItemDoubleClick fires only for enabled state-button items.
            if ( null != item && item.SettingsResolved.Enabled &&
                ItemStyle.StateButton == item.SettingsResolved.Style )
            {
                this.FireEvent( UltraExplorerBarEventIds.ItemDoubleClick, new ItemEventArgs( item ) );
            }
        }

        #endregion // OnDoubleClick

        #region OnPaint

        /// <summary>
        /// Paints the control.
        /// </summary>
        protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
        {
            // While an animation is being set up, paint nothing so a half-built state is never
            // drawn.
            if ( this.animationPending )
                return;

            if ( this.IsAnimationActive )
            {
                // Only paints raised by an animation timer tick advance the step counter. Other
                // paints, such as an expose, redraw the current frame without speeding up the
                // animation.
                bool doStep = this.isAnimationTickPaint;
                this.isAnimationTickPaint = false;
                this.PerformNextAnimationStep( pe );
                if ( doStep )
                    this.animationStepCurrent++;
                // The final frame has been drawn. Stop the timer, tear down the animation, and
                // restore normal painting before the post-animation tasks run.
                if ( animationStepCurrent > animationStepsTotal )
                {
                    this.AnimationTimer.Enabled = false;

                    this.AnimationCleanup( );

                    DrawUtility.EndGraphicsCaching( );

                    switch ( this.animationType )
                    {
                        case AnimationTypes.None:
                            break;
                        case AnimationTypes.ListbarSlideUp:
                        case AnimationTypes.ListbarSlideDown:
                        {
                            this.PerformListbarPostAnimationTasks( );

                            // Turn container control visible status on based on the active group.
                            //
                            this.SelectedGroup.SetContainerControlVisibleStatus( true );
                            break;
                        }
                        case AnimationTypes.ExplorerBarCollapse:
                        case AnimationTypes.ExplorerBarExpand:
                        {
                            // Restore the scrollbar offset.
                            //
                            if ( this.animationScrollbarsValueChanged )
                            {
                                // During the animation the scrollbar offset was changed
                                // temporarily; put back the saved value and force group positions
                                // to be recomputed.
                                this.scrollbars = this.animationScrollbarsValueOriginal;

                                this.VisibleGroupsManager.GroupPositionsDirty = true;
                            }

                            this.PerformExplorerBarPostAnimationTasks( this.animationGroup );

                            // Container resizes were ignored during the animation; take them into
                            // account again now.
                            if ( animationGroup.IsControlContainer )
                                this.animationGroup.IgnoreContainerControlResize = false; 

                            break;
                        }
                    }

                    // Clear the animation type before the final full paint, so that this paint and
                    // any later ones take the non-animated path.
                    this.animationType = AnimationTypes.None;

                    this.ControlUIElement.DirtyChildElements( false );
                    this.Invalidate( true );
                    base.OnPaint( pe );

                    // Expand or collapse requests that arrived during the animation are queued.
                    // Start the next one only after this one has finished completely. The Pop call
                    // takes the most recently queued request first.
                    if (animationQueuedExpandCollapseRequests.Count > 0)
                    {
                        UltraExplorerBarGroup group2 = this.animationQueuedExpandCollapseRequests.Pop() as UltraExplorerBarGroup;
                        if (null != group2)
                            this.AnimateGroupExpansion(group2);
                    }
                }
                    // Cut the initial number of steps in half after the initial duration
                    // to give better startup and at the same time reduce the jerkiness.
                    //
                else if ( doStep && this.animationStepCurrent > this.animationStepsInitial &&
                    this.AnimationTimer.Interval == animationIntervalInitial )
                {
                    this.AnimationTimer.Interval = animationIntervalFinal;
                }

            }
            else
            {
                // Added check for painted flag in case we are not already in the
                // middle of a paint operation
                //
                if ( this.hasPainted == false )
                {
                    try 
                    {
                        this.hasPainted = true;

                        // verify visible groups before we dirty all the descendants
                        //
                        this.VisibleGroupsManager.VerifyVisibleGroups();

                        // we need to iterate all the child elements to get
                        // the elements associated with clipped group items
                        //
                        this.ControlUIElement.DirtyChildElements( false );

                        // now that the descendants are dirty force a verify
                        // so that the forecolor can get set.
                        //
                        this.ControlUIElement.VerifyChildElements( true );
                    }
                        // In the finally always reset the hasPainted flag
                        //
                    finally
                    {
                        this.hasPainted = false;
                    }
				}

                base.OnPaint( pe );

                // From here on, paints skip the full rebuild.
                hasPainted = true;

            }
        }

        #endregion // OnPaint

        #region OnResize

        /// <summary>
        /// Called when UltraExplorerBar is resized.
        /// </summary>
        protected override void OnResize( System.EventArgs eventArgs )
        {
            base.OnResize( eventArgs );

            // A new size changes group positions even before any UI element exists.
            this.VisibleGroupsManager.GroupPositionsDirty = true;
                
            if ( null != this.UIElement )
            {
						
                // The visible groups are recomputed both before and after the scrollbar metrics
                // are reset. The metrics depend on the groups, and whether a scrollbar is showing
                // changes the space available to those same groups.
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                this.VisibleGroupsManager.VerifyVisibleGroups();

                this.UIElement.DirtyChildElements( false );
            }

            this.ResetScrollbarMetrics( );

            if ( null != this.UIElement )
            {

                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                this.VisibleGroupsManager.VerifyVisibleGroups( );
            }


			// In toolbox style, keep the checked item (or the first item) in view after a resize.
			if ( this.IsToolboxStyle && null != this.SelectedGroup )
				this.SelectedGroup.EnsureCheckedItemOrFirstItemVisible( );

            // Do a final full dirty so every element is rebuilt for the new bounds.
            if ( null != this.UIElement )
                this.UIElement.DirtyChildElements( true );
        }

        #endregion // OnResize

        #region ProcessMnemonic

        /// <summary>
        /// Overriden. Invoked when UltraExplorerBar receives mnemonic (Alt + accelerator key).
        /// </summary>
        /// <param name="charCode"></param>
        protected override bool ProcessMnemonic( char charCode )
        {
            // In design mode mnemonics are left to the base control.
            if ( base.DesignMode )
                return base.ProcessMnemonic( charCode );

            // A control that cannot be selected takes no mnemonics.
            if ( ! this.CanSelect )
                return false;

            if ( null == this.UIElement )
                return base.ProcessMnemonic( charCode );

            if ( this.Groups.Count == 0 )
                return false;

            // Start searching after the current active group or item, so pressing the same key
            // again moves through several matches.
            int startIndex = 0;
            if ( null != this.ActiveGroup )
                startIndex = this.ActiveGroup.ActivateableIndex + 1;
            else if ( null != this.ActiveItem )
                startIndex = this.ActiveItem.ActivateableIndex + 1;

            // Each activateable group or item is visited at most once, starting just after the
            // active one and wrapping to index 0. With 5 entries and the active at index 3, the
            // order is 4, 0, 1, 2, 3. The outer loop resets startIndex to 0 after each pass; the
            // iterations counter stops both loops once every entry has been seen.
            for ( int iterations = 0; iterations < this.ActivateableGroupsAndItems.Count; startIndex = 0 )
            {
                for ( int i = startIndex; i < this.ActivateableGroupsAndItems.Count; i++ )
                {
                    if ( iterations >= this.ActivateableGroupsAndItems.Count )
                        break;
                    iterations++;

                    UltraExplorerBarGroup group = this.ActivateableGroupsAndItems[i] as UltraExplorerBarGroup;
                    if ( null != group )
                    {
                        if ( Control.IsMnemonic( charCode, group.Text ) )
                        {
                            if ( ! this.Focused && this.AcceptsFocusResolved )
                            {
                                try
                                {
                                    // Assert UI permission only when this type shares the
                                    // library's public key, so Focus can run from partially
                                    // trusted callers. Any SecurityException is swallowed so a
                                    // mnemonic still activates the group even without focus.
                                    if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType( ) ) )
                                    {
                                        new UIPermission( UIPermissionWindow.AllWindows ).Assert( );
                                    }

                                    this.Focus( );
                                }
                                catch ( System.Security.SecurityException )
                                {
                                }
                            }

                            if ( group != this.ActiveGroup )
                            {
                                // Setting ActiveGroup can be cancelled by an ActiveGroupChanging
                                // handler. When the value did not take, move on to the next
                                // candidate rather than expanding or selecting a group that is not
                                // active.
                                this.ActiveGroup = group;
                                if ( this.ActiveGroup != group )
                                    continue;
                            }

                            // Explorer bar style toggles the group's expansion; the other styles
                            // select the group instead.
                            if ( this.IsExplorerBarStyle )
                                group.Expanded = ! group.Expanded;
                            else
                                group.Selected = true;

                            return true;
                        }
                    }
                    else
                    {
                        UltraExplorerBarItem item = this.ActivateableGroupsAndItems[i] as UltraExplorerBarItem;
                        if ( null != item && Control.IsMnemonic( charCode, item.Text ) )
                        {
                            if ( item != this.ActiveItem )
                            {
                                // In explorer bar style an item inside a collapsed group cannot
                                // become active; the ActiveItem setter would throw. Skip it and
                                // keep searching.
                                if ( this.IsExplorerBarStyle && null != item.Group && ! item.Group.Expanded )
                                    continue;
                                // A handler of ActiveItemChanging may cancel the change. Only act
                                // on the item once it really is active.
                                this.ActiveItem = item;
                                if ( this.ActiveItem != item )
                                    continue;
                            }

                            switch ( item.SettingsResolved.Style )
                            {
                                case ItemStyle.Button:
                                    this.FireEvent( UltraExplorerBarEventIds.ItemClick, new ItemEventArgs( item ) );
                                    break;

                                // A state button is only ever checked here, never unchecked.
                                case ItemStyle.StateButton:
                                    if ( ! item.Checked )
                                        item.Checked = true;
                                    break;
                            }

                            return true;
                        }
                    }
                }
            }

            // Reached when no group or item matches and becomes active.
            return base.ProcessMnemonic( charCode );
        }

        #endregion // ProcessMnemonic

        #region OnEnabledChanged

        /// <summary>
        /// Called when the value of the Enabled property changes
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged( EventArgs e )
        {
            if ( null != this.UIElement )
                this.UIElement.DirtyChildElements( true );

            base.OnEnabledChanged( e );
        }


        #endregion // OnEnabledChanged

        #endregion Overrides

        #region Methods

        #region OnPropertyChanged

        /// <summary>
        /// Called when a property of the control changes.
        /// </summary>
        /// <param name="e">An event object.</param>
        protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
        {
            base.OnPropertyChanged( e );

			// ActiveGroup, ActiveItem, SelectedGroup, Style, Groups and Items all share the
			// context menu verb refresh below.
			PropertyIds propId = (PropertyIds)e.ChangeInfo.PropId;

			switch ( (PropertyIds)e.ChangeInfo.PropId )
            {	
                case PropertyIds.Appearance:
                    if ( null != this.UIElement )
                        this.UIElement.DirtyChildElements( true );
                    break;
                case PropertyIds.ActiveGroup:
                case PropertyIds.ActiveItem:
				case PropertyIds.SelectedGroup:
				case PropertyIds.Style:
                case PropertyIds.Groups:
                case PropertyIds.Items:

					// A style change resets the scroll position of every group's items.
					if ( propId == PropertyIds.Style )
                        this.ResetAllGroupItemScrollPositions( );

                    if ( propId == PropertyIds.ActiveGroup )
                    {
                        bool isDocked = this.IsExplorerBarStyle && this.IsViewStyleExplorerBar && this.UseLargeGroupHeaderImagesResolved;
                    
                        // If the explorerbar is docked and UseLargeGroupHeaderImages=true (so the group header
                        // heights depend upon if the group is active or not) then rebuild visible group list
                        // because elements in the visible group list often become invalid when a group becomes
                        // the active group or it is not longer active (because header heights may change).
                        //
                        if ( ! isDocked && null != this.UIElement )
                        {
							this.VisibleGroupsManager.GroupPositionsDirty = true;
                            this.VisibleGroupsManager.VisibleGroupsDirty = true;
                            this.VisibleGroupsManager.VerifyVisibleGroups();
                            this.UIElement.DirtyChildElements( true );
                        }
                    }

                    // VS.NET bug whereby it doesn't call OnContextMenuChanged. To work around this,
                    // we will call SetVerbsEnabledStatus to ensure the enabled status is correct.
                    // 
					try
					{
						this.ContextMenuManager.SetVerbsEnabledStatus( );
					}
					catch( Exception )  
					{
						// Swallow the exceptions. Otherwise we will kill the whole message queue
						// if we have an exception here.
						//
					}

                    break;

                case PropertyIds.ScrollBarLook:
                    if ( null != this.UIElement )
                        this.UIElement.DirtyChildElements( true );
                    break;

				case PropertyIds.NavigationOverflowButtonAreaAppearance:
					if ( this.IsOutlookNavigationPaneStyle && 
						null != this.NavigationAreaUIElement )
						this.NavigationAreaUIElement.DirtyChildElements( true );   
					break;

				case PropertyIds.NavigationSplitterAppearance:
					if ( this.IsOutlookNavigationPaneStyle && null != this.UIElement )
						this.UIElement.DirtyChildElements( true );   
					break;
            }

            // The property id is compared as an UltraControlPropIds value, because the font id
            // belongs to the base control's id set rather than to PropertyIds.
            if ( (UltraControlPropIds)e.ChangeInfo.PropId == UltraControlPropIds.Font )
            {
				// The need for refresh should be remembered in case the elements are created later.
				//
				this.AllContainerControlsNeedRefresh = true;
				if ( null != this.UIElement )
					this.UIElement.DirtyChildElements( true );
            }
        }

        #endregion // OnPropertyChanged

        #region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a subobject of this control changes
		/// </summary>
        /// <param name="propChangeInfo">Describes the subobject tree path of the object that changed and the property that changed on the affected object.</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
            // Before the control is created, only mark the group layout dirty; it is recomputed on
            // first use.
            if ( this.Created )
            {
                // Since these flags affect the header heights, dirty the cached heights to
                // force the headers to get recalculated.
                if ( propChangeInfo.Source == this.groupSettings )
                    this.Groups.DirtyCachedHeaderHeights( ); 				

                // This appearance branch comes first, so the identical appearance check further
                // down is never reached.
                if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
                {
                    this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );

                    // We need to make sure the invalidate items are dirtied
                    //
                    if ( propChangeInfo.FindPropId( AppearancePropIds.BackHatchStyle ) != null 
                        || propChangeInfo.FindPropId( AppearancePropIds.BackColor2 ) != null )
                    {
						this.VisibleGroupsManager.GroupPositionsDirty = true;
                    }

                    this.AllContainerControlsNeedRefresh = true;
                    this.ControlUIElement.DirtyChildElements( );
                }
                else if ( propChangeInfo.Source == this.groupSettings )
                {
                    this.NotifyPropChange( PropertyIds.GroupSettings, propChangeInfo );

                    // Make sure we dirty the styling cache if the style prop changed
                    //
                    if ( propChangeInfo.FindPropId( PropertyIds.Style ) != null )
                    {
                        this.Metrics.Item.ResetCachedMetrics( );

                        this.ResetAllGroupItemScrollPositions( );
                    }

                    this.VisibleGroupsManager.GroupPositionsDirty = true; 

                    // If the header visible property changed make sure the activeable group list
                    // is rebuilt
                    //
                    if ( propChangeInfo.FindPropId( PropertyIds.HeaderVisible ) != null )
                        this.VisibleGroupsManager.ActivateableGroupsDirty = true;

                    // Bump the version and then increment the sort version.
                    //
                    if ( propChangeInfo.FindPropId( PropertyIds.ItemSort ) != null ||
                        propChangeInfo.FindPropId( PropertyIds.ItemSortComparer ) != null )
                    {
                        // Changing the item sort settings bumps both the visible-items version and
                        // the sort version, so cached item orders are thrown away.
                        this.VisibleItemsVersion++;
                        this.itemSortVersion++;
                    }

                    this.BumpItemHeightVersion( );
                    this.BumpItemPositionsVersion( );

                    this.AllContainerControlsNeedRefresh = true;
                    this.ControlUIElement.DirtyChildElements( );

                    this.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.Reorder, -1);
                }
                else if ( propChangeInfo.Source == this.itemSettings )
                {
                    this.NotifyPropChange( PropertyIds.ItemSettings, propChangeInfo );

                    if ( propChangeInfo.FindPropId( AppearancePropIds.BackHatchStyle ) != null 
                        || propChangeInfo.FindPropId( AppearancePropIds.BackColor2 ) != null
                        || propChangeInfo.FindPropId( PropertyIds.Style ) != null
                        || propChangeInfo.FindPropId( PropertyIds.Indent ) != null
                        || propChangeInfo.FindPropId( PropertyIds.Height ) != null
                        || propChangeInfo.FindPropId( PropertyIds.MaxLines ) != null )
                    {
						this.VisibleGroupsManager.GroupPositionsDirty = true;
                        this.BumpItemHeightVersion( );
                        this.BumpItemPositionsVersion( );
                    }

                    this.ControlUIElement.DirtyChildElements( );

                    this.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.Reorder, -1);
                }
                else if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
                {
                    this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );
                }
                else if ( propChangeInfo.Source == this.appearances )
                {
                    this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
                }
                else if ( propChangeInfo.Source == this.groups )
                {
                    this.NotifyPropChange( PropertyIds.Groups, propChangeInfo );

                    this.VisibleGroupsManager.VisibleGroupsDirty = true; 
                    this.VisibleGroupsManager.ActivateableGroupsDirty = true; 

                    // These group properties change item heights or the item area, so the
                    // scrollbar metrics and the item versions are refreshed too.
                    if ( propChangeInfo.FindPropId( PropertyIds.Style ) != null
                        || propChangeInfo.FindPropId( PropertyIds.ItemAreaOuterMargins ) != null
                        || propChangeInfo.FindPropId( PropertyIds.ItemAreaInnerMargins ) != null
                         || propChangeInfo.FindPropId( PropertyIds.BorderStyleItemArea ) != null
                       || propChangeInfo.FindPropId( PropertyIds.MaxLines ) != null
                       // ContainerHeight could also affect item heights in docked view style.
                       //
                       || propChangeInfo.FindPropId( PropertyIds.ContainerHeight ) != null )
                    {
                        this.ResetScrollbarMetrics( );

						this.VisibleGroupsManager.GroupPositionsDirty = true;
                        this.BumpItemHeightVersion( );
                        this.BumpItemPositionsVersion( );
                    }

                    this.ControlUIElement.DirtyChildElements( );

                    this.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.Reorder, -1);
                }
                else if ( propChangeInfo.Source == this.margins )
                {
                    this.NotifyPropChange( PropertyIds.Margins, propChangeInfo );

                    // Resolved margins are cached; this flag makes them recompute on the next use.
                    this.marginsResolvedDirty = true;

					this.VisibleGroupsManager.GroupPositionsDirty = true;

                    this.ControlUIElement.DirtyChildElements( );
                }
                else if ( propChangeInfo.Source == this.scrollBarLook )
                {
                    this.NotifyPropChange( PropertyIds.ScrollBarLook, propChangeInfo );
                }
					else if ( this.HasNavigationOverflowButtonAreaAppearance && 
						propChangeInfo.Source == this.navigationOverflowButtonAreaAppearanceHolder.RootAppearance ) 
				{
					this.NotifyPropChange(PropertyIds.NavigationOverflowButtonAreaAppearance, propChangeInfo);
				}
					else if ( this.HasNavigationSplitterAppearance && 
						propChangeInfo.Source == this.navigationSplitterAppearanceHolder.RootAppearance )
				{
					this.NotifyPropChange( PropertyIds.NavigationSplitterAppearance, propChangeInfo );
				}

      
            }
            else
            {
                // To be safe.
                //
                this.VisibleGroupsManager.GroupPositionsDirty = true; 
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
            }

        }

        // Create the prop change event handler if it hasn't been done already
        /// <summary>
        /// Returns a reference to the SubObjectPropChangeEventHandler used to relay SubObjectPropChangeEvents
        /// </summary>
        protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                // One handler instance is created lazily and reused, so the same delegate can be
                // removed later with -=.
                if ( this.subObjectPropChangeHandler == null )
                    this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

                return this.subObjectPropChangeHandler;
            }
        }

        #endregion // OnSubObjectPropChanged

        #endregion Methods

        #region Properties
		

        #region AcceptsFocus

        /// <summary>
        /// Returns or sets a value indicating if the control will receive the input focus.
        /// </summary>
        /// <remarks>
        /// <p class="body">DefaultableBoolean.True causes the control to obtain the focus whenever it is clicked on. DefaultableBoolean.False prevents the control from obtaining the focus. DefaultableBoolean.Default means that ExplorerStyle will result in focus and other styles will not obtain focus.</p>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.AcceptsFocusResolved"/>
        /// </remarks>
        [LocalizedDescription("LD_UltraExplorerBar_P_AcceptsFocus")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean AcceptsFocus
        {
            get
            {
                return this.acceptsFocus;
            }

            set
            {
                if ( value != this.acceptsFocus )
                {
                    this.acceptsFocus = value;

                    // AcceptsFocus changes the control's selectable style, which has to be
                    // re-applied.
                    VerifySelectableControlStyleSetting( );

                    this.ControlUIElement.DirtyChildElements();

                    this.NotifyPropChange( PropertyIds.AcceptsFocus );
                }
            }
        }

        /// <summary>
        /// Returns true if the AcceptsFocus is not the default
        /// </summary>
        protected bool ShouldSerializeAcceptsFocus()
        {
            return DefaultableBoolean.Default != this.acceptsFocus;
        }

        /// <summary>
        /// Resets the AcceptsFocus to the default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAcceptsFocus()
        {
            this.AcceptsFocus = DefaultableBoolean.Default;
        }
        #endregion AcceptsFocus

        #region AcceptsFocusResolved

        /// <summary>
        /// Gets the resolved value of the AcceptsFocus from either the control or the theme.
        /// </summary>
        /// <remarks>
        /// <p class="body">This returns either True or False.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.AcceptsFocus"/>
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public bool AcceptsFocusResolved
        {
            get
            {
                switch ( this.AcceptsFocus )
                { 
                    // Default resolves to true only in explorer bar style. An undefined enum value
                    // falls through to false.
                    case DefaultableBoolean.Default: return this.IsExplorerBarStyle;
                    case DefaultableBoolean.True:	 return true; 
                    case DefaultableBoolean.False:	 return false; 
                }

                return false;
            }
        }

        #endregion // AcceptsFocusResolved

        #region ActiveGroup

        /// <summary>
        /// The group that currently has the input focus.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property contains a reference to the group that currently has the input focus.</p>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ActiveItem"/>
        /// </remarks>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraExplorerBarGroup ActiveGroup
		{
			get
			{
                return this.activeGroup;
			}

			set
			{
                if ( value != this.activeGroup )
                {
                    // Only a group that belongs to this control and can be activated is accepted;
                    // null clears the active group.
                    if ( null != value && value.ExplorerBar != this )
                        throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_25" ) );

                    if ( null != value && ! value.IsActivateable )
                        throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_26" ) );

                    CancelableGroupEventArgs e = new CancelableGroupEventArgs( value, false );
                    this.FireEvent( UltraExplorerBarEventIds.ActiveGroupChanging, e );
                    if ( e.Cancel )
                        return;

                    // The editor's leave processing is suppressed while the active object changes;
                    // finally clears the flag even if a handler throws.
                    this.dontProcessOnLeaveEditor = true;

                    // Since there could be more than one listener for the ActiveGroupChanging event,
                    // we need to set the field to the new value immediately after the above call
                    // return. This is so other listeners calling into active group logic work with
                    // the new group.
                    UltraExplorerBarGroup oldActiveGroup = this.activeGroup;
                    UltraExplorerBarItem oldActiveItem = this.activeItem;

                    try
                    {
                        // Activating a group always clears the active item. The two are mutually
                        // exclusive.
                        this.activeGroup = value;
                        this.activeItem = null;
                        this.isQuickCustomizeButtonActive = false;

                        // We want to redisplay the group's header when 
                        // the header height is affected by the active 
                        // state.
                        bool verifyFull = false;
                        // If a header's height depends on the active state, both the new and the
                        // old header heights change. The visible group list is then rebuilt in
                        // full.
                        if ( null != this.activeGroup && this.activeGroup.DoesHeaderHeightChangeWithState( GroupHeaderState.Active ) )
                        {
                            // Dirty the cached header height.
							//
                            this.activeGroup.DirtyCachedHeaderHeight( );
                        
                            verifyFull = true;
                        }

                        if ( null != oldActiveGroup && oldActiveGroup.DoesHeaderHeightChangeWithState( GroupHeaderState.Active ) )
                        {
                            // Dirty the cached header height.
							//
                            oldActiveGroup.DirtyCachedHeaderHeight( );
                        
                            verifyFull = true;
                        }

                        if ( verifyFull )
                        {
                            if ( null != this.activeGroup || null != oldActiveGroup )
                            {
                                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                                this.VisibleGroupsManager.VerifyVisibleGroups();
                            }
                        }

                        this.ControlUIElement.DirtyChildElements( );

                        this.NotifyPropChange( PropertyIds.ActiveGroup );

                        this.FireEvent( UltraExplorerBarEventIds.ActiveGroupChanged, new GroupEventArgs( value ) );

                        // Edit mode on the old active object ends only after ActiveGroupChanged
                        // has fired.
                        if ( null != oldActiveItem && oldActiveItem.IsInEditMode )
                            this.ExitEditMode( oldActiveItem );
						else if ( null != oldActiveGroup && oldActiveGroup.IsInEditMode )
                            this.ExitEditMode( oldActiveGroup );

                        if ( null != this.ActiveGroup )
                            this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, this.GetAccessibleIndex( this.ActiveGroup ) );
                    }
                    finally
                    {
                        this.dontProcessOnLeaveEditor = false;
                    }
                }
			
			}
		}
        #endregion // ActiveGroup

        #region ActiveItem

        /// <summary>
        /// The item that currently has the input focus.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property contains a reference to the item that currently has the input focus.</p>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ActiveGroup"/>
        /// </remarks>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraExplorerBarItem ActiveItem
		{
			get
			{
				return this.activeItem;
			}
			set
			{
				if ( value != this.activeItem )
                {
                    // Make sure we are setting it to an item that belongs to this explorerbar.
                    //
                    if ( null != value && value.ExplorerBar != this )
                        throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_27" ) );

                    // An item in a collapsed explorer bar group cannot become active.
                    if ( this.IsExplorerBarStyle && null != value && null != value.Group && ! value.Group.Expanded )
                        throw new ArgumentException( Shared.SR.GetString( "LER_Exception_CannotActivateItemInCollapsedGroup" ) );

                    if ( null != value && ! value.IsActivateable )
                        throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_28" ) );

                    // fire before active item change event
                    CancelableItemEventArgs e = new CancelableItemEventArgs( value, false );
                    this.FireEvent( UltraExplorerBarEventIds.ActiveItemChanging, e );
                    if ( e.Cancel )
                        return;

                    this.dontProcessOnLeaveEditor = true;

                    // Since there could be more than one listener for the ActiveItemChanging event,
                    // we need to set the field to the new value immediately after the above call
                    // return. This is so other listeners calling into active item logic work with
                    // the new item.
                    UltraExplorerBarItem oldActiveItem = this.activeItem;
                    UltraExplorerBarGroup oldActiveGroup = this.activeGroup;

                    try
                    {
                        // Activating an item always clears the active group.
                        this.activeItem = value;
                        this.activeGroup = null;
                        this.isQuickCustomizeButtonActive = false;

                        this.ControlUIElement.DirtyChildElements( );

                        this.NotifyPropChange( PropertyIds.ActiveItem );

                        this.FireEvent( UltraExplorerBarEventIds.ActiveItemChanged, new ItemEventArgs( value ) );

                        if ( null != oldActiveItem && oldActiveItem.IsInEditMode )
                            this.ExitEditMode( oldActiveItem );
						else if ( null != oldActiveGroup && oldActiveGroup.IsInEditMode )
                            this.ExitEditMode( oldActiveGroup );

                        if ( null != this.ActiveItem )
                            this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, this.GetAccessibleIndex( this.ActiveItem ) );
                    }
                    finally
                    {
                        this.dontProcessOnLeaveEditor = false;
                    }
                }
			}
		}
		#endregion // ActiveItem

        #region AnimationEnabled

        /// <summary>
        /// Returns or sets a value indicating whether explorer bar groups expand or collapse with animation.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraExplorerBar_P_AnimationEnabled")]
        public bool AnimationEnabled
        {
            get
            {
                return this.animationEnabled;
            }

            set
            {
                if ( value != this.animationEnabled )
                {
                    this.animationEnabled = value;

                    this.NotifyPropChange( PropertyIds.AnimationEnabled );
                }
            }
        }

        /// <summary>
        /// Returns true if the AnimationEnabled is not the default
        /// </summary>
        protected bool ShouldSerializeAnimationEnabled()
        {
            // The default is true, so only false is serialized.
            return true != this.animationEnabled;
        }

        /// <summary>
        /// Resets the AnimationEnabled to the default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAnimationEnabled()
        {
            this.AnimationEnabled = true;
        }
        #endregion AnimationEnabled

        #region AnimationSpeed

        /// <summary>
        /// Returns or sets a value indicating the amount of time it takes for an explorer bar group to expand or collapse if AnimationEnabled is set to True.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraExplorerBar_P_AnimationSpeed")]
        public Infragistics.Win.UltraWinExplorerBar.AnimationSpeed AnimationSpeed
        {
            get
            {
                return this.animationSpeed;
            }

            set
            {
                if ( value != this.animationSpeed )
                {
                    // Values outside the AnimationSpeed enum are rejected.
                    if ( false == Enum.IsDefined( typeof( AnimationSpeed ), value ) )
                        throw new InvalidEnumArgumentException( Shared.SR.GetString( "LE_V2_Exception_29" ) );

                    this.animationSpeed = value;

                    this.NotifyPropChange( PropertyIds.AnimationSpeed );
                }
            }
        }

        /// <summary>
        /// Returns true if the AnimationSpeed is not the default
        /// </summary>
        protected internal bool ShouldSerializeAnimationSpeed()
        {
            return Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Medium != this.animationSpeed;
        }

        /// <summary>
        /// Resets the AnimationSpeed to the default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAnimationSpeed()
        {
            this.AnimationSpeed = Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Medium;
        }
        #endregion AnimationSpeed

        #region Appearance

        /// <summary>
        /// Used to customize the appearance settings of the explorer bar.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraExplorerBar_P_Appearance")]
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

                // The holder is linked to the control's Appearances collection on every get, so it
                // can resolve to a shared appearance.
                this.appearanceHolder.Collection = this.Appearances;

                return this.appearanceHolder.Appearance;
            }

            set
            {
                // When no appearance is held yet, a set always goes through, even with a value
                // equal to the current one.
                if ( !this.HasAppearance ||
                    value != this.appearanceHolder.Appearance )
                {
                    if ( null == this.appearanceHolder )
                    {
                        this.appearanceHolder = new Infragistics.Win.AppearanceHolder( );
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.appearanceHolder.Collection = this.Appearances;
                    this.appearanceHolder.Appearance = value;

                    this.NotifyPropChange( PropertyIds.Appearance );
                }
            }
        }

        /// <summary>
        /// Indicates whether the Appearance property is set to a non-default value.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public bool HasAppearance
        {
            get
            {
                return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if the Appearance should be serialized.
        /// </summary>
        protected bool ShouldSerializeAppearance()
        {
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the Appearance to its default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            // Reset raises the change notice only when an appearance was actually set.
            if ( HasAppearance )
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.Appearance );
            }
        }

        #endregion Appearance


		#endregion Properties
    }
}
