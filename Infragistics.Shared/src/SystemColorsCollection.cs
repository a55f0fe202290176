/*
 * Builds a colors collection whose FillColors override fills it with 26 standard Windows system
 * colors from SystemColors, one Add call per color, in alphabetical order of the color names.
 */
using System.Drawing;

namespace Infragistics.Shared
{
	/// <summary>
	/// A collection fo system colors.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SystemColorsCollection : ColorsCollectionBase
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SystemColorsCollection() 
		{
		}

		/// <summary>
		/// Fills the collection with the system bolors.
		/// </summary>
		protected override void FillColors()
		{
			// Each entry is a System.Drawing system color, so its actual RGB value follows the
			// user's current Windows display settings rather than being fixed.
			this.Add( SystemColors.ActiveBorder );
			this.Add( SystemColors.ActiveCaption );
			this.Add( SystemColors.ActiveCaptionText );
			this.Add( SystemColors.AppWorkspace );
			this.Add( SystemColors.Control );
			this.Add( SystemColors.ControlDark );
			this.Add( SystemColors.ControlDarkDark );
			this.Add( SystemColors.ControlLight );
			this.Add( SystemColors.ControlLightLight );
			this.Add( SystemColors.ControlText );
			this.Add( SystemColors.Desktop );
			this.Add( SystemColors.GrayText );
			this.Add( SystemColors.Highlight );
			this.Add( SystemColors.HighlightText );
			// The calls are kept in alphabetical order by name, so insert any new color at its
			// sorted position.
			this.Add( SystemColors.HotTrack );
			this.Add( SystemColors.InactiveBorder );
			this.Add( SystemColors.InactiveCaption );
			this.Add( SystemColors.InactiveCaptionText );
			this.Add( SystemColors.Info );
			this.Add( SystemColors.InfoText );
			this.Add( SystemColors.Menu );
			this.Add( SystemColors.MenuText );
			this.Add( SystemColors.ScrollBar );
			this.Add( SystemColors.Window );
			this.Add( SystemColors.WindowFrame );
			this.Add( SystemColors.WindowText );
		}
	}
}
