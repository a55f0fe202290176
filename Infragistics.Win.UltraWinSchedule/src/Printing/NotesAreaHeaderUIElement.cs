#region Using directives

using System.Windows.Forms;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{	
	/// <summary>
	/// The UI element for the NotesArea header
	/// </summary>
	public class NotesAreaHeaderUIElement : TextUIElement
	{
		#region Member Variables

		/// <summary>
		/// Height of the header's bottom border. NotesAreaUIElement adds one pixel to the header
		/// height to make room for it.
		/// </summary>
		internal const int NotesAreaHeaderBorderHeight = 1;
		#endregion

		#region Constructor

		public NotesAreaHeaderUIElement(UIElement parent, string text)
			: base(parent, text)
		{
		}

		#endregion

		#region Private Methods

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraSchedulePrintControl pc  = this.Control as UltraSchedulePrintControl;
			if (pc != null)
				pc.PrintDocument.ResolveNotesAreaHeaderAppearance(ref appearance, ref requestedProps);
		}
		#endregion

		#region Public Properties

		// Overrides to set the borders for the element. Only the
		// bottom border is drawn, as a solid border.

		/// <summary>
		/// Gets a value that indicates the border style of the UIElement.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// Returns only the bottom border
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Only the bottom edge is drawn, giving a rule beneath the header text.
				return Border3DSide.Bottom;
			}
		}

		protected override bool DrawsBackColor
		{
			get
			{
				return true;
			}
		}
		#endregion
	}
}
