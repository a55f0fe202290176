// Stand-in for smaller pieces of the suite's core library (Infragistics.Win) that the toolbars part
// calls: hatch and tool tip settings, the theme notice, the ordering of docking areas in their
// container, image background and alignment helpers, pens, brushes, message filters, shortcut
// texts, drop-down placement, text and image element switches, and the alpha blending of controls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win
{
	public enum BackHatchStyle { Default = 0, None, UpwardDiagonal, DownwardDiagonal, Horizontal, Vertical, Cross, Percent50 }

	public partial struct AppearanceData
	{
		private BackHatchStyle backHatchStyle;

		public BackHatchStyle BackHatchStyle
		{
			get { return this.backHatchStyle; }
			set { this.backHatchStyle = value; }
		}
	}

	/// <summary>The appearance properties that a painter reads.</summary>
	public static class AppearanceDataUtils
	{
		public const AppearancePropFlags BackColorBrushRenderingFlags = AppearancePropFlags.BackPropFlags;
		public const AppearancePropFlags TextRenderingFlags = AppearancePropFlags.ForeColor | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
	}

	public partial class AppearancesCollection
	{
		/// <summary>Gives a deserialized collection the image list provider that its images index.</summary>
		public void Initialize(IImageListProvider imageListProvider)
		{
			this.imageListProvider = imageListProvider;
		}
	}

	public enum ToolTipBorderStyle { None, FixedSingle }

	public partial class ToolTip
	{
		private Font font;
		private ToolTipBorderStyle borderStyle = ToolTipBorderStyle.FixedSingle;

		public Color BackColor { get { return this.tip.BackColor; } set { this.tip.BackColor = value; } }
		public Color ForeColor { get { return this.tip.ForeColor; } set { this.tip.ForeColor = value; } }
		public ToolTipBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; } }

		/// <summary>The tip's font; a copy is kept, so the caller may dispose the one it sets.</summary>
		public Font Font
		{
			get { return this.font; }
			set { this.font = value == null ? null : (Font)value.Clone(); }
		}

		/// <summary>The control the tip is shown over.</summary>
		public Control Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}
	}

	public static partial class XPThemes
	{
		/// <summary>Whether the application's controls are drawn themed; never, as themes are not supported.</summary>
		public static bool AppControlsThemeThemed { get { return false; } }

		/// <summary>Raised when the system theme changes; themes are not supported, so it never is.</summary>
		public static event EventHandler ThemeChanged { add { } remove { } }
	}

	public static partial class DrawUtility
	{
		/// <summary>
		/// Fills <paramref name="imageArea"/> with the background of <paramref name="appearance"/>, clipped to
		/// <paramref name="rectToDrawOn"/> when that is not empty, and draws its background image over it.
		/// </summary>
		public static void DrawImageBackground(Graphics graphics, ref AppearanceData appearance, AlphaBlendMode alphaBlendMode,
			Rectangle imageArea, Control control, Rectangle rectToDrawOn, UIElement element)
		{
			Rectangle r = rectToDrawOn.IsEmpty ? imageArea : Rectangle.Intersect(imageArea, rectToDrawOn);
			if (r.Width <= 0 || r.Height <= 0)
				return;
			UIElementDrawParams drawParams = new UIElementDrawParams(element, graphics, appearance, r, alphaBlendMode);
			drawParams.DrawBackColor(r);
			if (appearance.ImageBackground != null)
				graphics.DrawImage(appearance.ImageBackground, r);
		}

		/// <summary>Turns the alignments of horizontal text into those of text rotated to run vertically.</summary>
		public static void VerticalTranslateAlignment(ref HAlign hAlign, ref VAlign vAlign, bool rotatedLeft)
		{
			HAlign h = hAlign;
			VAlign v = vAlign;
			hAlign = v == VAlign.Top ? (rotatedLeft ? HAlign.Left : HAlign.Right) : v == VAlign.Bottom ? (rotatedLeft ? HAlign.Right : HAlign.Left) : v == VAlign.Middle ? HAlign.Center : HAlign.Default;
			vAlign = h == HAlign.Left ? (rotatedLeft ? VAlign.Bottom : VAlign.Top) : h == HAlign.Right ? (rotatedLeft ? VAlign.Top : VAlign.Bottom) : h == HAlign.Center ? VAlign.Middle : VAlign.Default;
		}
	}

	public static partial class Utilities
	{
		public static Pen CreatePen(Color color) { return new Pen(color); }
		public static Pen CreatePen(Color color, float width) { return new Pen(color, width); }
		public static SolidBrush CreateSolidBrush(Color color) { return new SolidBrush(color); }

		public static void AddMessageFilter(IMessageFilter filter) { Application.AddMessageFilter(filter); }
		public static void RemoveMessageFilter(IMessageFilter filter) { Application.RemoveMessageFilter(filter); }

		/// <summary>Whether the component comes from a base form that the designer shows it inherited from.</summary>
		public static InheritanceAttribute GetInheritanceAttribute(IComponent component)
		{
			if (component == null)
				return InheritanceAttribute.NotInherited;
			return (InheritanceAttribute)TypeDescriptor.GetAttributes(component)[typeof(InheritanceAttribute)] ?? InheritanceAttribute.NotInherited;
		}

		/// <summary>The text of a shortcut as menus show it, such as "Ctrl+N".</summary>
		public static string GetLocalizedShortcutString(Shortcut shortcut)
		{
			if (shortcut == Shortcut.None)
				return string.Empty;
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shortcut);
		}

		/// <summary>The shortcut a text such as "Ctrl+N" names, or Shortcut.None.</summary>
		public static Shortcut ParseShortcutString(string text)
		{
			if (text == null || text.Trim().Length == 0)
				return Shortcut.None;
			try
			{
				Keys keys = (Keys)TypeDescriptor.GetConverter(typeof(Keys)).ConvertFromString(text.Trim());
				return Enum.IsDefined(typeof(Shortcut), (int)keys) ? (Shortcut)(int)keys : Shortcut.None;
			}
			catch (Exception)
			{
				return Shortcut.None;
			}
		}
	}

	public static partial class DropDownManager
	{
		private static readonly Hashtable requestedRects = new Hashtable();
		private static readonly Hashtable exclusionRects = new Hashtable();
		private static int autoCloseUpSuspended;

		/// <summary>
		/// Shows a drop-down as the 12 argument overload, remembering the rectangle first asked for. A control that can't be
		/// selected (a menu) takes no focus, so a click in it leaves its owner's form active.
		/// </summary>
		public static void DropDown(Control owner, Control dropDownControl, EventHandler dropDownHandler, EventHandler closeUpHandler,
			Rectangle exclusionRect, Size size, Point location, bool alignRight, bool reserved1, bool takeFocus, bool reserved2,
			DropDownPosition position, bool reserved3)
		{
			DropDown(owner, dropDownControl, dropDownHandler, closeUpHandler, exclusionRect, size, location, alignRight, reserved1,
				takeFocus && dropDownControl != null && dropDownControl.CanSelect, reserved2, position);
			DropDownWindow window = Find(owner);
			if (window != null)
			{
				requestedRects[window] = window.Bounds;
				exclusionRects[window] = exclusionRect;
			}
		}

		public static Rectangle GetDropDownScreenRect(Control control)
		{
			DropDownWindow window = Find(control);
			return window == null ? Rectangle.Empty : window.Bounds;
		}

		public static Rectangle GetOriginalRequestedScreenRect(Control control)
		{
			DropDownWindow window = Find(control);
			return window == null || !requestedRects.ContainsKey(window) ? Rectangle.Empty : (Rectangle)requestedRects[window];
		}

		public static Rectangle GetExclusionScreenRect(Control control)
		{
			DropDownWindow window = Find(control);
			return window == null || !exclusionRects.ContainsKey(window) ? Rectangle.Empty : (Rectangle)exclusionRects[window];
		}

		public static void SetExclusionScreenRect(Control control, Rectangle exclusionRect)
		{
			DropDownWindow window = Find(control);
			if (window != null)
				exclusionRects[window] = exclusionRect;
		}

		/// <summary>Gives the open drop-down the bounds of <paramref name="rect"/>; with no location in it and an exclusion rectangle, places it below that.</summary>
		public static void ResetDropDownPositionAndSize(Control control, Rectangle rect, Rectangle exclusionRect)
		{
			DropDownWindow window = Find(control);
			if (window == null)
				return;
			Point location = rect.Location.IsEmpty ? window.Location : rect.Location;
			if (!exclusionRect.IsEmpty)
			{
				if (rect.Location.IsEmpty)
					location = new Point(exclusionRect.Left, exclusionRect.Bottom);
				exclusionRects[window] = exclusionRect;
			}
			window.Bounds = new Rectangle(location, rect.Size);
		}

		public static void HideDropDown(Control control)
		{
			DropDownWindow window = Find(control);
			if (window != null)
				window.Hide();
		}

		public static void UnHideDropDown(Control control)
		{
			DropDownWindow window = Find(control);
			if (window != null)
				window.Show();
		}

		public static void SuspendAutoCloseUp()
		{
			autoCloseUpSuspended++;
		}

		/// <summary>Ends a SuspendAutoCloseUp; returns the pointer position, or an empty point when none was pending.</summary>
		public static Point ResumeAutoCloseUp()
		{
			if (autoCloseUpSuspended == 0)
				return Point.Empty;
			autoCloseUpSuspended--;
			return Control.MousePosition;
		}
	}

	public partial class TextUIElement
	{
		private bool vertical;
		private bool rotated;
		private HAlign textHAlign = HAlign.Default;

		/// <summary>Whether the text runs vertically.</summary>
		public bool Vertical { get { return this.vertical; } set { this.vertical = value; } }

		/// <summary>Whether vertical text is rotated rather than stacked.</summary>
		public bool Rotated { get { return this.rotated; } set { this.rotated = value; } }

		/// <summary>A horizontal alignment that takes the place of the appearance's.</summary>
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; } }
	}

	public partial class ImageUIElement
	{
		private bool centerImage;

		/// <summary>Whether the image is drawn centred, at its size, in the rectangle.</summary>
		public bool CenterImage { get { return this.centerImage; } set { this.centerImage = value; } }
	}

	public partial class ImageAndTextUIElement
	{
		private bool translateAlignments;

		/// <summary>Whether the alignments are translated for a vertical layout.</summary>
		public bool TranslateAlignments { get { return this.translateAlignments; } set { this.translateAlignments = value; } }
	}

	public abstract partial class UltraControlBase
	{
		private AlphaBlendMode alphaBlendMode;

		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set { this.alphaBlendMode = value; }
		}

		/// <summary>Draws <paramref name="control"/> as it looks into <paramref name="rect"/> of the graphics, with the opacity given.</summary>
		protected void DrawControl(Control control, Graphics graphics, Rectangle rect, Rectangle clipRect, float opacity)
		{
			if (control == null || rect.Width <= 0 || rect.Height <= 0)
				return;
			using (Bitmap bitmap = new Bitmap(rect.Width, rect.Height))
			{
				control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, rect.Size));
				using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
				{
					System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();
					matrix.Matrix33 = opacity;
					attributes.SetColorMatrix(matrix);
					Region clip = graphics.Clip;
					if (!clipRect.IsEmpty)
						graphics.SetClip(clipRect);
					graphics.DrawImage(bitmap, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes);
					graphics.Clip = clip;
				}
			}
		}
	}

	public abstract partial class UltraComponentControlManagerBase
	{
		private AlphaBlendMode alphaBlendMode;

		/// <summary>How the controls of the manager blend their colours.</summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set { this.alphaBlendMode = value; }
		}
	}
}

