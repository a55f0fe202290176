/*
 * Shows an about box for a licensed component and lets a property grid open it. The form is built
 * with the component passed to its constructor. On Load it checks the component's type and
 * license, fills the value labels from the license's product information, and fills the comment
 * area according to the product type. It then sets the header captions from resource strings and
 * hides any header/value pair whose header caption is empty. The form starts fully transparent,
 * and a timer raises its opacity until it is opaque. AboutDialogEditor is a modal type editor
 * whose EditValue opens the dialog for the component being edited and disposes it once it is
 * closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using EditorBrowsableAttribute = System.ComponentModel.EditorBrowsableAttribute;
using EditorBrowsableState = System.ComponentModel.EditorBrowsableState;
using System.Diagnostics;
using System.Drawing.Design;

namespace Infragistics.Shared
{
	[ EditorBrowsable( EditorBrowsableState.Never ),
	  System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public sealed partial class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.LinkLabel		linkLabel1;
		private System.Windows.Forms.Label			label1;
		private System.Windows.Forms.Button			cmdOK;
		private System.Windows.Forms.Label			lblProductName;
		private System.Windows.Forms.Label			lblComponentName;
		/// <summary>
		/// The component whose license is shown; it is stored by the constructor and read in
		/// About_Load when the form loads.
		/// </summary>
		private IUltraLicensedComponent				licensedComponent;
		/// <summary>
		/// Address opened when linkLabel1 is clicked; the secondary link takes its address from a
		/// resource string instead.
		/// </summary>
		private readonly string						defaultInfragisticsURL = 
													  "http://www.vendor.example";
		private System.Windows.Forms.Label			lblProductKey;
		private System.Windows.Forms.Label			lblUserName;
		private System.Windows.Forms.Label			lblVersion;
		private System.Windows.Forms.Label			lblStatus;
		private System.Windows.Forms.Label			lblCompanyName;
		private System.Windows.Forms.PictureBox		pictureBox1;
		private System.Windows.Forms.Label			lblExpirationDate;
		/// <summary>
		/// Created anew by each FadeIn call and disposed by the tick handler once the form is
		/// opaque.
		/// </summary>
		private System.Windows.Forms.Timer			fadeInTimer = null;
		private System.Windows.Forms.Button cmdCxl;
		private System.Windows.Forms.Label lblCommentsTitle;
		private System.Windows.Forms.Label lblComment1Title;
		private System.Windows.Forms.Label lblComment2Title;
		private System.Windows.Forms.Label lblComment2Text;
		private System.Windows.Forms.Label lblComment3Text;
		private System.Windows.Forms.Label lblComment1Text;
		private System.Windows.Forms.Label lblComment3Title;
		private System.Windows.Forms.Label lblCommentsSummary;
		private System.Windows.Forms.Label lblComment1Bullet;
		private System.Windows.Forms.Label lblComment2Bullet;
		private System.Windows.Forms.Label lblComment3Bullet;
		private System.Windows.Forms.Label labelProductInformationHeader;
		private System.Windows.Forms.Label labelProductKeyHeader;
		private System.Windows.Forms.Label labelRegisteredToHeader;
		private System.Windows.Forms.Label labelVersionHeader;
		private System.Windows.Forms.Label labelStatusHeader;
		private System.Windows.Forms.Label labelExpirationHeader;
		private System.Windows.Forms.Label labelVisitUsAt;
		private System.Windows.Forms.Panel panelProductInformation;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.LinkLabel linkLabelSecondary;
		private System.Windows.Forms.Label lblSecondaryLink;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor itself only stores the component; About_Load is where its type and
		/// license are checked and read.
		/// </summary>
		public AboutDialog(IUltraLicensedComponent licensedComponent)
		{		
			this.licensedComponent = licensedComponent;			
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when called from Dispose rather than from a finalizer,
			// following the standard pattern; the base call runs in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		/// <SUMMARY>
		/// Called when the link label is clicked.
		/// </SUMMARY>
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // Process.Start hands the address to the shell, which opens it with the default
            // handler for web addresses.
            linkLabel1.LinkVisited = true;
			System.Diagnostics.Process.Start(this.defaultInfragisticsURL);
		}

		private void About_Load(object sender, System.EventArgs e)
		{
			// Use reflection to determine if the component derived from the IUltraLicensedComponent obtains the
			// same public key as this licensing library. If not then we should not allow for it to be licensed.
			if(!DisposableObject.HasSamePublicKey(this.licensedComponent.GetType()))
				throw new System.NotSupportedException(SR.GetUncustomizedString("LE_NotSupportedException_0"));

			// The license is checked before any label is filled, so a missing license aborts the
			// load with an exception and leaves the dialog unpopulated.
			UltraLicense license = this.licensedComponent.License;
			if( license == null )
				throw new System.NotSupportedException(SR.GetUncustomizedString("LE_NotSupportedException_1"));

			// The version shown is that of the assembly defining the component's concrete type,
			// not that of this library's assembly.
			System.Reflection.Assembly licensedComponentAssembly = System.Reflection.Assembly.GetAssembly(this.licensedComponent.GetType());
			this.lblVersion.Text = licensedComponentAssembly.GetName().Version.ToString();

			this.lblProductName.Text 	= license.ProductInfo.ProductName;
			this.lblComponentName.Text 	= license.ComponentName;
			// The caption comes from a format resource, with the component name as its argument.
			this.Text 					= SR.GetUncustomizedString("AboutDialogDialogTitle", license.ComponentName);
			// Value labels and comments are filled before InitializeLiterals, which must run last:
			// it hides header/value pairs after the values are in place, and it copies the
			// user-name visibility to the company label.
			SetProductInformationLiterals( license );
			this.SetupComments( license );

			this.InitializeLiterals();

			// set up a slowly fading in of the dialog. initialize the opacity to zero.
			this.Opacity = 0;			
			// Opacity is set to zero during Load, before the form is first shown, so the form is
			// not drawn fully opaque before the fade starts.
			this.FadeIn();
		}

		/// <summary>
		/// Sets the button and header captions from resource strings, then hides each header/value
		/// pair whose header came back blank; the order matters, because the hiding test reads the
		/// header text just assigned.
		/// </summary>
		private void InitializeLiterals()
		{
			this.cmdOK.Text = SR.GetUncustomizedString( "AboutDialogOkCaption");

			this.labelExpirationHeader.Text = SR.GetUncustomizedString( "AboutDialogExpirationHeader");
			this.labelProductInformationHeader.Text = SR.GetUncustomizedString("AboutDialogProductInformationHeader");
			this.labelProductKeyHeader.Text = SR.GetUncustomizedString( "AboutDialogProductKeyHeader"); 
			this.labelRegisteredToHeader.Text = SR.GetUncustomizedString( "AboutDialogRegisteredToHeader" );
			this.labelStatusHeader.Text = SR.GetUncustomizedString( "AboutDialogStatusHeader"); 
			this.labelVersionHeader.Text = SR.GetUncustomizedString("AboutDialogVersionHeader" );
			this.labelVisitUsAt.Text = SR.GetUncustomizedString( "AboutDialogVisitUsAtHeader");


			this.lblSecondaryLink.Text = SR.GetUncustomizedString("AboutDialogLink2Header");
			this.linkLabelSecondary.Text = SR.GetUncustomizedString("AboutDialogLink2URLDisplayText");

			// Each pair is judged by its header text only, so a header with text but an empty
			// value stays visible.
			this.HideEmptyLabelControl(this.labelStatusHeader, this.lblStatus);
			this.HideEmptyLabelControl(this.labelVersionHeader, this.lblVersion);
			this.HideEmptyLabelControl(this.labelExpirationHeader, this.lblExpirationDate);
			this.HideEmptyLabelControl(this.labelProductKeyHeader, this.lblProductKey);
			this.HideEmptyLabelControl(this.labelRegisteredToHeader, this.lblUserName);
			this.HideEmptyLabelControl(this.lblSecondaryLink, this.linkLabelSecondary);

			// The company label has no header of its own, so it is shown or hidden together with
			// the registered-to pair.
			this.lblCompanyName.Visible = this.lblUserName.Visible;
		}

		/// <summary>
		/// Hides both labels when the header is null, empty or only whitespace, and otherwise
		/// leaves both visibilities as they were, so it never makes a hidden label visible again.
		/// The value parameter is a Label, which also accepts the LinkLabel passed for the
		/// secondary link.
		/// </summary>
		private void HideEmptyLabelControl(System.Windows.Forms.Label labelHeader, System.Windows.Forms.Label labelValue)
		{
			if (labelHeader.Text == null || labelHeader.Text.Trim().Length == 0)
			{
				labelHeader.Visible = false;
				labelValue.Visible = false;
			}
		}

		/// <summary>
		/// Starts a 100 ms WinForms timer; its ticks are raised on the UI thread, so the handler
		/// can change Opacity directly.
		/// </summary>
		private void FadeIn()
		{
			this.fadeInTimer = new System.Windows.Forms.Timer();
			this.fadeInTimer.Tick += new System.EventHandler(this.OnFadeInTimerTick);
			this.fadeInTimer.Interval = 100;
			this.fadeInTimer.Enabled = true;
		}
		private void OnFadeInTimerTick( object source, System.EventArgs e )
		{
			// Each tick adds 0.15, so from 0 the values run 0.15, 0.30 and so on up to 0.90, and
			// the seventh tick reaches full opacity, making the fade last about 700 ms.
			this.Opacity += 0.15;
			
			// stop the fade when we've reached opaque
			if (this.Opacity >= 1.0)
			{
				// Disabling, unhooking and disposing the timer stops further ticks once the fade
				// is done.
				this.fadeInTimer.Enabled = false;
				this.fadeInTimer.Tick -= new System.EventHandler(this.OnFadeInTimerTick);
				this.fadeInTimer.Dispose();
			}
		}
 
 
		/// <summary>
		/// Fills the three-entry comment area with text for WinForms or Web Forms products; any
		/// other product type leaves the comment labels unchanged.
		/// </summary>
		private void SetupComments( UltraLicense license )
		{
			switch ( license.ProductInfo.Type )
			{
				case ProductType.WinFormsComponent:
					this.lblCommentsTitle.Text = SR.GetUncustomizedString( "AboutDialogWinFormsCommentsTitle");
					this.lblComment1Title.Text = SR.GetUncustomizedString( "AboutDialogWinFormsCommentsTitle1");
					this.lblComment1Text.Text  = SR.GetUncustomizedString( "AboutDialogWinFormsCommentsBody1");
					this.lblComment2Title.Text = SR.GetUncustomizedString( "AboutDialogWinFormsCommentsTitle2" );
					this.lblComment2Text.Text  = SR.GetUncustomizedString( "AboutDialogWinFormsCommentsBody2" );
					this.lblComment3Title.Text = SR.GetUncustomizedString( "AboutDialogWinFormsCommentsTitle3" );
					this.lblComment3Text.Text  = SR.GetUncustomizedString( "AboutDialogWinFormsCommentsBody3" );	
					this.lblCommentsSummary.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsSummary");
			
					break;

				case ProductType.WebFormsComponent:
					this.lblCommentsTitle.Text = SR.GetUncustomizedString( "AboutDialogWebFormsCommentsTitle");
					this.lblComment1Title.Text = SR.GetUncustomizedString( "AboutDialogWebFormsCommentsTitle1");
					this.lblComment1Text.Text  = SR.GetUncustomizedString( "AboutDialogWebFormsCommentsBody1");
					this.lblComment2Title.Text = SR.GetUncustomizedString( "AboutDialogWebFormsCommentsTitle2" );
					this.lblComment2Text.Text  = SR.GetUncustomizedString( "AboutDialogWebFormsCommentsBody2" );
					this.lblComment3Title.Text = SR.GetUncustomizedString( "AboutDialogWebFormsCommentsTitle3" );
					this.lblComment3Text.Text  = SR.GetUncustomizedString( "AboutDialogWebFormsCommentsBody3" );	
					this.lblCommentsSummary.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsSummary");
					break;
			}
		}

		private void SetProductInformationLiterals( UltraLicense license )
		{
			// The expiration is copied as given, even when empty; InitializeLiterals later decides
			// visibility from the header caption, not from this value.
			this.lblExpirationDate.Text = license.ProductInfo.Expiration;

			// Maps the license status to a status caption; any status not listed here leaves
			// lblStatus unchanged.
			switch (license.ProductInfo.Status)
			{
				
				case LicenseStatus.ActivationGracePeriodExpired:
					this.lblStatus.Text = SR.GetUncustomizedString("LDR_About_GraceExpired");
					break;

				case LicenseStatus.ActivationGracePeriodValid:
					this.lblStatus.Text = SR.GetUncustomizedString("LDR_About_InGrace");
					break;

				case LicenseStatus.BetaExpired:
					this.lblStatus.Text = SR.GetUncustomizedString( "AboutDialogLicenseDescriptionBetaExpired");
					break;
				case LicenseStatus.BetaValid:
					this.lblStatus.Text = SR.GetUncustomizedString( "AboutDialogLicenseDescriptionBeta");
					break;

				case LicenseStatus.TrialExpired:
					this.lblStatus.Text = SR.GetUncustomizedString( "AboutDialogLicenseDescriptionTrialExpired"); 
					break;
				case LicenseStatus.TrialValid:
					this.lblStatus.Text = SR.GetUncustomizedString( "AboutDialogLicenseDescriptionTrial");
					break;
				case LicenseStatus.CDKeyValid:
				case LicenseStatus.Licensed:
					this.lblStatus.Text = SR.GetUncustomizedString( "AboutDialogLicenseDescriptionLicensed");
					// For the licensed states the license key is shown, but a non-empty product
					// key below replaces it.
					this.lblProductKey.Text = license.LicenseKey;
					break;					
				case LicenseStatus.Unchecked:
				case LicenseStatus.RegKeyNotFound:
				case LicenseStatus.CDKeyInvalid:
					this.lblStatus.Text = SR.GetUncustomizedString( "AboutDialogLicenseDescriptionUnknown");
					break;
			}
			
			// Null and empty keys are skipped, which keeps whatever the status switch put in
			// lblProductKey.
			if( license.ProductInfo.Key != null && license.ProductInfo.Key != String.Empty )
			{
				// Only an 18-character key is split into groups of 4, 7 and 7 characters, so
				// ABCD1234567EFGHIJK becomes ABCD-1234567-EFGHIJK; a key of any other length is
				// shown as is.
				if ( license.ProductInfo.Key.Length != 18 ) 
				{
					this.lblProductKey.Text = license.ProductInfo.Key;
				}
				else
				{				
					// This simply formats the String in the format of XXXX-XXXXXXX-XXXXXXX
					// which is expected by the user.
					this.lblProductKey.Text = 
						license.ProductInfo.Key.Substring(0,4) + "-" +
						license.ProductInfo.Key.Substring(4,7) + "-" +
						license.ProductInfo.Key.Substring(11,7);
				}
			}

			// The user and company names are written only when non-empty; otherwise the labels
			// keep their previous text.
			if( license.ProductInfo.UserName != null && license.ProductInfo.UserName != String.Empty )
				this.lblUserName.Text = license.ProductInfo.UserName;

			if( license.ProductInfo.CompanyName != null && license.ProductInfo.CompanyName != String.Empty )
				this.lblCompanyName.Text = license.ProductInfo.CompanyName;
		}

		/// <summary>
		/// A new brush is built from the form's display rectangle on every paint, so the gradient
		/// always spans the rectangle current at paint time, running from dark blue on the left to
		/// a lighter blue on the right.
		/// </summary>
		private void AboutDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// draw gradient of top panel. The gradient paints from the left edge 
			// to right edge of the current rect
			e.Graphics.FillRectangle(new LinearGradientBrush(this.DisplayRectangle, 
														     Color.FromArgb(38, 57, 147), 
															 Color.FromArgb(86, 124, 254),
															 LinearGradientMode.Horizontal), 
															 this.DisplayRectangle);
		
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// Hovering turns the link white and leaving turns it cyan, so after the first hover cyan
		/// is its color whenever the mouse is away.
		/// </summary>
		private void linkLabel1_MouseEnter(object sender, System.EventArgs e)
		{
			this.linkLabel1.ForeColor = Color.White;
		}

		private void linkLabel1_MouseLeave(object sender, System.EventArgs e)
		{
			this.linkLabel1.ForeColor = Color.Cyan;
		}

		/// <summary>
		/// Uses the same two colors as the form background, with the bounds taken from the product
		/// information panel, so that panel shows the same gradient across its own width.
		/// </summary>
		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// draw gradient of top panel. The gradient paints from the left edge 
			// to right edge of the current rect
			e.Graphics.FillRectangle(new LinearGradientBrush(this.panelProductInformation.DisplayRectangle, 
				Color.FromArgb(38, 57, 147), 
				Color.FromArgb(86, 124, 254),
				LinearGradientMode.Horizontal), 
				this.panelProductInformation.DisplayRectangle);

		}

		/// <summary>
		/// Hovering either the title or the text of an entry highlights the whole entry, because
		/// each entry's title and text handlers call the same highlight method.
		/// </summary>
		private void lblComment1Title_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment1( true );
		}

		private void lblComment1Title_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment1( false );
		}

		#region Highlight Comment Methods
		/// <summary>
		/// Sets the title and text fore colors and the bullet's back color to cyan when on and to
		/// WhiteSmoke when off; the bullet is a label colored through its background.
		/// </summary>
		private void HighlightComment1( bool turnOn )
		{
			if( turnOn )
			{
				this.lblComment1Title.ForeColor = Color.Cyan;
				this.lblComment1Text.ForeColor  = Color.Cyan;
				this.lblComment1Bullet.BackColor = Color.Cyan;
			}
			else
			{
				this.lblComment1Title.ForeColor = Color.WhiteSmoke;
				this.lblComment1Text.ForeColor  = Color.WhiteSmoke;
				this.lblComment1Bullet.BackColor = Color.WhiteSmoke;
			}
		}

		/// <summary>
		/// Same scheme as HighlightComment1, applied to the second entry.
		/// </summary>
		private void HighlightComment2( bool turnOn )
		{
			if( turnOn )
			{
				this.lblComment2Title.ForeColor = Color.Cyan;
				this.lblComment2Text.ForeColor  = Color.Cyan;
				this.lblComment2Bullet.BackColor  = Color.Cyan;
			}
			else
			{
				this.lblComment2Title.ForeColor = Color.WhiteSmoke;
				this.lblComment2Text.ForeColor  = Color.WhiteSmoke;
				this.lblComment2Bullet.BackColor  = Color.WhiteSmoke;
			}
		}

		/// <summary>
		/// Same scheme as HighlightComment1, applied to the third entry.
		/// </summary>
		private void HighlightComment3( bool turnOn )
		{
			if( turnOn )
			{
				this.lblComment3Title.ForeColor = Color.Cyan;
				this.lblComment3Text.ForeColor  = Color.Cyan;
				this.lblComment3Bullet.BackColor  = Color.Cyan;
			}
			else
			{
				this.lblComment3Title.ForeColor = Color.WhiteSmoke;
				this.lblComment3Text.ForeColor  = Color.WhiteSmoke;
				this.lblComment3Bullet.BackColor  = Color.WhiteSmoke;
			}
		}
		#endregion Highlight Comment Methods

		private void lblComment2Title_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment2( true );
		}

		private void lblComment2Title_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment2( false );
		}

		private void lblComment1Text_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment1( true );		
		}

		private void lblComment1Text_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment1( false );
		}

		private void lblComment2Text_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment2( true );
		}

		private void lblComment2Text_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment2( false );
		}

		private void lblComment3Title_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment3( true );
		}

		private void lblComment3Title_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment3( false );
		}

		private void lblComment3Text_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment3( true );
		}

		private void lblComment3Text_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment3( false );
		}

		/// <summary>
		/// Lays the links out in a row starting at the right edge of the visit-us label:
		/// linkLabel1, then a 10-pixel gap, the secondary header, then the secondary link, all
		/// sharing that label's top. Each position reads the Right of the control placed before it,
		/// so the three assignments must stay in this order.
		/// </summary>
		private void AboutDialog_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// We have to position these controls out of the designer because 
			// in the designer we get an anchoring error.
			//
			int y = this.labelVisitUsAt.Top;
			this.linkLabel1.Location = new System.Drawing.Point(this.labelVisitUsAt.Right, y );
			this.lblSecondaryLink.Location = new System.Drawing.Point(this.linkLabel1.Right+10, y);
			this.linkLabelSecondary.Location = new System.Drawing.Point(this.lblSecondaryLink.Right, y);
		}

		/// <summary>
		/// Unlike linkLabel1, this link takes its address from the AboutDialogLink2URL resource
		/// string rather than from a field.
		/// </summary>
		private void linkLabelSecondary_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			linkLabelSecondary.LinkVisited = true;
			Process.Start(SR.GetUncustomizedString("AboutDialogLink2URL"));
		}
	}


	/// <summary>
	/// Lets a property grid open the about box through a modal editor rather than edit a value.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never ),  
	  System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public sealed class AboutDialogEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// The Modal style makes the property grid show an ellipsis button that calls EditValue,
		/// instead of a drop-down.
		/// </summary>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// since we dont want to be a drop-down editor, simply return that we want to modal edit the value
			// when it is activated.
			// 
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Called by the property browser/environment to activate the editor.
		/// </summary>
		/// <param name="context">System.ComponentModel.ITypeDescriptorContext provides access to the owning component that the property is being edited for.</param>
		/// <param name="provider">The IServiceProvider that provides access to additional system level objects.</param>
		/// <param name="value">The current value of the property being edited.</param>
		/// <returns>Returns the new value to be assigned if the return value's type is assignable to the property's value type.</returns>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// just display the about box passing in the invocant
			// 
			IUltraLicensedComponent instance = context.Instance as IUltraLicensedComponent;
			// The dialog is shown only when the edited object implements IUltraLicensedComponent;
			// otherwise nothing happens.
			if (null != instance)
			{
				AboutDialog dlg = new AboutDialog(instance);
				// ShowDialog blocks until the dialog closes. The form is disposed right after,
				// because a form shown with ShowDialog is not disposed when it is closed.
				dlg.ShowDialog();
				dlg.Dispose();
			}

			// Null is returned in every case, whether or not the dialog was shown.
			return null;
		}
	}
}
