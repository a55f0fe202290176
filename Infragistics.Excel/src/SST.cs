/*
 * Collects distinct UnicodeString values in insertion order and returns each one's position.
 * WriteData then emits two 32-bit counts followed by every string. The default constructor writes
 * the list length for both counts; the other constructor writes the counts it was given.
 */
using System;
using System.IO;
using System.Collections;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class SST: BaseRecord
	{
		internal ArrayList arrayOfStrings = new ArrayList();
		private Hashtable stringHash = new Hashtable(2017);

		// true if we use arrayOfStrings.Count as refCount and uniqueCount
		// if false we use the integers below
		private bool useArrayForCounters = true;
		private int refCount = 0;
		private int uniqueCount = 0;

		public SST()
		{
		}

		public SST(int refCount, int uniqueCount)
		{
			useArrayForCounters = false;
			this.refCount = refCount;
			this.uniqueCount = uniqueCount;
		}

		public override BIFFType Type { get { return BIFFType.SST; } }
		public override ushort DataSize { get { return (ushort)Int32DataSize; } }

		/// <summary>
		/// Starts at 8 for the two counts and adds each string's size. DataSize keeps only the low
		/// 16 bits of this total.
		/// </summary>
		public override int Int32DataSize
		{
			get 
			{ 
				int totalSize = 8;
				foreach(UnicodeString uniStr in arrayOfStrings)
					totalSize += uniStr.DataSize;
				return totalSize;
			}
		}


		// adds given string to string table and returns its index
		internal int AddStringGetIndex(UnicodeString ustr)
		{
			// Duplicates are found through the hash. Adding A, B, then A again returns 0, 1, 0 and
			// leaves two strings in the list.
			object val = stringHash[ustr];
			if (val != null)
				return (int)val;

			arrayOfStrings.Add(ustr);
			int index = arrayOfStrings.Count - 1;
			stringHash[ustr] = index;
			return index;
		}

		public override void WriteData(BinaryWriter bw)
		{
			if (useArrayForCounters)
				bw.Write((uint)arrayOfStrings.Count);
			else
				bw.Write((uint)refCount);

			if (useArrayForCounters)
				bw.Write((uint)arrayOfStrings.Count);
			else
				bw.Write((uint)uniqueCount);

			foreach(UnicodeString uniStr in arrayOfStrings)
				uniStr.WriteData(bw);
		}
	}
}
