/*
 * Saves and restores each UltraGrid's display layout per user, in a file named after the grid plus
 * ".dat", inside a product-named folder under roaming application data. Loading does nothing until
 * a layout has been saved.
 */
using System;
using System.IO;
using EltaRia.BusinessLayer;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace EltaRia.WindowsUI
{
	public class GridLayouts
	{
		private static string GetFileName(string name)
		{
			return name + ".dat";
		}

		private static string GetUserDataPath()
		{
			string strAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			strAppData = System.IO.Path.Combine(strAppData, System.Windows.Forms.Application.ProductName);
			// Creating the folder here lets both load and save rely on it existing.
			if (!Directory.Exists(strAppData))
			{
				Directory.CreateDirectory(strAppData);
			}
			return strAppData;
		}

		private static string GetUserDataFile(string name)
		{
			return System.IO.Path.Combine(GetUserDataPath(), GetFileName(name));
		}
		public static void LoadGridLayout(Infragistics.Win.UltraWinGrid.UltraGrid grid)
		{
			// Grids with the same Name share one file.
			string str =  GetUserDataFile(grid.Name);
			if(File.Exists(str))
			{
				FileStream fs = new FileStream( str,  FileMode.Open );
				fs.Seek(0, SeekOrigin.Begin);
				grid.DisplayLayout.Load(fs);
				fs.Close();
			}
		}
	
		public static void SaveGridLayout(Infragistics.Win.UltraWinGrid.UltraGrid grid)
		{
			string str =  GetUserDataFile(grid.Name);
			// FileMode.Create replaces any earlier layout file rather than appending to it.
			FileStream fs = new FileStream( str,  FileMode.Create );
			fs.Seek(0, SeekOrigin.Begin);
			grid.DisplayLayout.Save(fs, PropertyCategories.All);
			fs.Close();
		}
	
	}
}
