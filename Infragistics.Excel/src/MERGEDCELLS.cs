/*
 * Writes count merged regions from the shared collection, starting at position offset, so one
 * collection can be written in slices. Each region takes four 16-bit words, giving 2 + 8 × count
 * bytes; a count of 3 gives 26.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class MERGEDCELLS : BaseRecord
	{
		WorksheetMergedCellsRegionCollection mergedRegions;
		int offset;
		int count;

		public override BIFFType Type { get {return BIFFType.MERGEDCELLS;}}
		public override ushort DataSize { get {return (ushort)(2 + 8 * count);}}

		public MERGEDCELLS(WorksheetMergedCellsRegionCollection mergedRegions, int offset, int count)
		{
			this.mergedRegions = mergedRegions;
			this.offset = offset;
			this.count = count;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write((ushort)count);
			for (int i=0; i<count; i++)
			{
				WorksheetRegion reg = mergedRegions[offset + i];
				// Row and column numbers are cut down to 16 bits.
				bw.Write((ushort)reg.FirstRow);
				bw.Write((ushort)reg.LastRow);
				bw.Write((ushort)reg.FirstColumn);
				bw.Write((ushort)reg.LastColumn);
			}
		}
	}
}
