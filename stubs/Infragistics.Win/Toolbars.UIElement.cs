// Stand-in for overridable hooks of the suite's core element tree (Infragistics.Win) that the toolbars
// part's (013) elements, designers and manager override: the element's hit-test region, an element's
// resize cursor, the control element's lost focus, a button's state change,
// an image element's image attributes, a designer's context menu switch, and batched updates of a
// component manager.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>The region hit-tested for this element; null means its rectangle.</summary>
		public virtual Region Region { get { return null; } }

		/// <summary>The cursor shown over the element's resize border at the point.</summary>
		public virtual Cursor GetAdjustableCursor(Point point) { return null; }
	}

	public abstract partial class ControlUIElementBase
	{
		/// <summary>Called when the control of this element loses the focus.</summary>
		protected virtual void OnLostFocus(object sender, EventArgs e) { }
	}

	public abstract partial class ButtonUIElementBase
	{
		/// <summary>Called when the button's state changes.</summary>
		protected virtual void OnButtonStateChange() { }
	}

	public partial class ImageUIElement
	{
		/// <summary>The attributes the image is drawn with: the colour maps, when there are any.</summary>
		protected virtual ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			ImageAttributes attributes = new ImageAttributes();
			if (this.ColorMaps != null && this.ColorMaps.Length > 0)
				attributes.SetRemapTable(this.ColorMaps);
			return attributes;
		}
	}

	public partial class UltraControlDesigner
	{
		/// <summary>Whether the designer shows the control's context menu.</summary>
		public virtual bool AllowContextMenu { get { return true; } }
	}

	public abstract partial class UltraComponentControlManagerBase
	{
		private int updateCount;

		/// <summary>Whether BeginUpdate was called more often than EndUpdate.</summary>
		public bool IsUpdating { get { return this.updateCount > 0; } }

		public void BeginUpdate()
		{
			this.updateCount++;
		}

		public virtual void EndUpdate()
		{
			if (this.updateCount > 0)
				this.updateCount--;
		}
	}
}
