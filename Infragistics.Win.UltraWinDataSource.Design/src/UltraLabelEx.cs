/*
 * Defines a label style enum and a label subclass that, for the two Outlook navigation pane header
 * styles, supplies default gradient back colors, a vertical gradient and a fore color while
 * appearance is being resolved. Setting Style validates the value and dirties the child UI
 * elements so the next paint resolves appearance again under the new style. In ResolveAppearance
 * each default is applied only when the caller still requests that property and the appearance has
 * not already set it, so explicit settings win. Each property filled here has its bit cleared from
 * requestedProps before the rest is handed to the base class; the Default style adds nothing and
 * leaves everything to the base.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;


namespace Infragistics.Win
{
	/// <summary>
	/// Style of an ultralabel
	/// </summary>
	public enum UltraLabelExStyle
	{
		/// <summary>
		/// Default Style
		/// </summary>
		Default = 0,
				
		/// <summary>
		/// The current group header of Shortcut bar(e.i. Office2003 Outlook like) inside UltraNavigationPane
		/// </summary>
		Office2003OutlookNavPaneCurrentGroupHeader = 1,

		/// <summary>
		/// The group header of Shortcut bar(e.i. Office2003 Outlook like) inside UltraNavigationPane
		/// </summary>
		Office2003OutlookNavPaneGroupHeader = 2,
	}

	/// <summary>
	/// Label whose Style picks built-in header colors that only fill gaps left by its explicit
	/// appearance.
	/// </summary>
	public class UltraLabelEx : Infragistics.Win.Misc.UltraLabel
	{
		public UltraLabelEx()
		{
		}

		/// <summary>
		/// Starts at Default, which matches the DefaultValue attribute, so the designer does not
		/// serialize an unchanged Style.
		/// </summary>
		private UltraLabelExStyle style = UltraLabelExStyle.Default;
		[DefaultValue(UltraLabelExStyle.Default)]
		public UltraLabelExStyle Style
		{
			get 
			{
				return this.style;
			}
			set 
			{
				// Returning early on an unchanged value skips both validation and the dirtying of
				// child elements.
				if (this.style == value)
					return;

				// IsDefined rejects integers cast to the enum outside the declared members, so
				// (UltraLabelExStyle)5 throws while 0, 1 and 2 pass.
				if (!System.Enum.IsDefined(typeof(UltraLabelExStyle), value))
					throw new InvalidEnumArgumentException("Invalid value for " + "UltraLabelEx" + " Style!", (int)value, typeof(UIElementBorderStyle));

				this.style = value;
				// Dirtying child elements makes the next paint rebuild them and call
				// ResolveAppearance again with the new style.
				this.ControlUIElement.DirtyChildElements(true);
			}
		}

		public override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			switch (this.style)
			{
				case UltraLabelExStyle.Office2003OutlookNavPaneCurrentGroupHeader:
				{
					// Example: requestedProps asks for BackColor and ForeColor and the appearance
					// already has ForeColor set; only BackColor gets the light gradient color and
					// loses its bit, and the ForeColor bit stays set for the base class.
					if (!appearance.HasPropertyBeenSet((AppearancePropFlags)(long)(AppearancePropFlags.BackColor)) &&
						0 != (((long)requestedProps) & ((long)(AppearancePropFlags.BackColor))))
					{
						appearance.BackColor = Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
						// Clearing the bit marks BackColor as resolved, so the base call below is
						// no longer asked to supply it.
						requestedProps = (AppearancePropFlags)unchecked((long)requestedProps & ~(long)(AppearancePropFlags.BackColor));
					}

					if (!appearance.HasPropertyBeenSet((AppearancePropFlags)(long)(AppearancePropFlags.BackColor2)) &&
						0 != (((long)requestedProps) & ((long)(AppearancePropFlags.BackColor2))))
					{
						appearance.BackColor2 = Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
						requestedProps = (AppearancePropFlags)unchecked((long)requestedProps & ~(long)(AppearancePropFlags.BackColor2));
					}

					if (!appearance.HasPropertyBeenSet((AppearancePropFlags)(long)(AppearancePropFlags.BackGradientStyle)) &&
						0 != (((long)requestedProps) & ((long)(AppearancePropFlags.BackGradientStyle))))
					{
						appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
						requestedProps = (AppearancePropFlags)unchecked((long)requestedProps & ~(long)(AppearancePropFlags.BackGradientStyle));
					}

					if (!appearance.HasPropertyBeenSet((AppearancePropFlags)(long)(AppearancePropFlags.ForeColor)) &&
						0 != (((long)requestedProps) & ((long)(AppearancePropFlags.ForeColor))))
					{
						appearance.ForeColor = Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
						requestedProps = (AppearancePropFlags)unchecked((long)requestedProps & ~(long)(AppearancePropFlags.ForeColor));
					}

					break;
				}
				// Same four checks as the current group header, but with the non-current header
				// gradient and fore colors.
				case UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader:
				{
					if (!appearance.HasPropertyBeenSet((AppearancePropFlags)(long)(AppearancePropFlags.BackColor)) &&
						0 != (((long)requestedProps) & ((long)(AppearancePropFlags.BackColor))))
					{
						appearance.BackColor = Office2003Colors.OutlookNavPaneGroupHeaderGradientLight;
						requestedProps = (AppearancePropFlags)unchecked((long)requestedProps & ~(long)(AppearancePropFlags.BackColor));
					}

					if (!appearance.HasPropertyBeenSet((AppearancePropFlags)(long)(AppearancePropFlags.BackColor2)) &&
						0 != (((long)requestedProps) & ((long)(AppearancePropFlags.BackColor2))))
					{
						appearance.BackColor2 = Office2003Colors.OutlookNavPaneGroupHeaderGradientDark;
						requestedProps = (AppearancePropFlags)unchecked((long)requestedProps & ~(long)(AppearancePropFlags.BackColor2));
					}

					if (!appearance.HasPropertyBeenSet((AppearancePropFlags)(long)(AppearancePropFlags.BackGradientStyle)) &&
						0 != (((long)requestedProps) & ((long)(AppearancePropFlags.BackGradientStyle))))
					{
						appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
						requestedProps = (AppearancePropFlags)unchecked((long)requestedProps & ~(long)(AppearancePropFlags.BackGradientStyle));
					}

					if (!appearance.HasPropertyBeenSet((AppearancePropFlags)(long)(AppearancePropFlags.ForeColor)) &&
						0 != (((long)requestedProps) & ((long)(AppearancePropFlags.ForeColor))))
					{
						appearance.ForeColor = Office2003Colors.OutlookNavPaneGroupHeaderForecolor;
						requestedProps = (AppearancePropFlags)unchecked((long)requestedProps & ~(long)(AppearancePropFlags.ForeColor));
					}

					break;
				}
			}

			//resolve rest props by Base
			base.ResolveAppearance(ref appearance, ref requestedProps);
		}

	}
}
