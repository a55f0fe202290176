namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	using System;
	using System.Windows.Forms;
	using Infragistics.Win;

	

	/// <summary>
	/// A button element that displays a single date button of a calendar combo.
	/// </summary>
	public class DateButtonUIElement : ButtonUIElement
	{
		#region Private Members

		// the data for this calendar combo date button
		private DateButton dateButton = null;


		// the owning object listed here so that each date button
		// doesn't need to do a cast operation to retrieve it so many times.
		//
		private UltraCalendarCombo owningControl = null;
		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DateButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent">UIElement</param>
		/// <param name="db">The associated <see cref="DateButton"/> instance.</param>
		public DateButtonUIElement(UIElement parent, DateButton db) : base(parent)
		{
			if (db == null)
				throw new System.ArgumentNullException();

			this.dateButton = db;

			// The hosting control must be an UltraCalendarCombo or this cast throws.
			this.owningControl = (UltraCalendarCombo)this.ControlElement.UltraControl;
			
			// set button text
			this.Text = db.Caption;
		}
		#endregion // Constructor

		#region Properties
		/// <summary>
		/// Gets the associated <see cref="DateButton"/> instance.
		/// </summary>
		public DateButton DateButton
		{
			get {return this.dateButton;}
		}
		#endregion // Properties

		#region Methods

		/// <summary>
		/// Resets the associated date button and element text.
		/// </summary>
		/// <param name="db">The new <see cref="DateButton"/> instance.</param>
		internal void Reset(DateButton db)
		{
			// Reset lets a reused element take a different button during layout; only the button
			// and its text change, not the cached owner.
			if (db == null)
				throw new System.ArgumentNullException();

			this.dateButton = db;

			// set button text
			this.Text = db.Caption;
	
		}
		#endregion // Methods

		#region Overrides
		#region BorderStyle
		/// <summary>
		/// Returns the <see cref="BorderStyle"/> for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{ 
			get 
			{
				return UIElementBorderStyle.Raised;
			}
		}
		#endregion // BorderStyle

		#region InitAppearance

		/// <summary>
		/// Overridden to make sure that the appearance is resolved correctly using the <see cref="CalendarComboEditorUIElement"/> appearance resolution hierarchy.
		/// </summary>
		/// <param name="appearance">The appearance to set the properties on.</param>
		/// <param name="requestedProps">The properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			CalendarComboEditorUIElement comboEditorUIElement;

			// When the element is hosted by an embeddable editor, the appearance comes from the
			// editor's owner and not from the control.
			comboEditorUIElement = this.GetAncestor( typeof( CalendarComboEditorUIElement ) ) as CalendarComboEditorUIElement;

			// If the element is not hosted in an editor, resolve appearance from CalendarCombo.
			//
			if (comboEditorUIElement == null)
			{
				this.owningControl.ResolveDateButtonAppearace(ref appearance, ref requestedProps);
				// Set the text properties from the ResolveButtonAppearance.
				//
				this.TextHAlign = appearance.TextHAlign;
				this.TextVAlign = appearance.TextVAlign;

				return;
			}

			// The DateButton role is tried first, then the general Button role, and only when
			// neither resolves are local values used.
			bool resolvedAppearance = comboEditorUIElement.Owner.ResolveAppearance( comboEditorUIElement.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.DateButton, comboEditorUIElement.IsHotTracking, "DateButton" );

			// If the appearance was not resolved from DateButton role in the Appearances
			// collection then resolve it from the CalendarComboButton role as before.
			// This allows applications to apply appearances to just the DateButtons
			// as they are sort of different from other buttons (that show up in the
			// spin buttons area).
			// 
			bool resolvedAppearanceFromButtonRole = ! resolvedAppearance && comboEditorUIElement.Owner.ResolveAppearance( comboEditorUIElement.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button, comboEditorUIElement.IsHotTracking );

			if ( ! resolvedAppearance && ! resolvedAppearanceFromButtonRole )
			{
				// since appearance was not resolved in either case, fall through 
				// and resolve the appearance diretly using the local values (if any)
				//
				base.InitAppearance( ref appearance, ref requestedProps );
				return;
			}
        }

		#endregion // InitAppearance

		#region OnMouseHover

		/// <summary>
		/// Overridden to display tooltips for date button when date buttons are hovered over.
		/// </summary>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			// Tooltips are not shown at design time.
			if ( this.owningControl.IsDesignMode == false )
				this.owningControl.DisplayButtonToolTip( this.dateButton );
		}
		#endregion // OnMouseHover

		#region OnMouseLeave
		/// <summary>
		/// Overridden to call HideButtonToolTip on the owning control
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			if ( this.owningControl.IsDesignMode == false )
				this.owningControl.HideButtonToolTip();
		}

		#endregion // OnMouseLeave

		#region OnClick
		/// <summary>
		/// Overridden to handle date button clicking within CalendarCombo
		/// </summary>
		protected override void OnClick()
		{
			// Only a left-button click runs the button's action; the base click handling always
			// runs afterwards.
			if( this.leftButtonDown == true )
			{
				this.owningControl.HandleDateButtonAction( this.dateButton );
			}
			
			base.OnClick ();
		}
		#endregion // OnClick

		#region ButtonStyle
		/// <summary>
		/// Gets the button style, taken from the owning control.
		/// </summary>
		/// <value>The button style to use.</value>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UIElementButtonStyle buttonStyle = this.owningControl.ButtonStyle;
				// Default is not a concrete style, so a normal button style is used in its place.
				if (buttonStyle == UIElementButtonStyle.Default)
					buttonStyle = UIElementButtonStyle.Button;
				return buttonStyle;
			}
		}
		#endregion // ButtonStyle

		#region WantsMouseHoverNotification

		/// <summary>
		/// Indicates whether or not the underlying element should subscribe to mouse hover events. Overridden to return true.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Hover notifications are needed to show the tooltip in OnMouseHover.
				return true;
			}
		}
		#endregion // WantsMouseHoverNotification
		#endregion // Overrides
	}
}
