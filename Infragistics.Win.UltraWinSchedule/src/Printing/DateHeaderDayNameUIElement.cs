/*
 * Shows the day caption text in the date header area. Its appearance comes from the print
 * document, reached through its parent element.
 */
using System.Windows.Forms;

using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// <see cref="DateHeaderAreaUIElement"/>
    /// </summary>
    public class DateHeaderDayNameUIElement : TextUIElement
    {
		#region Constructor
	
		/// <summary>
		/// Constructs an instance of DateHeaderDayNameUIElement
		/// </summary>
		/// <param name="parent"></param>
		public DateHeaderDayNameUIElement(DateHeaderAreaUIElement parent) 
			: base( parent, string.Empty )
		{
		}

		#endregion // Constructor

		#region OVERRIDES
		#region InitAppearance

		/// <summary>
		/// The cast is valid because the constructor accepts only a DateHeaderAreaUIElement as
		/// parent. The call still depends on that parent's control being a print control.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			( (DateHeaderAreaUIElement)this.parentElement ).PrintDocument.ResolveDateHeaderDayAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance
		#endregion // OVERRIDES
	}
}
