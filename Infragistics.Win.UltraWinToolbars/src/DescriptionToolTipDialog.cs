using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Implements a Tooltip style dialog box that can be used as an extendable help system to show the
	/// description of a view or tool to the user.
	/// </summary>
	internal class DescriptionToolTipDialog : System.Windows.Forms.Form
	{
		#region Private Members

		private System.Windows.Forms.Label lblToolText;
		private System.Windows.Forms.Label lblToolDescription;
		private System.Windows.Forms.Label lblNoHelpTopic;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		private Button cmdOK;
		private Button cmdCancel;

		private ShadowManager shadowManager = null;

		#endregion Private Members

		#region Constructor

		internal DescriptionToolTipDialog(string toolText, string toolDescription)
		{
			//
			// Required for Windows Form Designer support
			//
			this.components = null;

			this.shadowManager = null;

			InitializeComponent();

			// localization
			//
			this.lblToolText.Text = Infragistics.Shared.SR.GetString( "DescToolTipDlgNewWebPage" );
			// This text, like the other two, is overwritten below whenever both tool strings are
			// non-empty.
			this.lblToolDescription.Text = Infragistics.Shared.SR.GetString( "DescToolTipDlgNewBlankWeb" );
			this.lblNoHelpTopic.Text = Infragistics.Shared.SR.GetString( "DescToolTipDlgNoHelp" );

			// The no-help text replaces the tool text whenever either string is empty. A null
			// string does not equal string.Empty, so null takes the else branch.
			if ( string.Empty == toolText || string.Empty == toolDescription )
			{
				this.lblNoHelpTopic.Visible = true;
				this.lblToolDescription.Visible = false;
				this.lblToolText.Visible = false;

				// The form height is the label's top plus its bottom, which leaves a margin below
				// the label equal to the one above it. With Top 4 and Height 16 that gives 4 + 20
				// = 24.
				this.Size = new System.Drawing.Size( this.Size.Width, lblNoHelpTopic.Top + lblNoHelpTopic.Bottom );
			}
			else
			{
				this.lblNoHelpTopic.Visible = false;

				this.lblToolDescription.Text = toolDescription;
				this.lblToolDescription.Visible = true;

				this.lblToolText.Text = toolText;
				this.lblToolText.Visible = true;

				// The extra words of "g" are measured together with the description, so the label
				// gets room for about one more wrapped line than the text alone needs. The "g"
				// glyph also reaches below the baseline.
				System.Drawing.Size s = this.MeasureString( toolDescription + "ggggg ggggg ggggg ggggg ggggg ggggg ggggg", this.lblToolDescription.Width );
				this.lblToolDescription.Height = s.Height;
				// The dialog height is the description's bottom plus the title's top margin plus
				// one pixel, so the bottom margin matches the top one.
				this.Height = this.lblToolDescription.Bottom + this.lblToolText.Top + 1;
			}
		}
		#endregion Constructor
	
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ( this.components != null )
					this.components.Dispose();

				// The shadow manager exists only after the first paint, so it may still be null
				// here. It is hidden before it is disposed.
				if ( null != this.shadowManager )
				{
					this.shadowManager.Hide( );
					this.shadowManager.Dispose( );
				}
			}


			base.Dispose( disposing );
		}
		#endregion Dispose
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblToolText = new System.Windows.Forms.Label();
			this.lblToolDescription = new System.Windows.Forms.Label();
			this.lblNoHelpTopic = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblToolText
			// 
			this.lblToolText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblToolText.Location = new System.Drawing.Point(8, 2);
			this.lblToolText.Name = "lblToolText";
			this.lblToolText.Size = new System.Drawing.Size(272, 16);
			this.lblToolText.TabIndex = 0;
			this.lblToolText.Text = "New Web Page";
			// 
			// lblToolDescription
			// 
			this.lblToolDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblToolDescription.Location = new System.Drawing.Point(8, 24);
			this.lblToolDescription.Name = "lblToolDescription";
			this.lblToolDescription.Size = new System.Drawing.Size(280, 88);
			this.lblToolDescription.TabIndex = 1;
			this.lblToolDescription.Text = "Creates a new, blank Web page in the document window.";
			this.lblToolDescription.UseMnemonic = false;
			// 
			// lblNoHelpTopic
			// 
			this.lblNoHelpTopic.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.lblNoHelpTopic.Location = new System.Drawing.Point(8, 4);
			this.lblNoHelpTopic.Name = "lblNoHelpTopic";
			this.lblNoHelpTopic.Size = new System.Drawing.Size(278, 16);
			this.lblNoHelpTopic.TabIndex = 2;
			this.lblNoHelpTopic.Text = "No Help topic is associated with this item.";
			this.lblNoHelpTopic.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point( -10000, 80 );
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(72, 24);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.TabStop = false;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point( -10000, 80 );
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.TabStop = false;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// DescriptionToolTipDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(254)), ((System.Byte)(237)));
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(294, 115);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdOK,
																		  this.lblToolText,
																		  this.lblToolDescription,
																		  this.lblNoHelpTopic});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DescriptionToolTipDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

			this.Paint += new PaintEventHandler(this.DescriptionToolTipDialog_Paint);
			this.Deactivate += new EventHandler(this.DescriptionToolTipDialog_Deactivate);
			this.ResumeLayout(false);

		}
		#endregion // Windows Form Designer generated code

		#region Event Handlers

		/// <summary>
		/// Event handler for the Deactivate event.  The panel (dialog) closes when this event is fired
		/// </summary>
		private void DescriptionToolTipDialog_Deactivate(object sender, System.EventArgs e)
		{
			// The dialog closes as soon as it loses activation, as a tooltip does. Clicking
			// anywhere else dismisses it.
			this.Close( );
		}

		// Paint event handler.
		// 
		private void DescriptionToolTipDialog_Paint( object sender, PaintEventArgs e )
		{
			// Width and height are reduced by one because DrawRectangle draws one pixel past the
			// given size. Without that, the right and bottom edges would fall outside the client
			// area.
			e.Graphics.DrawRectangle( System.Drawing.SystemPens.FromSystemColor( System.Drawing.SystemColors.InactiveBorder ),
				this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1 );

			// Create a shadow manager to draw shadow along the bottom and the right sides of this dialog.
			// 
			if ( null == this.shadowManager )
			{
				this.shadowManager = new ShadowManager( this, this.DisplayRectangle );
				this.shadowManager.Show( );
			}
		}

		/// <summary>
		/// Event handler for the OK button click event.  The panel (dialog) closes when this event is fired.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Event handler for the Cancel button click event.  The panel (dialog) closes when this event is fired.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion Event Handlers

		// Measures the string wrapped to the specified width.
		// 
		private System.Drawing.Size MeasureString( string stringToMeasure, int width )
		{
			System.Drawing.Graphics gr = Infragistics.Win.DrawUtility.GetCachedGraphics( this );
			System.Drawing.StringFormat format = new System.Drawing.StringFormat( );
			// Turning off hotkey processing keeps "&" as a literal character in the measurement.
			// This matches the label, which sets UseMnemonic to false.
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			System.Drawing.Size preferredSize = gr.MeasureString( stringToMeasure, this.Font, width, format ).ToSize( );
			// The cached Graphics is released on this normal path only; an exception from
			// MeasureString would skip the release.
			Infragistics.Win.DrawUtility.ReleaseCachedGraphics( gr );

			return preferredSize;
		}
	}
}
