// Written for this build: the designer's row layout page, which the first commit names and does not hold.
// It lists the columns of a band in row-layout mode and edits where each lies in the layout (origin,
// span, label position and sizes).
using System;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class RowLayoutPageControl : SettingsPageControl
	{
		private UltraGridBand band;

		internal RowLayoutPageControl(UltraGridBand band)
		{
			this.Initialize(band);
		}

		/// <summary>Shows the row layout of <paramref name="band"/>'s columns.</summary>
		internal void Initialize(UltraGridBand band)
		{
			this.band = band;
			int count = band == null ? 0 : band.Columns.Count;
			string[] names = new string[count];
			object[] items = new object[count];
			for (int i = 0; i < count; i++)
			{
				names[i] = band.Columns[i].Key;
				items[i] = band.Columns[i].RowLayoutColumnInfo;
			}
			this.Fill(names, items);
		}

		protected override void OnSettingChanged(object item)
		{
			if (this.band.Layout != null && this.band.Layout.Grid != null)
				this.band.Layout.Grid.Invalidate();
		}
	}
}
