/*
 * Draws a single calendar note as one line of text, with its appearance resolved from that note
 * through the print document. The note is stored as the element's PrimaryContext, and
 * InitAppearance reads it from there. The notes area reuses these elements across layouts through
 * Initialize.
 */
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents a UIElement that displays a single note in the printed notes area.
    /// </summary>
    public class CalendarInfoNoteItemUIElement : TextUIElement
    {
        // constructor
        //
        public CalendarInfoNoteItemUIElement(UIElement parent, Note note)
            : base(parent, note.Description)
        {
            this.Initialize(note);
        }

		/// <summary>
		/// Used both by the constructor and when an existing element is reused for another note, so
		/// the context and the text always point to the same note.
		/// </summary>
		internal void Initialize( Note note )
		{
			this.PrimaryContext = note;
			this.Text = note.Description;
		}
		
		#region InitAppearance

        /// <summary>
        /// When the control is not a print control, the appearance is left as it was passed in.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            UltraSchedulePrintControl printControl = this.Control as UltraSchedulePrintControl;

            if (printControl != null)
            {
                printControl.PrintDocument.ResolveNoteAppearance(this.PrimaryContext as Note, 
                    ref appearance, ref requestedProps);
            }
        }

        #endregion // InitAppearance

        #region BorderStyle

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion // BorderStyle

        #region BorderSides

        /// <summary>
        /// Only the bottom edge is drawn, which puts a separator line under each note.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.Bottom;
            }
        }

        #endregion // BorderSides

        #region DrawsBackColor
        /// <summary>
        /// Specifies if the back color should be drawn when this element is displayed on the screen.
        /// </summary>
        protected override bool DrawsBackColor
        {
            get
            {
                return true;
            }
        }
        #endregion DrawsBackColor
    }
}
