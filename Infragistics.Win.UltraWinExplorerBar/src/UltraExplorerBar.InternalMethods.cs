/*
 * Internal helpers of the explorer bar control. They cover several areas: the vertical scrollbar
 * and the clamping of the shared scroll position; designer and load/save layout dialogs; splitter
 * dragging that sets how many navigation pane headers are shown; reattaching or destroying
 * container controls that no group owns; resetting and serializing properties; visibility,
 * selection and check-state rules for groups and items; and wiring an embedded editor's edit-mode
 * and key events. The editing handlers share state through objectInEditMode and
 * lastEditorKeyDownKeyData. AfterEnterEditMode records the object being edited, the two exit
 * handlers read it, and AfterExitEditMode unhooks the editor and clears it, so an editor must be
 * hooked before each edit session.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBar Class

	/// <summary>
	/// The control that is the main object of this
	/// assembly.
	/// </summary>
	public partial class UltraExplorerBar : 
        UltraControlBase, 
        IUltraLicensedComponent, 
        IImageListProvider, 
        System.ComponentModel.ISupportInitialize, 
        ICodeDomSerializableEX ,
        ISelectionManager
    {
        #region Private Methods

		/// <summary>
		/// Does nothing unless NeedScrollBar is true. The scrollbar is created lazily on the first
		/// call, and its range is recomputed only while the resetScrollBarMetrics flag is set. Code
		/// that changes the content height must therefore call ResetScrollbarMetrics and then this
		/// method for the new range to take effect.
		/// </summary>
		internal void ConfigureScrollBar()
		{
			if ( this.NeedScrollBar )
			{
				if ( null == this.scrollBar )
				{
					// Created once and reused on later calls; the Scroll and ValueChanged handlers
					// below are attached only here, so they are never subscribed twice.
					this.scrollBar = new ScrollBarInfo( this, Orientation.Vertical, this.Appearances );
                    
					this.scrollBar.Scroll += new ScrollEventHandler(this.ScrollHandler);
					this.scrollBar.ValueChanged += new EventHandler( this.ScrollValueChangedHandler );

					this.scrollBar.SmallChange = 1;

					// Raising the flag here makes the range block below run in this same call, so
					// a freshly created scrollbar is initialized immediately.
					this.ResetScrollbarMetrics();	
					// Called after the scrollbar exists because SetScrollBarStyle does nothing
					// while scrollBar is null.
					this.SetScrollBarStyle();

					// A ScrollBarLook assigned to the control before the scrollbar existed is
					// handed to it now.
					if ( null != this.scrollBarLook )
						this.scrollBar.ScrollBarLook = this.scrollBarLook;
				}
				else
				{
					if ( ScrollbarStyle.Never == this.Scrollbars )
						this.scrollBar.Enabled = true;
				}
				if ( this.resetScrollBarMetrics )
				{
					// The viewport is the area inside the borders less the resolved margins; its
					// height is subtracted from the content height below.
					Rectangle rect = UltraExplorerBarUtility.RectMinusMargins( this.ControlUIElement.RectInsideBorders , this.MarginsResolved );

					//The height actually needs to be the full height of the explorerbar. 
					// When the control is first shown it's possible for the rectangle to
					// be empty so make sure it is not negative or it will cause an exception
					int scrollHeight = System.Math.Max( this.Height, 0 );

					// The maximum is the content height minus the viewport height, floored at 0.
					// For example, a ScrollHeight of 500 with a 300-pixel viewport gives 200,
					// while a ScrollHeight of 200 gives 0. The last argument is the control's full
					// Height floored at 0, not the viewport height.
					this.scrollBar.Initialize( 0, System.Math.Max( 0, this.VisibleGroupsManager.ScrollHeight - rect.Height ), SCROLLBAR_SMALL_CHANGE, scrollHeight );
					// Keeps the stored position inside the new range when the content shrank: a
					// position of 250 against a Maximum of 200 becomes 200 before it is pushed to
					// the scrollbar.
					this.scrollPosition = System.Math.Min( this.scrollPosition , scrollBar.Maximum );
					this.scrollBar.Value = this.scrollPosition;
					// Cleared so later calls skip the recomputation until ResetScrollbarMetrics
					// raises the flag again.
					this.resetScrollBarMetrics = false;
				}
			}
		}

		/// <summary>
		/// Shows the designer dialog modally, owned by the containing form, with
		/// isDisplayingDesignerDialog true for its whole lifetime. Any exception while creating or
		/// showing the dialog is caught and discarded, and the finally block clears the flag in
		/// every case.
		/// </summary>
		internal void DisplayDesignerDialog( DesignerDialogTab initialTab )
		{
			try
			{
				// disable moving of container controls while showing the UI
				//
				this.RemoveContainerControlsFromSelection();
                
				this.isDisplayingDesignerDialog = true;
                
				DesignerDialog dlg = new DesignerDialog( this, initialTab );
                
				dlg.ShowDialog( this.FindForm() );
			}
			catch ( Exception )
			{
			}
			finally
			{
				this.isDisplayingDesignerDialog = false;
			}
    
		}

		/// <summary>
		/// Ends editing on the active group if there is one, otherwise on the active item; only one
		/// of them is processed. The overloads return early when their object is not in edit mode.
		/// </summary>
		internal void ExitEditMode()
		{
			if ( null != this.ActiveGroup )
			{
				this.ExitEditMode( this.ActiveGroup );
				return;
			}
        
			if ( null != this.ActiveItem )
			{
				this.ExitEditMode( this.ActiveItem );
				return;
			}
		}

        /// <summary>
        /// Writes the backing field directly, so the logic in the SelectedGroup setter (used by
        /// ToggleGroupVisibility) is not run.
        /// </summary>
        internal void InternalSetSelectedGroup( UltraExplorerBarGroup group )
        {
            this.selectedGroup = group;
        }

        /// <summary>
        /// Opens the shared load/save dialog in Load mode, modally, with this control as owner;
        /// SaveLayout below does the same in Save mode.
        /// </summary>
        internal void LoadLayout()
		{
			LoadSaveDialog dlg = new LoadSaveDialog( this, LoadSaveDialogType.Load );
			dlg.ShowDialog( this );
		}

		/// <summary>
		/// Splitter drag state is only tracked in the Outlook navigation pane style; in every other
		/// style, begin, end and move calls are ignored.
		/// </summary>
		internal void OnDragSplitterBegin()
		{
			if (!this.IsOutlookNavigationPaneStyle)
				return;

			this.draggingSplitterBar = true;
		}

		internal void OnDragSplitterEnd()
		{
			if (!this.IsOutlookNavigationPaneStyle)
				return;

			this.draggingSplitterBar = false;
		}

		/// <summary>
		/// Translates a splitter drag into a new NavigationMaxGroupHeaders value. Nothing is
		/// recalculated until the pointer has moved beyond the splitter by at least one header's
		/// height. Then the headers that fit below the pointer are counted.
		/// </summary>
		internal void OnDragSplitterMove(Point clientMousePosition)
		{
			if (!this.IsOutlookNavigationPaneStyle)
				return;

			// With no visible groups there are no headers to count, and the header lookups below
			// would have nothing to index.
			if (this.VisibleGroups.Count == 0)
				return;

			// The pointer and the splitter rectangle are both converted to screen coordinates for
			// the threshold tests. The header count itself is computed from the client-space
			// position further down.
			Point screenPt = this.PointToScreen(clientMousePosition);

			NavigationSplitterBarUIElement splitterBarElem = this.NavigationSplitterBarUIElement;
			if (splitterBarElem != null)
			{
				Rectangle splitterBarScreenRect = this.RectangleToScreen(splitterBarElem.Rect);

				bool calculateMaxVisibleHeaders = false;
				bool headersOnBottom = false;

				Rectangle insideBorderMarginsRect = UltraExplorerBarUtility.RectMinusMargins( this.UIElement.RectInsideBorders, this.MarginsResolved );

				// Dragging upward can reveal one more header. The threshold is the height of the
				// next header not yet shown. For example, with the splitter top at 400 and a
				// 30-pixel header, recalculation starts once the pointer is above 370.
				if (screenPt.Y < splitterBarScreenRect.Top)
				{
					headersOnBottom = false;

					// Only when some visible group has no header shown yet; otherwise no header
					// can be added and nothing is recalculated.
					if (this.Metrics.NavigationPane.NavigationGroupHeaderCount < this.VisibleGroupsManager.VisibleGroups.Count)
					{
						UltraExplorerBarGroup firstGroup = (UltraExplorerBarGroup)this.VisibleGroupsManager.VisibleGroups[this.Metrics.NavigationPane.NavigationGroupHeaderCount];
						int height = this.Metrics.Header.GetHeight(firstGroup, insideBorderMarginsRect.Width);

						calculateMaxVisibleHeaders = screenPt.Y < (splitterBarScreenRect.Top - height);
					}
				}
				else if (screenPt.Y > splitterBarScreenRect.Bottom)
				{
					// Dragging downward can hide a header. The threshold is the height of the last
					// header currently shown, measured below the splitter's bottom edge.
					headersOnBottom = true;

					// The guard keeps the index NavigationGroupHeaderCount - 1 from becoming -1
					// when no headers are shown.
					if (this.Metrics.NavigationPane.NavigationGroupHeaderCount > 0)
					{
						UltraExplorerBarGroup lastGroup = (UltraExplorerBarGroup)this.VisibleGroupsManager.VisibleGroups[this.Metrics.NavigationPane.NavigationGroupHeaderCount - 1];
						int height = this.Metrics.Header.GetHeight(lastGroup, insideBorderMarginsRect.Width);

						calculateMaxVisibleHeaders = screenPt.Y > (splitterBarScreenRect.Bottom + height);
					}
				}

				if (calculateMaxVisibleHeaders)
				{
					int newNavigationMaxGroupHeaders = 0;

					// The starting Y never rises above the top margin plus
					// NavigationCurrentGroupAreaMinHeight plus the splitter height, so the current
					// group area keeps at least its minimum height however far up the pointer
					// goes.
					int currentY = System.Math.Max(insideBorderMarginsRect.Top + this.NavigationCurrentGroupAreaMinHeight + this.Metrics.NavigationPane.SplitterHeight, clientMousePosition.Y);
					// When dragging downward, the starting point is moved up by the first visible
					// group's header height before counting.
					if (headersOnBottom)
						currentY -= this.Metrics.Header.GetHeight(this.VisibleGroups[0], insideBorderMarginsRect.Width);
					
					// Counts headers in visible order while each one, plus the overflow button
					// area, still fits above the bottom. Example: bottom 500, overflow area 30,
					// 30-pixel headers, start 380. The count reaches 3 (checks reach 440, 470 and
					// 500), and the fourth check reaches 530 and stops the loop.
					for (int i = 0; i < this.VisibleGroups.Count; i++)
					{
						int height = this.Metrics.Header.GetHeight(this.VisibleGroups[i], insideBorderMarginsRect.Width);

						// In the ExplorerBar view style each header is counted one pixel taller.
						if (this.IsViewStyleExplorerBar)
							height++;

						if (currentY + height + this.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight > insideBorderMarginsRect.Bottom)
							break;

						newNavigationMaxGroupHeaders++;
						currentY += height;
					}

					// When every visible group's header fits, -1 is stored rather than the count.
					if (newNavigationMaxGroupHeaders == this.VisibleGroups.Count)
						this.NavigationMaxGroupHeaders = -1;
					else
						this.NavigationMaxGroupHeaders= newNavigationMaxGroupHeaders;


				}
			}
		}

        /// <summary>
        /// Reconciles container controls in Controls with the groups. A container is first matched
        /// to a group that already references it. Failing that, it is reattached to the group named
        /// by its LastGroupKey, then by its LastGroupIndex, when that group's
        /// ShouldSerializeContainer returns false. A container that still has no owner is removed
        /// and, if a designer host is present, destroyed.
        /// </summary>
        internal void ProcessOrphanedContainerControls()
        {
            // look for any containers that don't have an owner
            Array tempArray = Array.CreateInstance( typeof( object ), new int[]{ this.Controls.Count } , new int[]{ 0 } );
            this.Controls.CopyTo( tempArray, 0 );

            foreach( Control ctrl in tempArray )
            {
                UltraExplorerBarContainerControl ctrlContainer = ctrl as UltraExplorerBarContainerControl;

                if( ctrlContainer != null )
                {
                    bool ownerFound = false;

                    foreach( UltraExplorerBarGroup group in this.Groups )
                    {
                        if( group.ShouldSerializeContainer() && object.ReferenceEquals( group.Container, ctrlContainer ) )
                        {
                            ownerFound = true;
                            // A group that already references this container re-attaches it, and
                            // the search stops at the first such group.
                            group.AttachContainerControl();
                            break;
                        }
                    }

                    if( !ownerFound )
                    {
                        UltraExplorerBarGroup groupToReattachTo = null;

                        // The key takes precedence over the index. An empty key is skipped, and
                        // Exists is checked before the indexer is used.
                        if( ctrlContainer.LastGroupKey.Length > 0 && Groups.Exists( ctrlContainer.LastGroupKey ) && ! Groups[ ctrlContainer.LastGroupKey ].ShouldSerializeContainer() )
                            groupToReattachTo = Groups[ ctrlContainer.LastGroupKey ];

                        // The index is tried only if the key gave no group, and only when it falls
                        // within 0 to Groups.Count - 1.
                        if( groupToReattachTo == null && ctrlContainer.LastGroupIndex > -1 && ctrlContainer.LastGroupIndex < Groups.Count && ! Groups[ ctrlContainer.LastGroupIndex ].ShouldSerializeContainer() )
                            groupToReattachTo = Groups[ ctrlContainer.LastGroupIndex ];

                        if( groupToReattachTo != null )
                        {
                            // A group that receives a container is switched to the
                            // ControlContainer style when its resolved style differs.
                            if( groupToReattachTo.SettingsResolved.Style != GroupStyle.ControlContainer )
                                groupToReattachTo.Settings.Style = GroupStyle.ControlContainer;

                            groupToReattachTo.Container = ctrlContainer;
                            ownerFound = true;
                        }
                    }

                    if( !ownerFound )
                    {
                        // The unowned container is initialized with nulls before it is taken out
                        // of the control.
                        ctrlContainer.Initialize( null, null );

						// Keep track of pulling this container from our control.
						//
						System.ComponentModel.Design.IDesignerHost host = this.DesignerHost;

						// IgnoreContainerControlRemoval stays true while the container is removed
						// and destroyed, and the finally block resets it even if either step
						// throws.
						this.IgnoreContainerControlRemoval = true;

						try
						{
							this.Controls.Remove( ctrlContainer );

							// destroy the container - this will remove it from the designer's list
							// of components
							if ( host != null )
								host.DestroyComponent(ctrlContainer);
						}
						finally
						{
							this.IgnoreContainerControlRemoval = false;
						}
                    }
                }
            }
        }

        /// <summary>
        /// Restores the control's properties to their defaults one Reset method at a time, groups
        /// included. Image lists are reset only when resetImagelists is true, so a caller can keep
        /// the assigned image lists.
        /// </summary>
        internal void Reset( bool resetImagelists )
        {
            this.ResetAcceptsFocus();
            this.ResetAnimationEnabled();
	        this.ResetAnimationSpeed();
            this.ResetAppearance();
            this.ResetAppearances();
            this.ResetBorderStyle();
            this.ResetColumnCount();
            this.ResetColumnSpacing();
            this.ResetGroups();
	        this.ResetGroupSettings();
	        this.ResetGroupSpacing();
            
            if( resetImagelists == true )
            {
		        this.ResetImageListLarge();
		        this.ResetImageListSmall();
            }

	        this.ResetImageSizeLarge();
	        this.ResetImageSizeSmall();
	        this.ResetImageTransparentColor();
	        this.ResetItemSettings();
	        this.ResetMargins();
	        this.ResetScrollbars();
	        this.ResetShowDefaultContextMenu();
	        this.ResetStateButtonCheckStyle();
	        this.ResetStyle();
	        this.ResetText();
	        this.ResetUseLargeGroupHeaderImages();
	        this.ResetViewStyle();
			this.ResetNavigationOverflowButtonAreaAppearance();
			this.ResetNavigationSplitterAppearance();
			
			this.ResetNavigationMaxGroupHeaders();
			this.ResetNavigationAllowGroupReorder();
			this.ResetNavigationCurrentGroupAreaMinHeight();

		}

		/// <summary>
		/// Only raises the flag; the actual range recomputation happens on the next
		/// ConfigureScrollBar call.
		/// </summary>
		internal void ResetScrollbarMetrics()
		{
			this.resetScrollBarMetrics = true;
		}

		internal void SaveLayout()
		{
			LoadSaveDialog dlg = new LoadSaveDialog( this, LoadSaveDialogType.Save );
			dlg.ShowDialog( this );
		}

		/// <summary>
		/// Writes each property under its own name, and only when its ShouldSerialize method
		/// returns true, so properties at their defaults are left out. Whatever reads this data
		/// must therefore handle missing entries. The values come from the backing fields, not from
		/// resolved values, and derived controls can override the method to add entries.
		/// </summary>
		protected internal virtual void SerializationHelper( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAcceptsFocus() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AcceptsFocus", this.acceptsFocus );

			if ( this.ShouldSerializeAnimationEnabled() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AnimationEnabled", this.animationEnabled );

			if ( this.ShouldSerializeAnimationSpeed() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AnimationSpeed", this.animationSpeed );

			if ( this.ShouldSerializeAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAppearances() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearances", this.appearances );

			if ( this.ShouldSerializeBorderStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

			if ( this.ShouldSerializeColumnCount() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColumnCount", this.columnCount );

			if ( this.ShouldSerializeColumnSpacing() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColumnSpacing", this.columnSpacing );

			if ( this.ShouldSerializeGroups() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Groups", this.groups );

			if ( this.ShouldSerializeGroupSettings() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupSettings", this.groupSettings );

			if ( this.ShouldSerializeGroupSpacing() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupSpacing", this.groupSpacing );

			if ( this.ShouldSerializeImageSizeLarge() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImageSizeLarge", this.imageSizeLarge );

			if ( this.ShouldSerializeImageSizeSmall() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImageSizeSmall", this.imageSizeSmall );

			if ( this.ShouldSerializeImageTransparentColor() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );

			if ( this.ShouldSerializeItemSettings() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ItemSettings", this.itemSettings );

			if ( this.ShouldSerializeMargins() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Margins", this.margins );

			if ( this.ShouldSerializeNavigationAllowGroupReorder() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationAllowGroupReorder", this.navigationAllowGroupReorder );

			if ( this.ShouldSerializeNavigationMaxGroupHeaders() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationMaxGroupHeaders", this.navigationMaxGroupHeaders );

			if ( this.ShouldSerializeNavigationCurrentGroupAreaMinHeight() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationCurrentGroupAreaMinHeight", this.navigationCurrentGroupAreaMinHeight );

			if ( this.ShouldSerializeNavigationCurrentGroupAreaHeaderVisible() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationCurrentGroupAreaHeaderVisible", this.navigationCurrentGroupAreaHeaderVisible );
		
			if ( this.ShouldSerializeScrollBarLook() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ScrollBarLook", this.scrollBarLook );

			if ( this.ShouldSerializeScrollbars() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Scrollbars", this.scrollbars );

			if ( this.ShouldSerializeShowDefaultContextMenu() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowDefaultContextMenu", this.showDefaultContextMenu );

			if ( this.ShouldSerializeStateButtonCheckStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "StateButtonCheckStyle", this.stateButtonCheckStyle );

			if ( this.ShouldSerializeStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Style", this.style );

			if ( this.ShouldSerializeUseLargeGroupHeaderImages() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UseLargeGroupHeaderImages", this.useLargeGroupHeaderImages );

			if ( this.ShouldSerializeUseLargeNavigationOverflowButtonImages() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UseLargeNavigationOverflowButtonImages", this.useLargeNavigationOverflowButtonImages );
		
			if ( this.ShouldSerializeViewStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ViewStyle", this.viewStyle );

			if ( this.ShouldSerializeNavigationSplitterAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationSplitterAppearance", this.navigationSplitterAppearanceHolder );

			if ( this.ShouldSerializeNavigationOverflowButtonAreaAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationOverflowButtonAreaAppearance", this.navigationOverflowButtonAreaAppearanceHolder );
		}
		
		/// <summary>
		/// Does nothing before the scrollbar exists. In the Office2000 view style the themed
		/// element alpha uses the alpha level; every other view style uses Default.
		/// </summary>
		internal void SetScrollBarStyle()
		{
			if ( this.scrollBar != null )
			{
				if (this.IsViewStyleOffice2000)
				{
					this.scrollBar.ScrollBarLook.Appearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
				}
				else
				{
					this.scrollBar.ScrollBarLook.Appearance.ThemedElementAlpha = Alpha.Default;
				}
			}
		}

		/// <summary>
		/// Flips the group's Visible flag. In the listbar, toolbox and navigation pane styles it
		/// also keeps the selection on a visible group.
		/// </summary>
		internal void ToggleGroupVisibility( UltraExplorerBarGroup group )
		{
			group.Visible = !group.Visible;

			if( this.IsListbarStyle || this.IsToolboxStyle || this.IsOutlookNavigationPaneStyle )
			{				
				// Hiding the selected group moves the selection to the first visible group after
				// it, or else to the nearest visible group before it. With A, B and C where B is
				// selected and hidden, C is chosen if visible, otherwise A. If neither is visible
				// the selection is left unchanged.
				if( !group.Visible && group.Selected )
				{
					if( this.Groups.Count > group.Index +1 )
					{
						for( int i = group.Index + 1; i < this.Groups.Count ; i++ )
						{
							if( this.Groups[i].VisibleResolved )
							{
								this.SelectedGroup = this.Groups[i];
								return;
							}					                   
						}
					}

					if( group.Index > 0 )
					{
						for( int i = group.Index - 1; i > -1 ; i-- )
						{
							if( this.Groups[i].VisibleResolved )
							{
								this.SelectedGroup = this.Groups[i];
								return;
							}
						}
					}
				}
				else
				{
					// This branch is also reached when an unselected group is hidden; Visible is
					// then false and nothing happens. A group that becomes visible takes the
					// selection only when there is no selected group or the selected one is not
					// VisibleResolved.
					if( group.Visible )
					{
					    if (this.SelectedGroup == null || !this.SelectedGroup.VisibleResolved)
						    this.SelectedGroup = group;
					}
				}
			}
		}

		internal void VerifyScrollPosition()
		{
			// Clamps only the stored position and leaves the scrollbar's own value untouched.
			int validScrolPosition = VerifyScrollPosition( this.scrollPosition );
			if ( this.scrollPosition != validScrolPosition )
			{
				this.scrollPosition = validScrolPosition;
				//the scrolling will happen on the next draw.
			}    

		}

		/// <summary>
		/// A position of 0 is returned unchanged. Otherwise the position is pulled back so the
		/// viewport does not run past the content, then floored at 0. With ScrollHeight 500 and a
		/// 300-pixel viewport, 250 becomes 200; with ScrollHeight 200 the result of -100 becomes 0;
		/// a negative input such as -5 also ends at 0.
		/// </summary>
		internal int VerifyScrollPosition( int scrollPosition )
		{
			if ( scrollPosition == 0 )
				return scrollPosition ;
	
			int validScrolPosition = scrollPosition;

			Rectangle rect = UltraExplorerBarUtility.RectMinusMargins( this.ControlUIElement.RectInsideBorders , this.MarginsResolved );

			if (this.VisibleGroupsManager.ScrollHeight - validScrolPosition < rect.Height)
				validScrolPosition = this.VisibleGroupsManager.ScrollHeight - rect.Height ;
			
			if ( validScrolPosition < 0 )
				validScrolPosition = 0 ;

			return validScrolPosition;
		}

		/// <summary>
		/// Toggles the Check status of a specified item. 
		/// </summary>
		/// <remarks>
		/// Toggling will update the setter property, so the OnChange event will fire. This also
		/// ensures the CheckedItem collection is kept current without having to actually find
		/// all items in that collection and add (or remove) them each time the Checked setter 
		/// property is set.
		/// </remarks>
		/// <param name="item">The item to update.</param>
		/// <param name="newValue">The new value for Check state.</param>
		/// <param name="allowCancel">Whether to allow Cancel of CheckStateChanged event.</param>
		internal void CheckItem( UltraExplorerBarItem item , bool newValue , bool allowCancel )
		{
			// Items not attached to both a control and a group are ignored, and no event is fired
			// for them.
			if (item.ExplorerBar == null || item.Group == null)
				return;

			// if we are changing the value, notify listeners 
			//
			if ( allowCancel )
			{
				// The cancelable ItemCheckStateChanging event is raised only when allowCancel is
				// true; UncheckAllItems passes false, so those changes cannot be vetoed.
				CancelableItemEventArgs e = new CancelableItemEventArgs( item );
				this.FireEvent( UltraExplorerBarEventIds.ItemCheckStateChanging, e );

				// if the operation was cancelled, bail
				//
				if ( e.Cancel )
					return;
			}

			// The item's own state is set before any other item is unchecked and before any change
			// event fires.
			item.InternalSetChecked( newValue );

			// if the item value is now true and if the appropriate settings are in place, 
			// toggle off any other checked items.
			//
			UltraExplorerBarItem uncheckedItem = null;						
			// Only checking an item affects other items. ExclusiveWithinControl clears every other
			// checked item in the control. Any other resolved style clears the other checked items
			// in the item's own group.
			if ( newValue )
			{
				if ( this.StateButtonCheckStyleResolved == UltraWinExplorerBar.StateButtonCheckStyle.ExclusiveWithinControl )
				{
					// Walks the groups of the item's ExplorerBar rather than this.Groups.
					foreach ( UltraExplorerBarGroup group in item.ExplorerBar.Groups )
					{
						foreach ( UltraExplorerBarItem checkChangeItem in group.Items )
						{
							if ( checkChangeItem != item )
							{
								if ( checkChangeItem.Checked )
								{
									// If more than one other item was checked, this keeps the last
									// one found, and only that one receives the
									// ItemCheckStateChanged event and property notification below.
									uncheckedItem = checkChangeItem;
									checkChangeItem.InternalSetChecked( false );
								}
							}
						}
					}

				}
				else
				{
					foreach ( UltraExplorerBarItem checkChangeItem in item.Group.Items )
					{
						if ( checkChangeItem != item )
						{
							if ( checkChangeItem.Checked )
							{
								uncheckedItem = checkChangeItem;
								checkChangeItem.InternalSetChecked( false );
							}
						}
					}
				}
			}

			// notify that the item has changed Check state
			//
			ItemEventArgs ea = new ItemEventArgs( item );
			// The changed item's event and property notification fire first, then those for the
			// item that was unchecked as a side effect.
			this.FireEvent( UltraExplorerBarEventIds.ItemCheckStateChanged, ea );

			// notify listeners of the prop change
			//
			item.NotifyPropChange(PropertyIds.Checked);

			// notify that an item has changed Check state as a result of other
			// operations
			//
			if ( null != uncheckedItem )
			{
				ItemEventArgs ea2 = new ItemEventArgs( uncheckedItem );
				this.FireEvent( UltraExplorerBarEventIds.ItemCheckStateChanged, ea2 );
				uncheckedItem.NotifyPropChange(PropertyIds.Checked);
			}

		}

		/// <summary>
		/// Returns the checked item that should be unchecked.
		/// </summary>
		/// <param name="group">The group that is being checked.</param>
		internal UltraExplorerBarItem GetItemToUncheck( UltraExplorerBarGroup group )
		{
			// Returns the first checked item found: across all groups for ExclusiveWithinControl,
			// otherwise within the given group. It returns null when none is checked, and it can
			// return an item of the group being checked.
			if ( this.StateButtonCheckStyleResolved == UltraWinExplorerBar.StateButtonCheckStyle.ExclusiveWithinControl )
			{
				foreach ( UltraExplorerBarGroup allGroup in this.Groups )
				{
					foreach ( UltraExplorerBarItem item in allGroup.Items )
					{
						if (item.Checked)
							return item;
					}
				}
			}
			else
			{
				foreach ( UltraExplorerBarItem item in group.Items )
				{
					if (item.Checked)
						return item;
				}
			}

			return null;
		}

		/// <summary>
		/// Traverses all items in all groups and uncheckes them.
		/// </summary>
		internal void UncheckAllItems()
		{
			// Each uncheck goes through CheckItem with allowCancel false, so change events still
			// fire. Because newValue is false, no exclusivity pass runs.
			foreach (UltraExplorerBarGroup group in this.Groups)
			{
				foreach (UltraExplorerBarItem item in group.Items)
				{
					if ( item.Checked )
						this.CheckItem(item, false, false);
				}
			}
		}

		/// <summary>
		/// Resets group item scroll position so that all scroll bars will be reset.
		/// </summary>
		internal void ResetAllGroupItemScrollPositions()
		{
			// Setting every group's ItemScrollPosition to 0 returns all group item scrollbars to
			// the top.
			foreach ( UltraExplorerBarGroup group in this.Groups )
			{
				group.ItemScrollPosition = 0;
			}

		}

        internal void ResetAllGroupImagePaddingSmall()
        {
            // Applies ResetImagePaddingSmall to each group in Groups.
            foreach (UltraExplorerBarGroup group in this.Groups)
            {
                group.ResetImagePaddingSmall();
            }
        }
        #endregion //Private Methods

        #region Editing

        #region HookIntoEditorEvents
        /// <summary>
        /// Subscribes the control's seven edit-mode and key handlers to the editor; a null editor
        /// is ignored. Calling this twice without unhooking subscribes each handler twice.
        /// </summary>
        internal void HookIntoEditorEvents(EmbeddableEditorBase editor)
        {
            if (editor == null)
                return;

            editor.BeforeEnterEditMode += new CancelEventHandler(this.OnEditor_BeforeEnterEditMode);
            editor.AfterEnterEditMode += new System.EventHandler(OnEditor_AfterEnterEditMode);
            editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler(OnEditor_BeforeExitEditMode);
            editor.AfterExitEditMode += new System.EventHandler(OnEditor_AfterExitEditMode);
            editor.KeyDown += new KeyEventHandler(this.OnEditor_KeyDown);
            editor.KeyPress += new KeyPressEventHandler(this.OnEditor_KeyPress);
            editor.KeyUp += new KeyEventHandler(this.OnEditor_KeyUp);
        }
        #endregion //HookIntoEditorEvents

        #region UnHookFromEditorEvents
        /// <summary>
        /// Removes the same seven handlers. New delegate instances work here because delegate
        /// equality compares the target and the method.
        /// </summary>
        internal void UnHookFromEditorEvents(EmbeddableEditorBase editor)
        {
            if (editor == null)
                return;

            editor.BeforeEnterEditMode -= new CancelEventHandler(this.OnEditor_BeforeEnterEditMode);
            editor.AfterEnterEditMode -= new System.EventHandler(OnEditor_AfterEnterEditMode);
            editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler(OnEditor_BeforeExitEditMode);
            editor.AfterExitEditMode -= new System.EventHandler(OnEditor_AfterExitEditMode);
            editor.KeyDown -= new KeyEventHandler(this.OnEditor_KeyDown);
            editor.KeyPress -= new KeyPressEventHandler(this.OnEditor_KeyPress);
            editor.KeyUp -= new KeyEventHandler(this.OnEditor_KeyUp);
        }
        #endregion //UnHookFromEditorEvents

        #region OnEditor_KeyDown
        internal void OnEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Remembers the last key pressed in the editor, so that BeforeExitEditMode can
            // recognize an Escape and discard the edited text.
            this.lastEditorKeyDownKeyData = e.KeyData;
            // Forwarding to the base handler lets the control's own KeyDown subscribers see keys
            // typed in the editor; KeyPress and KeyUp below are forwarded the same way.
            base.OnKeyDown(e);

            if (e.Handled)
                return;
        }
        #endregion //OnEditor_KeyDown

        #region OnEditor_KeyPress
        internal void OnEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (e.Handled)
                return;
        }
        #endregion //OnEditor_KeyPress

        #region OnEditor_KeyUp
        internal void OnEditor_KeyUp(object sender, KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (e.Handled)
                return;
        }
        #endregion //OnEditor_KeyUp

        #region OnEditor_BeforeEnterEditMode
        /// <summary>
        /// Raises the cancelable entering event for the active group, or else for the active item.
        /// If a handler cancels it, the resolved editor is unhooked and the editor's own enter is
        /// cancelled.
        /// </summary>
        internal void OnEditor_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            if (this.ActiveGroup != null)
            {
                CancelableGroupEventArgs ce = new CancelableGroupEventArgs(this.ActiveGroup);
                this.FireEvent(UltraExplorerBarEventIds.GroupEnteringEditMode, ce);

                if (ce.Cancel)
                {
                    this.UnHookFromEditorEvents(this.ActiveGroup.SettingsResolved.Editor);
                    e.Cancel = true;
                    return;
                }
            }
            else if (this.ActiveItem != null)
            {
                CancelableItemEventArgs ce = new CancelableItemEventArgs(this.ActiveItem);
                this.FireEvent(UltraExplorerBarEventIds.ItemEnteringEditMode, ce);

                if (ce.Cancel)
                {
                    this.UnHookFromEditorEvents(this.ActiveItem.SettingsResolved.Editor);
                    e.Cancel = true;
                    return;
                }
            }
        }
        #endregion //OnEditor_BeforeEnterEditMode

        #region OnEditor_AfterEnterEditMode
        internal void OnEditor_AfterEnterEditMode(object sender, EventArgs e)
        {
            // Cleared at the start of each session so an Escape from an earlier session cannot
            // discard this session's text.
            this.lastEditorKeyDownKeyData = Keys.None;

            if (this.ActiveGroup != null)
            {
                GroupEventArgs ce = new GroupEventArgs(this.ActiveGroup);
                this.FireEvent(UltraExplorerBarEventIds.GroupEnteredEditMode, ce);

                // The recorded object is what both exit handlers act on, even if the active group
                // or item changes while editing.
                this.objectInEditMode = this.ActiveGroup;
            }
            else if (this.ActiveItem != null)
            {
                ItemEventArgs ce = new ItemEventArgs(this.ActiveItem);
                this.FireEvent(UltraExplorerBarEventIds.ItemEnteredEditMode, ce);

                this.objectInEditMode = this.ActiveItem;
            }
        }
        #endregion //OnEditor_AfterEnterEditMode

        #region OnEditor_BeforeExitEditMode
        /// <summary>
        /// Does nothing if no object was recorded on entering edit mode. Otherwise it raises the
        /// exiting event with the editor's current text.
        /// </summary>
        internal void OnEditor_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            if (this.objectInEditMode == null)
                return;

            UltraExplorerBarGroup group = this.objectInEditMode as UltraExplorerBarGroup;
            UltraExplorerBarItem item = this.objectInEditMode as UltraExplorerBarItem;

            if (group != null)
            {
                CancelableGroupExitingEditModeEventArgs ce = new CancelableGroupExitingEditModeEventArgs(group, false, group.SettingsResolved.Editor.CurrentEditText);
                this.FireEvent(UltraExplorerBarEventIds.GroupExitingEditMode, ce);

                // When not cancelled and the text differs, the edited text is applied unless the
                // last key was Escape. Child elements are dirtied in both cases. When cancelled,
                // the editor's exit is cancelled and the object is made active again.
                if (ce.Cancel == false)
                {
                    if (ce.Group.Text != ce.EditedText)
                    {
                        if (this.lastEditorKeyDownKeyData != Keys.Escape)
                            ce.Group.Text = ce.EditedText;

                        if (this.UIElement != null)
                            this.UIElement.DirtyChildElements(true);
                    }
                }
                else
                {
                    e.Cancel = true;
                    this.ActiveGroup = ce.Group;
                }
            }
            else if (item != null)
            {
                // Same flow as the group branch, applied to an item and its ItemExitingEditMode
                // event.
                CancelableItemExitingEditModeEventArgs ce = new CancelableItemExitingEditModeEventArgs(item, false, item.SettingsResolved.Editor.CurrentEditText);
                this.FireEvent(UltraExplorerBarEventIds.ItemExitingEditMode, ce);

                if (ce.Cancel == false)
                {
                    if (ce.Item.Text != ce.EditedText)
                    {
						if (this.lastEditorKeyDownKeyData != Keys.Escape)
							ce.Item.Text = ce.EditedText;

                        if (this.UIElement != null)
                            this.UIElement.DirtyChildElements(true);
                    }
                }
                else
                {
                    e.Cancel = true;
                    this.ActiveItem = ce.Item;
                }
            }
        }
        #endregion //OnEditor_BeforeExitEditMode

        #region OnEditor_AfterExitEditMode
        /// <summary>
        /// Ignores senders that are not embeddable editors. Otherwise it fires the exited event for
        /// the recorded object. The finally block always unhooks the editor and clears
        /// objectInEditMode, including on the early return when nothing was recorded.
        /// </summary>
        internal void OnEditor_AfterExitEditMode(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
            
            if (editor == null)
                return;

            UltraExplorerBarGroup group = this.objectInEditMode as UltraExplorerBarGroup;
            UltraExplorerBarItem item = this.objectInEditMode as UltraExplorerBarItem;

            try
            {
                if (group != null)
                {
                    GroupEventArgs ce = new GroupEventArgs(group);
                    this.FireEvent(UltraExplorerBarEventIds.GroupExitedEditMode, ce);
                }
                else if (item != null)
                {
                    ItemEventArgs ce = new ItemEventArgs(item);
                    this.FireEvent(UltraExplorerBarEventIds.ItemExitedEditMode, ce);
                }
                else
                    return;
            }
            finally
            {
                this.UnHookFromEditorEvents(editor);
                this.objectInEditMode = null;
            }
        }
        #endregion //OnEditor_AfterExitEditMode

        #region ExitEditMode

        /// <summary>
        /// dontProcessOnLeaveEditor stays true while the editor is told to exit, and the finally
        /// block clears it on every path, including the early return. After an exit, child elements
        /// are dirtied.
        /// </summary>
        internal void ExitEditMode(UltraExplorerBarItem item)
        {
            this.dontProcessOnLeaveEditor = true;

            try
            {
                if (item == null || item.IsInEditMode == false)
                    return;

                item.SettingsResolved.Editor.ExitEditMode(false, true);

                if (this.UIElement != null)
                    this.UIElement.DirtyChildElements(true);
            }
            finally
            {
                this.dontProcessOnLeaveEditor = false;
            }
        }

        /// <summary>
        /// Group counterpart of the item overload, with the same flag handling and early return
        /// when the group is not in edit mode.
        /// </summary>
        internal void ExitEditMode(UltraExplorerBarGroup group)
        {
            this.dontProcessOnLeaveEditor = true;

            try
            {
                if (group == null || group.IsInEditMode == false)
                    return;

                group.SettingsResolved.Editor.ExitEditMode(false, true);

                if (this.UIElement != null)
                    this.UIElement.DirtyChildElements(true);
            }
            finally
            {
                this.dontProcessOnLeaveEditor = false;
            }
        }

        #endregion //ExitEditMode

        #endregion //Editing
    }
	
	#endregion
}
