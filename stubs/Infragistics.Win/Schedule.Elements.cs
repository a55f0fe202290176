// Stand-in for element members of the suite's core library (Infragistics.Win) that the schedule part
// overrides: print mode and colour mode of an element tree, vertical panning, the descendant search
// filter, whether an element was drawn, the text rectangle adjustment, escape cancelling a capture and the
// arrow size of scroll buttons.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>Whether the element is drawn for printing; asked of the parent by default.</summary>
		public virtual bool IsPrint { get { return this.Parent != null && this.Parent.IsPrint; } }

		/// <summary>How colours are rendered when printing; asked of the parent by default.</summary>
		public virtual ColorRenderMode PrintColorMode { get { return this.Parent != null ? this.Parent.PrintColorMode : ColorRenderMode.AsSet; } }

		/// <summary>Whether the element scrolls with a vertical pan.</summary>
		protected virtual bool SupportsVerticalMousePanning { get { return false; } }

		/// <summary>Scrolls the element for a vertical pan of <paramref name="delta"/>.</summary>
		protected virtual void OnMousePanVertical(int delta) { }

		/// <summary>Whether GetDescendant should search below this element for <paramref name="type"/>.</summary>
		protected virtual bool ContinueDescendantSearch(Type type, object[] contexts) { return true; }

		/// <summary>Whether the element is drawn at all.</summary>
		public virtual bool IsElementDrawn { get { return true; } }

		/// <summary>Called just before the element is drawn.</summary>
		protected virtual void OnBeforeDraw() { }
	}

	public abstract partial class TextUIElementBase
	{
		/// <summary>Lets an element move or shrink the rectangle its text is drawn in.</summary>
		protected virtual void AdjustTextDisplayRect(ref Rectangle displayRect) { }
	}

	public abstract partial class AdjustableUIElement
	{
		/// <summary>Whether Escape ends the element's mouse capture.</summary>
		public virtual bool CancelCaptureOnEscape { get { return false; } }
	}

	public partial class ScrollButtonUIElement
	{
		/// <summary>Whether the arrow is sized from the system scroll bar size.</summary>
		protected virtual bool BaseArrowSizeOnSystemSize { get { return false; } }
	}
}
