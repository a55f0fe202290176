using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DateValidationErrorEventArgs - declarations

	/// <summary>
	/// Provides data for the DateValidationError event of the UltraCalendarCombo control.
	/// </summary>
	// <EVENT version="3.0' id="DateValidationError"><ExternalDependencies isDependent="False"/></EVENT>
	public class DateValidationErrorEventArgs : EventArgs
	{
		private DateValidationError errorCode;
		private UltraCalendarCombo owningControl = null;
		private object previousValue = null;
		private object errorValue = null;
		private object newValue = null;
		#endregion DateValidationErrorEventArgs - declarations

		#region DateValidationErrorEventArgs - implementation
		/// <summary>
		/// Initializes a new instance of the DateValidationErrorEventArgs class
		/// </summary>
		/// <param name="owningControl">The UltraCalendarCombo instance that the DateValidationErrorEventArgs object is associated with.</param>
		/// <param name="previousValue">The previous value.</param>
		/// <param name="errorValue">The value that caused the validation error.</param>
		/// <param name="errorCode">The error code.</param>
		// <EVENT version="3.0' id="DateValidationError"><ExternalDependencies isDependent="False"/></EVENT>
		public DateValidationErrorEventArgs(UltraCalendarCombo owningControl, object previousValue, object errorValue, DateValidationError errorCode) 
		{
			// The owner is required because the NewValue setter consults its AllowNull and
			// IsDateValid.
			if (null == owningControl)
				throw new ArgumentNullException();

			this.owningControl = owningControl;
			this.previousValue = previousValue;
			this.errorValue    = errorValue;
			// NewValue starts as the previous value, so a handler that leaves it alone reverts the
			// control to what it held before the error.
			this.newValue = previousValue;
			this.errorCode = errorCode;
		}


	

		/// <summary>
		///  Returns the enum value which identifies the error that occurred during the validation. Read-only.
		/// </summary>
		// <EVENT version="3.0' id="DateValidationError"><ExternalDependencies isDependent="False"/></EVENT>
		public DateValidationError ErrorCode
		{
			get
			{
				return errorCode;
			}
		}

		/// <summary>
		/// Returns the value held before the validation error occurred.
		/// </summary>
		/// <value>The previous value.</value>
		/// <returns>The previous value.</returns>
		// <EVENT version="3.0' id="DateValidationError"><ExternalDependencies isDependent="False"/></EVENT>
		public object PreviousValue
		{
			get
			{
				return this.previousValue;
			}
		}

	

		/// <summary>
		/// Returns the value that caused the validation error.
		/// </summary>
		/// <value>Returns the value that caused the validation error.</value>
		/// <returns>Returns the value that caused the validation error.</returns>
		// <EVENT version="3.0' id="DateValidationError"><ExternalDependencies isDependent="False"/></EVENT>
		public object ErrorValue
		{
			get
			{
				return this.errorValue;
			}
		}

		/// <summary>
		/// Returns or sets the value to use instead of the value that caused the error.
		/// </summary>
		/// <value>
		/// The value to use; it starts out as the previous value.
		/// </value>
		// <EVENT version="3.0' id="DateValidationError"><ExternalDependencies isDependent="False"/></EVENT>
		public object NewValue
		{
			get
			{
				return this.newValue;
			}
			set
			{
				// The == compares object references, so a boxed date that is only equal in value
				// still goes through validation.
				if (value == this.newValue)
					return;

				// Null and DBNull are stored without validation only when the owner allows null.
				// Otherwise they fall through to IsDateValid.
				if ( value == null || value == DBNull.Value )
				{
					if ( owningControl.AllowNull )
					{
						this.newValue = value;
						return;
					}
				}

				// This initial code is overwritten by the out parameter; it is there only to
				// satisfy definite assignment.
				DateValidationError validationError = DateValidationError.UnableToParseValue;

				// If the user tries to assign an invalid value throw an exception
				if ( !owningControl.IsDateValid(value, false, ref validationError) )
				{
					string errorString = SR.GetString("LER_Exception_371", validationError.ToString() );
					throw new ArgumentException(errorString);
				}

				this.newValue = value;
			}
		}
		#endregion DateValidationErrorEventArgs - implementation
	} //DateValidationErrorEventArgs
}
