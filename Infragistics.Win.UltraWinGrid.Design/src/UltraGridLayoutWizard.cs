/*
 * Builds the wizard form's controls, reads nearly every property from localized resources, and
 * wires the navigation, tab, radio, list and file-dialog events to handlers.
 */
namespace Infragistics.Win.UltraWinGrid.Design 
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.Serialization.Formatters.Binary;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.Misc;



    /// <summary>
    /// Form class used to tailor the
    /// UltraGridLayout design-time behavior.
    /// </summary>
    public partial class UltraGridLayoutWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Containers stay layout-suspended until all their children and properties are set, so
		/// layout runs only once at the end.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UltraGridLayoutWizard));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panelSpacer = new System.Windows.Forms.Panel();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.pictureBoxControlName = new System.Windows.Forms.PictureBox();
            this.panelInner = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageCategories = new System.Windows.Forms.TabPage();
            this.buttonUncheckAll = new System.Windows.Forms.Button();
            this.buttonCheckAll = new System.Windows.Forms.Button();
            this.labelCategories = new System.Windows.Forms.Label();
            this.checkBoxCategories = new System.Windows.Forms.CheckBox();
            this.checkListCategories = new System.Windows.Forms.CheckedListBox();
            this.tabPageSource = new System.Windows.Forms.TabPage();
            this.radioButtonSourceFile = new System.Windows.Forms.RadioButton();
            this.radioButtonSourceLayoutsCollection = new System.Windows.Forms.RadioButton();
            this.radioButtonSourceDisplayLayout = new System.Windows.Forms.RadioButton();
            this.labelPageSourceLayoutDesc = new System.Windows.Forms.Label();
            this.panelSourceFile = new System.Windows.Forms.Panel();
            this.textBoxSrcFileName = new System.Windows.Forms.TextBox();
            this.buttonSourceFile = new System.Windows.Forms.Button();
            this.comboBoxSourceCollection = new System.Windows.Forms.ComboBox();
            this.tabPageStart = new System.Windows.Forms.TabPage();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.labelPageGeneralPropertiesDesc = new System.Windows.Forms.Label();
            this.radioButtonLoadSave = new System.Windows.Forms.RadioButton();
            this.radioButtonReset = new System.Windows.Forms.RadioButton();
            this.panelOptionArea = new System.Windows.Forms.Panel();
            this.tabPageFinal = new System.Windows.Forms.TabPage();
            this.textBoxSummary = new System.Windows.Forms.TextBox();
            this.labelPageSummaryDesc = new System.Windows.Forms.Label();
            this.tabPageDestination = new System.Windows.Forms.TabPage();
            this.panelDestinationFile = new System.Windows.Forms.Panel();
            this.textBoxDestFileName = new System.Windows.Forms.TextBox();
            this.buttonDestFile = new System.Windows.Forms.Button();
            this.comboBoxDestCollection = new System.Windows.Forms.ComboBox();
            this.groupBoxSaveOptions = new System.Windows.Forms.GroupBox();
            this.radioButtonDestinationReset = new System.Windows.Forms.RadioButton();
            this.radioButtonDestinationMerge = new System.Windows.Forms.RadioButton();
            this.radioButtonDestFile = new System.Windows.Forms.RadioButton();
            this.radioButtonDestLayoutCollection = new System.Windows.Forms.RadioButton();
            this.radioButtonDestDisplayLayout = new System.Windows.Forms.RadioButton();
            this.labelPageDestLayoutDesc = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelNavigation.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelInner.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageCategories.SuspendLayout();
            this.tabPageSource.SuspendLayout();
            this.panelSourceFile.SuspendLayout();
            this.tabPageStart.SuspendLayout();
            this.tabPageFinal.SuspendLayout();
            this.tabPageDestination.SuspendLayout();
            this.panelDestinationFile.SuspendLayout();
            this.groupBoxSaveOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "lyt";
            this.openFileDialog1.Filter = resources.GetString("openFileDialog1.Filter");
            this.openFileDialog1.FilterIndex = 0;
            this.openFileDialog1.Title = resources.GetString("openFileDialog1.Title");
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.FileDialogOk);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "lyt";
            this.saveFileDialog1.FileName = "doc1";
            this.saveFileDialog1.Filter = resources.GetString("saveFileDialog1.Filter");
            this.saveFileDialog1.FilterIndex = 0;
            this.saveFileDialog1.OverwritePrompt = false;
            this.saveFileDialog1.Title = resources.GetString("saveFileDialog1.Title");
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.FileDialogOk);
            // 
            // panelSpacer
            // 
            this.panelSpacer.AccessibleDescription = resources.GetString("panelSpacer.AccessibleDescription");
            this.panelSpacer.AccessibleName = resources.GetString("panelSpacer.AccessibleName");
            this.panelSpacer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelSpacer.Anchor")));
            this.panelSpacer.AutoScroll = ((bool)(resources.GetObject("panelSpacer.AutoScroll")));
            this.panelSpacer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelSpacer.AutoScrollMargin")));
            this.panelSpacer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelSpacer.AutoScrollMinSize")));
            this.panelSpacer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSpacer.BackgroundImage")));
            this.panelSpacer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelSpacer.Dock")));
            this.panelSpacer.Enabled = ((bool)(resources.GetObject("panelSpacer.Enabled")));
            this.panelSpacer.Font = ((System.Drawing.Font)(resources.GetObject("panelSpacer.Font")));
            this.panelSpacer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelSpacer.ImeMode")));
            this.panelSpacer.Location = ((System.Drawing.Point)(resources.GetObject("panelSpacer.Location")));
            this.panelSpacer.Name = "panelSpacer";
            this.panelSpacer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelSpacer.RightToLeft")));
            this.panelSpacer.Size = ((System.Drawing.Size)(resources.GetObject("panelSpacer.Size")));
            this.panelSpacer.TabIndex = ((int)(resources.GetObject("panelSpacer.TabIndex")));
            this.panelSpacer.Text = resources.GetString("panelSpacer.Text");
            this.toolTip1.SetToolTip(this.panelSpacer, resources.GetString("panelSpacer.ToolTip"));
            this.panelSpacer.Visible = ((bool)(resources.GetObject("panelSpacer.Visible")));
            // 
            // panelNavigation
            // 
            this.panelNavigation.AccessibleDescription = resources.GetString("panelNavigation.AccessibleDescription");
            this.panelNavigation.AccessibleName = resources.GetString("panelNavigation.AccessibleName");
            this.panelNavigation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelNavigation.Anchor")));
            this.panelNavigation.AutoScroll = ((bool)(resources.GetObject("panelNavigation.AutoScroll")));
            this.panelNavigation.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelNavigation.AutoScrollMargin")));
            this.panelNavigation.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelNavigation.AutoScrollMinSize")));
            this.panelNavigation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNavigation.BackgroundImage")));
            this.panelNavigation.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.buttonCancel,
                                                                                           this.buttonFinish,
                                                                                           this.buttonNext,
                                                                                           this.buttonBack});
            this.panelNavigation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelNavigation.Dock")));
            this.panelNavigation.Enabled = ((bool)(resources.GetObject("panelNavigation.Enabled")));
            this.panelNavigation.Font = ((System.Drawing.Font)(resources.GetObject("panelNavigation.Font")));
            this.panelNavigation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelNavigation.ImeMode")));
            this.panelNavigation.Location = ((System.Drawing.Point)(resources.GetObject("panelNavigation.Location")));
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelNavigation.RightToLeft")));
            this.panelNavigation.Size = ((System.Drawing.Size)(resources.GetObject("panelNavigation.Size")));
            this.panelNavigation.TabIndex = ((int)(resources.GetObject("panelNavigation.TabIndex")));
            this.panelNavigation.Text = resources.GetString("panelNavigation.Text");
            this.toolTip1.SetToolTip(this.panelNavigation, resources.GetString("panelNavigation.ToolTip"));
            this.panelNavigation.Visible = ((bool)(resources.GetObject("panelNavigation.Visible")));
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
            this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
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
            this.toolTip1.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonFinish
            // 
            this.buttonFinish.AccessibleDescription = resources.GetString("buttonFinish.AccessibleDescription");
            this.buttonFinish.AccessibleName = resources.GetString("buttonFinish.AccessibleName");
            this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonFinish.Anchor")));
            this.buttonFinish.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonFinish.BackgroundImage")));
            this.buttonFinish.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonFinish.Dock")));
            this.buttonFinish.Enabled = ((bool)(resources.GetObject("buttonFinish.Enabled")));
            this.buttonFinish.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonFinish.FlatStyle")));
            this.buttonFinish.Font = ((System.Drawing.Font)(resources.GetObject("buttonFinish.Font")));
            this.buttonFinish.Image = ((System.Drawing.Image)(resources.GetObject("buttonFinish.Image")));
            this.buttonFinish.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonFinish.ImageAlign")));
            this.buttonFinish.ImageIndex = ((int)(resources.GetObject("buttonFinish.ImageIndex")));
            this.buttonFinish.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonFinish.ImeMode")));
            this.buttonFinish.Location = ((System.Drawing.Point)(resources.GetObject("buttonFinish.Location")));
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonFinish.RightToLeft")));
            this.buttonFinish.Size = ((System.Drawing.Size)(resources.GetObject("buttonFinish.Size")));
            this.buttonFinish.TabIndex = ((int)(resources.GetObject("buttonFinish.TabIndex")));
            this.buttonFinish.Text = resources.GetString("buttonFinish.Text");
            this.buttonFinish.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonFinish.TextAlign")));
            this.toolTip1.SetToolTip(this.buttonFinish, resources.GetString("buttonFinish.ToolTip"));
            this.buttonFinish.Visible = ((bool)(resources.GetObject("buttonFinish.Visible")));
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.AccessibleDescription = resources.GetString("buttonNext.AccessibleDescription");
            this.buttonNext.AccessibleName = resources.GetString("buttonNext.AccessibleName");
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonNext.Anchor")));
            this.buttonNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonNext.BackgroundImage")));
            this.buttonNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonNext.Dock")));
            this.buttonNext.Enabled = ((bool)(resources.GetObject("buttonNext.Enabled")));
            this.buttonNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonNext.FlatStyle")));
            this.buttonNext.Font = ((System.Drawing.Font)(resources.GetObject("buttonNext.Font")));
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.ImageAlign")));
            this.buttonNext.ImageIndex = ((int)(resources.GetObject("buttonNext.ImageIndex")));
            this.buttonNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonNext.ImeMode")));
            this.buttonNext.Location = ((System.Drawing.Point)(resources.GetObject("buttonNext.Location")));
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonNext.RightToLeft")));
            this.buttonNext.Size = ((System.Drawing.Size)(resources.GetObject("buttonNext.Size")));
            this.buttonNext.TabIndex = ((int)(resources.GetObject("buttonNext.TabIndex")));
            this.buttonNext.Text = resources.GetString("buttonNext.Text");
            this.buttonNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.TextAlign")));
            this.toolTip1.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
            this.buttonNext.Visible = ((bool)(resources.GetObject("buttonNext.Visible")));
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.AccessibleDescription = resources.GetString("buttonBack.AccessibleDescription");
            this.buttonBack.AccessibleName = resources.GetString("buttonBack.AccessibleName");
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBack.Anchor")));
            this.buttonBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBack.BackgroundImage")));
            this.buttonBack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonBack.Dock")));
            this.buttonBack.Enabled = ((bool)(resources.GetObject("buttonBack.Enabled")));
            this.buttonBack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBack.FlatStyle")));
            this.buttonBack.Font = ((System.Drawing.Font)(resources.GetObject("buttonBack.Font")));
            this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
            this.buttonBack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBack.ImageAlign")));
            this.buttonBack.ImageIndex = ((int)(resources.GetObject("buttonBack.ImageIndex")));
            this.buttonBack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonBack.ImeMode")));
            this.buttonBack.Location = ((System.Drawing.Point)(resources.GetObject("buttonBack.Location")));
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBack.RightToLeft")));
            this.buttonBack.Size = ((System.Drawing.Size)(resources.GetObject("buttonBack.Size")));
            this.buttonBack.TabIndex = ((int)(resources.GetObject("buttonBack.TabIndex")));
            this.buttonBack.Text = resources.GetString("buttonBack.Text");
            this.buttonBack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBack.TextAlign")));
            this.toolTip1.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip"));
            this.buttonBack.Visible = ((bool)(resources.GetObject("buttonBack.Visible")));
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // panelMain
            // 
            this.panelMain.AccessibleDescription = resources.GetString("panelMain.AccessibleDescription");
            this.panelMain.AccessibleName = resources.GetString("panelMain.AccessibleName");
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelMain.Anchor")));
            this.panelMain.AutoScroll = ((bool)(resources.GetObject("panelMain.AutoScroll")));
            this.panelMain.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelMain.AutoScrollMargin")));
            this.panelMain.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelMain.AutoScrollMinSize")));
            this.panelMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelMain.BackgroundImage")));
            this.panelMain.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.pictureBoxControlName});
            this.panelMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelMain.Dock")));
            this.panelMain.Enabled = ((bool)(resources.GetObject("panelMain.Enabled")));
            this.panelMain.Font = ((System.Drawing.Font)(resources.GetObject("panelMain.Font")));
            this.panelMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelMain.ImeMode")));
            this.panelMain.Location = ((System.Drawing.Point)(resources.GetObject("panelMain.Location")));
            this.panelMain.Name = "panelMain";
            this.panelMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelMain.RightToLeft")));
            this.panelMain.Size = ((System.Drawing.Size)(resources.GetObject("panelMain.Size")));
            this.panelMain.TabIndex = ((int)(resources.GetObject("panelMain.TabIndex")));
            this.panelMain.Text = resources.GetString("panelMain.Text");
            this.toolTip1.SetToolTip(this.panelMain, resources.GetString("panelMain.ToolTip"));
            this.panelMain.Visible = ((bool)(resources.GetObject("panelMain.Visible")));
            // 
            // pictureBoxControlName
            // 
            this.pictureBoxControlName.AccessibleDescription = resources.GetString("pictureBoxControlName.AccessibleDescription");
            this.pictureBoxControlName.AccessibleName = resources.GetString("pictureBoxControlName.AccessibleName");
            this.pictureBoxControlName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxControlName.Anchor")));
            this.pictureBoxControlName.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxControlName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxControlName.BackgroundImage")));
            this.pictureBoxControlName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxControlName.Dock")));
            this.pictureBoxControlName.Enabled = ((bool)(resources.GetObject("pictureBoxControlName.Enabled")));
            this.pictureBoxControlName.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxControlName.Font")));
            this.pictureBoxControlName.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxControlName.Image")));
            this.pictureBoxControlName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxControlName.ImeMode")));
            this.pictureBoxControlName.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxControlName.Location")));
            this.pictureBoxControlName.Name = "pictureBoxControlName";
            this.pictureBoxControlName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxControlName.RightToLeft")));
            this.pictureBoxControlName.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxControlName.Size")));
            this.pictureBoxControlName.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxControlName.SizeMode")));
            this.pictureBoxControlName.TabIndex = ((int)(resources.GetObject("pictureBoxControlName.TabIndex")));
            this.pictureBoxControlName.TabStop = false;
            this.pictureBoxControlName.Text = resources.GetString("pictureBoxControlName.Text");
            this.toolTip1.SetToolTip(this.pictureBoxControlName, resources.GetString("pictureBoxControlName.ToolTip"));
            this.pictureBoxControlName.Visible = ((bool)(resources.GetObject("pictureBoxControlName.Visible")));
            // 
            // panelInner
            // 
            this.panelInner.AccessibleDescription = resources.GetString("panelInner.AccessibleDescription");
            this.panelInner.AccessibleName = resources.GetString("panelInner.AccessibleName");
            this.panelInner.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelInner.Anchor")));
            this.panelInner.AutoScroll = ((bool)(resources.GetObject("panelInner.AutoScroll")));
            this.panelInner.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelInner.AutoScrollMargin")));
            this.panelInner.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelInner.AutoScrollMinSize")));
            this.panelInner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelInner.BackgroundImage")));
            this.panelInner.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.tabControl1,
                                                                                     this.labelTitle});
            this.panelInner.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelInner.Dock")));
            this.panelInner.Enabled = ((bool)(resources.GetObject("panelInner.Enabled")));
            this.panelInner.Font = ((System.Drawing.Font)(resources.GetObject("panelInner.Font")));
            this.panelInner.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelInner.ImeMode")));
            this.panelInner.Location = ((System.Drawing.Point)(resources.GetObject("panelInner.Location")));
            this.panelInner.Name = "panelInner";
            this.panelInner.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelInner.RightToLeft")));
            this.panelInner.Size = ((System.Drawing.Size)(resources.GetObject("panelInner.Size")));
            this.panelInner.TabIndex = ((int)(resources.GetObject("panelInner.TabIndex")));
            this.panelInner.Text = resources.GetString("panelInner.Text");
            this.toolTip1.SetToolTip(this.panelInner, resources.GetString("panelInner.ToolTip"));
            this.panelInner.Visible = ((bool)(resources.GetObject("panelInner.Visible")));
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = resources.GetString("tabControl1.AccessibleDescription");
            this.tabControl1.AccessibleName = resources.GetString("tabControl1.AccessibleName");
            this.tabControl1.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControl1.Alignment")));
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl1.Anchor")));
            this.tabControl1.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControl1.Appearance")));
            this.tabControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl1.BackgroundImage")));
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.tabPageCategories,
                                                                                      this.tabPageSource,
                                                                                      this.tabPageStart,
                                                                                      this.tabPageFinal,
                                                                                      this.tabPageDestination});
            this.tabControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl1.Dock")));
            this.tabControl1.Enabled = ((bool)(resources.GetObject("tabControl1.Enabled")));
            this.tabControl1.Font = ((System.Drawing.Font)(resources.GetObject("tabControl1.Font")));
            this.tabControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl1.ImeMode")));
            this.tabControl1.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControl1.ItemSize")));
            this.tabControl1.Location = ((System.Drawing.Point)(resources.GetObject("tabControl1.Location")));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = ((System.Drawing.Point)(resources.GetObject("tabControl1.Padding")));
            this.tabControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl1.RightToLeft")));
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = ((bool)(resources.GetObject("tabControl1.ShowToolTips")));
            this.tabControl1.Size = ((System.Drawing.Size)(resources.GetObject("tabControl1.Size")));
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = ((int)(resources.GetObject("tabControl1.TabIndex")));
            this.tabControl1.Text = resources.GetString("tabControl1.Text");
            this.toolTip1.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.tabControl1.Visible = ((bool)(resources.GetObject("tabControl1.Visible")));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.SelectTabChanged);
            // 
            // tabPageCategories
            // 
            this.tabPageCategories.AccessibleDescription = resources.GetString("tabPageCategories.AccessibleDescription");
            this.tabPageCategories.AccessibleName = resources.GetString("tabPageCategories.AccessibleName");
            this.tabPageCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageCategories.Anchor")));
            this.tabPageCategories.AutoScroll = ((bool)(resources.GetObject("tabPageCategories.AutoScroll")));
            this.tabPageCategories.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageCategories.AutoScrollMargin")));
            this.tabPageCategories.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageCategories.AutoScrollMinSize")));
            this.tabPageCategories.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageCategories.BackgroundImage")));
            this.tabPageCategories.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this.buttonUncheckAll,
                                                                                            this.buttonCheckAll,
                                                                                            this.labelCategories,
                                                                                            this.checkBoxCategories,
                                                                                            this.checkListCategories});
            this.tabPageCategories.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageCategories.Dock")));
            this.tabPageCategories.Enabled = ((bool)(resources.GetObject("tabPageCategories.Enabled")));
            this.tabPageCategories.Font = ((System.Drawing.Font)(resources.GetObject("tabPageCategories.Font")));
            this.tabPageCategories.ImageIndex = ((int)(resources.GetObject("tabPageCategories.ImageIndex")));
            this.tabPageCategories.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageCategories.ImeMode")));
            this.tabPageCategories.Location = ((System.Drawing.Point)(resources.GetObject("tabPageCategories.Location")));
            this.tabPageCategories.Name = "tabPageCategories";
            this.tabPageCategories.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageCategories.RightToLeft")));
            this.tabPageCategories.Size = ((System.Drawing.Size)(resources.GetObject("tabPageCategories.Size")));
            this.tabPageCategories.TabIndex = ((int)(resources.GetObject("tabPageCategories.TabIndex")));
            this.tabPageCategories.Text = resources.GetString("tabPageCategories.Text");
            this.toolTip1.SetToolTip(this.tabPageCategories, resources.GetString("tabPageCategories.ToolTip"));
            this.tabPageCategories.ToolTipText = resources.GetString("tabPageCategories.ToolTipText");
            this.tabPageCategories.Visible = ((bool)(resources.GetObject("tabPageCategories.Visible")));
            // 
            // buttonUncheckAll
            // 
            this.buttonUncheckAll.AccessibleDescription = resources.GetString("buttonUncheckAll.AccessibleDescription");
            this.buttonUncheckAll.AccessibleName = resources.GetString("buttonUncheckAll.AccessibleName");
            this.buttonUncheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonUncheckAll.Anchor")));
            this.buttonUncheckAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUncheckAll.BackgroundImage")));
            this.buttonUncheckAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonUncheckAll.Dock")));
            this.buttonUncheckAll.Enabled = ((bool)(resources.GetObject("buttonUncheckAll.Enabled")));
            this.buttonUncheckAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonUncheckAll.FlatStyle")));
            this.buttonUncheckAll.Font = ((System.Drawing.Font)(resources.GetObject("buttonUncheckAll.Font")));
            this.buttonUncheckAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonUncheckAll.Image")));
            this.buttonUncheckAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonUncheckAll.ImageAlign")));
            this.buttonUncheckAll.ImageIndex = ((int)(resources.GetObject("buttonUncheckAll.ImageIndex")));
            this.buttonUncheckAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonUncheckAll.ImeMode")));
            this.buttonUncheckAll.Location = ((System.Drawing.Point)(resources.GetObject("buttonUncheckAll.Location")));
            this.buttonUncheckAll.Name = "buttonUncheckAll";
            this.buttonUncheckAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonUncheckAll.RightToLeft")));
            this.buttonUncheckAll.Size = ((System.Drawing.Size)(resources.GetObject("buttonUncheckAll.Size")));
            this.buttonUncheckAll.TabIndex = ((int)(resources.GetObject("buttonUncheckAll.TabIndex")));
            this.buttonUncheckAll.Text = resources.GetString("buttonUncheckAll.Text");
            this.buttonUncheckAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonUncheckAll.TextAlign")));
            this.toolTip1.SetToolTip(this.buttonUncheckAll, resources.GetString("buttonUncheckAll.ToolTip"));
            this.buttonUncheckAll.Visible = ((bool)(resources.GetObject("buttonUncheckAll.Visible")));
            this.buttonUncheckAll.Click += new System.EventHandler(this.buttonUncheckAll_Click);
            // 
            // buttonCheckAll
            // 
            this.buttonCheckAll.AccessibleDescription = resources.GetString("buttonCheckAll.AccessibleDescription");
            this.buttonCheckAll.AccessibleName = resources.GetString("buttonCheckAll.AccessibleName");
            this.buttonCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCheckAll.Anchor")));
            this.buttonCheckAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCheckAll.BackgroundImage")));
            this.buttonCheckAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCheckAll.Dock")));
            this.buttonCheckAll.Enabled = ((bool)(resources.GetObject("buttonCheckAll.Enabled")));
            this.buttonCheckAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCheckAll.FlatStyle")));
            this.buttonCheckAll.Font = ((System.Drawing.Font)(resources.GetObject("buttonCheckAll.Font")));
            this.buttonCheckAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonCheckAll.Image")));
            this.buttonCheckAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCheckAll.ImageAlign")));
            this.buttonCheckAll.ImageIndex = ((int)(resources.GetObject("buttonCheckAll.ImageIndex")));
            this.buttonCheckAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCheckAll.ImeMode")));
            this.buttonCheckAll.Location = ((System.Drawing.Point)(resources.GetObject("buttonCheckAll.Location")));
            this.buttonCheckAll.Name = "buttonCheckAll";
            this.buttonCheckAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCheckAll.RightToLeft")));
            this.buttonCheckAll.Size = ((System.Drawing.Size)(resources.GetObject("buttonCheckAll.Size")));
            this.buttonCheckAll.TabIndex = ((int)(resources.GetObject("buttonCheckAll.TabIndex")));
            this.buttonCheckAll.Text = resources.GetString("buttonCheckAll.Text");
            this.buttonCheckAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCheckAll.TextAlign")));
            this.toolTip1.SetToolTip(this.buttonCheckAll, resources.GetString("buttonCheckAll.ToolTip"));
            this.buttonCheckAll.Visible = ((bool)(resources.GetObject("buttonCheckAll.Visible")));
            this.buttonCheckAll.Click += new System.EventHandler(this.buttonCheckAll_Click);
            // 
            // labelCategories
            // 
            this.labelCategories.AccessibleDescription = resources.GetString("labelCategories.AccessibleDescription");
            this.labelCategories.AccessibleName = resources.GetString("labelCategories.AccessibleName");
            this.labelCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCategories.Anchor")));
            this.labelCategories.AutoSize = ((bool)(resources.GetObject("labelCategories.AutoSize")));
            this.labelCategories.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCategories.Dock")));
            this.labelCategories.Enabled = ((bool)(resources.GetObject("labelCategories.Enabled")));
            this.labelCategories.Font = ((System.Drawing.Font)(resources.GetObject("labelCategories.Font")));
            this.labelCategories.Image = ((System.Drawing.Image)(resources.GetObject("labelCategories.Image")));
            this.labelCategories.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCategories.ImageAlign")));
            this.labelCategories.ImageIndex = ((int)(resources.GetObject("labelCategories.ImageIndex")));
            this.labelCategories.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCategories.ImeMode")));
            this.labelCategories.Location = ((System.Drawing.Point)(resources.GetObject("labelCategories.Location")));
            this.labelCategories.Name = "labelCategories";
            this.labelCategories.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCategories.RightToLeft")));
            this.labelCategories.Size = ((System.Drawing.Size)(resources.GetObject("labelCategories.Size")));
            this.labelCategories.TabIndex = ((int)(resources.GetObject("labelCategories.TabIndex")));
            this.labelCategories.Text = resources.GetString("labelCategories.Text");
            this.labelCategories.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCategories.TextAlign")));
            this.toolTip1.SetToolTip(this.labelCategories, resources.GetString("labelCategories.ToolTip"));
            this.labelCategories.Visible = ((bool)(resources.GetObject("labelCategories.Visible")));
            // 
            // checkBoxCategories
            // 
            this.checkBoxCategories.AccessibleDescription = resources.GetString("checkBoxCategories.AccessibleDescription");
            this.checkBoxCategories.AccessibleName = resources.GetString("checkBoxCategories.AccessibleName");
            this.checkBoxCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxCategories.Anchor")));
            this.checkBoxCategories.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxCategories.Appearance")));
            this.checkBoxCategories.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxCategories.BackgroundImage")));
            this.checkBoxCategories.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxCategories.CheckAlign")));
            this.checkBoxCategories.Checked = true;
            this.checkBoxCategories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCategories.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxCategories.Dock")));
            this.checkBoxCategories.Enabled = ((bool)(resources.GetObject("checkBoxCategories.Enabled")));
            this.checkBoxCategories.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxCategories.FlatStyle")));
            this.checkBoxCategories.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxCategories.Font")));
            this.checkBoxCategories.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxCategories.Image")));
            this.checkBoxCategories.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxCategories.ImageAlign")));
            this.checkBoxCategories.ImageIndex = ((int)(resources.GetObject("checkBoxCategories.ImageIndex")));
            this.checkBoxCategories.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxCategories.ImeMode")));
            this.checkBoxCategories.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxCategories.Location")));
            this.checkBoxCategories.Name = "checkBoxCategories";
            this.checkBoxCategories.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxCategories.RightToLeft")));
            this.checkBoxCategories.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxCategories.Size")));
            this.checkBoxCategories.TabIndex = ((int)(resources.GetObject("checkBoxCategories.TabIndex")));
            this.checkBoxCategories.Text = resources.GetString("checkBoxCategories.Text");
            this.checkBoxCategories.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxCategories.TextAlign")));
            this.toolTip1.SetToolTip(this.checkBoxCategories, resources.GetString("checkBoxCategories.ToolTip"));
            this.checkBoxCategories.Visible = ((bool)(resources.GetObject("checkBoxCategories.Visible")));
            this.checkBoxCategories.CheckedChanged += new System.EventHandler(this.checkBoxCategories_CheckedChanged);
            // 
            // checkListCategories
            // 
            this.checkListCategories.AccessibleDescription = resources.GetString("checkListCategories.AccessibleDescription");
            this.checkListCategories.AccessibleName = resources.GetString("checkListCategories.AccessibleName");
            this.checkListCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkListCategories.Anchor")));
            this.checkListCategories.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkListCategories.BackgroundImage")));
            this.checkListCategories.CheckOnClick = true;
            this.checkListCategories.ColumnWidth = ((int)(resources.GetObject("checkListCategories.ColumnWidth")));
            this.checkListCategories.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkListCategories.Dock")));
            this.checkListCategories.Enabled = ((bool)(resources.GetObject("checkListCategories.Enabled")));
            this.checkListCategories.Font = ((System.Drawing.Font)(resources.GetObject("checkListCategories.Font")));
            this.checkListCategories.HorizontalExtent = ((int)(resources.GetObject("checkListCategories.HorizontalExtent")));
            this.checkListCategories.HorizontalScrollbar = ((bool)(resources.GetObject("checkListCategories.HorizontalScrollbar")));
            this.checkListCategories.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkListCategories.ImeMode")));
            this.checkListCategories.IntegralHeight = ((bool)(resources.GetObject("checkListCategories.IntegralHeight")));
            this.checkListCategories.Location = ((System.Drawing.Point)(resources.GetObject("checkListCategories.Location")));
            this.checkListCategories.Name = "checkListCategories";
            this.checkListCategories.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkListCategories.RightToLeft")));
            this.checkListCategories.ScrollAlwaysVisible = ((bool)(resources.GetObject("checkListCategories.ScrollAlwaysVisible")));
            this.checkListCategories.Size = ((System.Drawing.Size)(resources.GetObject("checkListCategories.Size")));
            this.checkListCategories.TabIndex = ((int)(resources.GetObject("checkListCategories.TabIndex")));
            this.toolTip1.SetToolTip(this.checkListCategories, resources.GetString("checkListCategories.ToolTip"));
            this.checkListCategories.Visible = ((bool)(resources.GetObject("checkListCategories.Visible")));
            this.checkListCategories.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkListCategories_ItemCheck);
            // 
            // tabPageSource
            // 
            this.tabPageSource.AccessibleDescription = resources.GetString("tabPageSource.AccessibleDescription");
            this.tabPageSource.AccessibleName = resources.GetString("tabPageSource.AccessibleName");
            this.tabPageSource.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageSource.Anchor")));
            this.tabPageSource.AutoScroll = ((bool)(resources.GetObject("tabPageSource.AutoScroll")));
            this.tabPageSource.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageSource.AutoScrollMargin")));
            this.tabPageSource.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageSource.AutoScrollMinSize")));
            this.tabPageSource.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageSource.BackgroundImage")));
            this.tabPageSource.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.radioButtonSourceFile,
                                                                                        this.radioButtonSourceLayoutsCollection,
                                                                                        this.radioButtonSourceDisplayLayout,
                                                                                        this.labelPageSourceLayoutDesc,
                                                                                        this.panelSourceFile,
                                                                                        this.comboBoxSourceCollection});
            this.tabPageSource.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageSource.Dock")));
            this.tabPageSource.Enabled = ((bool)(resources.GetObject("tabPageSource.Enabled")));
            this.tabPageSource.Font = ((System.Drawing.Font)(resources.GetObject("tabPageSource.Font")));
            this.tabPageSource.ImageIndex = ((int)(resources.GetObject("tabPageSource.ImageIndex")));
            this.tabPageSource.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageSource.ImeMode")));
            this.tabPageSource.Location = ((System.Drawing.Point)(resources.GetObject("tabPageSource.Location")));
            this.tabPageSource.Name = "tabPageSource";
            this.tabPageSource.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageSource.RightToLeft")));
            this.tabPageSource.Size = ((System.Drawing.Size)(resources.GetObject("tabPageSource.Size")));
            this.tabPageSource.TabIndex = ((int)(resources.GetObject("tabPageSource.TabIndex")));
            this.tabPageSource.Text = resources.GetString("tabPageSource.Text");
            this.toolTip1.SetToolTip(this.tabPageSource, resources.GetString("tabPageSource.ToolTip"));
            this.tabPageSource.ToolTipText = resources.GetString("tabPageSource.ToolTipText");
            this.tabPageSource.Visible = ((bool)(resources.GetObject("tabPageSource.Visible")));
            // 
            // radioButtonSourceFile
            // 
            this.radioButtonSourceFile.AccessibleDescription = resources.GetString("radioButtonSourceFile.AccessibleDescription");
            this.radioButtonSourceFile.AccessibleName = resources.GetString("radioButtonSourceFile.AccessibleName");
            this.radioButtonSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSourceFile.Anchor")));
            this.radioButtonSourceFile.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSourceFile.Appearance")));
            this.radioButtonSourceFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSourceFile.BackgroundImage")));
            this.radioButtonSourceFile.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceFile.CheckAlign")));
            this.radioButtonSourceFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSourceFile.Dock")));
            this.radioButtonSourceFile.Enabled = ((bool)(resources.GetObject("radioButtonSourceFile.Enabled")));
            this.radioButtonSourceFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSourceFile.FlatStyle")));
            this.radioButtonSourceFile.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSourceFile.Font")));
            this.radioButtonSourceFile.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSourceFile.Image")));
            this.radioButtonSourceFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceFile.ImageAlign")));
            this.radioButtonSourceFile.ImageIndex = ((int)(resources.GetObject("radioButtonSourceFile.ImageIndex")));
            this.radioButtonSourceFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSourceFile.ImeMode")));
            this.radioButtonSourceFile.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSourceFile.Location")));
            this.radioButtonSourceFile.Name = "radioButtonSourceFile";
            this.radioButtonSourceFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSourceFile.RightToLeft")));
            this.radioButtonSourceFile.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSourceFile.Size")));
            this.radioButtonSourceFile.TabIndex = ((int)(resources.GetObject("radioButtonSourceFile.TabIndex")));
            this.radioButtonSourceFile.Text = resources.GetString("radioButtonSourceFile.Text");
            this.radioButtonSourceFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceFile.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonSourceFile, resources.GetString("radioButtonSourceFile.ToolTip"));
            this.radioButtonSourceFile.Visible = ((bool)(resources.GetObject("radioButtonSourceFile.Visible")));
            this.radioButtonSourceFile.CheckedChanged += new System.EventHandler(this.radioButtonSourceChanged);
            // 
            // radioButtonSourceLayoutsCollection
            // 
            this.radioButtonSourceLayoutsCollection.AccessibleDescription = resources.GetString("radioButtonSourceLayoutsCollection.AccessibleDescription");
            this.radioButtonSourceLayoutsCollection.AccessibleName = resources.GetString("radioButtonSourceLayoutsCollection.AccessibleName");
            this.radioButtonSourceLayoutsCollection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSourceLayoutsCollection.Anchor")));
            this.radioButtonSourceLayoutsCollection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSourceLayoutsCollection.Appearance")));
            this.radioButtonSourceLayoutsCollection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSourceLayoutsCollection.BackgroundImage")));
            this.radioButtonSourceLayoutsCollection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceLayoutsCollection.CheckAlign")));
            this.radioButtonSourceLayoutsCollection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSourceLayoutsCollection.Dock")));
            this.radioButtonSourceLayoutsCollection.Enabled = ((bool)(resources.GetObject("radioButtonSourceLayoutsCollection.Enabled")));
            this.radioButtonSourceLayoutsCollection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSourceLayoutsCollection.FlatStyle")));
            this.radioButtonSourceLayoutsCollection.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSourceLayoutsCollection.Font")));
            this.radioButtonSourceLayoutsCollection.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSourceLayoutsCollection.Image")));
            this.radioButtonSourceLayoutsCollection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceLayoutsCollection.ImageAlign")));
            this.radioButtonSourceLayoutsCollection.ImageIndex = ((int)(resources.GetObject("radioButtonSourceLayoutsCollection.ImageIndex")));
            this.radioButtonSourceLayoutsCollection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSourceLayoutsCollection.ImeMode")));
            this.radioButtonSourceLayoutsCollection.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSourceLayoutsCollection.Location")));
            this.radioButtonSourceLayoutsCollection.Name = "radioButtonSourceLayoutsCollection";
            this.radioButtonSourceLayoutsCollection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSourceLayoutsCollection.RightToLeft")));
            this.radioButtonSourceLayoutsCollection.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSourceLayoutsCollection.Size")));
            this.radioButtonSourceLayoutsCollection.TabIndex = ((int)(resources.GetObject("radioButtonSourceLayoutsCollection.TabIndex")));
            this.radioButtonSourceLayoutsCollection.Text = resources.GetString("radioButtonSourceLayoutsCollection.Text");
            this.radioButtonSourceLayoutsCollection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceLayoutsCollection.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonSourceLayoutsCollection, resources.GetString("radioButtonSourceLayoutsCollection.ToolTip"));
            this.radioButtonSourceLayoutsCollection.Visible = ((bool)(resources.GetObject("radioButtonSourceLayoutsCollection.Visible")));
            this.radioButtonSourceLayoutsCollection.CheckedChanged += new System.EventHandler(this.radioButtonSourceChanged);
            // 
            // radioButtonSourceDisplayLayout
            // 
            this.radioButtonSourceDisplayLayout.AccessibleDescription = resources.GetString("radioButtonSourceDisplayLayout.AccessibleDescription");
            this.radioButtonSourceDisplayLayout.AccessibleName = resources.GetString("radioButtonSourceDisplayLayout.AccessibleName");
            this.radioButtonSourceDisplayLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSourceDisplayLayout.Anchor")));
            this.radioButtonSourceDisplayLayout.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSourceDisplayLayout.Appearance")));
            this.radioButtonSourceDisplayLayout.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSourceDisplayLayout.BackgroundImage")));
            this.radioButtonSourceDisplayLayout.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceDisplayLayout.CheckAlign")));
            this.radioButtonSourceDisplayLayout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSourceDisplayLayout.Dock")));
            this.radioButtonSourceDisplayLayout.Enabled = ((bool)(resources.GetObject("radioButtonSourceDisplayLayout.Enabled")));
            this.radioButtonSourceDisplayLayout.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSourceDisplayLayout.FlatStyle")));
            this.radioButtonSourceDisplayLayout.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSourceDisplayLayout.Font")));
            this.radioButtonSourceDisplayLayout.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSourceDisplayLayout.Image")));
            this.radioButtonSourceDisplayLayout.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceDisplayLayout.ImageAlign")));
            this.radioButtonSourceDisplayLayout.ImageIndex = ((int)(resources.GetObject("radioButtonSourceDisplayLayout.ImageIndex")));
            this.radioButtonSourceDisplayLayout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSourceDisplayLayout.ImeMode")));
            this.radioButtonSourceDisplayLayout.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSourceDisplayLayout.Location")));
            this.radioButtonSourceDisplayLayout.Name = "radioButtonSourceDisplayLayout";
            this.radioButtonSourceDisplayLayout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSourceDisplayLayout.RightToLeft")));
            this.radioButtonSourceDisplayLayout.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSourceDisplayLayout.Size")));
            this.radioButtonSourceDisplayLayout.TabIndex = ((int)(resources.GetObject("radioButtonSourceDisplayLayout.TabIndex")));
            this.radioButtonSourceDisplayLayout.Text = resources.GetString("radioButtonSourceDisplayLayout.Text");
            this.radioButtonSourceDisplayLayout.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSourceDisplayLayout.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonSourceDisplayLayout, resources.GetString("radioButtonSourceDisplayLayout.ToolTip"));
            this.radioButtonSourceDisplayLayout.Visible = ((bool)(resources.GetObject("radioButtonSourceDisplayLayout.Visible")));
            this.radioButtonSourceDisplayLayout.EnabledChanged += new System.EventHandler(this.radioButtonSourceDisplayLayout_EnabledChanged);
            this.radioButtonSourceDisplayLayout.CheckedChanged += new System.EventHandler(this.radioButtonSourceChanged);
            // 
            // labelPageSourceLayoutDesc
            // 
            this.labelPageSourceLayoutDesc.AccessibleDescription = resources.GetString("labelPageSourceLayoutDesc.AccessibleDescription");
            this.labelPageSourceLayoutDesc.AccessibleName = resources.GetString("labelPageSourceLayoutDesc.AccessibleName");
            this.labelPageSourceLayoutDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPageSourceLayoutDesc.Anchor")));
            this.labelPageSourceLayoutDesc.AutoSize = ((bool)(resources.GetObject("labelPageSourceLayoutDesc.AutoSize")));
            this.labelPageSourceLayoutDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPageSourceLayoutDesc.Dock")));
            this.labelPageSourceLayoutDesc.Enabled = ((bool)(resources.GetObject("labelPageSourceLayoutDesc.Enabled")));
            this.labelPageSourceLayoutDesc.Font = ((System.Drawing.Font)(resources.GetObject("labelPageSourceLayoutDesc.Font")));
            this.labelPageSourceLayoutDesc.Image = ((System.Drawing.Image)(resources.GetObject("labelPageSourceLayoutDesc.Image")));
            this.labelPageSourceLayoutDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageSourceLayoutDesc.ImageAlign")));
            this.labelPageSourceLayoutDesc.ImageIndex = ((int)(resources.GetObject("labelPageSourceLayoutDesc.ImageIndex")));
            this.labelPageSourceLayoutDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPageSourceLayoutDesc.ImeMode")));
            this.labelPageSourceLayoutDesc.Location = ((System.Drawing.Point)(resources.GetObject("labelPageSourceLayoutDesc.Location")));
            this.labelPageSourceLayoutDesc.Name = "labelPageSourceLayoutDesc";
            this.labelPageSourceLayoutDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPageSourceLayoutDesc.RightToLeft")));
            this.labelPageSourceLayoutDesc.Size = ((System.Drawing.Size)(resources.GetObject("labelPageSourceLayoutDesc.Size")));
            this.labelPageSourceLayoutDesc.TabIndex = ((int)(resources.GetObject("labelPageSourceLayoutDesc.TabIndex")));
            this.labelPageSourceLayoutDesc.Text = resources.GetString("labelPageSourceLayoutDesc.Text");
            this.labelPageSourceLayoutDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageSourceLayoutDesc.TextAlign")));
            this.toolTip1.SetToolTip(this.labelPageSourceLayoutDesc, resources.GetString("labelPageSourceLayoutDesc.ToolTip"));
            this.labelPageSourceLayoutDesc.Visible = ((bool)(resources.GetObject("labelPageSourceLayoutDesc.Visible")));
            // 
            // panelSourceFile
            // 
            this.panelSourceFile.AccessibleDescription = resources.GetString("panelSourceFile.AccessibleDescription");
            this.panelSourceFile.AccessibleName = resources.GetString("panelSourceFile.AccessibleName");
            this.panelSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelSourceFile.Anchor")));
            this.panelSourceFile.AutoScroll = ((bool)(resources.GetObject("panelSourceFile.AutoScroll")));
            this.panelSourceFile.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelSourceFile.AutoScrollMargin")));
            this.panelSourceFile.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelSourceFile.AutoScrollMinSize")));
            this.panelSourceFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSourceFile.BackgroundImage")));
            this.panelSourceFile.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.textBoxSrcFileName,
                                                                                          this.buttonSourceFile});
            this.panelSourceFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelSourceFile.Dock")));
            this.panelSourceFile.Enabled = ((bool)(resources.GetObject("panelSourceFile.Enabled")));
            this.panelSourceFile.Font = ((System.Drawing.Font)(resources.GetObject("panelSourceFile.Font")));
            this.panelSourceFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelSourceFile.ImeMode")));
            this.panelSourceFile.Location = ((System.Drawing.Point)(resources.GetObject("panelSourceFile.Location")));
            this.panelSourceFile.Name = "panelSourceFile";
            this.panelSourceFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelSourceFile.RightToLeft")));
            this.panelSourceFile.Size = ((System.Drawing.Size)(resources.GetObject("panelSourceFile.Size")));
            this.panelSourceFile.TabIndex = ((int)(resources.GetObject("panelSourceFile.TabIndex")));
            this.panelSourceFile.Text = resources.GetString("panelSourceFile.Text");
            this.toolTip1.SetToolTip(this.panelSourceFile, resources.GetString("panelSourceFile.ToolTip"));
            this.panelSourceFile.Visible = ((bool)(resources.GetObject("panelSourceFile.Visible")));
            // 
            // textBoxSrcFileName
            // 
            this.textBoxSrcFileName.AccessibleDescription = resources.GetString("textBoxSrcFileName.AccessibleDescription");
            this.textBoxSrcFileName.AccessibleName = resources.GetString("textBoxSrcFileName.AccessibleName");
            this.textBoxSrcFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxSrcFileName.Anchor")));
            this.textBoxSrcFileName.AutoSize = ((bool)(resources.GetObject("textBoxSrcFileName.AutoSize")));
            this.textBoxSrcFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxSrcFileName.BackgroundImage")));
            this.textBoxSrcFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxSrcFileName.Dock")));
            this.textBoxSrcFileName.Enabled = ((bool)(resources.GetObject("textBoxSrcFileName.Enabled")));
            this.textBoxSrcFileName.Font = ((System.Drawing.Font)(resources.GetObject("textBoxSrcFileName.Font")));
            this.textBoxSrcFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxSrcFileName.ImeMode")));
            this.textBoxSrcFileName.Location = ((System.Drawing.Point)(resources.GetObject("textBoxSrcFileName.Location")));
            this.textBoxSrcFileName.MaxLength = ((int)(resources.GetObject("textBoxSrcFileName.MaxLength")));
            this.textBoxSrcFileName.Multiline = ((bool)(resources.GetObject("textBoxSrcFileName.Multiline")));
            this.textBoxSrcFileName.Name = "textBoxSrcFileName";
            this.textBoxSrcFileName.PasswordChar = ((char)(resources.GetObject("textBoxSrcFileName.PasswordChar")));
            this.textBoxSrcFileName.ReadOnly = true;
            this.textBoxSrcFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxSrcFileName.RightToLeft")));
            this.textBoxSrcFileName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxSrcFileName.ScrollBars")));
            this.textBoxSrcFileName.Size = ((System.Drawing.Size)(resources.GetObject("textBoxSrcFileName.Size")));
            this.textBoxSrcFileName.TabIndex = ((int)(resources.GetObject("textBoxSrcFileName.TabIndex")));
            this.textBoxSrcFileName.Text = resources.GetString("textBoxSrcFileName.Text");
            this.textBoxSrcFileName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxSrcFileName.TextAlign")));
            this.toolTip1.SetToolTip(this.textBoxSrcFileName, resources.GetString("textBoxSrcFileName.ToolTip"));
            this.textBoxSrcFileName.Visible = ((bool)(resources.GetObject("textBoxSrcFileName.Visible")));
            this.textBoxSrcFileName.WordWrap = ((bool)(resources.GetObject("textBoxSrcFileName.WordWrap")));
            this.textBoxSrcFileName.DoubleClick += new System.EventHandler(this.buttonSourceFile_Click);
            // 
            // buttonSourceFile
            // 
            this.buttonSourceFile.AccessibleDescription = resources.GetString("buttonSourceFile.AccessibleDescription");
            this.buttonSourceFile.AccessibleName = resources.GetString("buttonSourceFile.AccessibleName");
            this.buttonSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSourceFile.Anchor")));
            this.buttonSourceFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSourceFile.BackgroundImage")));
            this.buttonSourceFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSourceFile.Dock")));
            this.buttonSourceFile.Enabled = ((bool)(resources.GetObject("buttonSourceFile.Enabled")));
            this.buttonSourceFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSourceFile.FlatStyle")));
            this.buttonSourceFile.Font = ((System.Drawing.Font)(resources.GetObject("buttonSourceFile.Font")));
            this.buttonSourceFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonSourceFile.Image")));
            this.buttonSourceFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSourceFile.ImageAlign")));
            this.buttonSourceFile.ImageIndex = ((int)(resources.GetObject("buttonSourceFile.ImageIndex")));
            this.buttonSourceFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSourceFile.ImeMode")));
            this.buttonSourceFile.Location = ((System.Drawing.Point)(resources.GetObject("buttonSourceFile.Location")));
            this.buttonSourceFile.Name = "buttonSourceFile";
            this.buttonSourceFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSourceFile.RightToLeft")));
            this.buttonSourceFile.Size = ((System.Drawing.Size)(resources.GetObject("buttonSourceFile.Size")));
            this.buttonSourceFile.TabIndex = ((int)(resources.GetObject("buttonSourceFile.TabIndex")));
            this.buttonSourceFile.Text = resources.GetString("buttonSourceFile.Text");
            this.buttonSourceFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSourceFile.TextAlign")));
            this.toolTip1.SetToolTip(this.buttonSourceFile, resources.GetString("buttonSourceFile.ToolTip"));
            this.buttonSourceFile.Visible = ((bool)(resources.GetObject("buttonSourceFile.Visible")));
            this.buttonSourceFile.Click += new System.EventHandler(this.buttonSourceFile_Click);
            // 
            // comboBoxSourceCollection
            // 
            this.comboBoxSourceCollection.AccessibleDescription = resources.GetString("comboBoxSourceCollection.AccessibleDescription");
            this.comboBoxSourceCollection.AccessibleName = resources.GetString("comboBoxSourceCollection.AccessibleName");
            this.comboBoxSourceCollection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxSourceCollection.Anchor")));
            this.comboBoxSourceCollection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxSourceCollection.BackgroundImage")));
            this.comboBoxSourceCollection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxSourceCollection.Dock")));
            this.comboBoxSourceCollection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSourceCollection.Enabled = ((bool)(resources.GetObject("comboBoxSourceCollection.Enabled")));
            this.comboBoxSourceCollection.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxSourceCollection.Font")));
            this.comboBoxSourceCollection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxSourceCollection.ImeMode")));
            this.comboBoxSourceCollection.IntegralHeight = ((bool)(resources.GetObject("comboBoxSourceCollection.IntegralHeight")));
            this.comboBoxSourceCollection.ItemHeight = ((int)(resources.GetObject("comboBoxSourceCollection.ItemHeight")));
            this.comboBoxSourceCollection.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxSourceCollection.Location")));
            this.comboBoxSourceCollection.MaxDropDownItems = ((int)(resources.GetObject("comboBoxSourceCollection.MaxDropDownItems")));
            this.comboBoxSourceCollection.MaxLength = ((int)(resources.GetObject("comboBoxSourceCollection.MaxLength")));
            this.comboBoxSourceCollection.Name = "comboBoxSourceCollection";
            this.comboBoxSourceCollection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxSourceCollection.RightToLeft")));
            this.comboBoxSourceCollection.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxSourceCollection.Size")));
            this.comboBoxSourceCollection.TabIndex = ((int)(resources.GetObject("comboBoxSourceCollection.TabIndex")));
            this.comboBoxSourceCollection.Text = resources.GetString("comboBoxSourceCollection.Text");
            this.toolTip1.SetToolTip(this.comboBoxSourceCollection, resources.GetString("comboBoxSourceCollection.ToolTip"));
            this.comboBoxSourceCollection.Visible = ((bool)(resources.GetObject("comboBoxSourceCollection.Visible")));
            this.comboBoxSourceCollection.SelectedIndexChanged += new System.EventHandler(this.comboBoxSourceCollection_SelectedIndexChanged);
            // 
            // tabPageStart
            // 
            this.tabPageStart.AccessibleDescription = resources.GetString("tabPageStart.AccessibleDescription");
            this.tabPageStart.AccessibleName = resources.GetString("tabPageStart.AccessibleName");
            this.tabPageStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageStart.Anchor")));
            this.tabPageStart.AutoScroll = ((bool)(resources.GetObject("tabPageStart.AutoScroll")));
            this.tabPageStart.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageStart.AutoScrollMargin")));
            this.tabPageStart.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageStart.AutoScrollMinSize")));
            this.tabPageStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageStart.BackgroundImage")));
            this.tabPageStart.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.textBoxNotes,
                                                                                       this.labelPageGeneralPropertiesDesc,
                                                                                       this.radioButtonLoadSave,
                                                                                       this.radioButtonReset,
                                                                                       this.panelOptionArea});
            this.tabPageStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageStart.Dock")));
            this.tabPageStart.Enabled = ((bool)(resources.GetObject("tabPageStart.Enabled")));
            this.tabPageStart.Font = ((System.Drawing.Font)(resources.GetObject("tabPageStart.Font")));
            this.tabPageStart.ImageIndex = ((int)(resources.GetObject("tabPageStart.ImageIndex")));
            this.tabPageStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageStart.ImeMode")));
            this.tabPageStart.Location = ((System.Drawing.Point)(resources.GetObject("tabPageStart.Location")));
            this.tabPageStart.Name = "tabPageStart";
            this.tabPageStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageStart.RightToLeft")));
            this.tabPageStart.Size = ((System.Drawing.Size)(resources.GetObject("tabPageStart.Size")));
            this.tabPageStart.TabIndex = ((int)(resources.GetObject("tabPageStart.TabIndex")));
            this.tabPageStart.Text = resources.GetString("tabPageStart.Text");
            this.toolTip1.SetToolTip(this.tabPageStart, resources.GetString("tabPageStart.ToolTip"));
            this.tabPageStart.ToolTipText = resources.GetString("tabPageStart.ToolTipText");
            this.tabPageStart.Visible = ((bool)(resources.GetObject("tabPageStart.Visible")));
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.AccessibleDescription = resources.GetString("textBoxNotes.AccessibleDescription");
            this.textBoxNotes.AccessibleName = resources.GetString("textBoxNotes.AccessibleName");
            this.textBoxNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxNotes.Anchor")));
            this.textBoxNotes.AutoSize = ((bool)(resources.GetObject("textBoxNotes.AutoSize")));
            this.textBoxNotes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxNotes.BackgroundImage")));
            this.textBoxNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxNotes.Dock")));
            this.textBoxNotes.Enabled = ((bool)(resources.GetObject("textBoxNotes.Enabled")));
            this.textBoxNotes.Font = ((System.Drawing.Font)(resources.GetObject("textBoxNotes.Font")));
            this.textBoxNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxNotes.ImeMode")));
            this.textBoxNotes.Location = ((System.Drawing.Point)(resources.GetObject("textBoxNotes.Location")));
            this.textBoxNotes.MaxLength = ((int)(resources.GetObject("textBoxNotes.MaxLength")));
            this.textBoxNotes.Multiline = ((bool)(resources.GetObject("textBoxNotes.Multiline")));
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.PasswordChar = ((char)(resources.GetObject("textBoxNotes.PasswordChar")));
            this.textBoxNotes.ReadOnly = true;
            this.textBoxNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxNotes.RightToLeft")));
            this.textBoxNotes.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxNotes.ScrollBars")));
            this.textBoxNotes.Size = ((System.Drawing.Size)(resources.GetObject("textBoxNotes.Size")));
            this.textBoxNotes.TabIndex = ((int)(resources.GetObject("textBoxNotes.TabIndex")));
            this.textBoxNotes.Text = resources.GetString("textBoxNotes.Text");
            this.textBoxNotes.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxNotes.TextAlign")));
            this.toolTip1.SetToolTip(this.textBoxNotes, resources.GetString("textBoxNotes.ToolTip"));
            this.textBoxNotes.Visible = ((bool)(resources.GetObject("textBoxNotes.Visible")));
            this.textBoxNotes.WordWrap = ((bool)(resources.GetObject("textBoxNotes.WordWrap")));
            // 
            // labelPageGeneralPropertiesDesc
            // 
            this.labelPageGeneralPropertiesDesc.AccessibleDescription = resources.GetString("labelPageGeneralPropertiesDesc.AccessibleDescription");
            this.labelPageGeneralPropertiesDesc.AccessibleName = resources.GetString("labelPageGeneralPropertiesDesc.AccessibleName");
            this.labelPageGeneralPropertiesDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPageGeneralPropertiesDesc.Anchor")));
            this.labelPageGeneralPropertiesDesc.AutoSize = ((bool)(resources.GetObject("labelPageGeneralPropertiesDesc.AutoSize")));
            this.labelPageGeneralPropertiesDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPageGeneralPropertiesDesc.Dock")));
            this.labelPageGeneralPropertiesDesc.Enabled = ((bool)(resources.GetObject("labelPageGeneralPropertiesDesc.Enabled")));
            this.labelPageGeneralPropertiesDesc.Font = ((System.Drawing.Font)(resources.GetObject("labelPageGeneralPropertiesDesc.Font")));
            this.labelPageGeneralPropertiesDesc.Image = ((System.Drawing.Image)(resources.GetObject("labelPageGeneralPropertiesDesc.Image")));
            this.labelPageGeneralPropertiesDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageGeneralPropertiesDesc.ImageAlign")));
            this.labelPageGeneralPropertiesDesc.ImageIndex = ((int)(resources.GetObject("labelPageGeneralPropertiesDesc.ImageIndex")));
            this.labelPageGeneralPropertiesDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPageGeneralPropertiesDesc.ImeMode")));
            this.labelPageGeneralPropertiesDesc.Location = ((System.Drawing.Point)(resources.GetObject("labelPageGeneralPropertiesDesc.Location")));
            this.labelPageGeneralPropertiesDesc.Name = "labelPageGeneralPropertiesDesc";
            this.labelPageGeneralPropertiesDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPageGeneralPropertiesDesc.RightToLeft")));
            this.labelPageGeneralPropertiesDesc.Size = ((System.Drawing.Size)(resources.GetObject("labelPageGeneralPropertiesDesc.Size")));
            this.labelPageGeneralPropertiesDesc.TabIndex = ((int)(resources.GetObject("labelPageGeneralPropertiesDesc.TabIndex")));
            this.labelPageGeneralPropertiesDesc.Text = resources.GetString("labelPageGeneralPropertiesDesc.Text");
            this.labelPageGeneralPropertiesDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageGeneralPropertiesDesc.TextAlign")));
            this.toolTip1.SetToolTip(this.labelPageGeneralPropertiesDesc, resources.GetString("labelPageGeneralPropertiesDesc.ToolTip"));
            this.labelPageGeneralPropertiesDesc.Visible = ((bool)(resources.GetObject("labelPageGeneralPropertiesDesc.Visible")));
            // 
            // radioButtonLoadSave
            // 
            this.radioButtonLoadSave.AccessibleDescription = resources.GetString("radioButtonLoadSave.AccessibleDescription");
            this.radioButtonLoadSave.AccessibleName = resources.GetString("radioButtonLoadSave.AccessibleName");
            this.radioButtonLoadSave.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLoadSave.Anchor")));
            this.radioButtonLoadSave.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLoadSave.Appearance")));
            this.radioButtonLoadSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLoadSave.BackgroundImage")));
            this.radioButtonLoadSave.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLoadSave.CheckAlign")));
            this.radioButtonLoadSave.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLoadSave.Dock")));
            this.radioButtonLoadSave.Enabled = ((bool)(resources.GetObject("radioButtonLoadSave.Enabled")));
            this.radioButtonLoadSave.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLoadSave.FlatStyle")));
            this.radioButtonLoadSave.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLoadSave.Font")));
            this.radioButtonLoadSave.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLoadSave.Image")));
            this.radioButtonLoadSave.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLoadSave.ImageAlign")));
            this.radioButtonLoadSave.ImageIndex = ((int)(resources.GetObject("radioButtonLoadSave.ImageIndex")));
            this.radioButtonLoadSave.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLoadSave.ImeMode")));
            this.radioButtonLoadSave.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLoadSave.Location")));
            this.radioButtonLoadSave.Name = "radioButtonLoadSave";
            this.radioButtonLoadSave.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLoadSave.RightToLeft")));
            this.radioButtonLoadSave.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLoadSave.Size")));
            this.radioButtonLoadSave.TabIndex = ((int)(resources.GetObject("radioButtonLoadSave.TabIndex")));
            this.radioButtonLoadSave.Text = resources.GetString("radioButtonLoadSave.Text");
            this.radioButtonLoadSave.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLoadSave.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonLoadSave, resources.GetString("radioButtonLoadSave.ToolTip"));
            this.radioButtonLoadSave.Visible = ((bool)(resources.GetObject("radioButtonLoadSave.Visible")));
            this.radioButtonLoadSave.CheckedChanged += new System.EventHandler(this.radioButtonLoadSave_CheckedChanged);
            // 
            // radioButtonReset
            // 
            this.radioButtonReset.AccessibleDescription = resources.GetString("radioButtonReset.AccessibleDescription");
            this.radioButtonReset.AccessibleName = resources.GetString("radioButtonReset.AccessibleName");
            this.radioButtonReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonReset.Anchor")));
            this.radioButtonReset.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonReset.Appearance")));
            this.radioButtonReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonReset.BackgroundImage")));
            this.radioButtonReset.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonReset.CheckAlign")));
            this.radioButtonReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonReset.Dock")));
            this.radioButtonReset.Enabled = ((bool)(resources.GetObject("radioButtonReset.Enabled")));
            this.radioButtonReset.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonReset.FlatStyle")));
            this.radioButtonReset.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonReset.Font")));
            this.radioButtonReset.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonReset.Image")));
            this.radioButtonReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonReset.ImageAlign")));
            this.radioButtonReset.ImageIndex = ((int)(resources.GetObject("radioButtonReset.ImageIndex")));
            this.radioButtonReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonReset.ImeMode")));
            this.radioButtonReset.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonReset.Location")));
            this.radioButtonReset.Name = "radioButtonReset";
            this.radioButtonReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonReset.RightToLeft")));
            this.radioButtonReset.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonReset.Size")));
            this.radioButtonReset.TabIndex = ((int)(resources.GetObject("radioButtonReset.TabIndex")));
            this.radioButtonReset.Text = resources.GetString("radioButtonReset.Text");
            this.radioButtonReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonReset.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonReset, resources.GetString("radioButtonReset.ToolTip"));
            this.radioButtonReset.Visible = ((bool)(resources.GetObject("radioButtonReset.Visible")));
            this.radioButtonReset.CheckedChanged += new System.EventHandler(this.radioButtonReset_CheckedChanged);
            // 
            // panelOptionArea
            // 
            this.panelOptionArea.AccessibleDescription = resources.GetString("panelOptionArea.AccessibleDescription");
            this.panelOptionArea.AccessibleName = resources.GetString("panelOptionArea.AccessibleName");
            this.panelOptionArea.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelOptionArea.Anchor")));
            this.panelOptionArea.AutoScroll = ((bool)(resources.GetObject("panelOptionArea.AutoScroll")));
            this.panelOptionArea.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelOptionArea.AutoScrollMargin")));
            this.panelOptionArea.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelOptionArea.AutoScrollMinSize")));
            this.panelOptionArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelOptionArea.BackgroundImage")));
            this.panelOptionArea.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelOptionArea.Dock")));
            this.panelOptionArea.Enabled = ((bool)(resources.GetObject("panelOptionArea.Enabled")));
            this.panelOptionArea.Font = ((System.Drawing.Font)(resources.GetObject("panelOptionArea.Font")));
            this.panelOptionArea.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelOptionArea.ImeMode")));
            this.panelOptionArea.Location = ((System.Drawing.Point)(resources.GetObject("panelOptionArea.Location")));
            this.panelOptionArea.Name = "panelOptionArea";
            this.panelOptionArea.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelOptionArea.RightToLeft")));
            this.panelOptionArea.Size = ((System.Drawing.Size)(resources.GetObject("panelOptionArea.Size")));
            this.panelOptionArea.TabIndex = ((int)(resources.GetObject("panelOptionArea.TabIndex")));
            this.panelOptionArea.Text = resources.GetString("panelOptionArea.Text");
            this.toolTip1.SetToolTip(this.panelOptionArea, resources.GetString("panelOptionArea.ToolTip"));
            this.panelOptionArea.Visible = ((bool)(resources.GetObject("panelOptionArea.Visible")));
            // 
            // tabPageFinal
            // 
            this.tabPageFinal.AccessibleDescription = resources.GetString("tabPageFinal.AccessibleDescription");
            this.tabPageFinal.AccessibleName = resources.GetString("tabPageFinal.AccessibleName");
            this.tabPageFinal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageFinal.Anchor")));
            this.tabPageFinal.AutoScroll = ((bool)(resources.GetObject("tabPageFinal.AutoScroll")));
            this.tabPageFinal.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageFinal.AutoScrollMargin")));
            this.tabPageFinal.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageFinal.AutoScrollMinSize")));
            this.tabPageFinal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageFinal.BackgroundImage")));
            this.tabPageFinal.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.textBoxSummary,
                                                                                       this.labelPageSummaryDesc});
            this.tabPageFinal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageFinal.Dock")));
            this.tabPageFinal.Enabled = ((bool)(resources.GetObject("tabPageFinal.Enabled")));
            this.tabPageFinal.Font = ((System.Drawing.Font)(resources.GetObject("tabPageFinal.Font")));
            this.tabPageFinal.ImageIndex = ((int)(resources.GetObject("tabPageFinal.ImageIndex")));
            this.tabPageFinal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageFinal.ImeMode")));
            this.tabPageFinal.Location = ((System.Drawing.Point)(resources.GetObject("tabPageFinal.Location")));
            this.tabPageFinal.Name = "tabPageFinal";
            this.tabPageFinal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageFinal.RightToLeft")));
            this.tabPageFinal.Size = ((System.Drawing.Size)(resources.GetObject("tabPageFinal.Size")));
            this.tabPageFinal.TabIndex = ((int)(resources.GetObject("tabPageFinal.TabIndex")));
            this.tabPageFinal.Text = resources.GetString("tabPageFinal.Text");
            this.toolTip1.SetToolTip(this.tabPageFinal, resources.GetString("tabPageFinal.ToolTip"));
            this.tabPageFinal.ToolTipText = resources.GetString("tabPageFinal.ToolTipText");
            this.tabPageFinal.Visible = ((bool)(resources.GetObject("tabPageFinal.Visible")));
            // 
            // textBoxSummary
            // 
            this.textBoxSummary.AccessibleDescription = resources.GetString("textBoxSummary.AccessibleDescription");
            this.textBoxSummary.AccessibleName = resources.GetString("textBoxSummary.AccessibleName");
            this.textBoxSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxSummary.Anchor")));
            this.textBoxSummary.AutoSize = ((bool)(resources.GetObject("textBoxSummary.AutoSize")));
            this.textBoxSummary.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxSummary.BackgroundImage")));
            this.textBoxSummary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxSummary.Dock")));
            this.textBoxSummary.Enabled = ((bool)(resources.GetObject("textBoxSummary.Enabled")));
            this.textBoxSummary.Font = ((System.Drawing.Font)(resources.GetObject("textBoxSummary.Font")));
            this.textBoxSummary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxSummary.ImeMode")));
            this.textBoxSummary.Location = ((System.Drawing.Point)(resources.GetObject("textBoxSummary.Location")));
            this.textBoxSummary.MaxLength = ((int)(resources.GetObject("textBoxSummary.MaxLength")));
            this.textBoxSummary.Multiline = ((bool)(resources.GetObject("textBoxSummary.Multiline")));
            this.textBoxSummary.Name = "textBoxSummary";
            this.textBoxSummary.PasswordChar = ((char)(resources.GetObject("textBoxSummary.PasswordChar")));
            this.textBoxSummary.ReadOnly = true;
            this.textBoxSummary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxSummary.RightToLeft")));
            this.textBoxSummary.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxSummary.ScrollBars")));
            this.textBoxSummary.Size = ((System.Drawing.Size)(resources.GetObject("textBoxSummary.Size")));
            this.textBoxSummary.TabIndex = ((int)(resources.GetObject("textBoxSummary.TabIndex")));
            this.textBoxSummary.Text = resources.GetString("textBoxSummary.Text");
            this.textBoxSummary.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxSummary.TextAlign")));
            this.toolTip1.SetToolTip(this.textBoxSummary, resources.GetString("textBoxSummary.ToolTip"));
            this.textBoxSummary.Visible = ((bool)(resources.GetObject("textBoxSummary.Visible")));
            this.textBoxSummary.WordWrap = ((bool)(resources.GetObject("textBoxSummary.WordWrap")));
            // 
            // labelPageSummaryDesc
            // 
            this.labelPageSummaryDesc.AccessibleDescription = resources.GetString("labelPageSummaryDesc.AccessibleDescription");
            this.labelPageSummaryDesc.AccessibleName = resources.GetString("labelPageSummaryDesc.AccessibleName");
            this.labelPageSummaryDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPageSummaryDesc.Anchor")));
            this.labelPageSummaryDesc.AutoSize = ((bool)(resources.GetObject("labelPageSummaryDesc.AutoSize")));
            this.labelPageSummaryDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPageSummaryDesc.Dock")));
            this.labelPageSummaryDesc.Enabled = ((bool)(resources.GetObject("labelPageSummaryDesc.Enabled")));
            this.labelPageSummaryDesc.Font = ((System.Drawing.Font)(resources.GetObject("labelPageSummaryDesc.Font")));
            this.labelPageSummaryDesc.Image = ((System.Drawing.Image)(resources.GetObject("labelPageSummaryDesc.Image")));
            this.labelPageSummaryDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageSummaryDesc.ImageAlign")));
            this.labelPageSummaryDesc.ImageIndex = ((int)(resources.GetObject("labelPageSummaryDesc.ImageIndex")));
            this.labelPageSummaryDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPageSummaryDesc.ImeMode")));
            this.labelPageSummaryDesc.Location = ((System.Drawing.Point)(resources.GetObject("labelPageSummaryDesc.Location")));
            this.labelPageSummaryDesc.Name = "labelPageSummaryDesc";
            this.labelPageSummaryDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPageSummaryDesc.RightToLeft")));
            this.labelPageSummaryDesc.Size = ((System.Drawing.Size)(resources.GetObject("labelPageSummaryDesc.Size")));
            this.labelPageSummaryDesc.TabIndex = ((int)(resources.GetObject("labelPageSummaryDesc.TabIndex")));
            this.labelPageSummaryDesc.Text = resources.GetString("labelPageSummaryDesc.Text");
            this.labelPageSummaryDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageSummaryDesc.TextAlign")));
            this.toolTip1.SetToolTip(this.labelPageSummaryDesc, resources.GetString("labelPageSummaryDesc.ToolTip"));
            this.labelPageSummaryDesc.Visible = ((bool)(resources.GetObject("labelPageSummaryDesc.Visible")));
            // 
            // tabPageDestination
            // 
            this.tabPageDestination.AccessibleDescription = resources.GetString("tabPageDestination.AccessibleDescription");
            this.tabPageDestination.AccessibleName = resources.GetString("tabPageDestination.AccessibleName");
            this.tabPageDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageDestination.Anchor")));
            this.tabPageDestination.AutoScroll = ((bool)(resources.GetObject("tabPageDestination.AutoScroll")));
            this.tabPageDestination.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageDestination.AutoScrollMargin")));
            this.tabPageDestination.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageDestination.AutoScrollMinSize")));
            this.tabPageDestination.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageDestination.BackgroundImage")));
            this.tabPageDestination.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                             this.panelDestinationFile,
                                                                                             this.comboBoxDestCollection,
                                                                                             this.groupBoxSaveOptions,
                                                                                             this.radioButtonDestFile,
                                                                                             this.radioButtonDestLayoutCollection,
                                                                                             this.radioButtonDestDisplayLayout,
                                                                                             this.labelPageDestLayoutDesc});
            this.tabPageDestination.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageDestination.Dock")));
            this.tabPageDestination.Enabled = ((bool)(resources.GetObject("tabPageDestination.Enabled")));
            this.tabPageDestination.Font = ((System.Drawing.Font)(resources.GetObject("tabPageDestination.Font")));
            this.tabPageDestination.ImageIndex = ((int)(resources.GetObject("tabPageDestination.ImageIndex")));
            this.tabPageDestination.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageDestination.ImeMode")));
            this.tabPageDestination.Location = ((System.Drawing.Point)(resources.GetObject("tabPageDestination.Location")));
            this.tabPageDestination.Name = "tabPageDestination";
            this.tabPageDestination.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageDestination.RightToLeft")));
            this.tabPageDestination.Size = ((System.Drawing.Size)(resources.GetObject("tabPageDestination.Size")));
            this.tabPageDestination.TabIndex = ((int)(resources.GetObject("tabPageDestination.TabIndex")));
            this.tabPageDestination.Text = resources.GetString("tabPageDestination.Text");
            this.toolTip1.SetToolTip(this.tabPageDestination, resources.GetString("tabPageDestination.ToolTip"));
            this.tabPageDestination.ToolTipText = resources.GetString("tabPageDestination.ToolTipText");
            this.tabPageDestination.Visible = ((bool)(resources.GetObject("tabPageDestination.Visible")));
            // 
            // panelDestinationFile
            // 
            this.panelDestinationFile.AccessibleDescription = resources.GetString("panelDestinationFile.AccessibleDescription");
            this.panelDestinationFile.AccessibleName = resources.GetString("panelDestinationFile.AccessibleName");
            this.panelDestinationFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelDestinationFile.Anchor")));
            this.panelDestinationFile.AutoScroll = ((bool)(resources.GetObject("panelDestinationFile.AutoScroll")));
            this.panelDestinationFile.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelDestinationFile.AutoScrollMargin")));
            this.panelDestinationFile.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelDestinationFile.AutoScrollMinSize")));
            this.panelDestinationFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDestinationFile.BackgroundImage")));
            this.panelDestinationFile.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                               this.textBoxDestFileName,
                                                                                               this.buttonDestFile});
            this.panelDestinationFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelDestinationFile.Dock")));
            this.panelDestinationFile.Enabled = ((bool)(resources.GetObject("panelDestinationFile.Enabled")));
            this.panelDestinationFile.Font = ((System.Drawing.Font)(resources.GetObject("panelDestinationFile.Font")));
            this.panelDestinationFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelDestinationFile.ImeMode")));
            this.panelDestinationFile.Location = ((System.Drawing.Point)(resources.GetObject("panelDestinationFile.Location")));
            this.panelDestinationFile.Name = "panelDestinationFile";
            this.panelDestinationFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelDestinationFile.RightToLeft")));
            this.panelDestinationFile.Size = ((System.Drawing.Size)(resources.GetObject("panelDestinationFile.Size")));
            this.panelDestinationFile.TabIndex = ((int)(resources.GetObject("panelDestinationFile.TabIndex")));
            this.panelDestinationFile.Text = resources.GetString("panelDestinationFile.Text");
            this.toolTip1.SetToolTip(this.panelDestinationFile, resources.GetString("panelDestinationFile.ToolTip"));
            this.panelDestinationFile.Visible = ((bool)(resources.GetObject("panelDestinationFile.Visible")));
            // 
            // textBoxDestFileName
            // 
            this.textBoxDestFileName.AccessibleDescription = resources.GetString("textBoxDestFileName.AccessibleDescription");
            this.textBoxDestFileName.AccessibleName = resources.GetString("textBoxDestFileName.AccessibleName");
            this.textBoxDestFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxDestFileName.Anchor")));
            this.textBoxDestFileName.AutoSize = ((bool)(resources.GetObject("textBoxDestFileName.AutoSize")));
            this.textBoxDestFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxDestFileName.BackgroundImage")));
            this.textBoxDestFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxDestFileName.Dock")));
            this.textBoxDestFileName.Enabled = ((bool)(resources.GetObject("textBoxDestFileName.Enabled")));
            this.textBoxDestFileName.Font = ((System.Drawing.Font)(resources.GetObject("textBoxDestFileName.Font")));
            this.textBoxDestFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxDestFileName.ImeMode")));
            this.textBoxDestFileName.Location = ((System.Drawing.Point)(resources.GetObject("textBoxDestFileName.Location")));
            this.textBoxDestFileName.MaxLength = ((int)(resources.GetObject("textBoxDestFileName.MaxLength")));
            this.textBoxDestFileName.Multiline = ((bool)(resources.GetObject("textBoxDestFileName.Multiline")));
            this.textBoxDestFileName.Name = "textBoxDestFileName";
            this.textBoxDestFileName.PasswordChar = ((char)(resources.GetObject("textBoxDestFileName.PasswordChar")));
            this.textBoxDestFileName.ReadOnly = true;
            this.textBoxDestFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxDestFileName.RightToLeft")));
            this.textBoxDestFileName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxDestFileName.ScrollBars")));
            this.textBoxDestFileName.Size = ((System.Drawing.Size)(resources.GetObject("textBoxDestFileName.Size")));
            this.textBoxDestFileName.TabIndex = ((int)(resources.GetObject("textBoxDestFileName.TabIndex")));
            this.textBoxDestFileName.Text = resources.GetString("textBoxDestFileName.Text");
            this.textBoxDestFileName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxDestFileName.TextAlign")));
            this.toolTip1.SetToolTip(this.textBoxDestFileName, resources.GetString("textBoxDestFileName.ToolTip"));
            this.textBoxDestFileName.Visible = ((bool)(resources.GetObject("textBoxDestFileName.Visible")));
            this.textBoxDestFileName.WordWrap = ((bool)(resources.GetObject("textBoxDestFileName.WordWrap")));
            this.textBoxDestFileName.DoubleClick += new System.EventHandler(this.buttonDestFile_Click);
            // 
            // buttonDestFile
            // 
            this.buttonDestFile.AccessibleDescription = resources.GetString("buttonDestFile.AccessibleDescription");
            this.buttonDestFile.AccessibleName = resources.GetString("buttonDestFile.AccessibleName");
            this.buttonDestFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonDestFile.Anchor")));
            this.buttonDestFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDestFile.BackgroundImage")));
            this.buttonDestFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonDestFile.Dock")));
            this.buttonDestFile.Enabled = ((bool)(resources.GetObject("buttonDestFile.Enabled")));
            this.buttonDestFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonDestFile.FlatStyle")));
            this.buttonDestFile.Font = ((System.Drawing.Font)(resources.GetObject("buttonDestFile.Font")));
            this.buttonDestFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonDestFile.Image")));
            this.buttonDestFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDestFile.ImageAlign")));
            this.buttonDestFile.ImageIndex = ((int)(resources.GetObject("buttonDestFile.ImageIndex")));
            this.buttonDestFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonDestFile.ImeMode")));
            this.buttonDestFile.Location = ((System.Drawing.Point)(resources.GetObject("buttonDestFile.Location")));
            this.buttonDestFile.Name = "buttonDestFile";
            this.buttonDestFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonDestFile.RightToLeft")));
            this.buttonDestFile.Size = ((System.Drawing.Size)(resources.GetObject("buttonDestFile.Size")));
            this.buttonDestFile.TabIndex = ((int)(resources.GetObject("buttonDestFile.TabIndex")));
            this.buttonDestFile.Text = resources.GetString("buttonDestFile.Text");
            this.buttonDestFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDestFile.TextAlign")));
            this.toolTip1.SetToolTip(this.buttonDestFile, resources.GetString("buttonDestFile.ToolTip"));
            this.buttonDestFile.Visible = ((bool)(resources.GetObject("buttonDestFile.Visible")));
            this.buttonDestFile.Click += new System.EventHandler(this.buttonDestFile_Click);
            // 
            // comboBoxDestCollection
            // 
            this.comboBoxDestCollection.AccessibleDescription = resources.GetString("comboBoxDestCollection.AccessibleDescription");
            this.comboBoxDestCollection.AccessibleName = resources.GetString("comboBoxDestCollection.AccessibleName");
            this.comboBoxDestCollection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxDestCollection.Anchor")));
            this.comboBoxDestCollection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxDestCollection.BackgroundImage")));
            this.comboBoxDestCollection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxDestCollection.Dock")));
            this.comboBoxDestCollection.Enabled = ((bool)(resources.GetObject("comboBoxDestCollection.Enabled")));
            this.comboBoxDestCollection.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxDestCollection.Font")));
            this.comboBoxDestCollection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxDestCollection.ImeMode")));
            this.comboBoxDestCollection.IntegralHeight = ((bool)(resources.GetObject("comboBoxDestCollection.IntegralHeight")));
            this.comboBoxDestCollection.ItemHeight = ((int)(resources.GetObject("comboBoxDestCollection.ItemHeight")));
            this.comboBoxDestCollection.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxDestCollection.Location")));
            this.comboBoxDestCollection.MaxDropDownItems = ((int)(resources.GetObject("comboBoxDestCollection.MaxDropDownItems")));
            this.comboBoxDestCollection.MaxLength = ((int)(resources.GetObject("comboBoxDestCollection.MaxLength")));
            this.comboBoxDestCollection.Name = "comboBoxDestCollection";
            this.comboBoxDestCollection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxDestCollection.RightToLeft")));
            this.comboBoxDestCollection.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxDestCollection.Size")));
            this.comboBoxDestCollection.TabIndex = ((int)(resources.GetObject("comboBoxDestCollection.TabIndex")));
            this.comboBoxDestCollection.Text = resources.GetString("comboBoxDestCollection.Text");
            this.toolTip1.SetToolTip(this.comboBoxDestCollection, resources.GetString("comboBoxDestCollection.ToolTip"));
            this.comboBoxDestCollection.Visible = ((bool)(resources.GetObject("comboBoxDestCollection.Visible")));
            this.comboBoxDestCollection.TextChanged += new System.EventHandler(this.comboBoxDestCollection_TextChanged);
            // 
            // groupBoxSaveOptions
            // 
            this.groupBoxSaveOptions.AccessibleDescription = resources.GetString("groupBoxSaveOptions.AccessibleDescription");
            this.groupBoxSaveOptions.AccessibleName = resources.GetString("groupBoxSaveOptions.AccessibleName");
            this.groupBoxSaveOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxSaveOptions.Anchor")));
            this.groupBoxSaveOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxSaveOptions.BackgroundImage")));
            this.groupBoxSaveOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this.radioButtonDestinationReset,
                                                                                              this.radioButtonDestinationMerge});
            this.groupBoxSaveOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxSaveOptions.Dock")));
            this.groupBoxSaveOptions.Enabled = ((bool)(resources.GetObject("groupBoxSaveOptions.Enabled")));
            this.groupBoxSaveOptions.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxSaveOptions.Font")));
            this.groupBoxSaveOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxSaveOptions.ImeMode")));
            this.groupBoxSaveOptions.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxSaveOptions.Location")));
            this.groupBoxSaveOptions.Name = "groupBoxSaveOptions";
            this.groupBoxSaveOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxSaveOptions.RightToLeft")));
            this.groupBoxSaveOptions.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxSaveOptions.Size")));
            this.groupBoxSaveOptions.TabIndex = ((int)(resources.GetObject("groupBoxSaveOptions.TabIndex")));
            this.groupBoxSaveOptions.TabStop = false;
            this.groupBoxSaveOptions.Text = resources.GetString("groupBoxSaveOptions.Text");
            this.toolTip1.SetToolTip(this.groupBoxSaveOptions, resources.GetString("groupBoxSaveOptions.ToolTip"));
            this.groupBoxSaveOptions.Visible = ((bool)(resources.GetObject("groupBoxSaveOptions.Visible")));
            // 
            // radioButtonDestinationReset
            // 
            this.radioButtonDestinationReset.AccessibleDescription = resources.GetString("radioButtonDestinationReset.AccessibleDescription");
            this.radioButtonDestinationReset.AccessibleName = resources.GetString("radioButtonDestinationReset.AccessibleName");
            this.radioButtonDestinationReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonDestinationReset.Anchor")));
            this.radioButtonDestinationReset.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonDestinationReset.Appearance")));
            this.radioButtonDestinationReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonDestinationReset.BackgroundImage")));
            this.radioButtonDestinationReset.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestinationReset.CheckAlign")));
            this.radioButtonDestinationReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonDestinationReset.Dock")));
            this.radioButtonDestinationReset.Enabled = ((bool)(resources.GetObject("radioButtonDestinationReset.Enabled")));
            this.radioButtonDestinationReset.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonDestinationReset.FlatStyle")));
            this.radioButtonDestinationReset.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonDestinationReset.Font")));
            this.radioButtonDestinationReset.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDestinationReset.Image")));
            this.radioButtonDestinationReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestinationReset.ImageAlign")));
            this.radioButtonDestinationReset.ImageIndex = ((int)(resources.GetObject("radioButtonDestinationReset.ImageIndex")));
            this.radioButtonDestinationReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonDestinationReset.ImeMode")));
            this.radioButtonDestinationReset.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonDestinationReset.Location")));
            this.radioButtonDestinationReset.Name = "radioButtonDestinationReset";
            this.radioButtonDestinationReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonDestinationReset.RightToLeft")));
            this.radioButtonDestinationReset.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonDestinationReset.Size")));
            this.radioButtonDestinationReset.TabIndex = ((int)(resources.GetObject("radioButtonDestinationReset.TabIndex")));
            this.radioButtonDestinationReset.Text = resources.GetString("radioButtonDestinationReset.Text");
            this.radioButtonDestinationReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestinationReset.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonDestinationReset, resources.GetString("radioButtonDestinationReset.ToolTip"));
            this.radioButtonDestinationReset.Visible = ((bool)(resources.GetObject("radioButtonDestinationReset.Visible")));
            // 
            // radioButtonDestinationMerge
            // 
            this.radioButtonDestinationMerge.AccessibleDescription = resources.GetString("radioButtonDestinationMerge.AccessibleDescription");
            this.radioButtonDestinationMerge.AccessibleName = resources.GetString("radioButtonDestinationMerge.AccessibleName");
            this.radioButtonDestinationMerge.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonDestinationMerge.Anchor")));
            this.radioButtonDestinationMerge.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonDestinationMerge.Appearance")));
            this.radioButtonDestinationMerge.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonDestinationMerge.BackgroundImage")));
            this.radioButtonDestinationMerge.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestinationMerge.CheckAlign")));
            this.radioButtonDestinationMerge.Checked = true;
            this.radioButtonDestinationMerge.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonDestinationMerge.Dock")));
            this.radioButtonDestinationMerge.Enabled = ((bool)(resources.GetObject("radioButtonDestinationMerge.Enabled")));
            this.radioButtonDestinationMerge.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonDestinationMerge.FlatStyle")));
            this.radioButtonDestinationMerge.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonDestinationMerge.Font")));
            this.radioButtonDestinationMerge.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDestinationMerge.Image")));
            this.radioButtonDestinationMerge.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestinationMerge.ImageAlign")));
            this.radioButtonDestinationMerge.ImageIndex = ((int)(resources.GetObject("radioButtonDestinationMerge.ImageIndex")));
            this.radioButtonDestinationMerge.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonDestinationMerge.ImeMode")));
            this.radioButtonDestinationMerge.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonDestinationMerge.Location")));
            this.radioButtonDestinationMerge.Name = "radioButtonDestinationMerge";
            this.radioButtonDestinationMerge.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonDestinationMerge.RightToLeft")));
            this.radioButtonDestinationMerge.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonDestinationMerge.Size")));
            this.radioButtonDestinationMerge.TabIndex = ((int)(resources.GetObject("radioButtonDestinationMerge.TabIndex")));
            this.radioButtonDestinationMerge.TabStop = true;
            this.radioButtonDestinationMerge.Text = resources.GetString("radioButtonDestinationMerge.Text");
            this.radioButtonDestinationMerge.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestinationMerge.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonDestinationMerge, resources.GetString("radioButtonDestinationMerge.ToolTip"));
            this.radioButtonDestinationMerge.Visible = ((bool)(resources.GetObject("radioButtonDestinationMerge.Visible")));
            // 
            // radioButtonDestFile
            // 
            this.radioButtonDestFile.AccessibleDescription = resources.GetString("radioButtonDestFile.AccessibleDescription");
            this.radioButtonDestFile.AccessibleName = resources.GetString("radioButtonDestFile.AccessibleName");
            this.radioButtonDestFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonDestFile.Anchor")));
            this.radioButtonDestFile.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonDestFile.Appearance")));
            this.radioButtonDestFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonDestFile.BackgroundImage")));
            this.radioButtonDestFile.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestFile.CheckAlign")));
            this.radioButtonDestFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonDestFile.Dock")));
            this.radioButtonDestFile.Enabled = ((bool)(resources.GetObject("radioButtonDestFile.Enabled")));
            this.radioButtonDestFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonDestFile.FlatStyle")));
            this.radioButtonDestFile.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonDestFile.Font")));
            this.radioButtonDestFile.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDestFile.Image")));
            this.radioButtonDestFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestFile.ImageAlign")));
            this.radioButtonDestFile.ImageIndex = ((int)(resources.GetObject("radioButtonDestFile.ImageIndex")));
            this.radioButtonDestFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonDestFile.ImeMode")));
            this.radioButtonDestFile.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonDestFile.Location")));
            this.radioButtonDestFile.Name = "radioButtonDestFile";
            this.radioButtonDestFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonDestFile.RightToLeft")));
            this.radioButtonDestFile.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonDestFile.Size")));
            this.radioButtonDestFile.TabIndex = ((int)(resources.GetObject("radioButtonDestFile.TabIndex")));
            this.radioButtonDestFile.Text = resources.GetString("radioButtonDestFile.Text");
            this.radioButtonDestFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestFile.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonDestFile, resources.GetString("radioButtonDestFile.ToolTip"));
            this.radioButtonDestFile.Visible = ((bool)(resources.GetObject("radioButtonDestFile.Visible")));
            this.radioButtonDestFile.CheckedChanged += new System.EventHandler(this.radioButtonDestChanged);
            // 
            // radioButtonDestLayoutCollection
            // 
            this.radioButtonDestLayoutCollection.AccessibleDescription = resources.GetString("radioButtonDestLayoutCollection.AccessibleDescription");
            this.radioButtonDestLayoutCollection.AccessibleName = resources.GetString("radioButtonDestLayoutCollection.AccessibleName");
            this.radioButtonDestLayoutCollection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonDestLayoutCollection.Anchor")));
            this.radioButtonDestLayoutCollection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonDestLayoutCollection.Appearance")));
            this.radioButtonDestLayoutCollection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonDestLayoutCollection.BackgroundImage")));
            this.radioButtonDestLayoutCollection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestLayoutCollection.CheckAlign")));
            this.radioButtonDestLayoutCollection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonDestLayoutCollection.Dock")));
            this.radioButtonDestLayoutCollection.Enabled = ((bool)(resources.GetObject("radioButtonDestLayoutCollection.Enabled")));
            this.radioButtonDestLayoutCollection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonDestLayoutCollection.FlatStyle")));
            this.radioButtonDestLayoutCollection.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonDestLayoutCollection.Font")));
            this.radioButtonDestLayoutCollection.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDestLayoutCollection.Image")));
            this.radioButtonDestLayoutCollection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestLayoutCollection.ImageAlign")));
            this.radioButtonDestLayoutCollection.ImageIndex = ((int)(resources.GetObject("radioButtonDestLayoutCollection.ImageIndex")));
            this.radioButtonDestLayoutCollection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonDestLayoutCollection.ImeMode")));
            this.radioButtonDestLayoutCollection.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonDestLayoutCollection.Location")));
            this.radioButtonDestLayoutCollection.Name = "radioButtonDestLayoutCollection";
            this.radioButtonDestLayoutCollection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonDestLayoutCollection.RightToLeft")));
            this.radioButtonDestLayoutCollection.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonDestLayoutCollection.Size")));
            this.radioButtonDestLayoutCollection.TabIndex = ((int)(resources.GetObject("radioButtonDestLayoutCollection.TabIndex")));
            this.radioButtonDestLayoutCollection.Text = resources.GetString("radioButtonDestLayoutCollection.Text");
            this.radioButtonDestLayoutCollection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestLayoutCollection.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonDestLayoutCollection, resources.GetString("radioButtonDestLayoutCollection.ToolTip"));
            this.radioButtonDestLayoutCollection.Visible = ((bool)(resources.GetObject("radioButtonDestLayoutCollection.Visible")));
            this.radioButtonDestLayoutCollection.CheckedChanged += new System.EventHandler(this.radioButtonDestChanged);
            // 
            // radioButtonDestDisplayLayout
            // 
            this.radioButtonDestDisplayLayout.AccessibleDescription = resources.GetString("radioButtonDestDisplayLayout.AccessibleDescription");
            this.radioButtonDestDisplayLayout.AccessibleName = resources.GetString("radioButtonDestDisplayLayout.AccessibleName");
            this.radioButtonDestDisplayLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonDestDisplayLayout.Anchor")));
            this.radioButtonDestDisplayLayout.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonDestDisplayLayout.Appearance")));
            this.radioButtonDestDisplayLayout.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonDestDisplayLayout.BackgroundImage")));
            this.radioButtonDestDisplayLayout.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestDisplayLayout.CheckAlign")));
            this.radioButtonDestDisplayLayout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonDestDisplayLayout.Dock")));
            this.radioButtonDestDisplayLayout.Enabled = ((bool)(resources.GetObject("radioButtonDestDisplayLayout.Enabled")));
            this.radioButtonDestDisplayLayout.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonDestDisplayLayout.FlatStyle")));
            this.radioButtonDestDisplayLayout.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonDestDisplayLayout.Font")));
            this.radioButtonDestDisplayLayout.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDestDisplayLayout.Image")));
            this.radioButtonDestDisplayLayout.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestDisplayLayout.ImageAlign")));
            this.radioButtonDestDisplayLayout.ImageIndex = ((int)(resources.GetObject("radioButtonDestDisplayLayout.ImageIndex")));
            this.radioButtonDestDisplayLayout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonDestDisplayLayout.ImeMode")));
            this.radioButtonDestDisplayLayout.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonDestDisplayLayout.Location")));
            this.radioButtonDestDisplayLayout.Name = "radioButtonDestDisplayLayout";
            this.radioButtonDestDisplayLayout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonDestDisplayLayout.RightToLeft")));
            this.radioButtonDestDisplayLayout.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonDestDisplayLayout.Size")));
            this.radioButtonDestDisplayLayout.TabIndex = ((int)(resources.GetObject("radioButtonDestDisplayLayout.TabIndex")));
            this.radioButtonDestDisplayLayout.Text = resources.GetString("radioButtonDestDisplayLayout.Text");
            this.radioButtonDestDisplayLayout.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDestDisplayLayout.TextAlign")));
            this.toolTip1.SetToolTip(this.radioButtonDestDisplayLayout, resources.GetString("radioButtonDestDisplayLayout.ToolTip"));
            this.radioButtonDestDisplayLayout.Visible = ((bool)(resources.GetObject("radioButtonDestDisplayLayout.Visible")));
            this.radioButtonDestDisplayLayout.CheckedChanged += new System.EventHandler(this.radioButtonDestChanged);
            // 
            // labelPageDestLayoutDesc
            // 
            this.labelPageDestLayoutDesc.AccessibleDescription = resources.GetString("labelPageDestLayoutDesc.AccessibleDescription");
            this.labelPageDestLayoutDesc.AccessibleName = resources.GetString("labelPageDestLayoutDesc.AccessibleName");
            this.labelPageDestLayoutDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPageDestLayoutDesc.Anchor")));
            this.labelPageDestLayoutDesc.AutoSize = ((bool)(resources.GetObject("labelPageDestLayoutDesc.AutoSize")));
            this.labelPageDestLayoutDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPageDestLayoutDesc.Dock")));
            this.labelPageDestLayoutDesc.Enabled = ((bool)(resources.GetObject("labelPageDestLayoutDesc.Enabled")));
            this.labelPageDestLayoutDesc.Font = ((System.Drawing.Font)(resources.GetObject("labelPageDestLayoutDesc.Font")));
            this.labelPageDestLayoutDesc.Image = ((System.Drawing.Image)(resources.GetObject("labelPageDestLayoutDesc.Image")));
            this.labelPageDestLayoutDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageDestLayoutDesc.ImageAlign")));
            this.labelPageDestLayoutDesc.ImageIndex = ((int)(resources.GetObject("labelPageDestLayoutDesc.ImageIndex")));
            this.labelPageDestLayoutDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPageDestLayoutDesc.ImeMode")));
            this.labelPageDestLayoutDesc.Location = ((System.Drawing.Point)(resources.GetObject("labelPageDestLayoutDesc.Location")));
            this.labelPageDestLayoutDesc.Name = "labelPageDestLayoutDesc";
            this.labelPageDestLayoutDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPageDestLayoutDesc.RightToLeft")));
            this.labelPageDestLayoutDesc.Size = ((System.Drawing.Size)(resources.GetObject("labelPageDestLayoutDesc.Size")));
            this.labelPageDestLayoutDesc.TabIndex = ((int)(resources.GetObject("labelPageDestLayoutDesc.TabIndex")));
            this.labelPageDestLayoutDesc.Text = resources.GetString("labelPageDestLayoutDesc.Text");
            this.labelPageDestLayoutDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageDestLayoutDesc.TextAlign")));
            this.toolTip1.SetToolTip(this.labelPageDestLayoutDesc, resources.GetString("labelPageDestLayoutDesc.ToolTip"));
            this.labelPageDestLayoutDesc.Visible = ((bool)(resources.GetObject("labelPageDestLayoutDesc.Visible")));
            // 
            // labelTitle
            // 
            this.labelTitle.AccessibleDescription = resources.GetString("labelTitle.AccessibleDescription");
            this.labelTitle.AccessibleName = resources.GetString("labelTitle.AccessibleName");
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTitle.Anchor")));
            this.labelTitle.AutoSize = ((bool)(resources.GetObject("labelTitle.AutoSize")));
            this.labelTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTitle.Dock")));
            this.labelTitle.Enabled = ((bool)(resources.GetObject("labelTitle.Enabled")));
            this.labelTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelTitle.Font")));
            this.labelTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelTitle.Image")));
            this.labelTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTitle.ImageAlign")));
            this.labelTitle.ImageIndex = ((int)(resources.GetObject("labelTitle.ImageIndex")));
            this.labelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTitle.ImeMode")));
            this.labelTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelTitle.Location")));
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTitle.RightToLeft")));
            this.labelTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelTitle.Size")));
            this.labelTitle.TabIndex = ((int)(resources.GetObject("labelTitle.TabIndex")));
            this.labelTitle.Text = resources.GetString("labelTitle.Text");
            this.labelTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTitle.TextAlign")));
            this.toolTip1.SetToolTip(this.labelTitle, resources.GetString("labelTitle.ToolTip"));
            this.labelTitle.Visible = ((bool)(resources.GetObject("labelTitle.Visible")));
            // 
            // UltraGridLayoutWizard
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panelInner,
                                                                          this.panelMain,
                                                                          this.panelSpacer,
                                                                          this.panelNavigation});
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
            this.Name = "UltraGridLayoutWizard";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.Load += new System.EventHandler(this.UltraGridLayoutWizard_Load);
            this.panelNavigation.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelInner.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageCategories.ResumeLayout(false);
            this.tabPageSource.ResumeLayout(false);
            this.panelSourceFile.ResumeLayout(false);
            this.tabPageStart.ResumeLayout(false);
            this.tabPageFinal.ResumeLayout(false);
            this.tabPageDestination.ResumeLayout(false);
            this.panelDestinationFile.ResumeLayout(false);
            this.groupBoxSaveOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
