using System;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// UI element that represents the selection area in the day number elements.
	/// This area contains the background color for the Today's date to make it standout.
	/// </summary>
	public class CurrentDayNumberSelectionAreaUIElement : UIElement
	{
        #region Private/Internal Variables

        private string text = string.Empty;

        #endregion Private/Internal Variables

		/// <summary>
		/// Constructor.
		/// </summary>
		public CurrentDayNumberSelectionAreaUIElement( UIElement parent, string text ) : base( parent )
		{
            // The same text setter is used by the constructor and by reuse from
            // PositionChildElements, so a reused element shows the current day number.
            Initialize( text );
		}

        internal void Initialize( string text )
        {
            this.text = text;
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = ChildElements;
            childElementsCollection = null;
            TextUIElement textElem = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), 
                true) as TextUIElement;
            if (null == textElem)
                textElem = new TextUIElement(this, text);
            else
                textElem.Text = text;
            textElem.Rect = RectInsideBorders;
            ChildElements.Add(textElem);
        }

		/// <summary>
		/// Initializes appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
			// Resolve using ResolveSelectedDayHeaderAppearance.
			//
			calendar.ResolveSelectedDayHeaderAppearance( DateTime.Today, ref appearance, ref requestedProps );
		}
	}
}
