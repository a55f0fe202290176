using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Class that represents the spin buttons shown in the calendar combo when ButtonDisplayStyle = AlwaysAtCalendar.
	/// </summary>
	public class SpinButtonUIElement : Infragistics.Win.SpinButtonUIElement
	{
		private UltraCalendarCombo calendarCombo;


		/// <summary>
		/// Creates a new SpinButtonUIElement
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		/// <param name="autoRepeatDelay">Time during which to wait after button is pressed down before start repeating increment/decrement.</param>
		/// <param name="initialDelay">Time to wait between repeated increments or decrements after autoRepeatDelay has been surpassed.</param>
		/// <returns>A new SpinButtonUIElement</returns>
		public SpinButtonUIElement( UIElement parent, int autoRepeatDelay, int initialDelay ) : 
			base( Orientation.Vertical, parent, autoRepeatDelay, initialDelay ) 
		{
			// This is null when the element is hosted outside an UltraCalendarCombo. Clicks are
			// then ignored and CanSpin falls back to the base result.
			this.calendarCombo = this.Control as UltraCalendarCombo;
		}

		/// <summary>
		/// Called when either spin button is clicked.  Allows the host to respond and perform the increment or decrement action.
		/// </summary>
		/// <param name="direction">Indicates whether the Up or Down button was clicked.</param>
		protected override void SpinButtonClick( ScrollButton direction )
		{
			if ( null == this.calendarCombo )
				return;

			EmbeddableUIElementBase b = this.Parent as EmbeddableUIElementBase;
			
			if ( null != b )
			{
				// A read-only or disabled owner suppresses spinning even though the button still
				// receives clicks.
				if ( b.Owner.IsReadOnly( b.OwnerContext ) || !b.Owner.IsEnabled( b.OwnerContext ) )
					return;
			}

			this.calendarCombo.Spin( direction );
		}

		/// <summary>
		/// Determines whether a given spin button is enabled.
		/// </summary>
		/// <param name="direction">Indicates whether the Up or Down button in question.</param>
		/// <returns>True if the spin button for the specified direction is enabled.</returns>
		protected override bool CanSpin( ScrollButton direction )
		{
			EmbeddableUIElementBase b = this.Parent as EmbeddableUIElementBase;
			
			if ( null != b )
			{
				if ( b.Owner.IsReadOnly( b.OwnerContext ) || !b.Owner.IsEnabled( b.OwnerContext ) )
					return false;
			}

			// The owner's read-only and enabled checks run first, so they apply even without a
			// calendar combo.
			if ( null == this.calendarCombo )
				return base.CanSpin( direction );

			return this.calendarCombo.CanSpin( direction );
		}
		
		/// <summary>
		/// Style of the spin buttons.
		/// </summary>
		protected override UIElementButtonStyle ButtonStyle
		{
			get
			{
				CalendarComboEditorUIElement ctlEditor = this.GetAncestor( typeof(CalendarComboEditorUIElement) ) as CalendarComboEditorUIElement;

				if ( null == ctlEditor )
					return UIElementButtonStyle.Default;
				
				UIElementButtonStyle style = UIElementButtonStyle.Default;

				ctlEditor.Owner.GetButtonStyle(ctlEditor.OwnerContext, out style);

				// A Default style from the owner is turned into Button so the spin buttons always
				// draw with a concrete style.
				if ( style == UIElementButtonStyle.Default )
					return UIElementButtonStyle.Button;

				return style;
			}
		}

		/// <summary>
		/// Initializes the spin button appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData</param>
		/// <param name="requestedProps">Appearance Properties</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			CalendarComboEditorUIElement ctlEditor = this.GetAncestor( typeof(CalendarComboEditorUIElement) ) as CalendarComboEditorUIElement;

			if ( null == ctlEditor )
			{
				base.InitAppearance (ref appearance, ref requestedProps);
				return;
			}

			// resolve properties
			ctlEditor.Owner.ResolveAppearance( ctlEditor.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.SpinButton, ctlEditor.IsHotTracking );

			// Back color is filled in only if requested and still unset after the owner resolved
			// it; the flag is then cleared so the base does not overwrite it.
			if ( 0 != (int)( requestedProps & AppearancePropFlags.AnyBackColor) && 
				!appearance.HasPropertyBeenSet(AppearancePropFlags.AnyBackColor) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.AnyBackColor;
			}

			if ( 0 != ( (int)( requestedProps & AppearancePropFlags.AnyForeColor)) && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.AnyForeColor ) )
			{
				bool	isEnabled	= false;
				bool	isReadOnly	= false;

				CalendarComboEditorUIElement ctlEditor2 = this.GetAncestor(typeof(CalendarComboEditorUIElement)) as CalendarComboEditorUIElement;
				
				if ( null != ctlEditor2 )
				{
					// Despite its name, isEnabled is true when the owner is disabled, so disabled
					// or read-only both produce the dark fore color.
					isEnabled = !ctlEditor2.Owner.IsEnabled(ctlEditor2.OwnerContext);
					isReadOnly = ctlEditor2.Owner.IsReadOnly( ctlEditor2.OwnerContext ); 
				}

				if ( isEnabled || isReadOnly )
					appearance.ForeColor = SystemColors.ControlDark;
				else
					appearance.ForeColor = SystemColors.ControlText;

				requestedProps = requestedProps & ~(AppearancePropFlags.ForeColor |
					AppearancePropFlags.ForeColorDisabled );
			}

			base.InitAppearance(ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Processes the MouseDown Event
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			CalendarComboEditorUIElement ctlEditor = this.Parent as CalendarComboEditorUIElement;

			if ( null == ctlEditor )
				return base.OnMouseDown ( e, adjustableArea, ref captureMouseForElement );

			// The mouse-down event is raised before the enabled check, so listeners see clicks
			// even on a disabled control.
			bool retVal = ctlEditor.RaiseMouseDownEvent(ctlEditor, e , e.Button == MouseButtons.Left);

			if ( !ctlEditor.Owner.IsEnabled(ctlEditor.OwnerContext) )
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			if ( e.Button == MouseButtons.Left )
			{
				if (!ctlEditor.Editor.IsInEditMode && ctlEditor.Owner.EnterEditModeOnClick( ctlEditor.OwnerContext ) )
					ctlEditor.Editor.EnterEditMode( ctlEditor );

				// When a left click could not enter edit mode, the base handler is skipped and no
				// spin happens.
				if (!ctlEditor.Editor.IsInEditMode)
					return retVal;
			}

			return base.OnMouseDown (e , adjustableArea, ref captureMouseForElement );
		}



	}
}
