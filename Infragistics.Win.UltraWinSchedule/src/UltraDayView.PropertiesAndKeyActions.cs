using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayView

	/// <summary>
	/// A control that displays a scrollable, daily schedule that's capable of displaying multiple consecutive days.
	/// </summary>
	public partial class UltraDayView : UltraScheduleControlBase, IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner
	{
		#region ResetTimeSlotDescriptorAppearance

		/// <summary>
		/// Resets the TimeSlotDescriptorAppearance property to its default state.
		/// </summary>
		/// <seealso cref="UltraCalendarLook.TimeSlotDescriptorAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTimeSlotDescriptorAppearance()
		{
			if (HasTimeSlotDescriptorAppearance)
				this.timeSlotDescriptorAppearanceHolder.Reset();
		}


		#endregion //ResetTimeSlotDescriptorAppearance

		#region TimeSlotInterval

		/// <summary>
		/// Gets or sets the time span that each TimeSlot represents. Default value is TimeSlotInterval.FifteenMinutes.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_TimeSlotInterval")]
		[LocalizedCategory("LC_Appearance")]
		public TimeSlotInterval TimeSlotInterval
		{
			get 
			{
				return this.timeSlotInterval; 
			}
			set
			{
				if ( this.timeSlotInterval != value )
				{
					// Undefined enum values, for example from a cast integer, are rejected before
					// any state changes.
					if ( Enum.IsDefined( typeof( TimeSlotInterval ), value ) == false )
						throw new ArgumentException();

					this.timeSlotInterval = value;

					// The cached TimeSlotsCollection was built for the old interval, so it is
					// detached from the change handler and dropped; the TimeSlots getter rebuilds
					// it on next access with the new interval. Unsubscribing first keeps the
					// discarded collection from raising notifications into this control.
					if (this.timeSlots != null &&
						this.timeSlots.TimeSlotInterval != value)
					{
						this.timeSlots.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						this.timeSlots = null;
					}


					// The slot count changes with the interval, so the scrollbar range and the
					// descriptor, header and slot metrics must all be recomputed before the
					// elements are dirtied and listeners are notified.
					this.ResetTimeSlotScrollbarMetrics();

					this.TimeSlotDescriptorAreaMetrics.WidthDirty = true;
					
					this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
					this.dayHeaderHeightDirty = true;
					this.timeSlotHeightDirty = true;
					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.TimeSlotInterval );
				}
			}
		}


		#endregion // TimeSlotInterval

		#region ShouldSerializeTimeSlotInterval

		/// <summary>
		/// For internal use.
		/// </summary>
		protected bool ShouldSerializeTimeSlotInterval()
		{
			// FifteenMinutes is the default value, so it is not serialized.
			return this.timeSlotInterval != TimeSlotInterval.FifteenMinutes;
		}


		#endregion // ShouldSerializeTimeSlotInterval

		#region ResetTimeSlotInterval

		/// <summary>
		/// Resets the TimeSlotInterval property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTimeSlotInterval()
		{
			this.TimeSlotInterval = UltraWinSchedule.TimeSlotInterval.FifteenMinutes;
		}


		#endregion //ResetTimeSlotInterval 

		#region TimeSlots

		/// <summary>
		/// Returns the TimeSlotCollection of the control. TimeSlot objects represent the time duration described by a TimeSlotInterval.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_TimeSlots")]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSlotsCollection TimeSlots
		{
			get 
			{
				if (this.timeSlots == null)
				{
					this.timeSlots = new TimeSlotsCollection(this, this.timeSlotInterval);
					this.timeSlots.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.timeSlots;
			}
		}


		#endregion // TimeSlots

		#region UIElement

		/// <summary>
		/// Returns the UIElement of the control. UIElement instances that are not visible on the display can be accessed by hit-testing in a Expanded notification. Read Only Property.
		/// </summary>
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DayView.UltraDayViewUIElement UIElement
		{
			get 
			{
				return mainElement;
			}
		}


		#endregion // UIElement

		#region VisibleDays

		/// <summary>
		/// Returns a VisibleDaysCollection of the Visible Days in the control. VisibleDays represent a group of consecutive days.
		/// </summary>
		[ LocalizedCategory( "LC_Misc" ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		Browsable(false)]
		public VisibleDaysCollection VisibleDays
		{
			get 
			{
				if (this.visibleDays == null)
				{
					this.visibleDays = new VisibleDaysCollection(this);
					this.visibleDays.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

					// Only add the active day when the collection is still empty
					// after the calendar info has been obtained.
					//
					UltraCalendarInfo calendarInfo = this.CalendarInfo;

					if (this.visibleDays.Count == 0)
						this.visibleDays.Add(calendarInfo.ActiveDay);
				}

				return this.visibleDays;
			}
		}


		#endregion // VisibleDays

		#region WorkingHourTimeSlotAppearance

		/// <summary>
		/// Gets/sets WorkingHourTimeSlotAppearance.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_WorkingHourTimeSlotAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase WorkingHourTimeSlotAppearance
		{
			get
			{
				if (this.workingHourTimeSlotAppearanceHolder == null)
				{
					this.workingHourTimeSlotAppearanceHolder = new AppearanceHolder();
					this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				
				// The collection is reassigned on every get so that the holder always resolves
				// against the control's current Appearances collection.
				this.workingHourTimeSlotAppearanceHolder.Collection = this.Appearances;
				return this.workingHourTimeSlotAppearanceHolder.Appearance;
			}
			set
			{
				// if we have an appearance holder and
				// 1) we don't have an appearance or
				// 2) the give appearance is not the same as our holder
				//
				if (this.workingHourTimeSlotAppearanceHolder == null ||
					!this.workingHourTimeSlotAppearanceHolder.HasAppearance ||
					value != this.workingHourTimeSlotAppearanceHolder.Appearance)
				{
					if (this.workingHourTimeSlotAppearanceHolder == null)
					{
						this.workingHourTimeSlotAppearanceHolder = new AppearanceHolder();
						this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
				
					this.workingHourTimeSlotAppearanceHolder.Collection = this.Appearances;
					this.workingHourTimeSlotAppearanceHolder.Appearance = value;
					this.Invalidate();
					this.NotifyPropChange(PropertyIds.WorkingHourTimeSlotAppearance);
				}
			}
		}


		#endregion // WorkingHourTimeSlotAppearance

		#region HasWorkingHourTimeSlotAppearance

		/// <summary>
		/// For internal use.
		/// </summary>
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasWorkingHourTimeSlotAppearance
		{
			get { return (this.workingHourTimeSlotAppearanceHolder != null && this.workingHourTimeSlotAppearanceHolder.HasAppearance); }
		}


		#endregion // HasWorkingHourTimeSlotAppearance

		#region ShouldSerializeWorkingHourTimeSlotAppearance

		/// <summary>
		/// For internal use.
		/// </summary>
		protected bool ShouldSerializeWorkingHourTimeSlotAppearance()
		{
			return this.HasWorkingHourTimeSlotAppearance &&
				this.workingHourTimeSlotAppearanceHolder.ShouldSerialize();
		}


		#endregion // ShouldSerializeWorkingHourTimeSlotAppearance

		#region ResetWorkingHourTimeSlotAppearance

		/// <summary>
		/// Resets the WorkingHourTimeSlotAppearance property to its default state.
		/// </summary>
		/// <seealso cref="UltraCalendarLook.AppointmentAreaAppearance"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetWorkingHourTimeSlotAppearance()
		{
			if (this.HasWorkingHourTimeSlotAppearance)
				this.workingHourTimeSlotAppearanceHolder.Reset();
		}


		#endregion //ResetWorkingHourTimeSlotAppearance

		#region EditorControl Interface

		#region AppointmentEditor

		/// <summary>
		/// Gets/sets the <see cref="EmbeddableEditorBase"/> instance used to display the <see cref="Appointment"/> in edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is used to specify the <see cref="EmbeddableEditorBase"/> instance used when an <b>Appointment</b> receives edit focus. 
		/// Several pre-defined <see cref="EmbeddableEditorBase"/>-derived classes exist in the object model: 
		/// <see cref="EmbeddableTextBox"/>, <see cref="EmbeddableMaskedEditBox"/> and 
		/// <see cref="EmbeddableDateTimeEditor"/> are good <see cref="EmbeddableEditorBase"/>-derived editors to start with.
		/// </p>
		/// </remarks>
		/// <seealso cref="AppointmentEditorControl"/>
		/// <seealso cref="ResetAppointmentEditor"/>
		/// <seealso cref="ShouldSerializeAppointmentEditor"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		 Browsable(false)]
		public EmbeddableEditorBase AppointmentEditor
		{
			get
			{
				return this.appointmentEditor;
			}

			set
			{
				if (value != this.appointmentEditor)
				{
					this.appointmentEditor = value;

					// Notify property change
					this.NotifyPropChange(PropertyIds.AppointmentEditor);
				}
			}
		}


		#endregion AppointmentEditor

		#region ResetAppointmentEditor

		/// <summary>
		/// Resets the AppointmentEditor property to its default state.
		/// </summary>
		/// <seealso cref="AppointmentEditor"/>
		/// <seealso cref="AppointmentEditorControl"/>
		/// <seealso cref="ResetAppointmentEditorControl"/>
		/// <seealso cref="ShouldSerializeAppointmentEditor"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppointmentEditor()
		{
			this.AppointmentEditor = null;
		}


		#endregion ResetAppointmentEditor

		#region ShouldSerializeAppointmentEditor

		/// <summary>
		/// Determines whether the AppointmentEditor should be serialized or reset.
		/// </summary>
		/// <seealso cref="AppointmentEditor"/>
		/// <seealso cref="AppointmentEditorControl"/>
		/// <seealso cref="ResetAppointmentEditorControl"/>
		/// <seealso cref="ResetAppointmentEditor"/>
		public bool ShouldSerializeAppointmentEditor()
		{
			return this.appointmentEditor != null;
		}


		#endregion ShouldSerializeAppointmentEditor

		#region AppointmentEditorControl

		/// <summary>
		/// Gets/sets the control capable of providing embedded editor functionality that will be used when an Appointment is in edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is used to specify the control capable of providing embedded editor functionality 
		/// that will be used when an <b>Appointment</b> is in edit mode. 
		/// </p>
		/// <p class="body">
		/// An editor control exposes its embeddable editor functionality 
		/// through its <see cref="IProvidesEmbeddableEditor.EmbeddableEditor"/> property. For example, a <see cref="UltraComboEditor"/>
		/// simply returns its internal combo editing UI element as the editor's <see cref="IProvidesEmbeddableEditor.EmbeddableEditor"/> property value.
		/// </p>
		/// </remarks>
		/// <seealso cref="AppointmentEditor"/>
		/// <seealso cref="ResetAppointmentEditor"/>
		/// <seealso cref="ResetAppointmentEditorControl"/>
		/// <seealso cref="ShouldSerializeAppointmentEditor"/>
		[LocalizedDescription("LDR_P_AppointmentEditorControl"),
		 TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorControlConverter)),
		 LocalizedCategory("LC_Behavior")]
		public Control AppointmentEditorControl
		{
			get
			{
				// If we haven't tried to find the control by name and we aren't disposed
				if (this.appointmentEditorControl == null &&
					this.appointmentEditorControlName != null && 
					this.IsInitializing == false &&
					this.Disposing == false &&
					this.IsDisposed == false)
				{
					try
					{
						// Make sure we are granted permissions to window handles of other controls.
						UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
						// The search walks the form's controls, which needs window permission. If
						// the permission is denied, the SecurityException is swallowed, the name
						// is kept, and the getter returns null; the search is tried again on the
						// next access.
						uiPermission.Assert();
                        
						// first try and find a non nested editor control with the specified name
						Control editorControl = Utilities.FindContainedControlByName(this.FindForm(), this.appointmentEditorControlName);

						// A control found under the name is kept only if it provides an embeddable
						// editor; any other control leaves the property null.
						if (editorControl is IProvidesEmbeddableEditor)
							this.appointmentEditorControl = editorControl;
						
						// null out name
						this.appointmentEditorControlName = null;
					}
					catch (SecurityException)
					{
					}
				}

				return this.appointmentEditorControl;

			}
			set
			{
				if (value != this.appointmentEditorControl)
				{
					// check to make sure the control exposes an EmbeddableEditor property
					if (value != null)
					{
						// Throw an exception if the specified control does not implement 
						// IProvidesEmbeddableEditor interface.
						// 
						if ( !( value is IProvidesEmbeddableEditor ) )
							throw new ArgumentException( SR.GetString ( "LER_Exception_EditorControl", value.Name ) );
					}

					
					this.appointmentEditorControl = value;

					// An explicit value replaces any pending name lookup, so a stored name can
					// never override it later.
					this.appointmentEditorControlName = null;

					// notify property change
					this.NotifyPropChange( PropertyIds.AppointmentEditorControl );
				}
			}
		}


		#endregion AppointmentEditorControl

		#region ResetAppointmentEditorControl

		/// <summary>
		/// Resets the AppointmentEditorControl property to its default state.
		/// </summary>
		/// <seealso cref="AppointmentEditorControl"/>
		/// <seealso cref="ResetAppointmentEditor"/>
		/// <seealso cref="ShouldSerializeAppointmentEditor"/>
		/// <seealso cref="ResetAppointmentEditorControl"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppointmentEditorControl()
		{
			this.AppointmentEditorControl = null;
		}


		#endregion ResetAppointmentEditorControl

		#region ShouldSerializeAppointmentEditorControl

		/// <summary>
		/// Determines whether the AppointmentEditorControl should be serialized or reset.
		/// </summary>
		/// <seealso cref="AppointmentEditorControl"/>
		/// <seealso cref="AppointmentEditor"/>
		/// <seealso cref="ResetAppointmentEditorControl"/>
		/// <seealso cref="ShouldSerializeAppointmentEditor"/>
		public bool ShouldSerializeAppointmentEditorControl()
		{
			return this.appointmentEditorControl != null;
		}


		#endregion ShouldSerializeAppointmentEditorControl

		#region IsInEditMode

		/// <summary>
		/// Indicates whether an Appointment is currently in Edit mode.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		 Browsable(false)]
		public bool IsInEditMode
		{
			get
			{
				return this.EditorInfoProvider.IsInEditMode;
			}
		}


		#endregion IsInEditMode

		#region ShowEditorButtons

		/// <summary>
		/// Determines when an embedded editors spin/drop-down buttons are displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property can be used to determine when the visual element in a cell containing an embeddable editor that supports displaying spin buttons and/or 
		/// a drop down list or calendar surface. The following options are available:
		/// </p>
		/// <p class="body">
		/// <b>Default:</b> The spin buttons and/or drop down button will be visible only when the cell is in edit mode. This is the default setting.<br />
		/// <b>Never:</b> The spin buttons and/or drop down button will never be visible.<br />
		/// <b>Always:</b> The spin buttons and/or drop down button will always be visible.<br />
		/// </p>
		/// </remarks>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// <seealso cref="EmbeddableTextBox"/>
		/// <seealso cref="EmbeddableMaskedEditBox"/>
		/// <seealso cref="EmbeddableDateTimeEditor"/>
		/// <seealso cref="ShowEditorButtons"/>
		[LocalizedDescription("LDR_P_ShowEditorButtons"),
		 LocalizedCategory("LC_Behavior")]
		public ShowEditorButtons ShowEditorButtons
		{
			get
			{
				return this.showEditorButtons;
			}

			set
			{
				if (value != this.showEditorButtons)
				{
					// Undefined enum values are rejected before the field is changed.
					if (!Enum.IsDefined(typeof(ShowEditorButtons), value))
					{
						throw new ArgumentException("Invalid ShowEditorButtons value.");
					}

					this.showEditorButtons = value;

					// Notify property change
					this.NotifyPropChange(PropertyIds.ShowEditorButtons);

                    if (this.ControlUIElement != null)
                        this.ControlUIElement.DirtyChildElements(true);

				}
			}
		}


		#endregion ShowEditorButtons

		#region ResetShowEditorButtons

		/// <summary>
		/// Resets ShowEditorButtons to its default value.
		/// </summary>
		/// <seealso cref="ShowEditorButtons"/>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// <seealso cref="EmbeddableTextBox"/>
		/// <seealso cref="EmbeddableMaskedEditBox"/>
		/// <seealso cref="EmbeddableDateTimeEditor"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowEditorButtons()
		{
			this.ShowEditorButtons = defaultShowEditorButtons;
		}


		#endregion ResetShowEditorButtons

		#region ShouldSerializeShowEditorButtons

		/// <summary>
		/// Determines whether the ShowEditorButtons property should be serialized or reset.
		/// </summary>
		/// <seealso cref="ShowEditorButtons"/>
		protected bool ShouldSerializeShowEditorButtons()
		{
			return !(this.showEditorButtons == defaultShowEditorButtons);
		}

		#endregion ShouldSerializeShowEditorButtons
		#endregion EditorControl Interface

		#region AdditionalTimeZoneLabel

		/// <summary>
		/// Gets or sets the Label of the AdditionalTimeZone.  The string will be displayed in the TimeSlotDescriptorArea.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_AdditionalTimeZoneLabel")]
		[LocalizedCategory("LC_Appearance")]
		public string AdditionalTimeZoneLabel
		{
			get
			{
				// A null label is normalised to empty on read, so serialization and callers never
				// see null.
				if (this.additionalTimeZoneLabel == null)
					this.additionalTimeZoneLabel = String.Empty;

				return this.additionalTimeZoneLabel;
			}
			set
			{
				if (value != this.additionalTimeZoneLabel)
				{
					this.additionalTimeZoneLabel = value;
					this.NotifyPropChange(PropertyIds.AdditionalTimeZoneLabel);
					if (this.ControlUIElement != null)
					{
						this.ControlUIElement.DirtyChildElements(true);
					}
				}
			}
		}


		#endregion // AdditionalTimeZoneLabel

		#region ShouldSerializeAdditionalTimeZoneLabel

		/// <summary>
		/// For internal use.
		/// </summary>
		protected bool ShouldSerializeAdditionalTimeZoneLabel()
		{
			return this.AdditionalTimeZoneLabel.Length > 0;
		}


		#endregion // ShouldSerializeAdditionalTimeZoneLabel

		#region ResetAdditionalTimeZoneLabel

		/// <summary>
		/// Resets the AdditionalTimeZoneLabel property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAdditionalTimeZoneLabel()
		{
			this.AdditionalTimeZoneLabel = String.Empty;
		}


		#endregion //ResetAdditionalTimeZoneLabel 

		#region CurrentTimeZoneLabel

		/// <summary>
		/// Gets or sets the Label of the CurrentTimeZone.  The string will be displayed in the TimeSlotDescriptorArea.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_CurrentTimeZoneLabel")]
		public string CurrentTimeZoneLabel
		{
			get
			{
				// A null label is normalised to empty on read, so serialization and callers never
				// see null.
				if (this.currentTimeZoneLabel == null)
					this.currentTimeZoneLabel = String.Empty;

				return this.currentTimeZoneLabel;
			}
			set
			{
				if (value != this.currentTimeZoneLabel)
				{
					this.currentTimeZoneLabel = value;
					this.NotifyPropChange(PropertyIds.CurrentTimeZoneLabel);
					if (this.ControlUIElement != null)
					{
						this.ControlUIElement.DirtyChildElements(true);
					}
				}
			}
		}


		#endregion // CurrentTimeZoneLabel

		#region ShouldSerializeCurrentTimeZoneLabel

		/// <summary>
		/// For internal use.
		/// </summary>
		protected bool ShouldSerializeCurrentTimeZoneLabel()
		{
			return this.CurrentTimeZoneLabel.Length > 0;
		}


		#endregion // ShouldSerializeCurrentTimeZoneLabel

		#region ResetCurrentTimeZoneLabel

		/// <summary>
		/// Resets the CurrentTimeZoneLabel property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCurrentTimeZoneLabel()
		{
			this.CurrentTimeZoneLabel = String.Empty;
		}


		#endregion //ResetCurrentTimeZoneLabel 

		#region AdditionalTimeZoneUtcOffset

		/// <summary>
		/// Gets or sets the TimeSpan to measure the offset of the AdditionalTimeZone from Coordinated Universal Time (UTC).
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_UltraDayView_P_AdditionalTimeZoneUtcOffset" ) ]
		[TypeConverter(typeof(TimeZoneUtcOffsetTypeConverter))]
		[ Editor( typeof(Infragistics.Win.UltraWinSchedule.TimeZoneUtcOffsetTypeEditor), typeof(System.Drawing.Design.UITypeEditor) ) ]
		public TimeSpan AdditionalTimeZoneUtcOffset
		{
			get
			{
				return this.additionalTimeZoneUtcOffset;
			}
			set
			{
				if (value != this.additionalTimeZoneUtcOffset)
				{
					// Only the Hours component is checked, so the accepted range is -13 to +12
					// whole hours. Minutes and seconds are not limited, and a span of a day or
					// more is judged by its Hours part alone.
					if (value.Hours > 12 || value.Hours < -13)
						throw new Exception(SR.GetString("LE_UltraDayView_AdditionalTimeZoneUtcOffset_InvalidTimeSpan"));
						
					this.additionalTimeZoneUtcOffset = value;
					this.NotifyPropChange(PropertyIds.AdditionalTimeZoneUtcOffset);
					if (this.ControlUIElement != null)
					{
						this.ControlUIElement.DirtyChildElements(true);
					}
				}
			}
		}


		#endregion // AdditionalTimeZoneUtcOffset

		#region ShouldSerializeAdditionalTimeZoneUtcOffset

		/// <summary>
		/// For internal use.
		/// </summary>
		protected bool ShouldSerializeAdditionalTimeZoneUtcOffset()
		{
			return this.AdditionalTimeZoneUtcOffset != TimeSpan.Zero;
		}


		#endregion // ShouldSerializeAdditionalTimeZoneUtcOffset

		#region ResetAdditionalTimeZoneUtcOffset

		/// <summary>
		/// Resets the AdditionalTimeZoneUtcOffset property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAdditionalTimeZoneUtcOffset()
		{
			this.AdditionalTimeZoneUtcOffset = TimeSpan.Zero;
		}


		#endregion //ResetAdditionalTimeZoneUtcOffset 

		#region AdditionalTimeZoneVisible

		/// <summary>
		/// Gets/sets a bool indicating whether the the AdditionalTimeZone is visible in the TimeSlotDescriptorArea.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_AdditionalTimeZoneVisible")]
		[LocalizedCategory("LC_Appearance")]
		public bool AdditionalTimeZoneVisible
		{
			get
			{
				return this.additionalTimeZoneVisible;
			}
				
			set
			{
				if (value != this.additionalTimeZoneVisible)
				{
					this.additionalTimeZoneVisible = value;
					// Showing or hiding the second time zone changes how wide the descriptor area
					// must be.
					this.TimeSlotDescriptorAreaMetrics.WidthDirty = true;
					this.NotifyPropChange(PropertyIds.AdditionalTimeZoneVisible);
					if (this.ControlUIElement != null)
					{
						this.ControlUIElement.DirtyChildElements(true);
					}
				}
			}
		}


		#endregion // AdditionalTimeZoneVisible

		#region ResetAdditionalTimeZoneVisible

		/// <summary>
		/// Resets the AdditionalTimeZoneVisible property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAdditionalTimeZoneVisible()
		{
			this.AdditionalTimeZoneVisible = false;
		}


		#endregion //ResetAdditionalTimeZoneVisible 

		#region AppointmentShadowVisible

		/// <summary>
		/// Gets or sets a flag indicating if the Shadow is to be displayed for an element.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_AppointmentShadowVisible")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AppointmentShadowVisible
		{
			get
			{
				return this.appointmentShadowVisible;
			}
			set
			{
				if (value != this.appointmentShadowVisible)
				{
					this.appointmentShadowVisible = value;
					this.NotifyPropChange(PropertyIds.AppointmentShadowVisible);
                    
                    if (this.ControlUIElement != null)
                        this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		#endregion // AppointmentShadowVisible

		#region ShouldSerializeAppointmentShadowVisible

		/// <summary>
		/// For internal use.
		/// </summary>
		protected bool ShouldSerializeAppointmentShadowVisible()
		{
			return this.AppointmentShadowVisible != DefaultableBoolean.Default;
		}


		#endregion // ShouldSerializeAppointmentShadowVisible

		#region ResetAppointmentShadowVisible

		/// <summary>
		/// Resets the AppointmentShadowVisible property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentShadowVisible()
		{
			this.AppointmentShadowVisible = DefaultableBoolean.Default;
		}


		#endregion //ResetAppointmentShadowVisible 

		#region AppointmentShadowVisibleResolved

		/// <summary>
		/// For internal use.
		/// </summary>
		[Browsable(false), 
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AppointmentShadowVisibleResolved
		{
			get
			{
				// Default resolves to true only under the Office2003 view style; any other style
				// gives false.
				if (this.AppointmentShadowVisible == DefaultableBoolean.True)
					return true;
				else
					if (this.AppointmentShadowVisible == DefaultableBoolean.False)
					return false;
				else
					return this.CalendarLook.ViewStyle == ViewStyle.Office2003;
			}
		}

		#endregion // AppointmentShadowVisibleResolved

		#region CurrentTimeIndicatorVisible

		/// <summary>
		/// Gets or sets a flag indicating if the CurrentTimeIndicator is to be displayed for an element.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_CurrentTimeIndicatorVisible")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean CurrentTimeIndicatorVisible
		{
			get
			{
				return this.currentTimeIndicatorVisible;
			}
			set
			{
				if (value != this.currentTimeIndicatorVisible)
				{
					this.currentTimeIndicatorVisible = value;
					this.NotifyPropChange(PropertyIds.CurrentTimeIndicatorVisible);
					// Visibility is checked again after the change notification, so that a marker
					// turned on or off takes effect at once.
					this.VerifyCurrentTimeIndicatorVisibility();
                    
                    if (this.ControlUIElement != null)
                        this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		#endregion // CurrentTimeIndicatorVisible

		#region ShouldSerializeCurrentTimeIndicatorVisible

		/// <summary>
		/// For internal use.
		/// </summary>
		protected bool ShouldSerializeCurrentTimeIndicatorVisible()
		{
			return this.CurrentTimeIndicatorVisible != DefaultableBoolean.Default;
		}


		#endregion // ShouldSerializeCurrentTimeIndicatorVisible

		#region ResetCurrentTimeIndicatorVisible

		/// <summary>
		/// Resets the CurrentTimeIndicatorVisible property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCurrentTimeIndicatorVisible()
		{
			this.CurrentTimeIndicatorVisible = DefaultableBoolean.Default;
		}


		#endregion //ResetCurrentTimeIndicatorVisible 

		#region CurrentTimeIndicatorVisibleResolved

		/// <summary>
		/// For internal use.
		/// </summary>
		[Browsable(false), 
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CurrentTimeIndicatorVisibleResolved
		{
			get
			{
				// Default resolves to true only under the Office2003 view style; any other style
				// gives false.
				if (this.CurrentTimeIndicatorVisible == DefaultableBoolean.True)
					return true;
				else
					if (this.CurrentTimeIndicatorVisible == DefaultableBoolean.False)
					return false;
				else
					return this.CalendarLook.ViewStyle == 
								ViewStyle.Office2003;
			}
		}

		#endregion // CurrentTimeIndicatorVisibleResolved

		#region DayTextFormat

		/// <summary>
		/// Gets/sets the DayText format for the VisibleDays headers.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_DayTextFormat")]
		public string DayTextFormat
		{
			get { return this.dayTextFormat; }
			set
			{
				if (this.dayTextFormat != value)
				{
					this.dayTextFormat = value;
					this.NotifyPropChange(PropertyIds.DayTextFormat);
					if (this.ControlUIElement != null)
					{
						this.ControlUIElement.DirtyChildElements(true);
					}
				}
			}
		}

		#endregion DayTextFormat

		#region ShouldSerializeDayTextFormat

		/// <summary>
		/// Determines whether the DayTextFormat property should be serialized 
		/// </summary>
		protected bool ShouldSerializeDayTextFormat()
		{
			// Both null and empty count as the default, so neither is serialized.
			return this.dayTextFormat != null && this.dayTextFormat.Length > 0;
		}


		#endregion // ShouldSerializeDayTextFormat

		#region ResetDayTextFormat

		/// <summary>
		/// Resets the DayTextFormat property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDayTextFormat()
		{
			this.DayTextFormat = String.Empty;
		}


		#endregion //ResetDayTextFormat 

		#region TimeSlotDescriptorLabelStyle

		/// <summary>
		/// Gets/sets the TimeSlotDescriptorLabelStyle used to display TimeSlotDescriptor labels for TimeSlots. Default value is TimeSlotDescriptorLabelStyle.Default.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_TimeSlotDescriptorLabelStyle")]
		[DefaultValue(TimeSlotDescriptorLabelStyle.Default)]
		[LocalizedCategory("LC_Appearance")]
		public TimeSlotDescriptorLabelStyle TimeSlotDescriptorLabelStyle
		{
			get
			{
				return this.timeSlotDescriptorLabelStyle;
			}
			set
			{
				if (value != this.timeSlotDescriptorLabelStyle)
				{
					// Undefined enum values are rejected before the field is changed.
					if (Enum.IsDefined(typeof(TimeSlotDescriptorLabelStyle), value) == false)
						throw new ArgumentException();

					this.timeSlotDescriptorLabelStyle = value;
					// The label style changes the descriptor text, and so the width of the
					// descriptor area.
					this.TimeSlotDescriptorAreaMetrics.WidthDirty = true;
					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange(PropertyIds.TimeSlotDescriptorLabelStyle);
				}
			}
		}


		#endregion // TimeSlotDescriptorLabelStyle

		#region TimeSlotDescriptorLabelStyleResolved

		/// <summary>
		/// Returns the resolved TimeSlotDescriptorLabelStyle Value.
		/// </summary>
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TimeSlotDescriptorLabelStyle TimeSlotDescriptorLabelStyleResolved
		{
			get
			{
				TimeSlotDescriptorLabelStyle tSDLS = this.timeSlotDescriptorLabelStyle;

				if (tSDLS == TimeSlotDescriptorLabelStyle.Default)
				{
					// With Default, the numeric value of the interval decides the label style:
					// enum values below 5 label every slot, 5 and above label only the hours.
					// Changing the numeric order of TimeSlotInterval members changes this switch
					// point.
					if ((int)this.timeSlotInterval < 5)
						return TimeSlotDescriptorLabelStyle.EveryTimeSlot;
					else
						return TimeSlotDescriptorLabelStyle.HourOnly;
				}
				else
					return this.timeSlotDescriptorLabelStyle;
			}
		}


		#endregion // TimeSlotDescriptorLabelStyleResolved

		#region DefaultWorkingHourTimeSlotBackColor

		/// <summary>
		/// Returns the appropriate background color for a working hour TimeSlot.
		/// </summary>
		[ Browsable(false ), 
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Color DefaultWorkingHourTimeSlotBackColor
		{
			get
			{
				Color defaultWorkingHourTimeSlotBackColor = Color.Empty;

				// Any view style without its own case falls back to the Standard colour.
				switch (this.CalendarLook.ViewStyle)
				{
					case ViewStyle.Office2003:
					{
						defaultWorkingHourTimeSlotBackColor = Infragistics.Win.UltraWinSchedule.Outlook2003Colors.WorkingHourTimeSlotBackColor; 
					}
						break;

					case ViewStyle.Standard:
					default:
					{
						defaultWorkingHourTimeSlotBackColor = Color.FromArgb( 255, 255, 191 );
					}
						break;
				}
				
				return defaultWorkingHourTimeSlotBackColor;
			}
		}


		#endregion // DefaultWorkingHourTimeSlotBackColor

		#region DefaultNonWorkingHourTimeSlotBackColor

		/// <summary>
		/// Returns the appropriate background color for a non-Working Hour TimeSlot.
		/// </summary>
		[ Browsable(false), 
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Color DefaultNonWorkingHourTimeSlotBackColor
		{
			get
			{
				Color defaultNonWorkingHourTimeSlotBackColor = Color.Empty;

				// Any view style without its own case falls back to the Standard colour.
				switch (this.CalendarLook.ViewStyle)
				{
					case ViewStyle.Office2003:
					{
						defaultNonWorkingHourTimeSlotBackColor = Infragistics.Win.UltraWinSchedule.Outlook2003Colors.NonWorkingHourTimeSlotBackColor; 
					}
						break;

					case ViewStyle.Standard:
					default:
					{
						defaultNonWorkingHourTimeSlotBackColor = Color.FromArgb( 181, 181, 0 );
					}
						break;
				}
				
				return defaultNonWorkingHourTimeSlotBackColor;
			}
		}


		#endregion // DefaultNonWorkingHourTimeSlotBackColor

		#region PerformAction

		/// <summary>
		/// Performs a specified action on the control.
		/// </summary>
		/// <param name="actionCode">An UltraDayViewAction constant specifying the action to be executed. </param>
		/// <returns>Returns true if the action is sucessfully applied.</returns>
		/// <seealso cref="UltraDayView.PerformKeyAction"/>
		public virtual bool PerformAction(UltraDayViewAction actionCode)
		{
			return this.PerformKeyAction(actionCode, false, false);
		}


		#endregion // PerformAction

		#region PerformKeyAction

		/// <summary>
		/// Performs a specified action on the control based on keyboard actions.
		/// </summary>
		/// <param name="actionCode">An UltraDayViewAction constant specifying the action to be executed. </param>
		/// <param name="shift">Parameter indicating whether or not the shift key is being pressed.</param>
		/// <param name="control">Parameter indicating whether or not the control key is being pressed.</param>
		/// <returns>Returns true if the action is sucessfully applied.</returns>
		/// <seealso cref="UltraDayView.PerformAction"/>
		public virtual bool PerformKeyAction(UltraDayViewAction actionCode, bool shift, bool control)
		{
			// Actions that the key mappings disallow in the current state return false before the
			// Before event fires. Once the Before event is not cancelled, the After event always
			// fires, whatever the helper returns.
			if (!this.KeyActionMappings.IsActionAllowed(actionCode, (long)this.CurrentState))
				return false;
			BeforeDayViewPerformActionEventArgs e = new BeforeDayViewPerformActionEventArgs(actionCode);
			this.FireEvent(DayViewEventIds.BeforePerformAction, e);
			if (e.Cancel==true)
			{
				return false;
			}
			bool b = this.PerformKeyActionHelper(actionCode, shift, control);
			AfterDayViewPerformActionEventArgs afterEvent = new AfterDayViewPerformActionEventArgs(actionCode);
			this.FireEvent(DayViewEventIds.AfterPerformAction, afterEvent);
			return b;
		}

		/// <summary>
		/// Helper used by PerformKeyAction
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		/// <returns></returns>
		private bool PerformKeyActionHelper(UltraDayViewAction actionCode, bool shift, bool control)
		{
			// If ActiveOwnerLocked flag is set, that means we shouldn't force
			// the calendar to select a column or appointment if none selected.
			//
			if (this.ActiveOwnerLocked)
			{
				shift   = false;
				control = false;
			}

			switch (actionCode)
			{
				case UltraDayViewAction.NextTimeSlot:
				{
					return this.PerformActionNextTimeSlot(shift, control);
				}

				case UltraDayViewAction.PreviousTimeSlot:
				{
					return this.PerformActionPreviousTimeSlot(shift, control);
				}

				case UltraDayViewAction.SameTimeSlotNextDay:
				{
					return this.PerformActionSameTimeSlotNextDay(shift, control);
				}

				case UltraDayViewAction.SameTimeSlotPreviousDay:
				{
					return this.PerformActionSameTimeSlotPreviousDay(shift, control);
				}

				case UltraDayViewAction.FirstWorkingHourTimeSlot:
				{
					return this.PerformActionWorkingHourTimeSlot(
						true, shift, control);
				}

				case UltraDayViewAction.LastWorkingHourTimeSlot:
				{
					return this.PerformActionWorkingHourTimeSlot(
						false, shift, control);
				}

				case UltraDayViewAction.PageUp:
				{
					return this.PerformActionPageUp(shift, control);
				}

				case UltraDayViewAction.PageDown:
				{
					return this.PerformActionPageDown(shift, control);
				}

				case UltraDayViewAction.NextVisibleDay:
				{
					return this.PerformActionNextVisibleDay(shift, control);
				}

				case UltraDayViewAction.PreviousVisibleDay:
				{
					return this.PerformActionPreviousVisibleDay(shift, control);
				}

				// Delete key deletes selected appointments
				case UltraDayViewAction.DeleteSelectedAppointments:
				{
					return this.PerformActionDeleteSelectedAppointments(shift, control);
				}

				// keystrokes for add, save and discard
				case UltraDayViewAction.EndCurrentEditSaveChanges:
				{
					this.InPlaceApptEditManager.EndCurrentEdit(true);
					return true;
				}

				case UltraDayViewAction.EndCurrentEditDiscardChanges:
				{
					this.InPlaceApptEditManager.EndCurrentEdit(false);
					return true;
				}

				case UltraDayViewAction.EnterEditMode:
				{
					// With no selected appointment there is nothing to edit, so the action reports
					// failure.
					if (this.CalendarInfo.SelectedAppointments.Count == 0)
						return false;

					Appointment appt = this.CalendarInfo.SelectedAppointments[0];

					// get the start and end dates of the appt as dates with no time
					DateTime apptStartDate = appt.StartDateTime.Date;
					DateTime apptEndDate   = appt.EndDateTime.Date;

					// Loop thru the visible days to see if the appt falls within one of them
					foreach( VisibleDay vDay in this.VisibleDays )
					{
						// Only the first selected appointment is edited. Dates are compared
						// without their time part, so an appointment that ends on a later day
						// matches every visible day between its start and end dates.
						if (vDay.Date >= apptStartDate && vDay.Date <= apptEndDate)
						{
							DateTime dateKey = vDay.Date;
						
							this.InPlaceApptEditManager.StartEdit(appt, dateKey, false, false);
							return true;
						}
					}
					return false;
				}

				case UltraDayViewAction.CreateAppointmentAndEnterEditMode:
				{
					Appointment newAppt = null;
					// A selected time slot takes precedence over selected days. If neither is
					// selected, no appointment is created and the method returns false.
					if ((this.CurrentState & UltraDayViewState.TimeSlotSelected) == UltraDayViewState.TimeSlotSelected)
					{
						// create a new appointment based on the selected timeslot
						newAppt = new Appointment(
							this.CalendarInfo, 
							this.selectedTimeSlotRange.StartDateTime, 
							this.selectedTimeSlotRange.EndDateTime.AddMinutes(1),
							String.Empty);
					}
					else if ( (this.CurrentState & UltraDayViewState.VisibleDaySelected ) == UltraDayViewState.VisibleDaySelected )
					{
						// create a new all day appointment based on the selected days
						DateTime dateStart = this.SelectedVisibleDays[0].Date;
						DateTime startDate = dateStart.Date;
						DateTime dateEnd = this.SelectedVisibleDays[this.SelectedVisibleDays.Count - 1].Date;
						// The all day appointment spans from midnight of the first selected day to
						// the latest time of the last selected day. This relies on
						// SelectedVisibleDays being in date order.
						DateTime endDate   = UltraCalendarInfo.ForceLatestTimeOfDay(dateEnd.Date);
						newAppt = new Appointment(
							this.CalendarInfo, 
							startDate, endDate,
							String.Empty);
						newAppt.AllDayEvent = true;

					}

					// if we crated an appointment, enter the in place editing mode
					if (null != newAppt)
					{
						// The new appointment belongs to the active owner.
						newAppt.Owner = this.ActiveOwner;

						// Loop thru the visible days to see if the appt falls within one of them
						foreach( VisibleDay vDay in this.VisibleDays )
						{
							// An appointment can only be edited in place on a day that is shown.
							// The first visible day inside the appointment's date range becomes
							// the edit key, and if no visible day overlaps, nothing is edited and
							// the method returns false.
							if (vDay.Date >= newAppt.StartDateTime.Date && vDay.Date <= newAppt.EndDateTime.Date)
							{
								this.autoCreatedAppointment = newAppt;

								DateTime dateKey = vDay.Date;
						
								this.InPlaceApptEditManager.StartEdit(newAppt, dateKey, false, false);

								// if we aren't in edit mode, the auto created appt must not have been accepted.
								// Discard it here.
								if (!this.IsInEditMode && this.autoCreatedAppointment != null)
								{
									this.autoCreatedAppointment.Dispose();
									this.autoCreatedAppointment = null;
								}

								return true;
							}
						}
						return false;
					}
					return false;
				}

				case UltraDayViewAction.SameTimeSlotNextColumn:
				{
					return this.PerformActionSameTimeSlotNextColumn(shift, control);
				}

				case UltraDayViewAction.SameTimeSlotPreviousColumn:
				{
					return this.PerformActionSameTimeSlotPreviousColumn(shift, control);
				}

				case UltraDayViewAction.NextColumn:
				{
					return this.PerformActionNextColumn(shift, control);
				}

				case UltraDayViewAction.PreviousColumn:
				{
					return this.PerformActionPreviousColumn(shift, control);
				}

				default:
					// Reaching this branch means an action code has no handler; in release builds
					// it simply returns false.
					System.Diagnostics.Debug.Assert(false, "Invalid action code in UltraDayView.PerformKeyAction");
					return false;
			}
		}


		#endregion // PerformKeyAction

		#region EnsureTimeSlotVisible

		/// <summary>
		/// Scrolls the <see cref="DayView.TimeSlotScrollbarMetrics"/>'s value if necessary to bring the specified 
		/// TimeSlot into view.
		/// </summary>
		/// <param name="timeSlotIndex">The zero-based index of the <see cref="TimeSlot"/> to be scrolled into view</param>
		/// <param name="forceIntoFirstTimeSlot">Indicates whether to scroll the <see cref="TimeSlotScrollbarMetrics"/>.<see cref="ScrollbarMetrics.Value"/> so that the specified  
		/// <see cref="TimeSlot"/> is the first visible <see cref="TimeSlot"/>.</param>
		/// <returns>True if scrolling was necessary.</returns>
		/// <exception cref="ArgumentOutOfRangeException">the value of <i>timeSlotIndex</i> is greater than <see cref="TimeSlot.Index"/> of the last <see cref="TimeSlot"/></exception>
		/// <remarks>
		/// <p class="body">This method is used to scroll <see cref="TimeSlot"/> instances into view.  Because the <see cref="DayView.TimeSlotScrollbarMetrics"/> <see cref="ScrollbarMetrics.Value"/>
		/// property doesn't directly translate into a particular given <see cref="TimeSlot"/>, the feature can be used to
		/// calculate the appropriate value. If the <i>forceIntoFirstTimeSlot</i> value is 
		/// <b>true</b>, then the method ensures that the specified <see cref="TimeSlot"/> is scrolled to the 
		/// first visible <see cref="TimeSlot"/> in the view area. If it is false and the instance is already
		/// in view as it stands, then no scrolling will occur.
		/// </p>
		/// <p class="body">Finally, the <see cref="DayView.TimeSlotScrollbarMetrics"/> had better be
		/// non-null if one is to call this method, as it will result in a null-reference exception
		/// if it is not.</p>
		/// </remarks>
		public bool EnsureTimeSlotVisible(int timeSlotIndex, bool forceIntoFirstTimeSlot)
		{
			// The valid range is 0 to TotalTimeSlots minus 1.
			if (timeSlotIndex >= this.TotalTimeSlots || timeSlotIndex < 0)
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_75"), 
					SR.GetString("LE_V2_Exception_140"));
			// otherwise, check if the date is currently visible 
			if (timeSlotIndex < this.FirstVisibleTimeSlotIndex || forceIntoFirstTimeSlot) 
			{
				this.ResetTimeSlotScrollbarMetrics();

				this.FirstVisibleTimeSlotIndex = timeSlotIndex;
				return true;
			} 
			else if (timeSlotIndex > this.LastVisibleTimeSlotIndex) 
			{
				this.ResetTimeSlotScrollbarMetrics();

				this.FirstVisibleTimeSlotIndex = 
					timeSlotIndex - this.TotalVisibleTimeSlots + 1;
				return true;
			} 

			return false;

		}


		#endregion // EnsureTimeSlotVisible

		#region EnsureTimeSlotVisible Overload

		/// <summary>
		/// Scrolls the <see cref="DayView.TimeSlotScrollbarMetrics"/>'s value if necessary to bring the specified 
		/// TimeSlot into view.
		/// </summary>
		/// <param name="hour">The hour component of the time specified by the TimeSlot.</param>
		/// <param name="minute">The minute component of the time specified by the TimeSlot. This value must be 0,15,30 or 45 if the TimeSlotInterval is FifteenMinutes.</param>
		/// <param name="forceIntoFirstTimeSlot">Indicates whether to scroll the <see cref="DayView.TimeSlotScrollbarMetrics"/> <see cref="ScrollbarMetrics.Value"/> so that the specified  
		/// <see cref="TimeSlot"/> is the first visible <see cref="TimeSlot"/>.</param>
		/// <returns>True if scrolling was necessary.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The Hour value is less than 0 or greater than 23</exception>
		/// <exception cref="ArgumentOutOfRangeException">The Minute value is less than 0 or greater than 59</exception>
		/// <remarks>
		/// <p class="body">This method is used to scroll <see cref="TimeSlot"/> instances into view.  Because the <see cref="DayView.TimeSlotScrollbarMetrics"/> <see cref="ScrollbarMetrics.Value"/>
		/// property doesn't directly translate into a particular given <see cref="TimeSlot"/>, the feature can be used to
		/// calculate the appropriate value. If the <i>forceIntoFirstTimeSlot</i> value is 
		/// <b>true</b>, then the method ensures that the specified <see cref="TimeSlot"/> is scrolled to the 
		/// first visible <see cref="TimeSlot"/> in the view area. If it is false and the instance is already
		/// in view as it stands, then no scrolling will occur.
		/// </p>
		/// <p class="body">Finally, the <see cref="DayView.TimeSlotScrollbarMetrics"/> had better be
		/// non-null if one is to call this method, as it will result in a null-reference exception
		/// if it is not.</p>
		/// </remarks>
		public bool EnsureTimeSlotVisible(int hour, int minute, bool forceIntoFirstTimeSlot)
		{
			if (hour < 0 || hour > 23)
				throw new ArgumentOutOfRangeException (SR.GetString("LE_ArgumentOutOfRangeException_77"), 
					SR.GetString("LE_V2_Exception_141"));

			if (minute < 0 || minute > 59)
				throw new ArgumentOutOfRangeException (SR.GetString("LE_ArgumentOutOfRangeException_79"), 
					SR.GetString("LE_V2_Exception_142"));

			
			// Only the time of day matters here; the date part is a placeholder passed to
			// GetTimeSlotFromTime, which maps the time to a slot index. The index check in the
			// other overload still applies to its result.
			DateTime value = new DateTime(1,1,1,hour,minute,0);
			
			return this.EnsureTimeSlotVisible(this.TimeSlots.GetTimeSlotFromTime(value), forceIntoFirstTimeSlot );
		}


		#endregion // EnsureTimeSlotVisible Overload
	}
	#endregion // UltraDayView
}
