/*
 * Supplies fixed and derived colors for schedule drawing, depending on whether the application is
 * using visual themes. CurrentThemeIndex reads the current theme name through XPThemes and maps it
 * to one of four indices, and IsThemeActive tells the getters whether to use themed colors or
 * system colors. The remaining getters return constant colors or compute a color from an input
 * color by scaling and capping its channels.
 */
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    internal class Outlook2003Colors
	{
		internal const string SilverColorScheme = "Metallic";
		internal const string GreenColorScheme = "HomeStead";
		internal const string BlueColorScheme = "NormalColor";

		/// <summary>
		/// The four theme indices are assigned once in the static constructor, and
		/// CurrentThemeIndex returns one of them.
		/// </summary>
		static readonly int BLUE_THEME;
		static readonly int GREEN_THEME;
		static readonly int SILVER_THEME;
		static readonly int NO_THEME;

		static Outlook2003Colors()
		{
			BLUE_THEME = 0;
			GREEN_THEME = 1;
			SILVER_THEME = 2;
			NO_THEME = 3;
		}

		private Outlook2003Colors(){}


		private static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2 )
		{
			// The third color is Color.Empty with weight 0, so it adds nothing to the mix.
			return Outlook2003Colors.CombineRgbColors( color1, percent1, color2, percent2, Color.Empty, 0.0m );
		}

		private static Color CombineRgbColors( Color color1, decimal percent1, Color color2, decimal percent2, Color color3, decimal percent3 )
		{
			// Each weight is clamped to the range 0 to 1 before it is used.
			if ( percent1 < 0.0m )
				percent1 = 0.0m;
			else if ( percent1 > 1.0m )
				percent1 = 1.0m;

			if ( percent2 < 0.0m )
				percent2 = 0.0m;
			else if ( percent2 > 1.0m )
				percent2 = 1.0m;

			if ( percent3 < 0.0m )
				percent3 = 0.0m;
			else if ( percent3 > 1.0m )
				percent3 = 1.0m;

			// Each channel is a weighted sum, truncated toward zero and then clamped to 0–255. For
			// example, white at 0.5 plus black at 0.5 gives 127.5 per channel, which becomes 127.
			int red = (int)(color1.R * percent1 + color2.R * percent2 + color3.R * percent3);
			int green = (int)(color1.G * percent1 + color2.G * percent2 + color3.G * percent3);
			int blue = (int)(color1.B * percent1 + color2.B * percent2 + color3.B * percent3);

			if ( red < 0 )
				red = 0;
			else if ( red > 255 )
				red = 255;

			if ( green < 0 )
				green = 0;
			else if ( green > 255 )
				green = 255;

			if ( blue < 0 )
				blue = 0;
			else if ( blue > 255 )
				blue = 255;

			return Color.FromArgb( red, green, blue );		
		}

		private static int CurrentThemeIndex
		{
			// Themed colors are used only when the application and its controls are themed and a
			// theme name is present. "HomeStead" maps to green and "Metallic" to silver, and every
			// other name counts as blue.
			get
			{
				// Make sure we are themed...
				if (XPThemes.IsAppThemed && XPThemes.AppControlsThemeThemed &&
					 XPThemes.CurrentThemeName != null && XPThemes.CurrentThemeName.Length > 0)
				{
					// Theme Name
					string themeName = XPThemes.CurrentThemeName;

					// Check for the blue, green and silver theme...
					if ( themeName == Outlook2003Colors.GreenColorScheme )
						return GREEN_THEME;
					else if ( themeName == Outlook2003Colors.SilverColorScheme )
						return SILVER_THEME;
					else // Blue theme (since we support it anyway use as anything else we aren't recognizing!)
						return BLUE_THEME;
				}

				// We are not themed...
				return NO_THEME;
			}
		}

		private static bool IsThemeActive
		{
			get
			{ 
				return (Outlook2003Colors.CurrentThemeIndex != Outlook2003Colors.NO_THEME);	
			}
		}

		public static Color WorkingHourTimeSlotBackColor
		{
			get
			{
				return Color.FromArgb(255, 255, 213 );
			}
		}

		public static Color NonWorkingHourTimeSlotBackColor
		{
			get
			{
				return Color.FromArgb(255, 244, 188 );
			}
		}

		public static Color WorkingHourTimeSlotBorderColor
		{
			get
			{
				return Color.FromArgb(246, 219, 162 );
			}
		}

		public static Color NonWorkingHourTimeSlotBorderColor
		{
			get
			{
				return Color.FromArgb(234, 208, 152 );
			}
		}

		public static Color GetTodayHeaderBackColor2( Color backColor )
		{
			if ( IsThemeActive )
			{
				Color color1 = Color.FromArgb(221, 176, 69);
				// 255 divided by a byte channel is integer division, which is then scaled by 30.
				// For example, a back color of (100, 200, 0) gives offsets of 60, 30 and 30. Added
				// to 221, 176 and 69 and capped at 255, that yields (255, 206, 99).
				double r1 = backColor.R > 0 ? 255 / backColor.R * 30d : 30d;
				double g1 = backColor.G > 0 ? 255 / backColor.G * 30d : 30d;
				double b1 = backColor.B > 0 ? 255 / backColor.B * 30d : 30d;
				return Color.FromArgb( Math.Min( (int)(color1.R + r1), 255 ), Math.Min( (int)(color1.G + g1), 255 ), Math.Min( (int)(color1.B + b1), 255 ) ); 
			}
			// Without an active theme, the input color is ignored and the system control color is
			// returned.
			return SystemColors.Control; 
		}

		public static Color GetIntraHourTimeSlotBorderColor( Color evenHourBorderColor )
		{
			// A fixed set of known even-hour border colors each map to a fixed intra-hour color.
			// Any other color falls through to the scaling below.
			if ( evenHourBorderColor.R == 186 && evenHourBorderColor.G == 209 && evenHourBorderColor.B == 162 )
			{
				return Color.FromArgb( 205, 228, 180 );
			}
			else if ( evenHourBorderColor.R == 140 && evenHourBorderColor.G == 180 && evenHourBorderColor.B == 104 )
			{
				return Color.FromArgb( 168, 203, 138 );
			}
			else if ( evenHourBorderColor.R == 161 && evenHourBorderColor.G == 175 && evenHourBorderColor.B == 204 )
			{
				return Color.FromArgb( 193, 201, 219 );
			}
			else if ( evenHourBorderColor.R == 97 && evenHourBorderColor.G == 116 && evenHourBorderColor.B == 152 )
			{
				return Color.FromArgb( 128, 147, 181 );
			}
			else if ( evenHourBorderColor.R == 197 && evenHourBorderColor.G == 163 && evenHourBorderColor.B == 171 )
			{
				return Color.FromArgb( 218, 189, 199 );
			}
			else if ( evenHourBorderColor.R == 156 && evenHourBorderColor.G == 101 && evenHourBorderColor.B == 122 )
			{
				return Color.FromArgb( 180, 124, 149 );
			}
			else if ( evenHourBorderColor.R == 145 && evenHourBorderColor.G == 182 && evenHourBorderColor.B == 173 )
			{
				return Color.FromArgb( 174, 202, 195 );
			}
			else if ( evenHourBorderColor.R == 84 && evenHourBorderColor.G == 142 && evenHourBorderColor.B == 128 )
			{
				return Color.FromArgb( 123, 168, 156 );
			}
			else if ( evenHourBorderColor.R == 225 && evenHourBorderColor.G == 166 && evenHourBorderColor.B == 118 )
			{
				return Color.FromArgb( 238, 196, 163 );
			}
			else if ( evenHourBorderColor.R == 202 && evenHourBorderColor.G == 131 && evenHourBorderColor.B == 71 )
			{
				return Color.FromArgb( 235, 167, 113 );
			}
			else if ( evenHourBorderColor.R == 222 && evenHourBorderColor.G == 164 && evenHourBorderColor.B == 166 )
			{
				return Color.FromArgb( 233, 187, 189 );
			}
			else if ( evenHourBorderColor.R == 179 && evenHourBorderColor.G == 100 && evenHourBorderColor.B == 101 )
			{
				return Color.FromArgb( 210, 129, 131 );
			}
			else if ( evenHourBorderColor.R == 172 && evenHourBorderColor.G == 181 && evenHourBorderColor.B == 169 )
			{
				return Color.FromArgb( 196, 207, 191 );
			}
			else if ( evenHourBorderColor.R == 102 && evenHourBorderColor.G == 100 && evenHourBorderColor.B == 89 )
			{
				return Color.FromArgb( 129, 138, 122 );
			}
			else if ( evenHourBorderColor.R == 84 && evenHourBorderColor.G == 203 && evenHourBorderColor.B == 204 )
			{
				return Color.FromArgb( 144, 226, 227 );
			}
			else if ( evenHourBorderColor.R == 0 && evenHourBorderColor.G == 151 && evenHourBorderColor.B == 153 )
			{
				return Color.FromArgb( 0, 186, 187 );
			}
			else if ( evenHourBorderColor.R == 185 && evenHourBorderColor.G == 169 && evenHourBorderColor.B == 216 )
			{
				return Color.FromArgb( 210, 199, 230 );
			}
			else if ( evenHourBorderColor.R == 118 && evenHourBorderColor.G == 99 && evenHourBorderColor.B == 155 )
			{
				return Color.FromArgb( 155, 136, 194 );
			}
			else if ( evenHourBorderColor.R == 177 && evenHourBorderColor.G == 177 && evenHourBorderColor.B == 177 )
			{
				return Color.FromArgb( 204, 204, 204 );
			}
			else if ( evenHourBorderColor.R == 121 && evenHourBorderColor.G == 121 && evenHourBorderColor.B == 121 )
			{
				return Color.FromArgb( 189, 189, 189 );
			}
			// The channels are scaled by 1.035, 1.09 and 1.19, truncated, and capped at 255. For
			// example, gray (240, 240, 240) becomes (248, 255, 255).
			int r = (int)(evenHourBorderColor.R * 1.035f);
			r = Math.Min( r, 255 ); 
			int g = (int)(evenHourBorderColor.G * 1.09f);
			g = Math.Min( g, 255 ); 
			int b = (int)(evenHourBorderColor.B * 1.19f);
			b = Math.Min( b, 255 ); 
			return Color.FromArgb( r, g, b );
		}

		public static Color GetSelectedDayBackColor( bool supportThemes )
		{
			// The themed color needs both an active theme and supportThemes. If either is missing,
			// the non-themed color is used.
			if ( IsThemeActive )
			{
				if ( supportThemes )
					return Office2003Colors.OutlookNavPaneSelectedGroupHeaderGradientLight;
			}
			return Infragistics.Shared.XPItemColor.HighlightStateToolPressed;
		}

		public static Color GetMonthHeaderColor( bool supportThemes )
		{
			if ( IsThemeActive )
			{
				if ( supportThemes )
					return Office2003Colors.DockAreaGradientDark;
			}
			return SystemColors.Control;
		}

		public static Color GetTodayBorderColor( bool supportThemes )
		{
			if ( IsThemeActive )
			{
				if ( supportThemes )
					return Color.FromArgb( 187, 85, 3 );
			}
			return SystemColors.Highlight;
		}
		

	}
}
