#region Using directives

using System;
using System.Runtime.Serialization;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;

using TypeConverter = Infragistics.Win.Design.SubObjectCollTypeConverter;


#endregion // Using directives


namespace Infragistics.Win.UltraWinSchedule
{
	#region MonthsOfYearLookCollection
	/// <summary>
	/// A collection of 12 MonthLook objects, one for each month of the year.
	/// </summary>
	[Serializable()]
	public class MonthsOfYearLookCollection : UltraScheduleLookArray, ISerializable
	{
		#region Private Data Members
		private const int numberOfMonths = 12;

		#endregion // Private Data Members

		#region Constructor
		/// <summary>
		/// Creates the collection for the specified calendar look object.
		/// </summary>
		internal MonthsOfYearLookCollection(UltraCalendarLook owningCalendarLook) : base(owningCalendarLook, numberOfMonths)
		{
			// Makes indexes 1 through 12 line up with YearMonthEnum values, so this[1] is January.
			this.ArrayBase = 1;
		}

		/// <summary>
		/// Constructor used in Deserialization
		/// </summary>
		protected MonthsOfYearLookCollection(SerializationInfo info, StreamingContext context) : base(info, context) {}
		#endregion // Constructor

		/// <summary>
		/// Indexer property... Must be a property institute of a method
		/// as property grids and property dialog do not handle a method.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Scope="member", Target="Infragistics.Win.UltraWinSchedule.MonthsOfYearLookCollection.get_Item(Infragistics.Win.UltraWinSchedule.YearMonthEnum):Infragistics.Win.UltraWinSchedule.MonthLook")]
		public MonthLook this[YearMonthEnum month] { get { return (MonthLook)this.GetItem((int)month, true); } }

		/// <summary>
		/// Indexer property... Must be a property institute of a method
		/// as property grids and property dialog do not handle a method.
		/// </summary>
		public MonthLook this[int index] { get { return (MonthLook)this.GetItem(index, true); } }


		#region CreateSubObject
		/// <summary>
		/// creates a new object to be used as a subobject for the collection
		/// </summary>
		/// <param name="index">The index of the item to be created</param>
		/// <returns>The new object</returns>
		protected override SubObjectBase CreateSubObject(int index)
		{
			// The index becomes the month directly, which only holds because the array base is 1.
			return  new MonthLook(this.CalendarLook, (YearMonthEnum)index);
		}
		#endregion // CreateSubObject

		#region InitSubObject
		/// <summary>
		/// Initializes the specified subobject
		/// </summary>
		/// <param name="subObject">The SubObject being initialized</param>
		/// <param name="owningCalendarLook">The calendar look object.</param>
		protected override void InitializeSubObject(SubObjectBase subObject,  UltraCalendarLook owningCalendarLook)
		{
			// Items created through deserialization have no owner yet; this attaches them so their
			// appearances resolve against the owner's shared collection.
			MonthLook monthLook = subObject as MonthLook;

			if (monthLook != null)
				monthLook.InitCalendarLook(owningCalendarLook);
		}
		#endregion // InitSubObject

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when the specified subobject is modified.
		/// </summary>
		/// <param name="propChange">Event arguments</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.MonthLook, propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region ArrayChanged
		/// <summary>
		/// Called after the array is modified
		/// </summary>
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.MonthLook );
		}
		#endregion // ArrayChanged

		#region GetSubObjectPosition

		/// <summary>
		/// This abstract Method  returns the month of the Calendar Look object
		/// </summary>
		/// <param name="subObject">The SubObject whose index is needed</param>
		/// <returns>the index of the subobject</returns>
		protected override int GetSubObjectPosition(SubObjectBase subObject)
		{
			MonthLook monthLook = subObject as MonthLook;

			// Each look is slotted by its own Month, so a deserialized look lands in the slot for
			// its month regardless of stream order.
			return (int)monthLook.Month;
		}
		#endregion // GetSubObjectPosition

		#region GetEnumerator

		/// <summary>
		/// A method for returning the enumerator
		/// </summary>
		/// <returns>Enumerator for the collection</returns>
		/// <seealso cref="MonthLookEnumerator"/>
		public MonthLookEnumerator GetEnumerator()  
		{
			return new MonthLookEnumerator(this);
		}
		#endregion

		#region ShouldSerializeSubObject
		/// <summary>
		/// Used to determine if the specified item should be serialized
		/// </summary>
		/// <param name="subObject">The SubObject to examine</param>
		/// <returns>true if the specified item should be serialized, false otherwise</returns>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			if ( subObject == null )
				return false;
			
			return ((MonthLook)subObject).ShouldSerialize();
		}
		#endregion // ShouldSerializeSubObject

		#region ResetSubItem
		/// <summary>
		///  Called when the specified sub object should be reset.
		/// </summary>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			MonthLook monthLook = subObject as MonthLook;
			if ( monthLook != null )
				monthLook.Reset();
		}
		#endregion // ResetSubItem

		#region CopyTo
		/// <summary>
		/// Copy the MonthLook objects to a MonthLook array at the specified index.
		/// </summary>
		/// <param name="array">The array to which to copy the MonthLook objects</param>
		/// <param name="index">The array index at which objects should begin being copied</param>
		public void CopyTo(MonthLook[] array, int index)
		{
			this.CopyTo((Array)array, index);
		}
		#endregion CopyTo
	}

	#endregion  // MonthsOfYearLookCollection
}
