using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// This is the base class for the argument classes of the row related events. 
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// Please see the individual eventargs classes for more details.
	/// </p>
	/// </remarks>
	public class UltraDataRowEventArgs : EventArgs
	{
		/// <summary>
		/// Shared base for row-only event arguments. The row is fixed at construction.
		/// </summary>
		private UltraDataRow row = null;

		/// <summary>
		/// This constuctor is used to initialize an instance of the <b>UltraDataRowEventArgs</b> class.
		/// </summary>
		public UltraDataRowEventArgs(UltraDataRow row)
		{
			this.row = row;
		}

		/// <summary>
		/// Returns the data row associated with this EventArgs.
		/// </summary>
		public UltraDataRow Row
		{
			get
			{
				return this.row;
			}
		}
	}

	/// <summary>
	/// Describes the data object and column for one cell being requested.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class describes the data object and column for one cell being requested.  
	/// The row object is an <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/>, which represents a row in the underlying data that should be updated.
	/// The column is an instance of an <see cref="Infragistics.Win.UltraWinDataSource.UltraDataColumn"/>. and specified the column for the data row being requested.
	/// The Data property is the new cell value.</p>
	/// </remarks>
	public class CellDataRequestedEventArgs : EventArgs
	{
		private UltraDataRow row = null;
		private UltraDataColumn column = null;
		private object cellData = null;
		/// <summary>
		/// Defaults to true, so a handler that does nothing keeps the cached behaviour.
		/// </summary>
		private bool cacheData = true;

		/// <summary>
		/// This constuctor is used to initialize an instance of the <b>CellDataRequestedEventArgs</b> class.
		/// </summary>
		/// <param name="row">The row from which the value is being requested.</param>
		/// <param name="column">The column of the requested value.</param>
		public CellDataRequestedEventArgs(UltraDataRow row, UltraDataColumn column)
		{			
			this.row = row;
			this.column = column;			
		}
		
		/// <summary>
		/// Returns the data row associated with this EventArgs.
		/// </summary>
		public UltraDataRow Row
		{
			get
			{
				return this.row;
			}
		}

		/// <summary>
		/// Returns the column associated with this EventArgs.
		/// </summary>
		public UltraDataColumn Column
		{
			get
			{
				return this.column;
			}
		}
		/// <summary>
		/// This property determines if the in the CellDataRequested event the consumer returns
		/// the data back to the control explicitly or does the control need to do that implicitly.
		/// The defualt value for this property is true.
		/// </summary>
		public bool CacheData
		{
			get
			{
				return this.cacheData;
			}
			set
			{
				this.cacheData = value;
			}
		}

		/// <summary>
		/// Gets or sets the requested cell data.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Gets or sets the cell data.  Often this is not needed, and default behavior is sufficient. For example,
		/// if we are getting data from the underlying DataSource, we only need to set the Row and Column.  The HelperTable
		/// object retrieves the data directly from the row that was set in the event.
		/// </p>
		/// </remarks>
		public object Data
		{
			get
			{
				return this.cellData;
			}
			set
			{
				// Get the data value in the format that the column expects
				// and set the retrieved data value.
				//
				this.cellData = this.Column.ConvertToDataType( value );
				
			}
		}
	}

	/// <summary>
	/// Describes the data object and column for one cell being updated.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class describes the data object and column for one cell being updated.  
	/// The row object is an <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/>, which represents a row in the underlying data that should be updated.
	/// The column is an instance of an <see cref="Infragistics.Win.UltraWinDataSource.UltraDataColumn"/>. and specified the column for the data row being updated.
	/// The NewValue property is the new cell value.</p>
	/// </remarks>
	public class CellDataUpdatingEventArgs : CancelEventArgs
	{
		private UltraDataRow row = null;
		private UltraDataColumn column = null;
		private object newValue = null;
		/// <summary>
		/// Defaults to true, matching CellDataRequestedEventArgs.
		/// </summary>
		private bool cacheData = true;
		
		/// <summary>
		/// This constructor us used to initialize an instance of the <b>CellDataUpdatingEventArgs</b> class.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Initializes a new instance of CellDataUpdatingEventArgs.
		/// </p>
		/// </remarks>
		/// <param name="row">The row to be updated.</param>
		/// <param name="column">The column of the cell to update.</param>
		/// <param name="newValue">The new value the cell.</param>
		public CellDataUpdatingEventArgs(UltraDataRow row, UltraDataColumn column, object newValue)
		{
			this.row = row;
			this.column = column;
			this.newValue = newValue;
		}
		
		/// <summary>
		/// Returns the data row associated with this EventArgs.
		/// </summary>
		public UltraDataRow Row
		{
			get
			{
				return this.row;
			}
		}
		
		/// <summary>
		/// Returns the column associated with this EventArgs.
		/// </summary>
		public UltraDataColumn Column
		{
			get
			{
				return this.column;
			}
		}
		
		/// <summary>
		/// Gets or sets the requested new cell value.
		/// </summary>
		public object NewValue
		{
			get
			{
				return this.newValue;
			}
			set
			{
				// This is a reference comparison. Assigning the same object again skips
				// conversion, while an equal boxed value is converted again.
				if ( this.newValue != value )
				{
					// Get the data value in the format that the column expects.
					//
					this.newValue = this.Column.ConvertToDataType( value );
				}
			}
		}

		/// <summary>
		/// This property determines if the in the CellDataUpdating event the consumer returns
		/// the data back to the control explicitly or does the control need to do that implicitly.
		/// The defualt value for this property is true.
		/// </summary>
		public bool CacheData
		{
			get
			{
				return this.cacheData;
			}
			set
			{
				this.cacheData = value;
			}
		}
	}

	/// <summary>
	/// Describes the data object and column for one cell that has been updated.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class describes the data object and column for one cell being updated.  
	/// The row object is an <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/>, which represents a row in the underlying data that has been updated.
	/// The column is an instance of an <see cref="Infragistics.Win.UltraWinDataSource.UltraDataColumn"/>. and specified the column for the data row that has been updated.
	/// The NewValue property is the new cell value.</p>
	/// </remarks>
	public class CellDataUpdatedEventArgs : EventArgs
	{
		private UltraDataRow row = null;
		private UltraDataColumn column = null;
		private object newValue = null;

		/// <summary>
		/// This constructor us used to initialize an instance of the <b>CellDataUpdatedEventArgs</b> class.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Initializes a new instance of CellDataUpdatedEventArgs.
		/// </p>
		/// </remarks>
		/// <param name="row">The row to be updated.</param>
		/// <param name="column">The column of the cell to update.</param>
		/// <param name="newValue">The new value the cell.</param>
		public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue)
		{
			this.row = row;
			this.column = column;
			this.newValue = newValue;
		}
		
		/// <summary>
		/// Returns the data row associated with this EventArgs.
		/// </summary>
		public UltraDataRow Row
		{
			get
			{
				return this.row;
			}
		}
		
		/// <summary>
		/// Returns the column associated with this EventArgs.
		/// </summary>
		public UltraDataColumn Column
		{
			get
			{
				return this.column;
			}
		}
		
		/// <summary>
		/// Gets the new cell value.
		/// </summary>
		public object NewValue
		{
			get
			{
				return this.newValue;
			}
		}
	}

	/// <summary>
	/// This class desribes the arguments for the InitializeDataRow 
	/// event associated with the UltraDataSource.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the InitializeRow event associated 
	/// with the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control.
	/// This event is called after a new <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/> is created. 
	/// You can use the event to initialize the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/>.
	/// </p>
	/// </remarks>
	public class InitializeDataRowEventArgs : UltraDataRowEventArgs
	{

		/// <summary>
		/// This constructor is used to initialize an instance of the <b>InitializeDataRowEventArgs</b> class.
		/// </summary>
		/// <param name="row">The <i>UltraDataRow</i> for which to provide the event arguments.</param>
		/// <remarks>
		/// Initializes a new instance of InitializeDataRowEventArgs.
		/// </remarks>
		public InitializeDataRowEventArgs(UltraDataRow row) : base(row)
		{
		}
	}

	/// <summary>
	/// This class desribes the arguments for the InitializeRowsCollection 
	/// event associated with the UltraDataSource.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the InitializeRowsCollection event associated 
	/// with the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control.
	/// This event is called after a new <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection"/> is created. 
	/// You can use the event to initialize the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection"/> by 
	/// setting the data and schema files for the <i>UltraDataSource</i> control.
	/// </p>
	/// </remarks>
	public class InitializeRowsCollectionEventArgs : EventArgs
	{
		private UltraDataRowsCollection rows = null;

		/// <summary>
		/// This constructor is used to initialize an instance of the <b>InitializeRowsCollectionEventArgs</b> class.
		/// </summary>
		/// <param name="rows">The <i>UltraDataRowsCollection</i> for which the event was generated.</param>
		/// <remarks>
		/// Initializes a new instance of InitializeRowsCollectionEventArgs.
		/// </remarks>
		public InitializeRowsCollectionEventArgs(UltraDataRowsCollection rows)
		{
			this.rows = rows;
		}

		/// <summary>
		/// This property returns the <i>UltraDataRowsCollection</i> for which the event fires.
		/// </summary>
		/// <remarks>
		/// Returns the <i>UltraDataRowsCollection</i> for which the event is generated.
		/// </remarks>
		public UltraDataRowsCollection Rows
		{
			get
			{
				return this.rows;
			}
		}
	}

	/// <summary>
	/// This class desribes the arguments for the RowAdding event associated with the<B> UltraDataSource control</B>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the <b>RowAdding</b> 
	/// event associated with the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control. This event is fired before a new UltraDataRow object is added to the collection of <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/> objects.
	/// </p>
	/// </remarks>
	public class RowAddingEventArgs : CancelEventArgs
	{
		private UltraDataRowsCollection rows = null;
		/// <summary>
		/// The valid range is 0 to rows.Count inclusive. Index Count means appending at the end,
		/// and -1 is never kept after construction.
		/// </summary>
		private int index = -1;

		/// <summary>
		/// This constructor is used to initialize an instance of the <b>RowAddingEventArgs</b> class.
		/// </summary>
		/// <param name="rows">The <i>UltraDataRowsCollection</i> object to which the event is to be added.</param>
		/// <param name="index">The index at which to add the row.</param>
		/// <remarks>
		/// Initializes a new instance of RowAddingEventArgs.
		/// </remarks>
		public RowAddingEventArgs(UltraDataRowsCollection rows, int index)
		{
			// Rows must be non-null, because Count is read before anything is stored. For example,
			// with 3 rows the indexes 0 to 3 are accepted and 4 throws.
			if (index < 0 || index > rows.Count)
				throw new ArgumentOutOfRangeException("Index", index, SR.GetString("LER_ArgumentOutOfRangeException_1")); 
			
			this.rows = rows;
			this.index = index;
		}

		/// <summary>
		/// This property returns the UltraDataRowsCollection to which the row will be added.
		/// </summary>
		/// <remarks>
		/// Returns the <i>UltraDataRowsCollection</i> object to which the event is added.
		/// </remarks>
		public UltraDataRowsCollection Rows
		{
			get
			{
				return this.rows;
			}
		}
		/// <summary>
		/// This property returns the index to the position at which a new row is to be inserted.
		/// </summary>
		/// <remarks>
		/// Returns the index at which the row should be inserted.
		/// </remarks>
		public int Index
		{
			get
			{
				return this.index;
			}
			set
			{
				// This check reads the incoming value before it is stored.
				if (value < 0 || value > rows.Count)
					throw new ArgumentOutOfRangeException("Index", value, SR.GetString("LER_ArgumentOutOfRangeException_1")); 
				
				// The new index is stored only after the range check has run.
				this.index = value;
			}
		}
	}
	
	/// <summary>
	/// This class desribes the arguments for the RowAdded event associated with the<B> UltraDataSource control</B>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the RowAdded event associated 
	/// with the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control. This event is fired when a new <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/> 
	/// object is added to <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection"/> object.</p>
	/// </remarks>
	public class RowAddedEventArgs : UltraDataRowEventArgs
	{
		/// <summary>
		/// This constructor is used to initialize an instance of the <b>RowAddedEventArgs</b> class.
		/// </summary>
		/// <param name="row">The <i>UltraDataRow</i> object that was added.</param>
		/// <remarks>
		/// Initializes a new instance of RowAddedEventArgs.
		/// </remarks>
		public RowAddedEventArgs(UltraDataRow row) : base(row)
		{
		}
	}
	
	/// <summary>
	/// This class desribes the arguments for the RowDeleting event associated with the<B> UltraDataSource control</B>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the RowDeleting 
	/// event associated with the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control. This event is fired before deleting a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/> 
	/// object from a<see cref="Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection"/> object.</p>
	/// </remarks>
	public class RowDeletingEventArgs : CancelEventArgs
	{
		private UltraDataRow row = null;

		/// <summary>
		/// This constructor is used to initialize an instance of the <b>RowDeletingEventArgs</b> class.
		/// </summary>
		/// <param name="row">The <i>UltraDataRow</i> object to be deleted.</param>
		/// <remarks>
		/// Initializes a new instance of RowDeletingEventArgs.
		/// </remarks>
		public RowDeletingEventArgs(UltraDataRow row)
		{
			this.row = row;
		}
		
		/// <summary>
		/// This property returns the <i>UltraDataRow</i> object to be deleted.
		/// </summary>
		/// <remarks>
		/// Returns the <i>UltraDataRow</i> object to be deleted.
		/// </remarks>
		public UltraDataRow Row
		{
			get
			{
				return this.row;
			}
		}
	}
	
	/// <summary>
	/// This class desribes the arguments for the RowDeleted event associated with the<B> UltraDataSource control</B>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the RowDeleted 
	/// event associated with the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control. 
	/// This event is generated after a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/> object has been 
	/// removed from a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection"/> object. 
	/// </p>
	/// </remarks>
	public class RowDeletedEventArgs : UltraDataRowEventArgs
	{
		/// <summary>
		/// This constructor is used to initialize an instance of the <b>RowDeletedEventArgs</b> class.
		/// </summary>
		/// <param name="row">The <i>UltraDataRow</i> that was deleted.</param>
		/// <remarks>
		/// Initializes a new instance of RowDeletedEventArgs.
		/// </remarks>
		public RowDeletedEventArgs(UltraDataRow row) : base(row)
		{
		}
	}
	
	/// <summary>
	/// This class desribes the arguments for the RowBeginEdit event associated with the<B> UltraDataSource control</B>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the RowBeginEdit 
	/// event associated with the  <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control. 
	/// This event is fired before the beginning of a edit operation on a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/> object in a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection"/> collection.
	/// </p>
	/// </remarks>
	public class RowBeginEditEventArgs : UltraDataRowEventArgs
	{

		/// <summary>
		/// This constructor is used to initialize an instance of the RowBeginEditEventArgs class.
		/// </summary>
		/// <param name="row">The <i>UltraDataRow</i> for which the event occurred.</param>
		/// <remarks>
		/// Initializes a new instance of RowBeginEditEventArgs.
		/// </remarks>
		public RowBeginEditEventArgs(UltraDataRow row) : base(row)
		{
		}
	}

	/// <summary>
	/// This class desribes the arguments for the RowEndEdit event associated with the<B> UltraDataSource control</B>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the RowEndEdit 
	/// event associated with the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control. 
	/// This event is generated after the end of edit operation on a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/> object inside a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection"/> collection.
	/// </p>
	/// </remarks>
	public class RowEndEditEventArgs : UltraDataRowEventArgs
	{

		/// <summary>
		/// This constructor is used to initialize an instance of the <b>RowEndEditEventArgs</b> class.
		/// </summary>
		/// <param name="row">The <i>UltraDataRow</i> for which the event occurred.</param>
		/// <remarks>
		/// Initializes a new instance of RowEndEditEventArgs.
		/// </remarks>
		public RowEndEditEventArgs(UltraDataRow row) : base(row)
		{
		}
	}
	
	/// <summary>
	/// This class desribes the arguments for the RowCancelEdit event associated with the <b>UltraDataSource control</b>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class descibes the row argument for the <b>RowCancelEdit</b>
	/// event associated with the <see cref="Infragistics.Win.UltraWinDataSource.UltraDataSource"/> control. This event is fired after a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRow"/> 
	/// edit operation on a <see cref="Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection"/> object has been terminated.
	/// </p>
	/// </remarks>
	public class RowCancelEditEventArgs : UltraDataRowEventArgs
	{

		/// <summary>
		/// This constructor is used to initialize an instance of the <b>RowCancelEditEventArgs</b> class.
		/// </summary>
		/// <param name="row">The <i>UltraDataRow</i> for which the editing was terminated.</param>
		/// <remarks>
		/// Initializes a new instance of RowCancelEditEventArgs.
		/// </remarks>
		public RowCancelEditEventArgs(UltraDataRow row) : base(row)
		{
		}
	}
}
