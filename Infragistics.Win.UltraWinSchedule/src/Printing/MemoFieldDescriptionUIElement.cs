#region Using directives


#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// The UI Element for the Description field of the printed memo appointment. This element
	/// uses the MemoItemUIElement as its Parent
	/// </summary>
	public class MemoFieldDescriptionUIElement : TextUIElement
	{
		#region Constructor

		public MemoFieldDescriptionUIElement(MemoItemUIElement parent) : base(parent, string.Empty)
		{
			// Wrapping and multiple lines let a long description flow inside the fixed height
			// given by its parent.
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
			// Description text is deliberately resolved with the memo field value appearance. This
			// requires the element to be hosted in an UltraSchedulePrintControl.
			this.PrintControl.PrintDocument.ResolveMemoFieldValueAppearance(ref appearance, ref requestedProps);
		}

		#endregion
	}
}
