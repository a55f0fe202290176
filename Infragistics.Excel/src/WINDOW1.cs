/*
 * Keeps the window position, size, flags and tab settings passed to the constructor. It writes
 * them back as nine ushorts in the same order, 18 bytes in all, as DataSize states.
 */
namespace Infragistics.Excel
{
	using System;
	using System.IO;

	internal class WINDOW1 : BaseRecord
	{
		/// <summary>
		/// Each member is a single bit, and members may be combined. The combined value is cast to
		/// ushort when it is written.
		/// </summary>
		[Flags]
		public enum WindowOptions
		{
			Hidden = 0x0001,
			Iconic = 0x0002,
			DspHScroll = 0x0008,
			DspVScroll = 0x0010,
			BotAdornment  = 0x0020
		}

		/// <summary>
		/// Each field is written unchanged; none is range-checked.
		/// </summary>
		ushort xWn, yWn, dxWn, dyWn, itabCur, itabFirst, ctabSel, wTabRatio;
		
		WINDOW1.WindowOptions grBit;

		/// <returns>BiffRecord.BIFFTypes.WINDOW1.</returns>
		public override BIFFType Type
		{ get { return BIFFType.WINDOW1; } }

		/// <returns>18 bytes.</returns>
		public override ushort DataSize
		{ get { return 18; } }
		public WINDOW1(ushort xWndw, ushort yWndw, ushort width, ushort height,
			WINDOW1.WindowOptions wndwFlags, ushort currentSheetID, ushort firstTabID,
			ushort selectedSheets, ushort tabWidthMillis)
		{
			xWn = xWndw;
			yWn = yWndw;
			dxWn = width;
			dyWn = height;
			grBit = wndwFlags;
			itabCur = currentSheetID;
			itabFirst = firstTabID;
			ctabSel = selectedSheets;
			wTabRatio = tabWidthMillis;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write( xWn );		// xWn
			bw.Write( yWn );		// yWn
			bw.Write( dxWn );		// dxWn
			bw.Write( dyWn );		// dyWn
			bw.Write( (ushort) grBit );		// grBit
			bw.Write( itabCur );	// itabCur
			bw.Write( itabFirst );	// itabFirst
			bw.Write( ctabSel );	// ctabSel
			bw.Write( wTabRatio );	// wTabRatio
		}
	}

}
