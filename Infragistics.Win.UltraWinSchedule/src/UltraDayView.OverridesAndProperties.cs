using System;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Text;
using System.Configuration.Assemblies;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using System.Reflection;
using Infragistics.Shared;

#region Infragistics Source Cleanup (Region)

using Infragistics.Win.UltraWinSchedule.DayView;

#endregion // Infragistics Source Cleanup (Region)

namespace Infragistics.Win.UltraWinSchedule
{
    public partial class UltraDayView : UltraScheduleControlBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, Infragistics.Win.UltraWinSchedule.IEmbeddableEditorOwner
	{

		#region Dispose

        /// <summary>
        /// Releases the resources used by this component.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Each scroll bar, timer and appearance holder is unhooked before disposal so its
			// events can no longer call into this control after cleanup. Each field is set to null
			// so a second Dispose call skips it.
			if (disposing)
			{
				#region Clear license
				if (null != this.license)
				{
					this.license.Dispose();
					this.license = null;
				}
				#endregion Clear license
				#region Clear and unhook time slot scroll bar
				if (this.timeSlotScrollBar != null)
				{
					this.timeSlotScrollBar.Scroll -= this.ScrollHandler;
					this.timeSlotScrollBar.ValueChanged -= this.ScrollValueChangedHandler;
					this.timeSlotScrollBar.Dispose ();
					this.timeSlotScrollBar = null;
				}
				#endregion Clear and unhook time slot scroll bar
				#region Clear and unhook column group scroll bar
				if (this.columnGroupScrollBar != null)
				{
					this.columnGroupScrollBar.Scroll -= this.OnColumnGroupScroll;
					this.columnGroupScrollBar.ValueChanged -= this.OnColumnGroupScrollValueChanged;
					this.columnGroupScrollBar.Dispose();
					this.columnGroupScrollBar = null;
				}
				#endregion Clear and unhook column group scroll bar
				#region Clear reminder image
				if (this.reminderImage != null)
				{
					this.reminderImage.Dispose ();
					this.reminderImage = null;
				}
				#endregion Clear reminder image
				#region Clear Cursors
				if (this.dragCursor != null)
				{
					this.dragCursor.Dispose ();
					this.dragCursor = null;
				}
				if (this.dragPlusCursor != null)
				{
					this.dragPlusCursor.Dispose ();
					this.dragPlusCursor = null;
				}
				#endregion Clear Cursors
				#region Clear and unhook TipInfo
				if (this.toolTip != null)
				{
					this.toolTip.Dispose ();
					this.toolTip = null;
				}
				#endregion Clear and unhook TipInfo
				#region Clear InPlaceApptEditManager
				if (inPlaceApptEditManager != null)
				{
					inPlaceApptEditManager.OnDispose();
					inPlaceApptEditManager = null;
				}
				#endregion Clear InPlaceApptEditManager
				#region Clear appearances
				if (this.appearanceHolder != null)
				{
					this.appearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}
				if (this.allDayEventAreaAppearanceHolder != null)
				{
					this.allDayEventAreaAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
					this.allDayEventAreaAppearanceHolder.Reset();
					this.allDayEventAreaAppearanceHolder = null;
				}
				if (this.editAppearanceHolder != null)
				{
					this.editAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
					this.editAppearanceHolder.Reset();
					this.editAppearanceHolder = null;
				}
				if (this.nonWorkingHourTimeSlotAppearanceHolder != null)
				{
					this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
					this.nonWorkingHourTimeSlotAppearanceHolder.Reset();
					this.nonWorkingHourTimeSlotAppearanceHolder = null;
				}
				if (this.selectedTimeSlotAppearanceHolder != null)
				{
					this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
					this.selectedTimeSlotAppearanceHolder.Reset();
					this.selectedTimeSlotAppearanceHolder = null;
				}
				if (this.selectedVisibleDayAppearanceHolder != null)
				{
					this.selectedVisibleDayAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
					this.selectedVisibleDayAppearanceHolder.Reset();
					this.selectedVisibleDayAppearanceHolder = null;
				}
				if (this.workingHourTimeSlotAppearanceHolder != null)
				{
					this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
					this.workingHourTimeSlotAppearanceHolder.Reset();
					this.workingHourTimeSlotAppearanceHolder = null;
				}
				if (this.timeSlotDescriptorAppearanceHolder != null)
				{
					this.timeSlotDescriptorAppearanceHolder.SubObjectPropChanged -= SubObjectPropChangeHandler;
					this.timeSlotDescriptorAppearanceHolder.Reset();
					this.timeSlotDescriptorAppearanceHolder = null;
				}
				#endregion Clear appearances
				#region Clear EmbeddableEditors
				if(this.defaultEditor != null)
				{
					// Passing true to HookEditorEvents unhooks the editor's events before the
					// editor is disposed.
					this.HookEditorEvents(this.defaultEditor, true);                
					this.defaultEditor.Dispose ();
					this.defaultEditor = null;
				}

				if(this.appointmentEditor != null)
				{
					this.HookEditorEvents(this.appointmentEditor, true);                
					this.appointmentEditor.Dispose ();
					this.appointmentEditor = null;
				}

				if(this.appointmentEditorControl != null)
				{
					// This assumes appointmentEditorControl implements IProvidesEmbeddableEditor;
					// if it does not, the cast returns null and Editor throws.
					IProvidesEmbeddableEditor providesEmbeddableEditor = appointmentEditorControl as IProvidesEmbeddableEditor;
					this.HookEditorEvents(providesEmbeddableEditor.Editor, true);                
					this.appointmentEditorControl.Dispose();
					this.appointmentEditorControl = null;
				}
				#endregion Clear EmbeddableEditors
				#region Clear and unhook CurrentTimeIndicatorTimer
				if (this.currentTimeIndicatorTimer != null)
				{
					currentTimeIndicatorTimer.Tick -= new EventHandler(OnCurrentTimeIndicatorTimerTick);
					currentTimeIndicatorTimer.Dispose();
					currentTimeIndicatorTimer = null;
				}
				#endregion Clear and unhook CurrentTimeIndicatorTimer
			}

