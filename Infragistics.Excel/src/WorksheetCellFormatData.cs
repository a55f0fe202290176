/*
 * Stores one cell format as a shareable cache element. Equals and GetHashCode compare by value, so
 * the base class's FindExistingOrAddToCache can hand back an already-cached equal format instead
 * of this one. Unset values are marked by -1 or a Default enum member. ResolvedCellFormatData
 * turns those into concrete values and records in styleOptions which groups were set. Combine
 * layers one format's set values over another's through SelectiveCopyValues. SetFormatting copies
 * every value from any IWorksheetCellFormat. Colors and number formats are kept as indices into
 * the parent workbook's Palette and Formats collections, which are reached through
 * ParentCellFormatCollection.
 */
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Excel
{
	/// <summary>
	/// Implements IWorksheetCellFormat itself, so one instance can be passed as the source of
	/// another instance's SetFormatting.
	/// </summary>
	internal class WorksheetCellFormatData : GenericCacheElement, IWorksheetCellFormat
	{
		/// <summary>
		/// Clone function needed to add a new GenericCacheElement to a GenericCachedCollection.
		/// </summary>
		public override object Clone()
		{
			// The proxy's BeforeSet releases its element and takes this clone, and AfterSet then
			// looks the edited clone up in the cache. Edits therefore land on a private copy and
			// never on the shared cached instance.
			return new WorksheetCellFormatData(this);
		}

		/// <summary>
		/// GetHashCode to be used for storing this WorksheetCellFormatData in a Hashtable.
		/// </summary>
		public override int GetHashCode()
		{
			// Builds the hash by OR-ing every field that Equals compares, so two formats that are
			// equal always hash the same. Because OR only ever sets bits, any int field left at -1
			// makes the whole hash -1, so Equals does most of the work of telling formats apart.
			int hash = 0;

			// Style is a bool, which converts to 0 or 1.
			hash |= System.Convert.ToInt32(this.Style);
			// With no font target there is nothing to add. Equals compares the same Target by
			// reference, and an equal Target gives an equal Index.
			if(font.Target != null)
				hash |= font.Target.Index;
			// The default formatStringIndex of -1 sets every bit, so a format with no number
			// format hashes to -1 whatever its other fields are.
			hash |= formatStringIndex;
			hash |= System.Convert.ToInt32(locked);
			hash |= System.Convert.ToInt32(wrapText);
			hash |= System.Convert.ToInt32(shrinkToFit);
			hash |= System.Convert.ToInt32(alignment);
			hash |= System.Convert.ToInt32(verticalAlignment);
			hash |= System.Convert.ToInt32(rotation);
			hash |= System.Convert.ToInt32(indent);
			hash |= System.Convert.ToInt32(leftBorderStyle);
			hash |= System.Convert.ToInt32(rightBorderStyle);
			hash |= System.Convert.ToInt32(topBorderStyle);
			hash |= System.Convert.ToInt32(bottomBorderStyle);
			hash |= System.Convert.ToInt32(leftBorderColorIndex);
			hash |= System.Convert.ToInt32(rightBorderColorIndex);
			hash |= System.Convert.ToInt32(topBorderColorIndex);
			hash |= System.Convert.ToInt32(bottomBorderColorIndex);
			hash |= System.Convert.ToInt32(fillPattern);
			hash |= System.Convert.ToInt32(fillPatternForegroundColorIndex);
			hash |= System.Convert.ToInt32(fillPatternBackgroundColorIndex);
			hash |= System.Convert.ToInt32(styleOptions);

			return hash;
		}

		/// <summary>
		/// Override needed to check for equality when setting the values in the collection.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Direct cast: an object of another type throws InvalidCastException, and a null obj
			// throws on the next line instead of returning false.
			WorksheetCellFormatData other = (WorksheetCellFormatData)obj;

			// Tag and the base Index are not compared, so formats that differ only in those count
			// as equal.
			if(Style != other.Style)
				return false;
			// Fonts are compared as the same cached font data object (by reference), not by their
			// individual properties.
			if(font.Target != other.font.Target)
				return false;
			if(formatStringIndex != other.formatStringIndex)
				return false;
			if(locked != other.locked)
				return false;
			if(wrapText != other.wrapText)
				return false;
			if(shrinkToFit != other.shrinkToFit)
				return false;
			if(alignment != other.alignment)
				return false;
			if(verticalAlignment != other.verticalAlignment)
				return false;
			if(rotation != other.rotation)
				return false;
			if(indent != other.indent)
				return false;
			if(leftBorderStyle != other.leftBorderStyle)
				return false;
			if(rightBorderStyle != other.rightBorderStyle)
				return false;
			if(topBorderStyle != other.topBorderStyle)
				return false;
			if(bottomBorderStyle != other.bottomBorderStyle)
				return false;
			if(leftBorderColorIndex != other.leftBorderColorIndex)
				return false;
			if(rightBorderColorIndex != other.rightBorderColorIndex)
				return false;
			if(topBorderColorIndex != other.topBorderColorIndex)
				return false;
			if(bottomBorderColorIndex != other.bottomBorderColorIndex)
				return false;
			if(fillPattern != other.fillPattern)
				return false;
			if(fillPatternForegroundColorIndex != other.fillPatternForegroundColorIndex)
				return false;
			if(fillPatternBackgroundColorIndex != other.fillPatternBackgroundColorIndex)
				return false;
			if(styleOptions != other.styleOptions)
				return false;

			return true;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public WorksheetCellFormatData(WorkbookFontCollection fontCollection, WorksheetCellFormatCollection parentCollection) : base(parentCollection)
		{
			// Set up unitialized data - A regular Alignment.Default value in Excel.
			this.tag = null;
			// Not a style, so new instances can be passed to Combine.
			this.style = false;

			// Starts from a proxy built on the workbook's font collection. ResolvedCellFormatData
			// and Combine treat a proxy with HasDefaultValue as "no font set".
			this.font = new WorkbookFontProxy(fontCollection);
			// -1 marks "no number format"; ResolvedCellFormatData maps it to index 0.
			this.formatStringIndex = -1;
			this.locked = ExcelDefaultableBoolean.Default;
			this.wrapText = ExcelDefaultableBoolean.Default;
			this.shrinkToFit = ExcelDefaultableBoolean.Default;
			this.alignment = HorizontalCellAlignment.Default;
			this.verticalAlignment = VerticalCellAlignment.Default;
			// -1 marks unset rotation and indent; both resolve to 0.
			this.rotation = -1;
			this.indent = -1;
			this.leftBorderStyle = CellBorderLineStyle.Default;
			this.rightBorderStyle = CellBorderLineStyle.Default;
			this.topBorderStyle = CellBorderLineStyle.Default;
			this.bottomBorderStyle = CellBorderLineStyle.Default;
			// Color indices use -1 for "no color", and the resolving and copying code checks for
			// that value before reading the palette.
			this.leftBorderColorIndex = -1;
			this.rightBorderColorIndex = -1;
			this.topBorderColorIndex = -1;
			this.bottomBorderColorIndex = -1;
			this.fillPattern = FillPatternStyle.Default;
			this.fillPatternForegroundColorIndex = -1;
			this.fillPatternBackgroundColorIndex = -1;
			// No style option flags until ResolvedCellFormatData computes them.
			this.styleOptions = StyleCellFormatOptions.None;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public WorksheetCellFormatData(WorksheetCellFormatData source) : base(source.ParentCollection)
		{
			// Tag is not copied, so the copy's tag stays null.
			this.style = source.style;

			// The copy gets its own WorkbookFontProxy object built from the source's, instead of
			// sharing the source's proxy instance.
			this.font = new WorkbookFontProxy(source.font);
			this.formatStringIndex = source.formatStringIndex;
			this.locked = source.locked;
			this.wrapText = source.wrapText;
			this.shrinkToFit = source.shrinkToFit;
			this.alignment = source.alignment;
			this.verticalAlignment = source.verticalAlignment;
			this.rotation = source.rotation;
			this.indent = source.indent;
			this.leftBorderStyle = source.leftBorderStyle;
			this.rightBorderStyle = source.rightBorderStyle;
			this.topBorderStyle = source.topBorderStyle;
			this.bottomBorderStyle = source.bottomBorderStyle;
			this.leftBorderColorIndex = source.leftBorderColorIndex;
			this.rightBorderColorIndex = source.rightBorderColorIndex;
			this.topBorderColorIndex = source.topBorderColorIndex;
			this.bottomBorderColorIndex = source.bottomBorderColorIndex;
			this.fillPattern = source.fillPattern;
			this.fillPatternForegroundColorIndex = source.fillPatternForegroundColorIndex;
			this.fillPatternBackgroundColorIndex = source.fillPatternBackgroundColorIndex;
			this.styleOptions = source.styleOptions;
		}

		/// <summary>
		/// Selectively copies (only those values which are not default values) from the
		/// specified source.
		/// </summary>
		private void SelectiveCopyValues(WorksheetCellFormatData source)
		{
			// Only values that are set in source overwrite this format; unset ones leave the
			// existing value alone. For example, a source with only alignment set to Center
			// changes only alignment. Style, font, tag and styleOptions are never touched here;
			// Combine handles the font itself.
			if (source.formatStringIndex != -1 )
				this.formatStringIndex = source.formatStringIndex;

			if ( source.locked != ExcelDefaultableBoolean.Default )
				this.locked = source.locked;

			if ( source.wrapText != ExcelDefaultableBoolean.Default )
				this.wrapText = source.wrapText;

			if ( source.shrinkToFit != ExcelDefaultableBoolean.Default )
				this.shrinkToFit = source.shrinkToFit;

			if ( source.alignment != HorizontalCellAlignment.Default )
				this.alignment = source.alignment;

			if ( source.verticalAlignment != VerticalCellAlignment.Default )
				this.verticalAlignment = source.verticalAlignment;

			if ( source.rotation != -1 )
				this.rotation = source.rotation;

			if ( source.indent != -1 )
				this.indent = source.indent;

			if ( source.leftBorderStyle != CellBorderLineStyle.Default )
				this.leftBorderStyle = source.leftBorderStyle;

			if ( source.rightBorderStyle != CellBorderLineStyle.Default )
				this.rightBorderStyle = source.rightBorderStyle;

			if ( source.topBorderStyle != CellBorderLineStyle.Default )
				this.topBorderStyle = source.topBorderStyle;

			if ( source.bottomBorderStyle != CellBorderLineStyle.Default )
				this.bottomBorderStyle = source.bottomBorderStyle;

			if ( source.leftBorderColorIndex != -1 )
				this.leftBorderColorIndex = source.leftBorderColorIndex;

			if ( source.rightBorderColorIndex != -1 )
				this.rightBorderColorIndex = source.rightBorderColorIndex;

			if ( source.topBorderColorIndex != -1 )
				this.topBorderColorIndex = source.topBorderColorIndex;

			if ( source.bottomBorderColorIndex != -1 )
				this.bottomBorderColorIndex = source.bottomBorderColorIndex;

			if ( source.fillPattern != FillPatternStyle.Default )
				this.fillPattern = source.fillPattern;

			if ( source.fillPatternForegroundColorIndex != -1 )
				this.fillPatternForegroundColorIndex = source.fillPatternForegroundColorIndex;

			if ( source.fillPatternBackgroundColorIndex != -1 )
				this.fillPatternBackgroundColorIndex = source.fillPatternBackgroundColorIndex;
		}

		/// <summary>
		/// Returns a resolved cell format data.
		/// </summary>
		internal WorksheetCellFormatData ResolvedCellFormatData()
		{
			// Works on a copy, so this cached element is left unchanged and keeps its unset
			// markers.
			WorksheetCellFormatData resolvedFormat = new WorksheetCellFormatData(this);

			// The style options are determined from the values that are set before they
			// are replaced by their resolved defaults.
			//
            if ( !resolvedFormat.font.HasDefaultValue )
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UseFontFormatting;

            // An unset format string resolves to the format at index 0.
            //
            if ( -1 == resolvedFormat.formatStringIndex )
                resolvedFormat.formatStringIndex = 0;
            else
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UseNumberFormatting;

            // Every flag test must come before the matching default replacement. If the next
            // statement ran first, locked would never be Default and UseProtectionFormatting would
            // always be set.
            if (ExcelDefaultableBoolean.Default != resolvedFormat.locked)
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UseProtectionFormatting;

			if (resolvedFormat.locked == ExcelDefaultableBoolean.Default)
				resolvedFormat.locked = ExcelDefaultableBoolean.True;

            // Any one of the six alignment-group values being set is enough to flag alignment
            // formatting.
            if ( ExcelDefaultableBoolean.Default != resolvedFormat.wrapText || ExcelDefaultableBoolean.Default != resolvedFormat.shrinkToFit || 
                HorizontalCellAlignment.Default != resolvedFormat.Alignment || VerticalCellAlignment.Default != resolvedFormat.VerticalAlignment ||
                resolvedFormat.rotation != -1 || resolvedFormat.indent != -1 )
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UseAlignmentFormatting;


			// Create resolved versions of the nominally defaulted values.
			if ( resolvedFormat.wrapText == ExcelDefaultableBoolean.Default )
				resolvedFormat.wrapText = ExcelDefaultableBoolean.False;

			// Unset wrap and shrink resolve to False, horizontal alignment to General, and
			// vertical alignment to Bottom.
			if ( resolvedFormat.shrinkToFit == ExcelDefaultableBoolean.Default )
				resolvedFormat.shrinkToFit = ExcelDefaultableBoolean.False;

			if ( resolvedFormat.alignment == HorizontalCellAlignment.Default )
				resolvedFormat.alignment = HorizontalCellAlignment.General;

			if ( resolvedFormat.verticalAlignment == VerticalCellAlignment.Default )
				resolvedFormat.verticalAlignment = VerticalCellAlignment.Bottom;

			// Unset rotation and indent both resolve to 0.
			if ( resolvedFormat.rotation == -1 )
				resolvedFormat.rotation = 0;

			if ( resolvedFormat.indent == -1 )
				resolvedFormat.indent = 0;

			// Need to have these set at creation so that border lines show up.
			if ( resolvedFormat.leftBorderColorIndex == -1 || resolvedFormat.LeftBorderColor == Color.Empty )
				resolvedFormat.LeftBorderColor = Color.Black;
			else
			{
				// This branch is reached only when the left border has a real palette color.
				// Otherwise the LeftBorderColor setter stores Black, which adds Black to the
				// palette and replaces the -1 index. The -1 test comes first, so the palette is
				// never read at -1.
				resolvedFormat.styleOptions |= StyleCellFormatOptions.UseBorderFormatting;

				// A colored border with no line style becomes Thin. For example, left color set
				// and style Default gives Thin plus UseBorderFormatting.
				if ( resolvedFormat.leftBorderStyle == CellBorderLineStyle.Default )
					resolvedFormat.leftBorderStyle = CellBorderLineStyle.Thin;
			}

			// Need to have these set at creation so that border lines show up.
			if ( resolvedFormat.rightBorderColorIndex == -1 || resolvedFormat.RightBorderColor == Color.Empty )
				resolvedFormat.RightBorderColor = Color.Black;
			else
			{
				// Same rule as the left border: a real color sets the border flag, and a missing
				// style becomes Thin.
				resolvedFormat.styleOptions |= StyleCellFormatOptions.UseBorderFormatting;

				if ( resolvedFormat.rightBorderStyle == CellBorderLineStyle.Default )
					resolvedFormat.rightBorderStyle = CellBorderLineStyle.Thin;
			}

			// Need to have these set at creation so that border lines show up.
			if ( resolvedFormat.topBorderColorIndex == -1 || resolvedFormat.TopBorderColor == Color.Empty )
				resolvedFormat.TopBorderColor = Color.Black;
			else
			{
				// Same rule for the top border.
				resolvedFormat.styleOptions |= StyleCellFormatOptions.UseBorderFormatting;

				if ( resolvedFormat.topBorderStyle == CellBorderLineStyle.Default )
					resolvedFormat.topBorderStyle = CellBorderLineStyle.Thin;
			}

			// Need to have these set at creation so that border lines show up.
			if ( resolvedFormat.bottomBorderColorIndex == -1 || resolvedFormat.BottomBorderColor == Color.Empty )
				resolvedFormat.BottomBorderColor = Color.Black;
			else
			{
				// Same rule for the bottom border.
				resolvedFormat.styleOptions |= StyleCellFormatOptions.UseBorderFormatting;

				if ( resolvedFormat.bottomBorderStyle == CellBorderLineStyle.Default )
					resolvedFormat.bottomBorderStyle = CellBorderLineStyle.Thin;
			}

			// Any style still Default here had no color, so it becomes None. A style that was set
			// without a color (Black was given above) still sets the border flag.
			if ( resolvedFormat.leftBorderStyle == CellBorderLineStyle.Default )
				resolvedFormat.leftBorderStyle = CellBorderLineStyle.None;
            else
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UseBorderFormatting;

			// Same None-or-flag rule for the right, top and bottom borders.
			if ( resolvedFormat.rightBorderStyle == CellBorderLineStyle.Default )
				resolvedFormat.rightBorderStyle = CellBorderLineStyle.None;
            else
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UseBorderFormatting;

			if ( resolvedFormat.topBorderStyle == CellBorderLineStyle.Default )
				resolvedFormat.topBorderStyle = CellBorderLineStyle.None;
            else
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UseBorderFormatting;

			if ( resolvedFormat.bottomBorderStyle == CellBorderLineStyle.Default )
				resolvedFormat.bottomBorderStyle = CellBorderLineStyle.None;
            else
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UseBorderFormatting;


			// Need to have these set at creation so that fill patterns show up.
			if ( resolvedFormat.fillPatternBackgroundColorIndex == -1 || resolvedFormat.FillPatternBackgroundColor == Color.Empty )
				resolvedFormat.FillPatternBackgroundColor = Color.Black;
			else
			{
				// Background color is checked before foreground, so when both colors are set, a
				// Default pattern becomes Gray50percent rather than Solid.
				resolvedFormat.styleOptions |= StyleCellFormatOptions.UsePatternsFormatting;

				// A background color with no pattern turns into a Gray50percent pattern.
				if ( resolvedFormat.fillPattern == FillPatternStyle.Default )
					resolvedFormat.fillPattern = FillPatternStyle.Gray50percent;
			}

			// Need to have these set at creation so that fill patterns show up.
			if ( resolvedFormat.fillPatternForegroundColorIndex == -1 || resolvedFormat.FillPatternForegroundColor == Color.Empty )
				resolvedFormat.FillPatternForegroundColor = Color.Black;
			else
			{
				// Only a foreground color set and still no pattern gives Solid.
				resolvedFormat.styleOptions |= StyleCellFormatOptions.UsePatternsFormatting;

				if ( resolvedFormat.fillPattern == FillPatternStyle.Default )
					resolvedFormat.fillPattern = FillPatternStyle.Solid;
			}

            // Also catches patterns that were chosen in the two blocks above, not only ones set by
            // the caller.
            if ( FillPatternStyle.Default != resolvedFormat.FillPattern )
                resolvedFormat.styleOptions |= StyleCellFormatOptions.UsePatternsFormatting;

			// No colors and no pattern set leaves no fill at all.
			if ( resolvedFormat.fillPattern == FillPatternStyle.Default )
				resolvedFormat.fillPattern = FillPatternStyle.None;

			return resolvedFormat;
		}


		/// <summary>
		/// Applies the highPriorityFmt settings to the lowPriorityFmt.
		/// </summary>
		/// <param name="highPriorityFmt">This format is applied on top of the lowPriorityFmt. What I am trying to say, highPriorityFmt's settings submerge the lowPriorityFmt's settings.</param>
		/// <param name="lowPriorityFmt">The format whose settings are overridden.</param>
		/// <returns>The combined format.</returns>
		public static WorksheetCellFormatData Combine(WorksheetCellFormatData highPriorityFmt, WorksheetCellFormatData lowPriorityFmt)
		{
			// Do a check to make sure neither of the properties is a cell style.
			if(highPriorityFmt.Style || lowPriorityFmt.Style)
				throw new Exception("Internal: Can't combine style cell formats");

			// Starting from a copy of the low-priority format keeps its font proxy, style flag and
			// styleOptions unless they are replaced below.
			WorksheetCellFormatData combinedFormat = new WorksheetCellFormatData(lowPriorityFmt);
			
			// Each value that is set in the high-priority format overwrites the copied
			// low-priority value.
			combinedFormat.SelectiveCopyValues(highPriorityFmt);

			// Handle merge font (only merge them if neither font is the default font)
			WorkbookFontProxy lowPriorityFontProxy = (WorkbookFontProxy)lowPriorityFmt.Font;
			// The casts assume both Font properties return WorkbookFontProxy instances.
			WorkbookFontProxy highPriorityFontProxy = (WorkbookFontProxy)highPriorityFmt.Font;

			// Both fonts set: the font data are merged with the high-priority font first. Only the
			// high one set: it is copied in. Neither set, or only the low one set: the low
			// format's font stays as copied.
			if(!lowPriorityFontProxy.HasDefaultValue && !highPriorityFontProxy.HasDefaultValue)
				combinedFormat.font.SetFontFormatting(WorkbookFontData.Combine(highPriorityFontProxy.Target, lowPriorityFontProxy.Target));
			else if(!highPriorityFontProxy.HasDefaultValue)
				combinedFormat.Font.SetFontFormatting(highPriorityFontProxy);

			// The result is a new uncached instance; callers still add it to the cache if they
			// need a shared one.
			return combinedFormat;
		}

		/// <summary>
		/// Invoked when copying a cell format.  This will apply all formatting except whether
		/// the formatting is on or off.
		/// </summary>
		/// <param name="source">The format to copy from.</param>
		public void SetFormatting(IWorksheetCellFormat source)
		{
			// Unlike SelectiveCopyValues, every value is copied, so unset values in source
			// overwrite set values here. Style, styleOptions and tag are not copied.
			font.SetFontFormatting(source.Font);
			// Goes through the FormatString setter, so the string is added to this workbook's
			// Formats and the index for this workbook is stored. A null string maps to -1.
			FormatString = source.FormatString;
			locked = source.Locked;
			wrapText = source.WrapText;
			shrinkToFit = source.ShrinkToFit;
			alignment = source.Alignment;
			verticalAlignment = source.VerticalAlignment;
			rotation = source.Rotation;
			indent = source.Indent;
			leftBorderStyle = source.LeftBorderStyle;
			rightBorderStyle = source.RightBorderStyle;
			topBorderStyle = source.TopBorderStyle;
			bottomBorderStyle = source.BottomBorderStyle;
			// Colors are carried as Color values, not indices, so they map into this workbook's
			// palette.
			leftBorderColorIndex = CopiedColorIndex(source.LeftBorderColor);
			rightBorderColorIndex = CopiedColorIndex(source.RightBorderColor);
			topBorderColorIndex = CopiedColorIndex(source.TopBorderColor);
			bottomBorderColorIndex = CopiedColorIndex(source.BottomBorderColor);
			fillPattern = source.FillPattern;
			fillPatternForegroundColorIndex = CopiedColorIndex(source.FillPatternForegroundColor);
			fillPatternBackgroundColorIndex = CopiedColorIndex(source.FillPatternBackgroundColor);
		}

		// An unset (empty) source color stays unset; a set one is added to the palette.
		private int CopiedColorIndex(System.Drawing.Color color)
		{
			// Palette.Add's return value is stored as the palette index, the same as in the color
			// property setters.
			return color == System.Drawing.Color.Empty ? -1 : ParentCellFormatCollection.ParentWorkbook.Palette.Add(color);
		}


		#region Data private members

		/// <summary>
		/// Tag is ignored by Equals, GetHashCode and the copy constructor.
		/// </summary>
		private object tag;
		/// <summary>
		/// Formats with this flag set are rejected by Combine.
		/// </summary>
		private bool style;
		private WorkbookFontProxy font;
		/// <summary>
		/// Index into the workbook's Formats collection, or -1 when unset.
		/// </summary>
		private int formatStringIndex;
		private ExcelDefaultableBoolean locked;
		private ExcelDefaultableBoolean wrapText;
		private ExcelDefaultableBoolean shrinkToFit;
		private HorizontalCellAlignment alignment;
		private VerticalCellAlignment verticalAlignment;
		/// <summary>
		/// -1 means unset for rotation and indent.
		/// </summary>
		private int rotation;
		private int indent;
		private CellBorderLineStyle leftBorderStyle;
		private CellBorderLineStyle rightBorderStyle;
		private CellBorderLineStyle topBorderStyle;
		private CellBorderLineStyle bottomBorderStyle;
		/// <summary>
		/// Border and fill color fields are indices into the workbook's Palette, or -1 when no
		/// color is set.
		/// </summary>
		private int leftBorderColorIndex;
		private int rightBorderColorIndex;
		private int topBorderColorIndex;
		private int bottomBorderColorIndex;
		private FillPatternStyle fillPattern;
		private int fillPatternForegroundColorIndex;
		private int fillPatternBackgroundColorIndex;
		/// <summary>
		/// Flags filled in by ResolvedCellFormatData for each formatting group that had explicit
		/// values.
		/// </summary>
		private StyleCellFormatOptions styleOptions;

		#endregion // Data private members

		#region Data public members

		internal Object Tag
		{
			get{ return tag; }
			set{ tag = value; }
		}

		internal bool  Style
		{
			get{ return style; }
			set{ style = value; }
		}

		internal WorksheetCellFormatCollection ParentCellFormatCollection
		{
			// The cast requires the element to belong to a WorksheetCellFormatCollection, which
			// the first constructor ensures.
			get{ return (WorksheetCellFormatCollection)ParentCollection; }
		}

		internal int FormatStringIndex
		{
			get{ return formatStringIndex; }
		}

		internal int LeftBorderColorIndex
		{
			get{ return leftBorderColorIndex; }
		}

		internal int RightBorderColorIndex
		{
			get{ return rightBorderColorIndex; }
		}

		internal int TopBorderColorIndex
		{
			get{ return topBorderColorIndex; }
		}

		internal int BottomBorderColorIndex
		{
			get{ return bottomBorderColorIndex; }
		}

		internal int FillPatternForegroundColorIndex
		{
			get{ return fillPatternForegroundColorIndex; }
		}

		internal int FillPatternBackgroundColorIndex
		{
			get{ return fillPatternBackgroundColorIndex; }
		}


		#endregion // Data public members

		#region Table public members

		public IWorkbookFont Font
		{
			get{ return this.font; }
		}

		internal void SetFontProxy(WorkbookFontProxy fontProxy)
		{
			this.font = fontProxy;
		}

		public string FormatString
		{
			get
			{
                // Reads straight from the workbook's Formats with the stored index, without
                // checking for -1 first.
                return this.ParentCellFormatCollection.ParentWorkbook.Formats[formatStringIndex];
			}
			set
			{
				if(value != null)
                {
					// Adding the string to the workbook's Formats gives the index that is stored.
					formatStringIndex = this.ParentCellFormatCollection.ParentWorkbook.Formats.Add(value);
                }
				else
					formatStringIndex = -1;
			}
		}

		/// <summary>
		/// These setters change fields read by GetHashCode and Equals. Edits go through the proxy's
		/// BeforeSet clone so the cached instance isn't changed in place.
		/// </summary>
		public ExcelDefaultableBoolean Locked
		{
			get{ return locked; }
			set{ locked = value; }
		}

		public ExcelDefaultableBoolean WrapText
		{
			get{ return wrapText; }
			set{ wrapText = value; }
		}

		public ExcelDefaultableBoolean ShrinkToFit
		{
			get{ return shrinkToFit; }
			set{ shrinkToFit = value; }
		}

		public HorizontalCellAlignment Alignment
		{
			get{ return alignment; }
			set{ alignment = value; }
		}

		public VerticalCellAlignment VerticalAlignment
		{
			get{ return verticalAlignment; }
			set{ verticalAlignment = value; }
		}

		public int Rotation
		{
			get{ return rotation; }
			set{ rotation = value; }
		}

		public int Indent
		{
			get{ return indent; }
			set{ indent = value; }
		}

		public CellBorderLineStyle LeftBorderStyle
		{
			get{ return leftBorderStyle; }
			set{ leftBorderStyle = value; }
		}

		public CellBorderLineStyle RightBorderStyle
		{
			get{ return rightBorderStyle; }
			set{ rightBorderStyle = value; }
		}

		public CellBorderLineStyle TopBorderStyle
		{
			get{ return topBorderStyle; }
			set{ topBorderStyle = value; }
		}

		public CellBorderLineStyle BottomBorderStyle
		{
			get{ return bottomBorderStyle; }
			set{ bottomBorderStyle = value; }
		}

		/// <summary>
		/// The getter reads the palette at the stored index. The setter stores whatever index
		/// Palette.Add returns, even for Color.Empty, unlike CopiedColorIndex, which keeps Empty as
		/// -1.
		/// </summary>
		public System.Drawing.Color LeftBorderColor
		{
			get{ return ParentCellFormatCollection.ParentWorkbook.Palette[leftBorderColorIndex]; }
			set{ leftBorderColorIndex = ParentCellFormatCollection.ParentWorkbook.Palette.Add(value); }
		}

		public System.Drawing.Color RightBorderColor
		{
			get{ return ParentCellFormatCollection.ParentWorkbook.Palette[rightBorderColorIndex]; }
			set{ rightBorderColorIndex = ParentCellFormatCollection.ParentWorkbook.Palette.Add(value); }
		}

		public System.Drawing.Color TopBorderColor
		{
			get{ return ParentCellFormatCollection.ParentWorkbook.Palette[topBorderColorIndex]; }
			set{ topBorderColorIndex = ParentCellFormatCollection.ParentWorkbook.Palette.Add(value); }
		}

		public System.Drawing.Color BottomBorderColor
		{
			get{ return ParentCellFormatCollection.ParentWorkbook.Palette[bottomBorderColorIndex]; }
			set{ bottomBorderColorIndex = ParentCellFormatCollection.ParentWorkbook.Palette.Add(value); }
		}

		public FillPatternStyle FillPattern
		{
			get{ return fillPattern; }
			set{ fillPattern = value; }
		}

		public System.Drawing.Color FillPatternForegroundColor
		{
			get{ return ParentCellFormatCollection.ParentWorkbook.Palette[fillPatternForegroundColorIndex]; }
			set{ fillPatternForegroundColorIndex = ParentCellFormatCollection.ParentWorkbook.Palette.Add(value); }
		}

		public System.Drawing.Color FillPatternBackgroundColor
		{
			get{ return ParentCellFormatCollection.ParentWorkbook.Palette[fillPatternBackgroundColorIndex]; }
			set{ fillPatternBackgroundColorIndex = ParentCellFormatCollection.ParentWorkbook.Palette.Add(value); }
		}

		/// <summary>
		/// Settable so callers can adjust the flags that ResolvedCellFormatData computed.
		/// </summary>
		internal StyleCellFormatOptions StyleOptions
		{
			get{ return styleOptions; }
			set{ styleOptions = value; }
		}

		#endregion // Table public members
	}
}
