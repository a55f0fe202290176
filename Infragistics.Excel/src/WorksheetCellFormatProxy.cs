/*
 * Exposes IWorksheetCellFormat over a cached WorksheetCellFormatData: getters read Target, and
 * each setter runs BeforeSet, changes the target, then AfterSet. AfterSet first checks the number
 * of cached formats and throws once it reaches 4000, before the base AfterSet runs. Fonts are
 * handed out as WorkbookFontProxy objects linked back to this proxy. A font change therefore comes
 * back through SetFontProxy and takes the same path.
 */
namespace Infragistics.Excel
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Proxy class that describes cell formatting information.
	/// </summary>
	/// <seealso cref="IWorksheetCellFormat"/>
	internal class WorksheetCellFormatProxy : GenericCacheElementProxy, IWorksheetCellFormat
	{
		#region Constructor

		/// <summary>
		/// Wraps the given data element directly.
		/// </summary>
		public WorksheetCellFormatProxy(
			WorksheetCellFormatData target
			) : base(target)
		{
		}

		public WorksheetCellFormatProxy(
			WorksheetCellFormatCollection parentCollection
			) : base(parentCollection)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Copies source formatting to this object.
		/// </summary>
		public void SetFormatting(IWorksheetCellFormat source)
		{
			// Accepts the cached data or another proxy, which is unwrapped to its target; any
			// other implementation makes the cast throw InvalidCastException.
			if (source is WorksheetCellFormatData)
				SetToElement((WorksheetCellFormatData)source);
			else
				SetToElement(((WorksheetCellFormatProxy)source).Target);
		}
		#endregion

		#region Properties

		public WorksheetCellFormatData Target
		{
			// Reads the base element on each call, so it follows whichever element the base
			// currently holds.
			get { return (WorksheetCellFormatData)element; }
		}

		#endregion

		#region AfterSet

		/// <summary>
		/// Ensures that you do not have 4000 cell formats
		/// </summary>
		protected override void AfterSet()
		{
			// The count does not include the collection's default element, which is not stored in
			// the hashtable. With 3999 cached values the set goes on; with 4000 it throws, after
			// the target has been changed but before the base AfterSet. The message is the
			// resource text followed by 4000.
			if ( this.Target.ParentCellFormatCollection.Values.Count >= 4000 )
				throw new Exception( Shared.SR.GetString("LER_Exception_MaxCellFormats" ) + 4000 );

			base.AfterSet ();
		}

		#endregion //AfterSet		
	
		#region IWorksheetCellFormat Members

		public IWorkbookFont Font
		{
			get
			{
				// The target's font must be a WorkbookFontProxy or the cast throws.
				WorkbookFontProxy font = (WorkbookFontProxy)this.Target.Font;
				// A new proxy is built on each read, with this cell format as its parent, so two
				// reads return different objects; edits made through either one come back through
				// SetFontProxy.
				WorkbookFontProxy fontProxy = new WorkbookFontProxy(font, this);
				return fontProxy;
			}
		}
		/// <summary>
		/// Called from WorkbookFontProxy.AfterSet; wrapping the change in this proxy's own
		/// BeforeSet and AfterSet applies the 4000-format check to font edits too.
		/// </summary>
		internal void SetFontProxy(WorkbookFontProxy fontProxy)
		{
			this.BeforeSet();

			this.Target.SetFontProxy(fontProxy);
			
			this.AfterSet();
		}
		public bool Style
		{
			get { return this.Target.Style; }
			set 
			{
				// WorkbookStyleBase sets this to true on the proxy it creates for each style.
				this.BeforeSet();

				this.Target.Style = value;

				this.AfterSet();
			}
		}
		public string FormatString
		{
			get { return this.Target.FormatString; }
			set 
			{
				// Each setter from here on uses the same order: BeforeSet, change the target, then
				// AfterSet.
				this.BeforeSet();

				this.Target.FormatString = value;

				this.AfterSet();
			}
		}
		public ExcelDefaultableBoolean Locked
		{
			get { return this.Target.Locked; }
			set 
			{
				this.BeforeSet();

				this.Target.Locked = value;

				this.AfterSet();
			}
		}
		public ExcelDefaultableBoolean WrapText
		{
			get { return this.Target.WrapText; }
			set 
			{
				this.BeforeSet();

				this.Target.WrapText = value;

				this.AfterSet();
			}
		}
		public ExcelDefaultableBoolean ShrinkToFit
		{
			get
			{
				return this.Target.ShrinkToFit;
			}
			set
			{
				this.BeforeSet();

				this.Target.ShrinkToFit = value;

				this.AfterSet();
			}
		}
		public HorizontalCellAlignment Alignment
		{
			get { return this.Target.Alignment; }
			set 
			{
				this.BeforeSet();

				this.Target.Alignment = value;

				this.AfterSet();
			}
		}
		public VerticalCellAlignment VerticalAlignment
		{
			get { return this.Target.VerticalAlignment; }
			set 
			{
				this.BeforeSet();

				this.Target.VerticalAlignment = value;

				this.AfterSet();
			}
		}
		public int Rotation
		{
			get { return this.Target.Rotation; }
			set 
			{
				// The value goes to the target unchanged; this proxy applies no range check of its
				// own.
				this.BeforeSet();

				this.Target.Rotation = value;

				this.AfterSet();
			}
		}
		public int Indent
		{
			get { return this.Target.Indent; }
			set 
			{
				this.BeforeSet();

				this.Target.Indent = value;

				this.AfterSet();
			}
		}
		public CellBorderLineStyle LeftBorderStyle
		{
			get { return this.Target.LeftBorderStyle; }
			set 
			{
				this.BeforeSet();

				this.Target.LeftBorderStyle = value;

				this.AfterSet();
			}
		}
		public CellBorderLineStyle RightBorderStyle
		{
			get { return this.Target.RightBorderStyle; }
			set 
			{
				this.BeforeSet();

				this.Target.RightBorderStyle = value;

				this.AfterSet();
			}
		}
		public CellBorderLineStyle TopBorderStyle
		{
			get { return this.Target.TopBorderStyle; }
			set 
			{
				this.BeforeSet();

				this.Target.TopBorderStyle = value;

				this.AfterSet();
			}
		}
		public CellBorderLineStyle BottomBorderStyle
		{
			get { return this.Target.BottomBorderStyle; }
			set 
			{
				this.BeforeSet();

				this.Target.BottomBorderStyle = value;

				this.AfterSet();
			}
		}
		public Color LeftBorderColor
		{
			get { return this.Target.LeftBorderColor; }
			set 
			{
				this.BeforeSet();

				this.Target.LeftBorderColor = value;

				this.AfterSet();
			}
		}
		public Color RightBorderColor
		{
			get { return this.Target.RightBorderColor; }
			set 
			{
				this.BeforeSet();

				this.Target.RightBorderColor = value;

				this.AfterSet();
			}
		}
		public Color TopBorderColor
		{
			get { return this.Target.TopBorderColor; }
			set 
			{
				this.BeforeSet();

				this.Target.TopBorderColor = value;

				this.AfterSet();
			}
		}
		public Color BottomBorderColor
		{
			get { return this.Target.BottomBorderColor; }
			set 
			{
				this.BeforeSet();

				this.Target.BottomBorderColor = value;

				this.AfterSet();
			}
		}
		public FillPatternStyle FillPattern
		{
			get { return this.Target.FillPattern; }
			set 
			{
				this.BeforeSet();

				this.Target.FillPattern = value;
				
				this.AfterSet();
			}
		}
		public Color FillPatternForegroundColor
		{
			get { return this.Target.FillPatternForegroundColor; }
			set 
			{
				this.BeforeSet();

				this.Target.FillPatternForegroundColor = value;
				
				this.AfterSet();
			}
		}
		public Color FillPatternBackgroundColor
		{
			get { return this.Target.FillPatternBackgroundColor; }
			set 
			{
				this.BeforeSet();

				// Like every setter here, this change is followed by AfterSet, so it too can raise
				// the 4000-format exception.
				this.Target.FillPatternBackgroundColor = value;

				this.AfterSet();
			}
		}

		#endregion	
	}
}
