/*
 * Defines the record base types from which BIFFRecordset builds, measures and writes a workbook
 * stream. Each record gives a BIFFType and a DataSize, and BIFFRecordset.Write writes them as a
 * 4-byte header before it calls WriteData. Write throws if the bytes written differ from DataSize.
 * CreateCONTINUERecords splits any record whose Int32DataSize is above MaxRecordDataSize (8224).
 * For example, 10000 bytes become an 8224-byte record of the original type and a 1776-byte
 * CONTINUE.
 */
namespace Infragistics.Excel
{
	using System;
	using System.IO;

	abstract internal class BaseRecord : ConvertibleToBinaryData
	{
		/// <summary>
		/// Each value is the type code written as the first ushort of the record header.
		/// BIFFRecordset switches on these codes to find the INDEX, DBCELL, ROW, cell, BOUNDSHEET
		/// and EXTSST records whose pointers it sets.
		/// </summary>
		public enum BIFFType
		{
			Rec1904			= 0x0022,
			ADDIN			= 0x0087,
			ADDMENU			= 0x00c2,
			ARRAY			= 0x0221,
			AUTOFILTER		= 0x009E,
			AUTOFILTERINFO	= 0x009D,
			BACKUP			= 0x0040,
			BLANK			= 0x0201,
			BOF				= 0x0809,
			BOOKBOOL		= 0x00DA,
			BOOLERR			= 0x0205,
			BOTTOMMARGIN	= 0x0029,
			BOUNDSHEET		= 0x0085,
			CALCCOUNT		= 0x000C,
			CALCMODE		= 0x000D,
			CF				= 0x01B1,
			CONDFMT			= 0x01B0,
			CODENAMEorCODEPAGE = 0x0042,
			COLINFO			= 0x007D,
			CONTINUE		= 0x003C,
			COORDLIST		= 0x00A9,
			COUNTRY			= 0x008C,
			CRN				= 0x005A,
			DBCELL			= 0x00D7,
			DCON			= 0x0050,
			DCONBIN			= 0x01B5,
			DCONNAME		= 0x0052,
			DCONREF			= 0x0051,
			DEFAULTROWHEIGHT= 0x0225,
			DEFCOLWIDTH		= 0x0055,
			DELMENU			= 0x00C3,
			DELTA			= 0x0010,
			DIMENSIONS		= 0x0200,
			DOCROUTE		= 0x00B8,
			DSF				= 0x0161,
			DV				= 0x1BE,
			DVAL			= 0x1B2,
			EDG				= 0x0088,
			EOF				= 0x000A,
			EXTERNCOUNT		= 0x0016,
			EXTERNNAME		= 0x0023,
			EXTERNSHEET		= 0x0017,
			EXTSST			= 0x00ff,
			FILEPASS		= 0x002F,
			FILESHARING		= 0x005B,
			FILESHARING2	= 0x0125,
			FILTERMODE		= 0x009B,
			FNGROUPCOUNT	= 0x009C,
			FNGROUPNAME		= 0x009A,
			FONT			= 0x0031,
			FOOTER			= 0x0015,
			FORMAT			= 0x041E,
			FORMULA			= 0x0006,
			GCW				= 0x00AB,
			GRIDSET			= 0x0082,
			GUTS			= 0x0080,
			HCENTER			= 0x0083,
			HEADER			= 0x0014,
			HIDEOBJ			= 0x008D,
			HLINK			= 0x01B8,
			HORIZONTALPAGEBREAKS = 0x001B,
			IMDATA			= 0x007F,
			INDEX			= 0x020B,
			INTERFACEEND	= 0x00E2,
			INTERFACEHDR	= 0x00E1,
			ITERATION		= 0x0011,
			LABEL			= 0x0204,
			LABELRANGES		= 0x015F,
			LABELSST		= 0x00FD,
			LEFTMARGIN		= 0x0026,
			LHNGRAPH		= 0x0095,
			LHRECORD		= 0x0094,
			LPR				= 0x0098,
			MMS				= 0x00C1,
			MSODRAWING		= 0x00EC,
			MSODRAWINGGROUP	= 0x00EB,
			MSODRAWINGSELECTION = 0x00ED,
			MERGEDCELLS		= 0x00E5,
			MULBLANK		= 0x00BE,
			MULRK			= 0x00BD,
			NAME			= 0x0018,
			NOTE			= 0x001C,
			NUMBER			= 0x0203,
			OBJ				= 0x005D,
			OBJECTPROTECT	= 0x0063,
			OBPROJ			= 0x00D3,
			OLESIZE			= 0x00DE,
			PALETTE			= 0x0092,
			PANE			= 0x0041,
			PARAMQRY		= 0x00DC,
			PASSWORD		= 0x0013,
			PLS				= 0x004D,
			PRECISION		= 0x000E,
			PRINTGRIDLINES	= 0x002B,
			PRINTHEADERS	= 0x002A,
			PROTECT			= 0x0012,
			PROT4REV		= 0x01AF,
			PROT4REVPASS	= 0x01BC,
			QSI				= 0x01AD,
			RECIPNAME		= 0x00B9,
			REFMODE			= 0x000F,
			REFRESHALL		= 0x01B7,
			RIGHTMARGIN		= 0x0027,
			RK				= 0x027E,
			ROW				= 0x0208,
			RSTRING			= 0x00D6,
			SAVERECALC		= 0x005F,
			SCENARIO		= 0x00AF,
			SCENMAN			= 0x00AE,
			SCENPROTECT		= 0x00DD,
			SCL				= 0x00A0,
			SCREENTIP		= 0x0800,
			SELECTION		= 0x001D,
			SETUP			= 0x00A1,
			SHRFMLA			= 0x00BC,
			SORT			= 0x0090,
			SOUND			= 0x0096,
			SST				= 0x00FC,
			STANDARDWIDTH	= 0x0099,
			STRING			= 0x0207,
			STYLE			= 0x0293,
			SUB				= 0x0091,
			SUPBOOK			= 0x01AE,
			SXDB			= 0x00C6,
			SXDBEX			= 0x0122,
			SXDI			= 0x00C5,
			SXEX			= 0x00F1,
			SXEXT			= 0x00DC,
			SXFDBTYPE		= 0x01BB,
			SXFILT			= 0x00F2,
			SXFORMAT		= 0x00FB,
			SXFORMULA		= 0x0103,
			SXFMLA			= 0x00F9,
			SXIDSTM			= 0x00D5,
			SXIVD			= 0x00B4,
			SXLI			= 0x00B5,
			SXNAME			= 0x00F6,
			SXPAIR			= 0x00F8,
			SXPI			= 0x00B6,
			SXRULE			= 0x00F0,
			SXSTRING		= 0x00CD,
			SXSELECT		= 0x00F7,
			SXTBL			= 0x00D0,
			SXTBPG			= 0x00D2,
			SXTBRGIITM		= 0x00D1,
			SXVD			= 0x00B1,
			SXVDEX			= 0x0100,
			SXVI			= 0x00B2,
			SXVIEW			= 0x00B0,
			SXVS			= 0x00E3,
			TABID			= 0x013D,
			TABIDCONF		= 0x00EA,
			TABLE			= 0x0036,
			TEMPLATE		= 0x0060,
			TOPMARGIN		= 0x0028,
			TXO				= 0x01B6,
			UDDESC			= 0x00DF,
			UNCALCED		= 0x005E,
			USERBVIEW		= 0x01A9,
			USERSVIEWBEGIN	= 0x01AA,
			USERSVIEWEND	= 0x01AB,
			USESELFS		= 0x0160,
			VCENTER			= 0x0084,
			VERTICALPAGEBREAKS = 0x001A,
			WINDOW1			= 0x003D,
			WINDOW2			= 0x023E,
			WINDOWPROTECT	= 0x0019,
			WRITEACCESS		= 0x005C,
			WRITEPROT		= 0x0086,
			WSBOOL			= 0x0081,
			XCT				= 0x0059,
			XF				= 0x00E0,
			XL5MODIFY		= 0x0162,
		}

