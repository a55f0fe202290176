// Stand-in for pieces of the suite's core library (Infragistics.Win) that the misc controls call
// on the control base and beside it: the update batching of UltraControlBase (no painting between
// BeginUpdate and EndUpdate), ImageRegion (the region of a control shaped by the opaque pixels of an
// image), the change notice of Margins, the multi-line text editor of the designer, and a button-up
// routed to the element holding the mouse before the control's own mouse-up handling.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract partial class UltraControlBase
	{
		private int updateCount;

		/// <summary>Whether BeginUpdate was called more often than EndUpdate; the control isn't painted meanwhile.</summary>
		public bool IsUpdating { get { return this.updateCount > 0; } }

		public void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>Ends a BeginUpdate; the last one repaints the control.</summary>
		public virtual void EndUpdate()
		{
			if (this.updateCount == 0)
				return;
			this.updateCount--;
			if (this.updateCount == 0)
				this.Invalidate();
		}
	}

	/// <summary>The region of the opaque pixels of a shape image stretched over a size; raises RegionCreated when a region is made and RegionDestroyed when it is dropped.</summary>
	public partial class ImageRegion : IDisposable
	{
		private Image shapeImage;
		private Size shapeSize;
		private Region region;

		public event EventHandler RegionCreated;
		public event EventHandler RegionDestroyed;

		public ImageRegion(Image shapeImage, Size shapeSize)
		{
			this.shapeImage = shapeImage;
			this.shapeSize = shapeSize;
			this.Update();
		}

		public Image ShapeImage
		{
			get { return this.shapeImage; }
			set
			{
				if (this.shapeImage == value)
					return;
				this.shapeImage = value;
				this.Update();
			}
		}

		public Size ShapeSize
		{
			get { return this.shapeSize; }
			set
			{
				if (this.shapeSize == value)
					return;
				this.shapeSize = value;
				this.Update();
			}
		}

		/// <summary>The region, or null when there is no shape image.</summary>
		public Region Region { get { return this.region; } }

		private void Update()
		{
			bool had = this.region != null;
			if (had)
			{
				this.region.Dispose();
				this.region = null;
			}
			if (this.shapeImage != null && this.shapeSize.Width > 0 && this.shapeSize.Height > 0)
			{
				this.region = CreateRegion(this.shapeImage, this.shapeSize);
				EventHandler created = this.RegionCreated;
				if (created != null)
					created(this, EventArgs.Empty);
			}
			else if (had)
			{
				EventHandler destroyed = this.RegionDestroyed;
				if (destroyed != null)
					destroyed(this, EventArgs.Empty);
			}
		}

		// One rectangle for each run of opaque pixels in each row of the stretched image.
		private static Region CreateRegion(Image image, Size size)
		{
			GraphicsPath path = new GraphicsPath();
			using (Bitmap bitmap = new Bitmap(image, size))
			{
				for (int y = 0; y < bitmap.Height; y++)
				{
					int start = -1;
					for (int x = 0; x <= bitmap.Width; x++)
					{
						bool opaque = x < bitmap.Width && bitmap.GetPixel(x, y).A > 0;
						if (opaque && start < 0)
							start = x;
						else if (!opaque && start >= 0)
						{
							path.AddRectangle(new Rectangle(start, y, x - start, 1));
							start = -1;
						}
					}
				}
			}
			Region region = new Region(path);
			path.Dispose();
			return region;
		}

		public void Dispose()
		{
			if (this.region != null)
				this.region.Dispose();
			this.region = null;
		}
	}

	/// <summary>Margins notify their owner of changes, as a sub-object.</summary>
	public partial class Margins : SubObjectBase
	{
		/// <summary>Sets all four margins to zero.</summary>
		public void Reset()
		{
			this.Left = 0;
			this.Right = 0;
			this.Top = 0;
			this.Bottom = 0;
			this.NotifyPropChange(PropertyIds.Margins);
		}

		public enum PropertyIds
		{
			Margins,
		}
	}
}

namespace Infragistics.Win.Design
{
	/// <summary>Edits a text of several lines in the properties window.</summary>
	public partial class MultiLineTextEditor : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
		}

		/// <summary>Drops down a multi-line text box holding the text; the box's text is the new value.</summary>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			System.Windows.Forms.Design.IWindowsFormsEditorService service = provider == null ? null
				: provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
			if (service == null)
				return value;
			using (System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox())
			{
				box.Multiline = true;
				box.AcceptsReturn = true;
				box.ScrollBars = System.Windows.Forms.ScrollBars.Both;
				box.Size = new Size(250, 100);
				box.Text = value as string;
				service.DropDownControl(box);
				return box.Text;
			}
		}
	}
}

namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		// Set when the control has routed a button-up through the tree before its own mouse-up handling.
		private bool mouseUpProcessed;

		/// <summary>Routes a button-up to the element holding the mouse, ahead of the control's own mouse-up handling, which then skips it.</summary>
		internal void ProcessMouseUpAhead(MouseEventArgs e)
		{
			this.ProcessMouseUp(e);
			this.mouseUpProcessed = true;
		}
	}

	public abstract partial class UltraControlBase
	{
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_RBUTTONUP = 0x0205;
		private const int WM_MBUTTONUP = 0x0208;

		/// <summary>A button-up while an element holds the mouse goes to the element tree first and ends the control's capture, so the control's mouse-up sees the press as handled.</summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_LBUTTONUP || m.Msg == WM_RBUTTONUP || m.Msg == WM_MBUTTONUP)
			{
				ControlUIElementBase element = this.ControlUIElement;
				if (element != null && !element.Disposed && element.ElementWithMouseCapture != null)
				{
					MouseButtons button = m.Msg == WM_LBUTTONUP ? MouseButtons.Left : m.Msg == WM_RBUTTONUP ? MouseButtons.Right : MouseButtons.Middle;
					int lParam = unchecked((int)(long)m.LParam);
					// The capture ends first: a click may open a modal dialog, whose clicks the control must not take.
					this.Capture = false;
					element.ProcessMouseUpAhead(new MouseEventArgs(button, 1, (short)(lParam & 0xFFFF), (short)(lParam >> 16), 0));
					// The click may have closed the popup that held this control, and disposed it.
					if (this.IsDisposed)
						return;
				}
			}
			base.WndProc(ref m);
		}
	}
}
