// Written for this build: the designer's manage layouts page, which the first commit names and does not
// hold. It lists the grid's display layout and its kept layouts, edits the chosen one, and saves the
// display layout to a file or loads it from one.
using System;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class ManageLayoutsPageControl : SettingsPageControl
	{
		private readonly UltraGridBase grid;

		internal ManageLayoutsPageControl(UltraGridBase grid)
		{
			this.grid = grid;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			Button cmdSave = new Button();
			cmdSave.Text = "Save Layout...";
			cmdSave.AutoSize = true;
			cmdSave.Click += new EventHandler(this.cmdSave_Click);
			Button cmdLoad = new Button();
			cmdLoad.Text = "Load Layout...";
			cmdLoad.AutoSize = true;
			cmdLoad.Click += new EventHandler(this.cmdLoad_Click);
			buttons.Controls.Add(cmdSave);
			buttons.Controls.Add(cmdLoad);
			this.Controls.Add(buttons);
			this.FillLayouts();
		}

		private void FillLayouts()
		{
			int count = this.grid.Layouts.Count;
			string[] names = new string[count + 1];
			object[] items = new object[count + 1];
			names[0] = "DisplayLayout";
			items[0] = this.grid.DisplayLayout;
			for (int i = 0; i < count; i++)
			{
				names[i + 1] = this.grid.Layouts[i].Key;
				items[i + 1] = this.grid.Layouts[i];
			}
			this.Fill(names, items);
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				using (FileStream stream = File.Create(dialog.FileName))
					this.grid.DisplayLayout.Save(stream, PropertyCategories.All);
			}
		}

		private void cmdLoad_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				using (FileStream stream = File.OpenRead(dialog.FileName))
					this.grid.DisplayLayout.Load(stream, PropertyCategories.All);
			}
			this.RefreshSelected();
			this.OnDirtyStateChanged();
		}

		protected override void OnSettingChanged(object item)
		{
			this.grid.Invalidate();
		}
	}
}
