#region Using directives
using System;
using System.Runtime.Serialization;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

using TypeConverter = Infragistics.Win.Design.SubObjectCollTypeConverter;
#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region MonthsOfYearCollection

	/// <summary>
	/// A collection of 12 MonthOfYear objects
	/// </summary>
	[Serializable()]
	public class MonthsOfYearCollection : UltraScheduleInfoArray, ISerializable
	{
		private const int NumberOfMonths = 12;

		/// <summary>
		/// Fixed at twelve items, one per month.
		/// </summary>
		internal MonthsOfYearCollection(UltraCalendarInfo owningCalendarInfo) : base(owningCalendarInfo, NumberOfMonths)
		{
			// Indexes start at 1 so that an integer index equals the YearMonthEnum value, e.g.
			// this[3] is March.
			this.ArrayBase = 1;
		}

		#region Deserialization Constructor

		/// <summary>
		/// Constructor use to recreate serialized object.
		/// </summary>
		protected MonthsOfYearCollection(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
		}
		#endregion // Deserialization Constructor

		#region Indexer

		/// <summary>
		/// Indexer that returns the MonthOfYear object that represents the parameter passed in.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Scope="member", Target="Infragistics.Win.UltraWinSchedule.MonthsOfYearCollection.get_Item(Infragistics.Win.UltraWinSchedule.YearMonthEnum):Infragistics.Win.UltraWinSchedule.MonthOfYear")]
		public MonthOfYear this[YearMonthEnum index]
		{
			get
			{
				return (MonthOfYear)this.GetItem((int)index, true);
			}
		}

		/// <summary>
		/// Indexer that returns the MonthOfYear object at the specified index.
		/// </summary>
		public MonthOfYear this[int index]
		{
			get
			{
				return (MonthOfYear)this.GetItem(index, true);
			}
		}
		
		#endregion // Indexer
		
		#region CreateSubObject
		/// <summary>
		/// Returns a new MonthOfYear object.
		/// </summary>
		protected override SubObjectBase CreateSubObject(int index)
		{
			// The index is cast directly to the month, which relies on the 1-based array base set
			// in the constructor.
			return new MonthOfYear( this.CalendarInfo, 
				(YearMonthEnum)index);
		}
		#endregion // CreateSubObject
		
		#region InitSubObject
		/// <summary>
		/// Initializes the MonthOfYear object.
		/// </summary>
		/// <param name="subObject">The MonthOfYear object to be initialized.</param>
		/// <param name="owningCalendarInfo">The CalendarInfo object.</param>
		protected override void InitializeSubObject(SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo)
		{
			MonthOfYear monthOfYear = subObject as MonthOfYear;

			if (monthOfYear != null)
				monthOfYear.InitCalendarInfo(owningCalendarInfo);

		}
		#endregion // InitSubObject
		
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when any property of a MonthOfYear object changes.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			base.NotifyPropChange( PropertyIds.MonthOfYear, propChange );	
		}
		#endregion // OnSubObjectPropChanged
		
		#region ArrayChanged
		/// <summary>
		///  called when the array changes.
		/// </summary>
		protected override void ArrayChanged()
		{
			base.NotifyPropChange( PropertyIds.MonthOfYear );
		}
		#endregion // ArrayChanged
		
		#region GetSubObjectPosition

		/// <summary>
		/// This abstract method returns the index of where the MonthOfTheYear object is in the collection.
		/// </summary>
		/// <param name="subObject">The MonthOfYear object</param>
		protected override int GetSubObjectPosition(SubObjectBase subObject)
		{
			MonthOfYear monthInfo = subObject as MonthOfYear;

			// The position is the month value itself, consistent with the array base of 1; a
			// non-MonthOfYear object would fail here.
			return (int)monthInfo.MonthOfTheYear;
		}
		#endregion // GetSubObjectPosition

		#region GetEnumerator
		/// <summary>
		/// Returns the MonthOfYearEnumerator object for this collection.
		/// </summary>
		public MonthOfYearEnumerator GetEnumerator()
		{
			return new MonthOfYearEnumerator(this);
		}
		#endregion // GetEnumerator

		#region ShouldSerializeSubObject
		/// <summary>
		/// Returns true if the specified subobject should be serialized
		/// </summary>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			// Empty slots are never written.
			if ( subObject == null )
				return false;
			
			return ((MonthOfYear)subObject).ShouldSerialize();
		}
		#endregion // ShouldSerializeSubObject
		
		#region ResetSubItem
		/// <summary>
		/// Resets the specified subobject
		/// </summary>
		/// <param name="subObject">The item to be reset</param>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			MonthOfYear monthOfTheYear = subObject as MonthOfYear;
			if ( monthOfTheYear != null )
				monthOfTheYear.Reset();
		}
		#endregion // ResetSubItem
		
		#region CopyTo
		/// <summary>
		/// Copy the MonthOfYear objects to a MonthOfYear array at the specified index.
		/// </summary>
		/// <param name="array">The array to which to copy the MonthOfYear objects</param>
		/// <param name="index">The array index at which objects should begin being copied</param>
		public void CopyTo(MonthOfYear[] array, int index)
		{
			this.CopyTo((Array)array, index);
		}
		#endregion // CopyTo
		
	}
	#endregion // MonthsOfYearCollection
}
