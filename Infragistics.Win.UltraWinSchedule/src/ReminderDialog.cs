/*
 * Shows pending appointment reminders in a list, one row per appointment, with the Appointment in
 * the row's Tag and a relative due-time text in its second column that a one-minute timer keeps
 * current. AddAppointmentReminder adds or refreshes rows. The Dismiss, Snooze and Open buttons act
 * on the selected rows, or on the focused or first row when none is selected. Rows are removed
 * through internalRemoveItem, which raises removingItem so the selection handler ignores the
 * events that removal triggers. Closing is cancelled: the form snoozes what remains and hides, and
 * each hide fires AfterCloseReminderDialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Summary description for ReminderDialog.
	/// </summary>
	public class ReminderDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index 4 in the snooze list built by the constructor is the plain five-minute item, after
		/// three MinutesBefore entries and one HoursBefore entry.
		/// </summary>
		private const int defaultItemIndex = 4;

		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Button cmdDismissAll;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.Label lblSnooze;
		private System.Windows.Forms.Button cmdOpenItem;
		private System.Windows.Forms.Button cmdDismiss;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Button cmdSnooze;
		private System.Windows.Forms.ColumnHeader colSubject;
		private System.Windows.Forms.ColumnHeader colDue;
		private System.Windows.Forms.ComboBox cboSnoozeIntervals;
		private System.Windows.Forms.ListView lvwAppointments;
		private System.Windows.Forms.ImageList ilsReminder;
		private System.Windows.Forms.Timer tmrDueTime;

		private UltraCalendarInfo owningCalendarInfo = null;
		private SubObjectDisposedEventHandler subObjectDisposedEventHandler = null;
		/// <summary>
		/// A value of -1 gives rows no image; it becomes 0 once the calendar's ReminderImage is
		/// loaded as the first image.
		/// </summary>
		private int defaultImageIndex = -1;
		/// <summary>
		/// Set only while internalRemoveItem removes a row, so lvwAppointments_SelectedIndexChanged
		/// skips the selection changes that the removal raises.
		/// </summary>
		private bool removingItem = false;

		private System.ComponentModel.IContainer components;

		public ReminderDialog(UltraCalendarInfo owningCalendarInfo)
		{
			InitializeComponent();

			// The timer is created in the components container, so Dispose releases it with the
			// image list.
			this.tmrDueTime = Utilities.CreateTimer(this.components);

			// A 60000 ms interval refreshes the due-time column once a minute.
			this.tmrDueTime.Interval = 60000;
			this.tmrDueTime.Tick += new System.EventHandler(this.tmrDueTime_Tick);

			this.InitializeDialogStrings();

			// The null check runs only after the controls and strings are built, so those steps
			// happen even when the exception is thrown.
			if(owningCalendarInfo == null)
			{
				throw new System.ArgumentNullException();
			}

			this.owningCalendarInfo = owningCalendarInfo;

			// add snooze time descriptions to the combo box
			this.cboSnoozeIntervals.Items.AddRange(new object[] 
				{
					new SnoozeTimeItem(SnoozeIntervalUnits.MinutesBefore, 15),
					new SnoozeTimeItem(SnoozeIntervalUnits.MinutesBefore, 10),
					new SnoozeTimeItem(SnoozeIntervalUnits.MinutesBefore, 5),
					new SnoozeTimeItem(SnoozeIntervalUnits.HoursBefore, 0),
					new SnoozeTimeItem(SnoozeIntervalUnits.Minutes, 5),
					new SnoozeTimeItem(SnoozeIntervalUnits.Minutes, 10),
					new SnoozeTimeItem(SnoozeIntervalUnits.Minutes, 15),
					new SnoozeTimeItem(SnoozeIntervalUnits.Minutes, 30),
					new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 1),
					new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 2),
					new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 4),
					new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 8),
					new SnoozeTimeItem(SnoozeIntervalUnits.Hours, 12),
					new SnoozeTimeItem(SnoozeIntervalUnits.Days, 1),
					new SnoozeTimeItem(SnoozeIntervalUnits.Days, 2),
					new SnoozeTimeItem(SnoozeIntervalUnits.Days, 3),
					new SnoozeTimeItem(SnoozeIntervalUnits.Days, 4),
					new SnoozeTimeItem(SnoozeIntervalUnits.Days, 7)
				});

			// highlight the 5 minute snooze
			this.cboSnoozeIntervals.SelectedIndex = defaultItemIndex; 
			
			// use pre-made bell icon
			try
			{
				// The resource name is resolved relative to this type's namespace; any failure is
				// swallowed and the form keeps its default icon.
				System.IO.Stream stream = this.GetType().Module.Assembly.GetManifestResourceStream(this.GetType(), "bell.ico");
				this.Icon = new Icon(stream, 16, 16);
				stream.Close();
			}
			catch
			{
				// ignore icon errors
			}

			// This must follow the assignment of owningCalendarInfo, because it reads the
			// calendar's ReminderImage.
			this.LoadDefaultReminderImage();

			this.InitializeButtonSizes();
		}

		/// <summary>
		/// Applies localized button sizes while keeping Dismiss anchored at its bottom-right
		/// corner. With the designer layout, the corner is (438, 234) and the gap is 10; a 94x24
		/// Dismiss lands at (344, 210), and a 94-wide Open Item lands at X 344-(94+10)=240. Dismiss
		/// All is resized but not moved.
		/// </summary>
		private void InitializeButtonSizes()
		{
			// calculate the sizes of each of the buttons
			Size sizeDismissAll = (Size)SR.GetObject("ReminderDialogDismissAllButtonSize");
			Size sizeOpenItem = (Size)SR.GetObject("ReminderDialogOpenItemButtonSize");
			Size sizeDismiss = (Size)SR.GetObject("ReminderDialogDismissButtonSize");

			// The gap must be measured before any button is resized, or it would reflect the new
			// widths.
			int hSpacing = this.cmdDismiss.Left - this.cmdOpenItem.Right;
			
			Point location = new Point(this.cmdDismiss.Right, this.cmdDismiss.Bottom);

			// resize the buttons
			this.cmdDismiss.Size = sizeDismiss;
			this.cmdDismissAll.Size = sizeDismissAll;
			this.cmdOpenItem.Size = sizeOpenItem;

			// position them accordingly
			this.cmdDismiss.Location = new Point(location.X - sizeDismiss.Width, location.Y - sizeDismiss.Height);
			

			// After this, location.X is the left edge of Dismiss, so Open Item is placed one gap
			// to its left.
			location.X-=sizeDismiss.Width;

			this.cmdOpenItem.Location = new Point(location.X - (sizeOpenItem.Width + hSpacing), location.Y - sizeOpenItem.Height);
		}
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container holds the image list and the due-time timer.
			if( disposing )
			{
				if(this.components != null)
					this.components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Runs after InitializeComponent, so these localized texts replace the designer's literal
		/// ones.
		/// </summary>
		private void InitializeDialogStrings()
		{
			this.cmdDismissAll.Text = SR.GetString("ReminderDismissAll");
			this.colDue.Text = SR.GetString("ReminderDueIn");
			this.colSubject.Text = SR.GetString("LDR_AppointmentDialog_colSubject_Text");
			this.cmdOpenItem.Text = SR.GetString("ReminderOpenItem");
			this.cmdSnooze.Text = SR.GetString("ReminderSnooze");
			this.lblSnooze.Text = SR.GetString("ReminderClickSnooze");
			this.cmdDismiss.Text = SR.GetString("ReminderDismiss");
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdDismissAll = new System.Windows.Forms.Button();
			this.colDue = new System.Windows.Forms.ColumnHeader();
			this.cboSnoozeIntervals = new System.Windows.Forms.ComboBox();
			this.lvwAppointments = new System.Windows.Forms.ListView();
			this.colSubject = new System.Windows.Forms.ColumnHeader();
			this.ilsReminder = new System.Windows.Forms.ImageList(this.components);
			this.cmdOpenItem = new System.Windows.Forms.Button();
			this.cmdSnooze = new System.Windows.Forms.Button();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.lblSnooze = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.cmdDismiss = new System.Windows.Forms.Button();
			this.lblSubject = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdDismissAll
			// 
			this.cmdDismissAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdDismissAll.Location = new System.Drawing.Point(12, 210);
			this.cmdDismissAll.Name = "cmdDismissAll";
			this.cmdDismissAll.Size = new System.Drawing.Size(94, 24);
			this.cmdDismissAll.TabIndex = 4;
			this.cmdDismissAll.Text = "Dismiss &All";
			this.cmdDismissAll.Click += new System.EventHandler(this.cmdDismissAll_Click);
			// 
			// colDue
			// 
			this.colDue.Text = "Due in";
			this.colDue.Width = 100;
			// 
			// cboSnoozeIntervals
			// 
			this.cboSnoozeIntervals.DropDownWidth = 312;
			this.cboSnoozeIntervals.ItemHeight = 13;
			this.cboSnoozeIntervals.Location = new System.Drawing.Point(12, 258);
			this.cboSnoozeIntervals.Name = "cboSnoozeIntervals";
			this.cboSnoozeIntervals.Size = new System.Drawing.Size(324, 21);
			this.cboSnoozeIntervals.TabIndex = 8;
			// 
			// lvwAppointments
			// 
			this.lvwAppointments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.colSubject,
																							   this.colDue});
			this.lvwAppointments.FullRowSelect = true;
			this.lvwAppointments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwAppointments.HideSelection = false;
			this.lvwAppointments.LabelWrap = false;
			this.lvwAppointments.Location = new System.Drawing.Point(12, 78);
			this.lvwAppointments.Name = "lvwAppointments";
			this.lvwAppointments.Size = new System.Drawing.Size(424, 125);
			this.lvwAppointments.SmallImageList = this.ilsReminder;
			this.lvwAppointments.TabIndex = 3;
			this.lvwAppointments.View = System.Windows.Forms.View.Details;
			this.lvwAppointments.SelectedIndexChanged += new System.EventHandler(this.lvwAppointments_SelectedIndexChanged);
			// 
			// colSubject
			// 
			this.colSubject.Text = "Subject";
			this.colSubject.Width = 300;
			// 
			// ilsReminder
			// 
			this.ilsReminder.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilsReminder.ImageSize = new System.Drawing.Size(16, 16);
			this.ilsReminder.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmdOpenItem
			// 
			this.cmdOpenItem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdOpenItem.Location = new System.Drawing.Point(240, 210);
			this.cmdOpenItem.Name = "cmdOpenItem";
			this.cmdOpenItem.Size = new System.Drawing.Size(94, 24);
			this.cmdOpenItem.TabIndex = 5;
			this.cmdOpenItem.Text = "&Open Item";
			this.cmdOpenItem.Click += new System.EventHandler(this.cmdOpenItem_Click);
			// 
			// cmdSnooze
			// 
			this.cmdSnooze.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdSnooze.Location = new System.Drawing.Point(344, 258);
			this.cmdSnooze.Name = "cmdSnooze";
			this.cmdSnooze.Size = new System.Drawing.Size(94, 24);
			this.cmdSnooze.TabIndex = 9;
			this.cmdSnooze.Text = "&Snooze";
			this.cmdSnooze.Click += new System.EventHandler(this.cmdSnooze_Click);
			// 
			// picIcon
			// 
			this.picIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picIcon.Location = new System.Drawing.Point(10, 16);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(16, 16);
			this.picIcon.TabIndex = 0;
			this.picIcon.TabStop = false;
			// 
			// lblStartTime
			// 
			this.lblStartTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStartTime.Location = new System.Drawing.Point(31, 40);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(401, 16);
			this.lblStartTime.TabIndex = 1;
			this.lblStartTime.Text = "lblStartTime";
			// 
			// lblSnooze
			// 
			this.lblSnooze.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSnooze.Location = new System.Drawing.Point(12, 240);
			this.lblSnooze.Name = "lblSnooze";
			this.lblSnooze.Size = new System.Drawing.Size(316, 16);
			this.lblSnooze.TabIndex = 7;
			this.lblSnooze.Text = "&Click Snooze to be reminded again in:";
			// 
			// lblLocation
			// 
			this.lblLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLocation.Location = new System.Drawing.Point(31, 57);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(401, 16);
			this.lblLocation.TabIndex = 2;
			this.lblLocation.Text = "lblLocation";
			// 
			// cmdDismiss
			// 
			this.cmdDismiss.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdDismiss.Location = new System.Drawing.Point(344, 210);
			this.cmdDismiss.Name = "cmdDismiss";
			this.cmdDismiss.Size = new System.Drawing.Size(94, 24);
			this.cmdDismiss.TabIndex = 6;
			this.cmdDismiss.Text = "&Dismiss";
			this.cmdDismiss.Click += new System.EventHandler(this.cmdDismiss_Click);
			// 
			// lblSubject
			// 
			this.lblSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSubject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSubject.Location = new System.Drawing.Point(31, 16);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(401, 16);
			this.lblSubject.TabIndex = 0;
			this.lblSubject.Text = "lblSubject";
			// 
			// ReminderDialog
			// 
			this.AcceptButton = this.cmdSnooze;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(446, 293);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblLocation,
																		  this.cmdSnooze,
																		  this.cmdDismiss,
																		  this.cmdOpenItem,
																		  this.cboSnoozeIntervals,
																		  this.lblSnooze,
																		  this.lvwAppointments,
																		  this.lblStartTime,
																		  this.lblSubject,
																		  this.cmdDismissAll,
																		  this.picIcon});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ReminderDialog";
			this.Text = "frmReminder";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmReminder_Closing);
			this.VisibleChanged += new System.EventHandler(this.frmReminder_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Throws ArgumentNullException on null. The appointment gets a back-reference to this
		/// dialog before any row work is done.
		/// </summary>
		public void AddAppointmentReminder(Appointment appointment)
		{
			if(appointment == null)
			{
				throw new ArgumentNullException();
			}


			appointment.reminderDialog = this;	

			foreach(System.Windows.Forms.ListViewItem item in this.lvwAppointments.Items)
			{
				// An existing row for the same appointment is only refreshed. Returning here keeps
				// a second row from appearing and keeps the disposal handler from being attached
				// twice.
				if(appointment.IsSameAppointment(item.Tag as Appointment))
				{
					this.SetListItemValuesFromAppointment(item, appointment);
					return;
				}
			}

			// a new appointment was passed in

			System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem();

			this.SetListItemValuesFromAppointment(lvi, appointment);

			// When the appointment is disposed, OnSubObjectDisposedChanged removes its row.
			appointment.SubObjectDisposed+=this.SubObjectDisposedEventHandler;

			this.lvwAppointments.Items.Add(lvi);
			
			// A row is auto-selected only when it is the first row in an empty list.
			if(this.lvwAppointments.SelectedItems.Count == 0 && this.lvwAppointments.Items.Count == 1)
				lvi.Selected = true;

			// update the header info
			this.UpdateFormCaption();
			
			// re-enable the due time timer
			this.tmrDueTime.Enabled = true;
		}

		/// <summary>
		/// Fills a row from an appointment. A row may be new, with only its main column, or already
		/// filled, in which case only a changed due text is rewritten.
		/// </summary>
		private void SetListItemValuesFromAppointment(System.Windows.Forms.ListViewItem item, Appointment appt)
		{
			
			item.Text = appt.Subject;

			// An explicitly set Image on the appointment's appearance is appended to the image
			// list and used for the row; otherwise the default index applies.
			if(appt.HasAppearance && appt.Appearance.HasPropertyBeenSet(AppearancePropFlags.Image) && appt.Appearance.Image is Image)
			{
				this.ilsReminder.Images.Add((Image)appt.Appearance.Image);
				item.ImageIndex = this.ilsReminder.Images.Count - 1;
			}
			else
				item.ImageIndex = this.defaultImageIndex;

			string dueTime = this.GetDueTimeString(appt.StartDateTime);
			
			// A new ListViewItem holds only its main subitem, so the due text is added as the
			// second column; existing rows are repainted only when the text differs.
			if(item.SubItems.Count <= 1)
			{
				item.SubItems.Add(dueTime);
			}
			else if(item.SubItems[1].Text != dueTime)
			{
				item.SubItems[1].Text = GetDueTimeString(appt.StartDateTime);
				this.lvwAppointments.Invalidate(item.Bounds);
			}

			// Every handler reads the appointment back from Tag, so it must be set on each row.
			item.Tag = appt;
		}

		private void UpdateFormCaption()
		{
			// update the form title (not that it really matters)
			int items = this.lvwAppointments.Items.Count;
			
			// The multiple-reminders string is formatted with the row count, which also covers an
			// empty list.
			if(items == 1)
			{
				this.Text = SR.GetString("ReminderDialogTitleSingleReminder");
			}
			else
			{
				this.Text = SR.GetString("ReminderDialogTitleMultipleReminders",items);
			}
		}

		/// <summary>
		/// Picks the largest unit that fits: minutes below 60 minutes, hours below 24 hours, days
		/// below 7 days, weeks below 30 days, and otherwise 30-day months. Within a unit, 1.5 or
		/// more gives the plural text with the value, 0.5 or more gives the "one" text, and less
		/// gives the "zero" text. For example, a start 90 minutes ago is overdue at 90 minutes, too
		/// many for minutes, so hourDifference 1.5 gives the multiple-hours-overdue text.
		/// </summary>
		private string GetDueTimeString(DateTime apptStartTime)
		{
			TimeSpan difference = apptStartTime.Subtract(DateTime.Now);
			
			double minDifference = difference.TotalMinutes;
			// The hour, day, week and month values are absolute, so they serve both past and
			// future starts; minutes are made absolute only below.
			double hourDifference = System.Math.Abs(difference.TotalHours);
			double dayDifference = System.Math.Abs(difference.TotalDays);
			double weekDifference = System.Math.Abs(dayDifference/7);
			double monthDifference = System.Math.Abs(dayDifference/30);

			// A start less than half a minute in the past still counts as not overdue and reaches
			// the zero-minutes-before text.
			bool overdue = minDifference < -.5;

			if(overdue)
				minDifference = System.Math.Abs(minDifference);

			// anything less than 60 minutes use minutes
			if( minDifference < 60)
			{
				if( minDifference >= 1.5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemMultipleMinutesOverdue", minDifference);
					else
						return SR.GetString("ReminderDialogItemMultipleMinutesBefore", minDifference);
				}
				else if( minDifference >= .5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemOneMinuteOverdue");
					else
						return SR.GetString("ReminderDialogItemOneMinuteBefore");
				}
				else
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemZeroMinutesOverdue");
					else
						return SR.GetString("ReminderDialogItemZeroMinutesBefore");
				}
			}
				// anything 24 hours or less use hours
			else if ( hourDifference < 24 )
			{
				if( hourDifference >= 1.5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemMultipleHoursOverdue", hourDifference);
					else
						return SR.GetString("ReminderDialogItemMultipleHoursBefore", hourDifference);
				}
				else if( hourDifference >= .5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemOneHourOverdue");
					else
						return SR.GetString("ReminderDialogItemOneHourBefore");
				}
				else
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemZeroHoursOverdue");
					else
						return SR.GetString("ReminderDialogItemZeroHoursBefore");
				}
			}
				// anything less than next week uses days	
			else if( dayDifference < 7)
			{
				if( dayDifference >= 1.5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemMultipleDaysOverdue", dayDifference);
					else
						return SR.GetString("ReminderDialogItemMultipleDaysBefore", dayDifference);
				}
				else if( dayDifference >= .5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemOneDayOverdue");
					else
						return SR.GetString("ReminderDialogItemOneDayBefore");
				}
				else
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemZeroDaysOverdue");
					else
						return SR.GetString("ReminderDialogItemZeroDaysBefore");
				}
			}
			else if ( dayDifference < 30 )
			{
				if(weekDifference >= 1.5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemMultipleWeeksOverdue", weekDifference);
					else
						return SR.GetString("ReminderDialogItemMultipleWeeksBefore", weekDifference);
				}
				else if( weekDifference >= .5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemOneWeekOverdue");
					else
						return SR.GetString("ReminderDialogItemOneWeekBefore");
				}
				else
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemZeroWeeksOverdue");
					else
						return SR.GetString("ReminderDialogItemZeroWeeksBefore");
				}
			}
			else
			{
				if(monthDifference >= 1.5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemMultipleMonthsOverdue", monthDifference);
					else
						return SR.GetString("ReminderDialogItemMultipleMonthsBefore", monthDifference);
				}
				else if( monthDifference >= .5)
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemOneMonthOverdue");
					else
						return SR.GetString("ReminderDialogItemOneMonthBefore");
				}
				else
				{
					if(overdue)
						return SR.GetString("ReminderDialogItemZeroMonthsOverdue");
					else
						return SR.GetString("ReminderDialogItemZeroMonthsBefore");
				}							
			}
		}

		/// <summary>
		/// With selectedOnly and no selection, the focused row, or else the first row, is
		/// dismissed. Otherwise every row, or every selected row, has its reminder disabled and is
		/// removed.
		/// </summary>
		private void DismissAppointmentReminders(System.Windows.Forms.ListView listView, bool selectedOnly)
		{
			
			// just remove one selected item if no item is actually selected
			if(selectedOnly && this.lvwAppointments.SelectedItems.Count == 0)
			{
				System.Windows.Forms.ListViewItem lvi;

				if(this.lvwAppointments.FocusedItem == null)
					lvi = this.lvwAppointments.Items[0];
				else
					lvi = this.lvwAppointments.FocusedItem;

				Appointment appt = lvi.Tag as Appointment;
				
				this.internalRemoveItem(appt, lvi, true);
			}
			else
			{
				// Walking backwards keeps the indices still to be visited valid as rows are
				// removed.
				for(int i = this.lvwAppointments.Items.Count - 1; i >= 0; i--)
				{
					System.Windows.Forms.ListViewItem lvi = this.lvwAppointments.Items[i];

					if(selectedOnly == false || lvi.Selected)
					{
						Appointment appt = lvi.Tag as Appointment;

						this.internalRemoveItem(appt, lvi, true);
					}
				}
			}
			
			// if there are no reminders left hide the dialog
			if(this.lvwAppointments.Items.Count == 0)
			{
				this.Hide();
				return;
			}

			// The selection handler was suppressed during removal, so the detail labels are
			// refreshed here.
			this.UpdateSelectedItemDisplay();

			this.UpdateFormCaption();
		}

		/// <summary>
		/// With disableAppointment true, the appointment's reminder is turned off, as on dismiss.
		/// Snooze and disposal pass false so the reminder stays as it is.
		/// </summary>
		private void internalRemoveItem(Appointment appt, System.Windows.Forms.ListViewItem item, bool disableAppointment)
		{
			this.removingItem = true;
			
			// A disposed appointment's reminder is left untouched.
			if(disableAppointment && appt != null && appt.Disposed == false)
				appt.Reminder.Enabled = false;
			
			if(appt != null)
				appt.SubObjectDisposed-=this.SubObjectDisposedEventHandler;

			this.lvwAppointments.Items.Remove(item);

			this.removingItem = false;
		}

		/// <summary>
		/// Clearing the list also drops any appointment images that rows had added. The default
		/// image, when present, becomes index 0.
		/// </summary>
		private void LoadDefaultReminderImage()
		{
			this.ilsReminder.Images.Clear();
			
			if(this.owningCalendarInfo.ReminderImage != null)
			{
				this.ilsReminder.Images.Add(this.owningCalendarInfo.ReminderImage);
				this.defaultImageIndex = 0;
			}
		}

		/// <summary>
		/// With several rows selected, generic texts and the selection count are shown. Otherwise
		/// the focused row, or else the first row, supplies the location, start time, subject and
		/// icon.
		/// </summary>
		private void UpdateSelectedItemDisplay()
		{
			// hide the dialog if there are no items
			if(this.lvwAppointments.Items.Count == 0)
			{
				this.Hide();
			}
			else
			{
				// show the selected item
				// clear out location
				if(this.lvwAppointments.SelectedItems.Count > 1)
				{
					this.picIcon.Image = null;
					this.lblLocation.Text = SR.GetString("ReminderDialogMultipleItemsSelectedLocation");
					this.lblSubject.Text = SR.GetString("ReminderDialogMultipleItemsSelectedSubject");
					this.lblStartTime.Text = SR.GetString("ReminderDialogMultipleItemsSelectedStartTime",this.lvwAppointments.SelectedItems.Count);
						
				}
				else
				{
					System.Windows.Forms.ListViewItem item = null;

					if(this.lvwAppointments.FocusedItem == null)
						item = this.lvwAppointments.Items[0];
					else
						item = this.lvwAppointments.FocusedItem;

					Appointment appt = item.Tag as Appointment;

					// Rows whose Tag is not an Appointment leave the labels as they were.
					if(appt == null)
						return;

					this.lblLocation.Text = SR.GetString("ReminderDialogSingleItemSelectedLocation",appt.Location);
					this.lblStartTime.Text = SR.GetString("ReminderDialogSingleItemSelectedStartTime",appt.StartDateTime);
					this.lblSubject.Text = SR.GetString("ReminderDialogSingleItemSelectedSubject",appt.Subject);

					if(item.ImageIndex != -1)
						this.picIcon.Image = item.ImageList.Images[item.ImageIndex];
					else
						this.picIcon.Image = null;
				}
			}
		}

		/// <summary>
		/// The row is removed without disabling the reminder, and the reminder is then snoozed by
		/// the chosen units and interval.
		/// </summary>
		private void SnoozeItem(System.Windows.Forms.ListViewItem item, SnoozeTimeItem sti)
		{
			Appointment appt = item.Tag as Appointment;
			
			this.internalRemoveItem(appt, item, false);

			appt.Reminder.Snooze(sti.SnoozeIntervalUnits, sti.Interval);
		}

		private SubObjectDisposedEventHandler SubObjectDisposedEventHandler 
		{ 
			// Creates one delegate on first use and caches it, so the subscribe and unsubscribe
			// calls pass the same instance.
			get{ return this.subObjectDisposedEventHandler = this.subObjectDisposedEventHandler ?? new SubObjectDisposedEventHandler( this.OnSubObjectDisposedChanged ); }
		}
		/// <summary>
		/// Finds the row whose Tag is the disposed object by reference and removes it without
		/// touching its reminder. It then hides the dialog if no rows remain.
		/// </summary>
		protected void OnSubObjectDisposedChanged( SubObjectBase notifier )
		{
			
			foreach(System.Windows.Forms.ListViewItem item  in this.lvwAppointments.Items)
			{
				if(item.Tag ==notifier)
				{
					this.internalRemoveItem((Appointment)notifier, item, false);
					break;
				}
			}
			// if there are no reminders left hide the dialog
			if(this.lvwAppointments.Items.Count == 0)
			{
				this.Hide();
			}


		}

		#region Events

		private void cmdDismissAll_Click(object sender, System.EventArgs e)
		{
			DismissAppointmentReminders(this.lvwAppointments, false);			
		}

		private void cmdDismiss_Click(object sender, System.EventArgs e)
		{
			DismissAppointmentReminders(this.lvwAppointments, true);
		}

		/// <summary>
		/// Iterates backwards because rows of appointments disposed meanwhile, for example while
		/// editing, are removed inside the loop.
		/// </summary>
		private void cmdOpenItem_Click(object sender, System.EventArgs e)
		{
			for(int i = this.lvwAppointments.Items.Count - 1; i >= 0; i--)
			{
				System.Windows.Forms.ListViewItem lvi = this.lvwAppointments.Items[i];

				if(lvi.Selected)
				{
					Appointment appt = lvi.Tag as Appointment;

					if(appt == null)
						continue;

					// if the appointment has been disposed remove it from our list (probably because
					// it was deleted from within the appointment dialog
					if(appt.Disposed)
						this.internalRemoveItem(appt, lvi, false);
					// otherwise, display the appointment for editing
					else
						this.owningCalendarInfo.DisplayAppointmentDialog(appt);
				}
			}

		}

		/// <summary>
		/// The timer is off during the refresh and comes back on only while rows remain;
		/// AddAppointmentReminder re-enables it after a hide.
		/// </summary>
		private void tmrDueTime_Tick(object sender, System.EventArgs e)
		{
			this.tmrDueTime.Enabled = false;
			
			string dueTime = string.Empty;
			foreach(System.Windows.Forms.ListViewItem item in this.lvwAppointments.Items)
			{
				// Every row's Tag must be an Appointment here, or the cast throws.
				dueTime = this.GetDueTimeString(((Appointment)item.Tag).StartDateTime);
				// only update the display if the time changed
				if(dueTime != item.SubItems[1].Text)
				{
					item.SubItems[1].Text = dueTime;
					
					this.lvwAppointments.Invalidate(item.Bounds);
				}
			}

			// if there are no reminders left hide the dialog
			if(this.lvwAppointments.Items.Count == 0)
			{
				this.Hide();
				return;
			}

			this.tmrDueTime.Enabled = true;
				
		}

		/// <summary>
		/// Also enables Snooze, Dismiss and Open Item only while at least one row is selected.
		/// </summary>
		private void lvwAppointments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// this flag ensures that we don't respond to changes caused by removing an item
			if(removingItem)
				return;

			this.UpdateSelectedItemDisplay();

			this.cmdSnooze.Enabled = this.cmdDismiss.Enabled = this.cmdOpenItem.Enabled = this.lvwAppointments.SelectedItems.Count > 0;
		}

		private void cmdSnooze_Click(object sender, System.EventArgs e)
		{
			SnoozeTimeItem sti;
			
			try
			{
				// The combo text, typed or picked, goes through SnoozeTimeItem's conversion from
				// string. Any exception shows a warning and nothing is snoozed.
				sti = (SnoozeTimeItem)this.cboSnoozeIntervals.Text;
			}
			catch
			{
				MessageBox.Show(this, SR.GetString("ReminderDialogSnoozeTimeInvalid"), SR.GetString("ReminderDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// With several rows selected, each is snoozed, walking backwards; with none, the
			// focused or first row is snoozed; with one, that row is snoozed.
			if(this.lvwAppointments.SelectedItems.Count > 1)
			{
				for(int i = this.lvwAppointments.Items.Count - 1; i >= 0; i--)
				{
					if(this.lvwAppointments.Items[i].Selected)
						this.SnoozeItem(this.lvwAppointments.Items[i], sti);
				}
			}
			else if(this.lvwAppointments.SelectedItems.Count == 0)
			{
				if(this.lvwAppointments.FocusedItem != null)
					this.SnoozeItem(this.lvwAppointments.FocusedItem, sti);
				else
					this.SnoozeItem(this.lvwAppointments.Items[0], sti);
			}
			else
				this.SnoozeItem(this.lvwAppointments.SelectedItems[0], sti);

			if(this.lvwAppointments.Items.Count == 0)
				this.Hide();
			else
				this.UpdateSelectedItemDisplay();

			this.UpdateFormCaption();
		}
		
		/// <summary>
		/// Closing is cancelled so the same form can be shown again. Each remaining live
		/// appointment loses its back-reference, and any still-enabled reminder is snoozed five
		/// minutes before the rows are cleared and the form hidden.
		/// </summary>
		private void frmReminder_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;

			Appointment appt = null;
			foreach(System.Windows.Forms.ListViewItem item in this.lvwAppointments.Items)
			{					
				appt=item.Tag as Appointment;

				if(appt!=null && !appt.Disposed)
					appt.reminderDialog = null;

				if(appt.Disposed == false && appt.Reminder.Enabled == true)
					appt.Reminder.Snooze(SnoozeIntervalUnits.Minutes, 5);
			}
			this.lvwAppointments.Items.Clear();
			this.Hide();
		}

		/// <summary>
		/// Runs on both show and hide. Each time it resets the images and the five-minute snooze
		/// choice, and on a hide it notifies the owning calendar info.
		/// </summary>
		private void frmReminder_VisibleChanged(object sender, System.EventArgs e)
		{
			// reset the image to the default each time
			this.LoadDefaultReminderImage();		

			// highlight the 5 minute snooze
			if(this.cboSnoozeIntervals.Items.Count > defaultItemIndex)
				this.cboSnoozeIntervals.SelectedIndex = defaultItemIndex;

			// fire the AfterCloseReminderDialog event when the dialog is dismissed
			// (after a call to Hide() for example)
			if((this.Visible == false) && (this.owningCalendarInfo != null))
				this.owningCalendarInfo.FireAfterCloseReminderDialog();
		}

		#endregion
	}
}
