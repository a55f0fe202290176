/*
 * Holds a tab's index and its visible position as a pair of integers that can pass through .NET
 * serialization. The internal constructor sets the pair, and GetObjectData writes both values
 * under the names Index and VisibleIndex. The protected constructor reads them back by matching
 * those same names.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Used to serialize the UltraTabControl's VisibleIndex
    /// </summary>
    [Serializable()] 
    public class UltraTabVisibleOrderSerializer : ISerializable
    {
		#region Member Variable Declarations
			
		private int index;
		private int visibleIndex;

		#endregion Member Variable Declarations

		internal UltraTabVisibleOrderSerializer( int index, int visibleIndex )
		{
			this.index = index;
			this.visibleIndex = visibleIndex;
		}

		#region Serialization Methods	
	
		/// <summary>
		/// Constructor required for deserialization.
		/// </summary>
		protected UltraTabVisibleOrderSerializer(SerializationInfo info, StreamingContext context)
		{
			const string indexString = "Index";
			const string visibleIndexString = "VisibleIndex";
			// Entries are matched by name, not by order. A missing entry leaves its field at zero,
			// and an unknown name only trips a debug assertion before it is skipped.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case indexString:
						this.index = (int)Utils.DeserializeProperty( entry, typeof(int), this.index );
						break;
					case visibleIndexString:
						this.visibleIndex = (int)Utils.DeserializeProperty( entry, typeof(int), this.visibleIndex );
						break;
					default:
						Debug.Assert( false, "Invalid entry!" );
						break;
				}
			}
		}
		
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{			
			// These names must match the constants in the deserialization constructor, or the
			// values will not be restored.
			Utils.SerializeProperty( info, "Index" , this.index );
			Utils.SerializeProperty( info, "VisibleIndex" , this.visibleIndex );
		}

		#endregion Serialization Methods

		#region Properties
			
		internal int Index
		{
			get { return this.index; }
		}

		internal int VisibleIndex
		{
			get { return this.visibleIndex; }
		}

		#endregion Properties

    }
}
