/*
 * A modal dialog for choosing a grid's data source and data member in a property grid. The
 * constructor stores the grid and the starting values and sets the captions from resources. On
 * Load, a DataPropertiesSurrogate is filled with those values and shown in the property grid,
 * which is first initialized against the grid. Each edit in the property grid decides again
 * whether OK is enabled. After the dialog closes, the caller reads SelectedDataSource and
 * SelectedDataMember from the surrogate.
 */
namespace Infragistics.Win.UltraWinGrid.Design
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	#region SelectDataSourceDialog
	internal class SelectDataSourceDialog : System.Windows.Forms.Form
	{
		#region Private Variables

        private Infragistics.Shared.UltraPropPagePropertyGrid pgSelectDataSource;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.Misc.UltraButton cmdOK;
		private Infragistics.Win.Misc.UltraButton cmdCancel;


        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created in Load, not in the constructor, and holds the user's current choice.
		/// </summary>
		private DataPropertiesSurrogate dataPropertiesSurrogate = null;
		private Infragistics.Win.UltraWinGrid.UltraGridBase gridBeingDesigned = null;
		/// <summary>
		/// The starting source and member are kept so SetButtonsEnabledStatus can tell whether
		/// anything changed.
		/// </summary>
		private object initialDataSource = null;
		private string initialDataMember = String.Empty;
		
		#endregion // Private Variables

		#region Constructor

		internal SelectDataSourceDialog( Infragistics.Win.UltraWinGrid.UltraGridBase gridBeingDesigned,
										 object initialDataSource,
										 string initialDataMember )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.gridBeingDesigned = gridBeingDesigned;
			this.initialDataMember = initialDataMember;
			this.initialDataSource = initialDataSource;

			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			// Initialize all captions
            //
			this.Text							= Shared.SR.GetString("SelectDataSource_Title");
			this.ultraLabel11.Text				= Shared.SR.GetString("SelectDataSource_Prompt");
			this.cmdOK.Text					= Shared.SR.GetString("SelectDataSource_BtnOK");
			this.cmdCancel.Text				= Shared.SR.GetString("SelectDataSource_BtnCancel");
            this.ultraLabel8.Text				= Shared.SR.GetString("SelectDataSource_Note");
		}
		#endregion // Constructor

		#region Disposed

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#endregion // Disposed

		#region InitializeComponent

		/// <summary>
		/// Generated layout. OK starts disabled and is enabled only through
		/// SetButtonsEnabledStatus, and the constructor replaces the literal texts here with
		/// resource strings.
		/// </summary>
		private void InitializeComponent(){
            this.pgSelectDataSource = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdOK = new Infragistics.Win.Misc.UltraButton();
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // pgSelectDataSource
            // 
            this.pgSelectDataSource.CommandsBackColor = System.Drawing.SystemColors.Window;
            this.pgSelectDataSource.CommandsVisibleIfAvailable = true;
            this.pgSelectDataSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pgSelectDataSource.HelpVisible = false;
            this.pgSelectDataSource.LargeButtons = false;
            this.pgSelectDataSource.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgSelectDataSource.Location = new System.Drawing.Point(16, 32);
            this.pgSelectDataSource.Name = "pgSelectDataSource";
            this.pgSelectDataSource.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.pgSelectDataSource.Size = new System.Drawing.Size(424, 56);
            this.pgSelectDataSource.TabIndex = 1;
            this.pgSelectDataSource.Text = "PropertyGrid";
            this.pgSelectDataSource.ToolbarVisible = false;
            this.pgSelectDataSource.ViewBackColor = System.Drawing.SystemColors.Window;
            this.pgSelectDataSource.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.pgSelectDataSource.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgSelectDataSource_PropertyValueChanged);
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(420, 24);
            this.ultraLabel11.TabIndex = 0;
            this.ultraLabel11.Text = "Select a DataSource and/or DataMember and click OK";
            // 
            // cmdOK
            // 
            this.cmdOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new System.Drawing.Point(466, 32);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 24);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(466, 64);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 24);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.Location = new System.Drawing.Point(16, 104);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(424, 32);
            this.ultraLabel8.TabIndex = 2;
            this.ultraLabel8.Text = "Note: Only data sources on the current form are listed above";
            // 
            // SelectDataSourceDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(570, 144);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.ultraLabel8,
                                                                          this.cmdOK,
                                                                          this.pgSelectDataSource,
                                                                          this.ultraLabel11,
                                                                          this.cmdCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelectDataSourceDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select DataSource";
            this.Load += new System.EventHandler(this.SelectDataSourceDialog_Load);
            this.ResumeLayout(false);

		}
		#endregion // InitializeComponent

		#region cmdCancel_Click
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion // cmdCancel_Click

		#region cmdOK_Click
		/// <summary>
		/// The button's DialogResult is OK, so the caller sees OK after Close.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion // cmdOK_Click

		#region SelectDataSourceDialog_Load
		/// <summary>
		/// The surrogate is filled with the starting values first; the property grid is then
		/// initialized with the grid and given the surrogate to show.
		/// </summary>
		private void SelectDataSourceDialog_Load(object sender, System.EventArgs e)
		{
			dataPropertiesSurrogate = new DataPropertiesSurrogate(gridBeingDesigned);

			dataPropertiesSurrogate.DataMember = initialDataMember;
			dataPropertiesSurrogate.DataSource = initialDataSource;
           
			pgSelectDataSource.Initialize( gridBeingDesigned );
            this.pgSelectDataSource.SelectedObject = dataPropertiesSurrogate;
		}
		#endregion // SelectDataSourceDialog_Load

		#region pgSelectDataSource_PropertyValueChanged
		private void pgSelectDataSource_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			SetButtonsEnabledStatus();
		}
		#endregion // pgSelectDataSource_PropertyValueChanged

		#region Properties (SelectedDataMember, SelectedDataSource)

		internal string SelectedDataMember
		{
			get
			{
				// Both selected-value properties read from the surrogate, which exists only after
				// Load, so read them only once the dialog has been shown.
				return dataPropertiesSurrogate.DataMember;
			}
		}

		internal Object SelectedDataSource
		{
			get
			{
				return dataPropertiesSurrogate.DataSource;
			}
		}
		#endregion // Properties (SelectedDataMember, SelectedDataSource)

		#region SetButtonsEnabledStatus
		private void SetButtonsEnabledStatus()
		{

			// The source is compared by reference and the member as a string. Example: same source
			// with the member changed from "Orders" to "Customers" enables OK; a null source at
			// start and still null, with only the member changed, leaves OK disabled.
			this.cmdOK.Enabled = 
					( dataPropertiesSurrogate.DataSource != initialDataSource ||
					( dataPropertiesSurrogate.DataSource != null && 
					dataPropertiesSurrogate.DataMember != initialDataMember ) );
		}
		#endregion // SetButtonsEnabledStatus
	}
	#endregion // SelectDataSourceDialog
}
