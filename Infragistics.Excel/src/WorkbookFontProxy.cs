/*
 * Gives IWorkbookFont access to a cached WorkbookFontData: every getter reads the current target,
 * and every setter brackets its change between BeforeSet and AfterSet. A proxy built with a parent
 * cell-format proxy passes each change back to it through SetFontProxy after the base AfterSet has
 * run. This lets a font edit made through a cell format update that format.
 */
namespace Infragistics.Excel
{
	using System.Drawing;

	/// <summary>
	/// Proxy class that describes font formatting information.
	/// </summary>
	internal class WorkbookFontProxy : GenericCacheElementProxy, IWorkbookFont
	{
		#region Member Variables

		private WorksheetCellFormatProxy	parentCellFormatProxy;

		#endregion

		#region Copy Constructor

		public WorkbookFontProxy(
			WorkbookFontProxy source
			) : base(source)
		{
			// No parent is kept, so changes through this copy are not reported to any cell format.
			this.parentCellFormatProxy = null;
		}

		public WorkbookFontProxy(
			WorkbookFontProxy source,
			WorksheetCellFormatProxy parentCellFormatProxy
			) : base(source)
		{
			// Changes made through this proxy are reported to parentCellFormatProxy in AfterSet.
			this.parentCellFormatProxy = parentCellFormatProxy;
		}

		#endregion
		
		#region Constructor
		
		public WorkbookFontProxy(
			WorkbookFontCollection parentCollection
			) : base(parentCollection)
		{
			this.parentCellFormatProxy = null;
		}

		#endregion
		
		#region Methods

		public void SetFontFormatting(IWorkbookFont source)
		{
			// Takes either the cached data or another proxy, which is unwrapped to its target; any
			// other IWorkbookFont implementation makes the cast throw InvalidCastException.
			if (source is WorkbookFontData)
				SetToElement((WorkbookFontData)source);
			else
				SetToElement(((WorkbookFontProxy)source).Target);
		}
		#endregion

		#region Properties

		public WorkbookFontData Target
		{
			// Reads the base element on each call, so it follows whichever element the base
			// currently holds.
			get { return (WorkbookFontData)element; }
		}

		#endregion

		#region AfterSet

		protected override void AfterSet()
		{
			// The base runs first; only then is the parent cell format told, so it receives the
			// proxy in its post-set state.
			base.AfterSet();

			if (parentCellFormatProxy != null)
				parentCellFormatProxy.SetFontProxy(this);
		}

		#endregion //AfterSet

		#region IWorkbookFont Members

		public string Name
		{
			get { return this.Target.Name; }
			set 
			{
				// Every setter below follows this order: BeforeSet, change the target, AfterSet.
				this.BeforeSet();

				this.Target.Name = value;

				this.AfterSet();
			}
		}
		public int Height
		{
			get { return this.Target.Height; }
			set 
			{
				this.BeforeSet();

				this.Target.Height = value;

				this.AfterSet();
			}
		}
		public Color Color
		{
			get { return this.Target.Color; }
			set 
			{
				this.BeforeSet();

				// The data's Color setter adds the colour to the workbook palette and keeps its
				// index.
				this.Target.Color = value;

				this.AfterSet();
			}
		}

		public ExcelDefaultableBoolean Bold
		{
			get { return this.Target.Bold; }
			set 
			{
				this.BeforeSet();

				this.Target.Bold = value;
				
				this.AfterSet();
			}
		}
		public ExcelDefaultableBoolean Italic
		{
			get { return this.Target.Italic; }
			set 
			{
				this.BeforeSet();

				this.Target.Italic = value;
				
				this.AfterSet();
			}
		}
		public ExcelDefaultableBoolean Strikeout
		{
			get { return this.Target.Strikeout; }
			set 
			{
				this.BeforeSet();

				this.Target.Strikeout = value;

				this.AfterSet();
			}
		}

		public FontSuperscriptSubscriptStyle SuperscriptSubscriptStyle
		{
			get { return this.Target.SuperscriptSubscriptStyle; }
			set 
			{
				this.BeforeSet();

				this.Target.SuperscriptSubscriptStyle = value;

				this.AfterSet();
			}
		}

		public FontUnderlineStyle UnderlineStyle
		{
			get { return this.Target.UnderlineStyle; }
			set 
			{
				this.BeforeSet();

				this.Target.UnderlineStyle = value;
				
				this.AfterSet();
			}
		}

		#endregion	
	}
}
