using System;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	#region CurrentDayNumberSelectionAreaUIElement

	/// <summary>
	/// Provides the background when drawing the current day number
	/// </summary>
	/// <remarks>
	/// <para class="body">This is basically a black square
	/// with the day number displayed within it. The square
	/// size is determined by the day number to limit the amount
	/// of black space since the drawing is cheaper than creating
	/// the image.
	/// </para>
	/// </remarks>
	/// <seealso cref="DayNumberUIElement"/>
	public class CurrentDayNumberSelectionAreaUIElement : UIElement
	{
        /// <summary>
        /// Initialize always overwrites this, so the empty default matters only before the
        /// constructor finishes.
        /// </summary>
        private string text = string.Empty;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrentDayNumberSelectionAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="text">The text to be displayed.</param>
		public CurrentDayNumberSelectionAreaUIElement(UIElement parent,string text) : base(parent)
		{
            this.Initialize(text);
        }
		#endregion Constructor

        #region Initialize
        /// <summary>
        /// Initializes the element.
        /// </summary>
        /// <param name="text">The text to be displayed.</param>
        internal void Initialize(string text)
        {
            this.text = text;
        }
        #endregion // Initialize

        #region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the collection first leaves the text child as the only child after layout;
			// an existing TextUIElement is reused when one is found.
			this.childElementsCollection = null;

            TextUIElement textElement = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;

            if (textElement == null)
                textElement = new TextUIElement(this, text);
            else
                textElement.Text = this.text;

            // The text fills the whole box, and the box width is set by DayNumberUIElement to the
            // measured day number.
            textElement.Rect = this.RectInsideBorders;
			base.ChildElements.Add(textElement);
        }
		#endregion // PositionChildElements

        #region InitAppearance
        /// <summary>
        /// Resolves the appearances of the element
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraWeekView ultraCalendar = this.Control as UltraWeekView;

            // Always resolves with today's date, because this element is created only when the
            // parent day is today and selected.
            ultraCalendar.ResolveSelectedDayHeaderAppearance(DateTime.Today, ref appearance, ref requestedProps);

        }
        #endregion // InitAppearance
    }
	#endregion // CurrentDayNumberSelectionAreaUIElement
} // END - Infragistics.Win.UltraWinSchedule.WeekView
