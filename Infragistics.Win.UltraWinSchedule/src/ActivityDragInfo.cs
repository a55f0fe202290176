/*
 * Holds the temporary state of one activity drag: the start and latest drag dates, a duplicated
 * item, an item copy, the original owner and a buffer of recurring occurrences.
 * PopulateVariancesUndoBuffer has to run before the drag changes any appointment, because it
 * records only occurrences that are not yet variances. UndoVariances can then remove from each
 * recurrence's Variances collection every buffered occurrence that has since become a variance.
 */
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    #region ActivityDragInfo
    /// <summary>
    /// This class stores information that is temporary and associated with activity
    /// dragging operation.
    /// </summary>
    internal class ActivityDragInfo
    {
        #region Private Vars

        private System.DateTime startDragDate;
        private System.DateTime lastDragDate;

        private Infragistics.Shared.ISelectableItem duplicatedItem = null;
        /// <summary>
        /// Recurring occurrences that were not variances when the buffer was filled; stays null
        /// until PopulateVariancesUndoBuffer finds at least one such appointment.
        /// </summary>
        private System.Collections.ArrayList varianceUndoBuffer = null;

        private Infragistics.Shared.ISelectableItem itemCopy = null;

        Owner originalOwner = null;
        #endregion //Private Vars

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivityDragInfo()
        {
        }
        #endregion //Constructor

        #region Public Properties

        public System.DateTime StartDragDate
        {
            get { return this.startDragDate; }
            set { this.startDragDate = value; }
        }
        public System.DateTime LastDragDate
        {
            get { return this.lastDragDate; }
            set { this.lastDragDate = value; }
        }
        public Infragistics.Shared.ISelectableItem DuplicatedItem
        {
            get { return this.duplicatedItem; }
            set { this.duplicatedItem = value; }
        }

        public Infragistics.Shared.ISelectableItem ItemCopy
        {
            get { return this.itemCopy; }
            set { this.itemCopy = value; }
        }

        /// <summary>
        /// True once an item copy has been stored, and false again after Reset.
        /// </summary>
        public bool HasItemCopy
        {
            get { return this.itemCopy != null; }
        }

        #endregion //Public Properties
        
        #region Public Methods

        public Owner OriginalOwner
        {
            get { return this.originalOwner; }
            set { this.originalOwner = value; }
        }

        /// <summary>
        /// Clears only the duplicated item and the item copy; the drag dates, original owner and
        /// variance buffer keep their values.
        /// </summary>
        public void Reset()
        {
            this.duplicatedItem = null;
            this.itemCopy = null;
        }

        public void PopulateVariancesUndoBuffer( SelectedAppointmentsCollection selectedAppointments )
        {
            // A null or empty selection returns before the buffer is touched, so a buffer from an
            // earlier call is kept.
            if ( selectedAppointments == null )
                return;

            int count = selectedAppointments.Count;
            if ( count == 0 )
                return;

            // Any earlier buffer is dropped so that the buffer reflects only this selection.
            if ( this.varianceUndoBuffer != null )
            {
                this.varianceUndoBuffer.Clear();
                this.varianceUndoBuffer = null;
            }

            for ( int i = 0; i < count; i++ )
            {
                Appointment appt = selectedAppointments[i];

                // Records only occurrences of a recurring series that are not already variances;
                // the list is created on first need with room for the whole selection.
                if ( appt.RecurringAppointmentRoot != null && ! appt.IsVariance )
                {
                    if ( this.varianceUndoBuffer == null )
                        this.varianceUndoBuffer = new System.Collections.ArrayList( count );

                    this.varianceUndoBuffer.Add( appt );
                }
            }
        }

        public void UndoVariances( )
        {
            if ( this.varianceUndoBuffer == null || this.varianceUndoBuffer.Count == 0 )
                return;

            for ( int count = this.varianceUndoBuffer.Count, i = 0; i < count; i++ )
            {
                Appointment appt = this.varianceUndoBuffer[i] as Appointment;

                // An entry is removed only if it is now a variance and still has a root with a
                // recurrence; the buffer itself is left unchanged afterwards.
                if ( appt != null && appt.IsVariance
					&&  ( appt.RecurringAppointmentRoot != null && appt.RecurringAppointmentRoot.Recurrence != null ) )
                    appt.RecurringAppointmentRoot.Recurrence.Variances.Remove( appt );
            }
        }
        #endregion //Public Methods
    }
    #endregion ActivityDragInfo
}
