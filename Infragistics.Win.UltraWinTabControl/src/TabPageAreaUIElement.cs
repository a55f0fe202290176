using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Summary description for TabPageAreaUIElement.
	/// </summary>
	public class TabPageAreaUIElement : UIElement
	{
		#region Priavte Data Members

		// Store the tabcontrol so we can reference it in functions.
		//
		private UltraTabControlBase tabControl;

		#endregion Priavte Data Members

		#region Constructor
		public TabPageAreaUIElement(UIElement parent, UltraTabControlBase tabControl) : base(parent)
		{
			this.tabControl = tabControl;
		}
		#endregion Constructor

		#region BorderSides
		/// <summary>
		/// Returns the borders to draw, which are the border sides of the tab control.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return this.TabControl.BorderSides;
			}
		}
		#endregion BorderSides

		#region BorderStyle
		/// <summary>
		/// Returns the tab page border style of the tab manager.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				//return the value from the Tab Group manager
				//
				return this.tabControl.TabManager.TabPageBorderStyle;
			}
		}
		#endregion BorderStyle

		#region DrawBorders
		/// <summary>
		/// Draw the borders.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Sides come from the tab control, so page borders line up with the control's own
			// border sides.
			System.Windows.Forms.Border3DSide borderSide = this.BorderSides;
			UIElementBorderStyle style	   = this.BorderStyle;

			// When only some of the sides are bordered and the border style is raised,
			// draw button borders on those sides. Otherwise call the base's DrawBorders.
			//
			switch ( borderSide )
			{
				// With no sides or all sides bordered, the base routine draws the border.
				case 0:
				case System.Windows.Forms.Border3DSide.All:
					break;
				default:
					// A partial set of sides with Raised style is drawn as button borders on those
					// sides alone; the base routine is then skipped.
					if ( style == UIElementBorderStyle.Raised )
					{
						drawParams.DrawButtonBorders( UIElementButtonStyle.Button, default(UIElementButtonState), borderSide );
						return;
					}
					break;
			}

			base.DrawBorders( ref drawParams );
		}
		#endregion DrawBorders
		
		#region DrawTheme

		/// <summary>
		/// Draws the XP Theme.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note</b>: In most cases, themes will be supported through <see cref="Infragistics.Win.UIElementRole"/></para>
		/// 
		/// </remarks>
		/// <param name="drawParams"><see cref="Infragistics.Win.UIElementDrawParams"/></param>
		/// <returns>Returns true if the theme was drawn</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Only the PropertyPage styles draw a theme pane; every other style returns false and
			// falls back to normal drawing.
			switch ( tabControl.Style )
			{
				case UltraTabControlStyle.PropertyPage:
				case UltraTabControlStyle.PropertyPageSelected:
					break;
				default:
					return false;
			}

			// Increase the rect and call the DrawTabPane method. Increasing the 
			// rect is necessary since DrawTabPane doesn't draw at the edge(s) of the rect.
			Rectangle rect = this.Rect;
			// The clip stays the original invalid rect, so growing rect never paints outside the
			// invalidated area.
			Rectangle clipRect = drawParams.InvalidRect;
			
			// Border sides are the sides of the opposite elements all combined together
			System.Windows.Forms.Border3DSide borderSides = this.TabControl.BorderSides;

			// if not dock to left, expand outwards by 1
			if( 0 == ( borderSides & System.Windows.Forms.Border3DSide.Left ) )
			{
				// The checks form an else-if chain, so only the first side missing from
				// borderSides is widened. With both Left and Top missing, only X and Width change.
				rect.X -= 1;
				rect.Width += 1;
			}
				// if not dock to top, expand outwards by 1
			else if( 0 == ( borderSides & System.Windows.Forms.Border3DSide.Top ) )
			{
				rect.Y -= 1;
				rect.Height += 1;
			}
				// if not dock to right, expand outwards by 3
				// We need to expand by + 3 because DrawTabPane doesn't draw the right edge unless it has to.
			else if( 0 == ( borderSides & System.Windows.Forms.Border3DSide.Right ) )
			{
				// Only the width grows and the origin stays put, so the 3 extra pixels lie outside
				// the right edge.
				rect.Width += 3;
			}
				// if not dock to bottom, expand outwards by 3
				// We need to expand by + 3 because DrawTabPane doesn't draw the bottom edge unless it has to.
			else if( 0 == ( borderSides & System.Windows.Forms.Border3DSide.Bottom ) )
			{
				rect.Height += 3;
			}

            return XPThemes.Tab.DrawTabPane(ref drawParams, rect, clipRect);
		}
		#endregion DrawTheme

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Avoid trying to resolve appearance if the control is disposed
			// or currently being disposed.
			// 
			if ( this.tabControl.Disposing || this.tabControl.IsDisposed )
				return;

			// The page area takes the control's client-area appearance and sets none of its own.
			this.tabControl.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region TabControl

		/// <summary>
		/// Returns the <see cref="UltraTabControl"/> instance that this tab page belongs to.
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get { return this.tabControl; }
		}

		#endregion TabControl
	}
}
