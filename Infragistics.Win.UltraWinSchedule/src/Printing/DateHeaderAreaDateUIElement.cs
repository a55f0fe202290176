using System.Windows.Forms;

using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents a UIElement used in DateHeaderAreaUIElement
    /// </summary>
    public class DateHeaderAreaDateUIElement : TextUIElement
    {
		#region Constructor
	
		/// <summary>
		/// Constructs an instance of DateHeaderAreaDateUIElement
		/// </summary>
		/// <param name="parent"></param>
		public DateHeaderAreaDateUIElement(DateHeaderAreaUIElement parent) 
			: base( parent, string.Empty )
		{
		}

		#endregion // Constructor
	}
}
