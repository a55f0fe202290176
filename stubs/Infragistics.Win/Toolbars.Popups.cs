// Stand-in for the popup pieces of the suite's core library (Infragistics.Win) that the toolbars part
// calls: where a drop-down goes relative to its point or exclusion rectangle, the popup item and
// provider interfaces with the request they are shown with, and the drop shadow of a menu.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Where a drop-down is placed relative to its point, control or exclusion rectangle.</summary>
	public enum DropDownPosition
	{
		Below,
		BelowExclusionRect,
		BottomLeft,
		BottomOrLeft,
		BottomOrRight,
		LeftAlignRight,
		LeftAligned,
		LeftBottom,
		LeftCornerOfControl,
		LeftOfExclusionRect,
		Right,
		RightAligned,
		RightBottom,
		RightCornerOfControl,
		RightOfExclusionRect,
		RightOrLeft
	}

	/// <summary>An item (a popup menu, for one) that a control can drop down.</summary>
	public interface IPopupItem
	{
		event EventHandler Closed;
		void Close();
		void Show(PopupInfo info);
		bool IsDisplayed { get; }
		Control SourceControl { get; }
	}

	/// <summary>Hands out popup items by key.</summary>
	public interface IPopupItemProvider
	{
		string[] GetPopupList();
		IPopupItem GetPopupItem(string key);
		string VerifyPopupItemKey(string key);
	}

	/// <summary>The request that a popup item is shown with.</summary>
	public class PopupInfo
	{
		private Control owner;

		public PopupInfo(Control owner)
		{
			this.owner = owner;
			this.Position = DropDownPosition.LeftBottom;
		}

		public Control Owner { get { return this.owner; } }
		public Point PreferredLocation { get; set; }
		public Control SourceControl { get; set; }
		public Rectangle ExclusionRect { get; set; }
		public DropDownPosition Position { get; set; }
		public bool AlignRight { get; set; }
	}

	/// <summary>
	/// The drop shadow of a popup form: a dark band along the right and bottom edges of the shadow
	/// rectangle (screen coordinates), drawn by two small top-level windows; a band inside the
	/// exclusion rectangle is left out.
	/// </summary>
	public class ShadowManager : IDisposable
	{
		private const int Depth = 4;
		private Form owner;
		private Rectangle shadowRect;
		private Rectangle exclusionRect;
		private bool rightShadow, bottomShadow;
		private Form right, bottom;

		/// <summary>A shadow for the owner form itself, leaving out the exclusion rectangle.</summary>
		public ShadowManager(Form owner, Rectangle exclusionRect) : this(owner, Rectangle.Empty, exclusionRect, true, true) { }

		public ShadowManager(Form owner, Rectangle shadowRect, Rectangle exclusionRect, bool rightShadow, bool bottomShadow)
		{
			this.owner = owner;
			this.shadowRect = shadowRect;
			this.exclusionRect = exclusionRect;
			this.rightShadow = rightShadow;
			this.bottomShadow = bottomShadow;
		}

		public Rectangle ShadowRect { get { return this.shadowRect; } set { this.shadowRect = value; } }
		public Rectangle ExclusionRect { get { return this.exclusionRect; } set { this.exclusionRect = value; } }

		public void Show()
		{
			// The rectangles are in screen coordinates; an empty shadow rectangle means the owner form.
			Rectangle r = this.shadowRect.IsEmpty && this.owner != null ? this.owner.Bounds : this.shadowRect;
			if (this.rightShadow)
				this.right = Place(this.right, new Rectangle(r.Right, r.Top + Depth, Depth, r.Height));
			if (this.bottomShadow)
				this.bottom = Place(this.bottom, new Rectangle(r.Left + Depth, r.Bottom, r.Width - Depth, Depth));
		}

		private Form Place(Form band, Rectangle bounds)
		{
			if (!this.exclusionRect.IsEmpty && this.exclusionRect.Contains(bounds))
				return band;
			// Mono shows no top-level window smaller than the minimum window size, so a band would
			// cover what lies beside the popup (the menu bar's other menus): it is left out.
			Size min = SystemInformation.MinimumWindowSize;
			if (bounds.Width < min.Width || bounds.Height < min.Height)
				return band;
			if (band == null)
			{
				band = new Form();
				band.FormBorderStyle = FormBorderStyle.None;
				band.ShowInTaskbar = false;
				band.StartPosition = FormStartPosition.Manual;
				band.BackColor = SystemColors.ControlDark;
				band.Opacity = 0.5;
			}
			band.Bounds = bounds;
			band.Show();
			return band;
		}

		public void Hide()
		{
			if (this.right != null) this.right.Hide();
			if (this.bottom != null) this.bottom.Hide();
		}

		public void Dispose()
		{
			if (this.right != null) this.right.Dispose();
			if (this.bottom != null) this.bottom.Dispose();
			this.right = this.bottom = null;
		}
	}
}
