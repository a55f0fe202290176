/*
 * Provides the text element for hours in the time slot descriptor column; it is constructed with
 * the text "99". The owning day view resolves its appearance before the base class fills in the
 * rest. A static helper gives each requested, still-unset font property either the large or the
 * small descriptor default, then clears that property's flag.
 */
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Element representing the hour in the time slot descriptor column
	/// </summary>
	public class HourUIElement : TextUIElement
	{
		/// <summary>
		/// Creates a new instance of the <see cref="HourUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		public HourUIElement(UIElement parent) : base( parent, "99")
		{}

		#region Overrides

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance of the time slot
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Runs before the base call, so the day view's hour settings are applied first and the
			// base only sees what is left.
			this.DayView.ResolveHourElementAppearance( ref appearance, ref requestedProps );
			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion // InitAppearance

		#endregion // Overrides

		#region Non-Public Methods

		#region DayView

		internal UltraDayView DayView
		{
			get
			{
				// The cast throws an InvalidCastException if this element sits under a control
				// that is not an UltraDayView.
				return (UltraDayView)this.Control;
			}
		}

		#endregion // DayView
  
		#region SetFontAppearanceDefaults

		/// <summary>
		/// Each of the six font properties follows the same rule. A property gets a default only if
		/// it is still requested and not already set, and its flag is then removed from
		/// requestedProps to mark it resolved.
		/// </summary>
		internal static void SetFontAppearanceDefaults(bool useLargeFont, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// font name
			if (0 != ( requestedProps & AppearancePropFlags.FontName ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )		
			{
				// For example, if useLargeFont is true and FontName is requested but unset, the
				// name becomes LARGE_FONT_NAME and the FontName bit is cleared. If the name was
				// already set, both the name and the flag are left untouched.
				appearance.FontData.Name =  useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_NAME: TimeSlotDescriptorUIElement.SMALL_FONT_NAME;
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			//Font Size
			if (0 != ( requestedProps & AppearancePropFlags.FontSize ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )		
			{
				appearance.FontData.SizeInPoints = (float)(useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_SIZE : TimeSlotDescriptorUIElement.SMALL_FONT_SIZE);
				requestedProps &= ~AppearancePropFlags.FontSize;
			}

			// font bold
			if (0 != ( requestedProps & AppearancePropFlags.FontBold ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )		
			{
				appearance.FontData.Bold = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_BOLD : TimeSlotDescriptorUIElement.SMALL_FONT_BOLD;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			// font italic
			if (0 != ( requestedProps & AppearancePropFlags.FontItalic ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontItalic ) )		
			{
				appearance.FontData.Italic = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_ITALIC : TimeSlotDescriptorUIElement.SMALL_FONT_ITALIC;
				requestedProps &= ~AppearancePropFlags.FontItalic;
			}

			// font underline
			if (0 != ( requestedProps & AppearancePropFlags.FontUnderline ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )		
			{
				appearance.FontData.Underline = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_UNDERLINE : TimeSlotDescriptorUIElement.SMALL_FONT_UNDERLINE;
				requestedProps &= ~AppearancePropFlags.FontUnderline;
			}
			
			// font strike out
			if (0 != ( requestedProps & AppearancePropFlags.FontStrikeout ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontStrikeout ) )		
			{
				// Strikeout is the last property handled; any requested flag outside these six
				// passes through unchanged.
				appearance.FontData.Strikeout = useLargeFont ? TimeSlotDescriptorUIElement.LARGE_FONT_STRIKEOUT : TimeSlotDescriptorUIElement.SMALL_FONT_STRIKEOUT;
				requestedProps &= ~AppearancePropFlags.FontStrikeout;
			}
		}

		#endregion SetFontAppearanceDefaults

		#endregion // Non-Public Methods
	}
}
