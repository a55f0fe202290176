#region Using directives

using System;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement for an all-day event (an appointment or a holiday) in the all-day event area of the
	/// day view; it spans the days from its start day to its end day and shows the event's text.
	/// </summary>
	public class AllDayEventUIElement : ResizableAllDayEventUIElement
	{
		#region Member Vars

		// Default font info.
		internal static readonly string FONT_NAME = "Tahoma";
		internal static readonly int FONT_SIZE = 8;

		private object allDayEvent;
		private int startDay;
		private int endDay;

		#endregion Member Vars

		#region Constructor

		/// <summary>
		/// Creates the element for <paramref name="allDayEvent"/>, shown from <paramref name="startDay"/>
		/// to <paramref name="endDay"/>.
		/// </summary>
		public AllDayEventUIElement( UIElement parent, object allDayEvent, int startDay, int endDay ) : base( parent, allDayEvent )
		{
			this.Initialize( allDayEvent, startDay, endDay );
		}

		#endregion Constructor

		#region Initialize

		/// <summary>
		/// Initializes a reused element with the event it displays and its days.
		/// </summary>
		public void Initialize( object allDayEvent, int startDay, int endDay )
		{
			this.Initialize( allDayEvent );
			this.allDayEvent = allDayEvent;
			this.startDay = startDay;
			this.endDay = endDay;
			this.PrimaryContext = allDayEvent;
		}

		#endregion Initialize

		#region Properties

		/// <summary>
		/// The appointment or holiday displayed by the element.
		/// </summary>
		public object AllDayEvent
		{
			get { return this.allDayEvent; }
		}

		/// <summary>
		/// Whether the event is an appointment (rather than a holiday).
		/// </summary>
		public bool IsAppointment
		{
			get { return this.allDayEvent is Appointment; }
		}

		/// <summary>
		/// The index of the first visible day the element spans.
		/// </summary>
		public int StartDay
		{
			get { return this.startDay; }
		}

		/// <summary>
		/// The index of the last visible day the element spans.
		/// </summary>
		public int EndDay
		{
			get { return this.endDay; }
		}

		#endregion Properties

		#region Overrides

		/// <summary>
		/// The element is drawn with a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
			set { }
		}

		/// <summary>
		/// Resolves the appearance of the event.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.DayView != null )
				this.DayView.ResolveAllDayEventAppearance( this.allDayEvent, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Adds the element that shows the event's text.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			string text = this.GetDisplayText();
			if ( text.Length == 0 )
				return;

			TextUIElement textElement = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;
			if ( textElement == null )
				textElement = new TextUIElement( this, text );

			textElement.Text = text;
			textElement.MultiLine = false;

			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -2, 0 );
			textElement.Rect = rect;

			this.ChildElements.Add( textElement );
		}

		/// <summary>
		/// Returns the appointment or holiday for a request of its type.
		/// </summary>
		public override object GetContext( Type type, bool checkParentElements )
		{
			if ( type != null && this.allDayEvent != null && type.IsInstanceOfType( this.allDayEvent ) )
				return this.allDayEvent;

			return base.GetContext( type, checkParentElements );
		}

		/// <summary>
		/// The appointment is the selectable item; a holiday is not selectable.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get { return this.allDayEvent as ISelectableItem; }
		}

		#endregion Overrides

		#region GetDisplayText

		private string GetDisplayText()
		{
			Appointment appointment = this.allDayEvent as Appointment;
			if ( appointment != null )
			{
				string subject = appointment.Subject != null ? appointment.Subject : string.Empty;

				if ( appointment.Location != null && appointment.Location.Length > 0 )
					subject += " (" + appointment.Location + ")";

				return subject;
			}

			Holiday holiday = this.allDayEvent as Holiday;
			if ( holiday != null && holiday.Name != null )
				return holiday.Name;

			return string.Empty;
		}

		#endregion GetDisplayText
	}
}
