/*
 * Lets the user choose load or save and binary or XML, name a file by typing or browsing, and then
 * run the matching load or save method of the toolbars manager on a FileStream. The option radio
 * buttons change the action button's caption, and typing in the file name box turns that button on
 * or off. The browse button fills the text box, which in turn updates the button. The action
 * handler opens the stream, calls the manager, shows a message, and closes the dialog only when
 * the operation succeeds.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
	using System.IO;

    /// <summary>
	/// Dialog for loading or saving the toolbars configuration.
	/// </summary>
    internal class CustomizeDialogLoadSave : System.Windows.Forms.Form
    {
        /// <summary>
        /// This is the form's AcceptButton. The designer creates it disabled, and only
        /// SetLoadSaveButtonEnabledStatus turns it on.
        /// </summary>
        private System.Windows.Forms.Button cmdLoadSave;
        /// <summary>
        /// This is the form's CancelButton and has DialogResult Cancel. Its Click handler also
        /// calls Close.
        /// </summary>
        private System.Windows.Forms.Button cmdClose;
        /// <summary>
        /// opLoad and opSave sit together in grpOption, so checking one clears the other and both
        /// raise CheckedChanged.
        /// </summary>
        private System.Windows.Forms.RadioButton opLoad;
        private System.Windows.Forms.RadioButton opSave;
        /// <summary>
        /// Its TextChanged event is the only path that enables cmdLoadSave. A name filled in by the
        /// browse button counts as well.
        /// </summary>
        private System.Windows.Forms.TextBox txtFilename;
        /// <summary>
        /// opXml and opBinary share grpFormat, and opBinary starts checked. Both the browse filter
        /// and the load/save method are picked from opBinary.Checked when the click happens.
        /// </summary>
        private System.Windows.Forms.RadioButton opXml;
        private System.Windows.Forms.RadioButton opBinary;
        private System.Windows.Forms.Button cmdGetFilename;
        private System.Windows.Forms.GroupBox grpOption;
        private System.Windows.Forms.GroupBox grpFormat;
        private System.Windows.Forms.Label lblFilename;

		private System.ComponentModel.Container components = null;
        /// <summary>
        /// This is the manager that every load and save acts on. It is assigned once in the
        /// constructor and read only by cmdLoadSave_Click.
        /// </summary>
        private UltraToolbarsManager toolbarsManager = null;

		/// <summary>
		/// InitializeComponent has to run first, because the statements after it overwrite captions
		/// on controls that it creates.
		/// </summary>
		internal CustomizeDialogLoadSave( UltraToolbarsManager toolbarsManager )
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
            this.toolbarsManager = toolbarsManager;

            // These localized strings replace the English captions set in InitializeComponent.
            this.Text = Shared.SR.GetString( "CustomizeLoadSaveTitle" );
            this.grpOption.Text = Shared.SR.GetString( "CustomizeLoadSaveOptionLiteral" );
            this.opLoad.Text = Shared.SR.GetString( "CustomizeLoadSaveOption_Load" );
            this.opSave.Text = Shared.SR.GetString( "CustomizeLoadSaveOption_Save" );
            this.grpFormat.Text = Shared.SR.GetString( "CustomizeLoadSaveFormatLiteral" );
            this.opBinary.Text = Shared.SR.GetString( "CustomizeLoadSaveFormat_Binary" );
            this.opXml.Text = Shared.SR.GetString( "CustomizeLoadSaveFormat_Xml" );
            // Load is the option checked initially, so the action button starts with the load
            // caption; the CheckedChanged handlers keep it in step afterwards.
            this.cmdLoadSave.Text = Shared.SR.GetString( "CustomizeLoadSaveOption_Load" );
            this.cmdClose.Text = Shared.SR.GetString( "CustomizeLoadSaveCloseButton" );
            this.lblFilename.Text = Shared.SR.GetString( "CustomizeLoadSaveFilenameLiteral" );
            
            // These three lines are followed by settings that set MaximizeBox and MinimizeBox back
            // to false, so the dialog ends with a control box but without maximize or minimize
            // buttons.
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ControlBox = true;

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on the disposing path. base.Dispose runs on both
			// paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdLoadSave = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.opLoad = new System.Windows.Forms.RadioButton();
            this.grpOption = new System.Windows.Forms.GroupBox();
            this.opSave = new System.Windows.Forms.RadioButton();
            this.lblFilename = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.grpFormat = new System.Windows.Forms.GroupBox();
            this.opXml = new System.Windows.Forms.RadioButton();
            this.opBinary = new System.Windows.Forms.RadioButton();
            this.cmdGetFilename = new System.Windows.Forms.Button();
            this.grpOption.SuspendLayout();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdLoadSave
            // 
            this.cmdLoadSave.Enabled = false;
            this.cmdLoadSave.Location = new System.Drawing.Point(288, 14);
            this.cmdLoadSave.Name = "cmdLoadSave";
            this.cmdLoadSave.Size = new System.Drawing.Size(72, 24);
            this.cmdLoadSave.TabIndex = 9;
            this.cmdLoadSave.Text = "Load";
            this.cmdLoadSave.Click += new System.EventHandler(this.cmdLoadSave_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(288, 46);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(72, 24);
            this.cmdClose.TabIndex = 10;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // opLoad
            // 
            this.opLoad.Checked = true;
            this.opLoad.Location = new System.Drawing.Point(16, 24);
            this.opLoad.Name = "opLoad";
            this.opLoad.Size = new System.Drawing.Size(88, 16);
            this.opLoad.TabIndex = 1;
            this.opLoad.TabStop = true;
            this.opLoad.Text = "Load";
            this.opLoad.CheckedChanged += new System.EventHandler(this.opLoad_CheckedChanged);
            // 
            // grpOption
            // 
            this.grpOption.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.opSave,
                                                                                    this.opLoad});
            this.grpOption.Location = new System.Drawing.Point(11, 9);
            this.grpOption.Name = "grpOption";
            this.grpOption.Size = new System.Drawing.Size(120, 80);
            this.grpOption.TabIndex = 0;
            this.grpOption.TabStop = false;
            this.grpOption.Text = "Option";
            // 
            // opSave
            // 
            this.opSave.Location = new System.Drawing.Point(16, 51);
            this.opSave.Name = "opSave";
            this.opSave.Size = new System.Drawing.Size(88, 16);
            this.opSave.TabIndex = 2;
            this.opSave.Text = "Save";
            this.opSave.CheckedChanged += new System.EventHandler(this.opSave_CheckedChanged);
            // 
            // lblFilename
            // 
            this.lblFilename.Location = new System.Drawing.Point(11, 106);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(232, 16);
            this.lblFilename.TabIndex = 6;
            this.lblFilename.Text = "File";
            // 
            // txtFilename
            // 
            this.txtFilename.BackColor = System.Drawing.SystemColors.Control;
            this.txtFilename.Location = new System.Drawing.Point(11, 122);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(229, 21);
            this.txtFilename.TabIndex = 7;
            this.txtFilename.Text = "";
            this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
            // 
            // grpFormat
            // 
            this.grpFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.opXml,
                                                                                    this.opBinary});
            this.grpFormat.Location = new System.Drawing.Point(144, 9);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(120, 80);
            this.grpFormat.TabIndex = 3;
            this.grpFormat.TabStop = false;
            this.grpFormat.Text = "Format";
            // 
            // opXml
            // 
            this.opXml.Location = new System.Drawing.Point(16, 51);
            this.opXml.Name = "opXml";
            this.opXml.Size = new System.Drawing.Size(88, 16);
            this.opXml.TabIndex = 5;
            this.opXml.Text = "XML";
            // 
            // opBinary
            // 
            this.opBinary.Checked = true;
            this.opBinary.Location = new System.Drawing.Point(16, 24);
            this.opBinary.Name = "opBinary";
            this.opBinary.Size = new System.Drawing.Size(88, 16);
            this.opBinary.TabIndex = 4;
            this.opBinary.TabStop = true;
            this.opBinary.Text = "Binary";
            // 
            // cmdGetFilename
            // 
            this.cmdGetFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdGetFilename.Location = new System.Drawing.Point(242, 122);
            this.cmdGetFilename.Name = "cmdGetFilename";
            this.cmdGetFilename.Size = new System.Drawing.Size(22, 20);
            this.cmdGetFilename.TabIndex = 8;
            this.cmdGetFilename.Text = "...";
            this.cmdGetFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdGetFilename.Click += new System.EventHandler(this.cmdGetFilename_Click);
            // 
            // CustomizeDialogLoadSave
            // 
            this.AcceptButton = cmdLoadSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = cmdClose;
            this.ClientSize = new System.Drawing.Size(371, 155);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.cmdGetFilename,
                                                                          this.txtFilename,
                                                                          this.lblFilename,
                                                                          this.grpOption,
                                                                          this.cmdClose,
                                                                          this.cmdLoadSave,
                                                                          this.grpFormat});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeDialogLoadSave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load/Save Configuration";
            this.grpOption.ResumeLayout(false);
            this.grpFormat.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region Event Handlers

        /// <summary>
        /// Both radio buttons raise CheckedChanged when the choice flips, so each handler can set
        /// the caption without checking Checked.
        /// </summary>
        private void opLoad_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cmdLoadSave.Text = Shared.SR.GetString( "CustomizeLoadSaveOption_Load" );
        }

        private void opSave_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cmdLoadSave.Text = Shared.SR.GetString( "CustomizeLoadSaveOption_Save" );
        }

        /// <summary>
        /// This fires on every change to the text, whether typed or set by cmdGetFilename_Click, so
        /// the button's enabled state always follows the box.
        /// </summary>
        private void txtFilename_TextChanged(object sender, System.EventArgs e)
        {
            this.SetLoadSaveButtonEnabledStatus();
        }

        private void cmdGetFilename_Click(object sender, System.EventArgs e)
        {
            // The file picker depends on the current option and format, so changing either after
            // choosing a file does not update the filter or the text already entered.
            if (this.opSave.Checked)
            {
                // A new dialog is built on each click, so it carries over no folder or file from
                // an earlier browse.
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = Shared.SR.GetString( "CustomizeLoadSave_SelectSaveFileDialogTitle" );

                if (this.opBinary.Checked)
                    saveDialog.Filter = Shared.SR.GetString( "CustomizeLoadSave_BinaryFilter" );
                else
                    saveDialog.Filter = Shared.SR.GetString( "CustomizeLoadSave_XMLFilter" );

                // OverwritePrompt asks before an existing file is replaced. With AddExtension set,
                // a name typed without an extension gets DefaultExt added.
                saveDialog.OverwritePrompt = true;
                saveDialog.AddExtension = true;
                // DefaultExt is ".dat" even when the XML filter is shown.
                saveDialog.DefaultExt = ".dat";
                saveDialog.ShowDialog(this);

                // A cancelled dialog leaves FileName empty, so the existing text is kept rather
                // than cleared.
                if (saveDialog.FileName != string.Empty)
                    this.txtFilename.Text = saveDialog.FileName;
            }
            else
            {
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.Title = Shared.SR.GetString( "CustomizeLoadSave_SelectLoadFileDialogTitle" );

                if (this.opBinary.Checked)
                    openDialog.Filter = Shared.SR.GetString( "CustomizeLoadSave_BinaryFilter" );
                else
                    openDialog.Filter = Shared.SR.GetString( "CustomizeLoadSave_XMLFilter" );

                // The load dialog requires an existing file but adds no extension, so the name is
                // used exactly as picked.
                openDialog.AddExtension = false;
                openDialog.CheckFileExists = true;
                // With RestoreDirectory false, the process's current directory can stay at the
                // folder the user browsed to.
                openDialog.RestoreDirectory = false;
                openDialog.ShowDialog(this);

                if (openDialog.FileName != string.Empty)
                    this.txtFilename.Text = openDialog.FileName;
            }
        }

        /// <summary>
        /// Load and save both close this dialog only after the operation and its success message
        /// complete; on any failure the dialog stays open so the user can pick another file or
        /// format.
        /// </summary>
        private void cmdLoadSave_Click(object sender, System.EventArgs e)
        {
            // The operation is chosen from the radio button, not from the button caption; the two
            // match only through the CheckedChanged handlers.
            if (this.opSave.Checked)
            {
                // Any failure to open the file (bad path, empty text, access denied) is caught and
                // turned into a null stream, so the user sees the save error message rather than
                // an exception.
                FileStream fs = null;
                try
                {
                    // FileMode.Create truncates an existing file, so a failed save below can leave
                    // the chosen file empty or partly written.
                    fs = new FileStream(this.txtFilename.Text, System.IO.FileMode.Create);
                }
                catch
                {
                    fs = null;
                }
                if (fs != null)
                {
                    // A stream just created or opened starts at position 0, so this seek leaves
                    // the position unchanged.
                    fs.Seek(0, SeekOrigin.Begin);

                    try
                    {
			            // The second argument is passed as true for both formats; the format radio
			            // button alone decides which method writes the stream.
			            if( this.opBinary.Checked )
				            toolbarsManager.SaveAsBinary( fs, true );
			            else
                            toolbarsManager.SaveAsXml( fs, true );                      

                        MessageBox.Show(
                            this, 
                            Shared.SR.GetString( "CustomizeLoadSave_SaveSuccessful" ), 
                            Shared.SR.GetString( "CustomizeLoadSave_SaveSuccessfulTitle" ), 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);

                        // The stream stays open while the success message is shown and is closed
                        // only after the user dismisses it.
                        fs.Close();
                        this.Close();
                    }
                    catch
                    {
                        MessageBox.Show(
                            this, 
                            Shared.SR.GetString( "CustomizeLoadSave_SaveError" ),
                            Shared.SR.GetString( "CustomizeLoadSave_SaveErrorTitle" ),
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning);
                        // The stream is closed on this failure path as well, and the dialog stays
                        // open for another try.
                        fs.Close();
                    }
                }
                else
                {
                    // This branch covers a file that could not be created at all, for example a
                    // bad path, and shows the same save error text.
                    MessageBox.Show(
                        this, 
                        Shared.SR.GetString( "CustomizeLoadSave_SaveError" ), 
                        Shared.SR.GetString( "CustomizeLoadSave_SaveErrorTitle" ), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Same pattern as saving: an open failure, including a missing file typed by hand,
                // becomes the load error message.
                FileStream fs = null;
                try
                {
                    // FileMode.Open needs an existing file. FileAccess.Read opens it without write
                    // access, so a failed load never changes the file.
                    fs = new FileStream(this.txtFilename.Text, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                }
                catch
                {
                    fs = null;
                }
                if (fs != null)
                {
                    fs.Seek(0, SeekOrigin.Begin);

                    try
                    {
                        // The checked format decides which loader runs, whatever the file actually
                        // holds. Any exception from the loader lands in the catch below.
                        if (this.opBinary.Checked)
                            this.toolbarsManager.LoadFromBinary(fs);
                        else
                            this.toolbarsManager.LoadFromXml(fs);

                        MessageBox.Show(
                            this, 
                            Shared.SR.GetString( "CustomizeLoadSave_LoadSuccessful" ), 
                            Shared.SR.GetString( "CustomizeLoadSave_LoadSuccessfulTitle" ), 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);

                        fs.Close();
                        // The dialog closes only after a load succeeds and its message is
                        // dismissed.
                        this.Close();
                    }
                    catch
                    {
                        MessageBox.Show(
                            this, 
                            Shared.SR.GetString( "CustomizeLoadSave_LoadError" ), 
                            Shared.SR.GetString( "CustomizeLoadSave_LoadErrorTitle" ),
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning);
                        fs.Close();
                    }
                }
                else
                {
                    // This branch covers a file that could not be opened, for example a missing
                    // file or a bad path, and shows the load error text.
                    MessageBox.Show(
                        this, 
                        Shared.SR.GetString( "CustomizeLoadSave_LoadError" ), 
                        Shared.SR.GetString( "CustomizeLoadSave_LoadErrorTitle" ), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Close is also called explicitly here, so the button closes the form even when it is not
        /// shown modally.
        /// </summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The action button is enabled whenever the file name text is non-empty; the text is not
        /// checked for validity here, which leaves that to the load/save handler.
        /// </summary>
        private void SetLoadSaveButtonEnabledStatus()
        {
            // Only an empty string disables the button. A name made only of spaces enables it and
            // then fails when the stream is opened, which shows the error message.
            this.cmdLoadSave.Enabled = (this.txtFilename.Text != string.Empty);
        }

        #endregion	
    }
}
