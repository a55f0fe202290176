using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D; 
using System.Resources;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Represents a single day within the all-day event area.
	/// </summary>
	public class AllDayEventAreaDayUIElement : UIElement
	{
		#region Private Members

		private MouseButtons lastMouseDownButton = MouseButtons.None;

		private int visibleDayIndex;
		private Owner owner;
		private bool isFirstVisibleDay;
		private bool isLastVisibleDay;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AllDayEventAreaDayUIElement"/> class.
		/// </summary>
		public AllDayEventAreaDayUIElement( UIElement parent, int visibleDayIndex, Owner owner,
			bool isFirstVisibleDay, bool isLastVisibleDay ) : base( parent )
		{
			// These fields are set before PrimaryContext, and visibleDayIndex must be a valid
			// index into VisibleDays here or the indexer will fail; DisplayAsSelected guards the
			// index later, but this lookup does not.
			this.isFirstVisibleDay = isFirstVisibleDay;
			this.isLastVisibleDay = isLastVisibleDay;
			this.visibleDayIndex = visibleDayIndex;
			// Set the day as the primary-context on the all-day event area day element.
			this.PrimaryContext = this.DayView.VisibleDays[ visibleDayIndex ];
			this.owner = owner;
		}

		#endregion // Constructor

		#region BorderSides

		/// <summary>
		/// Returns a Border3DSide enumeration that determines what sides of the element's ClientRect is drawn with a border as defined by the BorderStyle (Read-Only)
		/// </summary>
		public override Border3DSide BorderSides 
		{
			get 
			{
				// The left border is always included so each day separates itself from the one
				// before; only the last day adds a right edge, which avoids doubled lines between
				// neighbours.
				Border3DSide borderSides = Border3DSide.Left;

				// Only draw a right border on the last day element.
				//
				if ( this.isLastVisibleDay )
				{
					borderSides |= Border3DSide.Right;
				}

				return borderSides;
			}
		}

		#endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns the UIElementBorderStyle for the borders of the UIElement. (Read-Only)
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				return UIElementBorderStyle.Dotted;
			}
		}

		#endregion // BorderStyle

		#region DrawBackColor

		/// <summary>
		/// Fills the element with the back color when the day is displayed as selected.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The immediate parent element draws the back ground for all the day
			// elements, so only the selected day needs to be filled here.
			// 
			if ( this.DisplayAsSelected )
				drawParams.DrawBackColor( this.RectInsideBorders );
		}

		#endregion // DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the borders for the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Don't draw the left border for the first day element.
			//
			if ( this.isFirstVisibleDay )
				return;

			// Only the left edge is drawn by hand, from top to one pixel above the bottom, so the
			// line stays inside the element's rectangle.
			Rectangle rect = this.Rect;

			Pen pen = drawParams.GetPen( DrawCache.PenType.Pen, drawParams.AppearanceData.BorderColor );

			drawParams.Graphics.DrawLine( pen, new Point( rect.Left, rect.Top ), new Point( rect.Left, rect.Bottom - 1 ) );
		}

		#endregion // DrawBorders

		#region DrawForeground

		/// <summary>
		/// Draws nothing in the foreground.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawForeground

		#region Initialize

		// Reinitializes the element when it gets reused.
		//
		internal void Initialize( int visibleDayIndex, Owner owner,
			bool isFirstVisibleDay, bool isLastVisibleDay )
		{
			// Mirrors the constructor so a reused element ends up in the same state as a new one;
			// the index must again be valid for VisibleDays.
			this.isFirstVisibleDay = isFirstVisibleDay;
			this.isLastVisibleDay = isLastVisibleDay;
			this.visibleDayIndex = visibleDayIndex;
			// Set the day as the primary-context on the all-day event area day element.
			this.PrimaryContext = this.DayView.VisibleDays[ visibleDayIndex ];
			this.owner = owner;
		}

		#endregion // Initialize

		#region GetContext

		/// <summary>
		/// Returns the context using the type specified
		/// </summary>
		/// <param name="type">The type of context requested</param>
		/// <param name="checkParentElementContexts">If true, context of the type specified that exists in a parent element's SecondaryContext/> is returned</param>
		/// <returns>The context object or null if a context of the specified type could not be resolved</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// First check the owner context.
			//
			if ( typeof( Owner ).IsAssignableFrom( type ) && this.owner != null )
				return this.owner;

			// Any other context type, or an Owner request when no owner was given, falls back to
			// the base lookup.
			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion // GetContext

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance of the day element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDayView dayView = this.DayView;

			// Use the selected resolution appearances for the selected day.
			// 
			if ( this.DisplayAsSelected )
			{
				// The selected-day appearance is merged first so its settings win over the white
				// and no-gradient defaults and over the day view appearance merged below.
				if ( dayView.HasSelectedVisibleDayAppearance )
					dayView.SelectedVisibleDayAppearance.MergeData( ref appearance, ref requestedProps );

				// Set default back color white unless user already specified it on the 
				// SelectedVisibleDayAppearance.
				// 
				if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = Color.White;
					// Clearing the flag marks back color as resolved, so later merges in this
					// method and in the base resolution can't override it.
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				// Also default the back gradient style to none.
				// 
				if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				// Also suppress the color alpha transparency resolution
				// since it doesn't make sense for any items below because they are transparent
				// and any sort of color transparency would throw off the desired visual experience
				// for the user and would pretty much render this appearance useless.
				// 
				if ( 0 != ( requestedProps & AppearancePropFlags.ColorAlpha ) )
					requestedProps &= ~AppearancePropFlags.ColorAlpha;

				// Merge the day view's appearance if it's been set.
				// 
				if ( dayView.HasAppearance )
					dayView.Appearance.MergeData( ref appearance, ref requestedProps );
			}
			else
			{
				// The selected day is filled in DrawBackColor, so other days are transparent.
				//
				appearance.BackColor = Color.Transparent;
				// Clearing the flag keeps later resolution from replacing the transparent color,
				// which lets the parent's background show through.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		#endregion // InitAppearance

		#region Properties

		#region DayView

		// Helper property returning the owning day view.
		//
		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}

		#endregion // DayView

		#region DisplayAsSelected

		internal bool DisplayAsSelected
		{
			get
			{
				UltraDayView dayView = this.DayView;

				// With selection hidden, no day is drawn selected, whatever VisibleDays reports.
				if ( dayView.HideSelection )
					return false;

				// When columns are grouped by owner, a day shows as selected only in the active
				// owner's columns, so one selected date isn't highlighted for every owner.
				if ( dayView.GroupingStyle != DayViewGroupingStyle.NoGrouping
					&& dayView.ActiveOwner != this.owner )
					return false;

				// Guard against an index that is out of range.
				// 
				if ( this.visibleDayIndex < 0 || this.visibleDayIndex >= dayView.VisibleDays.Count )
					return false;

				return ((ISelectableItem)dayView.VisibleDays[this.visibleDayIndex]).IsSelected;
			}
		}

		#endregion // DisplayAsSelected

		#region VisibleDayIndex

		internal int VisibleDayIndex
		{
			get
			{
				return this.visibleDayIndex;
			}
		}

		#endregion // VisibleDayIndex

		#endregion // Properties

		#region OnDoubleClick

		/// <summary>
		/// Displays the appointment dialog for the day when the left button was double-clicked.
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			base.OnDoubleClick( adjustableArea );

			// Only allow auto dialog if the last mouse down was the left button.
			// 
			if ( this.DayView.AutoAppointmentDialog && this.lastMouseDownButton == MouseButtons.Left )
			{
				// A locked owner gets no new-appointment dialog.
				if ( null != this.owner && this.owner.Locked )
					return;

				// End any in-place edit before the modal dialog is shown.
				// 
				this.DayView.InPlaceApptEditManager.EndCurrentEdit( true );

				// The dialog opens with a 30-minute range starting at midnight of the clicked day;
				// the true argument is passed along with the owner.
				this.DayView.CalendarInfo.DisplayAppointmentDialog( 
					// Use the date corresponding to this element.
					//
					this.DayView.VisibleDays[ this.VisibleDayIndex ].Date,

					this.DayView.VisibleDays[ this.VisibleDayIndex ].Date.AddMinutes( 30 )
					, true, this.owner );
			}
		}

		#endregion // OnDoubleClick

		#region OnMouseDown

		/// <summary>
		/// Records the button of the last mouse down.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool retVal = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			// Recorded after the base call so OnDoubleClick can check which button started the
			// click sequence.
			this.lastMouseDownButton = e.Button;
			return retVal;		
		}

		#endregion // OnMouseDown


	}
}
