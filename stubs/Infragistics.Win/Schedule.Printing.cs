// Stand-in for the print document of the suite's core library (Infragistics.Win.Printing) that the
// schedule part derives from: a PrintDocument whose pages are printed as page-printing, page body
// and page-printed steps (a page-printed handler may ask for the page to be printed again), with a page
// body section (margins, padding, borders) and property serialization through an ObjectStreamer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Printing
{
	/// <summary>The ids of the properties of an UltraPrintDocument.</summary>
	public enum UltraPrintDocumentPropertyIds
	{
		PageBody,
	}

	/// <summary>A section of the printed page.</summary>
	public partial class PageSection : SubObjectBase
	{
		private Margins margins;
		private Margins padding;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
		private Border3DSide borderSides = Border3DSide.All;

		private Appearance appearance;

		public bool HasMargins { get { return this.margins != null; } }
		public bool HasPadding { get { return this.padding != null; } }
		public bool HasAppearance { get { return this.appearance != null; } }

		/// <summary>The appearance of the section.</summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearance;
			}
		}
		public Margins Margins { get { return this.margins ?? (this.margins = new Margins()); } }
		public Margins Padding { get { return this.padding ?? (this.padding = new Margins()); } }
		public UIElementBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; } }
		public Border3DSide BorderSides { get { return this.borderSides; } set { this.borderSides = value; } }
	}

	/// <summary>Raised before a page is printed; cancelling it prints nothing more.</summary>
	public partial class PagePrintingEventArgs : CancelEventArgs
	{
		private int pageNumber;

		public PagePrintingEventArgs(int pageNumber) { this.pageNumber = pageNumber; }

		public int PageNumber { get { return this.pageNumber; } }
	}

	/// <summary>Raised after a page is printed; ReprintPage prints the same page again.</summary>
	public partial class PagePrintedEventArgs : EventArgs
	{
		private int pageNumber;

		public PagePrintedEventArgs(int pageNumber) { this.pageNumber = pageNumber; }

		public int PageNumber { get { return this.pageNumber; } }
		public bool ReprintPage;

		/// <summary>The page's area inside its margins.</summary>
		public Rectangle PageBodyRect;

		/// <summary>Set to print another page after this one.</summary>
		public bool HasMorePages;
	}

	public delegate void PagePrintingEventHandler(object sender, PagePrintingEventArgs e);
	public delegate void PagePrintedEventHandler(object sender, PagePrintedEventArgs e);

	/// <summary>A print document that prints its pages in steps and serializes its settings.</summary>
	public partial class UltraPrintDocument : PrintDocument
	{
		private PageSection pageBody;
		private int pageNumber;

		private Appearance appearance;
		private ColorRenderMode printColorStyle = ColorRenderMode.AsSet;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>Raised with the id of a property of the document or a sub-object that changed.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public event PagePrintingEventHandler PagePrinting;
		public event PagePrintedEventHandler PagePrinted;
		public event EventHandler PrintEnded;

		public UltraPrintDocument() { }

		public UltraPrintDocument(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public PageSection PageBody
		{
			get
			{
				if (this.pageBody == null)
				{
					this.pageBody = new PageSection();
					this.pageBody.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.pageBody;
			}
		}

		/// <summary>The default appearance of the printed elements.</summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearance;
			}
		}

		public bool HasAppearance { get { return this.appearance != null; } }

		/// <summary>How colours are printed.</summary>
		public ColorRenderMode PrintColorStyle
		{
			get { return this.printColorStyle; }
			set { this.printColorStyle = value; }
		}

		/// <summary>The handler that sub-objects of the document notify their changes to.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>Raises PropertyChanged for <paramref name="propId"/>.</summary>
		protected void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		protected void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		/// <summary>Writes the settings that differ from their defaults.</summary>
		protected virtual void GetObjectData(ObjectStreamer streamer) { }

		/// <summary>Reads one stored setting.</summary>
		protected virtual void DeserializeProperty(SerializationEntry entry) { }

		/// <summary>Puts the settings back to their defaults.</summary>
		public virtual void Reset(bool deserializing)
		{
			this.pageBody = null;
		}

		/// <summary>Passes a sub-object's change on as a PropertyChanged of the document.</summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propChangeInfo));
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			this.pageNumber = 0;
			base.OnBeginPrint(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			this.pageNumber++;
			PagePrintingEventArgs printing = new PagePrintingEventArgs(this.pageNumber);
			this.OnPagePrinting(printing);
			if (printing.Cancel)
			{
				e.HasMorePages = false;
				return;
			}
			this.OnPrintPageBody(e);
			PagePrintedEventArgs printed = new PagePrintedEventArgs(this.pageNumber);
			printed.PageBodyRect = e.MarginBounds;
			printed.HasMorePages = e.HasMorePages;
			this.OnPagePrinted(printed);
			e.HasMorePages = printed.HasMorePages;
			if (printed.ReprintPage)
			{
				this.pageNumber--;
				e.HasMorePages = true;
			}
			base.OnPrintPage(e);
		}

		/// <summary>Prints the body of the page; set e.HasMorePages for more.</summary>
		protected virtual void OnPrintPageBody(PrintPageEventArgs e) { }

		protected virtual void OnPagePrinting(PagePrintingEventArgs e)
		{
			PagePrintingEventHandler h = this.PagePrinting;
			if (h != null)
				h(this, e);
		}

		protected virtual void OnPagePrinted(PagePrintedEventArgs e)
		{
			PagePrintedEventHandler h = this.PagePrinted;
			if (h != null)
				h(this, e);
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);
			this.OnPrintEnded();
		}

		protected virtual void OnPrintEnded()
		{
			EventHandler h = this.PrintEnded;
			if (h != null)
				h(this, EventArgs.Empty);
		}
	}
}
