namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	/// <summary>
	/// A helper control that the <see cref="UltraCalendarCombo"/> uses to display its calendar.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraCalendarDropDownControl : System.Windows.Forms.Control, IUltraControlElement
	{
        #region Member Variables
        
		/// <summary>
		/// Set only in the constructor and never null after it.
		/// </summary>
		private UltraCalendarCombo	calendarComboControl	= null;

		#endregion // Member Variables

		#region Constructor
		internal UltraCalendarDropDownControl( UltraCalendarCombo owningControl )
		{
			if ( null == owningControl )
				throw new ArgumentNullException();

			// Background erasing is suppressed below, so this color matters only where the control
			// itself uses BackColor.
			this.BackColor			= SystemColors.Window;
			this.calendarComboControl = owningControl;

			// Painting happens entirely in OnPaint, and OnPaintBackground is empty, so the UI
			// element must fill the whole client area.
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.ResizeRedraw, true );
			// Not selectable, so clicking the drop-down does not take focus from the combo.
			SetStyle( ControlStyles.Selectable, false );
			// Turn off double buffering
			// 
			SetStyle( ControlStyles.DoubleBuffer, false );
			// Double clicks are turned off, so fast repeated clicks arrive as single clicks.
			SetStyle( ControlStyles.StandardClick, true );
			SetStyle( ControlStyles.StandardDoubleClick, false );
			SetStyle( ControlStyles.ContainerControl, false );
			SetStyle( ControlStyles.CacheText, false );

		}

		#endregion Constructor
	

		#region OnPaint

		/// <summary>
		/// Method that performs painting.
		/// </summary>
		protected override void OnPaint( PaintEventArgs pe )
		{
			// The drop-down has no content to draw without its owning combo.
			if ( null == this.calendarComboControl )
				return;

			// Don't paint if updating
			// 
			if ( this.calendarComboControl.IsUpdating )
				return;

			this.calendarComboControl.CalendarDropDownUIElement.Draw( pe.Graphics, pe.ClipRectangle, !GetStyle( ControlStyles.DoubleBuffer ), this.calendarComboControl.AlphaBlendMode, true );
		}

		#endregion OnPaint

		#region OnPaintBackground
		/// <summary>
		/// Overridden to prevent erasing the background.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pe)
		{
		}
		#endregion OnPaintBackground

		#region Cursor
		/// <summary>
		/// Overridden to return the calendares cursor.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor 
		{
			// Asked by Windows Forms on mouse movement, so the cursor follows whatever part of the
			// calendar is under the pointer.
			get
			{
				if ( null != this.calendarComboControl )
				{
					// Return the appropriate cursor based on the location of the mouse
					//
					Cursor cursor = this.calendarComboControl.CalendarDropDownUIElement.CurrentCursor;

					// Only return a non-null cursor since we don't have a way to reset it
					// to the base
					if ( null != cursor )
						return cursor;
				}

				// Return our own
				//
				return base.Cursor;
			}
			set
			{
				// Only the base cursor is stored; the getter still prefers the element's cursor
				// whenever that is not null.
				base.Cursor = value;
			}
		}
		#endregion  Cursor

		#region BaseCursor
		/// <summary>
		/// Cursor of the base control.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.Cursor BaseCursor
		{
			get
			{
				return base.Cursor;
			}
		}
		#endregion  BaseCursor

		#region MainUIElement

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				// Hands the combo's drop-down element to code that walks the element tree from
				// this control.
				return this.calendarComboControl.CalendarDropDownUIElement;
			}
		}

		#endregion //MainUIElement
	}
}
