/*
 * Writes and reads the per-year YearLook objects of an UltraCalendarLook. GetObjectData first
 * writes a Count entry holding the size of the owner's YearLookHash. It then writes one entry per
 * YearLook that reports ShouldSerialize, keyed by its year as a string. The serialization
 * constructor allocates an array from Count and fills it in order with every entry whose type is
 * YearLook. The array is exposed afterwards through DeserializedYearLooks.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Streamer class for the UltraCalendarLook control
    /// </summary>
    [Serializable()]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
    public class CalendarLookStreamer : ISerializable
	{
		internal CalendarLookStreamer(UltraCalendarLook owningCalendarLook)
		{
            this.owningCalendarLook = owningCalendarLook;
		}

		#region Deserialization Constructor

		// CalendarLookStreamer - Deserialization Constructor
		/// <summary>
		/// Constructor used to deserialize <see cref="UltraCalendarLook"/> object from the
		/// specified <see cref="SerializationInfo"/>.
		/// </summary>	
		protected CalendarLookStreamer(SerializationInfo info, StreamingContext context)
		{
			// Loop through all the entries enumerated by the SerializationInfo
			// object.
			//
			int  index = 0;
			SerializationEntry entry;
			SerializationInfoEnumerator siEnum = info.GetEnumerator( );

			while( siEnum.MoveNext() )
			{
				entry = siEnum.Current;

				// YearLook entries are recognized by type, not by name, and they need the array
				// allocated by the Count entry. GetObjectData writes Count before them.
				if( entry.ObjectType == typeof(YearLook))
				{
					YearLook yearLook = (YearLook)Utils.DeserializeProperty(entry, typeof( YearLook ), null);
					this.deserializedYearLooks[index] = yearLook;
					index++;
					continue;
				}

				switch( entry.Name)
				{
					case serializeCount:
					{
						int count = (int)Utils.DeserializeProperty( entry, typeof( int ), 0);
                        // Count covers every hash entry, including ones skipped by
                        // ShouldSerialize, so slots past the last written look stay null. For
                        // example, 3 hash entries with 2 written give [look, look, null].
                        this.deserializedYearLooks = new YearLook[count];
						break;
					}
				}
			}
		}

		#endregion // Deserialization Constructor

		#region GetObjectData

		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
            // Serialize the count of year looks
            Utils.SerializeProperty(info, CalendarLookStreamer.serializeCount, this.owningCalendarLook.YearLookHash.Count);

            YearLook targetYearLook = null;
            foreach ( System.Collections.DictionaryEntry entry in this.owningCalendarLook.YearLookHash )
            {
                targetYearLook = entry.Value as YearLook;

                // Null values are skipped, along with looks whose ShouldSerialize returns false.
                if ( null != targetYearLook && targetYearLook.ShouldSerialize() )
                {
                    // Serialize the YearLook object. use the year as the key.
                    Utils.SerializeProperty(info, targetYearLook.Year.ToString(), targetYearLook);
                }
            }
		}

		#endregion //GetObjectData

		#region Private Properties

		/// <summary>
		/// Null until a deserialized stream supplies a Count entry.
		/// </summary>
		internal YearLook[] DeserializedYearLooks
		{
			get { return this.deserializedYearLooks; }
		}

		#endregion //Private Properties

		#region Member Variables

		private UltraCalendarLook owningCalendarLook = null;
		private	YearLook[] deserializedYearLooks = null;

		#endregion //Member Variables

        const string serializeCount = "Count";


    }
}
