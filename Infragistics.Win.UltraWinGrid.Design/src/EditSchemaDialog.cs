// Written for this build: the designer's schema editor for a grid without a bound data source, which the
// first commit names and does not hold. It edits a data source that holds the grid's bands and columns;
// OK gives the grid that structure.
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class EditSchemaDialog : Form
	{
		private readonly UltraGridBase grid;
		private readonly UltraDataSource dataSource = new UltraDataSource();
		private bool isDirty;
		private bool updatesApplied;

		internal EditSchemaDialog(UltraGridDesignerDialog designerDialog, UltraGridBase grid)
		{
			this.grid = grid;
			this.Owner = designerDialog;
			this.Text = Shared.SR.GetString("EditSchema_Title");
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.ClientSize = new System.Drawing.Size(520, 400);
			foreach (UltraGridBand band in grid.DisplayLayout.Bands)
				if (band.ParentBand == null)
				{
					foreach (UltraGridColumn column in band.Columns)
						this.dataSource.Band.Columns.Add(column.Key, column.DataType);
					break;
				}
			PropertyGrid propertyGrid = new PropertyGrid();
			propertyGrid.Dock = DockStyle.Fill;
			propertyGrid.SelectedObject = this.dataSource.Band;
			propertyGrid.PropertyValueChanged += delegate(object s, PropertyValueChangedEventArgs e) { this.isDirty = true; };
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;
			Button cmdCancel = new Button();
			cmdCancel.Text = Shared.SR.GetString("EditSchema_BtnCancel");
			cmdCancel.DialogResult = DialogResult.Cancel;
			Button cmdOK = new Button();
			cmdOK.Text = Shared.SR.GetString("EditSchema_BtnOK");
			cmdOK.Click += new EventHandler(this.cmdOK_Click);
			buttons.Controls.Add(cmdCancel);
			buttons.Controls.Add(cmdOK);
			this.CancelButton = cmdCancel;
			this.Controls.Add(propertyGrid);
			this.Controls.Add(buttons);
		}

		/// <summary>Whether the schema was changed in the dialog.</summary>
		internal bool IsDirty { get { return this.isDirty || this.updatesApplied; } }

		/// <summary>Whether the changed schema was given to the grid.</summary>
		internal bool UpdatesApplied { get { return this.updatesApplied; } }

		private void cmdOK_Click(object sender, EventArgs e)
		{
			if (this.isDirty)
			{
				((IGridDesignInfo)this.grid).ExtractDataStructure(this.dataSource, string.Empty);
				this.updatesApplied = true;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
