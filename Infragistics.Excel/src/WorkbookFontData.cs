/*
 * Font settings in which null, -1 and Default mean unset, kept as shared elements in the
 * workbook's font cache. Equals and GetHashCode use the eight formatting fields, not the tag, so
 * equal fonts meet in the cache's hashtable. Combine overlays the set values of one font on a copy
 * of another, and ResolvedFontData fills the unset fields with fallbacks. The colour is held as an
 * index into the parent workbook's palette, so Color works only once the font has a parent
 * collection tied to a workbook.
 */
namespace Infragistics.Excel
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Font formatting data shared through the workbook's font cache.
	/// </summary>
	internal class WorkbookFontData : GenericCacheElement, IWorkbookFont
	{
		#region Member Variables

		private object					tag;

		private string					name;
		private int						height;
		private int						colorIndex;
		private ExcelDefaultableBoolean	bold;
		private ExcelDefaultableBoolean	italic;
		private ExcelDefaultableBoolean	strikeout;
		private FontSuperscriptSubscriptStyle superscriptSubscriptStyle;
		private FontUnderlineStyle		underlineStyle;

		#endregion

		// Need to override the GetHashCode method as we are overriding the
		// Equals method.
		//
		public override int GetHashCode()
		{
			// Fields are ORed together, so unequal fonts often share a hash; for example height
			// 200 (0xC8) with colour index 8 gives 0xC8, as does colour index 0. Equals then tells
			// them apart. Equal fonts always get equal hashes because the same fields are used.
			int hashCode = 0;

			if (this.name != null)
				hashCode |= this.name.GetHashCode( );

			hashCode |= this.height;
			hashCode |= this.colorIndex;
			hashCode |= Convert.ToInt32( this.bold );
			hashCode |= Convert.ToInt32( this.italic );
			hashCode |= Convert.ToInt32( this.strikeout );
			hashCode |= Convert.ToInt32( this.superscriptSubscriptStyle );
			hashCode |= Convert.ToInt32( this.underlineStyle );

			return hashCode;
		}

		#region Overrides

		/// <summary>
		/// Clones the WorkbookFontData
		/// </summary>
		public override object Clone()
		{
			return new WorkbookFontData(this);
		}

		#endregion Overrides

		#region Equals

		/// <summary>
		/// Determines if another object is equal to this one
		/// </summary>
		public override bool Equals(object obj)
		{
			// Every formatting field must match; the tag is not compared.
			WorkbookFontData match = (WorkbookFontData)obj;

			if (this.name != match.name)
				return false;

			if (this.height != match.height)
				return false;

			if (this.colorIndex != match.colorIndex)
				return false;

			if (this.bold != match.bold)
				return false;

			if (this.italic != match.italic)
				return false;

			if (this.strikeout != match.strikeout)
				return false;

			if (this.superscriptSubscriptStyle != match.superscriptSubscriptStyle)
				return false; 
			
			if (this.underlineStyle != match.underlineStyle)
				return false;

			return true;
		}

		#endregion Equals

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public WorkbookFontData(WorkbookFontCollection parentCollection) : base (parentCollection)
		{
			// Every formatting field starts at its unset marker, which ResolvedFontData and
			// SelectiveCopyValues test for.
			tag = null;

			this.name = null;
			this.height = -1;			//Unset;
			this.colorIndex = -1;		//Unset;
			this.bold = ExcelDefaultableBoolean.Default;
			this.italic = ExcelDefaultableBoolean.Default;
			this.strikeout = ExcelDefaultableBoolean.Default;
			this.superscriptSubscriptStyle = FontSuperscriptSubscriptStyle.Default;
			this.underlineStyle = FontUnderlineStyle.Default;
		}

		public WorkbookFontData(
			WorkbookFontData source
			) : base(source.ParentCollection)
		{
			// The tag is not copied, so the copy's tag is null; the parent collection is shared
			// with the source.
			this.name = source.name;
			this.height = source.height;			
			this.colorIndex = source.colorIndex;		
			this.bold = source.bold;
			this.italic = source.italic;
			this.strikeout = source.strikeout;
			this.superscriptSubscriptStyle = source.superscriptSubscriptStyle;
			this.underlineStyle = source.underlineStyle;			
		}

		private void SelectiveCopyValues(WorkbookFontData source)
		{
			// A null name means the name is not set; only a set name is copied.
			//
			if ( source.name != null )
				this.name = source.name;
			
			// The same rule holds for each other field: -1 or Default in the source leaves this
			// object's value unchanged.
			if ( source.height != -1)
				this.height = source.height;			
			
			if ( source.colorIndex != -1)
				this.colorIndex = source.colorIndex;		
			
			if (source.bold != ExcelDefaultableBoolean.Default)
				this.bold = source.bold;
			
			if (source.italic != ExcelDefaultableBoolean.Default)
				this.italic = source.italic;
			
			if (source.strikeout != ExcelDefaultableBoolean.Default)
				this.strikeout = source.strikeout;
			
			if (source.superscriptSubscriptStyle != FontSuperscriptSubscriptStyle.Default)
				this.superscriptSubscriptStyle = source.superscriptSubscriptStyle;
			
			if (source.underlineStyle != FontUnderlineStyle.Default)
				this.underlineStyle = source.underlineStyle;			
		}
		#endregion

		#region Locals

		internal WorkbookFontData ResolvedFontData()
		{
			// Works on a copy, so this element keeps its unset markers.
			WorkbookFontData ret = new WorkbookFontData(this);

			if (ret.name == null)
				ret.name = "Arial";

			// The fallback height comes from the workbook, not a constant.
			if (ret.height == -1)
				ret.height = this.ParentFontCollection.ParentWorkbook.DefaultFontHeight;

			// The || short-circuits, so the palette is not indexed with -1; an index whose palette
			// entry is Color.Empty is also replaced. Black goes through the Color setter, which
			// stores the index the palette returns.
			if (ret.colorIndex == -1 || ret.Color == System.Drawing.Color.Empty )
				ret.Color = System.Drawing.Color.Black;

			if (ret.bold == ExcelDefaultableBoolean.Default)
				ret.bold = ExcelDefaultableBoolean.False;

			if (ret.italic == ExcelDefaultableBoolean.Default)
				ret.italic = ExcelDefaultableBoolean.False;

			if (ret.strikeout == ExcelDefaultableBoolean.Default)
				ret.strikeout = ExcelDefaultableBoolean.False;

			if (ret.superscriptSubscriptStyle == FontSuperscriptSubscriptStyle.Default)
				ret.superscriptSubscriptStyle = FontSuperscriptSubscriptStyle.None;

			if (ret.underlineStyle == FontUnderlineStyle.Default)
				ret.underlineStyle = FontUnderlineStyle.None;

			return ret;
		}

		public static WorkbookFontData Combine(WorkbookFontData highPriorityFnt, WorkbookFontData lowPriorityFnt)
		{
			// For example, if the low-priority font has height 200 and bold True, and the
			// high-priority font has only bold False set, the result has height 200 and bold
			// False.
			WorkbookFontData ret = new WorkbookFontData( lowPriorityFnt );

			ret.SelectiveCopyValues( highPriorityFnt );

			return ret;
		}

		public void SetFontFormatting(IWorkbookFont source)
		{
			// Unlike SelectiveCopyValues, this copies unset values too, so an unset source field
			// clears the field here.
			this.name = source.Name;
			this.height = source.Height;
			// A set source color goes through the Color setter, so it is added to the palette.
			Color sourceColor = source.Color;
			// An empty source colour maps back to the -1 marker instead of being added to the
			// palette.
			if (sourceColor == System.Drawing.Color.Empty)
				this.colorIndex = -1;
			else
				this.Color = sourceColor;
			this.bold = source.Bold;
			this.italic = source.Italic;
			this.strikeout = source.Strikeout;
			this.superscriptSubscriptStyle = source.SuperscriptSubscriptStyle;
			this.underlineStyle = source.UnderlineStyle;
		}
		#endregion

		#region Public 

		/// <summary>
		/// Not part of Equals or GetHashCode, and not carried by the copy constructor.
		/// </summary>
		internal object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		internal WorkbookFontCollection ParentFontCollection
		{
			get
			{
				return (WorkbookFontCollection)this.ParentCollection;
			}
		}

		#endregion Public 

		#region IWorkbookFont Members

		public string Name
		{
			get { return this.name; }
			set {this.name = value; }
		}

		public int Height
		{
			get { return this.height; }
			set {this.height = value; }
		}

		public Color Color
		{
			get { return this.ParentFontCollection.ParentWorkbook.Palette[this.colorIndex]; }
			// Stores the index that Palette.Add returns, not the colour itself.
			set { this.colorIndex = this.ParentFontCollection.ParentWorkbook.Palette.Add(value); }
		}

		internal int ColorIndex
		{
			get { return this.colorIndex; }		
		}

		public ExcelDefaultableBoolean Bold
		{
			get { return this.bold; }
			set {this.bold = value; }
		}

		public ExcelDefaultableBoolean Italic
		{
			get { return this.italic; }
			set {this.italic = value; }
		}

		public ExcelDefaultableBoolean Strikeout
		{
			get { return this.strikeout; }
			set {this.strikeout = value; }
		}

		public FontSuperscriptSubscriptStyle SuperscriptSubscriptStyle
		{
			get { return this.superscriptSubscriptStyle; }
			set {this.superscriptSubscriptStyle = value; }
		}
		public FontUnderlineStyle UnderlineStyle
		{
			get { return this.underlineStyle; }
			set {this.underlineStyle = value; }
		}

		#endregion	
	}
}
