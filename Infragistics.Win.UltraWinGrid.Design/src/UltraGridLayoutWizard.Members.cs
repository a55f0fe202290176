// Written for this build: the members of the layout wizard that the first commit's InitializeComponent
// wires and does not hold: its controls, its constructor and its page handlers. The wizard either resets
// the grid's display layout or copies the chosen categories of settings from a source layout (the display
// layout, one of the grid's kept layouts, or a file) to a destination (the same three).
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid.Design
{
	public partial class UltraGridLayoutWizard
	{
		/// <summary>
		/// Holds the form's owned components; Dispose disposes it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Panel panelSpacer;
		private System.Windows.Forms.Panel panelNavigation;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonFinish;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.PictureBox pictureBoxControlName;
		private System.Windows.Forms.Panel panelInner;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageCategories;
		private System.Windows.Forms.Button buttonUncheckAll;
		private System.Windows.Forms.Button buttonCheckAll;
		private System.Windows.Forms.Label labelCategories;
		private System.Windows.Forms.CheckBox checkBoxCategories;
		private System.Windows.Forms.CheckedListBox checkListCategories;
		private System.Windows.Forms.TabPage tabPageSource;
		private System.Windows.Forms.RadioButton radioButtonSourceFile;
		private System.Windows.Forms.RadioButton radioButtonSourceLayoutsCollection;
		private System.Windows.Forms.RadioButton radioButtonSourceDisplayLayout;
		private System.Windows.Forms.Label labelPageSourceLayoutDesc;
		private System.Windows.Forms.Panel panelSourceFile;
		private System.Windows.Forms.TextBox textBoxSrcFileName;
		private System.Windows.Forms.Button buttonSourceFile;
		private System.Windows.Forms.ComboBox comboBoxSourceCollection;
		private System.Windows.Forms.TabPage tabPageStart;
		private System.Windows.Forms.TextBox textBoxNotes;
		private System.Windows.Forms.Label labelPageGeneralPropertiesDesc;
		private System.Windows.Forms.RadioButton radioButtonLoadSave;
		private System.Windows.Forms.RadioButton radioButtonReset;
		private System.Windows.Forms.Panel panelOptionArea;
		private System.Windows.Forms.TabPage tabPageFinal;
		private System.Windows.Forms.TextBox textBoxSummary;
		private System.Windows.Forms.Label labelPageSummaryDesc;
		private System.Windows.Forms.TabPage tabPageDestination;
		private System.Windows.Forms.Panel panelDestinationFile;
		private System.Windows.Forms.TextBox textBoxDestFileName;
		private System.Windows.Forms.Button buttonDestFile;
		private System.Windows.Forms.ComboBox comboBoxDestCollection;
		private System.Windows.Forms.GroupBox groupBoxSaveOptions;
		private System.Windows.Forms.RadioButton radioButtonDestinationReset;
		private System.Windows.Forms.RadioButton radioButtonDestinationMerge;
		private System.Windows.Forms.RadioButton radioButtonDestFile;
		private System.Windows.Forms.RadioButton radioButtonDestLayoutCollection;
		private System.Windows.Forms.RadioButton radioButtonDestDisplayLayout;
		private System.Windows.Forms.Label labelPageDestLayoutDesc;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Kept for Perform, which asks it for the IComponentChangeService after changing the grid.
		/// </summary>
		private readonly UltraGridDesigner designer;
		/// <summary>
		/// The grid whose display layout and Layouts collection the wizard reads and changes; it
		/// comes from the designer's Control through an 'as' cast.
		/// </summary>
		private readonly UltraGridBase grid;
		/// <summary>
		/// Index into the current Pages array, not into the tab control, so the same number can
		/// mean different pages: 2 is the final page after a reset choice but the source page for a
		/// copy.
		/// </summary>
		private int pageIndex;

		public UltraGridLayoutWizard(UltraGridDesigner designer)
		{
			// Both fields are set before InitializeComponent runs.
			this.designer = designer;
			this.grid = designer.Control as UltraGridBase;
			this.InitializeComponent();
		}

		/// <summary>The pages in the order the wizard shows them; a reset needs no source or destination.</summary>
		private TabPage[] Pages
		{
			get
			{
				// Rebuilt on every read, so switching between reset and copy changes the page
				// count at once, from three pages to five.
				return this.radioButtonReset.Checked
					? new TabPage[] { this.tabPageStart, this.tabPageCategories, this.tabPageFinal }
					: new TabPage[] { this.tabPageStart, this.tabPageCategories, this.tabPageSource, this.tabPageDestination, this.tabPageFinal };
			}
		}

		/// <summary>The categories checked on the categories page.</summary>
		private PropertyCategories Categories
		{
			get
			{
				// Starts with no flags set, and each checked item's text is parsed back to its
				// enum value and ORed in, so two checked items give the union of their flags.
				PropertyCategories categories = 0;
				foreach (object item in this.checkListCategories.CheckedItems)
					categories |= (PropertyCategories)Enum.Parse(typeof(PropertyCategories), (string)item);
				return categories;
			}
		}

		private void UltraGridLayoutWizard_Load(object sender, EventArgs e)
		{
			// Lists every category except All, each checked at first, using the names that the
			// Categories property parses back.
			this.checkListCategories.Items.Clear();
			foreach (PropertyCategories category in Enum.GetValues(typeof(PropertyCategories)))
				if (category != PropertyCategories.All)
					this.checkListCategories.Items.Add(category.ToString(), true);
			this.comboBoxSourceCollection.Items.Clear();
			this.comboBoxDestCollection.Items.Clear();
			// Both combos get the same layout keys; only the destination is read by its Text, so a
			// typed key that is not in the list still counts as a destination.
			foreach (UltraGridLayout layout in this.grid.Layouts)
			{
				this.comboBoxSourceCollection.Items.Add(layout.Key);
				this.comboBoxDestCollection.Items.Add(layout.Key);
			}
			// Choosing a kept layout as the source needs at least one layout, while the
			// destination combo stays usable so a new key can be typed.
			this.radioButtonSourceLayoutsCollection.Enabled = this.grid.Layouts.Count > 0;
			this.radioButtonLoadSave.Checked = true;
			this.radioButtonSourceDisplayLayout.Checked = true;
			this.radioButtonDestLayoutCollection.Checked = true;
			this.radioButtonDestinationMerge.Checked = true;
			// Shows the start page only after the defaults above are set, so the buttons reflect
			// them.
			this.ShowPage(0);
		}

		private void ShowPage(int index)
		{
			TabPage[] pages = this.Pages;
			// Clamps the index to the current pages: -1 becomes 0, and 7 with five pages becomes
			// 4.
			this.pageIndex = Math.Max(0, Math.Min(index, pages.Length - 1));
			this.tabControl1.SelectedTab = pages[this.pageIndex];
			// The summary is rebuilt each time the final page is shown, so it matches the choices
			// made on the earlier pages.
			if (pages[this.pageIndex] == this.tabPageFinal)
				this.textBoxSummary.Text = this.Summary();
			this.UpdateButtons();
		}

		/// <summary>Whether the shown page's choices let the wizard go on.</summary>
		private bool PageIsComplete
		{
			get
			{
				TabPage page = this.Pages[this.pageIndex];
				if (page == this.tabPageCategories)
					return this.checkListCategories.CheckedItems.Count > 0;
				if (page == this.tabPageSource)
					return this.radioButtonSourceFile.Checked ? File.Exists(this.textBoxSrcFileName.Text)
						: !this.radioButtonSourceLayoutsCollection.Checked || this.comboBoxSourceCollection.SelectedIndex >= 0;
				if (page == this.tabPageDestination)
					return this.radioButtonDestFile.Checked ? this.textBoxDestFileName.Text.Trim().Length > 0
						: !this.radioButtonDestLayoutCollection.Checked || this.comboBoxDestCollection.Text.Trim().Length > 0;
				return true;
			}
		}

		private void UpdateButtons()
		{
			int last = this.Pages.Length - 1;
			this.buttonBack.Enabled = this.pageIndex > 0;
			// Next needs both a later page and a complete current page, while Finish is enabled
			// only on the last page.
			this.buttonNext.Enabled = this.pageIndex < last && this.PageIsComplete;
			this.buttonFinish.Enabled = this.pageIndex == last;
			this.panelSourceFile.Enabled = this.radioButtonSourceFile.Checked;
			this.comboBoxSourceCollection.Enabled = this.radioButtonSourceLayoutsCollection.Checked;
			this.panelDestinationFile.Enabled = this.radioButtonDestFile.Checked;
			this.comboBoxDestCollection.Enabled = this.radioButtonDestLayoutCollection.Checked;
			// Reset or merge applies only to layout destinations; Perform does not read these
			// options when saving to a file.
			this.groupBoxSaveOptions.Enabled = !this.radioButtonDestFile.Checked;
		}

		private string Summary()
		{
			StringBuilder text = new StringBuilder();
			if (this.radioButtonReset.Checked)
				text.Append("Reset the display layout.");
			else
			{
				// The flags are written with the enum's ToString, so several checked categories
				// appear together inside the parentheses.
				text.Append("Copy the settings (").Append(this.Categories).Append(") from ");
				text.Append(this.radioButtonSourceFile.Checked ? "the file " + this.textBoxSrcFileName.Text
					: this.radioButtonSourceLayoutsCollection.Checked ? "the layout " + this.comboBoxSourceCollection.Text : "the display layout");
				text.Append(" to ");
				text.Append(this.radioButtonDestFile.Checked ? "the file " + this.textBoxDestFileName.Text
					: this.radioButtonDestLayoutCollection.Checked ? "the layout " + this.comboBoxDestCollection.Text.Trim() : "the display layout");
				// Matches Perform, which reads the reset-or-merge option only for layout
				// destinations.
				if (!this.radioButtonDestFile.Checked)
					text.Append(this.radioButtonDestinationReset.Checked ? ", resetting it first." : ", merging them into it.");
			}
			return text.ToString();
		}

		/// <summary>Does what the wizard's pages chose and reports the grid as changed to the designer.</summary>
		private void Perform()
		{
			PropertyCategories categories = this.Categories;
			if (this.radioButtonReset.Checked)
				this.grid.DisplayLayout.Reset();
			else
			{
				UltraGridLayout source;
				if (this.radioButtonSourceFile.Checked)
				{
					// The file's chosen categories are loaded into the object that Clone returns
					// rather than into the display layout itself.
					source = (UltraGridLayout)this.grid.DisplayLayout.Clone(PropertyCategories.All);
					using (FileStream stream = File.OpenRead(this.textBoxSrcFileName.Text))
						source.Load(stream, categories);
				}
				else if (this.radioButtonSourceLayoutsCollection.Checked)
					source = this.grid.Layouts[this.comboBoxSourceCollection.Text];
				else
					source = this.grid.DisplayLayout;

				// Saving to a file returns here, so the designer's change service is not called
				// for it.
				if (this.radioButtonDestFile.Checked)
				{
					using (FileStream stream = File.Create(this.textBoxDestFileName.Text.Trim()))
						source.Save(stream, categories);
					return;
				}
				UltraGridLayout destination = this.grid.DisplayLayout;
				if (this.radioButtonDestLayoutCollection.Checked)
				{
					// Trimmed as in PageIsComplete and Summary, so the key checked there is the
					// key used here.
					string key = this.comboBoxDestCollection.Text.Trim();
					// A key not yet in the collection gets a new layout, which then becomes the
					// destination.
					if (!this.grid.Layouts.Exists(key))
						this.grid.Layouts.Add(new UltraGridLayout(key));
					destination = this.grid.Layouts[key];
				}
				// Copying a layout onto itself returns early and skips the reset below, which
				// would otherwise clear the source before it is copied; this happens, for example,
				// when both source and destination are the display layout.
				if (destination == source)
					return;
				// Reset runs before CopyFrom, so with the reset option the chosen categories are
				// copied onto a reset layout instead of being merged into its current settings.
				if (this.radioButtonDestinationReset.Checked)
					destination.Reset();
				destination.CopyFrom(source, categories);
			}
			// Reached only after a reset or a layout-to-layout copy; the changing and changed
			// calls tell the designer the grid was modified.
			IComponentChangeService changeService = this.designer.InternalGetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changeService != null)
			{
				changeService.OnComponentChanging(this.grid, null);
				changeService.OnComponentChanged(this.grid, null, null, null);
			}
		}

		private void SelectTabChanged(object sender, EventArgs e)
		{
			// The pages are chosen with Back and Next; a click on a tab goes back to the wizard's page.
			TabPage[] pages = this.Pages;
			// Brings the tab control back to the wizard's current page whenever another tab gets
			// selected.
			if (this.tabControl1.SelectedTab != pages[this.pageIndex])
				this.tabControl1.SelectedTab = pages[this.pageIndex];
		}

		/// <summary>
		/// ShowPage clamps the index, so a Next or Back past either end stays on the end page.
		/// </summary>
		private void buttonNext_Click(object sender, EventArgs e) { this.ShowPage(this.pageIndex + 1); }

		private void buttonBack_Click(object sender, EventArgs e) { this.ShowPage(this.pageIndex - 1); }

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void buttonFinish_Click(object sender, EventArgs e)
		{
			// On any error the message is shown and the form stays open with no dialog result, so
			// the choices can be changed and Finish tried again.
			try
			{
				this.Perform();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// OK is set only after Perform returns without throwing.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void SetAllCategories(bool check)
		{
			// Each SetItemChecked raises ItemCheck, and UpdateButtons then sets the buttons from
			// the final checked state.
			for (int i = 0; i < this.checkListCategories.Items.Count; i++)
				this.checkListCategories.SetItemChecked(i, check);
			this.UpdateButtons();
		}

		private void buttonCheckAll_Click(object sender, EventArgs e) { this.SetAllCategories(true); }

		private void buttonUncheckAll_Click(object sender, EventArgs e) { this.SetAllCategories(false); }

		private void checkBoxCategories_CheckedChanged(object sender, EventArgs e)
		{
			this.SetAllCategories(this.checkBoxCategories.Checked);
		}

		private void checkListCategories_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// The check changes after this event, so the Next button is set from the new value.
			int checkedCount = this.checkListCategories.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : 0)
				- (e.CurrentValue == CheckState.Checked ? 1 : 0);
			this.buttonNext.Enabled = checkedCount > 0;
		}

		private void radioButtonSourceChanged(object sender, EventArgs e) { this.UpdateButtons(); }

		private void radioButtonDestChanged(object sender, EventArgs e) { this.UpdateButtons(); }

		private void radioButtonLoadSave_CheckedChanged(object sender, EventArgs e) { this.UpdateButtons(); }

		private void radioButtonReset_CheckedChanged(object sender, EventArgs e) { this.UpdateButtons(); }

		private void comboBoxSourceCollection_SelectedIndexChanged(object sender, EventArgs e) { this.UpdateButtons(); }

		private void comboBoxDestCollection_TextChanged(object sender, EventArgs e) { this.UpdateButtons(); }

		private void radioButtonSourceDisplayLayout_EnabledChanged(object sender, EventArgs e)
		{
			// Moves a checked display-layout source to the file option when that radio button
			// becomes disabled.
			if (!this.radioButtonSourceDisplayLayout.Enabled && this.radioButtonSourceDisplayLayout.Checked)
				this.radioButtonSourceFile.Checked = true;
		}

		private void buttonSourceFile_Click(object sender, EventArgs e)
		{
			// The name changes only when the dialog returns OK, but the buttons are updated either
			// way.
			if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
				this.textBoxSrcFileName.Text = this.openFileDialog1.FileName;
			this.UpdateButtons();
		}

		private void buttonDestFile_Click(object sender, EventArgs e)
		{
			// Same as the source button, with the save dialog and the destination name.
			if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
				this.textBoxDestFileName.Text = this.saveFileDialog1.FileName;
			this.UpdateButtons();
		}

		private void FileDialogOk(object sender, CancelEventArgs e)
		{
			// Keeps the open dialog showing while the chosen file does not exist; the save
			// dialog's OK is never cancelled here.
			if (sender == this.openFileDialog1 && !File.Exists(this.openFileDialog1.FileName))
				e.Cancel = true;
		}

		protected override void Dispose(bool disposing)
		{
			// Owned components are disposed only on an explicit Dispose, not during finalization.
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}
	}
}
