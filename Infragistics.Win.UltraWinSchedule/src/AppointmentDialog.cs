/*
 * Windows Forms editor window that loads an appointment's values into its controls, tracks edits,
 * warns about past, overlapping or adjacent appointments, and writes the result back to the
 * calendar's appointment collection. The constructor fills the controls from the given appointment
 * through InitializeFromAppointment. The date pickers, time combos and checkboxes feed each other
 * through shared state (appointmentDuration, isDTPDropped, contentsChanged), and the time update
 * helpers end in CheckForConflicts, which drives Warn and the panel layout. SaveItem builds a
 * detached candidate and lets ValidateAppointment subscribers decide what happens. It then copies
 * the values onto the existing appointment or adds a new one, and applies any pending recurrence
 * edit made through the recurrence toolbar button. Change and disposal notifications from the
 * appointment and its collection reload the dialog, prompt the user or close it, and the Closing
 * handler detaches them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Permissions;

using Infragistics.Shared;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Dialog used to create and edit an appointment.
	/// </summary>
	public class AppointmentDialog : System.Windows.Forms.Form
	{
		#region Private Members
		/// <summary>
		/// Controls from here on are created and laid out in InitializeComponent. The date pickers
		/// hold the date and time that get saved; the start and end combos only edit the time part
		/// and are parsed back into the pickers.
		/// </summary>
		private System.Windows.Forms.PictureBox picPastAppointment;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.ComboBox cboReminderTime;
		private System.Windows.Forms.ComboBox cboEndTime;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.CheckBox chkReminder;
		private System.Windows.Forms.ComboBox cboStartTime;
		private System.Windows.Forms.CheckBox chkAllDayEvent;
		private System.Windows.Forms.ComboBox cboLocation;
		private System.Windows.Forms.Label lblEndTime;
		private System.Windows.Forms.DateTimePicker dtpStartTime;
		private System.Windows.Forms.DateTimePicker dtpEndTime;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.PictureBox picReminder;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.Panel pnlWarning;
		private System.Windows.Forms.Label lblWarning;
		private System.Windows.Forms.Panel pnlStandard;

		/// <summary>
		/// Container for designer components; it is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The appointment being edited. It is null while the dialog shows a new, not yet saved
		/// appointment, which tells SaveItem to create one. After the first save it becomes the
		/// added appointment, and after a recurrence edit of an occurrence it becomes the series
		/// root.
		/// </summary>
		private Appointment		appointment				= null;
		/// <summary>
		/// Pending recurrence edit from the recurrence dialog. SaveItem is the only place that
		/// writes it to the real appointment, and when it is null ExistingRecurrence is used
		/// instead.
		/// </summary>
		private AppointmentRecurrence appointmentRecurrence = null;
		/// <summary>
		/// Gap between end and start, kept so that moving the start shifts the end by the same
		/// amount; it is recomputed whenever the end changes.
		/// </summary>
		private TimeSpan appointmentDuration;
		/// <summary>
		/// Appointment passed to the constructor, kept even for new appointments. It serves as the
		/// template for Owner, for ExistingRecurrence and for the owner filter in
		/// CheckForConflicts, and it is switched to the series root after an occurrence's
		/// recurrence is edited.
		/// </summary>
		private Appointment initialAppointment = null;

		/// <summary>
		/// Calendar whose collection is searched for conflicts and for the location and command
		/// lists; it receives new appointments and raises the dialog events.
		/// </summary>
		private UltraCalendarInfo owningCalendarInfo	= null;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.MenuItem miClose;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miSave;
		private System.Windows.Forms.ImageList		ilToolbar;

		/// <summary>
		/// Created lazily by SubObjectDisposedEventHandler so that the same delegate instance is
		/// both added and removed.
		/// </summary>
		private SubObjectDisposedEventHandler subObjectDisposedEventHandler		= null;
		/// <summary>
		/// Last state passed to Warn. Starting at Uninitialized guarantees that the first Warn call
		/// runs and lays out the panels, even when that call passes None.
		/// </summary>
		private WarningType currentWarningState = WarningType.Uninitialized;
		private System.Windows.Forms.ColorDialog colorDialogBarColor;
		private System.Windows.Forms.PictureBox picBarColor;
		private System.Windows.Forms.Button btnShowColorDialog;
		private System.Windows.Forms.Label	lblBarColor;

		/// <summary>
		/// True while either picker's calendar dropdown is open. Both pickers share it, so their
		/// ValueChanged handlers skip the update work until CloseUp.
		/// </summary>
		private bool								isDTPDropped			= false;

		private System.Windows.Forms.ToolBarButton toolBarButtonSaveandClose;
		private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
		private System.Windows.Forms.ToolBar toolbarMain;
		private System.Windows.Forms.TabControl tabAppointmentInfo;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TabPage tabPageDescription;
		private System.Windows.Forms.TabPage tabPageAction;
		private System.Windows.Forms.CheckBox chkActionEnabled;
		private System.Windows.Forms.ComboBox cboActionCommand;
		private System.Windows.Forms.Label lblActionCommand;
		private System.Windows.Forms.Button btnLoadFileName;
		private System.Windows.Forms.TextBox txtActionParameters;
		private System.Windows.Forms.Label lblActionParameters;
		private System.Windows.Forms.OpenFileDialog openFileDialogAction;

		//this property tracks whether the ApppointmentDialog has been changed since it was opened by the user
		private bool								contentsChanged			= false;
		/// <summary>
		/// Created lazily by SubObjectPropChangeHandler; the collection and the appointment
		/// subscribe with this one instance.
		/// </summary>
		private SubObjectPropChangeEventHandler		subObjectPropChangeHandler	= null;

		//this property tracks whether the appointment has been deleted already, so we don't bother
		//doing things like prompting the user to save changes, which hasn't got any effect if this
		//has been true
		private bool								deleted					= false;
		/// <summary>
		/// Set only while DeleteAppointment removes the appointment, so OnSubObjectPropChanged does
		/// not prompt about changes caused by the delete itself.
		/// </summary>
		private bool								isDeleting			= false;
		/// <summary>
		/// Pixel gap that ShowAndRepositionWarning keeps between the warning strip, the main panel
		/// and the bottom of the client area.
		/// </summary>
		const int									panelBuffer				= 4;

		/// <summary>
		/// Cleared when InitializeFileOpenDialog fails; the program browse button then does
		/// nothing.
		/// </summary>
		private bool								canDisplayFileOpenDialog = true;

		private System.Windows.Forms.ToolBarButton toolBarButtonRefresh;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Indexes into toolbarMain.Buttons. They must match the order in which InitializeComponent
		/// adds the buttons: save and close, delete, recurrence, refresh.
		/// </summary>
		private static readonly int					SAVEANDCLOSE_TOOLBARBUTTON_INDEX	= 0;
		private static readonly int					DELETE_TOOLBARBUTTON_INDEX			= 1;
		private static readonly int					RECURRENCE_TOOLBARBUTTON_INDEX		= 2;
		private static readonly int					REFRESH_TOOLBARBUTTON_INDEX			= 3;

		private System.Windows.Forms.MenuItem miEdit;
		private System.Windows.Forms.MenuItem miEditUndo;
		private System.Windows.Forms.MenuItem miEditCut;
		private System.Windows.Forms.MenuItem miEditCopy;
		private System.Windows.Forms.MenuItem miEditPaste;
		private System.Windows.Forms.ContextMenu contextMenuEdit;
		private System.Windows.Forms.MenuItem miFileSep;
		private System.Windows.Forms.MenuItem miEditSep;
		private System.Windows.Forms.MenuItem miContextEditUndo;
		private System.Windows.Forms.MenuItem miContextEditSep;
		private System.Windows.Forms.MenuItem miContextEditCut;
		private System.Windows.Forms.MenuItem miContextEditCopy;
		private System.Windows.Forms.MenuItem miContextEditPaste;
		/// <summary>
		/// Kept so that Dispose can remove the same delegate from the static
		/// SystemEvents.UserPreferenceChanged event.
		/// </summary>
		private Microsoft.Win32.UserPreferenceChangedEventHandler userPreferenceChangedHandler = null;
		private System.Windows.Forms.MenuItem miEditSep2;
		private System.Windows.Forms.MenuItem miEditSelectAll;
		private System.Windows.Forms.MenuItem miContextEditSep2;
		private System.Windows.Forms.MenuItem miContextEditSelectAll;
		private System.Windows.Forms.ToolBarButton toolBarButtonRecurrence;
		/// <summary>
		/// Outcome of the last recurrence dialog. Cancel makes SaveItem leave the recurrence
		/// untouched, Ok applies appointmentRecurrence, and RemoveRecurrence strips the series.
		/// </summary>
		private RecurrenceDialogResult recurrenceDialogResult = RecurrenceDialogResult.Cancel;
		private System.Windows.Forms.Label lblRecurrenceInfo;
		private System.Windows.Forms.Panel pnlStartEndTime;
		private System.Windows.Forms.Panel pnlSubjectLocation;
		private System.Windows.Forms.Panel pnlRecurrenceDescription;
		private System.Windows.Forms.Panel pnlReminderInfo;
		/// <summary>
		/// Handle of the queued DelayedCheckForConflicts call, used so that another call is not
		/// queued while one is still pending.
		/// </summary>
		private IAsyncResult asyncCheckForConflicts = null;
		#endregion //Private Members

		#region WarningType
		/// <summary>
		/// States shown by the warning strip. None hides the strip, and Uninitialized is never
		/// displayed; it only forces Warn to run.
		/// </summary>
		private enum WarningType : int
		{
			None = 0,
			PastAppointment = 1,
			AppoinmentConflict = 2,
			Uninitialized = 3,
			AdjacentAppointment = 4,
			AllOccurrencesInPast = 5,
			RecurrenceConflict = 6,
		}
		#endregion //WarningType

		#region Constructors
		/// <summary>
		/// Both arguments are required. isExistingAppointment tells whether the appointment already
		/// belongs to the calendar. Only in that case are change and disposal notifications hooked
		/// and the appointment kept as the edit target; otherwise it only seeds the controls.
		/// </summary>
		public AppointmentDialog(UltraCalendarInfo owningCalendarInfo, Appointment appointment, bool isExistingAppointment)
		{
			// The exception is thrown without a parameter name when either argument is null.
			if ( owningCalendarInfo == null || appointment == null )
				throw new ArgumentNullException();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The context menu's Popup event is wired here because the designer code only wires
			// the clicks of its items.
			this.contextMenuEdit.Popup += new EventHandler( this.miContextEdit_Popup );

			// The culture-based picker format is set first, so that a non-empty localized format
			// in InitializeLocalizableDialogStrings can still override it.
			this.FormatDateTimeControls();

			try
			{
				// Subscribing to system preference changes needs window permission. If the demand
				// fails, the pickers keep their format after a locale change.
				UIPermission uiPermission =  new UIPermission(UIPermissionWindow.AllWindows);
				uiPermission.Demand();
				this.InitUserPreferenceChanged();
			}
			catch (Exception)
			{
				//for WebRunning we will not be able to bind to this event
			}



			this.owningCalendarInfo = owningCalendarInfo;

			this.appointment = appointment;
			this.initialAppointment = this.appointment;

			if (isExistingAppointment)
			{
				// Collection-level changes drive conflict rechecks. The appointment's own events
				// trigger reloads, and closing the dialog when the appointment is disposed.
				this.owningCalendarInfo.Appointments.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				appointment.SubObjectDisposed += this.SubObjectDisposedEventHandler;
				appointment.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.InitializeFileOpenDialog();

			this.InitializeLocalizableDialogStrings();

			// This runs while this.appointment still points at the passed appointment, so it also
			// fills the controls for new appointments.
			this.InitializeFromAppointment();

			// Without all-day support the checkbox is hidden and the time combos are forced
			// visible, whatever InitializeFromAppointment set.
			if (!this.owningCalendarInfo.AllowAllDayEvents)
			{
				this.chkAllDayEvent.Visible = false;
				this.cboStartTime.Visible = true;
				this.cboEndTime.Visible = true;
			}
			else
			{
				this.chkAllDayEvent.Visible = true;
			}

			// A series root shows its recurrence description in place of the start and end rows.
			this.ShowRecurrenceInfoLabel(this.appointment.IsRecurringAppointmentRoot);

			// Dropping the reference makes SaveItem create and add a fresh appointment instead of
			// editing the template.
			if (!isExistingAppointment)
				this.appointment = null;

			// Refresh only becomes useful after the user declines a reload prompt in
			// OnSubObjectPropChanged.
			this.toolbarMain.Buttons[AppointmentDialog.REFRESH_TOOLBARBUTTON_INDEX].Enabled = false;

			if (!this.owningCalendarInfo.AllowRecurringAppointments)
				this.toolbarMain.Buttons[AppointmentDialog.RECURRENCE_TOOLBARBUTTON_INDEX].Enabled = false;

			// The clipboard needs a single-threaded apartment, so cut, copy and paste are hidden
			// on other threads. ShouldEnabledCutCopy and ShouldEnablePaste check the same
			// condition.
			if (System.Threading.Thread.CurrentThread.ApartmentState != System.Threading.ApartmentState.STA)
			{
				this.miEditCopy.Visible = false;
				this.miEditCut.Visible = false;
				this.miEditPaste.Visible = false;
				this.miEditSep2.Visible = false;

				this.miContextEditCopy.Visible = false;
				this.miContextEditCut.Visible = false;
				this.miContextEditPaste.Visible = false;
				this.miContextEditSep2.Visible = false;
			}
		}
		#endregion //Constructors

		#region Private Methods
		///<summary>
		///Initializes all textual strings according the localization category.
		///</summary>
		private void InitializeLocalizableDialogStrings()
		{
			// The toolbar button size comes from resources so that localized captions fit.
			this.toolbarMain.ButtonSize = (Size)SR.GetObject("AppointmentDialogToolbarButtonSize");

			this.miContextEditUndo.Text = SR.GetString("LDR_AppointmentDialog_Undo");
			// Each main Edit menu item reuses the caption of the matching context menu item.
			this.miEditUndo.Text = this.miContextEditUndo.Text;
			this.miContextEditCut.Text = SR.GetString("LDR_AppointmentDialog_Cut");
			this.miEditCut.Text = this.miContextEditCut.Text;
			this.miContextEditCopy.Text = SR.GetString("LDR_AppointmentDialog_Copy");
			this.miEditCopy.Text = this.miContextEditCopy.Text;
			this.miContextEditPaste.Text = SR.GetString("LDR_AppointmentDialog_Paste");
			this.miEditPaste.Text = this.miContextEditPaste.Text;							

			this.miDelete.Text = SR.GetString("LDR_AppointmentDialog_Delete");
			this.toolBarButtonDelete.Text = SR.GetString("LDR_AppointmentDialog_toolBarButtonDelete_Text");

			// A missing or empty custom format leaves in place the culture-based format set by
			// FormatDateTimeControls.
			string customFormat = SR.GetString("LDR_AppointmentDialog_Custom");
			if (customFormat != null && customFormat.Length > 0)
			{
				this.dtpStartTime.CustomFormat = customFormat;
				this.dtpEndTime.CustomFormat = customFormat;
			}
			this.lblEndTime.Text = SR.GetString("LDR_AppointmentDialog_EndTime");
			this.lblActionCommand.Text = SR.GetString("LDR_AppointmentDialog_Program");
			this.miSave.Text = SR.GetString("LDR_AppointmentDialog_Save");
			this.miFile.Text = SR.GetString("LDR_AppointmentDialog_File");
			this.miClose.Text = SR.GetString("LDR_AppointmentDialog_Close");
			this.tabPageDescription.Text = SR.GetString("LDR_AppointmentDialog_Description");
			this.tabPageAction.Text = SR.GetString("LDR_AppointmentDialog_Action");
			this.lblActionParameters.Text = SR.GetString("LDR_AppointmentDialog_Parameters");
			this.chkActionEnabled.Text = SR.GetString("LDR_AppointmentDialog_ActionEnabled");
			this.lblStartTime.Text = SR.GetString("LDR_AppointmentDialog_StartTime");
			this.toolBarButtonRefresh.Text = SR.GetString("LDR_AppointmentDialog_Refresh");
			this.miEdit.Text = SR.GetString("LDR_AppointmentDialog_Edit");
			this.toolBarButtonSaveandClose.Text = SR.GetString("LDR_AppointmentDialog_SaveAndClose");
			this.chkReminder.Text = SR.GetString("LDR_AppointmentDialog_Reminder");
			this.lblLocation.Text = SR.GetString("LDR_AppointmentDialog_Location");
			this.chkAllDayEvent.Text = SR.GetString("LDR_AppointmentDialog_AllDayEvent");
			this.lblBarColor.Text = SR.GetString("LDR_AppointmentDialog_BarColor");
			this.lblSubject.Text = SR.GetString("LDR_AppointmentDialog_Subject");
			this.Text = SR.GetString("LDR_AppointmentDialog_Appointment");
			this.miContextEditSelectAll.Text =  SR.GetString("LDR_AppointmentDialog_SelectAll");
			this.miEditSelectAll.Text =  SR.GetString("LDR_AppointmentDialog_SelectAll");
			this.toolBarButtonRecurrence.Text = SR.GetString("LDR_AppointmentDialog_Recurrence");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Handlers are detached, components disposed and the system event released only on
			// explicit disposal.
			if ( disposing )
			{
				try
				{
					// Failures while removing handlers are swallowed so that component disposal
					// still happens.
					this.contextMenuEdit.Popup -= new EventHandler( miContextEdit_Popup );
					this.miContextEditUndo.Click -= new EventHandler( this.miEditUndo_Click);
					this.miContextEditCut.Click -= new EventHandler( this.miEditCut_Click);
					this.miContextEditCopy.Click -= new EventHandler( this.miEditCopy_Click);
					this.miContextEditPaste.Click -= new EventHandler( this.miEditPaste_Click);
					this.miContextEditSelectAll.Click -= new EventHandler( this.miContextEditSelectAll_Click);
					this.miSave.Click -= new System.EventHandler(this.miSave_Click);
					this.miDelete.Click -= new System.EventHandler(this.miDelete_Click);
					this.miClose.Click -= new System.EventHandler(this.miClose_Click);
					this.miEditCut.Click -= new System.EventHandler(this.miEditCut_Click);
					this.miEdit.Popup -= new EventHandler(this.miEdit_Popup);
					this.miEdit.Click -= new System.EventHandler(this.miEdit_Click);
					this.miEditUndo.Click -= new System.EventHandler(this.miEditUndo_Click);
					this.miEditCopy.Click -= new System.EventHandler(this.miEditCopy_Click);
					this.miEditPaste.Click -= new System.EventHandler(this.miEditPaste_Click);
					this.miEditSelectAll.Click -= new EventHandler( this.miEditSelectAll_Click);
					this.dtpStartTime.DropDown -= new System.EventHandler(this.dtpStartTime_DropDown);
					this.dtpStartTime.TextChanged -= new System.EventHandler(this.ControlTextChanged);
					this.dtpStartTime.CloseUp -= new System.EventHandler(this.dtpStartTime_CloseUp);
					this.dtpStartTime.Leave -= new System.EventHandler(this.dtpStartTime_Leave);
					this.dtpStartTime.ValueChanged -= new System.EventHandler(this.dtpStartTime_ValueChanged);
					this.dtpEndTime.DropDown -= new System.EventHandler(this.dtpEndTime_DropDown);
					this.dtpEndTime.TextChanged -= new System.EventHandler(this.ControlTextChanged);
					this.dtpEndTime.CloseUp -= new System.EventHandler(this.dtpEndTime_CloseUp);
					this.dtpEndTime.Leave -= new System.EventHandler(this.dtpEndTime_Leave);
					this.dtpEndTime.ValueChanged -= new System.EventHandler(this.dtpEndTime_ValueChanged);
				}
				catch
				{
					// give resource cleanup second priority if the following causes an exception
				}

				if (components != null)
					components.Dispose();

				try
				{
					// The static SystemEvents event would otherwise keep a reference to this
					// form's handler.
					this.DisposeUserPrefChanged();
				}
				catch(Exception)
				{
				}
			}
			base.Dispose( disposing );
		}


		///<summary>
		///Initializes all controls in the File Open pop-up dialog.
		///</summary>
		private void InitializeFileOpenDialog()
		{
			try
			{
				// A failing resource lookup, or a filter string that OpenFileDialog rejects, lands
				// in the catch and disables browsing.
				this.openFileDialogAction.DefaultExt = SR.GetString("AppointmentDialogActionFileDialogDefaultExt");
				this.openFileDialogAction.Filter = SR.GetString("AppointmentDialogActionFileDialogFilter");
				this.openFileDialogAction.Title = SR.GetString("AppointmentDialogActionFileDialogTitle");
			}
			catch
			{
				this.canDisplayFileOpenDialog = false;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppointmentDialog));
			this.cboActionCommand = new System.Windows.Forms.ComboBox();
			this.contextMenuEdit = new System.Windows.Forms.ContextMenu();
			this.miContextEditUndo = new System.Windows.Forms.MenuItem();
			this.miContextEditSep = new System.Windows.Forms.MenuItem();
			this.miContextEditCut = new System.Windows.Forms.MenuItem();
			this.miContextEditCopy = new System.Windows.Forms.MenuItem();
			this.miContextEditPaste = new System.Windows.Forms.MenuItem();
			this.miContextEditSep2 = new System.Windows.Forms.MenuItem();
			this.miContextEditSelectAll = new System.Windows.Forms.MenuItem();
			this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
			this.colorDialogBarColor = new System.Windows.Forms.ColorDialog();
			this.btnShowColorDialog = new System.Windows.Forms.Button();
			this.lblEndTime = new System.Windows.Forms.Label();
			this.pnlWarning = new System.Windows.Forms.Panel();
			this.picPastAppointment = new System.Windows.Forms.PictureBox();
			this.lblWarning = new System.Windows.Forms.Label();
			this.picReminder = new System.Windows.Forms.PictureBox();
			this.lblActionCommand = new System.Windows.Forms.Label();
			this.miSave = new System.Windows.Forms.MenuItem();
			this.picBarColor = new System.Windows.Forms.PictureBox();
			this.cboEndTime = new System.Windows.Forms.ComboBox();
			this.miEditSep = new System.Windows.Forms.MenuItem();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miDelete = new System.Windows.Forms.MenuItem();
			this.miFileSep = new System.Windows.Forms.MenuItem();
			this.miClose = new System.Windows.Forms.MenuItem();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.openFileDialogAction = new System.Windows.Forms.OpenFileDialog();
			this.tabAppointmentInfo = new System.Windows.Forms.TabControl();
			this.tabPageDescription = new System.Windows.Forms.TabPage();
			this.tabPageAction = new System.Windows.Forms.TabPage();
			this.lblActionParameters = new System.Windows.Forms.Label();
			this.txtActionParameters = new System.Windows.Forms.TextBox();
			this.btnLoadFileName = new System.Windows.Forms.Button();
			this.chkActionEnabled = new System.Windows.Forms.CheckBox();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.toolBarButtonRefresh = new System.Windows.Forms.ToolBarButton();
			this.miEditCut = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miEdit = new System.Windows.Forms.MenuItem();
			this.miEditUndo = new System.Windows.Forms.MenuItem();
			this.miEditCopy = new System.Windows.Forms.MenuItem();
			this.miEditPaste = new System.Windows.Forms.MenuItem();
			this.miEditSep2 = new System.Windows.Forms.MenuItem();
			this.miEditSelectAll = new System.Windows.Forms.MenuItem();
			this.toolbarMain = new System.Windows.Forms.ToolBar();
			this.toolBarButtonSaveandClose = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRecurrence = new System.Windows.Forms.ToolBarButton();
			this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
			this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
			this.cboStartTime = new System.Windows.Forms.ComboBox();
			this.chkReminder = new System.Windows.Forms.CheckBox();
			this.cboReminderTime = new System.Windows.Forms.ComboBox();
			this.lblLocation = new System.Windows.Forms.Label();
			this.chkAllDayEvent = new System.Windows.Forms.CheckBox();
			this.pnlStandard = new System.Windows.Forms.Panel();
			this.lblRecurrenceInfo = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblBarColor = new System.Windows.Forms.Label();
			this.cboLocation = new System.Windows.Forms.ComboBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.pnlStartEndTime = new System.Windows.Forms.Panel();
			this.pnlSubjectLocation = new System.Windows.Forms.Panel();
			this.pnlRecurrenceDescription = new System.Windows.Forms.Panel();
			this.pnlReminderInfo = new System.Windows.Forms.Panel();
			this.pnlWarning.SuspendLayout();
			this.tabAppointmentInfo.SuspendLayout();
			this.tabPageDescription.SuspendLayout();
			this.tabPageAction.SuspendLayout();
			this.pnlStandard.SuspendLayout();
			this.pnlStartEndTime.SuspendLayout();
			this.pnlSubjectLocation.SuspendLayout();
			this.pnlRecurrenceDescription.SuspendLayout();
			this.pnlReminderInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboActionCommand
			// 
			this.cboActionCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboActionCommand.ContextMenu = this.contextMenuEdit;
			this.cboActionCommand.DropDownWidth = 432;
			this.cboActionCommand.ItemHeight = 13;
			this.cboActionCommand.Location = new System.Drawing.Point(108, 36);
			this.cboActionCommand.Name = "cboActionCommand";
			this.cboActionCommand.Size = new System.Drawing.Size(428, 20);
			this.cboActionCommand.TabIndex = 1;
			this.cboActionCommand.Text = "cboActionCommand";
			this.cboActionCommand.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.cboActionCommand.TextChanged += new System.EventHandler(this.ControlTextChanged);
			// 
			// contextMenuEdit
			// 
			this.contextMenuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.miContextEditUndo,
																							 this.miContextEditSep,
																							 this.miContextEditCut,
																							 this.miContextEditCopy,
																							 this.miContextEditPaste,
																							 this.miContextEditSep2,
																							 this.miContextEditSelectAll});
			this.contextMenuEdit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			// 
			// miContextEditUndo
			// 
			this.miContextEditUndo.Index = 0;
			this.miContextEditUndo.Text = "&Undo";
			this.miContextEditUndo.Click += new System.EventHandler(this.miEditUndo_Click);
			// 
			// miContextEditSep
			// 
			this.miContextEditSep.Index = 1;
			this.miContextEditSep.Text = "-";
			// 
			// miContextEditCut
			// 
			this.miContextEditCut.Index = 2;
			this.miContextEditCut.Text = "C&ut";
			this.miContextEditCut.Click += new System.EventHandler(this.miEditCut_Click);
			// 
			// miContextEditCopy
			// 
			this.miContextEditCopy.Index = 3;
			this.miContextEditCopy.Text = "&Copy";
			this.miContextEditCopy.Click += new System.EventHandler(this.miEditCopy_Click);
			// 
			// miContextEditPaste
			// 
			this.miContextEditPaste.Index = 4;
			this.miContextEditPaste.Text = "&Paste";
			this.miContextEditPaste.Click += new System.EventHandler(this.miEditPaste_Click);
			// 
			// miContextEditSep2
			// 
			this.miContextEditSep2.Index = 5;
			this.miContextEditSep2.Text = "-";
			// 
			// miContextEditSelectAll
			// 
			this.miContextEditSelectAll.Index = 6;
			this.miContextEditSelectAll.Text = "Select &All";
			this.miContextEditSelectAll.Click += new System.EventHandler(this.miContextEditSelectAll_Click);
			// 
			// ilToolbar
			// 
			this.ilToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
			this.ilToolbar.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// btnShowColorDialog
			// 
			this.btnShowColorDialog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnShowColorDialog.Location = new System.Drawing.Point(416, 8);
			this.btnShowColorDialog.Name = "btnShowColorDialog";
			this.btnShowColorDialog.Size = new System.Drawing.Size(24, 16);
			this.btnShowColorDialog.TabIndex = 15;
			this.btnShowColorDialog.Text = "...";
			this.btnShowColorDialog.Click += new System.EventHandler(this.btnShowColorDialog_Click);
			// 
			// lblEndTime
			// 
			this.lblEndTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblEndTime.Location = new System.Drawing.Point(44, 28);
			this.lblEndTime.Name = "lblEndTime";
			this.lblEndTime.Size = new System.Drawing.Size(96, 16);
			this.lblEndTime.TabIndex = 5;
			this.lblEndTime.Text = "End Ti&me:";
			// 
			// pnlWarning
			// 
			this.pnlWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.pnlWarning.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.pnlWarning.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.picPastAppointment,
																					 this.lblWarning});
			this.pnlWarning.Location = new System.Drawing.Point(4, 32);
			this.pnlWarning.Name = "pnlWarning";
			this.pnlWarning.Size = new System.Drawing.Size(584, 20);
			this.pnlWarning.TabIndex = 14;
			// 
			// picPastAppointment
			// 
			this.picPastAppointment.BackColor = System.Drawing.Color.Transparent;
			this.picPastAppointment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picPastAppointment.BackgroundImage")));
			this.picPastAppointment.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picPastAppointment.Location = new System.Drawing.Point(4, 1);
			this.picPastAppointment.Name = "picPastAppointment";
			this.picPastAppointment.Size = new System.Drawing.Size(16, 16);
			this.picPastAppointment.TabIndex = 1;
			this.picPastAppointment.TabStop = false;
			// 
			// lblWarning
			// 
			this.lblWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWarning.Location = new System.Drawing.Point(28, 4);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(552, 14);
			this.lblWarning.TabIndex = 0;
			this.lblWarning.Text = "lblWarning";
			// 
			// picReminder
			// 
			this.picReminder.Image = ((System.Drawing.Image)(resources.GetObject("picReminder.Image")));
			this.picReminder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picReminder.Location = new System.Drawing.Point(4, 8);
			this.picReminder.Name = "picReminder";
			this.picReminder.Size = new System.Drawing.Size(16, 16);
			this.picReminder.TabIndex = 9;
			this.picReminder.TabStop = false;
			// 
			// lblActionCommand
			// 
			this.lblActionCommand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblActionCommand.Location = new System.Drawing.Point(12, 40);
			this.lblActionCommand.Name = "lblActionCommand";
			this.lblActionCommand.Size = new System.Drawing.Size(92, 16);
			this.lblActionCommand.TabIndex = 2;
			this.lblActionCommand.Text = "Program:";
			// 
			// miSave
			// 
			this.miSave.Index = 0;
			this.miSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.miSave.Text = "&Save";
			this.miSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// picBarColor
			// 
			this.picBarColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBarColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picBarColor.Location = new System.Drawing.Point(376, 8);
			this.picBarColor.Name = "picBarColor";
			this.picBarColor.Size = new System.Drawing.Size(40, 16);
			this.picBarColor.TabIndex = 14;
			this.picBarColor.TabStop = false;
			// 
			// cboEndTime
			// 
			this.cboEndTime.ContextMenu = this.contextMenuEdit;
			this.cboEndTime.DropDownWidth = 120;
			this.cboEndTime.ItemHeight = 13;
			this.cboEndTime.Location = new System.Drawing.Point(308, 28);
			this.cboEndTime.Name = "cboEndTime";
			this.cboEndTime.Size = new System.Drawing.Size(120, 21);
			this.cboEndTime.TabIndex = 8;
			this.cboEndTime.Text = "cboEndTime";
			this.cboEndTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboEndTime_KeyDown);
			this.cboEndTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.cboEndTime.SelectedValueChanged += new System.EventHandler(this.cboEndTime_SelectedValueChanged);
			this.cboEndTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.cboEndTime.Leave += new System.EventHandler(this.cboEndTime_Leave);
			this.cboEndTime.SelectionChangeCommitted += new System.EventHandler(this.cboEndTime_SelectionChangeCommitted);
			// 
			// miEditSep
			// 
			this.miEditSep.Index = 1;
			this.miEditSep.Text = "-";
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = true;
			this.txtDescription.AcceptsTab = true;
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.ContextMenu = this.contextMenuEdit;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(578, 148);
			this.txtDescription.TabIndex = 13;
			this.txtDescription.Text = "txtDescription";
			this.txtDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.txtDescription.TextChanged += new System.EventHandler(this.ControlTextChanged);
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miSave,
																				   this.miDelete,
																				   this.miFileSep,
																				   this.miClose});
			this.miFile.Text = "&File";
			// 
			// miDelete
			// 
			this.miDelete.Index = 1;
			this.miDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			this.miDelete.Text = "&Delete";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// miFileSep
			// 
			this.miFileSep.Index = 2;
			this.miFileSep.Text = "-";
			// 
			// miClose
			// 
			this.miClose.Index = 3;
			this.miClose.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.miClose.Text = "&Close";
			this.miClose.Click += new System.EventHandler(this.miClose_Click);
			// 
			// txtSubject
			// 
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSubject.ContextMenu = this.contextMenuEdit;
			this.txtSubject.Location = new System.Drawing.Point(104, 4);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(480, 21);
			this.txtSubject.TabIndex = 2;
			this.txtSubject.Text = "txtSubject";
			this.txtSubject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.txtSubject.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.txtSubject.Leave += new System.EventHandler(this.txtSubject_Leave);
			// 
			// tabAppointmentInfo
			// 
			this.tabAppointmentInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.tabPageDescription,
																							 this.tabPageAction});
			this.tabAppointmentInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabAppointmentInfo.ItemSize = new System.Drawing.Size(65, 18);
			this.tabAppointmentInfo.Location = new System.Drawing.Point(0, 172);
			this.tabAppointmentInfo.Name = "tabAppointmentInfo";
			this.tabAppointmentInfo.SelectedIndex = 0;
			this.tabAppointmentInfo.Size = new System.Drawing.Size(586, 132);
			this.tabAppointmentInfo.TabIndex = 17;
			// 
			// tabPageDescription
			// 
			this.tabPageDescription.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.txtDescription});
			this.tabPageDescription.Location = new System.Drawing.Point(4, 22);
			this.tabPageDescription.Name = "tabPageDescription";
			this.tabPageDescription.Size = new System.Drawing.Size(578, 106);
			this.tabPageDescription.TabIndex = 0;
			this.tabPageDescription.Text = "Description";
			// 
			// tabPageAction
			// 
			this.tabPageAction.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageAction.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.lblActionParameters,
																						this.txtActionParameters,
																						this.btnLoadFileName,
																						this.lblActionCommand,
																						this.cboActionCommand,
																						this.chkActionEnabled});
			this.tabPageAction.Location = new System.Drawing.Point(4, 22);
			this.tabPageAction.Name = "tabPageAction";
			this.tabPageAction.Size = new System.Drawing.Size(572, 144);
			this.tabPageAction.TabIndex = 1;
			this.tabPageAction.Text = "Action";
			// 
			// lblActionParameters
			// 
			this.lblActionParameters.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblActionParameters.Location = new System.Drawing.Point(12, 68);
			this.lblActionParameters.Name = "lblActionParameters";
			this.lblActionParameters.Size = new System.Drawing.Size(92, 12);
			this.lblActionParameters.TabIndex = 5;
			this.lblActionParameters.Text = "Parameters:";
			// 
			// txtActionParameters
			// 
			this.txtActionParameters.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtActionParameters.ContextMenu = this.contextMenuEdit;
			this.txtActionParameters.Location = new System.Drawing.Point(108, 64);
			this.txtActionParameters.Name = "txtActionParameters";
			this.txtActionParameters.Size = new System.Drawing.Size(428, 21);
			this.txtActionParameters.TabIndex = 4;
			this.txtActionParameters.Text = "txtActionParameters";
			this.txtActionParameters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.txtActionParameters.TextChanged += new System.EventHandler(this.ControlTextChanged);
			// 
			// btnLoadFileName
			// 
			this.btnLoadFileName.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnLoadFileName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnLoadFileName.Location = new System.Drawing.Point(544, 36);
			this.btnLoadFileName.Name = "btnLoadFileName";
			this.btnLoadFileName.Size = new System.Drawing.Size(24, 20);
			this.btnLoadFileName.TabIndex = 3;
			this.btnLoadFileName.Text = "...";
			this.btnLoadFileName.Click += new System.EventHandler(this.btnLoadFileName_Click);
			// 
			// chkActionEnabled
			// 
			this.chkActionEnabled.Checked = true;
			this.chkActionEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkActionEnabled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkActionEnabled.Location = new System.Drawing.Point(12, 8);
			this.chkActionEnabled.Name = "chkActionEnabled";
			this.chkActionEnabled.Size = new System.Drawing.Size(260, 16);
			this.chkActionEnabled.TabIndex = 0;
			this.chkActionEnabled.Text = "&Action Enabled";
			this.chkActionEnabled.CheckedChanged += new System.EventHandler(this.chkActionEnabled_CheckedChanged);
			// 
			// lblStartTime
			// 
			this.lblStartTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStartTime.Location = new System.Drawing.Point(44, 4);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(96, 16);
			this.lblStartTime.TabIndex = 4;
			this.lblStartTime.Text = "Start Time&:";
			// 
			// toolBarButtonRefresh
			// 
			this.toolBarButtonRefresh.ImageIndex = 2;
			this.toolBarButtonRefresh.Text = "Refresh";
			// 
			// miEditCut
			// 
			this.miEditCut.Index = 2;
			this.miEditCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.miEditCut.Text = "Cu&t";
			this.miEditCut.Click += new System.EventHandler(this.miEditCut_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miFile,
																					  this.miEdit});
			// 
			// miEdit
			// 
			this.miEdit.Index = 1;
			this.miEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miEditUndo,
																				   this.miEditSep,
																				   this.miEditCut,
																				   this.miEditCopy,
																				   this.miEditPaste,
																				   this.miEditSep2,
																				   this.miEditSelectAll});
			this.miEdit.Text = "&Edit";
			this.miEdit.Popup += new System.EventHandler(this.miEdit_Popup);
			this.miEdit.Click += new System.EventHandler(this.miEdit_Click);
			// 
			// miEditUndo
			// 
			this.miEditUndo.Index = 0;
			this.miEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.miEditUndo.Text = "&Undo";
			this.miEditUndo.Click += new System.EventHandler(this.miEditUndo_Click);
			// 
			// miEditCopy
			// 
			this.miEditCopy.Index = 3;
			this.miEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.miEditCopy.Text = "&Copy";
			this.miEditCopy.Click += new System.EventHandler(this.miEditCopy_Click);
			// 
			// miEditPaste
			// 
			this.miEditPaste.Index = 4;
			this.miEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.miEditPaste.Text = "&Paste";
			this.miEditPaste.Click += new System.EventHandler(this.miEditPaste_Click);
			// 
			// miEditSep2
			// 
			this.miEditSep2.Index = 5;
			this.miEditSep2.Text = "-";
			// 
			// miEditSelectAll
			// 
			this.miEditSelectAll.Index = 6;
			this.miEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.miEditSelectAll.Text = "Select &All";
			this.miEditSelectAll.Click += new System.EventHandler(this.miEditSelectAll_Click);
			// 
			// toolbarMain
			// 
			this.toolbarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.toolBarButtonSaveandClose,
																							this.toolBarButtonDelete,
																							this.toolBarButtonRecurrence,
																							this.toolBarButtonRefresh});
			this.toolbarMain.ButtonSize = new System.Drawing.Size(102, 22);
			this.toolbarMain.DropDownArrows = true;
			this.toolbarMain.ImageList = this.ilToolbar;
			this.toolbarMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.toolbarMain.Name = "toolbarMain";
			this.toolbarMain.ShowToolTips = true;
			this.toolbarMain.Size = new System.Drawing.Size(592, 25);
			this.toolbarMain.TabIndex = 16;
			this.toolbarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolbarMain.Wrappable = false;
			this.toolbarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolbarMain_ButtonClick);
			// 
			// toolBarButtonSaveandClose
			// 
			this.toolBarButtonSaveandClose.ImageIndex = 0;
			this.toolBarButtonSaveandClose.Text = "Save and Close";
			// 
			// toolBarButtonDelete
			// 
			this.toolBarButtonDelete.ImageIndex = 1;
			this.toolBarButtonDelete.Text = "Delete";
			// 
			// toolBarButtonRecurrence
			// 
			this.toolBarButtonRecurrence.ImageIndex = 3;
			this.toolBarButtonRecurrence.Text = "Recurrence";
			// 
			// dtpStartTime
			// 
			this.dtpStartTime.CustomFormat = "ddd MM/dd/yyyy";
			this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStartTime.Location = new System.Drawing.Point(148, 4);
			this.dtpStartTime.Name = "dtpStartTime";
			this.dtpStartTime.Size = new System.Drawing.Size(160, 21);
			this.dtpStartTime.TabIndex = 6;
			this.dtpStartTime.DropDown += new System.EventHandler(this.dtpStartTime_DropDown);
			this.dtpStartTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.dtpStartTime.CloseUp += new System.EventHandler(this.dtpStartTime_CloseUp);
			this.dtpStartTime.Leave += new System.EventHandler(this.dtpStartTime_Leave);
			this.dtpStartTime.ValueChanged += new System.EventHandler(this.dtpStartTime_ValueChanged);
			// 
			// dtpEndTime
			// 
			this.dtpEndTime.CustomFormat = "ddd MM/dd/yyyy";
			this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEndTime.Location = new System.Drawing.Point(148, 28);
			this.dtpEndTime.Name = "dtpEndTime";
			this.dtpEndTime.Size = new System.Drawing.Size(160, 21);
			this.dtpEndTime.TabIndex = 6;
			this.dtpEndTime.Value = new System.DateTime(2001, 8, 16, 0, 0, 0, 0);
			this.dtpEndTime.DropDown += new System.EventHandler(this.dtpEndTime_DropDown);
			this.dtpEndTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.dtpEndTime.CloseUp += new System.EventHandler(this.dtpEndTime_CloseUp);
			this.dtpEndTime.Leave += new System.EventHandler(this.dtpEndTime_Leave);
			this.dtpEndTime.ValueChanged += new System.EventHandler(this.dtpEndTime_ValueChanged);
			// 
			// cboStartTime
			// 
			this.cboStartTime.ContextMenu = this.contextMenuEdit;
			this.cboStartTime.DropDownWidth = 120;
			this.cboStartTime.ItemHeight = 13;
			this.cboStartTime.Location = new System.Drawing.Point(308, 4);
			this.cboStartTime.Name = "cboStartTime";
			this.cboStartTime.Size = new System.Drawing.Size(120, 21);
			this.cboStartTime.TabIndex = 7;
			this.cboStartTime.Text = "cboStartTime";
			this.cboStartTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboStartTime_KeyDown);
			this.cboStartTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.cboStartTime.SelectedValueChanged += new System.EventHandler(this.cboStartTime_SelectedValueChanged);
			this.cboStartTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.cboStartTime.Leave += new System.EventHandler(this.cboStartTime_Leave);
			this.cboStartTime.SelectionChangeCommitted += new System.EventHandler(this.cboStartTime_SelectionChangeCommitted);
			// 
			// chkReminder
			// 
			this.chkReminder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkReminder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkReminder.Location = new System.Drawing.Point(28, 8);
			this.chkReminder.Name = "chkReminder";
			this.chkReminder.Size = new System.Drawing.Size(92, 16);
			this.chkReminder.TabIndex = 10;
			this.chkReminder.Text = "&Reminder:";
			this.chkReminder.CheckedChanged += new System.EventHandler(this.chkReminder_CheckedChanged);
			// 
			// cboReminderTime
			// 
			this.cboReminderTime.BackColor = System.Drawing.SystemColors.Window;
			this.cboReminderTime.ContextMenu = this.contextMenuEdit;
			this.cboReminderTime.DropDownWidth = 120;
			this.cboReminderTime.Enabled = false;
			this.cboReminderTime.ItemHeight = 13;
			this.cboReminderTime.Location = new System.Drawing.Point(124, 4);
			this.cboReminderTime.Name = "cboReminderTime";
			this.cboReminderTime.Size = new System.Drawing.Size(145, 21);
			this.cboReminderTime.TabIndex = 12;
			this.cboReminderTime.Text = "cboReminderTime";
			this.cboReminderTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.cboReminderTime.TextChanged += new System.EventHandler(this.ControlTextChanged);
			// 
			// lblLocation
			// 
			this.lblLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLocation.Location = new System.Drawing.Point(4, 36);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(96, 16);
			this.lblLocation.TabIndex = 1;
			this.lblLocation.Text = "&Location:";
			// 
			// chkAllDayEvent
			// 
			this.chkAllDayEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAllDayEvent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkAllDayEvent.Location = new System.Drawing.Point(436, 4);
			this.chkAllDayEvent.Name = "chkAllDayEvent";
			this.chkAllDayEvent.Size = new System.Drawing.Size(132, 16);
			this.chkAllDayEvent.TabIndex = 11;
			this.chkAllDayEvent.Text = "All Da&y Event";
			this.chkAllDayEvent.TextChanged += new System.EventHandler(this.ControlTextChanged);
			this.chkAllDayEvent.CheckedChanged += new System.EventHandler(this.chkAllDayEvent_CheckedChanged);
			// 
			// pnlStandard
			// 
			this.pnlStandard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlStandard.BackColor = System.Drawing.SystemColors.Control;
			this.pnlStandard.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabAppointmentInfo,
																					  this.pnlReminderInfo,
																					  this.pnlRecurrenceDescription,
																					  this.pnlStartEndTime,
																					  this.pnlSubjectLocation});
			this.pnlStandard.Location = new System.Drawing.Point(4, 54);
			this.pnlStandard.Name = "pnlStandard";
			this.pnlStandard.Size = new System.Drawing.Size(586, 304);
			this.pnlStandard.TabIndex = 15;
			// 
			// lblRecurrenceInfo
			// 
			this.lblRecurrenceInfo.AutoSize = true;
			this.lblRecurrenceInfo.Location = new System.Drawing.Point(8, 8);
			this.lblRecurrenceInfo.Name = "lblRecurrenceInfo";
			this.lblRecurrenceInfo.Size = new System.Drawing.Size(92, 14);
			this.lblRecurrenceInfo.TabIndex = 19;
			this.lblRecurrenceInfo.Text = "lblRecurrenceInfo";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point(4, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 18;
			this.pictureBox1.TabStop = false;
			// 
			// lblBarColor
			// 
			this.lblBarColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblBarColor.Location = new System.Drawing.Point(276, 8);
			this.lblBarColor.Name = "lblBarColor";
			this.lblBarColor.Size = new System.Drawing.Size(92, 16);
			this.lblBarColor.TabIndex = 16;
			this.lblBarColor.Text = "&Bar Color:";
			this.lblBarColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboLocation
			// 
			this.cboLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboLocation.ContextMenu = this.contextMenuEdit;
			this.cboLocation.DropDownWidth = 432;
			this.cboLocation.ItemHeight = 13;
			this.cboLocation.Location = new System.Drawing.Point(104, 32);
			this.cboLocation.Name = "cboLocation";
			this.cboLocation.Size = new System.Drawing.Size(482, 21);
			this.cboLocation.TabIndex = 3;
			this.cboLocation.Text = "cboLocation";
			this.cboLocation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonDown);
			this.cboLocation.TextChanged += new System.EventHandler(this.ControlTextChanged);
			// 
			// lblSubject
			// 
			this.lblSubject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSubject.Location = new System.Drawing.Point(4, 8);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(96, 16);
			this.lblSubject.TabIndex = 0;
			this.lblSubject.Text = "Sub&ject:";
			// 
			// pnlStartEndTime
			// 
			this.pnlStartEndTime.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.pictureBox1,
																						  this.cboEndTime,
																						  this.dtpStartTime,
																						  this.chkAllDayEvent,
																						  this.lblEndTime,
																						  this.lblStartTime,
																						  this.dtpEndTime,
																						  this.cboStartTime});
			this.pnlStartEndTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlStartEndTime.Location = new System.Drawing.Point(0, 60);
			this.pnlStartEndTime.Name = "pnlStartEndTime";
			this.pnlStartEndTime.Size = new System.Drawing.Size(586, 52);
			this.pnlStartEndTime.TabIndex = 20;
			// 
			// pnlSubjectLocation
			// 
			this.pnlSubjectLocation.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.cboLocation,
																							 this.lblLocation,
																							 this.txtSubject,
																							 this.lblSubject});
			this.pnlSubjectLocation.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSubjectLocation.Name = "pnlSubjectLocation";
			this.pnlSubjectLocation.Size = new System.Drawing.Size(586, 60);
			this.pnlSubjectLocation.TabIndex = 21;
			// 
			// pnlRecurrenceDescription
			// 
			this.pnlRecurrenceDescription.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.lblRecurrenceInfo});
			this.pnlRecurrenceDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRecurrenceDescription.Location = new System.Drawing.Point(0, 112);
			this.pnlRecurrenceDescription.Name = "pnlRecurrenceDescription";
			this.pnlRecurrenceDescription.Size = new System.Drawing.Size(586, 28);
			this.pnlRecurrenceDescription.TabIndex = 22;
			this.pnlRecurrenceDescription.Visible = false;
			// 
			// pnlReminderInfo
			// 
			this.pnlReminderInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.lblBarColor,
																						  this.chkReminder,
																						  this.picReminder,
																						  this.btnShowColorDialog,
																						  this.cboReminderTime,
																						  this.picBarColor});
			this.pnlReminderInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlReminderInfo.Location = new System.Drawing.Point(0, 140);
			this.pnlReminderInfo.Name = "pnlReminderInfo";
			this.pnlReminderInfo.Size = new System.Drawing.Size(586, 32);
			this.pnlReminderInfo.TabIndex = 23;
			// 
			// AppointmentDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(592, 359);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.toolbarMain,
																		  this.pnlStandard,
																		  this.pnlWarning});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Menu = this.mainMenu1;
			this.Name = "AppointmentDialog";
			this.Text = "Appointment";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AppointmentDialog_Closing);
			this.Load += new System.EventHandler(this.AppointmentDialog_Load);
			this.Closed += new System.EventHandler(this.AppointmentDialog_Closed);
			this.pnlWarning.ResumeLayout(false);
			this.tabAppointmentInfo.ResumeLayout(false);
			this.tabPageDescription.ResumeLayout(false);
			this.tabPageAction.ResumeLayout(false);
			this.pnlStandard.ResumeLayout(false);
			this.pnlStartEndTime.ResumeLayout(false);
			this.pnlSubjectLocation.ResumeLayout(false);
			this.pnlRecurrenceDescription.ResumeLayout(false);
			this.pnlReminderInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion // Component Designer generated code

		//Used to get datetimes based on a init appointment, ignoring the time part of the initAppointment.
		private DateTime CombineDateAndTime(DateTime date, DateTime time)
		{
			// Year, month and day come from date; hour, minute and second come from time;
			// milliseconds are dropped. For example, a picker on some day at 09:00 combined with a
			// parsed 14:30 gives that day at 14:30:00.
			return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
		}

		///<summary>
		///Initializes the labels.
		///</summary>
		private void InitializeLabels()
		{
		}


		///<summary>
		///Initializes the comboboxes.
		///</summary>
		private void InitializeCombos()
		{
			// Both lists are rebuilt from scratch on each load so that they reflect the current
			// collection.
			this.cboLocation.Items.Clear();
			this.cboActionCommand.Items.Clear();

			Appointment appointment;
			AppointmentEnumerator enumerator = owningCalendarInfo.Appointments.GetEnumerator();

			//fill the list of unique locations
			while(enumerator.MoveNext())
			{
				appointment = enumerator.Current;
				// Only non-empty locations are offered, each once. Items.Contains compares the
				// strings by value and case-sensitively, so entries that differ only in case are
				// both kept.
				if (appointment.Location != null && appointment.Location.Length > 0 && !this.cboLocation.Items.Contains(appointment.Location))
				{
					this.cboLocation.Items.Add(appointment.Location);
				}
				// Commands come only from appointments that have an action with a non-empty
				// command.
				if (appointment.HasAction && appointment.Action.Command != null && appointment.Action.Command.Length > 0 && !this.cboActionCommand.Items.Contains(appointment.Action.Command))
				{
					this.cboActionCommand.Items.Add(appointment.Action.Command);
				}
			}
		}

		///<summary>
		///Initializes the Start Time and End Time comboboxes.
		///</summary>
		private void InitializeTimeCombos()
		{
			//clear the lists
			this.cboStartTime.Items.Clear();
			this.cboEndTime.Items.Clear();

			// 48 slots of 30 minutes cover one day: 00:00, 00:30 and so on up to 23:30.
			Object[] dateItems = new Object[48];
			// Only the time part of this base value reaches the text, because TimeFormatString is
			// a time pattern.
			DateTime dateTime = new DateTime( 2000, 12, 31, 0, 0, 0);

			//create an array of the times where there is an item every 30 minutes of 
			// the day. Ensure that we don;t miss it by incrementing on datetimes rather
			// than strings.
			for(int i=0; i<48; i++)
			{
				dateItems[i] = dateTime.ToString(AppointmentDialog.TimeFormatString);
				dateTime = dateTime.AddMinutes(30);
			}

			//add them to the combos
			this.cboStartTime.Items.AddRange(dateItems);
			this.cboEndTime.Items.AddRange(dateItems);
		}		

		///<summary>
		///Initializes the cboReminderTime combobox.
		///</summary>
		private void InitializeReminderCombo()
		{
			//clear the list
			this.cboReminderTime.Items.Clear();

			//add the appropriate items
			this.cboReminderTime.Items.AddRange(new object[] {
																 new SnoozeTimeItem(DisplayIntervalUnits.Minutes, 0),
																 new SnoozeTimeItem(DisplayIntervalUnits.Minutes, 5),
																 new SnoozeTimeItem(DisplayIntervalUnits.Minutes, 10),
																 new SnoozeTimeItem(DisplayIntervalUnits.Minutes, 15),
																 new SnoozeTimeItem(DisplayIntervalUnits.Minutes, 30),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 1),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 2),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 3),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 4),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 5),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 6),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 7),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 8),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 9),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 10),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 11),
																 new SnoozeTimeItem(DisplayIntervalUnits.Hours, 12),
																 new SnoozeTimeItem(DisplayIntervalUnits.Days, 1),
																 new SnoozeTimeItem(DisplayIntervalUnits.Days, 2)
															 });
		}


		///<summary>
		///Initializes the SubObjctDisposedHandler.
		///</summary>
		private SubObjectDisposedEventHandler SubObjectDisposedEventHandler
		{
			// The delegate is created once, so later -= calls remove the exact instance that was
			// added earlier.
			get
			{
				if (subObjectDisposedEventHandler == null)
					subObjectDisposedEventHandler = new SubObjectDisposedEventHandler(this.OnSubObjectDisposedChanged);

				return subObjectDisposedEventHandler;
			}
		}

		///<summary>
		///Calls when the SubObjectDisposedEvent happens.
		///</summary>
		///<param name="notifier">SubObjectBase, the object to notifies about the disposal.</param>
		protected void OnSubObjectDisposedChanged(SubObjectBase notifier)
		{
			// Setting deleted first makes the Closing handler skip the save prompt for an
			// appointment that no longer exists.
			this.deleted = true;
			this.Close();
		}

		///<summary>
		///Displays the proper warning text.
		///</summary>
		///<param name="warningType">WarningType, the type of warning to display.</param>
		private void Warn(WarningType warningType)
		{
			// -1 means that no conflict count is known.
			Warn( warningType, -1 );
		}

		private void Warn(WarningType warningType, int conflicts)
		{
			// Repeating the current state does nothing, so the label and the layout are only
			// touched on a change. CheckForConflicts resets the state to Uninitialized when it
			// needs a refresh.
			if (warningType == this.currentWarningState)
				return;

			switch(warningType)
			{
				case WarningType.AppoinmentConflict:
					this.lblWarning.Text = SR.GetString("AppointmentDialogWarningConflict");
					break;
				
				case WarningType.PastAppointment:
					this.lblWarning.Text = SR.GetString("AppointmentDialogWarningPastAppointment");
					break;

				case WarningType.AdjacentAppointment:
					this.lblWarning.Text = SR.GetString("AppointmentDialogWarningAdjacentAppointment");
					break;

				case WarningType.AllOccurrencesInPast:
					this.lblWarning.Text = SR.GetString("AppointmentDialogWarningAllOccurrencesInPast");
					break;

				case WarningType.RecurrenceConflict:
					// With -1 the label keeps its previous text. A count of 0 selects the
					// unknown-count message and 1 selects the single message. Larger counts are
					// formatted into the multiple message, so 3 gives the text for three
					// conflicts.
					if ( conflicts != -1 )
					{
						if ( conflicts == 0 )
							this.lblWarning.Text = SR.GetString("AppointmentDialogWarningConflictingRecurrence_Unknown");
						else if ( conflicts == 1 )
							this.lblWarning.Text = SR.GetString("AppointmentDialogWarningConflictingRecurrence_Single");
						else
							this.lblWarning.Text = SR.GetString("AppointmentDialogWarningConflictingRecurrence_Multiple", conflicts);
					}
					break;

				// None keeps the old text; ShowAndRepositionWarning hides the strip instead.
				case WarningType.None:
					break;
			}

			// The state is stored before the layout call because ShowAndRepositionWarning reads
			// it.
			this.currentWarningState = warningType;
			ShowAndRepositionWarning();
		}

		///<summary>
		///Shows and repositions the warningpanel.
		///</summary>
		private void ShowAndRepositionWarning()
		{
			// Hiding moves the main panel up into the warning strip's place and stretches it to
			// the bottom, leaving panelBuffer pixels free.
			if (this.currentWarningState == WarningType.None)
			{
				this.SuspendLayout();

					this.pnlWarning.Visible = false;
					this.pnlStandard.Location = this.pnlWarning.Location;
					this.pnlStandard.Height = this.ClientSize.Height - (AppointmentDialog.panelBuffer + this.pnlStandard.Location.Y);
					// The description box is resized to its tab page after the panel height
					// changes.
					this.txtDescription.Height = this.tabPageDescription.Height;

				this.ResumeLayout();
			}
			else if (!this.pnlWarning.Visible)
			{
				// Switching between two warning types while the strip is already visible needs no
				// layout change, only the new text set in Warn.
				this.SuspendLayout();

					this.pnlWarning.Visible = true;
					// With the designer layout the strip sits at y 32 with height 20, so the main
					// panel moves to 32 + 20 + 4 = 56. In a 359 pixel high client area it then
					// gets 359 - (4 + 56) = 299 pixels.
					this.pnlStandard.Top = this.pnlWarning.Location.Y + this.pnlWarning.Height + AppointmentDialog.panelBuffer;
					this.pnlStandard.Height = this.ClientSize.Height - (AppointmentDialog.panelBuffer + this.pnlStandard.Location.Y);
					this.txtDescription.Height = this.tabPageDescription.Height;

				this.ResumeLayout();
			}
		}

		///<summary>
		///Checks the start and end times for conflicts between appointments
		///in the owningCalendarInfo.
		///</summary>
		private void CheckForConflicts()
		{
			// A pending recurrence from the dialog takes precedence over the one stored on the
			// series. With either one, single time overlaps are not checked; the recurrence's own
			// conflict test is used instead.
			AppointmentRecurrence recurrence =  this.appointmentRecurrence != null ? this.appointmentRecurrence : this.ExistingRecurrence;
			if( recurrence != null )
			{
				// A series whose end of recurrence is before now gets the all-in-the-past warning.
				if ( recurrence.EndOfRecurrence < DateTime.Now)
				{
					this.Warn(WarningType.AllOccurrencesInPast);
				}
				else
				{
					// Resetting to Uninitialized makes the following Warn call run even if the
					// state is already RecurrenceConflict, so a changed conflict count reaches the
					// label.
					this.currentWarningState = WarningType.Uninitialized;
					int conflicts = 0;
					if ( recurrence.HasConflicts( out conflicts ) )
					{
						// make user aware of potential conflicts? 
						Warn( WarningType.RecurrenceConflict, conflicts );
					}
					else
					{
						Warn( WarningType.None );
					}
				}
				return;
			}

			//if this is not an all day event and the end date is in the past
			//give a warning and exit
			if( (this.dtpEndTime.Value < DateTime.Now && !this.chkAllDayEvent.Checked) || 
				(this.dtpEndTime.Value < UltraCalendarInfo.ForceEarliestTimeOfDay( DateTime.Now ) ))
			{
				// Timed appointments count as past when their end is before now. All-day ones
				// count as past only when their end is before what ForceEarliestTimeOfDay returns
				// for the current time. A past appointment gets no conflict scan.
				Warn(WarningType.PastAppointment);
				return;
			}

			bool conflictFound = false;
			bool adjacentFound = false;

			// All-day events in the dialog are never compared against other appointments, so they
			// end with no warning.
			if ( !this.chkAllDayEvent.Checked )
			{
				DateTime startDateTime = this.dtpStartTime.Value;
				DateTime endDateTime = this.dtpEndTime.Value;
				Appointment compareWithAppointment;
				AppointmentEnumerator enumerator = this.owningCalendarInfo.Appointments.GetEnumerator();
				while( enumerator.MoveNext() )
				{
					compareWithAppointment = enumerator.Current;
					// The edited appointment itself is skipped. For a new appointment
					// this.appointment is null, so nothing is skipped here.
					if ( compareWithAppointment == this.appointment)
						continue;

					// Appointments whose owner is not associated with the initial appointment are
					// ignored, so only the relevant owner's schedule is compared.
					if ( this.initialAppointment != null && !this.initialAppointment.IsAssociatedWithOwner( compareWithAppointment.Owner ))
						continue;

					// Other all-day events never cause a warning.
					if ( !compareWithAppointment.AllDayEvent )
					{
						// Adjacent means exactly one edge touches: ending at 10:00 when another
						// starts at 10:00, or starting when another ends. Because of the exclusive
						// or, a case where both edges match is passed on to the overlap test.
						if ( (endDateTime == compareWithAppointment.StartDateTime) ^
							 (startDateTime == compareWithAppointment.EndDateTime) )
						{
							adjacentFound = true;
						}
						else if( (startDateTime >= compareWithAppointment.StartDateTime && startDateTime <= compareWithAppointment.EndDateTime) ||
								 (endDateTime >= compareWithAppointment.StartDateTime && endDateTime <= compareWithAppointment.EndDateTime) ||
								 (startDateTime < compareWithAppointment.StartDateTime && endDateTime > compareWithAppointment.EndDateTime) )
						{
							// Overlap covers a start or an end inside the other range, edges
							// included, or a range that encloses the other. For 9:00 to 10:00
							// against 9:30 to 10:30, the end lies inside. The first overlap stops
							// the scan; adjacency keeps scanning, so a later overlap still wins.
							conflictFound = true;
							break;
						}
					}
				}
			}
			// Overlap outranks adjacency, and adjacency outranks no warning.
			if (conflictFound)
				Warn(WarningType.AppoinmentConflict);
			else if (adjacentFound)
				Warn(WarningType.AdjacentAppointment);
			else
				Warn(WarningType.None);
		}

		///<summary>
		///Updates the text of the UltraCalendarInfoWindow caption.
		///</summary>
		private void UpdateCaption()
		{
			string result = String.Empty;
			// The all-day wording is used only when the calendar allows all-day events at all.
			bool isAllDayEvent = (this.chkAllDayEvent.Checked && this.owningCalendarInfo.AllowAllDayEvents);
			// A new, unsaved appointment is never shown as locked.
			bool locked = this.appointment != null && this.appointment.LockedResolved;

			// Eight captions come from resources, chosen by whether the subject is empty, whether
			// the event is all-day and whether it is locked. Locked all-day takes precedence over
			// plain all-day or plain locked.
			if (this.txtSubject.Text == null || this.txtSubject.Text.Length == 0)
			{
				if (isAllDayEvent && locked != false)
					result = SR.GetString("AppointmentDialogTitleAllDayEventUntitledLocked");
				else if (isAllDayEvent)
					result = SR.GetString("AppointmentDialogTitleAllDayEventUntitled");
				else if (locked)
					result = SR.GetString("AppointmentDialogTitleAppointmentUntitledLocked");
				else
					result = SR.GetString("AppointmentDialogTitleAppointmentUntitled");
			}
			else
			{
				// The subject is passed as the format argument of the chosen caption.
				if (isAllDayEvent && locked != false)
					result = SR.GetString("AppointmentDialogTitleAllDayEventLocked", this.txtSubject.Text);
				else if (isAllDayEvent)
					result = SR.GetString("AppointmentDialogTitleAllDayEvent", this.txtSubject.Text);
				else if (locked)
					result = SR.GetString("AppointmentDialogTitleAppointmentLocked", this.txtSubject.Text);
				else
					result = SR.GetString("AppointmentDialogTitleAppointment", this.txtSubject.Text);
			}

			this.Text = result;
		}


		///<summary>
		///Calls when any of the textboxes text has changed.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void ControlTextChanged(object sender, System.EventArgs e)
		{
			// Shared TextChanged handler. Any edit marks the dialog dirty, including text set by
			// InitializeFromAppointment, which is why that method clears the flag at its end.
			this.contentsChanged = true;
		}

		/// <summary>
		/// Returns false when the input is refused: end before start, an unconvertible reminder
		/// time, or a declined past-reminder prompt. This lets Closing cancel. Every other path
		/// returns true, whether or not the changes were saved. closeAfterSave is handed to the
		/// validation event arguments.
		/// </summary>
		private bool SaveItem(bool closeAfterSave)
		{
			//Ensure that we have valid values for dtpStartTime and dtpEndTime
			ParseStartTime(true);
			// Both combos are parsed with restore on error, so the pickers hold the typed times
			// before they are compared and copied.
			ParseEndTime(true);

			// Equal start and end times are allowed; only an end before the start is refused.
			if (dtpStartTime.Value > dtpEndTime.Value)
			{
				MessageBox.Show(this, SR.GetString("AppointmentDialogEndTimeBeforeStartTimeError"), SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			//Parse the reminder display interval values
			int reminderDisplayInterval = 15;
			// These defaults, 15 minutes, are stored when the reminder is unchecked.
			DisplayIntervalUnits reminderDisplayIntervalUnits = DisplayIntervalUnits.Minutes;

			if (this.chkReminder.Checked)
			{
				SnoozeTimeItem reminderItem;
				try
				{
					// The reminder text is converted to a SnoozeTimeItem. Only an
					// InvalidCastException is treated as bad input.
					reminderItem = (SnoozeTimeItem)cboReminderTime.Text;
				}
				catch (InvalidCastException)
				{
					//An error occured when parsing the cboReminderTime item
					MessageBox.Show(this, SR.GetString("AppointmentDialogReminderTimeInvalid"), SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				reminderItem.GetDisplayIntervals(out reminderDisplayIntervalUnits, out reminderDisplayInterval);

				// A reminder time before now is handled differently for series. The checkbox is
				// turned off without asking when the whole series has ended, and left on
				// otherwise. For a single appointment the user chooses between going back to the
				// dialog (No) and saving with the reminder turned off (Yes).
				if (reminderItem.GetReminderTimeFromDate(dtpStartTime.Value) < DateTime.Now )
				{
					AppointmentRecurrence recurrence =  this.appointmentRecurrence != null ? this.appointmentRecurrence : this.ExistingRecurrence;
					if( recurrence != null )
					{
						if ( recurrence.EndOfRecurrence < DateTime.Now)
							this.chkReminder.Checked = false;
						else
							this.chkReminder.Checked = true;

					}
					else
					{
						DialogResult result; 
						result = MessageBox.Show(this, SR.GetString("AppointmentDialogReminderTimePastError", this.txtSubject.Text), SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						if (result == DialogResult.No)
							return false;
						else
							this.chkReminder.Checked = false;
					}
				}
			}

			// newAppointment is a detached candidate that validation subscribers may inspect or
			// change. It becomes the stored appointment only when the appointment is new.
			Appointment newAppointment = null;
			// Create a new appointment with the current appointment settings if this not a edit of an existing
			// appointment.
			if (appointment == null)
			{
				// New appointments take the owner of the template passed to the constructor.
				newAppointment = new Appointment(this.owningCalendarInfo, dtpStartTime.Value, dtpEndTime.Value, txtSubject.Text);
				if (this.initialAppointment != null)
					newAppointment.Owner = this.initialAppointment.Owner;
			}
			else
			{
				// Existing appointments are cloned and detached from the calendar info before the
				// edited values are written onto the clone.
				newAppointment = this.appointment.InternalClone();	// we don't want to access CallInfo yet.
				newAppointment.InitCalendarInfo(null);
				newAppointment.StartDateTime = dtpStartTime.Value;
				newAppointment.EndDateTime = dtpEndTime.Value;
				newAppointment.Subject = txtSubject.Text;
			}

			// Apply the settings.
			newAppointment.Location = cboLocation.Text;
			newAppointment.AllDayEvent = chkAllDayEvent.Checked;
			newAppointment.Description = txtDescription.Text;
			newAppointment.BarColor = picBarColor.BackColor;

			// Reminder values are stored even when the reminder is disabled, so the chosen
			// interval survives.
			newAppointment.Reminder.DisplayInterval = reminderDisplayInterval;
			newAppointment.Reminder.DisplayIntervalUnits = reminderDisplayIntervalUnits;
			newAppointment.Reminder.Enabled = this.chkReminder.Checked;
			
			// Action values are written as shown. This includes the empty command and cleared
			// checkbox that InitializeFromAppointment uses for appointments without an action.
			newAppointment.Action.Command = cboActionCommand.Text;
			newAppointment.Action.Parameters = txtActionParameters.Text;
			newAppointment.Action.Enabled = this.chkActionEnabled.Checked;

			// Allow the user to make any changes before saving.
			ValidateAppointmentEventArgs e = new ValidateAppointmentEventArgs( newAppointment, this.appointment, closeAfterSave );
			// Subscribers decide through SaveChanges and CloseDialog what happens next.
			this.owningCalendarInfo.FireValidateAppointment( e );
			// Closing without saving discards the edits. The dirty flag is cleared first so that
			// Closing does not prompt again.
			if ( !e.SaveChanges && e.CloseDialog )
			{
				this.contentsChanged = false;
				this.Close();
				return true;
			}

			// Update the appointment.
			if (e.SaveChanges && appointment != null)
			{
				appointment.SubObjectDisposed -= this.SubObjectDisposedEventHandler; // Prevent an endless recursive loop from occurring.
				appointment.SubObjectPropChanged -= this.subObjectPropChangeHandler;

				//only set StartDateTime and EndDateTime if not a recurring appointment root
				if (appointment.IsRecurringAppointmentRoot)
				{
					// A series root gets its times through SetDateProperties; other appointments
					// get them through the two property setters.
					appointment.SetDateProperties( newAppointment.StartDateTime, newAppointment.EndDateTime, false );
				}
				else
				{
					appointment.StartDateTime = newAppointment.StartDateTime;
					appointment.EndDateTime = newAppointment.EndDateTime;
				}
				appointment.Subject = newAppointment.Subject;
				appointment.Location = newAppointment.Location;
				appointment.AllDayEvent = newAppointment.AllDayEvent;
				appointment.Description = newAppointment.Description;
				appointment.BarColor = newAppointment.BarColor;
				appointment.Reminder.DisplayInterval = newAppointment.Reminder.DisplayInterval;
				appointment.Reminder.DisplayIntervalUnits = newAppointment.Reminder.DisplayIntervalUnits;
				appointment.Reminder.Enabled = newAppointment.Reminder.Enabled;
				appointment.Action.Command = newAppointment.Action.Command;
				appointment.Action.Parameters = newAppointment.Action.Parameters;
				appointment.Action.Enabled = newAppointment.Action.Enabled;

				appointment.SubObjectDisposed += this.SubObjectDisposedEventHandler; // Reinstall the event handler.
				appointment.SubObjectPropChanged += this.subObjectPropChangeHandler;
				// The dialog now matches the appointment, so closing will not prompt.
				this.contentsChanged = false;
			}
			// Add the new appointment to the collection.
			else if (e.SaveChanges && appointment == null)
			{
                // The new appointment is added, linked back to this dialog through apptDialog,
                // given the calendar info and hooked for notifications. From then on, later saves
                // edit it instead of creating another.
                this.owningCalendarInfo.Appointments.Add( newAppointment );
                this.appointment = newAppointment;
                this.appointment.apptDialog = this;
                this.appointment.InitCalendarInfo( this.owningCalendarInfo );
				appointment.SubObjectDisposed += this.SubObjectDisposedEventHandler;
				appointment.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.contentsChanged = false;
			}

			// this.appointment is set at this point, because one of the two branches above runs
			// whenever SaveChanges is true. Removing a recurrence clears it on the root, whether
			// the dialog edits the root or an occurrence.
			if ( e.SaveChanges && this.recurrenceDialogResult == RecurrenceDialogResult.RemoveRecurrence )
			{
				if( this.appointment.IsRecurringAppointmentRoot )
				{
					this.appointment.Recurrence = null;
				}
				else if( this.appointment.RecurringAppointmentRoot != null )
				{
					this.appointment.RecurringAppointmentRoot.Recurrence = null;
				}
			}
			else if ( e.SaveChanges && this.recurrenceDialogResult == RecurrenceDialogResult.Ok)
			{
				// An existing series is updated in place. Its variances are cleared only when the
				// new pattern differs from it and variances exist.
				AppointmentRecurrence recurrence = this.ExistingRecurrence;
				if ( recurrence != null )
				{
					if ( !recurrence.IsSameAs(this.appointmentRecurrence) && recurrence.Variances.Count > 0 )
						recurrence.Variances.Clear();

					recurrence.InitializeFrom( this.appointmentRecurrence, false );
					if( this.appointment.IsRecurringAppointmentRoot )
					{
						// Both the root and the occurrence case lead to a Recurrence change
						// notification on the root.
						appointment.NotifyPropChange( PropertyIds.Recurrence );
					}
					else if( this.appointment.RecurringAppointmentRoot != null )
					{
						// our recurrence should have notified the appointment on these changes.
						this.appointment.RecurringAppointmentRoot.NotifyPropChange( PropertyIds.Recurrence );
					}
				}
				else
				{
					// Without an existing series, a new recurrence copied from the pending one is
					// attached to the appointment.
					AppointmentRecurrence newRecurrence = new AppointmentRecurrence();
					newRecurrence.InitializeFrom( this.appointmentRecurrence, false );
					this.appointment.Recurrence = newRecurrence;
				}
			}

			// Close the dialog.
			if ( e.CloseDialog )
			{
				// After a save contentsChanged is already false, so Closing will not prompt.
				this.Close();
				return true;
			}

			// No save, but want to reset the dialog values.
			if ( !e.SaveChanges && this.appointment == null )
			{
				// Nothing was saved for a new appointment. The controls are refilled from the
				// appointment the event arguments carry, then the reference is cleared again so
				// that a later save still adds a new appointment.
				this.appointment = e.Appointment;
				this.InitializeFromAppointment();
				this.appointment = null;
			}
			else
			{
				// Otherwise the controls are reloaded from the edited appointment, which also
				// clears the dirty flag and rechecks conflicts.
				this.InitializeFromAppointment();
			}
			return true;
		}

		/// <summary>
		/// This will return a reference to the event handler.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			// Created once, like SubObjectDisposedEventHandler, so that Closing can remove the
			// same instance from both the collection and the appointment.
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}

		private void DelayedCheckForConflicts()
		{
			// This runs later on the UI thread through BeginInvoke. By then the dialog may be
			// closed, or the appointment deleted or disposed; in those cases nothing is checked.
			if( this.IsDisposed || this.Disposing || this.deleted )
				return;
			if( this.appointment != null && this.appointment.Disposed)
				return;
			this.CheckForConflicts();
			
		}

		/// <summary>
		/// This method is called whenever a property has changed in the
		/// associated Appointment or SubObject such as a ValueList.
		/// </summary>
		/// <param name="propChangeInfo">The list of changes identifying the original object, the items that changed and the initiator of the change.</param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// We'll ignore this if we can help it.
			if ( this.IsDisposed )
				return;

			// Changes coming from the appointments collection only affect the conflict warning.
			if ( propChangeInfo.Source is AppointmentsCollection)
			{
				if ( propChangeInfo.Trigger == null)
				{
					// A change without a trigger is checked at once.
					this.CheckForConflicts();
				}
				else
				{
					// Only one delayed check is queued at a time. While it is pending, further
					// triggered changes are ignored, because the queued check will see their
					// result.
					if ( this.asyncCheckForConflicts != null && this.asyncCheckForConflicts.IsCompleted == false )
						return;

					if ( this.IsDisposed || this.Disposing )
						return;

					// The innermost trigger identifies the property that actually changed. Ids
					// that are not PropertyIds values are ignored.
					PropChangeInfo propTrigger = propChangeInfo.FindTrigger( null );

					if( typeof(PropertyIds) != propTrigger.PropId.GetType())
						return;

					PropertyIds prop = (PropertyIds)propTrigger.PropId;
					
					switch(prop)
					{
						case PropertyIds.StartDateTime:
						case PropertyIds.EndDateTime:
						case PropertyIds.StartDate:
							// The check for conflicts is very perfomance hungry especially if
							// there are changes being made to many or all of the appointments.
							// (i.e. deleting them all or when long recurring events are deleted
							// which can produce a LOT of events.
							// With that in mind, just delay executing the check for conflicts.
							this.asyncCheckForConflicts = this.BeginInvoke( new MethodInvoker( this.DelayedCheckForConflicts ) );
							break;
					}
				}
			}
			else
			{
				// Otherwise the change came from the edited appointment itself.
				PropertyIds prop = (PropertyIds)propChangeInfo.PropId;
				switch(prop)
				{
					// Visibility changes are ignored.
					case PropertyIds.Visible:
						return;

					case PropertyIds.Locked:
						// Locking or unlocking only toggles the controls; values are not reloaded.
						this.SetControlsEnabledState( !this.appointment.LockedResolved );
						return;
					case PropertyIds.Reminder:
					{
						// Snooze bookkeeping on the reminder is ignored, and toggling Enabled only
						// syncs the checkbox. Any other reminder change falls through to the
						// reload logic below.
						PropChangeInfo propChangeTrigger = propChangeInfo.Trigger;
						// SNOOZE
						if (propChangeTrigger != null)
						{
							prop = (PropertyIds)propChangeTrigger.PropId;
							switch(prop)
							{
								case PropertyIds.SnoozeInterval:
								case PropertyIds.SnoozeIntervalUnits:
								case PropertyIds.Snoozed:
								case PropertyIds.SnoozeTime:
									return;

								case PropertyIds.Enabled:
									this.chkReminder.Checked = this.appointment.Reminder.Enabled;
									return;
                        			}
                    			}
					}
					break;
				}

				// Other changes reload the values: silently when the dialog does not have focus,
				// otherwise after asking. Declining keeps the user's edits and enables Refresh so
				// they can reload later. No prompt is shown while this dialog is deleting the
				// appointment.
				if (this.ContainsFocus)
				{
					//give a prompt
					if (!this.isDeleting)
					{
						DialogResult result = 
							MessageBox.Show(	this, 
											SR.GetString("AppointmentDialogContentsHaveChanged"), 
											SR.GetString("AppointmentDialogMessageTitle"),
											MessageBoxButtons.YesNo, 
											MessageBoxIcon.Question);

						//if answer is "yes"
						if (result == DialogResult.Yes)
						{
							//reload the dialog with new values
							this.InitializeFromAppointment();
						}
						else
						{
							this.toolbarMain.Buttons[AppointmentDialog.REFRESH_TOOLBARBUTTON_INDEX].Enabled = true;
						}
					}
				}
				else
				{
					//the form doesn't have focus, so we don't really need to ask the customer - just
					// refresh il
					InitializeFromAppointment();
				}
			}
		}

		/// <summary>
		/// This method intializes the appointments settings based on the values of the appointment object.
		/// </summary>
		private void InitializeFromAppointment()
		{
			// Does nothing while a new appointment is unsaved, since this.appointment is null
			// then. The constructor calls this method before clearing the reference.
			if (this.appointment == null)
				return;

			// The start is set before the end. The start's ValueChanged moves the end by the old
			// duration, and setting the end afterwards restores the stored end and its duration.
			this.dtpStartTime.Value = this.appointment.StartDateTime;
			this.dtpEndTime.Value = this.appointment.EndDateTime;

			InitializeLabels();
			// The lists are rebuilt before their text is set further down.
			InitializeTimeCombos();
			InitializeCombos();
			InitializeReminderCombo();

			// Update the display.
			this.chkAllDayEvent.Checked = this.appointment.AllDayEvent;
			this.chkReminder.Checked = this.appointment.Reminder.Enabled;
			this.txtSubject.Text = this.appointment.Subject;
			this.txtDescription.Text = this.appointment.Description;

			// Create the appointment duration.
			this.appointmentDuration = this.appointment.EndDateTime.Subtract(this.appointment.StartDateTime);

			// Update the associated controls.
			cboStartTime.Text = this.dtpStartTime.Value.ToString(AppointmentDialog.TimeFormatString);
			cboEndTime.Text = this.dtpEndTime.Value.ToString(AppointmentDialog.TimeFormatString);
			cboLocation.Text = this.appointment.Location;
			// The reminder text uses the same SnoozeTimeItem text form that SaveItem converts
			// back.
			cboReminderTime.Text = new SnoozeTimeItem(this.appointment.Reminder.DisplayIntervalUnits, this.appointment.Reminder.DisplayInterval).ToString();
			picBarColor.BackColor = this.appointment.BarColor;
			// Appointments without an action show an empty command and a cleared checkbox.
			if (this.appointment.HasAction)
			{
				cboActionCommand.Text = this.appointment.Action.Command;
				txtActionParameters.Text = this.appointment.Action.Parameters;
				chkActionEnabled.Checked = this.appointment.Action.Enabled;
			}
			else
			{
				txtActionParameters.Text = String.Empty;
				cboActionCommand.Text = String.Empty;
				chkActionEnabled.Checked = false;
			}
			
			UpdateCaption();

			// Disable or enable controls.
			this.SetControlsEnabledState( !this.appointment.LockedResolved );

			// Filling the controls raised TextChanged and CheckedChanged handlers that set the
			// dirty flag, so the flag is cleared only after all of them have run.
			this.contentsChanged = false;

			CheckForConflicts();
		}

		/// <summary>
		/// Sets the enabled state on all controls in the dialog.
		/// </summary>
		/// <param name="enabled">Whether or not to enable the controls</param>
		private void SetControlsEnabledState(bool enabled)
		{
			// Focus moves to the tab control before the inputs are disabled, so it does not stay
			// on a disabled control.
			if ( !enabled )
				this.ActiveControl = this.tabAppointmentInfo;

			//update the text-entry type controls
			this.txtActionParameters.Enabled = enabled;
			this.txtDescription.Enabled = enabled;
			this.txtSubject.Enabled = enabled;

			//update the other controls
			this.cboActionCommand.Enabled = enabled;
			this.cboEndTime.Enabled = enabled;
			this.cboLocation.Enabled = enabled;
			this.cboReminderTime.Enabled = enabled;
			this.cboStartTime.Enabled = enabled;
			this.btnLoadFileName.Enabled = enabled;
			this.btnShowColorDialog.Enabled = enabled;
			this.chkActionEnabled.Enabled = enabled;
			this.chkAllDayEvent.Enabled = enabled;
			this.chkReminder.Enabled = enabled;
			this.dtpEndTime.Enabled = enabled;
			this.dtpStartTime.Enabled = enabled;

			// The dependent controls are then recomputed from both their checkboxes and the
			// checkboxes' enabled state. For example, the reminder combo stays disabled while the
			// reminder box is unchecked.
			ActionEnabledChanged();
			AllDayEventEnabledChange();
			ReminderEnabledChange();

			//update the toolbuttons
			this.toolbarMain.Enabled = enabled;

			// When enabling, the recurrence button is left alone if the calendar does not allow
			// recurring appointments. Every other button, Refresh included, takes the new state.
			foreach(ToolBarButton button in this.toolbarMain.Buttons)
			{
				if ( !enabled || button != toolBarButtonRecurrence || this.owningCalendarInfo.AllowRecurringAppointments )
					button.Enabled = enabled;
			}

			//update the file and edit menus
			foreach (MenuItem menuItem in this.mainMenu1.MenuItems)
			{
				// The whole File and Edit menus are switched together.
				menuItem.Enabled = enabled;
			}
		}

		///<summary>
		///Deletes the current Appointment.
		///</summary>
		private void DeleteAppointment()
		{
			//If the content of the Appintment being edited has been altered
			//give prompt.
			if (this.contentsChanged)
			{
				// Only a dirty dialog asks before deleting; No leaves everything as it is.
				DialogResult result = MessageBox.Show(	SR.GetString("AppointmentDialogBeforeDeleteChangedItem"),
														SR.GetString("AppointmentDialogMessageTitle"),
														MessageBoxButtons.YesNo,
														MessageBoxIcon.Warning);
				if (result == DialogResult.No)
					return;
			}
			// A new, unsaved appointment has nothing to remove, so the dialog just closes as
			// deleted.
			bool listChanged = true;
			//If the appointment is not a new one then delete it from the collection
			if (appointment != null)
			{
				try
				{
					// isDeleting suppresses the change prompt while removal notifications arrive.
					// The finally block clears it even if deletion throws.
					this.isDeleting = true;
					// An occurrence of a series is deleted through the calendar, and that call's
					// result decides whether the dialog closes.
					if ( this.appointment.RecurringAppointmentRoot != null && this.appointment.RecurringAppointmentRoot.Recurrence != null)
					{
						// delete the recurring appointment instead
						//
						listChanged = this.owningCalendarInfo.DeleteRecurringAppointment( this.appointment );
					}
					else
					{
						bool isRecurringAppointmentRoot = this.appointment.IsRecurringAppointmentRoot;
						this.owningCalendarInfo.Appointments.Remove( this.appointment );
						// The after-deleted event is raised for a series root only when the root
						// really left the collection.
						if( isRecurringAppointmentRoot && !this.owningCalendarInfo.Appointments.Contains( this.appointment ) )
						{
							this.owningCalendarInfo.FireAfterRecurringAppointmentDeleted( new AfterRecurringAppointmentDeletedEventArgs( this.appointment, false, isRecurringAppointmentRoot ) );
						}
					}
				}
				finally
				{
					this.isDeleting = false;
				}
			}

			if ( listChanged )
			{
				// deleted stops Closing from offering to save.
				this.deleted = true;

				this.Close();
			}
		}

		#region Event Handlers
		///<summary>
		///Calls when the action checkbox is checked and modifies the enabled state of the program controls.
		///</summary>
		private void ActionEnabledChanged()
		{
			// The program and parameter inputs follow the checkbox only while the checkbox itself
			// is enabled, so a locked appointment keeps them disabled.
			bool tempEnabled = chkActionEnabled.Checked && chkActionEnabled.Enabled;
			this.txtActionParameters.Enabled = tempEnabled;
			this.cboActionCommand.Enabled = tempEnabled;
			this.btnLoadFileName.Enabled = tempEnabled;
		}
		///<summary>
		///Calls when the all day event checkbox is checked and enables/disables time info.
		///</summary>
		private void AllDayEventEnabledChange()
		{
			// All-day events hide the time combos but keep the date pickers. The caption is
			// refreshed to pick up the all-day wording.
			this.cboStartTime.Visible = !this.chkAllDayEvent.Checked;
			this.cboEndTime.Visible = !this.chkAllDayEvent.Checked;

			UpdateCaption();
		}
		///<summary>
		///Calls when the Reminder checkbox is checked to modify the enabled state of the reminder information.
		///</summary>
		private void ReminderEnabledChange()
		{
			// The reminder combo needs the box both checked and enabled.
			this.cboReminderTime.Enabled = chkReminder.Checked && chkReminder.Enabled;
		}
		///<summary>
		///Calls when the allday chkbox is checked enabling/disabling time controls.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void chkAllDayEvent_CheckedChanged(object sender, System.EventArgs e)
		{
			this.contentsChanged = true;

			// Conflicts are rechecked because all-day events skip the overlap scan.
			CheckForConflicts();
			AllDayEventEnabledChange();
		}

		///<summary>
		///Calls when the Reminder checkbox is checked to modify the enabled state of the reminder information.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void chkReminder_CheckedChanged(object sender, System.EventArgs e)
		{
			this.contentsChanged = true;
			ReminderEnabledChange();
		}

		///<summary>
		///Calls when the Reminder Time combo is disabled/enabled to modify the colors.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void cboReminderTime_EnabledChanged(object sender, System.EventArgs e)
		{
			//if the state is NOT enabled, modify the colors to look 'disabled'
			this.cboReminderTime.BackColor = this.cboReminderTime.Enabled ? SystemColors.Window : SystemColors.Control;
			this.cboReminderTime.ForeColor = this.cboReminderTime.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
		}

		///<summary>
		///Calls when the txtSubject textbox loses focus and updates the caption.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void txtSubject_Leave(object sender, System.EventArgs e)
		{
			// The caption follows the subject only when focus leaves the box, not on every
			// keystroke.
			UpdateCaption();
		}

		///<summary>
		///Calls when the starttime dropdown value changes.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void dtpStartTime_ValueChanged(object sender, System.EventArgs e)
		{
			this.contentsChanged = true;

			//only handle this event on UI update after the combo has dropped up,
			if (this.isDTPDropped == false)
			{
				UpdateStartTimeInfo();
			}
		}

		private void dtpStartTime_Leave(object sender, EventArgs e)
		{
			// Leaving the start picker reapplies the duration to the end and rechecks conflicts.
			UpdateStartTimeInfo();
		}

		///<summary>
		///Sets the DTP dropped flag flag to true so we don't parse the START DateTime during the value changed event while open.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void dtpStartTime_DropDown(object sender, System.EventArgs e)
		{
			this.isDTPDropped = true;
		}

		///<summary>
		///Resets the DTP flag, and updates the duration info.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void dtpStartTime_CloseUp(object sender, System.EventArgs e)
		{
			this.isDTPDropped = false;
			UpdateStartTimeInfo();
		}

		///<summary>
		///Updates the ComboEnd time and duration text widget based on start time.
		///</summary>
		private void UpdateStartTimeInfo()
		{
			// The end follows the start by the kept duration. With 9:00 to 10:00, moving the start
			// to 13:00 gives an end of 14:00.
			this.dtpEndTime.Value = this.dtpStartTime.Value.Add(this.appointmentDuration);
			// The end combo is not overwritten while the user is typing in it.
			if (this.cboEndTime.ContainsFocus == false)
			{
				this.cboEndTime.Text = this.dtpEndTime.Value.ToString(AppointmentDialog.TimeFormatString);
			}
			CheckForConflicts();
		}

		///<summary>
		///Calls when the endTime dropdown value changes.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void dtpEndTime_ValueChanged(object sender, System.EventArgs e)
		{
			this.contentsChanged = true;
			//only handle this event on UI update after the combo has dropped up,
			if (this.isDTPDropped == false)
				UpdateEndTimeInfo();
		}

		private void dtpEndTime_Leave(object sender, EventArgs e)
		{
			// Leaving the end picker recomputes the duration from both pickers.
			UpdateEndTimeInfo();

		}

		///<summary>
		///Sets the DTP dropped flag flag to true so we don't parse the END DateTime during the value changed event while open.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void dtpEndTime_DropDown(object sender, System.EventArgs e)
		{
			this.isDTPDropped = true;
		}

		///<summary>
		///Resets the DTP flag, and updates the duration info.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void dtpEndTime_CloseUp(object sender, System.EventArgs e)
		{
			this.isDTPDropped = false;
			UpdateEndTimeInfo();
		}

		///<summary>
		///Calculates the durationText region based on the current start time and end time values
		///When this method successfully completes, the variable appointmentDuration will be assigned 
		///a new value
		///Precondition: both dtpStartTime and dtpEndTime have valid values
		///</summary>
		private void UpdateEndTimeInfo()
		{
			// Assign appointmentDuration to a new value, based the time difference between dtpStartTime and dtpEndTime
			this.appointmentDuration = this.dtpEndTime.Value.Subtract(this.dtpStartTime.Value);
			// An end before the start gives a negative duration. Later start changes keep that
			// offset, and SaveItem then refuses to save.
			CheckForConflicts();
		}

		///<summary>
		///Parses the time in the Start Time textbox.
		///</summary>
		///<param name="restoreTextOnError">boolean, whether to reset the text back to the original ontherwise the caller has to determine the result.</param>
		private void ParseStartTime(bool restoreTextOnError)
		{
			//parse the date, don't allow error, return an error message and reset the textbox text.
			DateTime result;
			try
			{
				// DateTime.Parse uses the current culture. A bare time such as 2:30 PM yields
				// today's date with that time, and only the time part is used below.
				result = DateTime.Parse(cboStartTime.Text);
			}
			catch(Exception)
			{
				// The message box has no owner window. On failure the picker stays unchanged and,
				// when asked to, the combo text is put back to the picker's time.
				MessageBox.Show(SR.GetString("AppointmentDialogInvalidTimeError"), SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (restoreTextOnError)
				{
					cboStartTime.Text = this.dtpStartTime.Value.ToString(AppointmentDialog.TimeFormatString);
				}
				return;
			}
			// Reformatting the text while the combo has focus would disturb typing, so it is only
			// normalized when focus is elsewhere.
			if (!cboStartTime.ContainsFocus)
			{
				cboStartTime.Text = result.ToString(AppointmentDialog.TimeFormatString);
			}
			//combine the time with the dtp
			dtpStartTime.Value = CombineDateAndTime(dtpStartTime.Value, result);
			// Setting the picker raises ValueChanged only on a real change. The explicit call
			// makes the end and conflict update run even when the time stayed the same.
			UpdateStartTimeInfo();
		}

		///<summary>
		///Calls when the text of the StartTime textbox has changed to update the end time textbox text.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void cboStartTime_Leave(object sender, System.EventArgs e)
		{
			// Leaving the combo restores the last valid time if the text cannot be parsed.
			ParseStartTime(true);
		}

		///<summary>
		///Calls when the starttime combo has a key pressed.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">KeyEventArgs.</param>
		private void cboStartTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
			{
				// Enter parses without restoring, so bad text stays in place after the message.
				ParseStartTime(false);
			}
		}

		///<summary>
		///Handles SelectionChangeCommitted event for the Start Time combo.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void cboStartTime_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}

		///<summary>
		///Calls when the combo text has changed to update the dendtime and duration.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void cboStartTime_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Picking a list entry parses it immediately.
			ParseStartTime(false);
		}


		///<summary>
		///Parses the time in the End Time textbox.
		///</summary>
		///<param name="restoreTextOnError">boolean, whether to reset the text back to the original ontherwise the caller has to determine the result.</param>
		private void ParseEndTime(bool restoreTextOnError)
		{
			//parse the date, don't allow error, return an error message and reset the textbox text.
			DateTime result;
			try
			{
				// Same rules as ParseStartTime, applied to the end combo and picker. Success
				// recomputes the duration instead of moving the other picker.
				result = DateTime.Parse(cboEndTime.Text);
			}
			catch(Exception)
			{
				MessageBox.Show(SR.GetString("AppointmentDialogInvalidTimeError"), SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (restoreTextOnError)
				{
					cboEndTime.Text = this.dtpEndTime.Value.ToString(AppointmentDialog.TimeFormatString);
				}
				return;
			}
			if (!cboEndTime.ContainsFocus)
			{
				cboEndTime.Text = result.ToString(AppointmentDialog.TimeFormatString);
			}
			//combine the time with the dtp
			dtpEndTime.Value = CombineDateAndTime(dtpEndTime.Value, result);
			UpdateEndTimeInfo();
		}

		///<summary>
		///Handles Leave event for the End Time combo.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void cboEndTime_Leave(object sender, System.EventArgs e)
		{
			// Leaving the combo restores the last valid end time on bad input.
			ParseEndTime(true);
		}

		///<summary>
		///Handles KeyDown event for the End Time combo.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">KeyEventArgs.</param>
		private void cboEndTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
			{
				// Enter parses without restoring the text.
				ParseEndTime(false);
			}
		}

		///<summary>
		///Handles SelectionChangeCommitted event for the End Time combo.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void cboEndTime_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}

		///<summary>
		///Calls when the selected index of the combobox is changed to update the duration field.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void cboEndTime_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Picking a list entry parses it immediately.
			ParseEndTime(false);
		}

		///<summary>
		///Saves the Appointment info.
		///</summary>
		private void miSave_Click(object sender, System.EventArgs e)
		{
			// Saving keeps the dialog open unless a validation subscriber asks to close it.
			SaveItem(false);
		}

		///<summary>
		///Calls DeleteAppointment.
		///</summary>
		private void miDelete_Click(object sender, System.EventArgs e)
		{
			DeleteAppointment();
		}

		///<summary>
		///Closes the dialog.
		///</summary>
		private void miClose_Click(object sender, System.EventArgs e)
		{
			// Closing runs the save prompt in AppointmentDialog_Closing.
			this.Close();
		}


		///<summary>
		///Prompt to save any changes if the content has changed.
		///</summary>
		private void AppointmentDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only a dirty dialog whose appointment was not deleted asks. Cancel or a refused save
			// keeps the window open; No closes without saving.
			if (this.contentsChanged && !this.deleted)
			{
				DialogResult result = MessageBox.Show(this, SR.GetString("AppointmentDialogSaveChangesPrompt"), SR.GetString("AppointmentDialogMessageTitle"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
				switch(result)
				{
					case DialogResult.No		:	break;
					case DialogResult.Cancel	:	e.Cancel = true; return;
					case DialogResult.Yes		:
					// Any other result is treated as Yes.
					default						:
						if (!SaveItem(true))
						{
							e.Cancel = true;
							return;
						}
						break;
				}
			}

			// Notifications are detached here and the appointment's link back to this dialog is
			// cleared. A never-saved appointment has nothing to detach.
			if (this.appointment != null)
			{
				appointment.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
				appointment.SubObjectPropChanged -= SubObjectPropChangeHandler;
				this.owningCalendarInfo.Appointments.SubObjectPropChanged -= SubObjectPropChangeHandler;

				this.appointment.apptDialog = null;
			}
		}

		///<summary>
		///Handles the ButtonClick of the Appoitment toolbar.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">ToolBarButtonClickEventArgs.</param>
		private void toolbarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			//always force the end time to reset in case they edited the start time
			//but not do it
			ParseStartTime(true);
			// Both combos are parsed first, so the pickers reflect the typed times whichever
			// button was pressed.
			ParseEndTime(true);
			if (e.Button == this.toolbarMain.Buttons[AppointmentDialog.SAVEANDCLOSE_TOOLBARBUTTON_INDEX])
			{
				ParseStartTime(false);
				SaveItem(true);
			}
			else if (e.Button == this.toolbarMain.Buttons[AppointmentDialog.DELETE_TOOLBARBUTTON_INDEX])
			{
				DeleteAppointment();
			}
			else if (e.Button == this.toolbarMain.Buttons[AppointmentDialog.REFRESH_TOOLBARBUTTON_INDEX])
			{
				// Refresh reloads from the appointment and stays disabled until the user declines
				// another reload prompt.
				InitializeFromAppointment();
				this.toolbarMain.Buttons[AppointmentDialog.REFRESH_TOOLBARBUTTON_INDEX].Enabled = false;
			}
			else if (e.Button == this.toolbarMain.Buttons[AppointmentDialog.RECURRENCE_TOOLBARBUTTON_INDEX])
			{
				// Appointment built from the current control values; the recurrence dialog works
				// against it.
				Appointment appointment = this.RecurrenceDialogAppointment;

				// This is cloned so that event subscribers can change info, cancel 
				//  dialog and not affect the current state.
				//
				Appointment clonedAppointment = null;
				// Subscribers get a clone of the series root, or of the appointment itself when it
				// is a root or not part of a series, so cancelling leaves the real data untouched.
				if (this.initialAppointment.IsRecurringAppointmentRoot || this.initialAppointment.RecurringAppointmentRoot == null)
				{
					clonedAppointment = this.initialAppointment.Clone(true, false);
				}
				else
				{
					clonedAppointment = this.initialAppointment.RecurringAppointmentRoot.Clone(true, false);
				}
				DisplayAppointmentRecurrenceDialogEventArgs e2 = new DisplayAppointmentRecurrenceDialogEventArgs( clonedAppointment );
				this.owningCalendarInfo.FireBeforeDisplayAppointmentRecurrenceDialog( e2 );
				if (!e2.Cancel)
				{
					AppointmentRecurrence existingRecurrence = this.ExistingRecurrence;
					// Records whether a pending recurrence existed before this click, so Cancel
					// discards only one that was seeded here.
					bool noRecurrenceRecieved = (this.appointmentRecurrence == null);
					// True when either a stored or a pending recurrence exists.
					bool addingRecurrence = (existingRecurrence != null || this.appointmentRecurrence != null);
					// The recurrence dialog always edits a copy: a clone of the stored series, or
					// a new pattern derived from the current values.
					if ( this.appointmentRecurrence == null )
					{
						if (existingRecurrence != null )
						{
							this.appointmentRecurrence = existingRecurrence.Clone();
						}
						else
						{
							this.appointmentRecurrence = new AppointmentRecurrence();
							this.appointmentRecurrence.InitializeFromAppointment( appointment );
						}
					}
					// if the existing recurrence is different than the appointmentRecurrence and there are variances
					// in the existing recurrence they must be cleared.
					//
					bool containsVariances = existingRecurrence != null && existingRecurrence.Variances.Count > 0 ;
					// The dialog is also told about variances when an occurrence of a series has
					// unsaved edits.
					containsVariances = containsVariances || ( this.initialAppointment.RecurringAppointmentRoot != null && this.contentsChanged );
					RecurrenceDialog dlg = new RecurrenceDialog( appointment, 
						this.appointmentRecurrence, 
						e2.AllowNoEndDate, 
						addingRecurrence ,
						containsVariances );
					dlg.ShowDialog( this );
					this.recurrenceDialogResult = dlg.Result;
					switch( this.recurrenceDialogResult )
					{
						// Accepting with changes stores the new pattern as pending and marks the
						// dialog dirty. Nothing is written to the appointment until SaveItem.
						case RecurrenceDialogResult.Ok:
							if ( dlg.ContentsChanged )
							{
								this.appointmentRecurrence =  dlg.Recurrence;
								this.contentsChanged = true;
								this.ShowRecurrenceInfoLabel( true );
								// When an occurrence was opened, the dialog switches to the series
								// root. The handlers move to the root, the root becomes both the
								// template and the edit target, and the controls reload from it.
								if ( this.initialAppointment.RecurringAppointmentRoot != null )
								{
									// set it so that the save will update the recurring appoitment root
									if ( this.appointment != null )
									{
										this.appointment.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
										this.appointment.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
									}
									this.initialAppointment = this.initialAppointment.RecurringAppointmentRoot;
									this.appointment = this.initialAppointment;
									this.appointment.SubObjectDisposed += this.SubObjectDisposedEventHandler;
									this.appointment.SubObjectPropChanged += this.SubObjectPropChangeHandler;

									// we want to show the new annotation times
									this.InitializeFromAppointment();
									bool isRecurringAppointmentRoot = ( this.appointment != null && this.appointment.IsRecurringAppointmentRoot );
									this.ShowRecurrenceInfoLabel( isRecurringAppointmentRoot );
								}
							}
							break;
						case RecurrenceDialogResult.RemoveRecurrence:
							// Removal only counts as a change when there was a stored recurrence
							// to remove.
							if ( !this.contentsChanged )
							{
								this.contentsChanged = ( this.ExistingRecurrence != null );
							}
							this.ShowRecurrenceInfoLabel( false );
							break;
						case RecurrenceDialogResult.Cancel:
							// Cancelling drops a recurrence seeded by this click. A pending one
							// from an earlier accepted dialog is kept by restoring the Ok result.
							if( noRecurrenceRecieved )
							{
								this.appointmentRecurrence = null;
							}
							else
							{
								this.recurrenceDialogResult = RecurrenceDialogResult.Ok;
							}
							break;
					}
					// Refresh availability follows the dirty flag after the dialog closes.
					this.toolbarMain.Buttons[AppointmentDialog.REFRESH_TOOLBARBUTTON_INDEX].Enabled = this.contentsChanged;
				}
				else if( clonedAppointment.Recurrence != null )
				{ 
					// if there is a changed recurrence take it
					if ( this.ExistingRecurrence == null || !this.ExistingRecurrence.IsSameAs( clonedAppointment.Recurrence ) )
					{
						// A subscriber cancelled the dialog but set a recurrence on the clone that
						// differs from the stored one, so that recurrence becomes the pending
						// edit.
						this.appointmentRecurrence = clonedAppointment.Recurrence;
						this.recurrenceDialogResult = RecurrenceDialogResult.Ok;
					}
				}
				else if ( this.ExistingRecurrence == null )
				{
					// Cancelled with no recurrence anywhere, so there is nothing to apply.
					this.recurrenceDialogResult = RecurrenceDialogResult.Cancel;
				
				}
				else
				{
					// this means that the appointment has existed before and that 
					// during the dialog it was removed via the text box 
					// have to remove the recurrence from the real appointment
					this.recurrenceDialogResult = RecurrenceDialogResult.RemoveRecurrence;
				}
				// Warnings are recomputed after any recurrence decision.
				CheckForConflicts();
			}
		}

		///<summary>
		///Displays a ColorDialog so the user can chose a BarColor.
		///</summary>
		///<param name="sender">Object.</param>
		///<param name="e">EventArgs.</param>
		private void btnShowColorDialog_Click(object sender, System.EventArgs e)
		{
			try
			{
				//Set the selected color to match the BackColor of the picBarColor,
				//then update if the user doesn't cancel the dialog
				this.colorDialogBarColor.Color = this.picBarColor.BackColor;
				// Any result other than Cancel takes the chosen color. Exceptions from the dialog
				// are swallowed.
				DialogResult result = this.colorDialogBarColor.ShowDialog();

				if (result != DialogResult.Cancel)
				{
					this.picBarColor.BackColor = this.colorDialogBarColor.Color;
					this.contentsChanged = true;
				}
			}
			catch 
			{
			}
		}

		private void AppointmentDialog_Closed(object sender, System.EventArgs e)
		{
			// Subscribers receive null when the appointment was never saved or has been disposed.
			Appointment classAppointment = this.appointment != null && (appointment.Disposed == false) ? appointment : null;
			this.owningCalendarInfo.FireAfterCloseAppointmentDialog( classAppointment );
		}


		#endregion // Event Handlers

		private void AppointmentDialog_Load(object sender, System.EventArgs e)
		{
		
		}

		private void chkActionEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			contentsChanged = true;
			// The checkbox change marks the dialog dirty and re-gates the program inputs.
			ActionEnabledChanged();
		}

		private void btnLoadFileName_Click(object sender, System.EventArgs e)
		{
			if (this.canDisplayFileOpenDialog)
			{
				// The chosen file name replaces the command text, which raises TextChanged and
				// marks the dialog dirty.
				DialogResult result = this.openFileDialogAction.ShowDialog();
				if (result == DialogResult.OK)
				{
					this.cboActionCommand.Text = this.openFileDialogAction.FileName;
				}
			}
		}


		private void miEditUndo_Click(object sender, System.EventArgs e)
		{
			// Undo applies only to text boxes; combo boxes get no undo here.
			TextBox desTextBox = this.ActiveControl as TextBox;
			if ( desTextBox != null && desTextBox.CanUndo)
			{
				desTextBox.Undo();
			}
		}


		private void miEditCut_Click(object sender, System.EventArgs e)
		{
			CopyActiveControlTextToClipboard( true );
		}

		private void miEditCopy_Click(object sender, System.EventArgs e)
		{
			CopyActiveControlTextToClipboard( false );	
		}

		private void CopyActiveControlTextToClipboard( bool cut)
		{
			// Text boxes cut through their own Cut and copy their selected text. Editable combo
			// boxes copy the selection and, for cut, replace it with an empty string.
			// Drop-down-list combos are skipped because their text cannot be edited.
			if( this.IsTextBoxActive )
			{
				TextBox desTextBox = this.ActiveControl as TextBox;
				if ( desTextBox != null )
				{
					if ( cut )
						desTextBox.Cut();
					else
						Clipboard.SetDataObject( desTextBox.SelectedText );
				}
			}
			else if( this.IsComboBoxActive )
			{
				ComboBox comboBox = this.ActiveControl as ComboBox;

				if ( comboBox != null && comboBox.DropDownStyle != ComboBoxStyle.DropDownList )
				{
					Clipboard.SetDataObject( comboBox.SelectedText );
					if ( cut )
						comboBox.SelectedText = string.Empty;
				}
			}

		}

		private void miEditPaste_Click(object sender, System.EventArgs e)
		{
			if(	this.IsTextBoxActive )
			{
				TextBox desTextBox = this.ActiveControl as TextBox;
				if ( desTextBox != null )
				{
					desTextBox.Paste();
				}
			}
			else if( this.IsComboBoxActive )
			{
				ComboBox comboBox = this.ActiveControl as ComboBox;
				if ( comboBox != null && comboBox.DropDownStyle != ComboBoxStyle.DropDownList )
				{
					// Only string data is pasted into a combo's selection; other clipboard formats
					// are ignored.
					IDataObject clipData = Clipboard.GetDataObject();
					if (clipData.GetDataPresent(typeof(string)))
					{
						comboBox.SelectedText = clipData.GetData(typeof(string)).ToString();
					}
				}
			}
		}

		private void CheckEditMenuState()
		{
			// Main menu and context menu items share one state, recomputed each time either menu
			// opens.
			this.miContextEditUndo.Enabled = this.miEditUndo.Enabled = this.IsTextBoxActive && ((TextBox)this.ActiveControl).CanUndo;
			this.miContextEditPaste.Enabled = this.miEditPaste.Enabled = this.ShouldEnablePaste;
			this.miContextEditCopy.Enabled = this.miContextEditCut.Enabled = 
				this.miEditCopy.Enabled = this.miEditCut.Enabled = this.ShouldEnabledCutCopy;

			// The Undo state that remains is this one from ShouldEnableUndoMenu, because it is
			// assigned last.
			this.miContextEditUndo.Enabled = this.miEditUndo.Enabled = this.ShouldEnableUndoMenu;
			this.miContextEditSelectAll.Enabled = this.miEditSelectAll.Enabled = this.ShouldEnableSelectAll;
		}

		private void miEdit_Click(object sender, System.EventArgs e)
		{
			this.CheckEditMenuState();
		}

		private void miEdit_Popup(object sender, System.EventArgs e)
		{
			this.CheckEditMenuState();
		}

		private void miContextEdit_Popup(object sender, System.EventArgs e)
		{
			this.CheckEditMenuState();
		}

		private bool ShouldEnabledCutCopy
		{			
			get
			{
				// False off the single-threaded apartment, with no active control, or with no
				// selection. Unlike IsTextBoxActive, subclasses of TextBox and ComboBox count
				// here.
				if ( System.Threading.Thread.CurrentThread.ApartmentState != System.Threading.ApartmentState.STA )
					return false;

				if ( this.ActiveControl == null )
					return false;

				if (this.ActiveControl is TextBox )
					return ((TextBox)this.ActiveControl).SelectionLength > 0;

				return this.ActiveControl is ComboBox && ((ComboBox)this.ActiveControl).SelectionLength > 0 ;
			}
		}

		private bool ShouldEnablePaste
		{
			get
			{
				if ( System.Threading.Thread.CurrentThread.ApartmentState != System.Threading.ApartmentState.STA )
					return false;

				if (!this.IsTextBoxActive && !this.IsComboBoxActive)
					return false;

				// The clipboard is queried each time the menu opens; only string data enables
				// Paste.
				IDataObject clipData = Clipboard.GetDataObject();
				return clipData.GetDataPresent( typeof(string) );
			}
		}

		private bool IsTextBoxActive
		{
			get
			{
				// Only a control whose type is exactly TextBox counts; subclasses do not.
				return ( this.ActiveControl != null && this.ActiveControl.GetType() == typeof(TextBox) );
			}
		}		

		private bool IsComboBoxActive
		{
			get
			{
				// Only a control whose type is exactly ComboBox counts; subclasses do not.
				return ( this.ActiveControl != null && this.ActiveControl.GetType() == typeof(ComboBox) );
			}
		}		

		private void OnButtonDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Right-clicking an unfocused input that has a context menu focuses it first, so the
			// edit commands act on the clicked control through ActiveControl.
			Control senderControl = sender as Control;
			if ( senderControl == null ||
				senderControl.ContextMenu == null )
				return;


			if (senderControl.Focused)
				return;

			// Only check to see if the right button is
			// pressed if the above conditions are met.

			if( (e.Button & MouseButtons.Right) != MouseButtons.Right )
				return;

			// Disabled or unfocusable controls are left alone.
			if (senderControl.Enabled && senderControl.CanFocus )
			{
				try
				{	
					// When HasSamePublicKey is true for the control's type, window permission is
					// asserted before focusing. A failure only triggers a debug assertion.
					if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( senderControl.GetType() ) )
					{
						UIPermission unmanagedResourcePermission =  new UIPermission(UIPermissionWindow.AllWindows);
						unmanagedResourcePermission.Assert();
					}

					senderControl.Focus();
				}
				catch
				{
					Debug.Assert(false, "Unable to focus selected control, even with appropriate security permissions");
				}
			}
		}

		private void FormatDateTimeControls()
		{
			// The weekday abbreviation comes first, then the culture's short date. A pattern such
			// as dd.MM.yyyy thus shows the weekday, then day, month and year.
			string customFormat = "ddd " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			this.dtpEndTime.CustomFormat = customFormat;
			this.dtpStartTime.CustomFormat = customFormat;
		}
		private void InitUserPreferenceChanged()
		{
			// The delegate is created once so that DisposeUserPrefChanged can remove the same
			// instance.
			if (null == this.userPreferenceChangedHandler)
			{
				this.userPreferenceChangedHandler = new UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
			}

			SystemEvents.UserPreferenceChanged += this.userPreferenceChangedHandler;
		}

		private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			// Only locale changes matter. The format is rebuilt from the new culture, replacing
			// any localized format set at startup.
			if ( e.Category != UserPreferenceCategory.Locale)
				return;

			this.FormatDateTimeControls();
		}

		private void DisposeUserPrefChanged()
		{
			if (null != this.userPreferenceChangedHandler)
			{
				SystemEvents.UserPreferenceChanged -= this.userPreferenceChangedHandler;
				// Clearing the field makes a second call do nothing.
				this.userPreferenceChangedHandler = null;
			}
		}

		private void miContextEditSelectAll_Click(object sender, System.EventArgs e)
		{
			// Text boxes, subclasses included, and combo boxes select all their text; other
			// controls are ignored.
			TextBox textBoxControl = this.ActiveControl as TextBox;
			if ( textBoxControl != null )
				textBoxControl.SelectAll();
			else if( this.ActiveControl is ComboBox )
				((ComboBox)this.ActiveControl).SelectAll();
		}

		private void miEditSelectAll_Click(object sender, System.EventArgs e)
		{
			// Same behavior as the context menu's Select All handler.
			TextBox textBoxControl = this.ActiveControl as TextBox;
			if ( textBoxControl != null )
				textBoxControl.SelectAll();
			else if( this.ActiveControl is ComboBox )
				((ComboBox)this.ActiveControl).SelectAll();
		}

		internal static string TimeFormatString
		{
			get 
			{
				// Recomputed from the current culture on each use, so locale changes apply to
				// later formatting.
				string dateString = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
				// Remove seconds from time format so end time passed to control don't go past the last hour
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString( ":s", string.Empty, ref dateString );
				// The colon form is removed first so no separator is left behind, then any
				// remaining seconds specifier. Both steps skip quoted literal text.
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString( "s", string.Empty, ref dateString );

				// Literal text left at either end by the removal is stripped as well.
				UltraScheduleControlBase.StripLiteralsOffEndsOfTimeFormatString( ref dateString );

				return dateString; 
			}
		}

		/// <summary>
		/// Indicates whether the Undo Menu item should be enabled or not.
		/// </summary>
		internal bool ShouldEnableUndoMenu
		{
			get
			{
				// True only when the active control is a text box whose Modified flag is set.
				if ( !(this.ActiveControl is System.Windows.Forms.TextBox) )
					return false;

				System.Windows.Forms.TextBox activeTextBox = this.ActiveControl as System.Windows.Forms.TextBox;
				
				return activeTextBox.Modified;
			}
		}
		
		/// <summary>
		/// Indicates whether the Select All Menu item should be enabled or not.
		/// </summary>
		internal bool ShouldEnableSelectAll
		{
			get
			{
				// Disabled for empty text or when everything is already selected. A six-character
				// text with all six characters selected returns false; with two selected it
				// returns true.
				ComboBox loc_cboBox = this.ActiveControl as ComboBox;
				if (loc_cboBox != null)
				{
					if ( loc_cboBox.Text == null || 
						loc_cboBox.Text.Length == 0 )
						return false;

					return loc_cboBox.SelectionLength != loc_cboBox.Text.Length;
				}

				if ( !(this.ActiveControl is System.Windows.Forms.TextBox) )
					return false;

				System.Windows.Forms.TextBox activeTextBox = this.ActiveControl as System.Windows.Forms.TextBox;

				if ( activeTextBox.Text == null || 
					activeTextBox.Text.Length == 0 )
					return false;

				return activeTextBox.SelectionLength != activeTextBox.Text.Length;
			}
		}

		// Recurring Appointments
		//
		private void ShowRecurrenceInfoLabel( bool show )
		{
			// Determine whether to show these or not.
			//
			bool showRecurrenceDescriptionPanel = (bool)SR.GetObject("AppointmentDialogRecurrenceDescriptionVisible");
			// showAnnotation means the start and end rows are shown. It becomes false only when
			// show is true and a pending or stored recurrence exists.
			bool showAnnotation = !show;
			if (show)
			{
				AppointmentRecurrence recurrence =  this.appointmentRecurrence != null ? this.appointmentRecurrence : this.ExistingRecurrence;
				if (recurrence == null)
				{
					showAnnotation = true;
				}
				else
				{
					// The recurrence's description takes the place of the time rows.
					this.lblRecurrenceInfo.Text = recurrence.Description;
				}
			}
			else
			{
				showAnnotation = true;
			}

			this.pictureBox1.Visible = showAnnotation;
			this.lblStartTime.Visible = showAnnotation;
			this.lblEndTime.Visible = showAnnotation;
			this.dtpStartTime.Visible = showAnnotation;
			this.dtpEndTime.Visible = showAnnotation;
			this.pnlStartEndTime.Visible = showAnnotation;

			// While the rows are hidden, the time combos and the all-day box are hidden too.
			if( !showAnnotation )
			{
				this.chkAllDayEvent.Visible = false;
				this.cboStartTime.Visible = false;
				this.cboEndTime.Visible = false;
			}
			else
			{
				// Without all-day support the box is forced unchecked and hidden, and the time
				// combos are shown.
				if (!this.owningCalendarInfo.AllowAllDayEvents)
				{
					this.cboStartTime.Visible = true;
					this.cboEndTime.Visible = true;
					this.chkAllDayEvent.Checked = false;
					this.chkAllDayEvent.Visible = false;
				}
				else
				{
					this.chkAllDayEvent.Visible = true;
					bool allDayEvent = this.chkAllDayEvent.Checked;
					this.chkAllDayEvent.Checked = allDayEvent;
					// Otherwise the time combos follow the current all-day state.
					this.cboStartTime.Visible = !allDayEvent;
					this.cboEndTime.Visible = !allDayEvent;
				}
			}

			// The description panel appears only in place of the time rows, and only when the
			// resource flag allows it.
			this.pnlRecurrenceDescription.Visible = showAnnotation ? false : showRecurrenceDescriptionPanel;
		}

		internal Appointment RecurrenceDialogAppointment
		{
			get
			{
				// A new Appointment is built from the current control values on each read. The
				// time combos matter only through what they last wrote into the pickers.
				Appointment appt = null;

				appt = new Appointment( this.owningCalendarInfo, dtpStartTime.Value, dtpEndTime.Value, this.txtSubject.Text );
				appt.Location = cboLocation.Text;
				appt.AllDayEvent = chkAllDayEvent.Checked;
				appt.Description = txtDescription.Text;
				appt.BarColor = picBarColor.BackColor;

				return appt;
			}
		}

		internal AppointmentRecurrence ExistingRecurrence
		{
			get
			{
				// A series root returns its own recurrence, an occurrence returns that of its
				// root, and any other appointment returns null.
				if ( this.initialAppointment.IsRecurringAppointmentRoot )
					return this.initialAppointment.Recurrence;
				if( this.initialAppointment.RecurringAppointmentRoot != null )
					return this.initialAppointment.RecurringAppointmentRoot.Recurrence;
				return null;
			}
		}
		#endregion // Private Methods
	}
}
