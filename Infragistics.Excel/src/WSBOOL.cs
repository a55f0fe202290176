using System;
using System.ComponentModel;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class WSBOOL : BaseRecord
	{
		/// <exclude/>
		public enum Options
		{
			None				= 0,
			ShowAutoBreaks		= 0x0001,
			Dialog				= 0x0010,
			ApplyStyles			= 0x0020,
			/// <summary>
			/// RowGroupAbove and ColGroupLeft share their values with the obsolete members, so both
			/// names map to the same bits.
			/// </summary>
			RowGroupAbove		= 0x0040,
			/// <summary>
			/// Deprecated.  Use <see cref="WSBOOL.Options.RowGroupAbove"/> instead.
			/// </summary>
			[Obsolete("Deprecated.  Change the application to utilize RowGroupAbove for correct behavior.",true)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			RwSumsBelow			= 0x0040,
			ColGroupLeft		= 0x0080,
			/// <summary>
			/// Deprecated.  Use <see cref="WSBOOL.Options.ColGroupLeft"/> instead.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Obsolete("Deprecated.  Change the application to utilize ColGroupLeft for correct behavior.",true)]
			ColSumsRight		= 0x0080,
			FitToPage			= 0x0100,
			DspGuts				= 0x0400,
			AlternateExpEval	= 0x4000,
			AlternateForEntry	= 0x8000
		}

		private Options options;

		public override BIFFType Type { get {return BIFFType.WSBOOL;}}
		/// <summary>
		/// All options fit in one 16-bit word.
		/// </summary>
		public override ushort DataSize { get {return 2;}}

		/// <summary>
		/// Create a Record of type WSBOOL
		/// </summary>
		/// <param name="options">the worksheet options to write</param>
		public WSBOOL(Options options)
		{
			this.options = options;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write((ushort)options);
		}
	}
}
