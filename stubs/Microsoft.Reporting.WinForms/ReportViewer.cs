// Stand-in for the report viewer control (Microsoft.Reporting.WinForms), written from EltaRia.WindowsUI's ReportControl
// and ReportForm. It lays out no report body: RefreshReport shows the report's title, then each data
// set as a table of its fields, one row per item of the data source handed to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>Shows a <see cref="LocalReport"/>.</summary>
    public class ReportViewer : UserControl
    {
        private readonly LocalReport _localReport = new LocalReport();

        public ReportViewer()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public LocalReport LocalReport
        {
            get { return _localReport; }
        }

        /// <summary>Processes the report with its data sources and shows it.</summary>
        public void RefreshReport()
        {
            SuspendLayout();
            while (Controls.Count > 0)
                Controls[0].Dispose();

            // Docked to the top in the order added: each new control goes to the front, which a
            // top dock places below the ones before it.
            Add(new Label { Text = _localReport.Title, Font = new Font(Font.FontFamily, 14f, FontStyle.Bold), AutoSize = false, Height = 32 });
            foreach (KeyValuePair<string, IList<KeyValuePair<string, string>>> dataSet in _localReport.DataSets)
            {
                DataTable table = new DataTable(dataSet.Key);
                foreach (KeyValuePair<string, string> field in dataSet.Value)
                    table.Columns.Add(field.Key);
                ReportDataSource source = _localReport.DataSources[dataSet.Key];
                if (source != null && source.Value != null)
                {
                    IEnumerable items = source.Value as IEnumerable;
                    if (items == null || source.Value is string)
                        items = new object[] { source.Value };
                    foreach (object item in items)
                    {
                        PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                        DataRow row = table.NewRow();
                        foreach (KeyValuePair<string, string> field in dataSet.Value)
                        {
                            PropertyDescriptor property = properties.Find(field.Value, true);
                            row[field.Key] = property == null ? null : Convert.ToString(property.GetValue(item));
                        }
                        table.Rows.Add(row);
                    }
                }

                Add(new Label { Text = dataSet.Key, Font = new Font(Font, FontStyle.Bold), AutoSize = false, Height = 20 });
                DataGridView grid = new DataGridView();
                grid.Name = dataSet.Key;
                grid.ReadOnly = true;
                grid.BackgroundColor = SystemColors.Window;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.RowHeadersVisible = false;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                grid.DataSource = table;
                grid.CellPainting += OnGridCellPainting;
                grid.Height = grid.ColumnHeadersHeight + Math.Max(table.Rows.Count, 1) * grid.RowTemplate.Height + SystemInformation.HorizontalScrollBarHeight + 4;
                Add(grid);
            }
            ResumeLayout(true);
        }

        /// <summary>Mono's view takes a cell's "&amp;" for a mnemonic and hides it: such a text is drawn as it is.</summary>
        private static void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            string text = e.FormattedValue as string;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || text == null || text.IndexOf('&') < 0)
                return;
            e.Paint(e.CellBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
            Color color = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, Rectangle.Inflate(e.CellBounds, -2, 0), color,
                TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        private void Add(Control control)
        {
            control.Dock = DockStyle.Top;
            Controls.Add(control);
            control.BringToFront();
        }
    }
}
