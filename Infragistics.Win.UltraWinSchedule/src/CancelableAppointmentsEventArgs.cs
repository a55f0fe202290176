#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region CancelableAppointmentsEventArgs class

    /// <summary>
    /// An event arguments class that corresponds to an event that passes both an array of <see cref="Appointment"/> objects and a cancel status to its handler.
    /// </summary>
    public class CancelableAppointmentsEventArgs : CancelEventArgs
	{
		#region Private Members

		/// <summary>
		/// The array passed in is stored as is and may be null; Appointments returns this same
		/// reference.
		/// </summary>
		private Appointment[] appointments		= null;

		#endregion Private Members

		#region Constructor

        /// <summary>
        /// Initializes an instance of the <see cref="CancelableAppointmentsEventArgs"/> class.
        /// </summary>
        /// <param name="appointments">An array of <see cref="Appointment"/> objects that is being passed to the handler of the event.</param>
        public CancelableAppointmentsEventArgs( Appointment [] appointments ) 
		{
			this.appointments = appointments;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns an array of <see cref="Appointment"/> objects.
		/// </summary>
		public Appointment [] Appointments
		{
			get{ return this.appointments; }
		}

		#endregion Properties
	}

	#endregion CancelableAppointmentsEventArgs class 

	#region AfterAppointmentsEventArgs class

    /// <summary>
    /// An event arguments class that corresponds to an event that passes an array of <see cref="Appointment"/> objects to its handler.
    /// </summary>
    public class AfterAppointmentsMovedEventArgs : EventArgs
	{
		#region Private Members

		/// <summary>
		/// Stored as given, with no null check; handlers get this same array reference.
		/// </summary>
		private Appointment [] appointments		= null;

		#endregion Private Members

		#region Constructor

        /// <summary>
        /// Initializes an instance of the <see cref="AfterAppointmentsMovedEventArgs"/> class.
        /// </summary>
        /// <param name="appointments">An array of <see cref="Appointment"/> objects that is being passed to the handler of the event.</param>
        public AfterAppointmentsMovedEventArgs( Appointment [] appointments ) 
		{
			this.appointments = appointments;
		}
 
		#endregion Constructor

		#region Properties
      
        /// <summary>
		/// Returns an array of <see cref="Appointment"/> objects.
        /// </summary>
		public Appointment [] Appointments
		{
			get{ return this.appointments; }
		}

		#endregion Properties
	}

	#endregion // AfterAppointmentsEventArgs
}
