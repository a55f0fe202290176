/*
 * Holds a string count, a 32-bit file pointer and an offset, all set through properties. WriteData
 * emits them in that order, not in declaration order, then a zero word: 2+4+2+2 = 10 bytes.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class EXTSST : BaseRecord
	{
		private ushort numOfStrInBucket;
		private ushort sstOffset;
		private uint filePointerToBucket;

		public override BIFFType Type { get { return BIFFType.EXTSST; } }
		public override ushort DataSize { get { return 10; } }
		public ushort NumOfStrInBucket { set { numOfStrInBucket = value; } }
		public ushort SSTOffset
		{
			get { return sstOffset; }
			set { sstOffset = value; }
		}
		
		public uint FilePointerToBucket
		{
			get { return filePointerToBucket; }
			set { filePointerToBucket = value; }
		}
	
		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(numOfStrInBucket);
			bw.Write(filePointerToBucket);
			bw.Write(sstOffset);
			bw.Write((ushort)0);
		}
	}
}
