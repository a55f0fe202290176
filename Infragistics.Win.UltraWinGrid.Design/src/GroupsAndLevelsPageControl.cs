// Written for this build: the designer's groups and levels page, which the first commit names and does not
// hold. It lists the columns of a band outside row-layout mode and edits their headers (caption and
// visible position, which orders them).
using System;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class GroupsAndLevelsPageControl : SettingsPageControl
	{
		private UltraGridBand band;

		internal GroupsAndLevelsPageControl(UltraGridBand band)
		{
			this.Initialize(band);
		}

		/// <summary>Shows the headers of <paramref name="band"/>'s columns.</summary>
		internal void Initialize(UltraGridBand band)
		{
			this.band = band;
			int count = band == null ? 0 : band.Columns.Count;
			string[] names = new string[count];
			object[] items = new object[count];
			for (int i = 0; i < count; i++)
			{
				names[i] = band.Columns[i].Key;
				items[i] = band.Columns[i].Header;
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
