#region Using directives

using System;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	#region PrintPageInfo Class

	/// <summary>
	/// Acts as a carrier of information between successive renderings of print pages.
	/// </summary>
	internal class PrintPageInfo : ICloneable
	{
		/// <summary>
		/// The page counter within a logical page starts at 1 and cycles from 1 to
		/// pagesPerLogicalPage.
		/// </summary>
		internal PrintPageInfo( int pagesPerLogicalPage )
		{
			this.currentPageInLogicalPage = 1;
			this.pagesPerLogicalPage = pagesPerLogicalPage;
		}

		#region Private Variables

		private DateTime[] datesToPrint;			// all dates that are to be printed
		private int dateIndex;						// index of accual date printed on current page
		private Appointment[] appointments;			// all appointments that are to printed
		private int appointmentIndex;				// index of current appointment printed on current date
		private string appointmentDescriptionRemaining;		// description which didn't fit on the previous page

		private bool hasMorePagesToPrint;		

		private int currentPageInLogicalPage;		
		private int pagesPerLogicalPage;			

		private DateTime currentPageStartDate;	
		private DateTime currentPageEndDate;		

		private int pageInProgress;
        
        //  SubCalendar printing - subcalendars per page
        //
        //  current owner index starts counting the owners, that are printed on previous pages,
        //  not all the owners processed including those, that are ommited from print 
        //  due to UsesSubcalendarDayViewVisibility settings
        private int currentOwnerIndex;

        //  Fist owner on current page
        //  Gives the index (absolute) of the first owner on current page.
        private int currentPageFirstOwnerIndex;

        //  Last owner on current page
        //  Gives the index (absolute) of the last owner on current page.
        private int currentPageLastOwnerIndex;

		/// <summary>
		/// Starts at Description.
		/// </summary>
		private MemoField lastPrintedMemoField = MemoField.Description;
		#endregion

		#region Internal Properties

		internal DateTime[] DatesToPrint
		{
			get { return this.datesToPrint; }
			set { this.datesToPrint = value; }
		}

		internal int DateIndex
		{
			get { return this.dateIndex; }
			set { this.dateIndex = value; }
		}

		internal Appointment[] Appointments
		{
			get { return this.appointments; }
			set { this.appointments = value; }
		}

		internal int AppointmentIndex
		{
			get { return this.appointmentIndex; }
			set { this.appointmentIndex = value; }
		}

		internal string AppointmentDescriptionRemaining
		{
			get { return this.appointmentDescriptionRemaining; }
			set { this.appointmentDescriptionRemaining = value; }
		}

		internal bool HasMorePagesToPrint
		{
			get { return this.hasMorePagesToPrint; }
			set { this.hasMorePagesToPrint = value; }
		}

		internal int CurrentPageInLogicalPage
		{
			get { return this.currentPageInLogicalPage; }
		}

		internal int PagesPerLogicalPage
		{
			get { return this.pagesPerLogicalPage; }
		}

		internal bool IsLastPageInLogicalPage
		{
			get { return this.pagesPerLogicalPage == this.currentPageInLogicalPage; }
		}

		internal DateTime CurrentPageStartDate
		{
			get { return this.currentPageStartDate; }
			set { this.currentPageStartDate = value; }
		}

		internal DateTime CurrentPageEndDate
		{
			get { return this.currentPageEndDate; }
			set { this.currentPageEndDate = value; }
		}

		internal int PageInProgress
		{
			get { return this.pageInProgress; }
		}

        internal int CurrentOwnerIndex
        {
            get { return this.currentOwnerIndex; }
            set { this.currentOwnerIndex = value; }
        }

        internal int CurrentPageFirstOwnerIndex
        {
            get { return this.currentPageFirstOwnerIndex; }
            set { this.currentPageFirstOwnerIndex = value; }
        }

        internal int CurrentPageLastOwnerIndex
        {
            get { return this.currentPageLastOwnerIndex; }
            set { this.currentPageLastOwnerIndex = value; }
        }

		/// <summary>
		/// Returns/sets the MemoField that was most recently printed.  This is used to 
		/// track page continuations.
		/// </summary>
		internal MemoField LastPrintedMemoField
		{
			get { return this.lastPrintedMemoField; }
			set { this.lastPrintedMemoField = value; }
		}
		#endregion Internal Properties

		#region Internal Methods

		internal void InitializeFrom( PrintPageInfo source )
		{
			// This is a field copy, so the dates and appointments arrays are shared with the
			// source, not duplicated.
			this.datesToPrint				 = source.datesToPrint;
			this.dateIndex					 = source.dateIndex;
			this.appointments				 = source.appointments;
			this.appointmentIndex			 = source.appointmentIndex;
			this.appointmentDescriptionRemaining = source.appointmentDescriptionRemaining;
			this.hasMorePagesToPrint		 = source.hasMorePagesToPrint;
			this.currentPageInLogicalPage	 = source.currentPageInLogicalPage;
			this.pagesPerLogicalPage		 = source.pagesPerLogicalPage;
			this.currentPageEndDate			 = source.currentPageEndDate;
			this.currentPageStartDate		 = source.currentPageStartDate;
			this.pageInProgress				 = source.pageInProgress;
			this.currentOwnerIndex           = source.currentOwnerIndex;
			this.currentPageFirstOwnerIndex  = source.currentPageFirstOwnerIndex;
			this.currentPageLastOwnerIndex   = source.currentPageLastOwnerIndex;		

			this.lastPrintedMemoField		 = source.lastPrintedMemoField;	

		}

		internal void MoveIndexTo( DateTime nextEarliestDate )
		{
			// Moves past the current date to the first date not earlier than nextEarliestDate,
			// which relies on DatesToPrint being ascending. For example, with dates 1, 2, 3, 5 at
			// index 0 and next 4, the index becomes 3. When no date qualifies, the index equals
			// Length.
			int i = this.DateIndex + 1;

			for( ; i < this.DatesToPrint.Length 
				&& this.DatesToPrint[ i ] < nextEarliestDate; i++ );

			this.DateIndex = i;
		}

		internal void IncrementLogicalPage()
		{
			// Wraps back to 1 after the last page of a logical page.
			if( this.currentPageInLogicalPage == this.pagesPerLogicalPage )
				this.currentPageInLogicalPage = 1;
			else
				this.currentPageInLogicalPage++;
		}

		internal void StorePageInProgress()
		{
			// Records the current page number so a later step can tell which page was being
			// printed.
			this.pageInProgress = this.currentPageInLogicalPage;
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// The clone shares the arrays with this instance through InitializeFrom.
			PrintPageInfo info = new PrintPageInfo( this.pagesPerLogicalPage );
			info.InitializeFrom( this );
			return info;
		}

		#endregion		
	}

	#endregion
}
