/*
 * Asks whether opening or deleting a recurring appointment should apply to one occurrence or to
 * the whole series, and records the answer. The constructor checks the appointment, fills in
 * localized texts for the open or delete mode, and measures the description so the label and the
 * window can grow. It then stacks the radio buttons and the command buttons below the label. Both
 * buttons go through cmd_Click, which only flags OK and closes the form; the Closing handler turns
 * that flag and the checked radio button into Result, so Result means something only after the
 * form has closed. SimpleListItem pairs display text with a value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region SimpleListItem

	/// <summary>
	/// Pairs a display string with any value; ToString returns the display string, so a list
	/// control that shows items through ToString displays the text while the value travels with the
	/// item.
	/// </summary>
	internal class SimpleListItem
	{
		private string displayString = string.Empty;
		private object dataValue;
		
		internal SimpleListItem( string displayString, object dataValue ) 
		{
			
			this.displayString = displayString;
			this.dataValue = dataValue;
		}

		internal string DisplayString { get { return this.displayString; } }
		internal object DataValue { get { return this.dataValue; } }
		
		public override string ToString()
		{
			return this.DisplayString;
		}
	}

	#endregion
	
	#region RecurrenceEditTypeDialog

    /// <summary>
    /// Represents a dialog box that is used to prompt users for user choices when working with recurring 
    /// appointments.
    /// </summary>
    /// <remarks>
    /// <para class="body">An instance of the <b>RecurrenceEditTypeDialog</b> class prompts users for user 
    /// choices when working (opening/editing/deleting) with recurring appointments. Users can decide whether 
    /// they want to work with a single occurrence of the recurring appointment or with the entire series of 
    /// appointments.</para>
    /// </remarks>
	public class RecurrenceEditTypeDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Matches the designer's 200 x 48 description label; text is measured at this width, and
		/// any height above the minimum is added to the form.
		/// </summary>
		private static readonly int		DESCRIPTION_LABEL_WIDTH			= 200;
		private static readonly int		DESCRIPTION_LABEL_MIN_HEIGHT	= 48;

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox pictWarning;
		private System.Windows.Forms.Label lblDescription;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.RadioButton optSeries;
		private System.Windows.Forms.RadioButton optOccurrence;

		/// <summary>
		/// The appointment that is being edited.
		/// </summary>
		private Appointment			appointment			= null;
		/// <summary>
		/// Assigned only by the Closing handler, so it reads Cancel until the form has closed.
		/// </summary>
		private RecurrenceEditTypeDialogResult		result			= RecurrenceEditTypeDialogResult.Cancel;

        /// <summary>
        /// Flag to indicate whether the changes should be applied.
        /// </summary>
        private bool applyChanges = false;

        /// <summary>
        /// The type of the dialog (open / delete)
        /// </summary>
        private RecurrenceEditTypeDialogType dialogType = RecurrenceEditTypeDialogType.Open;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="appointment">Appointment being opened.</param>
        /// <param name="dialogType">Type of dialog.</param>
        public RecurrenceEditTypeDialog(Appointment appointment, RecurrenceEditTypeDialogType dialogType )
		{
            // A null appointment, or one that has no recurring root, is rejected before any
            // controls are built.
            if (appointment == null || appointment.RecurringAppointmentRoot == null)
            {
                throw new Exception(SR.GetString(@"RecurrenceEditTypeDialog_Exception_InvalidAppointment"));
            }

            this.appointment = appointment;
            this.dialogType = dialogType;
            
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Takes the first image from the resource image list as the icon; this needs
            // InitializeComponent to have run first.
            this.pictWarning.Image = this.imageList1.Images[0];

			bool isDeleteDialog			= this.dialogType == RecurrenceEditTypeDialogType.Delete;

            // Always set the Text of the dialog even if the Subject is empty.
            // Long subjects are truncated.
            // 
            string appointmentSubjectString = this.appointment.Subject.Length > 80 ? this.appointment.Subject.Substring(0, 80) + "..." : this.appointment.Subject;
            {
                this.Text = isDeleteDialog
                    ? SR.GetString("RecurrenceEditTypeDialog_DeleteTitle")
                    : SR.GetString("RecurrenceEditTypeDialog_OpenTitle");
                
                // The subject is cut short above, so a 100-character subject appears as its first
                // 80 characters plus "...", 83 characters in all.
                this.lblDescription.Text = isDeleteDialog 
                                            ? SR.GetString("RecurrenceEditTypeDialog_DeleteDescription", appointmentSubjectString )
                                            : SR.GetString("RecurrenceEditTypeDialog_OpenDescription", appointmentSubjectString );
                
                this.optOccurrence.Text = isDeleteDialog
                                            ? SR.GetString("RecurrenceEditTypeDialog_optOccurrence_DeleteText")
                                            : SR.GetString("RecurrenceEditTypeDialog_optOccurrence_OpenText");

                this.optSeries.Text     = isDeleteDialog
                                            ? SR.GetString("RecurrenceEditTypeDialog_optSeries_DeleteText")
                                            : SR.GetString("RecurrenceEditTypeDialog_optSeries_OpenText");

                this.cmdOk.Text = SR.GetString("RecurrenceEditTypeDialog_cmdOk_Text");

                this.cmdCancel.Text = SR.GetString("RecurrenceEditTypeDialog_cmdCancel_Text");
            }

            // The height starts at the designer minimum and only grows: the text is measured with
            // the form's font, wrapped at 200 pixels, and a shorter result keeps 48.
            int labelHeight = RecurrenceEditTypeDialog.DESCRIPTION_LABEL_MIN_HEIGHT;

            Graphics g = this.CreateGraphics(); 
            if ( null != g )
            {
                StringFormat sf = new StringFormat();
                sf.Trimming = StringTrimming.Word;
                Size size = g.MeasureString(this.lblDescription.Text, this.Font,DESCRIPTION_LABEL_WIDTH,sf).ToSize();

                if ( size.Height > labelHeight )
                    labelHeight = size.Height;
                
                g.Dispose(); 
            }
            
            // The controls are stacked below the label; with a label of height 48 at top 8, the
            // occurrence option sits at 66, the series option at 84, and both buttons at 110.
            this.lblDescription.Height = labelHeight;
            this.optOccurrence.Top = this.lblDescription.Bottom + 10;
            this.optSeries.Top = this.optOccurrence.Bottom + 2;
            this.cmdOk.Top = this.cmdCancel.Top = this.optSeries.Bottom + 10;

            // The window grows by the label's extra height, so a measured height of 62 adds 14
            // pixels.
            if ( labelHeight > RecurrenceEditTypeDialog.DESCRIPTION_LABEL_MIN_HEIGHT )
                this.Height += labelHeight - RecurrenceEditTypeDialog.DESCRIPTION_LABEL_MIN_HEIGHT;

            this.StartPosition = FormStartPosition.CenterParent;

            // The designer may generate values for MinimizeBox, MaximizeBox & ControlBox
            // that conflict with FormBorderStyle being set to FixedDialog, so the
            // appropriate values are set in the constructor here.
            //
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ControlBox = false;
            // The end state is a fixed dialog border with a control box but no minimize or
            // maximize buttons.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = true;
		}

		/// <summary>
		/// The user's decision about the appointment being edited.
		/// </summary>
		public RecurrenceEditTypeDialogResult Result
		{
			get
			{
				// Gives Occurrence or Series only if the user closed the form with OK; every other
				// close leaves Cancel.
				return result;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the image list, so the image list is released only on an explicit
			// dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecurrenceEditTypeDialog));
			this.pictWarning = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lblDescription = new System.Windows.Forms.Label();
			this.optSeries = new System.Windows.Forms.RadioButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.optOccurrence = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// pictWarning
			// 
			this.pictWarning.Location = new System.Drawing.Point(9, 10);
			this.pictWarning.Name = "pictWarning";
			this.pictWarning.Size = new System.Drawing.Size(32, 32);
			this.pictWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictWarning.TabIndex = 0;
			this.pictWarning.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// lblDescription
			// 
			this.lblDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblDescription.Location = new System.Drawing.Point(56, 8);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(200, 48);
			this.lblDescription.TabIndex = 1;
			this.lblDescription.Text = "lblDescription";
			// 
			// optSeries
			// 
			this.optSeries.Location = new System.Drawing.Point(56, 88);
			this.optSeries.Name = "optSeries";
			this.optSeries.Size = new System.Drawing.Size(192, 16);
			this.optSeries.TabIndex = 3;
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(52, 112);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Click += new System.EventHandler(this.cmd_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(140, 112);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Click += new System.EventHandler(this.cmd_Click);
			// 
			// optOccurrence
			// 
			this.optOccurrence.Checked = true;
			this.optOccurrence.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.optOccurrence.Location = new System.Drawing.Point(56, 64);
			this.optOccurrence.Name = "optOccurrence";
			this.optOccurrence.Size = new System.Drawing.Size(192, 16);
			this.optOccurrence.TabIndex = 2;
			this.optOccurrence.TabStop = true;
			// 
			// RecurrenceEditTypeDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(262, 143);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdOk,
																		  this.optSeries,
																		  this.optOccurrence,
																		  this.lblDescription,
																		  this.pictWarning});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "RecurrenceEditTypeDialog";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RecurrenceEditTypeDialog_Closing);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Shared by OK and Cancel, and only OK sets the flag. Escape also ends up here, because
        /// cmdCancel is the form's CancelButton.
        /// </summary>
        private void cmd_Click(object sender, System.EventArgs e)
        {
            Button theButton = sender as Button;

            if (theButton == cmdOk)
            {
                this.applyChanges = true;
            }

            this.Close();   
        }

        /// <summary>
        /// Runs on every close, including the window's close box, so any close that did not go
        /// through OK gives Cancel. After OK, a checked occurrence option gives Occurrence and
        /// anything else gives Series.
        /// </summary>
        private void RecurrenceEditTypeDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.applyChanges)
            {
                this.result = this.optOccurrence.Checked
                    ? RecurrenceEditTypeDialogResult.Occurrence
                    : RecurrenceEditTypeDialogResult.Series;
            }
            else
            {
                this.result = RecurrenceEditTypeDialogResult.Cancel;
            }
        }
    }

	#endregion
}
