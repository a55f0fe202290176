#region Using directives


#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// The UI Element for the FieldLabel of the printed memo appointment. This element
	/// uses the MemoItemUIElement as its Parent
	/// </summary>
	public class MemoFieldLabelUIElement : TextUIElement
	{
		#region Constructor

		public MemoFieldLabelUIElement(MemoItemUIElement parent) : base(parent, string.Empty)
		{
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
			this.PrintControl.PrintDocument.ResolveMemoFieldLabelAppearance(ref appearance, ref requestedProps);
		}

		#endregion
	}
}
