// Stand-in for the members of the core library (Infragistics.Win) that the grid part's Excel exporter
// calls: a graphics object for measuring (of a control, or of the screen when none is given), and whether
// any of a set of appearance properties is set on resolved appearance data.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static partial class DrawUtility
	{
		private static readonly Bitmap measureBitmap = new Bitmap(1, 1);

		/// <summary>A graphics object to measure with: the control's, or a screen-resolution bitmap's when <paramref name="control"/> is null.</summary>
		public static Graphics GetCachedGraphics(Control control)
		{
			return control != null && control.IsHandleCreated ? control.CreateGraphics() : Graphics.FromImage(measureBitmap);
		}

		/// <summary>Gives back a graphics object from <see cref="GetCachedGraphics"/>.</summary>
		public static void ReleaseCachedGraphics(Graphics graphics)
		{
			if (graphics != null)
				graphics.Dispose();
		}
	}

	public partial struct AppearanceData
	{
		/// <summary>True when any of <paramref name="props"/> is set.</summary>
		public bool HavePropertiesBeenSet(AppearancePropFlags props)
		{
			foreach (AppearancePropFlags flag in SingleFlags)
				if ((props & flag) != 0 && this.IsSet(flag))
					return true;
			return false;
		}
	}
}
