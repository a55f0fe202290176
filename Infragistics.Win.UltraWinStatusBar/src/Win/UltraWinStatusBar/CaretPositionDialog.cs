/*
 * A dialog that moves the caret of a RichTextBox to a line number the user types. The caller hands
 * over the target box through InitializeDialog. InitializeDialog fills the caption with the line
 * count and prefills the input with the caret's current line. When OK is pressed, buttonOk_Click
 * parses and clamps the entry and turns it into a character index with GetCharacterIndexFromLine.
 * It then selects, focuses and scrolls to that index and closes the dialog. The richText field
 * links these steps, so InitializeDialog must run first; otherwise OK only shows a warning.
 */
namespace Infragistics.Win.UltraWinStatusBar
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Security.Permissions;

	using Infragistics.Shared;
	using Infragistics.Win;

	/// <summary>
	/// Summary description for CaretPositionDialog.
	/// </summary>
	public class CaretPositionDialog : System.Windows.Forms.Form
	{
		#region Member variables

		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textLineNumber;
		private System.Windows.Forms.Label labelDescription;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Target box set by InitializeDialog. It stays null until then, and while it is null OK
		/// warns instead of navigating.
		/// </summary>
		private System.Windows.Forms.RichTextBox richText = null;

		#endregion Member variables

		#region Constructor

		/// <summary>
		/// CaretPositionDialog constructor
		/// </summary>
		public CaretPositionDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;

			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		#endregion Constructor

		#region Base Class Overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components != null )
					this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Base Class Overrides

		#region Methods

		// Added encapsulation methods for the NumericTextBox so we could
		// assert the correct permissions when the window' handle is created
		private System.Windows.Forms.TextBox GetNumericTextBox()
		{
			// If the UnmanagedCode assert or the creation throws, a plain TextBox is used.
			// Non-digit text can then reach buttonOk_Click, which reports it through its
			// FormatException branch.
			try 
			{
				SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				sp.Assert();

				return CreateNumericTextBox();
			} 
			catch
			{
				// Just return a generic textbox if the assert failed
				// i.e. the mehtod is being called from an untrusted source
				return new TextBox();
			}
			
		}

		// Added encapsulation methods for the NumericTextBox so we could
		// assert the correct permissions when the window' handle is created
		private TextBox CreateNumericTextBox()
		{
			return new NumericTextBox();
		}

		#region Infragistics Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CaretPositionDialog));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textLineNumber = this.GetNumericTextBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleDescription = ((string)(resources.GetObject("buttonOk.AccessibleDescription")));
			this.buttonOk.AccessibleName = ((string)(resources.GetObject("buttonOk.AccessibleName")));
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOk.Anchor")));
			this.buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.BackgroundImage")));
			this.buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOk.Dock")));
			this.buttonOk.Enabled = ((bool)(resources.GetObject("buttonOk.Enabled")));
			this.buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOk.FlatStyle")));
			this.buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("buttonOk.Font")));
			this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
			this.buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.ImageAlign")));
			this.buttonOk.ImageIndex = ((int)(resources.GetObject("buttonOk.ImageIndex")));
			this.buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOk.ImeMode")));
			this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOk.RightToLeft")));
			this.buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("buttonOk.Size")));
			this.buttonOk.TabIndex = ((int)(resources.GetObject("buttonOk.TabIndex")));
			this.buttonOk.Text = resources.GetString("buttonOk.Text");
			this.buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.TextAlign")));
			this.buttonOk.Visible = ((bool)(resources.GetObject("buttonOk.Visible")));
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = ((string)(resources.GetObject("buttonCancel.AccessibleDescription")));
			this.buttonCancel.AccessibleName = ((string)(resources.GetObject("buttonCancel.AccessibleName")));
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// textLineNumber
			// 
			this.textLineNumber.AccessibleDescription = ((string)(resources.GetObject("textLineNumber.AccessibleDescription")));
			this.textLineNumber.AccessibleName = ((string)(resources.GetObject("textLineNumber.AccessibleName")));
			this.textLineNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textLineNumber.Anchor")));
			this.textLineNumber.AutoSize = ((bool)(resources.GetObject("textLineNumber.AutoSize")));
			this.textLineNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textLineNumber.BackgroundImage")));
			this.textLineNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textLineNumber.Dock")));
			this.textLineNumber.Enabled = ((bool)(resources.GetObject("textLineNumber.Enabled")));
			this.textLineNumber.Font = ((System.Drawing.Font)(resources.GetObject("textLineNumber.Font")));
			this.textLineNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textLineNumber.ImeMode")));
			this.textLineNumber.Location = ((System.Drawing.Point)(resources.GetObject("textLineNumber.Location")));
			this.textLineNumber.MaxLength = ((int)(resources.GetObject("textLineNumber.MaxLength")));
			this.textLineNumber.Multiline = ((bool)(resources.GetObject("textLineNumber.Multiline")));
			this.textLineNumber.Name = "textLineNumber";
			this.textLineNumber.PasswordChar = ((char)(resources.GetObject("textLineNumber.PasswordChar")));
			this.textLineNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textLineNumber.RightToLeft")));
			this.textLineNumber.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textLineNumber.ScrollBars")));
			this.textLineNumber.Size = ((System.Drawing.Size)(resources.GetObject("textLineNumber.Size")));
			this.textLineNumber.TabIndex = ((int)(resources.GetObject("textLineNumber.TabIndex")));
			this.textLineNumber.Text = resources.GetString("textLineNumber.Text");
			this.textLineNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textLineNumber.TextAlign")));
			this.textLineNumber.Visible = ((bool)(resources.GetObject("textLineNumber.Visible")));
			this.textLineNumber.WordWrap = ((bool)(resources.GetObject("textLineNumber.WordWrap")));
			// 
			// labelDescription
			// 
			this.labelDescription.AccessibleDescription = ((string)(resources.GetObject("labelDescription.AccessibleDescription")));
			this.labelDescription.AccessibleName = ((string)(resources.GetObject("labelDescription.AccessibleName")));
			this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDescription.Anchor")));
			this.labelDescription.AutoSize = ((bool)(resources.GetObject("labelDescription.AutoSize")));
			this.labelDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDescription.Dock")));
			this.labelDescription.Enabled = ((bool)(resources.GetObject("labelDescription.Enabled")));
			this.labelDescription.Font = ((System.Drawing.Font)(resources.GetObject("labelDescription.Font")));
			this.labelDescription.Image = ((System.Drawing.Image)(resources.GetObject("labelDescription.Image")));
			this.labelDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.ImageAlign")));
			this.labelDescription.ImageIndex = ((int)(resources.GetObject("labelDescription.ImageIndex")));
			this.labelDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDescription.ImeMode")));
			this.labelDescription.Location = ((System.Drawing.Point)(resources.GetObject("labelDescription.Location")));
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDescription.RightToLeft")));
			this.labelDescription.Size = ((System.Drawing.Size)(resources.GetObject("labelDescription.Size")));
			this.labelDescription.TabIndex = ((int)(resources.GetObject("labelDescription.TabIndex")));
			this.labelDescription.Text = resources.GetString("labelDescription.Text");
			this.labelDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.TextAlign")));
			this.labelDescription.Visible = ((bool)(resources.GetObject("labelDescription.Visible")));
			// 
			// CaretPositionDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelDescription,
																		  this.textLineNumber,
																		  this.buttonCancel,
																		  this.buttonOk});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "CaretPositionDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}

		#endregion Infragistics Code

		#region Instance Methods

		/// <summary>
		/// Initializes the dialog with the rich textbox whose caret is to be positioned.
		/// </summary>
		/// <param name="richText">The rich textbox to navigate.</param>
		public void InitializeDialog( RichTextBox richText )
		{
			this.richText = richText;

			int lineNumber = 1;

			int lineCount = UltraStatusPanel.GetLineCount( richText );

			string captionFormat = SR.GetString("CaretPositionDialogLineNumberCaption");

			this.labelDescription.Text = string.Format( captionFormat, lineNumber, lineCount );

			if ( richText == null )
			{
				this.textLineNumber.Text = string.Empty;
			}
			else
			{
				int lineNumberFromIndex = 1;
				int index = richText.SelectionStart + richText.SelectionLength;

				if (index > 0)
				{
					lineNumberFromIndex = richText.GetLineFromCharIndex( index ) + 1;
				}

				this.textLineNumber.Text = lineNumberFromIndex.ToString();
			}

			// Selecting the prefilled number lets typing replace it at once.
			this.textLineNumber.SelectAll();
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			string message = null;

			if ( richText == null )
			{
				message = SR.GetString("CaretPositionDialogUnableToNavigate");
				MessageBox.Show( this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			try 
			{
				int lineNumber = Int32.Parse( textLineNumber.Text ) ;

				// Clamps the entry to the lines that exist. With 10 lines, 50 becomes 10 and 0
				// becomes 1, before the shift to a zero-based index.
				lineNumber = Math.Max( 1, Math.Min( lineNumber, richText.Lines.Length ) );

				lineNumber--; //adjust for zero based index

				int characterIndexToScrollTo= this.GetCharacterIndexFromLine( lineNumber );

				// position the caret
				richText.Select( characterIndexToScrollTo, 0 );

				// give focus to the rich textbox
				try
				{
					System.Security.Permissions.UIPermission uiPermissionForFocus = null;

					// The focus permission is asserted only when this dialog's type passes
					// HasSamePublicKey. A SecurityException from focusing is swallowed, so the
					// caret is still scrolled into view.
					if ( DisposableObject.HasSamePublicKey( this.GetType() ) )
					{
						uiPermissionForFocus	= new UIPermission( UIPermissionWindow.AllWindows );
						uiPermissionForFocus.Assert();
					}

					richText.Focus();

					if ( uiPermissionForFocus != null )
						System.Security.CodeAccessPermission.RevertAssert();
				}
				catch( System.Security.SecurityException )
				{
				}

				// make sure the selection start is visible
				richText.ScrollToCaret();

				// Closing happens only on success, which leaves message null so no warning
				// follows.
				this.Close();
			}
			catch( System.FormatException )
			{
				message = SR.GetString("CaretPositionDialogMustEnterNumeric");
			}
			catch( System.Exception )
			{
				message = SR.GetString("CaretPositionDialogUnableToNavigate");
			}

			// Reached after any caught exception. A non-numeric entry gets its own text, every
			// other failure gets the generic warning, and the dialog stays open.
			if ( message != null )
				MessageBox.Show( this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );

		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private int GetCharacterIndexFromLine(int lineNumber)
		{
			// Asks the control for the line's starting index under an UnmanagedCode assert. If
			// anything throws, the index is computed from the Lines array instead.
			try 
			{
				SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				sp.Assert();
					
				return NativeWindowMethods.GetLineIndex(lineNumber,this.richText);

			} 
			catch
			{
			}

			int iRetVal = 0;

			for ( int i = 0; i < lineNumber; i++ ) 
			{
				iRetVal += this.richText.Lines[i].Length + 1 ;
			}

			return iRetVal;
		}
		#endregion Instance Methods

		#endregion Methods
	}
}
