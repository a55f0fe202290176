using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Summary description for CalendarLookConverter.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class CalendarLookConverter : ComponentConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarLookConverter"/> class.
		/// </summary>
		public CalendarLookConverter() : base(typeof(UltraCalendarLook))
		{
		}

		/// <summary>
		/// Returns false so that no properties are exposed by this converter.
		/// </summary>
		/// <param name="context">The context.</param>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{ 
			// With no properties supported, a property grid shows the calendar look as a single
			// collapsed entry rather than an expandable list.
			return false;
		}
	}
}
