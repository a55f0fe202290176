using System;
using System.ComponentModel;

using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	#region CalendarInfoStreamer class	

	/// <summary>
	/// Class used for the serialization/deserialization of calendar info object.
	/// </summary>
	[ Serializable()]
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	public class CalendarInfoStreamer : ISerializable 
	{
		#region Member Variables

		/// <summary>
		/// Set only by the save-side constructor; it stays null after deserialization, in which
		/// case GetObjectData writes nothing.
		/// </summary>
		private UltraCalendarInfo        owningCalendarInfo  = null;
		private Year[]                   deserializedYears   = null;

		#endregion Member Variables

		#region Constructor

		internal CalendarInfoStreamer( UltraCalendarInfo owningCalendarInfo )
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}

		#endregion Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">SerializationInfo object that contains the serialized data</param>
		/// <param name="context">StreamingContext object</param>
		protected CalendarInfoStreamer ( SerializationInfo info, StreamingContext context )
		{
			// Next slot in deserializedYears, filled in stream order.
			int yearIndex = 0;

			System.Runtime.Serialization.SerializationInfoEnumerator serializationEnumerator =
				info.GetEnumerator();
			
			while ( serializationEnumerator.MoveNext() )
			{
				System.Runtime.Serialization.SerializationEntry serializationEntry =
					serializationEnumerator.Current;
				
				// Year entries are recognised by their type, not their name, because each one is
				// keyed by its year number.
				if ( serializationEntry.ObjectType == typeof( Year ) )
				{
					Year year = (Year)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry, typeof( Year ), null );

					// Relies on the "count" entry having already allocated the array with room for
					// every Year entry that follows.
					this.deserializedYears[ yearIndex ] = year;
					
					yearIndex ++;
				}
				else
				{
					switch ( serializationEntry.Name )
					{
						case "count":
							int count = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry, typeof( int ), 0 );

							// The count covers every year in the hash, including empty ones that
							// were skipped when saving, so trailing slots can remain null.
							deserializedYears = new Year[ count ];
							
							break;

						default:
							
							break;
					}
				}
			}
		}

		#endregion Deserialization Constructor

		#region ISerializable Implementation

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context)      
		{
			if( owningCalendarInfo == null )
				return;

			// Add a attribute to return the total year count in the archive
			//
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "count", owningCalendarInfo.YearHash.Count );

			//	Walk the hashmap of years and add each year to the container
			//	note that we generate a unique key for the item and pass it as
			//	the 'name' of the element to be serialized.
			//	The deserilization process should pay no attention to the key
			//	as it will be re-generated anyway when year information is
			//	deserialized.            
			foreach (System.Collections.DictionaryEntry de in owningCalendarInfo.YearHash)
			{
				// do not save the year information if it is empty
				//
				if (!((Year)de.Value).ShouldSerialize())
					continue;

				// Each year number is used as the entry name so that entry names stay unique; the
				// loading side ignores it.
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, ((Year)de.Value).YearNumber.ToString(), (Year)de.Value );
            }
		}
		#endregion ISerializable Implementation

		#region Deserialized Properties

		/// <summary>
		/// Holds the years read by the deserialization constructor; null if no "count" entry was
		/// read.
		/// </summary>
		internal Year[] DeserializedYears
		{
			get
			{
				return deserializedYears;
			}
		}

		#endregion Deserialized Properties

	}
		#endregion CalendarInfoStreamer class	

}