			// The base Dispose always runs, whether disposing is true or false.
			base.Dispose (disposing);
		}
		#endregion Dispose

		/// <summary>
		/// Returns the DayViewUIElement (read-only)
		/// </summary>
        protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The main element is created lazily on first access, so every use of
				// ControlUIElement gets the same instance.
				if (this.mainElement == null)
				{
					this.mainElement = new Infragistics.Win.UltraWinSchedule.DayView.UltraDayViewUIElement(this);
				}

				return this.mainElement;
			}
		}


		/// <summary>
		/// Overridden. Returns the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new Size(224, 168);
			}
		}


		/// <summary>
		/// Overridden. Determines whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns><b>true</b> if the specified key is a regular input key; otherwise, <b>false</b>.</returns>	
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Keys are claimed only while focus is inside the control, so mapped keys still reach
			// other controls when this one is not focused.
			if ( this.ContainsFocus == false )
				return false;

			// If keyboard functionality is mapped to this key, return true
			// causing the key to be passed into the UIElements.
			//
			if ( KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState) )
				return true;

			return base.IsInputKey (keyData);
		}


		/// <summary>
		/// Overridden. Raises the FontChanged event.
		/// </summary>
		/// <param name="e">The EventArgs that contains the event data.</param>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);
			this.DirtyCachedHeights();
		}


		/// <summary>
		/// Overridden. Called when a property that persists changes.
		/// </summary>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// Font changes, the grouping style and the owner header all alter header and row
			// heights, so the cached heights are dirtied.
			if(e.ChangeInfo.PropId is UltraControlPropIds && (UltraControlPropIds)e.ChangeInfo.PropId == UltraControlPropIds.FontData)
				this.DirtyCachedHeights();
			else if  ( e.ChangeInfo.PropId is PropertyIds )
			{
				switch ( (PropertyIds)e.ChangeInfo.PropId )
				{
					case PropertyIds.GroupingStyle:
					case PropertyIds.ShowOwnerHeader:
						this.DirtyCachedHeights();
						break;
				}
			}
		}


		/// <summary>
		/// Overridden. Called when the control is resized.
		/// </summary>
		protected override void OnResize(EventArgs eventArgs)
		{
			base.OnResize(eventArgs);

			// The scroll bar metrics and the cached heights depend on the client size, so they are
			// reset before the child elements are verified again.
			this.ResetTimeSlotScrollbarMetrics();
			this.ResetColumnGroupScrollbarMetrics();
			this.timeSlotHeightDirty = true;
			this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;

			// Verify the child elements since the height/width
			// may have changed.
			if (this.ControlUIElement != null)
			{
				this.ControlUIElement.DirtyChildElements(false);
				this.ControlUIElement.VerifyChildElements();
			}
		}


		/// <summary>
		/// Overridden. Raises the KeyDown event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown (e);
			// If something in DayView handled this event, we're done
			//
			if ( e.Handled )
				return;

			// If there's an embedded editor that's in edit mode but does not have
			// focus ask it if it wants to handle any keys (e.g. Enter)
			//
			EmbeddableEditorBase editorBase = this.EditorInfoProvider.GetEditor( this.editModeActivity );
			// The editor is asked only when it is in edit mode but cannot take focus itself,
			// because a focusable editor receives its keys directly.
			if ( null != editorBase
				&& editorBase.IsInEditMode
				&& false == editorBase.CanFocus )
			{
				this.EmbeddableEditorOwner.RaiseKeyDown(e);

				if (e.Handled)
					return;
			}

			// Holding down the Control key while dragging appointments
			// shows the copy cursor
			//
			if (appointmentDragData != null && e.Control == true)
			{
				this.ProcessAppointmentDragControlKey (true);
				this.ControlUIElement.DirtyChildElements(true);
				this.Update();
				System.Windows.Forms.Cursor.Current = DragPlusCursor;
				e.Handled = true;
			}
		}


		/// <summary>
		/// Overridden. Raises the KeyPress event.
		/// </summary>
		/// <param name="e">A KeyPressEventArgs that contains the event data.</param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
			// If something in DayView handled this event, we're done
			//
			if ( e.Handled )
				return;

			// If there's an embedded editor that's in edit mode but does not have
			// focus ask it if it wants to handle any keys (i.e. a dropdown editor with
			// input errors that is waiting for input)
			//
			EmbeddableEditorBase editorBase = this.EditorInfoProvider.GetEditor( this.editModeActivity );
			if ( null != editorBase
				&& editorBase.IsInEditMode
				&& false == editorBase.CanFocus )
			{
				this.EmbeddableEditorOwner.RaiseKeyPress(e);

				if (e.Handled)
					return;
			}
		}


		/// <summary>
		/// Overridden. Raises the KeyUp event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp (e);
			// If something in DayView handled this event, we're done
			//
			if ( e.Handled )
				return;

			// If there's an embedded editor that's in edit mode but does not have
			// focus ask it if it wants to handle any keys (e.g. Enter)
			//
			EmbeddableEditorBase editorBase = this.EditorInfoProvider.GetEditor( this.editModeActivity );
			if ( null != editorBase
				&& editorBase.IsInEditMode
				&& false == editorBase.CanFocus )
			{
				this.EmbeddableEditorOwner.RaiseKeyUp(e);
				if (e.Handled)
					return;
			}
		
			// When a key is released, depending upon DayView state, the drop cursor
			// may change
			//
			// Note that we don't modify e.Handled - there may be other listeners for
			// this event
			//
			if (appointmentDragData != null && e.KeyCode == Keys.ControlKey)
			{
				this.ProcessAppointmentDragControlKey (false);
				this.ControlUIElement.DirtyChildElements(true);
				this.Update();
				System.Windows.Forms.Cursor.Current = DragCursor;
			}
		}


		/// <summary>
		/// Overridden. Raises the OnDoubleClick event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick (e);
			// This flag is cleared on every mouse down, so it stays true only from a double click
			// until the next press.
			this.DoubleClickReceived = true;
		}


		/// <summary>
		/// Overridden. Raises the MouseDown event.
		/// </summary>
		/// <param name="e">The MouseEventArgs that contains the event data.</param>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			#region Changing of active owner on mouse down.
			
			if (this.ControlUIElement != null && this.GroupingStyle != DayViewGroupingStyle.NoGrouping)
			{
				Point pt = new Point(e.X, e.Y);

				// initialize a ui element based on the mouse info.        
				UIElement element = this.ControlUIElement.ElementFromPoint(pt);

				if (element != null)
				{
					Owner owner = element.GetContext(typeof(Owner)) as Owner;
					Infragistics.Shared.ISelectableItem item = element.SelectableItem;

					// we want to make sure that the element that was clicked
					// is interested in being selected
                    if (owner != null && owner != this.ActiveOwner && item != null)
					{
						bool changeActiveOwner = true;

						// A Ctrl or Shift click extends the selection within the current owner.
						// Appointments and holidays may switch owner only if nothing of that kind
						// is already selected, and a Shift click on a slot or day never switches.
						if (item != null)
						{
							if ((ModifierKeys & Keys.Control) == Keys.Control
								|| (ModifierKeys & Keys.Shift) == Keys.Shift)
							{
								if (item is Appointment)
									changeActiveOwner = (0 == this.CalendarInfo.SelectedAppointments.Count);
								else if (item is Holiday)
									changeActiveOwner = (0 == this.CalendarInfo.SelectedHolidays.Count);
								else if (item is SelectableTimeSlot)
								{
									if ((ModifierKeys & Keys.Shift) == Keys.Shift)
										changeActiveOwner = false;
								}
								else if (item is VisibleDay)
								{
									if ((ModifierKeys & Keys.Shift) == Keys.Shift)
										changeActiveOwner = false;
								}

							}
						}

						if (changeActiveOwner)
						{
							// Clear all selections items prior to changing the active owner
							this.ClearSelections(
								false, 
								true, 
								true, 
								false, 
								false);

							this.ActiveOwner = owner;
						}
					}
				}
			}

			#endregion // Changing of active owner on mouse down.

			// Reset the doubleClickReceived flag.
			//
			this.DoubleClickReceived = false;

			// If we're in edit mode, do special handling before passing the event through
			//
			if (this.editModeActivity != null && this.ControlUIElement != null)
			{
				// Don't exit edit mode if the mouse went down on an embeddable element.
				//
				bool okayToExitEditMode = true;
				// This walks from the hit element up through its ancestors, so a click anywhere
				// inside an embedded editor's element tree keeps edit mode open.
				for ( UIElement child = this.ControlUIElement.ElementFromPoint(new Point(e.X, e.Y));
					null != child; child = child.Parent )
				{
					if ( child is EmbeddableUIElementBase )
					{
						okayToExitEditMode = false;
						break;
					}
				}
				
				if ( okayToExitEditMode )
					this.EditorInfoProvider.ExitEditMode (true);
			}

			// The base handler runs last, so listeners see the active owner and edit mode as they
			// are after this handling.
			base.OnMouseDown (e); // delivers event to anyone who cares
		}

	
		/// <summary>
		/// Overridden. Called if the mouse wheel moves while the control has focus.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseWheel (e);

			if ( this.IsInEditMode )
				return;

			// Each 120 units of wheel delta count as one notch, so one notch scrolls
			// MouseWheelScrollLines rows; with 3 lines per notch, a delta of +240 gives
			// ScrollBy(-6). Forward wheel motion is positive, so the product is negated to scroll
			// toward earlier slots. The integer division drops partial notches, so a delta below
			// 120 scrolls nothing.
			this.ScrollBy( ( e.Delta / 120 ) *
				System.Windows.Forms.SystemInformation.MouseWheelScrollLines * -1 );

			// The scroll bar is reconfigured after ScrollBy so its thumb matches the new scroll
			// position.
			this.ConfigureTimeSlotScrollBar();
		}
		

		/// <summary>
		/// Overridden. Raises the SubObjectPropChanged event.
		/// </summary>
		/// <param name="propChangeInfo">object that describes what exactly changed.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Changes arriving before the handle is created are dropped, since ControlUIElement
			// and the metrics are rebuilt when the control is created.
			if (!this.Created)
				return;

			if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
			{
				if (null != propChangeInfo.FindPropId(AppearancePropIds.FontData))
					this.DirtyCachedHeights();

				this.ControlUIElement.Invalidate(true);
			}

			// If the font of the time slot descriptor appearance has changed,
			// dirty the time slot descriptor area metrics.
			//
			if ( this.HasTimeSlotDescriptorAppearance && propChangeInfo.Source == this.timeSlotDescriptorAppearanceHolder.RootAppearance )
			{
				// Only the font name and size affect the descriptor area's width and the slot
				// height; other appearance changes just need the children rebuilt.
				if ( null != propChangeInfo.FindPropId( FontDataPropIds.Name )
					|| null != propChangeInfo.FindPropId( FontDataPropIds.Size ) )
				{
					this.TimeSlotDescriptorAreaMetrics.WidthDirty = true;
					this.timeSlotHeightDirty = true;
				}
				this.ControlUIElement.DirtyChildElements( );
			}

			if ( this.HasAllDayEventAreaAppearance && propChangeInfo.Source == this.allDayEventAreaAppearanceHolder.RootAppearance )
			{
				if ( null != propChangeInfo.FindPropId( FontDataPropIds.Name )
					|| null != propChangeInfo.FindPropId( FontDataPropIds.Size ) )
				{
					this.AllDayEventManager.Dirty = true;
					this.ControlUIElement.DirtyChildElements( );
				}
			}

			// When a property reset is occurring at design time we don't want to forward it up the 
			// chain because the members of the VisibleDaysCollection do not derive from PropertyChangeNotifier
			// and hence the designer has a problem with it causing a null reference exception.
			// To work around this we just don't call the base's OnSubObjectPropChanged.
			//
			bool resetVisibleDays = 
				null != propChangeInfo
				&& this.DesignMode
				&& propChangeInfo.PropId is PropertyIds
				&& (PropertyIds)propChangeInfo.PropId == PropertyIds.VisibleDays;

			if (!resetVisibleDays)
				base.OnSubObjectPropChanged (propChangeInfo); // Dirtys scheduleUIElement childelements

			PropertyIds propId;

            // Handle the AllDayEventAreaAppearance's subobject prop changes.
            //
            if ( this.HasAllDayEventAreaAppearance && propChangeInfo.Source == this.allDayEventAreaAppearanceHolder.RootAppearance )
            {
                propId = PropertyIds.AllDayEventAreaAppearance;

                this.ControlUIElement.Invalidate();
            }			
			else if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				propId = PropertyIds.Appearance;
			}
			else if ( this.HasEditAppearance && propChangeInfo.Source == this.editAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.EditAppearance;
			}
			else if ( this.HasNonWorkingHourTimeSlotAppearance && propChangeInfo.Source == this.nonWorkingHourTimeSlotAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.NonWorkingHourTimeSlotAppearance;

				this.ControlUIElement.Invalidate();
			}
			else if ( this.HasSelectedVisibleDayAppearance && propChangeInfo.Source == this.selectedVisibleDayAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.SelectedVisibleDayAppearance;

				this.ControlUIElement.Invalidate();
			}
			else if ( this.HasSelectedTimeSlotAppearance && propChangeInfo.Source == this.selectedTimeSlotAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.SelectedTimeSlotAppearance;

				this.ControlUIElement.Invalidate();
			}
			else if ( propChangeInfo.Source == this.TimeSlots )
			{
				propId = PropertyIds.TimeSlots;
			}
			else if ( propChangeInfo.Source == this.VisibleDays )
			{
				propId = PropertyIds.VisibleDays;
			}
			else if ( this.HasWorkingHourTimeSlotAppearance && propChangeInfo.Source == this.workingHourTimeSlotAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.WorkingHourTimeSlotAppearance;

				this.ControlUIElement.Invalidate();
			}
			else
				return;

			if (!resetVisibleDays)
				this.NotifyPropChange( propId, propChangeInfo );
		}


		/// <summary>
		/// Called before the appointment dialog is displayed. Hides the tooltip unless the display was cancelled.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnBeforeDisplayAppointmentDialog(DisplayAppointmentDialogEventArgs e)
		{
			// The tooltip is hidden only when the dialog will really be shown.
			if (!e.Cancel)
			{
				//disable the display of the tooltips.             
				this.ToolTip.InitialDelay = 0;
				this.ToolTip.Hide();
			}
		}
		#region UltraDayView specific properties

		/// <summary>
		/// Returns or sets the active owner within the UltraDayView.
		/// </summary>		
		/// <remarks>
		/// <para class="body">Changing the ActiveOwner raises the BeforeActiveOwnerChanged event, which can cancel the change. Otherwise the selections are cleared, the control is invalidated and the AfterActiveOwnerChanged event is raised.</para>
		/// </remarks>
		/// <seealso cref="UltraDayView.GroupingStyle"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Owner ActiveOwner
		{
			get 
			{
				return this.activeOwner;
			}
			set
			{
				// Assigning the same owner does nothing and raises no events. A cancelled change
				// leaves both the owner and the selections unchanged.
				if (this.activeOwner != value)
				{
					BeforeActiveOwnerChangedEventArgs e = new BeforeActiveOwnerChangedEventArgs(value);

					this.FireEvent(DayViewEventIds.BeforeActiveOwnerChanged, e);

					if (e.Cancel)
						return;

					this.activeOwner = value;
					// The active owner is updated before AfterActiveOwnerChanged fires, so
					// handlers read the new owner.
					this.ClearSelections(false, false, false, true, true);
					this.Invalidate();                    
					
					this.FireEvent(DayViewEventIds.AfterActiveOwnerChanged, 
						new AfterActiveOwnerChangedEventArgs(this.activeOwner));

					this.NotifyPropChange(PropertyIds.ActiveOwner);
				}
			}
		}


		/// <summary>
		/// Used to specify the appearance of the all day event area.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_AllDayEventAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase AllDayEventAreaAppearance
		{
			get
			{
                // The holder is created and hooked on first read, and its Collection is set again
                // on every read so it follows the current Appearances collection.
                if ( null == this.allDayEventAreaAppearanceHolder )
                {
                    this.allDayEventAreaAppearanceHolder = new AppearanceHolder( );
                    this.allDayEventAreaAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
                }

                this.allDayEventAreaAppearanceHolder.Collection = this.Appearances;
				return this.allDayEventAreaAppearanceHolder.Appearance;
			}
			set
			{
				// The new value is assigned whenever no appearance is set yet, even if it equals
				// the one returned by the getter.
				if (this.allDayEventAreaAppearanceHolder == null || !this.allDayEventAreaAppearanceHolder.HasAppearance || value != this.allDayEventAreaAppearanceHolder.Appearance )
				{					
                    if ( null == this.allDayEventAreaAppearanceHolder )
                    {
                        this.allDayEventAreaAppearanceHolder = new AppearanceHolder( );
                        this.allDayEventAreaAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
                    }

                    this.allDayEventAreaAppearanceHolder.Collection = this.Appearances;
					this.allDayEventAreaAppearanceHolder.Appearance = value;

					// Dirty the all day event layout row collection.
					//
					this.AllDayEventManager.Dirty = true;

					this.Invalidate();

					this.NotifyPropChange(PropertyIds.AllDayEventAreaAppearance);
				}
			}
		}


		/// <summary>
		/// Returns whether the AllDayEventAreaAppeareance property has been set (read-only).
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasAllDayEventAreaAppearance
		{
			get
			{
				return null != this.allDayEventAreaAppearanceHolder && this.allDayEventAreaAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the appearance object needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeAllDayEventAreaAppearance()
		{
			return this.HasAllDayEventAreaAppearance && this.allDayEventAreaAppearanceHolder.ShouldSerialize( );
		}


		/// <summary>
		/// Resets the appearance object to its default state.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllDayEventAreaAppearance()
		{
            if ( this.HasAllDayEventAreaAppearance )
            {
                this.allDayEventAreaAppearanceHolder.Reset();
                this.ControlUIElement.Invalidate();
            }
		}


		/// <summary>
		/// Gets or sets the value indicating whether the end user can resize the visible day columns.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraDayView_P_AllowColumnResizing")]
		public Infragistics.Win.DefaultableBoolean AllowColumnResizing
		{
			get { return this.allowColumnResizing; }
			set
			{
				if ( this.allowColumnResizing != value )
				{
					// Enum.IsDefined rejects integers cast to the enum that have no named member.
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new ArgumentOutOfRangeException( );
					
					this.allowColumnResizing = value;
					this.ControlUIElement.DirtyChildElements( );
					this.NotifyPropChange( PropertyIds.AllowColumnResizing );
				}
			}
		}


		/// <summary>
		/// Returns a flag indicating if the property should be serialized or not.
		/// </summary>
		/// <returns>A boolean indicating if the property should be serialized or not</returns>
		protected bool ShouldSerializeAllowColumnResizing()
		{
			return DefaultableBoolean.Default != this.allowColumnResizing;
		}

        
		/// <summary>
		/// Resets the AllowColumnResizing boolean to its default state, which is Default.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowColumnResizing()
		{
			this.AllowColumnResizing = DefaultableBoolean.Default;
		}

        
		/// <summary>
		/// Returns the actual AllowColumnResizing boolean (read-only). This property reflects the user
		/// supplied AllowColumnResizing if it's not set to Default. Otherwise it's based on GroupingStyle.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowColumnResizingResolved
		{
			get
			{
				switch ( this.allowColumnResizing )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					default:
						// With Default, column resizing is allowed only when days are grouped by
						// owner.
						return this.groupingStyle != DayViewGroupingStyle.NoGrouping;
				}
			}
		}


		/// <summary>
		/// Used to specify the default appearance of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.Appearances;
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// As with AllDayEventAreaAppearance, the first assignment always goes through so a
				// default appearance can be stored.
				if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{					
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.Appearances;
					this.appearanceHolder.Appearance = value;
					// The control's appearance font sets the text heights, so the cached heights
					// are recomputed.
					this.DirtyCachedHeights();
					
					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}


		/// <summary>
		/// Returns whether the Appeareance property has been set (read-only).
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasAppearance
		{
			get
			{
                return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the appearance object needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}


		/// <summary>
		/// Resets the appearance object to its default state.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
            if ( this.HasAppearance )
            {
                this.appearanceHolder.Reset();
                this.ControlUIElement.Invalidate();
            }
		}


		/// <summary>
		/// Indicates whether or not an appointment should be automatically created when a time
		/// slot is selected.
		/// </summary>
		/// <remarks>The default value is false.</remarks>
        [LocalizedDescription("LD_UltraDayView_P_AutoAppointmentCreate")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoAppointmentCreate
		{
			get{return this.autoAppointmentCreate;}
			set
			{
				if (value != this.autoAppointmentCreate)
				{
					this.autoAppointmentCreate = value;
					this.NotifyPropChange(PropertyIds.AutoAppointmentCreate);
				}
			}
		}

        
		/// <summary>
		/// Resets the AutoAppointmentCreate boolean to its default state.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentCreate()
		{
			this.AutoAppointmentCreate = false;
		}


		/// <summary>
		/// Indicates whether or not an appointment dialog should be displayed automatically for an appointment.
		/// </summary>
		/// <remarks>The default value is true.  </remarks>
        [LocalizedDescription("LD_UltraDayView_P_AutoAppointmentDialog")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoAppointmentDialog
		{
			get{return this.autoAppointmentDialog;}
			set
			{
				if (value != this.autoAppointmentDialog)
				{
					this.autoAppointmentDialog = value;
					this.NotifyPropChange(PropertyIds.AutoAppointmentDialog);
				}
			}
		}


		/// <summary>
		/// Returns a flag indicating if the AutoAppointmentDialog boolean should be serialized or not.
		/// </summary>
		/// <returns>A boolean indicating if the AutoAppointmentDialog boolean property should be serialized or not</returns>
		protected bool ShouldSerializeAutoAppointmentDialog()
		{
			bool defaultValue = true ;
			return ( this.AutoAppointmentDialog != defaultValue );
		}
        

		/// <summary>
		/// Resets the AutoAppointmentDialog boolean to its default state.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentDialog()
		{
			this.AutoAppointmentDialog = true;
		}

	
		/// <summary>
		/// Overridden. Returns or sets the background color of the control.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new System.Drawing.Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}


		/// <summary>
		/// Provides an image that will be used as the control's background image. 
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override System.Drawing.Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}


		/// <summary>
		/// Used to specify the 3D effect that will be used around the DayViewUIElement.
		/// </summary>
		[ LocalizedDescription("LD_UltraDayView_P_BorderStyle")]
		[ LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }

			set
			{
				if ( value != this.borderStyle )
				{
					if ( ! Enum.IsDefined(typeof(UIElementBorderStyle), value) )
						throw new System.ArgumentOutOfRangeException( Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_73"), value, Infragistics.Shared.SR.GetString("LE_V2_Exception_139") );

					this.borderStyle = value;
					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}


		/// <summary>
		/// Determines whether the BorderStyle property should be serialized
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderStyle()
		{
			if ( this.borderStyle != UIElementBorderStyle.Default)
				return true;
			else
				return false;
		}

        
		/// <summary>
		/// Resets the BorderStyle property to its default state, and redraws the UI.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}


		/// <summary>
		/// Gets or sets how the visible day columns are scrolled.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDayView_P_ColumnScrolling")]
		public DayViewColumnScrolling ColumnScrolling
		{
			get
			{
				return this.columnScrolling;
			}
			set
			{
				if ( value != this.columnScrolling )
				{
					if ( ! Enum.IsDefined( typeof( DayViewColumnScrolling ), value ) )
						throw new ArgumentOutOfRangeException( "DayViewColumnScrolling" );

					this.columnScrolling = value;
					this.DirtyColumnGroupScrollbar( );

					this.NotifyPropChange( PropertyIds.ColumnScrolling );
				}
			}
		}


		/// <summary>
		/// Returns a flag indicating if the ColumnScrolling property should be serialized or not.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeColumnScrolling( )
		{
			return DayViewColumnScrolling.Default != this.columnScrolling;
		}


		/// <summary>
		/// Resets the ColumnScrolling property to its default state.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnScrolling( )
		{
			this.ColumnScrolling = DayViewColumnScrolling.Default;
		}


		/// <summary>
		/// Returns the resolved ColumnScrolling value (read-only).
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DayViewColumnScrolling ColumnScrollingResolved
		{
			get
			{
				// Default resolves to ColumnsAcrossGroups.
				return DayViewColumnScrolling.Default != this.columnScrolling ? this.columnScrolling : DayViewColumnScrolling.ColumnsAcrossGroups;
			}
		}


		/// <summary>
		/// Returns the current state of the control (read-only).
		/// </summary>
		/// <seealso cref="KeyActionMappings"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraDayViewState CurrentState
		{
			get
			{
				// The state is rebuilt from the live fields on every read, and nothing is cached.
				// IsInputKey uses it to look up key mappings, so each flag set here changes which
				// keys the control keeps.
				UltraDayViewState currentState = new UltraDayViewState();

				// Check EditInProgress too since that flag is only set while
				// an edit is being committed
				//
				if ( this.InPlaceApptEditManager.EditInProgress || 
					 this.InPlaceApptEditManager.EditIsPending)
					currentState |= UltraDayViewState.AppointmentInEdit;

				if (this.selectingTimeSlots)
					currentState |= UltraDayViewState.SelectingTimeSlots;

				if (this.appointmentDragData != null)
					currentState |= UltraDayViewState.DraggingAppointments;

				// TimeSlotSelected is set only when the range exists and both its start and end
				// dates are later than DateTime.MinValue; a range still at the minimum date counts
				// as no selection.
				if ( null != this.selectedTimeSlotRange )
				{
					if ( this.selectedTimeSlotRange.StartDateTime.Date > DateTime.MinValue )
					{
						if ( this.selectedTimeSlotRange.EndDateTime.Date > DateTime.MinValue )
							currentState |= UltraDayViewState.TimeSlotSelected;
					}
                }

				if ( this.SelectedVisibleDays.Count != 0 )
					currentState |= UltraDayViewState.VisibleDaySelected;

				if( this.AppointmentResizeData.Resizing )
					currentState |= UltraDayViewState.ResizingAppointment;

				if (this.CalendarInfo.SelectedAppointments.Count > 0)
					currentState |= UltraDayViewState.AppointmentsSelected;

				if (this.CalendarInfo.NextDayIsInMinMaxRange)
					currentState |= UltraDayViewState.NextDayIsInMinMaxRange;

				if (this.CalendarInfo.PreviousDayIsInMinMaxRange)
					currentState |= UltraDayViewState.PreviousDayIsInMinMaxRange;

				// ActiveOwnerLocked is reported only while grouping is on, so with NoGrouping that
				// flag is never set even if the lock is.
				if (this.groupingStyle != DayViewGroupingStyle.NoGrouping)
				{
					currentState |= UltraDayViewState.Grouping;
					if ( this.ActiveOwnerLocked )
						currentState |= UltraDayViewState.ActiveOwnerLocked;
				}

				if ( this.autoAppointmentCreate )
					currentState |= UltraDayViewState.AutoAppointmentCreate;

				return currentState;
			}
		}


		/// <summary>
		/// Overridden. Returns or sets the cursor that is displayed when the mouse pointer is over this control.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override System.Windows.Forms.Cursor Cursor
		{
			get
			{return base.Cursor;}
			set
			{base.Cursor = value;}
		}

		#endregion //UltraDayView specific properties
	}
}