namespace Infragistics.Win.UltraWinDock
{
	public static partial class DockingAreaManager
	{
		/// <summary>The priority level of a docking area control, 0 for other controls.</summary>
		public static int GetPriorityLevel(Control control)
		{
			IDockingArea area = control as IDockingArea;
			return area == null ? 0 : area.PriorityLevel;
		}

		/// <summary>Keeps the docking areas of the container docked outside its other docked controls, by priority.</summary>
		public static void RegisterDockingAreaParent(Control container)
		{
			if (container == null)
				return;
			container.ControlAdded -= OnControlAdded;
			container.ControlAdded += OnControlAdded;
			Order(container);
		}

		public static void UnregisterDockingAreaParent(Control container)
		{
			if (container != null)
				container.ControlAdded -= OnControlAdded;
		}

		private static void OnControlAdded(object sender, ControlEventArgs e)
		{
			Order((Control)sender);
		}

		// WinForms docks the controls from the back of the z-order forward, so the docking areas go to
		// the back, the highest priority furthest back.
		private static void Order(Control container)
		{
			ArrayList areas = new ArrayList();
			foreach (Control control in container.Controls)
			{
				if (control.Dock != DockStyle.None && control.Dock != DockStyle.Fill && GetPriorityLevel(control) != 0)
					areas.Add(control);
			}
			areas.Sort(new PriorityComparer());
			int index = container.Controls.Count - areas.Count;
			foreach (Control area in areas)
				container.Controls.SetChildIndex(area, index++);
		}

		private class PriorityComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return GetPriorityLevel((Control)x).CompareTo(GetPriorityLevel((Control)y));
			}
		}
	}
}
