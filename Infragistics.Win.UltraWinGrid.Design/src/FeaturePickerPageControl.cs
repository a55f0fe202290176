// Written for this build: the designer's feature picker page, which the first commit names and does not
// hold. It lists the grid-wide settings (the layout, its override and add-new box, and each band's
// override) and edits the chosen one.
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class FeaturePickerPageControl : SettingsPageControl
	{
		private UltraGridBase grid;

		/// <summary>Takes the grid whose features are picked; the page is filled when InitializeEnd runs.</summary>
		internal void InitializeBegin(Type gridType, UltraGridBase grid, bool isQuickStart)
		{
			this.grid = grid;
		}

		/// <summary>Fills the page from the grid given to InitializeBegin.</summary>
		internal void InitializeEnd()
		{
			if (this.grid == null)
				return;
			UltraGridLayout layout = this.grid.DisplayLayout;
			ArrayList names = new ArrayList(new string[] { "Layout", "Override", "AddNewBox" });
			ArrayList items = new ArrayList(new object[] { layout, layout.Override, layout.AddNewBox });
			foreach (UltraGridBand band in layout.Bands)
			{
				names.Add(band.Key + " Override");
				items.Add(band.Override);
			}
			this.Fill((string[])names.ToArray(typeof(string)), items.ToArray());
		}

		protected override void OnSettingChanged(object item)
		{
			this.grid.Invalidate();
		}
	}
}
