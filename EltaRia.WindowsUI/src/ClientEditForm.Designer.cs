using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class ClientEditForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource clientBindingSource;
		private System.Windows.Forms.BindingSource clientGroupBindingSource;
		private System.Windows.Forms.BindingSource partnerBindingSource;
		private System.Windows.Forms.BindingSource yearEndBindingSource;
		private System.Windows.Forms.ErrorProvider clientErrorProvider;
		private System.Windows.Forms.GroupBox clientGroupBox;
		private System.Windows.Forms.Label codeLabel;
		private System.Windows.Forms.TextBox codeTextBox;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label shortNameLabel;
		private System.Windows.Forms.TextBox shortNameTextBox;
		private System.Windows.Forms.Label clientGroupLabel;
		private EltaRiaCombo clientGroupCombo;
		private System.Windows.Forms.Label partnerLabel;
		private EltaRiaUltraCombo partnerCombo;
		private System.Windows.Forms.Label yearEndLabel;
		private EltaRiaCombo yearEndCombo;
		private System.Windows.Forms.GroupBox addressGroupBox;
		private System.Windows.Forms.Label address1Label;
		private System.Windows.Forms.TextBox address1TextBox;
		private System.Windows.Forms.TextBox address2TextBox;
		private System.Windows.Forms.TextBox address3TextBox;
		private System.Windows.Forms.Label cityLabel;
		private System.Windows.Forms.TextBox cityTextBox;
		private System.Windows.Forms.Label provinceLabel;
		private System.Windows.Forms.TextBox provinceTextBox;
		private System.Windows.Forms.Label countryLabel;
		private System.Windows.Forms.TextBox countryTextBox;
		private System.Windows.Forms.Label postalCodeLabel;
		private System.Windows.Forms.TextBox postalCodeTextBox;
		private System.Windows.Forms.GroupBox contactGroupBox;
		private System.Windows.Forms.Label contactFirstNameLabel;
		private System.Windows.Forms.TextBox contactFirstNameTextBox;
		private System.Windows.Forms.Label contactLastNameLabel;
		private System.Windows.Forms.TextBox contactLastNameTextBox;
		private System.Windows.Forms.Label contactTitleLabel;
		private System.Windows.Forms.TextBox contactTitleTextBox;
		private System.Windows.Forms.Label phoneLabel;
		private System.Windows.Forms.TextBox phoneTextBox;
		private System.Windows.Forms.Label faxLabel;
		private System.Windows.Forms.TextBox faxTextBox;
		private System.Windows.Forms.Label mobileLabel;
		private System.Windows.Forms.TextBox mobileTextBox;
		private System.Windows.Forms.Label emailLabel;
		private System.Windows.Forms.TextBox emailTextBox;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button applyButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button closeButton;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.clientBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.clientGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.partnerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.yearEndBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.clientErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.clientGroupBox = new System.Windows.Forms.GroupBox();
			this.codeLabel = new System.Windows.Forms.Label();
			this.codeTextBox = new System.Windows.Forms.TextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.shortNameLabel = new System.Windows.Forms.Label();
			this.shortNameTextBox = new System.Windows.Forms.TextBox();
			this.clientGroupLabel = new System.Windows.Forms.Label();
			this.clientGroupCombo = new EltaRiaCombo();
			this.partnerLabel = new System.Windows.Forms.Label();
			this.partnerCombo = new EltaRiaUltraCombo();
			this.yearEndLabel = new System.Windows.Forms.Label();
			this.yearEndCombo = new EltaRiaCombo();
			this.addressGroupBox = new System.Windows.Forms.GroupBox();
			this.address1Label = new System.Windows.Forms.Label();
			this.address1TextBox = new System.Windows.Forms.TextBox();
			this.address2TextBox = new System.Windows.Forms.TextBox();
			this.address3TextBox = new System.Windows.Forms.TextBox();
			this.cityLabel = new System.Windows.Forms.Label();
			this.cityTextBox = new System.Windows.Forms.TextBox();
			this.provinceLabel = new System.Windows.Forms.Label();
			this.provinceTextBox = new System.Windows.Forms.TextBox();
			this.countryLabel = new System.Windows.Forms.Label();
			this.countryTextBox = new System.Windows.Forms.TextBox();
			this.postalCodeLabel = new System.Windows.Forms.Label();
			this.postalCodeTextBox = new System.Windows.Forms.TextBox();
			this.contactGroupBox = new System.Windows.Forms.GroupBox();
			this.contactFirstNameLabel = new System.Windows.Forms.Label();
			this.contactFirstNameTextBox = new System.Windows.Forms.TextBox();
			this.contactLastNameLabel = new System.Windows.Forms.Label();
			this.contactLastNameTextBox = new System.Windows.Forms.TextBox();
			this.contactTitleLabel = new System.Windows.Forms.Label();
			this.contactTitleTextBox = new System.Windows.Forms.TextBox();
			this.phoneLabel = new System.Windows.Forms.Label();
			this.phoneTextBox = new System.Windows.Forms.TextBox();
			this.faxLabel = new System.Windows.Forms.Label();
			this.faxTextBox = new System.Windows.Forms.TextBox();
			this.mobileLabel = new System.Windows.Forms.Label();
			this.mobileTextBox = new System.Windows.Forms.TextBox();
			this.emailLabel = new System.Windows.Forms.Label();
			this.emailTextBox = new System.Windows.Forms.TextBox();
			this.deleteButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.applyButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientGroupBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.partnerBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yearEndBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientErrorProvider)).BeginInit();
			this.clientGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.partnerCombo)).BeginInit();
			this.addressGroupBox.SuspendLayout();
			this.contactGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// clientBindingSource
			// 
			this.clientBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Client);
			// 
			// clientGroupBindingSource
			// 
			this.clientGroupBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ClientGroupList);
			// 
			// partnerBindingSource
			// 
			this.partnerBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceList);
			// 
			// yearEndBindingSource
			// 
			this.yearEndBindingSource.DataSource = typeof(EltaRia.BusinessLayer.YearEndList);
			// 
			// clientErrorProvider
			// 
			this.clientErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.clientErrorProvider.ContainerControl = this;
			this.clientErrorProvider.DataSource = this.clientBindingSource;
			// 
			// clientGroupBox
			// 
			this.clientGroupBox.Controls.Add(this.codeLabel);
			this.clientGroupBox.Controls.Add(this.codeTextBox);
			this.clientGroupBox.Controls.Add(this.nameLabel);
			this.clientGroupBox.Controls.Add(this.nameTextBox);
			this.clientGroupBox.Controls.Add(this.shortNameLabel);
			this.clientGroupBox.Controls.Add(this.shortNameTextBox);
			this.clientGroupBox.Controls.Add(this.clientGroupLabel);
			this.clientGroupBox.Controls.Add(this.clientGroupCombo);
			this.clientGroupBox.Controls.Add(this.partnerLabel);
			this.clientGroupBox.Controls.Add(this.partnerCombo);
			this.clientGroupBox.Controls.Add(this.yearEndLabel);
			this.clientGroupBox.Controls.Add(this.yearEndCombo);
			this.clientGroupBox.Location = new System.Drawing.Point(8, 8);
			this.clientGroupBox.Size = new System.Drawing.Size(600, 132);
			this.clientGroupBox.TabStop = false;
			this.clientGroupBox.Text = "Client";
			this.clientGroupBox.Name = "clientGroupBox";
			// 
			// codeLabel
			// 
			this.codeLabel.AutoSize = true;
			this.codeLabel.Location = new System.Drawing.Point(10, 23);
			this.codeLabel.Text = "Code:";
			this.codeLabel.Name = "codeLabel";
			this.codeLabel.TabIndex = 0;
			// 
			// codeTextBox
			// 
			this.codeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Code", true));
			this.codeTextBox.Location = new System.Drawing.Point(100, 20);
			this.codeTextBox.Size = new System.Drawing.Size(200, 20);
			this.codeTextBox.Name = "codeTextBox";
			this.codeTextBox.TabIndex = 1;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(10, 49);
			this.nameLabel.Text = "Name:";
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.TabIndex = 2;
			// 
			// nameTextBox
			// 
			this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Name", true));
			this.nameTextBox.Location = new System.Drawing.Point(100, 46);
			this.nameTextBox.Size = new System.Drawing.Size(200, 20);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.TabIndex = 3;
			// 
			// shortNameLabel
			// 
			this.shortNameLabel.AutoSize = true;
			this.shortNameLabel.Location = new System.Drawing.Point(10, 75);
			this.shortNameLabel.Text = "Short Name:";
			this.shortNameLabel.Name = "shortNameLabel";
			this.shortNameLabel.TabIndex = 4;
			// 
			// shortNameTextBox
			// 
			this.shortNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "ShortName", true));
			this.shortNameTextBox.Location = new System.Drawing.Point(100, 72);
			this.shortNameTextBox.Size = new System.Drawing.Size(200, 20);
			this.shortNameTextBox.Name = "shortNameTextBox";
			this.shortNameTextBox.TabIndex = 5;
			// 
			// clientGroupLabel
			// 
			this.clientGroupLabel.AutoSize = true;
			this.clientGroupLabel.Location = new System.Drawing.Point(320, 23);
			this.clientGroupLabel.Text = "Client Group:";
			this.clientGroupLabel.Name = "clientGroupLabel";
			this.clientGroupLabel.TabIndex = 6;
			// 
			// clientGroupCombo
			// 
			this.clientGroupCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.clientBindingSource, "ClientGroupId", true));
			this.clientGroupCombo.DataSource = this.clientGroupBindingSource;
			this.clientGroupCombo.DisplayMember = "Value";
			this.clientGroupCombo.ValueMember = "Key";
			this.clientGroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.clientGroupCombo.Location = new System.Drawing.Point(410, 20);
			this.clientGroupCombo.Size = new System.Drawing.Size(180, 21);
			this.clientGroupCombo.Name = "clientGroupCombo";
			this.clientGroupCombo.TabIndex = 7;
			// 
			// partnerLabel
			// 
			this.partnerLabel.AutoSize = true;
			this.partnerLabel.Location = new System.Drawing.Point(320, 49);
			this.partnerLabel.Text = "Partner:";
			this.partnerLabel.Name = "partnerLabel";
			this.partnerLabel.TabIndex = 8;
			// 
			// partnerCombo
			// 
			this.partnerCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.clientBindingSource, "PartnerId", true));
			this.partnerCombo.DataSource = this.partnerBindingSource;
			this.partnerCombo.ValueMember = "Id";
			this.partnerCombo.DisplayMember = "Name";
			this.partnerCombo.Location = new System.Drawing.Point(410, 46);
			this.partnerCombo.Size = new System.Drawing.Size(180, 21);
			this.partnerCombo.Name = "partnerCombo";
			this.partnerCombo.TabIndex = 9;
			// 
			// yearEndLabel
			// 
			this.yearEndLabel.AutoSize = true;
			this.yearEndLabel.Location = new System.Drawing.Point(320, 75);
			this.yearEndLabel.Text = "Year End:";
			this.yearEndLabel.Name = "yearEndLabel";
			this.yearEndLabel.TabIndex = 10;
			// 
			// yearEndCombo
			// 
			this.yearEndCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.clientBindingSource, "YearEnd", true));
			this.yearEndCombo.DataSource = this.yearEndBindingSource;
			this.yearEndCombo.DisplayMember = "Value";
			this.yearEndCombo.ValueMember = "Key";
			this.yearEndCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.yearEndCombo.Location = new System.Drawing.Point(410, 72);
			this.yearEndCombo.Size = new System.Drawing.Size(180, 21);
			this.yearEndCombo.Name = "yearEndCombo";
			this.yearEndCombo.TabIndex = 11;
			// 
			// addressGroupBox
			// 
			this.addressGroupBox.Controls.Add(this.address1Label);
			this.addressGroupBox.Controls.Add(this.address1TextBox);
			this.addressGroupBox.Controls.Add(this.address2TextBox);
			this.addressGroupBox.Controls.Add(this.address3TextBox);
			this.addressGroupBox.Controls.Add(this.cityLabel);
			this.addressGroupBox.Controls.Add(this.cityTextBox);
			this.addressGroupBox.Controls.Add(this.provinceLabel);
			this.addressGroupBox.Controls.Add(this.provinceTextBox);
			this.addressGroupBox.Controls.Add(this.countryLabel);
			this.addressGroupBox.Controls.Add(this.countryTextBox);
			this.addressGroupBox.Controls.Add(this.postalCodeLabel);
			this.addressGroupBox.Controls.Add(this.postalCodeTextBox);
			this.addressGroupBox.Location = new System.Drawing.Point(8, 146);
			this.addressGroupBox.Size = new System.Drawing.Size(296, 210);
			this.addressGroupBox.TabStop = false;
			this.addressGroupBox.Text = "Address";
			this.addressGroupBox.Name = "addressGroupBox";
			// 
			// address1Label
			// 
			this.address1Label.AutoSize = true;
			this.address1Label.Location = new System.Drawing.Point(10, 23);
			this.address1Label.Text = "Address:";
			this.address1Label.Name = "address1Label";
			this.address1Label.TabIndex = 0;
			// 
			// address1TextBox
			// 
			this.address1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Address1", true));
			this.address1TextBox.Location = new System.Drawing.Point(90, 20);
			this.address1TextBox.Size = new System.Drawing.Size(195, 20);
			this.address1TextBox.Name = "address1TextBox";
			this.address1TextBox.TabIndex = 1;
			// 
			// address2TextBox
			// 
			this.address2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Address2", true));
			this.address2TextBox.Location = new System.Drawing.Point(90, 46);
			this.address2TextBox.Size = new System.Drawing.Size(195, 20);
			this.address2TextBox.Name = "address2TextBox";
			this.address2TextBox.TabIndex = 2;
			// 
			// address3TextBox
			// 
			this.address3TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Address3", true));
			this.address3TextBox.Location = new System.Drawing.Point(90, 72);
			this.address3TextBox.Size = new System.Drawing.Size(195, 20);
			this.address3TextBox.Name = "address3TextBox";
			this.address3TextBox.TabIndex = 3;
			// 
			// cityLabel
			// 
			this.cityLabel.AutoSize = true;
			this.cityLabel.Location = new System.Drawing.Point(10, 101);
			this.cityLabel.Text = "City:";
			this.cityLabel.Name = "cityLabel";
			this.cityLabel.TabIndex = 4;
			// 
			// cityTextBox
			// 
			this.cityTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "City", true));
			this.cityTextBox.Location = new System.Drawing.Point(90, 98);
			this.cityTextBox.Size = new System.Drawing.Size(195, 20);
			this.cityTextBox.Name = "cityTextBox";
			this.cityTextBox.TabIndex = 5;
			// 
			// provinceLabel
			// 
			this.provinceLabel.AutoSize = true;
			this.provinceLabel.Location = new System.Drawing.Point(10, 127);
			this.provinceLabel.Text = "Province:";
			this.provinceLabel.Name = "provinceLabel";
			this.provinceLabel.TabIndex = 6;
			// 
			// provinceTextBox
			// 
			this.provinceTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Province", true));
			this.provinceTextBox.Location = new System.Drawing.Point(90, 124);
			this.provinceTextBox.Size = new System.Drawing.Size(195, 20);
			this.provinceTextBox.Name = "provinceTextBox";
			this.provinceTextBox.TabIndex = 7;
			// 
			// countryLabel
			// 
			this.countryLabel.AutoSize = true;
			this.countryLabel.Location = new System.Drawing.Point(10, 153);
			this.countryLabel.Text = "Country:";
			this.countryLabel.Name = "countryLabel";
			this.countryLabel.TabIndex = 8;
			// 
			// countryTextBox
			// 
			this.countryTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Country", true));
			this.countryTextBox.Location = new System.Drawing.Point(90, 150);
			this.countryTextBox.Size = new System.Drawing.Size(195, 20);
			this.countryTextBox.Name = "countryTextBox";
			this.countryTextBox.TabIndex = 9;
			// 
			// postalCodeLabel
			// 
			this.postalCodeLabel.AutoSize = true;
			this.postalCodeLabel.Location = new System.Drawing.Point(10, 179);
			this.postalCodeLabel.Text = "Postal Code:";
			this.postalCodeLabel.Name = "postalCodeLabel";
			this.postalCodeLabel.TabIndex = 10;
			// 
			// postalCodeTextBox
			// 
			this.postalCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "PostalCode", true));
			this.postalCodeTextBox.Location = new System.Drawing.Point(90, 176);
			this.postalCodeTextBox.Size = new System.Drawing.Size(195, 20);
			this.postalCodeTextBox.Name = "postalCodeTextBox";
			this.postalCodeTextBox.TabIndex = 11;
			// 
			// contactGroupBox
			// 
			this.contactGroupBox.Controls.Add(this.contactFirstNameLabel);
			this.contactGroupBox.Controls.Add(this.contactFirstNameTextBox);
			this.contactGroupBox.Controls.Add(this.contactLastNameLabel);
			this.contactGroupBox.Controls.Add(this.contactLastNameTextBox);
			this.contactGroupBox.Controls.Add(this.contactTitleLabel);
			this.contactGroupBox.Controls.Add(this.contactTitleTextBox);
			this.contactGroupBox.Controls.Add(this.phoneLabel);
			this.contactGroupBox.Controls.Add(this.phoneTextBox);
			this.contactGroupBox.Controls.Add(this.faxLabel);
			this.contactGroupBox.Controls.Add(this.faxTextBox);
			this.contactGroupBox.Controls.Add(this.mobileLabel);
			this.contactGroupBox.Controls.Add(this.mobileTextBox);
			this.contactGroupBox.Controls.Add(this.emailLabel);
			this.contactGroupBox.Controls.Add(this.emailTextBox);
			this.contactGroupBox.Location = new System.Drawing.Point(312, 146);
			this.contactGroupBox.Size = new System.Drawing.Size(296, 210);
			this.contactGroupBox.TabStop = false;
			this.contactGroupBox.Text = "Contact";
			this.contactGroupBox.Name = "contactGroupBox";
			// 
			// contactFirstNameLabel
			// 
			this.contactFirstNameLabel.AutoSize = true;
			this.contactFirstNameLabel.Location = new System.Drawing.Point(10, 23);
			this.contactFirstNameLabel.Text = "First Name:";
			this.contactFirstNameLabel.Name = "contactFirstNameLabel";
			this.contactFirstNameLabel.TabIndex = 0;
			// 
			// contactFirstNameTextBox
			// 
			this.contactFirstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "ContactFirstName1", true));
			this.contactFirstNameTextBox.Location = new System.Drawing.Point(90, 20);
			this.contactFirstNameTextBox.Size = new System.Drawing.Size(195, 20);
			this.contactFirstNameTextBox.Name = "contactFirstNameTextBox";
			this.contactFirstNameTextBox.TabIndex = 1;
			// 
			// contactLastNameLabel
			// 
			this.contactLastNameLabel.AutoSize = true;
			this.contactLastNameLabel.Location = new System.Drawing.Point(10, 49);
			this.contactLastNameLabel.Text = "Last Name:";
			this.contactLastNameLabel.Name = "contactLastNameLabel";
			this.contactLastNameLabel.TabIndex = 2;
			// 
			// contactLastNameTextBox
			// 
			this.contactLastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "ContactLastName1", true));
			this.contactLastNameTextBox.Location = new System.Drawing.Point(90, 46);
			this.contactLastNameTextBox.Size = new System.Drawing.Size(195, 20);
			this.contactLastNameTextBox.Name = "contactLastNameTextBox";
			this.contactLastNameTextBox.TabIndex = 3;
			// 
			// contactTitleLabel
			// 
			this.contactTitleLabel.AutoSize = true;
			this.contactTitleLabel.Location = new System.Drawing.Point(10, 75);
			this.contactTitleLabel.Text = "Title:";
			this.contactTitleLabel.Name = "contactTitleLabel";
			this.contactTitleLabel.TabIndex = 4;
			// 
			// contactTitleTextBox
			// 
			this.contactTitleTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "ContactTitle1", true));
			this.contactTitleTextBox.Location = new System.Drawing.Point(90, 72);
			this.contactTitleTextBox.Size = new System.Drawing.Size(195, 20);
			this.contactTitleTextBox.Name = "contactTitleTextBox";
			this.contactTitleTextBox.TabIndex = 5;
			// 
			// phoneLabel
			// 
			this.phoneLabel.AutoSize = true;
			this.phoneLabel.Location = new System.Drawing.Point(10, 101);
			this.phoneLabel.Text = "Phone:";
			this.phoneLabel.Name = "phoneLabel";
			this.phoneLabel.TabIndex = 6;
			// 
			// phoneTextBox
			// 
			this.phoneTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Phone", true));
			this.phoneTextBox.Location = new System.Drawing.Point(90, 98);
			this.phoneTextBox.Size = new System.Drawing.Size(195, 20);
			this.phoneTextBox.Name = "phoneTextBox";
			this.phoneTextBox.TabIndex = 7;
			// 
			// faxLabel
			// 
			this.faxLabel.AutoSize = true;
			this.faxLabel.Location = new System.Drawing.Point(10, 127);
			this.faxLabel.Text = "Fax:";
			this.faxLabel.Name = "faxLabel";
			this.faxLabel.TabIndex = 8;
			// 
			// faxTextBox
			// 
			this.faxTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Fax", true));
			this.faxTextBox.Location = new System.Drawing.Point(90, 124);
			this.faxTextBox.Size = new System.Drawing.Size(195, 20);
			this.faxTextBox.Name = "faxTextBox";
			this.faxTextBox.TabIndex = 9;
			// 
			// mobileLabel
			// 
			this.mobileLabel.AutoSize = true;
			this.mobileLabel.Location = new System.Drawing.Point(10, 153);
			this.mobileLabel.Text = "Mobile:";
			this.mobileLabel.Name = "mobileLabel";
			this.mobileLabel.TabIndex = 10;
			// 
			// mobileTextBox
			// 
			this.mobileTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Mobile", true));
			this.mobileTextBox.Location = new System.Drawing.Point(90, 150);
			this.mobileTextBox.Size = new System.Drawing.Size(195, 20);
			this.mobileTextBox.Name = "mobileTextBox";
			this.mobileTextBox.TabIndex = 11;
			// 
			// emailLabel
			// 
			this.emailLabel.AutoSize = true;
			this.emailLabel.Location = new System.Drawing.Point(10, 179);
			this.emailLabel.Text = "Email:";
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.TabIndex = 12;
			// 
			// emailTextBox
			// 
			this.emailTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientBindingSource, "Email", true));
			this.emailTextBox.Location = new System.Drawing.Point(90, 176);
			this.emailTextBox.Size = new System.Drawing.Size(195, 20);
			this.emailTextBox.Name = "emailTextBox";
			this.emailTextBox.TabIndex = 13;
			// 
			// deleteButton
			// 
			this.deleteButton.Location = new System.Drawing.Point(8, 366);
			this.deleteButton.Size = new System.Drawing.Size(75, 23);
			this.deleteButton.Text = "Delete";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(290, 366);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// applyButton
			// 
			this.applyButton.Location = new System.Drawing.Point(371, 366);
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.Text = "Apply";
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Name = "applyButton";
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(452, 366);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point(533, 366);
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Name = "closeButton";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// ClientEditForm
			// 
			this.Controls.Add(this.clientGroupBox);
			this.Controls.Add(this.addressGroupBox);
			this.Controls.Add(this.contactGroupBox);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.closeButton);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(616, 397);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClientEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Client";
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientGroupBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.partnerBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yearEndBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientErrorProvider)).EndInit();
			this.clientGroupBox.ResumeLayout(false);
			this.clientGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.partnerCombo)).EndInit();
			this.addressGroupBox.ResumeLayout(false);
			this.addressGroupBox.PerformLayout();
			this.contactGroupBox.ResumeLayout(false);
			this.contactGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
