using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for BeforeActiveOwnerChanged event.
	/// </summary>
	public class BeforeActiveOwnerChangedEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Only the incoming owner is carried, and there is no field for the owner it replaces.
		/// </summary>
		private Owner newActiveOwner;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="newActiveOwner"></param>
		public BeforeActiveOwnerChangedEventArgs( Owner newActiveOwner )
		{
			// The owner is stored unchecked and may be null.
			this.newActiveOwner = newActiveOwner;
		}

		/// <summary>
		/// Returns the owner that will become the active owner.
		/// </summary>
		public Owner NewActiveOwner
		{
			get
			{
				return this.newActiveOwner;
			}
		}
	}

	/// <summary>
	/// Event args for AfterActiveOwnerChanged event.
	/// </summary>
	public class AfterActiveOwnerChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// This has the same shape as the Before class but no Cancel, because the change has
		/// already happened.
		/// </summary>
		private Owner newActiveOwner;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="newActiveOwner"></param>
		public AfterActiveOwnerChangedEventArgs( Owner newActiveOwner )
		{
			// The owner is stored unchecked and may be null.
			this.newActiveOwner = newActiveOwner;
		}

		/// <summary>
		/// Returns the owner that is the new active owner.
		/// </summary>
		public Owner NewActiveOwner
		{
			get
			{
				return this.newActiveOwner;
			}
		}
	}
}
