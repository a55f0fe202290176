using System;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Default UIElement for the CalendarCombo control.
	/// </summary>
	public class UltraCalendarComboUIElement : ControlUIElementBase
	{
		private CalendarComboEditorUIElement calendarComboElement = null;

		/// <summary>
		/// Creates a new instance of the UltraCalendarComboUIElement class.
		/// </summary>
		public UltraCalendarComboUIElement( UltraCalendarCombo owningControl ) : 
			base ( owningControl, owningControl )
		{
		}

		/// <summary>
		/// UltraCalendarCombo.
		/// </summary>
		public UltraCalendarCombo UltraCalendarCombo
		{
			get { return (UltraCalendarCombo)this.UltraControl; }
		}
		
		private CalendarComboEditorUIElement CalendarComboElement
		{
			get
			{
				// Created lazily on first layout and then reused, so its state survives repeated
				// PositionChildElements calls.
				if ( null == this.calendarComboElement )
					this.calendarComboElement = new CalendarComboEditorUIElement( 
						this, 
						this.UltraCalendarCombo.EmbeddableOwner,
						this.UltraCalendarCombo.Editor, 
						null,
						true, false, true, false );

				return this.calendarComboElement;
			}
		}

		/// <summary>
		/// Always returns no borders.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}
		
		/// <summary>
		/// Called to initialize the appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.UltraCalendarCombo.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Positions child UIElements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Make sure to call first so we don't mess up the regions of
			// the child elements if they are being cached.
			//
			this.ChildElements.Clear();

			// The single editor element fills the whole area inside the borders, and BorderStyle
			// is None.
			UIElement childElement = this.CalendarComboElement;
			childElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add(childElement);
		}

		/// <summary>
		/// Provides access to the current collection of key/action mapping instances.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.UltraCalendarCombo.KeyActionMappings; }
		}

		/// <summary>
		/// Indicates the current state of the text box.
		/// </summary>
		protected override long CurrentState
		{
			get { return (long)this.UltraCalendarCombo.CurrentState; }
		}

		/// <summary>
		/// Method that handles trying to call the PerformAction method of the text box.
		/// </summary>
		/// <param name="actionCode">Action code to try to perform.</param>
		/// <param name="shift">Indicates whether Shift key was down when action was initiated.</param>
		/// <param name="control">Indicates whether Ctrl key was down when action was initiated.</param>
		/// <returns>True if the action was performed.  False otherwise.</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			// The base passes the action as a plain Enum. It must be a CalendarComboAction, or the
			// cast throws.
			return this.UltraCalendarCombo.PerformAction( (CalendarComboAction)actionCode, shift, control );
		}
	}
}
