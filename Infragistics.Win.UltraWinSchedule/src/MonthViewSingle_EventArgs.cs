using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DayOfWeekHeaderClickedEventArgs
	/// <summary>
	/// Event arguments class to be used with DayOfWeekHeaderClicked event. 
	/// </summary>
	/// <remarks>
	/// This event gets fired when a day of week header is clicked.
	/// </remarks>
	public class DayOfWeekHeaderClickedEventArgs : EventArgs
	{
		#region Private Vars

		/// <summary>
		/// The declared DayOfWeek type must be a reference type for this null initializer to
		/// compile, so it is not System.DayOfWeek.
		/// </summary>
		private DayOfWeek dayOfWeek = null;
		/// <summary>
		/// The control is stored but is not exposed by any property of this class.
		/// </summary>
		private UltraMonthViewSingle control = null;
        
		#endregion // Private Vars
        
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public DayOfWeekHeaderClickedEventArgs( UltraMonthViewSingle control, DayOfWeek dayOfWeek )
		{
			this.dayOfWeek = dayOfWeek;
			this.control = control;
		}
        
		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the day off week for which the day of week header was clicked.
		/// </summary>
		public DayOfWeek DayOfWeek
		{
			get { return this.dayOfWeek; }
		}

		#endregion // Properties

	}
	#endregion // DayOfWeekHeaderClickedEventArgs

	#region BeforeScrollEventArgs

	/// <summary>
	/// Event arguments class for the BeforeScroll event. 
	/// </summary>
	/// <remarks>
	/// This event gets fired before the scroll bars get scrolled.
	/// </remarks>

	public class BeforeScrollEventArgs : CancelEventArgs
	{
		#region Private Vars

		/// <summary>
		/// This default is always overwritten, because both constructors assign scrollAction.
		/// </summary>
		private ScrollEventType scrollAction = ScrollEventType.SmallDecrement;

		private UltraMonthViewSingleBase control = null;
		/// <summary>
		/// This stays false when the two-argument constructor is used.
		/// </summary>
		private bool ownerScroll = false;
        
		#endregion // Private Vars
        
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Specifies control which got the scroll event fired.</param>
		/// <param name="scrollAction">Type of scrolling.</param>
		public BeforeScrollEventArgs( UltraMonthViewSingleBase control, ScrollEventType scrollAction )
		{
			this.control = control;
			this.scrollAction = scrollAction;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Specifies control which got the scroll event fired.</param>
		/// <param name="scrollAction">Type of scrolling.</param>
		/// <param name="ownerScroll">Whether the orientation of the scrolling is owners horiz/vert scrolling.</param>
		public BeforeScrollEventArgs( UltraMonthViewSingleBase control, ScrollEventType scrollAction, bool ownerScroll )
		{
			this.control = control;
			this.scrollAction = scrollAction;
			this.ownerScroll = ownerScroll;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Type of Scrolling.
		/// </summary>
		/// <remarks>
		/// Please see <see cref="System.Windows.Forms.ScrollEventType"/> for more details.
		/// </remarks>
		public ScrollEventType ScrollAction
		{
			get { return this.scrollAction; }
		}

		/// <summary>
		/// Indicates whether the scroll in the owners horiz/vert orientation.
		/// </summary>
		public bool OwnerScroll
		{
			get { return this.ownerScroll; }
		}

		#endregion // Properties
	}
	#endregion // BeforeScrollEventArgs
	
	#region AfterScrollEventArgs
	/// <summary>
	/// Event arguments class for the AfterScroll event. 
	/// </summary>
	/// <remarks>
	/// This event gets fired after the vertical or horizontal scroll bars get scrolled.
	/// </remarks>

	public class AfterScrollEventArgs : EventArgs
	{
		#region Private Vars

		private ScrollEventType scrollAction = ScrollEventType.SmallDecrement;

		UltraMonthViewSingleBase control = null;
        
		#endregion // Private Vars
        
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Specifies control which got the scroll event fired.</param>
		/// <param name="scrollAction">Type of scrolling.</param>
		public AfterScrollEventArgs( UltraMonthViewSingleBase control, ScrollEventType scrollAction )
		{
			this.control = control;
			this.scrollAction = scrollAction;
		}
        
		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Type of Scrolling.
		/// </summary>
		/// <remarks>
		/// Please see <see cref="System.Windows.Forms.ScrollEventType"/> for more details.
		/// </remarks>
		public ScrollEventType ScrollAction
		{
			get { return this.scrollAction; }
		}

	 
		#endregion // Properties
	}
	#endregion // AfterScrollEventArgs

	
	#region BeforeAppointmentEditEventArgs

	/// <summary>
	/// Arguments class to be used with BeforeAppointmentEdit event.
	/// </summary>
	public class BeforeAppointmentEditEventArgs : CancelEventArgs
	{
		#region Private Vars

		private  UltraMonthViewSingleBase control = null;
		private Appointment appointment = null;

		#endregion // Private Vars

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">UltraMonthViewSingle</param>
		/// <param name="appointment"></param>
		public  BeforeAppointmentEditEventArgs(UltraMonthViewSingleBase control, Appointment appointment)
		{
			this.control = control;
			this.appointment = appointment;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the appointment object that is bring edited.
		/// </summary>
		public Appointment Appointment { get { return this.appointment; } }

		#endregion	// Properties
	}

	#endregion // BeforeAppointmentEditEventArgs

	#region AfterAppointmentEditEventArgs

	/// <summary>
	/// Arguments class to be used with AfterAppointmentEdit event.
	/// </summary>
	public class AfterAppointmentEditEventArgs : EventArgs
	{
		#region Private Vars

		private UltraMonthViewSingleBase control = null;
		private Appointment appointment = null;
		/// <summary>
		/// The empty default only applies if the constructor is bypassed; the constructor stores
		/// whatever oldValue is passed, including null.
		/// </summary>
		private string oldValue = "";

		#endregion // Private Vars

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">UltraMonthViewSingle</param>
		/// <param name="appointment"></param>
		/// <param name="oldValue"></param>
		public AfterAppointmentEditEventArgs(UltraMonthViewSingleBase control, Appointment appointment, string oldValue )
		{
			this.control = control;
			this.appointment = appointment;
			this.oldValue = oldValue;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the appointment object that is bring edited.
		/// </summary>
		public Appointment Appointment{ get { return this.appointment; } }

		/// <summary>
		/// Returns the old value.
		/// </summary>
		public string OldValue { get { return this.oldValue; } }

		#endregion	// Properties
	}

	#endregion // AfterAppointmentEditEventArgs

	#region BeforeNoteEditEventArgs

	/// <summary>
	/// Arguments class to be used with BeforeNoteEdit event.
	/// </summary>
	public class BeforeNoteEditEventArgs : CancelEventArgs
	{
		#region Private Vars
		
		private UltraMonthViewSingleBase control = null;
		private Note note = null;

		#endregion // Private Vars

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">UltraMonthViewSingle</param>
		/// <param name="note"></param>
		public  BeforeNoteEditEventArgs(UltraMonthViewSingleBase control, Note note)
		{
			this.control = control;
			this.note = note;
			
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the note object that is being edited.
		/// </summary>
		public Note Note { get { return this.note; } }
		#endregion	// Properties
	}

	#endregion // BeforeNoteEditEventArgs

	#region AfterNoteEditEventArgs

	/// <summary>
	/// Arguments class to be used with AfterNoteEdit event.
	/// </summary>
	public class AfterNoteEditEventArgs : EventArgs
	{
		#region Private Vars
		
		private UltraMonthViewSingleBase control = null;
		private Note note = null;
		private string oldValue = "";

		#endregion // Private Vars

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">UltraMonthViewSingle</param>
		/// <param name="note"></param>
		/// <param name="oldValue"></param>
		public AfterNoteEditEventArgs(UltraMonthViewSingleBase control, Note note, string oldValue)
		{
			this.control = control;
			this.note = note;
			this.oldValue = oldValue;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the note object that was edited.
		/// </summary>
		public Note Note { get { return this.note; } }

		/// <summary>
		/// Returns the old value.
		/// </summary>
		public string OldValue { get { return this.oldValue; } }
        
		#endregion	// Properties

	}

	#endregion // AfterNoteEditEventArgs

	#region MoreActivityIndicatorClickedEventArgs

	/// <summary>
	/// Event arguments class to be used with MoreActivityIndicatorClicked event. 
	/// </summary>
	public class MoreActivityIndicatorClickedEventArgs : EventArgs
	{
		#region Private Vars

		private UltraMonthViewSingleBase control = null;
		/// <summary>
		/// Only the date is stored; the Day object is looked up on every read of the Day property.
		/// </summary>
		private System.DateTime date = new System.DateTime();

		#endregion // Private Vars
        
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public MoreActivityIndicatorClickedEventArgs( UltraMonthViewSingleBase control, System.DateTime date )
		{
			this.control = control;
			this.date = date;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the day whose more activity indicator was clicked.
		/// </summary>
		public Day Day
		{
			get 
			{ 
				// Each read goes through the control's CalendarInfo, so it throws if the control
				// passed to the constructor was null. The true argument is passed through to
				// GetDay.
				return this.control.CalendarInfo.GetDay( this.date, true );
			}
		}

		#endregion // Properties
	}

	#endregion // MoreActivityIndicatorClickedEventArgs

	#region BeforeActivitiesDeletedEventArgs

	/// <summary>
	/// Event arguments class to be used with BeforeActivitiesDeleted event. 
	/// </summary>
	public class BeforeActivitiesDeletedEventArgs : CancelEventArgs
	{
		#region Private Vars

		private UltraMonthViewSingleBase control = null;
		/// <summary>
		/// The default is true, so a handler must set this to false to suppress the prompt. The
		/// prompt can also be turned off through the control's PromptBeforeDeletes setting.
		/// </summary>
		private bool displayPromptMsg = true;

		#endregion // Private Vars
        
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public BeforeActivitiesDeletedEventArgs( UltraMonthViewSingleBase control )
		{
			this.control = control;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Display the prompt message which asks the user to confirm the delete or not? Note that if the PromptBeforeDeletes on 
		/// the UltraMonthViewSingleBase control is set to false then the user wont be prompted regardless of the DisplayPromptMsg's setting.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Setting this property to true will ensure that the user will be prompted.
		/// </p>
		/// </remarks>
		public bool DisplayPromptMsg
		{
			get { return this.displayPromptMsg; }
			set { this.displayPromptMsg = value; }
		}

		#endregion // Properties
	}

	#endregion // BeforeActivitiesDeletedEventArgs

	#region BeforeMonthViewSinglePerformActionEventArgs

	/// <summary>
	/// Event arguments class for the BeforeMonthViewSinglePerformAction event. 
	/// </summary>
	/// <remarks>
	/// This event gets fired before the UltraMonthViewSingle.PerformAction() method does anything.
	/// </remarks>
	public class BeforeMonthViewSinglePerformActionEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Because this class derives from CancelEventArgs, a handler can set Cancel to stop the
		/// action before it runs.
		/// </summary>
		private Infragistics.Win.UltraWinSchedule.MonthViewSingle.UltraMonthViewSingleAction action;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="action">UltraMonthViewSingleAction that will be performed.</param>
		public BeforeMonthViewSinglePerformActionEventArgs(Infragistics.Win.UltraWinSchedule.MonthViewSingle.UltraMonthViewSingleAction action)
		{
			this.action = action;
		}

		/// <summary>
		/// The UltraMonthViewSingleAction that was performed.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.MonthViewSingle.UltraMonthViewSingleAction Action
		{
			get { return this.action; }
		}
	}

	#endregion // BeforeMonthViewSinglePerformActionEventArgs

	#region AfterMonthViewSinglePerformActionEventArgs

	/// <summary>
	/// Event arguments class for the AfterMonthViewSinglePerformAction event. 
	/// </summary>
	/// <remarks>
	/// This event gets fired after the UltraMonthViewSingle.PerformAction() method does anything.
	/// </remarks>
	public class AfterMonthViewSinglePerformActionEventArgs : EventArgs
	{
		private Infragistics.Win.UltraWinSchedule.MonthViewSingle.UltraMonthViewSingleAction action;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="action">UltraMonthViewSingleAction that has been performed.</param>
		public AfterMonthViewSinglePerformActionEventArgs(Infragistics.Win.UltraWinSchedule.MonthViewSingle.UltraMonthViewSingleAction action)
		{
			this.action = action;
		}

		/// <summary>
		/// The UltraMonthViewSingleAction that was performed.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.MonthViewSingle.UltraMonthViewSingleAction Action
		{
			get { return this.action; }
		}
	}

	#endregion // AfterMonthViewSinglePerformActionEventArgs
	
	#region ActivitiesDragCompleteEventArgs

	/// <summary>
	/// Event Argument Class. Reports the activities.
	/// </summary>
	public class ActivitiesDragCompleteEventArgs : System.EventArgs
	{

		#region private member varaibles

		/// <summary>
		/// This value is fixed at construction, and the class offers no way to change it.
		/// </summary>
		private bool canceled = false;

		#endregion private member varaibles

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public ActivitiesDragCompleteEventArgs( bool canceled )
		{			
			this.canceled = canceled;
		}

		#endregion Constructor

		#region public properties

		/// <summary>
		/// Returns a value indicating whether the activity drag was cancelled.
		/// </summary>
		public bool Canceled
		{
			get { return this.canceled; }
		}

		#endregion public properties
	}
	#endregion ActivitiesDragCompleteEventArgs

	#region SubObjectArrayEditorNone
	/// <summary>
	/// Custom editor to disable the ellipsis next to the name
	/// for certain subobjects.
	/// </summary>
	[DesignTimeVisible] 
	public class SubObjectArrayEditorNone : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Method to return the edit style
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Returning None means the property grid shows no ellipsis button for properties that
			// use this editor.
			return System.Drawing.Design.UITypeEditorEditStyle.None;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SubObjectArrayEditorNone()
		{	
		}			

	}
	#endregion // SubObjectArrayEditorNone
}
