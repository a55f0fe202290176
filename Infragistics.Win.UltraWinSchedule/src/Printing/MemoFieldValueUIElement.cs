#region Using directives


#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// The UI Element for the FieldValue field of the printed memo appointment. This element
	/// uses the MemoItemUIElement as its Parent
	/// </summary>
	public class MemoFieldValueUIElement : TextUIElement
	{
		#region Constructor

		public MemoFieldValueUIElement(MemoItemUIElement parent) : base(parent, string.Empty)
		{
			// Wrapping and multiple lines let a long value flow within the row height that the
			// memo layout assigns.
			base.WrapText = true;
			base.MultiLine = true;
		}

		#endregion

		#region Private Properties

		private UltraSchedulePrintControl PrintControl
		{
			get { return this.Control as UltraSchedulePrintControl; }
		}

		#endregion

		#region Private Methods

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Appearance comes from the print document, so this requires the element to be hosted
			// in an UltraSchedulePrintControl.
			this.PrintControl.PrintDocument.ResolveMemoFieldValueAppearance(ref appearance, ref requestedProps);
		}

		#endregion
	}
}
