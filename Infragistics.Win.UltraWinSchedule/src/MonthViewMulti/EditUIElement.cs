namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinSchedule.CalendarCombo;


    /// <summary>
    /// Text element that displays the edit portion of the calendar combo.
    /// </summary>
	public class EditUIElement : DependentTextUIElement
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="EditUIElement"/> class.
        /// </summary>
        /// <param name="parent">UIElement</param>
		public EditUIElement(UIElement parent) : base(parent, (IUIElementTextProvider)parent.ControlElement.UltraControl)
		{
			// This is null when the control is not an UltraCalendarCombo.
			this.combo = this.Control as UltraCalendarCombo;
		}

		private  UltraCalendarCombo			combo			=	null;

		/// <summary>
		/// The text element has no children, so the base layout is skipped.
		/// </summary>
		protected override void PositionChildElements() 
		{ 
			// do nothing
		}


		/// <summary>
		/// Implements InitAppearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // Outside an embeddable editor, and whenever the owner does not resolve the Body area,
            // only local values are used.
            CalendarComboEditorUIElement comboEditorElement = this.GetAncestor(typeof(CalendarComboEditorUIElement)) as CalendarComboEditorUIElement;
			if ( comboEditorElement == null )
			{
				base.InitAppearance( ref appearance, ref requestedProps );
				return;
			}
			bool resolvedAppearance = comboEditorElement.Owner.ResolveAppearance( comboEditorElement.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Body, comboEditorElement.IsHotTracking );
			if ( ! resolvedAppearance )
			{
				// since appearance was not resolved in either case, fall through 
				// and resolve the appearance diretly using the local values (if any)
				//
				base.InitAppearance( ref appearance, ref requestedProps );
			}
		}
	}
}