		// Returns the usable size of a record.
		// Well understood that there is a maximum size for each record,
		// but if it is exceeded, there must be a CONTINUE record, but no byte is skipped.
		public const uint MaxRecordDataSize = 8192u+32u;

		/// <returns>The BIFF record type.</returns>
		abstract public BIFFType Type
		{ get; }

		/// <summary>
		/// CreateCONTINUERecords compares this, not DataSize, with MaxRecordDataSize and requires
		/// it to equal Data's length. The default only widens DataSize, so only an override can
		/// report more than a ushort holds.
		/// </summary>
		public virtual int Int32DataSize
		{ get { return DataSize; } }
	}

	/// <summary>
	/// Base class for BIFF records that don't have any data associated.
	/// </summary>
	abstract internal class RecordZeroSize : BaseRecord
	{
		/// <returns>0 (zero) byes</returns>
		public override ushort DataSize
		{
			// A record of this kind adds only its 4-byte header to the offsets that
			// AdjustedRecordSize sums.
			get { return 0; }
		}
		public override void WriteData(BinaryWriter bw)
		{
		}
		/// <summary>
		/// Each call returns a new empty array, so the length of Data agrees with the zero
		/// DataSize.
		/// </summary>
		public override byte[] Data
		{
			get { return new byte[0]; }
		}
	}

