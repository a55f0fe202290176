/*
 * Builds a dialog over a clone of an appointment's recurrence and loads the clone's values into
 * its controls; the controls must be created before they are filled. Any frequency or end radio
 * button re-runs UpdateEnabledState, so only the inputs the chosen options use stay editable. OK
 * writes the inputs back into the clone and closes, unless a setter throws, in which case the
 * message is shown and the dialog stays open. Result and ContentsChanged tell the caller how the
 * dialog ended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The dialog in which the recurrence of an appointment is set: how often it recurs (daily, weekly on
	/// chosen days, monthly on a day, yearly on a date) and until when. It edits a copy of the recurrence,
	/// which <see cref="Recurrence"/> returns when the dialog is closed with OK.
	/// </summary>
	internal class RecurrenceDialog : Form
	{
		#region Member Variables

		private Appointment appointment;
		private AppointmentRecurrence recurrence;
		/// <summary>
		/// Starts as Cancel, so a dialog closed without any of its three buttons still reports
		/// Cancel.
		/// </summary>
		private RecurrenceDialogResult result = RecurrenceDialogResult.Cancel;
		private bool contentsChanged;
		private bool allowNoEndDate;

		private Panel frequencyPanel;
		private RadioButton optDaily, optWeekly, optMonthly, optYearly;
		private NumericUpDown numInterval;
		/// <summary>
		/// Indexed like CurrentCulture's AbbreviatedDayNames; box i stands for bit 1 &lt;&lt; i of
		/// PatternDaysOfWeek.
		/// </summary>
		private CheckBox[] chkDays = new CheckBox[ 7 ];
		private NumericUpDown numDayOfMonth;
		private NumericUpDown numMonthOfYear;
		private DateTimePicker dtpRangeStart;
		private RadioButton optNoEndDate, optEndAfter, optEndBy;
		private NumericUpDown numOccurrences;
		private DateTimePicker dtpRangeEnd;
		private Button btnOk, btnCancel, btnRemove;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates the dialog for <paramref name="recurrence"/> of <paramref name="appointment"/>.
		/// </summary>
		/// <param name="appointment">The appointment that recurs.</param>
		/// <param name="recurrence">The recurrence shown; the dialog edits a copy.</param>
		/// <param name="allowNoEndDate">Whether the recurrence may go on without an end.</param>
		/// <param name="hasRecurrence">Whether the appointment already has a recurrence, which the dialog can then remove.</param>
		/// <param name="containsVariances">Whether changed occurrences would be lost by a change of the pattern.</param>
		internal RecurrenceDialog( Appointment appointment, AppointmentRecurrence recurrence, bool allowNoEndDate,
			bool hasRecurrence, bool containsVariances )
		{
			this.appointment = appointment;
			// Edits go to the clone, so a cancelled dialog leaves the caller's recurrence as it
			// was.
			this.recurrence = recurrence.Clone();
			this.allowNoEndDate = allowNoEndDate;

			// Must come first: InitializeFromRecurrence writes into the controls created here.
			this.InitializeComponent( hasRecurrence, containsVariances );
			this.InitializeFromRecurrence();
		}

		#endregion Constructor

		#region Properties

		/// <summary>How the dialog was closed.</summary>
		internal RecurrenceDialogResult Result { get { return this.result; } }

		/// <summary>Whether the recurrence was changed.</summary>
		internal bool ContentsChanged { get { return this.contentsChanged; } }

		/// <summary>The edited recurrence.</summary>
		internal AppointmentRecurrence Recurrence { get { return this.recurrence; } }

		#endregion Properties

		#region InitializeComponent

		private void InitializeComponent( bool hasRecurrence, bool containsVariances )
		{
			this.Text = SR.GetString( "RecurrenceDialog_Caption" );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size( 420, 330 );

			// The frequency buttons are on a panel of their own, so that they and the end buttons are
			// two separate groups.
			this.frequencyPanel = new Panel();
			this.frequencyPanel.SetBounds( 0, 0, this.ClientSize.Width, 35 );
			this.Controls.Add( this.frequencyPanel );

			int y = 10;
			this.optDaily = this.AddRadio( SR.GetString( "RecurrenceDialog_Daily" ), 10, y );
			this.optWeekly = this.AddRadio( SR.GetString( "RecurrenceDialog_Weekly" ), 100, y );
			this.optMonthly = this.AddRadio( SR.GetString( "RecurrenceDialog_Monthly" ), 190, y );
			this.optYearly = this.AddRadio( SR.GetString( "RecurrenceDialog_Yearly" ), 280, y );

			y += 30;
			this.AddLabel( SR.GetString( "RecurrenceDialog_Every" ), 10, y );
			this.numInterval = this.AddNumeric( 1, 999, 120, y );

			y += 30;
			string[] dayNames = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
			for ( int i = 0; i < 7; i++ )
			{
				this.chkDays[ i ] = new CheckBox();
				this.chkDays[ i ].Text = dayNames[ i ];
				this.chkDays[ i ].SetBounds( 10 + i * 57, y, 55, 20 );
				this.Controls.Add( this.chkDays[ i ] );
			}

			y += 30;
			this.AddLabel( SR.GetString( "RecurrenceDialog_DayOfMonth" ), 10, y );
			this.numDayOfMonth = this.AddNumeric( 1, 31, 120, y );
			this.AddLabel( SR.GetString( "RecurrenceDialog_MonthOfYear" ), 200, y );
			this.numMonthOfYear = this.AddNumeric( 1, 12, 310, y );

			y += 40;
			this.AddLabel( SR.GetString( "RecurrenceDialog_Start" ), 10, y );
			this.dtpRangeStart = this.AddDate( 120, y );

			y += 30;
			this.optNoEndDate = this.AddRadio( SR.GetString( "RecurrenceDialog_NoEndDate" ), 10, y, 2 );
			this.optNoEndDate.Enabled = this.allowNoEndDate;

			y += 25;
			this.optEndAfter = this.AddRadio( SR.GetString( "RecurrenceDialog_EndAfter" ), 10, y, 2 );
			this.numOccurrences = this.AddNumeric( 1, 999, 120, y );

			y += 25;
			this.optEndBy = this.AddRadio( SR.GetString( "RecurrenceDialog_EndBy" ), 10, y, 2 );
			this.dtpRangeEnd = this.AddDate( 120, y );

			if ( containsVariances )
			{
				Label warning = this.AddLabel( SR.GetString( "RecurrenceDialog_VariancesLost" ), 10, y + 25 );
				warning.Width = 400;
			}

			y = this.ClientSize.Height - 35;
			this.btnOk = this.AddButton( SR.GetString( "RecurrenceDialog_Ok" ), 10, y, new EventHandler( this.OnOkClick ) );
			this.btnCancel = this.AddButton( SR.GetString( "RecurrenceDialog_Cancel" ), 100, y, new EventHandler( this.OnCancelClick ) );
			this.btnRemove = this.AddButton( SR.GetString( "RecurrenceDialog_RemoveRecurrence" ), 190, y, new EventHandler( this.OnRemoveClick ) );
			this.btnRemove.Width = 150;
			this.btnRemove.Enabled = hasRecurrence;

			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
		}

		private Label AddLabel( string text, int x, int y )
		{
			Label label = new Label();
			label.Text = text;
			// Shifted 3 pixels below its row's y.
			label.SetBounds( x, y + 3, 105, 20 );
			this.Controls.Add( label );
			return label;
		}

		private RadioButton AddRadio( string text, int x, int y )
		{
			return this.AddRadio( text, x, y, 1 );
		}

		// Group 1 (the frequency) goes on its panel, group 2 (the end of the range) on the form.
		private RadioButton AddRadio( string text, int x, int y, int group )
		{
			RadioButton radio = new RadioButton();
			radio.Text = text;
			radio.SetBounds( x, y, group == 1 ? 85 : 105, 20 );
			// Frequency and end buttons alike re-run UpdateEnabledState on every check change.
			radio.CheckedChanged += new EventHandler( this.OnRadioCheckedChanged );
			if ( group == 1 )
				this.frequencyPanel.Controls.Add( radio );
			else
				this.Controls.Add( radio );
			return radio;
		}

		private NumericUpDown AddNumeric( int min, int max, int x, int y )
		{
			NumericUpDown numeric = new NumericUpDown();
			numeric.Minimum = min;
			numeric.Maximum = max;
			numeric.SetBounds( x, y, 60, 20 );
			this.Controls.Add( numeric );
			return numeric;
		}

		private DateTimePicker AddDate( int x, int y )
		{
			DateTimePicker picker = new DateTimePicker();
			picker.Format = DateTimePickerFormat.Short;
			picker.SetBounds( x, y, 120, 20 );
			this.Controls.Add( picker );
			return picker;
		}

		private Button AddButton( string text, int x, int y, EventHandler click )
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds( x, y, 80, 25 );
			button.Click += click;
			this.Controls.Add( button );
			return button;
		}

		#endregion InitializeComponent

		#region InitializeFromRecurrence

		private void InitializeFromRecurrence()
		{
			AppointmentRecurrence r = this.recurrence;

			this.optDaily.Checked = r.PatternFrequency == RecurrencePatternFrequency.Daily;
			this.optWeekly.Checked = r.PatternFrequency == RecurrencePatternFrequency.Weekly;
			this.optMonthly.Checked = r.PatternFrequency == RecurrencePatternFrequency.Monthly;
			this.optYearly.Checked = r.PatternFrequency == RecurrencePatternFrequency.Yearly;
			// NumericUpDown.Value throws outside Minimum..Maximum, so the interval is clamped to
			// 1..999: 0 is shown as 1, 1500 as 999.
			this.numInterval.Value = Math.Max( 1, Math.Min( 999, r.PatternInterval ) );

			for ( int i = 0; i < 7; i++ )
				this.chkDays[ i ].Checked = ( (int)r.PatternDaysOfWeek & ( 1 << i ) ) != 0;

			DateTime start = this.appointment != null ? this.appointment.StartDateTime : DateTime.Today;
			// A day or month below 1 means unset; the appointment's start (or today without one)
			// supplies it.
			this.numDayOfMonth.Value = r.PatternDayOfMonth >= 1 ? r.PatternDayOfMonth : start.Day;
			this.numMonthOfYear.Value = r.PatternMonthOfYear >= 1 ? r.PatternMonthOfYear : start.Month;
			// DateTimePicker.Value throws below MinimumDateTime, so an earlier start falls back to
			// the start date.
			this.dtpRangeStart.Value = r.RangeStartDate > DateTimePicker.MinimumDateTime ? r.RangeStartDate : start.Date;

			this.numOccurrences.Value = Math.Max( 1, Math.Min( 999, r.RangeMaxOccurrences ) );
			// Reads the start picker, so it must follow the line that sets it; an unset end shows
			// the range start.
			this.dtpRangeEnd.Value = r.RangeEndDate > DateTimePicker.MinimumDateTime ? r.RangeEndDate : this.dtpRangeStart.Value;

			// When an endless range is not allowed, NoLimit is shown as "end after" with the
			// occurrence count instead.
			this.optNoEndDate.Checked = r.RangeLimit == RecurrenceRangeLimit.NoLimit && this.allowNoEndDate;
			this.optEndAfter.Checked = r.RangeLimit == RecurrenceRangeLimit.LimitByNumberOfOccurrences
				|| ( r.RangeLimit == RecurrenceRangeLimit.NoLimit && !this.allowNoEndDate );
			this.optEndBy.Checked = r.RangeLimit == RecurrenceRangeLimit.LimitByDate;

			// Called directly because Checked assignments that change nothing raise no
			// CheckedChanged.
			this.UpdateEnabledState();
		}

		#endregion InitializeFromRecurrence

		#region Event Handlers

		private void OnRadioCheckedChanged( object sender, EventArgs e )
		{
			this.UpdateEnabledState();
		}

		private void UpdateEnabledState()
		{
			// Returns while any of these controls is still unassigned.
			if ( this.optWeekly == null || this.numMonthOfYear == null || this.dtpRangeEnd == null )
				return;

			for ( int i = 0; i < 7; i++ )
				this.chkDays[ i ].Enabled = this.optWeekly.Checked;

			// Monthly and yearly patterns both use the day of the month.
			this.numDayOfMonth.Enabled = this.optMonthly.Checked || this.optYearly.Checked;
			this.numMonthOfYear.Enabled = this.optYearly.Checked;
			this.numOccurrences.Enabled = this.optEndAfter.Checked;
			this.dtpRangeEnd.Enabled = this.optEndBy.Checked;
		}

		private void OnOkClick( object sender, EventArgs e )
		{
			try
			{
				// Setters that ran before a throw have already changed the clone, and it stays
				// changed when the dialog is left open.
				this.ApplyToRecurrence();
			}
			catch ( Exception ex )
			{
				MessageBox.Show( this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			this.result = RecurrenceDialogResult.Ok;
			this.Close();
		}

		private void OnCancelClick( object sender, EventArgs e )
		{
			this.result = RecurrenceDialogResult.Cancel;
			this.Close();
		}

		private void OnRemoveClick( object sender, EventArgs e )
		{
			this.result = RecurrenceDialogResult.RemoveRecurrence;
			// Removal always counts as a change.
			this.contentsChanged = true;
			this.Close();
		}

		// Writes the settings into the recurrence; the recurrence's setters check them and throw for
		// settings that do not go together.
		private void ApplyToRecurrence()
		{
			AppointmentRecurrence r = this.recurrence;
			// Snapshot of every setting, compared at the end to set contentsChanged.
			RecurrencePatternDaysOfWeek oldDays = r.PatternDaysOfWeek;
			RecurrencePatternFrequency oldFrequency = r.PatternFrequency;
			int oldInterval = r.PatternInterval;
			int oldDayOfMonth = r.PatternDayOfMonth;
			int oldMonthOfYear = r.PatternMonthOfYear;
			DateTime oldStart = r.RangeStartDate;
			DateTime oldEnd = r.RangeEndDate;
			RecurrenceRangeLimit oldLimit = r.RangeLimit;
			int oldOccurrences = r.RangeMaxOccurrences;

			// Yearly is the fallback whenever none of the other three buttons is checked.
			RecurrencePatternFrequency frequency = this.optDaily.Checked ? RecurrencePatternFrequency.Daily
				: this.optWeekly.Checked ? RecurrencePatternFrequency.Weekly
				: this.optMonthly.Checked ? RecurrencePatternFrequency.Monthly
				: RecurrencePatternFrequency.Yearly;

			int days = 0;
			for ( int i = 0; i < 7; i++ )
			{
				if ( this.chkDays[ i ].Checked )
					days |= 1 << i;
			}

			r.PatternFrequency = frequency;
			r.PatternInterval = (int)this.numInterval.Value;

			// Values of the other frequencies are not written, so the clone keeps them as they
			// were.
			if ( frequency == RecurrencePatternFrequency.Weekly )
				r.PatternDaysOfWeek = (RecurrencePatternDaysOfWeek)days;

			if ( frequency == RecurrencePatternFrequency.Monthly || frequency == RecurrencePatternFrequency.Yearly )
				r.PatternDayOfMonth = (int)this.numDayOfMonth.Value;

			if ( frequency == RecurrencePatternFrequency.Yearly )
				r.PatternMonthOfYear = (int)this.numMonthOfYear.Value;

			r.RangeStartDate = this.dtpRangeStart.Value.Date;

			// Only the chosen limit's value is written: "end after" leaves RangeEndDate and "end
			// by" leaves RangeMaxOccurrences as they were.
			if ( this.optEndAfter.Checked )
			{
				r.RangeLimit = RecurrenceRangeLimit.LimitByNumberOfOccurrences;
				r.RangeMaxOccurrences = (int)this.numOccurrences.Value;
			}
			else if ( this.optEndBy.Checked )
			{
				r.RangeLimit = RecurrenceRangeLimit.LimitByDate;
				r.RangeEndDate = this.dtpRangeEnd.Value.Date;
			}
			else
				r.RangeLimit = RecurrenceRangeLimit.NoLimit;

			// True only if a value actually differs; OK with untouched inputs leaves it false.
			this.contentsChanged = oldDays != r.PatternDaysOfWeek || oldFrequency != r.PatternFrequency
				|| oldInterval != r.PatternInterval || oldDayOfMonth != r.PatternDayOfMonth
				|| oldMonthOfYear != r.PatternMonthOfYear || oldStart != r.RangeStartDate
				|| oldEnd != r.RangeEndDate || oldLimit != r.RangeLimit || oldOccurrences != r.RangeMaxOccurrences;
		}

		#endregion Event Handlers
	}
}
