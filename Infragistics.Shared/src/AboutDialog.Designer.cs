namespace Infragistics.Shared
{
	public sealed partial class AboutDialog
	{
		/// <summary>
		/// Creates the dialog's controls: a header panel with the product and component names, a
		/// product information panel with header and value label pairs, three highlighted
		/// comments, the links and the OK and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelHeader = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblComponentName = new System.Windows.Forms.Label();
			this.panelProductInformation = new System.Windows.Forms.Panel();
			this.labelProductInformationHeader = new System.Windows.Forms.Label();
			this.labelVersionHeader = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.labelStatusHeader = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.labelExpirationHeader = new System.Windows.Forms.Label();
			this.lblExpirationDate = new System.Windows.Forms.Label();
			this.labelProductKeyHeader = new System.Windows.Forms.Label();
			this.lblProductKey = new System.Windows.Forms.Label();
			this.labelRegisteredToHeader = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.lblCommentsTitle = new System.Windows.Forms.Label();
			this.lblComment1Bullet = new System.Windows.Forms.Label();
			this.lblComment1Title = new System.Windows.Forms.Label();
			this.lblComment1Text = new System.Windows.Forms.Label();
			this.lblComment2Bullet = new System.Windows.Forms.Label();
			this.lblComment2Title = new System.Windows.Forms.Label();
			this.lblComment2Text = new System.Windows.Forms.Label();
			this.lblComment3Bullet = new System.Windows.Forms.Label();
			this.lblComment3Title = new System.Windows.Forms.Label();
			this.lblComment3Text = new System.Windows.Forms.Label();
			this.lblCommentsSummary = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelVisitUsAt = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.lblSecondaryLink = new System.Windows.Forms.Label();
			this.linkLabelSecondary = new System.Windows.Forms.LinkLabel();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCxl = new System.Windows.Forms.Button();
			this.panelHeader.SuspendLayout();
			this.panelProductInformation.SuspendLayout();
			this.SuspendLayout();
			//
			// panelHeader
			//
			this.panelHeader.Controls.AddRange(new System.Windows.Forms.Control[] { this.pictureBox1, this.lblProductName, this.lblComponentName });
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Size = new System.Drawing.Size(520, 64);
			this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.lblProductName.Location = new System.Drawing.Point(64, 8);
			this.lblProductName.Size = new System.Drawing.Size(448, 24);
			this.lblComponentName.Location = new System.Drawing.Point(64, 34);
			this.lblComponentName.Size = new System.Drawing.Size(448, 22);
			//
			// panelProductInformation
			//
			this.panelProductInformation.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelProductInformationHeader,
				this.labelVersionHeader, this.lblVersion,
				this.labelStatusHeader, this.lblStatus,
				this.labelExpirationHeader, this.lblExpirationDate,
				this.labelProductKeyHeader, this.lblProductKey,
				this.labelRegisteredToHeader, this.lblUserName, this.lblCompanyName });
			this.panelProductInformation.Location = new System.Drawing.Point(8, 72);
			this.panelProductInformation.Size = new System.Drawing.Size(504, 150);
			this.panelProductInformation.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			this.labelProductInformationHeader.Location = new System.Drawing.Point(8, 4);
			this.labelProductInformationHeader.Size = new System.Drawing.Size(488, 18);
			this.labelVersionHeader.Location = new System.Drawing.Point(8, 26);
			this.labelVersionHeader.Size = new System.Drawing.Size(120, 18);
			this.lblVersion.Location = new System.Drawing.Point(132, 26);
			this.lblVersion.Size = new System.Drawing.Size(364, 18);
			this.labelStatusHeader.Location = new System.Drawing.Point(8, 46);
			this.labelStatusHeader.Size = new System.Drawing.Size(120, 18);
			this.lblStatus.Location = new System.Drawing.Point(132, 46);
			this.lblStatus.Size = new System.Drawing.Size(364, 18);
			this.labelExpirationHeader.Location = new System.Drawing.Point(8, 66);
			this.labelExpirationHeader.Size = new System.Drawing.Size(120, 18);
			this.lblExpirationDate.Location = new System.Drawing.Point(132, 66);
			this.lblExpirationDate.Size = new System.Drawing.Size(364, 18);
			this.labelProductKeyHeader.Location = new System.Drawing.Point(8, 86);
			this.labelProductKeyHeader.Size = new System.Drawing.Size(120, 18);
			this.lblProductKey.Location = new System.Drawing.Point(132, 86);
			this.lblProductKey.Size = new System.Drawing.Size(364, 18);
			this.labelRegisteredToHeader.Location = new System.Drawing.Point(8, 106);
			this.labelRegisteredToHeader.Size = new System.Drawing.Size(120, 18);
			this.lblUserName.Location = new System.Drawing.Point(132, 106);
			this.lblUserName.Size = new System.Drawing.Size(364, 18);
			this.lblCompanyName.Location = new System.Drawing.Point(132, 126);
			this.lblCompanyName.Size = new System.Drawing.Size(364, 18);
			//
			// comments
			//
			this.lblCommentsTitle.Location = new System.Drawing.Point(8, 230);
			this.lblCommentsTitle.Size = new System.Drawing.Size(504, 18);
			this.lblComment1Bullet.Location = new System.Drawing.Point(12, 258);
			this.lblComment1Bullet.Size = new System.Drawing.Size(6, 6);
			this.lblComment1Title.Location = new System.Drawing.Point(24, 252);
			this.lblComment1Title.Size = new System.Drawing.Size(488, 18);
			this.lblComment1Title.MouseEnter += new System.EventHandler(this.lblComment1Title_MouseEnter);
			this.lblComment1Title.MouseLeave += new System.EventHandler(this.lblComment1Title_MouseLeave);
			this.lblComment1Text.Location = new System.Drawing.Point(24, 270);
			this.lblComment1Text.Size = new System.Drawing.Size(488, 30);
			this.lblComment1Text.MouseEnter += new System.EventHandler(this.lblComment1Text_MouseEnter);
			this.lblComment1Text.MouseLeave += new System.EventHandler(this.lblComment1Text_MouseLeave);
			this.lblComment2Bullet.Location = new System.Drawing.Point(12, 310);
			this.lblComment2Bullet.Size = new System.Drawing.Size(6, 6);
			this.lblComment2Title.Location = new System.Drawing.Point(24, 304);
			this.lblComment2Title.Size = new System.Drawing.Size(488, 18);
			this.lblComment2Title.MouseEnter += new System.EventHandler(this.lblComment2Title_MouseEnter);
			this.lblComment2Title.MouseLeave += new System.EventHandler(this.lblComment2Title_MouseLeave);
			this.lblComment2Text.Location = new System.Drawing.Point(24, 322);
			this.lblComment2Text.Size = new System.Drawing.Size(488, 30);
			this.lblComment2Text.MouseEnter += new System.EventHandler(this.lblComment2Text_MouseEnter);
			this.lblComment2Text.MouseLeave += new System.EventHandler(this.lblComment2Text_MouseLeave);
			this.lblComment3Bullet.Location = new System.Drawing.Point(12, 362);
			this.lblComment3Bullet.Size = new System.Drawing.Size(6, 6);
			this.lblComment3Title.Location = new System.Drawing.Point(24, 356);
			this.lblComment3Title.Size = new System.Drawing.Size(488, 18);
			this.lblComment3Title.MouseEnter += new System.EventHandler(this.lblComment3Title_MouseEnter);
			this.lblComment3Title.MouseLeave += new System.EventHandler(this.lblComment3Title_MouseLeave);
			this.lblComment3Text.Location = new System.Drawing.Point(24, 374);
			this.lblComment3Text.Size = new System.Drawing.Size(488, 30);
			this.lblComment3Text.MouseEnter += new System.EventHandler(this.lblComment3Text_MouseEnter);
			this.lblComment3Text.MouseLeave += new System.EventHandler(this.lblComment3Text_MouseLeave);
			this.lblCommentsSummary.Location = new System.Drawing.Point(8, 410);
			this.lblCommentsSummary.Size = new System.Drawing.Size(504, 30);
			this.label1.Location = new System.Drawing.Point(8, 444);
			this.label1.Size = new System.Drawing.Size(504, 2);
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			//
			// links
			//
			this.labelVisitUsAt.AutoSize = true;
			this.labelVisitUsAt.Location = new System.Drawing.Point(8, 454);
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.LinkColor = System.Drawing.Color.Cyan;
			this.linkLabel1.Text = this.defaultInfragisticsURL;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			this.linkLabel1.MouseEnter += new System.EventHandler(this.linkLabel1_MouseEnter);
			this.linkLabel1.MouseLeave += new System.EventHandler(this.linkLabel1_MouseLeave);
			this.lblSecondaryLink.AutoSize = true;
			this.linkLabelSecondary.AutoSize = true;
			this.linkLabelSecondary.LinkColor = System.Drawing.Color.Cyan;
			this.linkLabelSecondary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSecondary_LinkClicked);
			//
			// buttons
			//
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(352, 480);
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.BackColor = System.Drawing.SystemColors.Control;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.cmdCxl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCxl.Location = new System.Drawing.Point(437, 480);
			this.cmdCxl.Size = new System.Drawing.Size(75, 23);
			this.cmdCxl.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCxl.Text = "Cancel";
			//
			// AboutDialog
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCxl;
			this.ClientSize = new System.Drawing.Size(520, 512);
			this.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.panelHeader, this.panelProductInformation,
				this.lblCommentsTitle,
				this.lblComment1Bullet, this.lblComment1Title, this.lblComment1Text,
				this.lblComment2Bullet, this.lblComment2Title, this.lblComment2Text,
				this.lblComment3Bullet, this.lblComment3Title, this.lblComment3Text,
				this.lblCommentsSummary, this.label1,
				this.labelVisitUsAt, this.linkLabel1, this.lblSecondaryLink, this.linkLabelSecondary,
				this.cmdOK, this.cmdCxl });
			this.Load += new System.EventHandler(this.About_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.AboutDialog_Paint);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.AboutDialog_Layout);
			this.panelProductInformation.ResumeLayout(false);
			this.panelHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