	/// <summary>
	/// Base class for BIFF records with dynamic data size.
	/// </summary>
    internal abstract class RecordVarSize : BaseRecord
	{
		/// <summary>
		/// Subclass constructors set this value, and the header reports it. It must match the bytes
		/// WriteData produces, or BIFFRecordset.Write throws.
		/// </summary>
		protected ushort dataSize;
		public override ushort DataSize
		{
			get { return dataSize; }
		}
	}

	/// <summary>
	/// Generic record holding raw record data.
	/// </summary>
	internal class GenericRecord : RecordVarSize
	{
		protected BIFFType type;
		/// <summary>
		/// Nothing in this class ties this array's length to dataSize. BIFFRecordset.Write and
		/// CreateCONTINUERecords compare the two and throw on a mismatch.
		/// </summary>
		protected byte[] data;

		/// <summary>
		/// CreateCONTINUERecords builds each chunk with this overload and passes the chunk length
		/// as the size, so the header and the payload agree.
		/// </summary>
		public GenericRecord(BIFFType recordType, ushort recordDataSize, byte[] recordData)
		{
			type		= recordType;
			dataSize	= recordDataSize;
			data		= recordData;
		}

		public GenericRecord(BIFFType recordType, ushort recordDataSize, string recordDataHex)
		{
			type		= recordType;
			dataSize	= recordDataSize;
			data		= HexStringToBytes(recordDataHex);
		}

		/// <summary>
		/// Reads the text two characters at a time, each pair as one hex byte, so "0A1F" gives 0x0A
		/// and 0x1F. An odd length throws before any parsing, and a pair that is not hex makes
		/// Byte.Parse throw FormatException.
		/// </summary>
		public static Byte[] HexStringToBytes(string str)
		{
			if ((str.Length % 2) != 0) throw new System.Exception("Internal: String parameter should have even number of characters");
			Byte[] ret;
			int length = str.Length >> 1;
			ret = new Byte[length];
			for (int i = 0; i < length; i++)
				ret[i] = Byte.Parse(str.Substring(i << 1, 2), System.Globalization.NumberStyles.HexNumber);
			return ret;
		}

		public override BIFFType Type
		{
			get { return type; }
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(data);
		}
	}

	/// <summary>
	/// Base for records that begin with the same three ushorts. CreateIndexPtrs reads Row so that
	/// it keeps only the first cell record of each new row for the DBCELL being built.
	/// </summary>
	abstract internal class CellRecord : BaseRecord
	{
		protected ushort rw;
		protected ushort col;
		protected ushort ixfe;

		public CellRecord(ushort _rw, ushort _col, ushort _ixfe)
		{
			rw = _rw;
			col = _col;
			ixfe = _ixfe;
		}

		public ushort Row
		{
			get { return rw; }
		}
		public ushort Column
		{
			get { return col; }
		}

		/// <summary>
		/// Writes 6 bytes in order (row, column, ixfe), little-endian as BinaryWriter writes them.
		/// A subclass that calls this must count these bytes in its DataSize.
		/// </summary>
		protected void WriteCellData(BinaryWriter bw)
		{
			bw.Write(rw);
			bw.Write(col);
			bw.Write(ixfe);
		}
	}

}
