/*
 * Builds a small fixed-size form with a file name box, a browse button, XML and binary options and
 * OK and Cancel buttons, captioned for loading or saving by the dialog type it is given. Browsing
 * opens an open or save file dialog and copies the chosen path into the box. OK trims the path and
 * calls the matching load or save method on the explorer bar. It closes the form with OK only if
 * that call does not throw; on an exception it shows the message and stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The design-time dialog that loads the layout of an UltraExplorerBar from a file, or saves it to
	/// one, in XML or binary form.
	/// </summary>
	internal class LoadSaveDialog : Form
	{
		private UltraExplorerBar explorerBar;
		private LoadSaveDialogType dialogType;
		private TextBox fileNameBox = new TextBox();
		private RadioButton xmlOption = new RadioButton();
		private RadioButton binaryOption = new RadioButton();

		internal LoadSaveDialog( UltraExplorerBar explorerBar, LoadSaveDialogType dialogType )
		{
			this.explorerBar = explorerBar;
			this.dialogType = dialogType;

			bool load = dialogType == LoadSaveDialogType.Load;
			this.Text = load ? "Load Layout" : "Save Layout";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size( 360, 110 );

			this.fileNameBox.SetBounds( 10, 12, 260, 20 );
			Button browseButton = new Button();
			browseButton.Text = "...";
			browseButton.SetBounds( 278, 10, 72, 24 );
			browseButton.Click += new EventHandler( this.OnBrowse );

			this.xmlOption.Text = "XML";
			// XML is the default format; the two radio buttons share this form as container, so
			// checking one unchecks the other.
			this.xmlOption.Checked = true;
			this.xmlOption.SetBounds( 10, 44, 80, 20 );
			this.binaryOption.Text = "Binary";
			this.binaryOption.SetBounds( 100, 44, 80, 20 );

			Button okButton = new Button();
			okButton.Text = load ? "Load" : "Save";
			okButton.SetBounds( 196, 76, 72, 24 );
			okButton.Click += new EventHandler( this.OnOk );
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			// Cancel closes the modal form through its DialogResult, while OK has none and sets
			// the result in OnOk only after success.
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds( 278, 76, 72, 24 );

			this.Controls.AddRange( new Control[] { this.fileNameBox, browseButton, this.xmlOption, this.binaryOption, okButton, cancelButton } );
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
		}

		private void OnBrowse( object sender, EventArgs e )
		{
			// The cast gives both branches the common FileDialog type so one variable can hold
			// either.
			FileDialog fileDialog = this.dialogType == LoadSaveDialogType.Load ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();

			using ( fileDialog )
			{
				// The filter follows the format option checked when browsing starts.
				fileDialog.Filter = this.xmlOption.Checked ? "XML files (*.xml)|*.xml|All files (*.*)|*.*" : "All files (*.*)|*.*";
				fileDialog.FileName = this.fileNameBox.Text;

				if ( fileDialog.ShowDialog( this ) == DialogResult.OK )
					this.fileNameBox.Text = fileDialog.FileName;
			}
		}

		private void OnOk( object sender, EventArgs e )
		{
			string fileName = this.fileNameBox.Text.Trim();

			// An empty or whitespace-only name does nothing, leaving the form open.
			if ( fileName.Length == 0 )
				return;

			try
			{
				if ( this.dialogType == LoadSaveDialogType.Load )
				{
					if ( this.xmlOption.Checked )
						this.explorerBar.LoadFromXml( fileName );
					else
						this.explorerBar.LoadFromBinary( fileName );
				}
				else if ( this.xmlOption.Checked )
					this.explorerBar.SaveAsXml( fileName );
				else
					this.explorerBar.SaveAsBinary( fileName );
			}
			catch ( Exception ex )
			{
				MessageBox.Show( this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}
	}
}
