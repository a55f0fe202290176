/*
 * Animates a group expanding or collapsing in the explorer-bar style, and builds the context menus
 * and handlers for groups, items and the navigation pane. AnimateGroupExpansion flips the group's
 * expanded state through the pre-animation tasks. Around that flip it captures a bitmap of the
 * group's item area into an AnimationStage, shifts the following groups back to their old
 * positions and starts a timer. Each tick invalidates and updates the control, and
 * PerformNextAnimationStep, which takes paint arguments, moves the later groups by the height
 * change and fades the captured image. Requests that arrive while the timer runs are pushed onto a
 * queue. The menu properties create their IGContextMenu on first read, and the handlers act on
 * LastContextMenuGroup only while it is still in Groups.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.SupportDialogs.NavigationPaneOptionsDialog;
using Infragistics.Win.IGControls;

using EventIds = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarEventIds;
using PropertyIds = Infragistics.Win.UltraWinExplorerBar.PropertyIds;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public partial class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, ISelectionManager
	{
		#region AnimateGroupExpansion
		
		/// <summary>
		/// Toggles the group's expansion, animated where possible. For a collapse the item area is
		/// captured before the toggle, while it is still laid out at full height. For an expand it
		/// is captured after the toggle and a fresh layout pass. The pre-animation tasks flip the
		/// state and the post-animation tasks raise the events, so every path that returns early
		/// and does not queue still runs both, in that order.
		/// </summary>
		internal void AnimateGroupExpansion( UltraExplorerBarGroup group )
		{
			// do not use animation if not in explorerbar view
			if ( false == this.IsExplorerBarStyle )
				return;

			// cancel if there is no control for this explorerbar
			if ( null == this.UIElement )
				return;

			// if there are no items in the group, or
			// if there are no visible items and this is a control container group, or
			// if we're collapsing and there are no visible items in the group, or
			// if the number of columns is greater than one, there is no need for
			// animation
			if ( !this.AnimationEnabled ||
				( ( group.Items.Count == 0 && !group.IsControlContainer ) ||
				( group.Expanded && group.VisibleItems.Count == 0 && !group.IsControlContainer ) ) ||
				( ColumnCount > 1 ) )
			{
				// animation will not happen
				this.PerformExplorerBarPreAnimationTasks( group );
				// Skipped when animation is disabled, when more than one column is shown, for a
				// non-container group with no items, or when an expanded non-container group with
				// no visible items collapses. The state changes at once and GroupExpanded or
				// GroupCollapsed fires with no frames drawn.
				this.PerformExplorerBarPostAnimationTasks( group );
				return;
			}

			// The control element is needed below for VerifyChildElements and for drawing frames,
			// so without it the toggle happens without animation.
			if ( null == this.ControlUIElement )
			{
				// animation will not happen
				this.PerformExplorerBarPreAnimationTasks( group );
				this.PerformExplorerBarPostAnimationTasks( group );
				return;
			}

			// While the timer is running the group is not toggled here. It is pushed onto
			// animationQueuedExpandCollapseRequests instead of starting a second animation over
			// the first.
			if ( this.IsAnimationActive )
			{
				// queue the subsequent request
				this.animationQueuedExpandCollapseRequests.Push( group );
				return;
			}


			DrawUtility.BeginGraphicsCaching();

			try
			{
				// IsAnimationPending reads true only during this setup block. The finally clears
				// it even if a step throws, but the timer is started only when the block
				// completes.
				this.animationPending = true;

				// Expanded is read before the pre-animation tasks flip it, so a group that is
				// expanded now gets a collapse animation.
				if ( group.Expanded )
					this.animationType = AnimationTypes.ExplorerBarCollapse;
				else
					this.animationType = AnimationTypes.ExplorerBarExpand;

				// initialize animation variables
				this.animationGroup = group;
				// NeedScrollBar is read before the toggle. Below, the scrollbar style is pinned to
				// Always or Never to match that value, so the scrollbar does not appear or vanish
				// partway through and change the width of the frames. The old style and a flag are
				// kept so it can be put back.
				bool hadScrollbarAfterAnimation = this.NeedScrollBar;

				// draw the collapsed image if in not collapsed style
				if ( animationType == AnimationTypes.ExplorerBarCollapse )
				{
					// Collapse case: the rectangle and image come from the item area while it is
					// still present.
					this.SetAnimationRect( group );
					this.SetAnimationImage( group );
				}

				#region Perform PreAnimation Tasks

				this.PerformExplorerBarPreAnimationTasks( group );
				
				this.animationScrollbarsValueChanged = true;
				this.animationScrollbarsValueOriginal = this.scrollbars;

				this.scrollbars = hadScrollbarAfterAnimation ? ScrollbarStyle.Always : ScrollbarStyle.Never;

				// Marks group positions dirty and re-verifies the child elements so that the
				// layout reflects the new expanded state before the expand image is taken.
				this.VisibleGroupsManager.GroupPositionsDirty = true;
				this.ControlUIElement.VerifyChildElements();

				#endregion //Perform PreAnimation Tasks

				// draw the expanded image if in expanded style
				if ( this.animationType == AnimationTypes.ExplorerBarExpand )
				{
					// Expand case: the item area exists only after the layout pass above, so it is
					// captured here.
					this.SetAnimationRect( group );
					this.SetAnimationImage( group );
				}

				// set the container size (if necessary)
				if ( group.IsControlContainer )
					group.IgnoreContainerControlResize = true;

				// initialize the animation variables
				this.InitializeAnimationVariables();

				// move the groups that come after this group if in expanded <--> collapsed style
				if ( this.animationType == AnimationTypes.ExplorerBarCollapse )
				{
					// After a collapse the later groups are already laid out right under the
					// header. Moving them down by the area's height puts them back where they
					// were, so the first frame matches the expanded picture. For example, a
					// 120-pixel item area moves them down 120 and sets animationLastGroupHeight to
					// 120.
					for ( int i = group.Index + 1; i < this.Groups.Count; i++ )
					{
						if ( this.Groups[i].UIElement != null )
							this.Groups[i].UIElement.Offset( 0, this.animationRect.Height, true );
					}

					this.animationLastGroupHeight = this.animationRect.Height;
				}
				else
				{
					// After an expand the later groups are laid out below the full item area.
					// Moving them up by its height returns them to the collapsed positions, and
					// the recorded height starts at 0.
					for ( int i = group.Index + 1; i < this.Groups.Count; i++ )
					{
						if ( this.Groups[i].UIElement != null )
							this.Groups[i].UIElement.Offset( 0, -this.animationRect.Height, true );
					}

					this.animationLastGroupHeight = 0;
				}
			}
			finally
			{
				this.animationPending = false;						
			}

			#region Begin Animation Timer

			// Starts at the initial interval chosen in InitializeAnimationVariables. The timer is
			// created on first access if needed.
			this.AnimationTimer.Interval = this.animationIntervalInitial;
			this.AnimationTimer.Enabled = true;

			#endregion //Begin Animation Timer
		}

		/// <summary>
		/// Stops the timer and unhooks its Tick handler before disposing it. It then disposes the
		/// three animation bitmaps and drops both stages. Because the field is set to null,
		/// IsAnimationActive reads false afterwards, and the AnimationTimer property builds a fresh
		/// timer for the next animation.
		/// </summary>
		private void AnimationCleanup()
		{
			if ( null != this.animationTimer )
			{
				this.animationTimer.Enabled = false;
				this.animationTimer.Tick -= new EventHandler( this.AnimationTimerTick );
				this.animationTimer.Dispose();
				this.animationTimer = null;
			}

			if ( null != this.animationImageBefore )
			{
				this.animationImageBefore.Dispose();
				this.animationImageBefore = null;
			}

			if ( null != this.animationImageAfter )
			{
				this.animationImageAfter.Dispose();
				this.animationImageAfter = null;
			}

			if ( null != this.animationImage )
			{
				this.animationImage.Dispose();
				this.animationImage = null;
			}

			this.animationStageBefore = null;
			this.animationStageAfter = null;
		}
		#endregion //AnimateGroupExpansion

		#region AnimationGroup
		/// <summary>
		/// Group set by AnimateGroupExpansion; PerformNextAnimationStep uses its Index to find the
		/// groups below it.
		/// </summary>
		internal UltraExplorerBarGroup AnimationGroup
		{
			get
			{
				return this.animationGroup;
			}
		}
		#endregion //AnimationGroup	
	
		#region AnimationTimer
		/// <summary>
		/// Created on first read, disabled, with AnimationTimerTick attached, so that nothing fires
		/// until AnimateGroupExpansion enables it.
		/// </summary>
		private Timer AnimationTimer
		{
			get
			{
				// the timer is created on demand to keep startup fast
				if ( null == this.animationTimer )
				{
					this.animationTimer = Utilities.CreateTimer();
					this.animationTimer.Enabled = false;
					this.animationTimer.Tick += new EventHandler( this.AnimationTimerTick );
				}

				return this.animationTimer;
			}
		}

		/// <summary>
		/// Each tick sets isAnimationTickPaint and forces a synchronous repaint with Update. For a
		/// control-container group it also moves and resizes the hosted container. The container is
		/// placed at the animation rectangle offset by the outer and inner left and top margins.
		/// Its height is the current animated group height minus all four vertical margins: for
		/// example, 80 minus 2, 3, 2 and 3 gives 70. Its width is left unchanged.
		/// </summary>
		private void AnimationTimerTick( object source, EventArgs e )
		{
			// only do this during an animation
			if ( !this.AnimationTimer.Enabled )
				return;

			this.isAnimationTickPaint = true;

			// set the animated container's size and location
			if ( null != this.animationGroup && this.animationGroup.IsControlContainer && this.animationGroup.Container != null )
			{
				if ( this.animationGroup.Container.Location != this.animationRect.Location )
				{
					base.Invalidate();

					this.animationGroup.Container.Location = new Point( this.animationRect.Location.X + this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Left + this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Left, this.animationRect.Location.Y + this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Top + this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Top );
				}

				base.Invalidate();

				this.animationGroup.Container.Size = new Size( this.animationGroup.Container.Size.Width,
													  this.AnimatedExplorerBarStyleGroupHeight - ( this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Top + this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Top + this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Bottom + this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Bottom ) );
				this.Update();
			}
			else
			{
				this.Invalidate();
				this.Update();
			}
		}
		#endregion AnimationTimer

		#region AnimationType
		/// <summary>
		/// Which of the AnimationTypes is running or was last set; IsAnimationActive also needs the
		/// timer running.
		/// </summary>
		internal UltraExplorerBar.AnimationTypes AnimationType
		{
			get
			{
				return this.animationType;
			}
		}
		#endregion //AnimationType

		#region GetControlAsBitmap
		/// <summary>
		/// Draws the control element over the control's full size into the given graphics.
		/// </summary>
		internal void GetControlAsBitmap( Graphics g )
		{
			GetControlAsBitmap( g, Size.Empty );
		}

		/// <summary>
		/// With an empty size the control's own Size is used. Otherwise the given size is passed as
		/// both the drawing rectangle and the extra size argument. Each child control deriving from
		/// UltraControlBase is then drawn into a temporary bitmap of its own size and copied
		/// unscaled at its location, so those children appear in the captured image too.
		/// </summary>
		internal void GetControlAsBitmap( Graphics g, Size controlElementSize )
		{
			if ( controlElementSize == Size.Empty )
				this.ControlUIElement.Draw( g, new Rectangle( new Point( 0, 0 ), this.Size ), false, base.AlphaBlendMode );
			else
				this.ControlUIElement.Draw( g, new Rectangle( new Point( 0, 0 ), controlElementSize ), false, base.AlphaBlendMode, controlElementSize );


			// add scrollbars to bitmap
			foreach ( Control control in this.Controls )
			{
				if ( control is UltraControlBase )
				{
					// The bitmap and its Graphics are created and disposed on each pass of the
					// loop.
					Bitmap controlBitmap = new Bitmap( control.Size.Width, control.Size.Height );
					Graphics controlBitmapGraphics = Graphics.FromImage( controlBitmap );

					( ( IUltraControlElement )control ).MainUIElement.Draw( controlBitmapGraphics, new Rectangle( 0, 0, control.Size.Width, control.Size.Height ), false, AlphaBlendMode.Optimized );

					g.DrawImageUnscaled( controlBitmap, control.Location.X, control.Location.Y, control.Size.Width, control.Size.Height );
					controlBitmap.Dispose();
					controlBitmapGraphics.Dispose();
				}
			}
		}
		#endregion //GetControlAsBitmap

		#region InitializeAnimationVariables
		/// <summary>
		/// Resets the step counter to 1 and picks the intervals and step counts for the current
		/// speed and style. animationStepsTotal is the divisor for the slide heights and the fade
		/// alpha in PerformNextAnimationStep. In explorer-bar style, larger groups get more steps.
		/// For example, Slow with a non-container group of two item rows gives 7 initial and 11
		/// total steps.
		/// </summary>
		private void InitializeAnimationVariables()
		{
			// intialize the current step to the initial step
			this.animationStepCurrent = 1;

			if ( this.IsExplorerBarStyle )
			{
				switch ( this.AnimationSpeed )
				{
					case Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Slow:

						// In explorer-bar style every speed uses intervals of 15 and 5. The speeds
						// differ only in step counts, which are chosen from the container height
						// or the number of item rows.
						this.animationIntervalInitial = 15;
						this.animationIntervalFinal = 5;

						// small container & min item count <-- container: 5(6), smallest(max) <-- largest
						if ( this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15 ||
							!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 1 )
						{
							// Because && binds tighter than ||, the test means a container shorter
							// than 15, or a non-container with exactly one row of items.
							this.animationStepsInitial = 5;
							this.animationStepsTotal = 6;
						}

						// medium container & min item count <-- container: 7(11), smallest(max) <-- largest
						else if ( ( this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 30 ) ||
							( !this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 2 ) )
						{
							// Reached by a container shorter than 30 or a non-container with
							// exactly two rows.
							this.animationStepsInitial = 7;
							this.animationStepsTotal = 11;
						}
						else if ( this.animationGroup.IsControlContainer )
						{
							// A container of height 30 or more; non-containers with any other row
							// count, zero included, take the 9 and 16 branch below.
							this.animationStepsInitial = 5;
							this.animationStepsTotal = 10;
						}
						else
						{
							this.animationStepsInitial = 9;
							this.animationStepsTotal = 16;
						}


						break;
					case Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Medium:

						this.animationIntervalInitial = 15;
						this.animationIntervalFinal = 5;

						// small container & min item count <-- container: 3(5), smallest(max) <-- largest
						if ( this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15 ||
							!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 1 )
						{
							this.animationStepsInitial = 3;
							this.animationStepsTotal = 5;
						}

						// medium container & min item count <-- container: 4(8), smallest(max) <-- largest
						else if ( ( this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15 ) ||
							( !this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 2 ) )
						{
							// A container reaching this test is at least 15 tall and fails it, so
							// it takes the next branch, which uses the same 4 and 8 counts.
							this.animationStepsInitial = 4;
							this.animationStepsTotal = 8;
						}
						else if ( this.animationGroup.IsControlContainer )
						{
							// Containers of 15 or more; non-containers with any other row count
							// get 5 and 12.
							this.animationStepsInitial = 4;
							this.animationStepsTotal = 8;
						}
						else
						{
							this.animationStepsInitial = 5;
							this.animationStepsTotal = 12;
						}

						break;
					case Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Fast:

						this.animationIntervalInitial = 15;
						this.animationIntervalFinal = 5;

						// small container & min item count <-- container: 1(2), smallest(max) <-- largest
						if ( this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15 ||
							!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 1 )
						{
							// Fast uses one initial step and two in total for the smallest groups.
							this.animationStepsInitial = 1;
							this.animationStepsTotal = 2;
						}

						// medium container & min item count <-- container: 2(4), smallest(max) <-- largest
						else if ( ( this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15 ) ||
							( !this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 2 ) )
						{
							this.animationStepsInitial = 2;
							this.animationStepsTotal = 4;
						}
						else if ( this.animationGroup.IsControlContainer )
						{
							// Larger containers use 1 and 4, and non-containers with any other row
							// count use 3 and 8.
							this.animationStepsInitial = 1;
							this.animationStepsTotal = 4;
						}
						else
						{
							this.animationStepsInitial = 3;
							this.animationStepsTotal = 8;
						}

						break;
				}
			}
			else
			{
				// Outside explorer-bar style the group's size is ignored: every speed uses
				// intervals of 40 and 10 and differs only in step counts.
				switch ( this.AnimationSpeed )
				{
					case Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Slow:

						this.animationIntervalInitial = 40;
						this.animationIntervalFinal = 10;
						this.animationStepsInitial = 10;
						this.animationStepsTotal = 25;

						break;
					case Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Medium:

						this.animationIntervalInitial = 40;
						this.animationIntervalFinal = 10;
						this.animationStepsInitial = 6;
						this.animationStepsTotal = 16;

						break;
					case Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Fast:

						this.animationIntervalInitial = 40;
						this.animationIntervalFinal = 10;
						this.animationStepsInitial = 4;
						this.animationStepsTotal = 10;

						break;
				}
			}
		}
		#endregion //InitializeAnimationVariables

		#region IsAnimationActive
		/// <summary>
		/// True only while an animation type is set and the timer exists and is enabled. Disabling
		/// or disposing the timer ends the animation without resetting animationType.
		/// </summary>
		internal bool IsAnimationActive
		{
			get
			{
				return this.animationType != AnimationTypes.None &&
					   this.animationTimer != null &&
					   this.animationTimer.Enabled == true;
			}
		}
		#endregion //IsAnimationActive

		#region IsAnimationPending
		/// <summary>
		/// Raised and cleared inside AnimateGroupExpansion's setup block.
		/// </summary>
		internal bool IsAnimationPending
		{
			get
			{
				return this.animationPending;
			}
		}
		#endregion //IsAnimationPending

		#region PerformExplorerBarPostAnimationTasks
		/// <summary>
		/// Runs after the state flip to notify the Expanded change, rebuild the visible groups and
		/// fire GroupExpanded or GroupCollapsed according to the new state. It then compares
		/// NeedScrollBar with the value recorded by the pre-animation tasks. Only if scrollbar need
		/// has changed, for example from True to not needed, does it rebuild the visible groups
		/// again and dirty the child elements.
		/// </summary>
		private void PerformExplorerBarPostAnimationTasks( UltraExplorerBarGroup group )
		{
			// collapsed property changed notification and events
			group.InternalNotifyPropChange( PropertyIds.Expanded );
			this.VisibleGroupsManager.VisibleGroupsDirty = true;
			this.VisibleGroupsManager.VerifyVisibleGroups( );
			if ( group.Expanded )
				this.FireEvent( EventIds.GroupExpanded, new GroupEventArgs( group ) );
			else
				this.FireEvent( EventIds.GroupCollapsed, new GroupEventArgs( group ) );

			// do not dirty scrollbars unless necessary
			if ( ( this.NeedScrollBar && this.hadScrollbarBeforeAnimation == DefaultableBoolean.False ) ||
				( !this.NeedScrollBar && this.hadScrollbarBeforeAnimation == DefaultableBoolean.True ) )
			{
				if ( null != this.UIElement )
				{
					this.VisibleGroupsManager.VisibleGroupsDirty = true;
					this.VisibleGroupsManager.VerifyVisibleGroups( );

					// need to redirty the group position				
					this.UIElement.DirtyChildElements( false );
				}
			}
		}
		#endregion //PerformExplorerBarPostAnimationTasks

		#region PerformExplorerBarPreAnimationTasks
		/// <summary>
		/// Must run before PerformExplorerBarPostAnimationTasks, which reads the value recorded
		/// here. It flips the expansion, dirties the group's visible items, resets the scrollbar
		/// metrics and dirties the control's child elements so the next layout uses the new state.
		/// </summary>
		private void PerformExplorerBarPreAnimationTasks( UltraExplorerBarGroup group )
		{
			// befoe changing the expansion state of the group the group will call
			// the explorerbar's NeedScrollbar property which caches the value
			// which has just been changed, do not allow this caching and retain
			// the previous value so we can perform the animation correctly
			this.hadScrollbarBeforeAnimation = this.NeedScrollBar ? DefaultableBoolean.True : DefaultableBoolean.False;
			group.InternalSetExpanded( !group.Expanded );

			// use the notification system to dirty up the caches
			group.VisibleItemsManager.VisibleItemsDirty = true;

			this.ResetScrollbarMetrics();

			this.ControlUIElement.DirtyChildElements();
		}
		#endregion //PerformExplorerBarPreAnimationTasks

		#region PerformListbarPostAnimationTasks
		/// <summary>
		/// Raises the property notification and SelectedGroupChanged for whatever SelectedGroup
		/// holds after the switch.
		/// </summary>
		private void PerformListbarPostAnimationTasks()
		{
			// selected group property changed notification and event
			this.SelectedGroup.InternalNotifyPropChange( PropertyIds.SelectedGroup );
			this.FireEvent( EventIds.SelectedGroupChanged, new GroupEventArgs( this.SelectedGroup ) );
		}
		#endregion //PerformListbarPostAnimationTasks

		#region PerformListbarPreAnimationTasks
		/// <summary>
		/// Assigns the field directly and marks the new group's items and the visible groups dirty,
		/// then dirties the child elements so the next layout is built for the new selection.
		/// </summary>
		private void PerformListbarPreAnimationTasks( UltraExplorerBarGroup newSelectedGroup )
		{
			// set the selected group to the new one
			this.selectedGroup = newSelectedGroup;
			newSelectedGroup.VisibleItemsManager.VisibleItemsDirty = true;

			if ( this.selectedGroup != null )
				this.selectedGroup.VisibleItemsManager.VisibleItemsDirty = true;

			// cache needs to be cleared
			this.VisibleGroupsManager.VisibleGroupsDirty = true;

			this.ControlUIElement.DirtyChildElements();
		}
		#endregion //PerformListbarPreAnimationTasks

		#region PerformNextAnimationStep
		/// <summary>
		/// Draws one frame for the running animation type by setting up the before and after stages
		/// and then drawing the control element into the paint graphics. The last argument to Draw
		/// is true when the control is not double-buffered. Each case returns without drawing if
		/// its captured image is null.
		/// </summary>
		private void PerformNextAnimationStep( PaintEventArgs pe )
		{
			switch ( this.animationType )
			{
				case AnimationTypes.ListbarSlideDown:
				{
					// cancel if the bitmap is null
					if ( null == this.animationImageAfter )
						return;

					// calculate the height to show of the new image
					int afterHeight = 0;
					// The height grows by a whole-number delta per step, and the last step snaps
					// to the full height. For example, with height 200 and 16 steps the delta is
					// 12, step 5 gives 60, and step 16 gives 200 rather than 192.
					if ( this.animationStepCurrent == this.animationStepsTotal )
						afterHeight = this.animationRect.Height;
					else
					{
						int delta = this.animationRect.Height / this.animationStepsTotal;
						afterHeight = this.animationStepCurrent * delta;
					}

					// draw before image
					// since the UltraControlElement is the signal that this control has gone through
					// an InitializeLayout Pass, we must draw the UltraControlElement.
					this.AnimationStageBefore.Initialize( 255, new Rectangle( this.DisplayRectangle.Location, this.DisplayRectangle.Size ), this.DisplayRectangle );

					// draw after image
					Rectangle drawArea = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, this.animationRect.Height - afterHeight ) );
					// The after stage draws over the top part of the area that shrinks as
					// afterHeight grows, and the band below it is excluded.
					Rectangle excludeArea = new Rectangle( new Point( this.animationRect.Left, this.animationRect.Top + afterHeight ),
															new Size( this.animationRect.Width, this.animationRect.Height - afterHeight ) );
					this.AnimationStageAfter.Initialize( 255,
														 drawArea,
														 excludeArea );

					// draw control
					this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.DoubleBuffer ), base.AlphaBlendMode );

					break;
				}
				case AnimationTypes.ListbarSlideUp:
				{
					// cancel if the bitmap is null
					if ( null == this.animationImageAfter )
						return;

					// calculate the height to show of the new image
					int afterHeight = 0;
					// Starts from animationSlideUpOffset and spreads the rest over the steps. For
					// example, with height 200, offset 40 and 16 steps the delta is 10, so step 3
					// gives 40 + 30 = 70. Here the excluded band is the bottom afterHeight pixels.
					if ( this.animationStepCurrent == this.animationStepsTotal )
						afterHeight = this.animationRect.Height;
					else
					{
						afterHeight += this.animationSlideUpOffset;
						int delta = (this.animationRect.Height - this.animationSlideUpOffset) / this.animationStepsTotal;
						afterHeight += this.animationStepCurrent * delta;
					}

					// draw before image
					this.AnimationStageBefore.Initialize( 255, 
														  new Rectangle( this.DisplayRectangle.Location, this.DisplayRectangle.Size ),
														  this.DisplayRectangle );
					
					// draw after image
					Rectangle drawArea = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, afterHeight ) );
					Rectangle excludeArea = new Rectangle( this.animationRect.Left, this.animationRect.Bottom - afterHeight,
														   this.animationRect.Width, afterHeight );
					this.AnimationStageAfter.Initialize( 255,
														 drawArea,
														 excludeArea );

					// draw control
					this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.DoubleBuffer ), base.AlphaBlendMode );

					break;
				}			
				case AnimationTypes.ExplorerBarCollapse:
					{
						// skip this paint if requested
						if ( animationIgnoreNextPaint )
						{
							this.animationIgnoreNextPaint = false;
							return;
						}
					
						// cancel if the bitmap is null
						if ( null == this.animationImage )
							return;

						// calculate the height to show of the new image
						int offset = this.AnimatedExplorerBarStyleGroupHeight;

						// Shows the bottom offset rows of the captured image in a band of that
						// height at the top of the animation rectangle, so the content appears to
						// slide up into the header as the height shrinks.
						Rectangle drawArea = new Rectangle( new Point( 0, this.animationRect.Height - offset ), 
															new Size( this.animationRect.Width, offset ) );
						Rectangle excludeArea = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, offset ) );

						// move the groups that come after this group
						int jumpAmount = this.animationLastGroupHeight - offset;
						this.animationLastGroupHeight = offset;
						for ( int i = this.AnimationGroup.Index + 1; i < this.Groups.Count; i++ )
						{
							if ( this.Groups[i].UIElement != null )
							{
								this.Groups[i].UIElement.Offset( 0, -jumpAmount, true );

								// If the group is a control container then we need to reposition
								// the control container as well
								if ( this.Groups[i].IsControlContainer && this.Groups[i].Container != null &&
									this.Groups[i].Expanded )
								{
									// Expanded container groups host a separate control that
									// Offset does not move, so its Location is shifted by the same
									// amount.
									Point pt = this.Groups[i].Container.Location;
									
									this.Groups[i].Container.Location = new Point( pt.X, pt.Y - jumpAmount );
								}
							}
						}
						
						// Fades out with whole-number math. With 8 steps, 255 / 8 is 31, so step 1
						// gives 255 and step 8 gives 255 - 217 = 38.
						short alpha = (short)(255 - ((255 / this.animationStepsTotal) * (this.animationStepCurrent - 1)));
						this.AnimationStageAfter.Initialize( alpha,
															 drawArea,
															 excludeArea );

						// draw control
						this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.DoubleBuffer ), base.AlphaBlendMode );

						break;
					}
				case AnimationTypes.ExplorerBarExpand:
					{
						// skip this paint if requested
						if ( animationIgnoreNextPaint )
						{
							this.animationIgnoreNextPaint = false;
							return;
						}

						// cancel if the bitmap is null
						if ( null == this.animationImage )
							return;

						// calculate the height to show of the new image
						int offset = this.AnimatedExplorerBarStyleGroupHeight;

						Rectangle drawArea = new Rectangle( new Point( 0, this.animationRect.Height - offset ), 
															new Size( this.animationRect.Width, offset ) );
						Rectangle excludeArea = new Rectangle( this.animationRect.Location, new Size( this.animationRect.Width, offset ) );

						// move the groups that come after this group
						int jumpAmount = offset - this.animationLastGroupHeight;
						this.animationLastGroupHeight = offset;
						for ( int i = this.AnimationGroup.Index + 1; i < this.Groups.Count; i++ )
						{
							if ( this.Groups[i].UIElement != null )
							{
								this.Groups[i].UIElement.Offset( 0, jumpAmount, true );

								// If the group is a control container then we need to reposition
								// the control container as well
								if ( this.Groups[i].IsControlContainer && this.Groups[i].Container != null &&
									this.Groups[i].Expanded )
								{
									Point pt = this.Groups[i].Container.Location;
									
									this.Groups[i].Container.Location = new Point( pt.X, pt.Y + jumpAmount );
								}
							}
						}
						
						// Fades in. With 8 steps, step 1 gives 31 and step 8 gives 248, because
						// 255 / 8 truncates to 31.
						short alpha = (short) ((255 / this.animationStepsTotal) * this.animationStepCurrent);
						this.AnimationStageAfter.Initialize( alpha,
															 drawArea,
															 excludeArea );

						// draw control
						this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.DoubleBuffer ), base.AlphaBlendMode );

						break;
					}
			}
		}
		#endregion //PerformNextAnimationStep

		#region SetAnimationImage
		/// <summary>
		/// Renders the group's ItemAreaOuterUIElement into a bitmap of its exact size and wraps it
		/// in a new after stage. An item area with zero or negative width or height creates
		/// nothing. When no item area is found nothing is created either, and the explorer-bar
		/// frames then return early on a null image.
		/// </summary>
		private void SetAnimationImage( UltraExplorerBarGroup group )
		{
			// get the item area
			ItemAreaOuterUIElement itemArea = UltraExplorerBarUtility.GetGroupUIElement(group).GetDescendant(typeof(ItemAreaOuterUIElement)) as ItemAreaOuterUIElement;
			if ( null != itemArea )
			{
				if ( itemArea.Rect.Width <= 0 )
					return;
				
				if ( itemArea.Rect.Height <= 0 )
					return;
				
				Graphics imageGraphics = null;
				
				this.animationImage = new Bitmap( itemArea.Rect.Size.Width,
					itemArea.Rect.Size.Height );
				
				imageGraphics = Graphics.FromImage( this.animationImage );
				// Shifting by the element's negative left and top places the item area at the
				// bitmap's origin, and the rendering origin is shifted the same way so brush
				// patterns line up.
				imageGraphics.TranslateTransform( - itemArea.Rect.Left, - itemArea.Rect.Top );
				imageGraphics.RenderingOrigin = new Point( - itemArea.Rect.Left, - itemArea.Rect.Top );

				itemArea.Draw( imageGraphics, new Rectangle( itemArea.Rect.Location, itemArea.Rect.Size ), false, base.AlphaBlendMode );
				
				imageGraphics.Dispose();

				this.animationStageAfter = new AnimationStage( this.animationImage );
			}
		}
		#endregion //SetAnimationImage

		#region SetVisibleStatusOfContainedControls
		private void SetVisibleStatusOfContainedControls( bool visible )
		{
			foreach ( Control childControl in this.Controls )
			{
				if ( childControl is UltraControlBase )
					childControl.Visible = true;
			}
		}
		#endregion //SetVisibleStatusOfContainedControls

		#region CanShowMoreNavigationButtons
		/// <summary>
		/// True when at least one group is visible and NavigationMaxGroupHeaders is not -1.
		/// </summary>
		internal bool CanShowMoreNavigationButtons
		{
			get
			{
				return this.VisibleGroups.Count > 0 &&
					   ( -1 != this.NavigationMaxGroupHeaders );
			}
		}
		#endregion CanShowMoreNavigationButtons

		#region CanShowFewerNavigationButtons
		/// <summary>
		/// True when at least one group is visible and the navigation pane metrics show at least
		/// one group header.
		/// </summary>
		internal bool CanShowFewerNavigationButtons
		{
			get
			{
				return this.VisibleGroups.Count > 0 &&
					   this.Metrics.NavigationPane.NavigationGroupHeaderCount > 0;
			}
		}
		#endregion CanShowFewerNavigationButtons

		#region GroupHeaderContextMenu
		/// <summary>
		/// Built on first read and filled once with the standard group items. Later reads return
		/// the same instance.
		/// </summary>
		internal IGContextMenu GroupHeaderContextMenu
		{
			get
			{
				if ( null == this.groupHeaderContextMenu )
				{
					this.groupHeaderContextMenu = new IGContextMenu();

					// populate the menu with standard items
					this.PopulateGroupMenuWithStandardItems( groupHeaderContextMenu );
				}

				return this.groupHeaderContextMenu;
			}
		}
		#endregion GroupHeaderContextMenu
	
		#region GroupItemAreaContextMenu
		/// <summary>
		/// A separate instance from the header menu, filled by the same method, so the two can be
		/// changed independently.
		/// </summary>
		internal IGContextMenu GroupItemAreaContextMenu
		{
			get
			{
				if ( null == this.groupItemAreaContextMenu )
				{
					this.groupItemAreaContextMenu = new IGContextMenu();

					// populate the menu with standard items
					this.PopulateGroupMenuWithStandardItems( this.groupItemAreaContextMenu );
				}

				return this.groupItemAreaContextMenu;
			}
		}
		#endregion GroupItemAreaContextMenu

		#region ItemContextMenu
		internal IGContextMenu ItemContextMenu
		{
			get
			{
				if ( null == this.itemContextMenu )
				{
					// create the menu
					this.itemContextMenu = new IGContextMenu();

					// create the menu items
					MenuItem menuItem = null;
					
					// MergeOrder is taken from the item type so that these entries keep a
					// consistent position when menus are merged.
					menuItem = new IGMenuItem( Shared.SR.GetString( "ContextMenu_RemoveItem" ), new System.EventHandler( this.OnContextMenuRemoveItem ) );
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RemoveItem );
					this.itemContextMenu.MenuItems.Add( menuItem );

					menuItem = new IGMenuItem( Shared.SR.GetString( "ContextMenu_RenameItem" ), new System.EventHandler( this.OnContextMenuRenameItem ) );
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.RenameItem );
					this.itemContextMenu.MenuItems.Add( menuItem );
				}

				return itemContextMenu;
			}
		}
		#endregion ItemContextMenu

		#region LastContextMenuGroup
		/// <summary>
		/// The getter clears the stored group if it is no longer enabled, so the handlers below get
		/// null and do nothing for a disabled or removed group.
		/// </summary>
		internal UltraExplorerBarGroup LastContextMenuGroup
		{
			get
			{
				// If the group is no longer enabled, then null it out. This can happen when the last context
				// menu group is removed in ContextMenu_Popup event and then an item from the navigation
				// buttons menu is chosen.
				if ( null != this.lastContextMenuGroup && ! this.lastContextMenuGroup.EnabledResolved )
					this.lastContextMenuGroup = null;

				return this.lastContextMenuGroup;
			}
			set
			{
				this.lastContextMenuGroup = value;
			}
		}
		#endregion LastContextMenuGroup

		#region LastContextMenuItem
		/// <summary>
		/// The getter clears the stored item once its resolved settings report it disabled.
		/// </summary>
		internal UltraExplorerBarItem LastContextMenuItem
		{
			get
			{
				// If the item is disabled, then null out since there is no point in keeping
				// a reference to a disabled item.
				if ( null != this.lastContextMenuItem && ! this.lastContextMenuItem.SettingsResolved.Enabled )
					this.lastContextMenuItem = null;

				return this.lastContextMenuItem;
			}
			set
			{
				this.lastContextMenuItem = value;
			}
		}
		#endregion LastContextMenuItem
	
		#region NavigationContextMenu
		/// <summary>
		/// Built once with the open-in-new-window and options entries, each with a merge order
		/// taken from its item type.
		/// </summary>
		internal IGContextMenu NavigationContextMenu
		{
			get
			{
				if ( null == this.navigationContextMenu )
				{
					// create the menu
					this.navigationContextMenu = new IGContextMenu();

					MenuItem menuItem = null;
					
					menuItem = new IGMenuItem( Shared.SR.GetString("NavigationContextMenu_OpenInNewWindow"), 
						new System.EventHandler( this.OnNavigationContextMenuOpenInNewWindow ) );
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.OpenInNewWindow );
					this.navigationContextMenu.MenuItems.Add( menuItem );

					menuItem = new IGMenuItem( Shared.SR.GetString("NavigationContextMenu_NavigationPaneOptions"), 
						new System.EventHandler( this.OnNavigationContextMenuNavigationPaneOptions ) );
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder( ContextMenuItemType.NavigationPaneOptions );
					this.navigationContextMenu.MenuItems.Add( menuItem );
				}

				return navigationContextMenu;
			}
		}
		#endregion NavigationContextMenu

		#region NavigationOverflowAreaQuickCustomizeMenu

		/// <summary>
		/// Unlike the other menus, this one is cleared and filled again on every read, so its items
		/// always reflect the current state. The menu style follows the resolved view style; other
		/// view styles leave the style as last set.
		/// </summary>
		internal IGContextMenu NavigationOverflowAreaQuickCustomizeMenu
		{
			get
			{
				if ( null == this.navigationOverflowAreaQuickCustomizeMenu )
					this.navigationOverflowAreaQuickCustomizeMenu = new IGContextMenu();

				this.navigationOverflowAreaQuickCustomizeMenu.MenuItems.Clear();

				this.PopulateQuickCustomizeMenu( this.navigationOverflowAreaQuickCustomizeMenu );

				// apply the menu style matching the view style
				switch ( this.ViewStyleResolved )
				{
					case ( UltraExplorerBarViewStyle.Office2000 ):
						this.navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.Office2000;
						break;
					case ( UltraExplorerBarViewStyle.Office2003 ):
						this.navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.Office2003;
						break;
					case ( UltraExplorerBarViewStyle.XP ):
						this.navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.OfficeXP;
						break;
					case ( UltraExplorerBarViewStyle.XPExplorerBar ):
						this.navigationOverflowAreaQuickCustomizeMenu.Style = MenuStyle.Office2003;
						break;
				}
				return this.navigationOverflowAreaQuickCustomizeMenu;
			}
		}

		#endregion //NavigationOverflowAreaQuickCustomizeMenu

		#region OnContextMenuAddGroup
		/// <summary>
		/// Adds a group with default settings and scrolls it into view if one was returned.
		/// </summary>
		protected void OnContextMenuAddGroup( object sender, EventArgs e )
		{
			UltraExplorerBarGroup newGroup = this.Groups.Add();
			
			if ( null != newGroup )
				newGroup.EnsureGroupInView();
		}
		#endregion //OnContextMenuAddGroup

		#region OnContextMenuRemoveGroup
		/// <summary>
		/// Acts only while the last context menu group is still in Groups. Asks for confirmation
		/// with No as the default button, and after removal marks the visible groups and child
		/// elements dirty so the layout is rebuilt.
		/// </summary>
		protected void OnContextMenuRemoveGroup( object sender, EventArgs e )
		{
			if ( null != this.LastContextMenuGroup &&
				-1 < this.Groups.IndexOf( this.LastContextMenuGroup ) )
			{
				DialogResult result = System.Windows.Forms.MessageBox.Show( this,
					Shared.SR.GetString( "ConfirmGroupRemove", this.LastContextMenuGroup.Text ), 
					Shared.SR.GetString( "ConfirmGroupRemoveTitle" ), 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button2 );

				if ( result == DialogResult.Yes )
				{
					this.Groups.Remove( this.LastContextMenuGroup );

					this.VisibleGroupsManager.VisibleGroupsDirty = true;

					if ( null != this.UIElement )
						this.UIElement.DirtyChildElements( true );
				}
			}
		}
		#endregion //OnContextMenuRemoveGroup
        
		#region OnContextMenuRenameGroup
		/// <summary>
		/// Also requires the group to still belong to an explorer bar before starting its in-place
		/// rename.
		/// </summary>
		protected void OnContextMenuRenameGroup( object sender, EventArgs e )
		{
			if ( null != this.LastContextMenuGroup && null != this.LastContextMenuGroup.ExplorerBar &&
				-1 < this.Groups.IndexOf( this.LastContextMenuGroup ) )
			{
				// run the group's rename
				this.LastContextMenuGroup.Rename();
			}
	
		}
		#endregion //OnContextMenuRenameGroup
        
		#region OnContextMenuAddItem
		/// <summary>
		/// Adds an item to the right-clicked group and scrolls it into view with the true argument.
		/// </summary>
		protected void OnContextMenuAddItem( object sender, EventArgs e )
		{
			if ( null != this.LastContextMenuGroup &&
				-1 < this.Groups.IndexOf( this.LastContextMenuGroup ) )
			{
				UltraExplorerBarItem newItem = this.LastContextMenuGroup.Items.Add();
				
				if ( null != newItem )
					newItem.EnsureItemInView(true);
			}
		}
		#endregion //OnContextMenuAddItem

		#region OnContextMenuSmallImages
		/// <summary>
		/// Changes the style only when the sender is an unchecked MenuItem, so choosing the style
		/// that is already checked does nothing.
		/// </summary>
		protected void OnContextMenuSmallImages( object sender, EventArgs e )
		{
			if ( null != this.LastContextMenuGroup &&
				-1 < this.Groups.IndexOf( this.LastContextMenuGroup ) )
			{
				if ( sender is MenuItem && !( ( MenuItem )sender ).Checked )
					this.LastContextMenuGroup.Settings.Style = GroupStyle.SmallImages;
			}
		}
		#endregion //OnContextMenuSmallImages
        
		#region OnContextMenuSmallImagesWithText
		/// <summary>
		/// Same check as the small-images handler, setting SmallImagesWithText.
		/// </summary>
		protected void OnContextMenuSmallImagesWithText( object sender, EventArgs e )
		{
			if ( null != this.LastContextMenuGroup &&
				-1 < this.Groups.IndexOf( this.LastContextMenuGroup ) )
			{
				if ( sender is MenuItem && !( ( MenuItem )sender ).Checked )
					this.LastContextMenuGroup.Settings.Style = GroupStyle.SmallImagesWithText;
			}
		}
		#endregion //OnContextMenuSmallImagesWithText
        
		#region OnContextMenuLargeImages
		/// <summary>
		/// Same check, setting LargeImages on the group's own settings.
		/// </summary>
		protected void OnContextMenuLargeImages( object sender, EventArgs e )
		{
			if ( null != this.LastContextMenuGroup &&
				-1 < this.Groups.IndexOf( this.LastContextMenuGroup ) )
			{
				if ( sender is MenuItem && !( ( MenuItem )sender ).Checked )
					this.LastContextMenuGroup.Settings.Style = GroupStyle.LargeImages;
			}
		}
		#endregion //OnContextMenuLargeImages
	}
}
