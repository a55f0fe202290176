// Stand-in for the drawing pieces of the suite's core library (Infragistics.Win) that the explorer bar
// part calls: the Office 2003 navigation pane colours, the explorer theme entry points (no theme
// is drawn here, so they answer false and the elements draw themselves), the back colour, background
// image and image helpers of DrawUtility, the image and text element settings, the context menu style
// and the panel's transparent background.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static partial class Office2003Colors
	{
		public static Color HighlightMouseDownGradientLight { get { return Hot(0.45); } }
		public static Color HighlightMouseDownGradientDark { get { return Hot(0.6); } }

		public static Color OutlookNavPaneBorder { get { return Dark(1.0); } }
		public static Color OutlookNavPaneItemAreaBackcolor { get { return SystemColors.Window; } }
		public static Color OutlookNavPaneItemWithNoImageForeColor { get { return SystemColors.ControlText; } }
		public static Color OutlookNavPaneLabelItemGradientLight { get { return Light(0.5); } }
		public static Color OutlookNavPaneLabelItemGradientDark { get { return Dark(0.3); } }
		public static Color OutlookNavPaneOverflowButtonBackcolor { get { return Light(0.3); } }

		public static Color OutlookNavPaneGroupHeaderGradientLight { get { return Light(0.6); } }
		public static Color OutlookNavPaneGroupHeaderGradientDark { get { return Dark(0.4); } }
		public static Color OutlookNavPaneGroupHeaderForecolor { get { return SystemColors.ControlText; } }
		public static Color OutlookNavPaneCurrentGroupHeaderGradientLight { get { return Dark(0.5); } }
		public static Color OutlookNavPaneCurrentGroupHeaderGradientDark { get { return Dark(0.9); } }
		public static Color OutlookNavPaneCurrentGroupHeaderForecolor { get { return SystemColors.Window; } }
		public static Color OutlookNavPaneHotGroupHeaderGradientLight { get { return Hot(0.15); } }
		public static Color OutlookNavPaneHotGroupHeaderGradientDark { get { return Hot(0.3); } }
		public static Color OutlookNavPaneHotGroupHeaderForecolor { get { return SystemColors.ControlText; } }
		public static Color OutlookNavPanePressedGroupHeaderGradientLight { get { return Hot(0.45); } }
		public static Color OutlookNavPanePressedGroupHeaderGradientDark { get { return Hot(0.6); } }
		public static Color OutlookNavPanePressedGroupHeaderForecolor { get { return SystemColors.ControlText; } }
		public static Color OutlookNavPaneSelectedGroupHeaderGradientLight { get { return Hot(0.3); } }
		public static Color OutlookNavPaneSelectedGroupHeaderGradientDark { get { return Hot(0.45); } }
		public static Color OutlookNavPaneSelectedGroupHeaderForecolor { get { return SystemColors.ControlText; } }

		public static Color OutlookNavPaneHotOverflowButtonGradientLight { get { return Hot(0.15); } }
		public static Color OutlookNavPaneHotOverflowButtonGradientDark { get { return Hot(0.3); } }
		public static Color OutlookNavPanePressedOverflowButtonGradientLight { get { return Hot(0.45); } }
		public static Color OutlookNavPanePressedOverflowButtonGradientDark { get { return Hot(0.6); } }
		public static Color OutlookNavPaneSelectedOverflowButtonGradientLight { get { return Hot(0.3); } }
		public static Color OutlookNavPaneSelectedOverflowButtonGradientDark { get { return Hot(0.45); } }

		public static Color OutlookNavPaneSplitterGradientLight { get { return Dark(0.5); } }
		public static Color OutlookNavPaneSplitterGradientDark { get { return Dark(0.9); } }
		public static Color OutlookNavPaneSplitterDarkSquare { get { return Dark(1.0); } }
		public static Color OutlookNavPaneSplitterMiddleSquare { get { return Dark(0.5); } }
		public static Color OutlookNavPaneSplitterLightSquare { get { return SystemColors.Window; } }
	}

	/// <summary>The parts and states of the explorer bar's themed drawing.</summary>
	public static partial class ThemedExplorer
	{
		public enum ExplorerButtonType { Open, Close }

		public enum ExplorerButtonState { Normal, Hot }

		public enum BackgroundType { Group, Header }
	}

	public static partial class XPThemes
	{
		/// <summary>The explorer bar theme; no theme is drawn here, so each draw answers false and each colour is the system one.</summary>
		public static partial class Explorer
		{
			public static bool DrawButton(ThemedExplorer.ExplorerButtonType type, ThemedExplorer.ExplorerButtonState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}

			public static bool DrawBackground(ThemedExplorer.BackgroundType type, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}

			public static Color ActiveGroupHeaderColor { get { return SystemColors.ControlText; } }
			public static Color ActiveSpecialGroupHeaderColor { get { return SystemColors.ControlText; } }
			public static Color BackgroundGradient { get { return SystemColors.Window; } }
			public static Color BackgroundGradient2 { get { return SystemColors.Window; } }
			public static Color GroupBorderColor { get { return SystemColors.Control; } }
			public static Color GroupFillColor { get { return SystemColors.Window; } }
			public static Color GroupHeaderColor { get { return SystemColors.ControlText; } }
			public static Color SpecialGroupHeaderColor { get { return SystemColors.ControlText; } }
		}
	}

	public static partial class Utilities
	{
		/// <summary>Whether the form of <paramref name="control"/> is the active form (or the active child of an active MDI parent).</summary>
		public static bool IsControlOnActiveForm(Control control)
		{
			Form form = control == null ? null : control.FindForm();
			if (form == null)
				return false;
			Form active = Form.ActiveForm;
			return active != null && (active == form || active.ActiveMdiChild == form);
		}
	}

	public partial struct UIElementDrawParams
	{
		/// <summary>The alpha phase being drawn; everything is drawn here in one phase, the one that draws the blended parts too.</summary>
		public int DrawPhaseAlphaLevel { get { return 1; } }
	}

	public static partial class DrawUtility
	{
		/// <summary>The border widths of a button of <paramref name="style"/> in <paramref name="state"/>, on all sides.</summary>
		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle style, UIElementButtonState state)
		{
			return CalculateBorderWidths(ButtonBorderStyle(style, state), Border3DSide.All, null);
		}

		/// <summary>The border widths of <paramref name="style"/> on all sides.</summary>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
		{
			return CalculateBorderWidths(style, Border3DSide.All, null);
		}

		/// <summary>Fills <paramref name="rect"/>, clipped to <paramref name="invalidRect"/>, with the back colour or gradient of <paramref name="appearance"/>.</summary>
		public static void DrawBackColor(Control control, Graphics graphics, ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect,
			bool enabled, AlphaBlendMode alphaBlendMode)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			AppearanceData data = appearance;
			if (!enabled)
			{
				data.BackColor = data.GetBackColor(false);
				if (!data.BackColorDisabled2.IsEmpty)
					data.BackColor2 = data.BackColorDisabled2;
			}
			Region oldClip = graphics.Clip;
			if (!invalidRect.IsEmpty)
				graphics.IntersectClip(invalidRect);
			try
			{
				new UIElementDrawParams(null, graphics, data, invalidRect, alphaBlendMode).DrawBackColor(rect);
			}
			finally
			{
				graphics.Clip = oldClip;
			}
		}

		/// <summary>Draws the background image of <paramref name="appearance"/> over the rectangle of <paramref name="element"/>, clipped to <paramref name="invalidRect"/>.</summary>
		public static void DrawImageBackground(Graphics graphics, ref AppearanceData appearance, AlphaBlendMode alphaBlendMode, Rectangle invalidRect, UIElement element)
		{
			if (appearance.ImageBackground == null || element == null)
				return;
			Rectangle r = invalidRect.IsEmpty ? element.Rect : Rectangle.Intersect(element.Rect, invalidRect);
			if (r.Width <= 0 || r.Height <= 0)
				return;
			Region oldClip = graphics.Clip;
			graphics.IntersectClip(r);
			try
			{
				graphics.DrawImage(appearance.ImageBackground, element.Rect);
			}
			finally
			{
				graphics.Clip = oldClip;
			}
		}

		/// <summary>Draws the <paramref name="sourceRect"/> part of <paramref name="image"/> into <paramref name="destRect"/>, clipped to <paramref name="clipRect"/>, at <paramref name="alphaLevel"/> (0-255).</summary>
		public static void DrawImage(Graphics graphics, Image image, int alphaLevel, Rectangle destRect, Rectangle sourceRect, Rectangle clipRect,
			ImageAttributes attributes, bool disabled)
		{
			if (image == null || destRect.Width <= 0 || destRect.Height <= 0 || alphaLevel <= 0)
				return;
			if (sourceRect.IsEmpty)
				sourceRect = new Rectangle(Point.Empty, image.Size);
			Region oldClip = graphics.Clip;
			if (!clipRect.IsEmpty)
				graphics.IntersectClip(clipRect);
			ImageAttributes attrs = attributes;
			try
			{
				if (alphaLevel < 255 || disabled)
				{
					attrs = new ImageAttributes();
					ColorMatrix matrix = new ColorMatrix();
					if (disabled)
					{
						matrix = new ColorMatrix(new float[][] {
							new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
							new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
							new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
							new float[] { 0, 0, 0, 1, 0 },
							new float[] { 0, 0, 0, 0, 1 } });
					}
					matrix.Matrix33 = Math.Min(alphaLevel, 255) / 255f;
					attrs.SetColorMatrix(matrix);
				}
				graphics.DrawImage(image, destRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, attrs);
			}
			finally
			{
				if (attrs != null && attrs != attributes)
					attrs.Dispose();
				graphics.Clip = oldClip;
			}
		}
	}

	public abstract partial class UIElement
	{
		/// <summary>No border thickness settings are kept in appearances here, so none are taken out of a request.</summary>
		public const long BorderThicknessProperties = 0;

		/// <summary>Draws this element as if it were <paramref name="elementSize"/> big, then lays it out at its own size again.</summary>
		public void Draw(Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, Size elementSize)
		{
			Rectangle oldRect = this.rect;
			this.rect = new Rectangle(oldRect.Location, elementSize);
			this.DirtyChildElements(false);
			try
			{
				this.Draw(graphics, invalidRectangle, doubleBuffer, alphaBlendMode);
			}
			finally
			{
				this.rect = oldRect;
				this.DirtyChildElements(false);
			}
		}

		/// <summary>Takes an element of the given type whose context is <paramref name="context"/> out of <paramref name="oldElements"/> for reuse, or returns null.</summary>
		public static UIElement ExtractExistingElement(ArrayList oldElements, Type type, bool removeFromList, object context)
		{
			if (oldElements == null)
				return null;
			for (int i = 0; i < oldElements.Count; i++)
			{
				UIElement element = oldElements[i] as UIElement;
				if (element != null && element.GetType() == type && (context == null || element.GetContext(context.GetType(), false) == context))
				{
					if (removeFromList)
						oldElements.RemoveAt(i);
					return element;
				}
			}
			return null;
		}
	}

	public partial class UIElementAccessibleObject
	{
		public UIElementAccessibleObject(UIElement element, AccessibleRole role, string name) : this(element, name, null)
		{
			this.role = role;
		}
	}

	public partial class ImageUIElement
	{
		private bool shadowed;
		private bool reserveShadowSpace;

		/// <summary>Whether the image is drawn with a shadow; no shadow is drawn here.</summary>
		public bool Shadowed { get { return this.shadowed; } set { this.shadowed = value; } }

		/// <summary>Whether room is kept beside the image for a shadow.</summary>
		public bool ReserveShadowSpace { get { return this.reserveShadowSpace; } set { this.reserveShadowSpace = value; } }

		/// <summary>The image at its own size, placed at the element's location; empty without an image.</summary>
		public Rectangle ImageRect
		{
			get { return this.Image == null ? Rectangle.Empty : new Rectangle(this.Rect.Location, this.Image.Size); }
		}
	}

	/// <summary>An editor that can show buttons beside its value; no editor here has any.</summary>
	public abstract partial class EmbeddableEditorButtonBase : EmbeddableEditorBase
	{
		protected EmbeddableEditorButtonBase() { }

		protected EmbeddableEditorButtonBase(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner) { }

		public virtual bool HasButtonsLeft { get { return false; } }

		public virtual bool HasButtonsRight { get { return false; } }
	}

	public abstract partial class EmbeddableEditorBase
	{
		private bool disposed;

		/// <summary>Whether <see cref="Dispose"/> was called.</summary>
		public bool Disposed { get { return this.disposed; } }

		/// <summary>The text being edited; an editor without a text box shows its value as text.</summary>
		public virtual string CurrentEditText
		{
			get { object v = this.Value; return v == null ? string.Empty : v.ToString(); }
		}
	}

	[Serializable]
	public partial class Margins : System.Runtime.Serialization.ISerializable
	{
		private bool forceSerialization;

		/// <summary>Reads the four margins that <see cref="GetObjectData"/> wrote.</summary>
		protected Margins(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.left = info.GetInt32("Left");
			this.right = info.GetInt32("Right");
			this.top = info.GetInt32("Top");
			this.bottom = info.GetInt32("Bottom");
		}

		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Left", this.left);
			info.AddValue("Right", this.right);
			info.AddValue("Top", this.top);
			info.AddValue("Bottom", this.bottom);
		}

		/// <summary>Whether the margins are written out even when all are zero (as for a control inherited from a base form).</summary>
		public bool ForceSerialization { get { return this.forceSerialization; } set { this.forceSerialization = value; } }
	}

	public abstract partial class UltraControlBase
	{
		private bool flatMode;

		/// <summary>Whether the control draws flat, without 3D shadows.</summary>
		public bool FlatMode { get { return this.flatMode; } set { if (this.flatMode != value) { this.flatMode = value; this.Invalidate(); } } }
	}

	public partial class IGPanel
	{
		/// <summary>Whether the panel subclasses its child windows to paint behind them; it doesn't here.</summary>
		protected bool CanSubclass { get { return false; } }

		/// <summary>Paints the parent's background and foreground behind the panel, within <paramref name="clipRect"/>.</summary>
		protected void PaintTransparentBackground(Graphics graphics, Rectangle clipRect)
		{
			Control parent = this.Parent;
			if (parent == null)
				return;
			System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
			try
			{
				graphics.TranslateTransform(-this.Left, -this.Top);
				Rectangle parentClip = clipRect;
				parentClip.Offset(this.Left, this.Top);
				using (PaintEventArgs e = new PaintEventArgs(graphics, parentClip))
				{
					this.InvokePaintBackground(parent, e);
					this.InvokePaint(parent, e);
				}
			}
			finally
			{
				graphics.Restore(state);
			}
		}
	}
}

namespace Infragistics.Win.IGControls
{
	/// <summary>The look of the suite's menus.</summary>
	public enum MenuStyle
	{
		Default = 0,
		Office2000,
		OfficeXP,
		Office2003,
	}

	public partial class IGContextMenu
	{
		private MenuStyle style = MenuStyle.Default;

		/// <summary>The look the menu is drawn in.</summary>
		public MenuStyle Style { get { return this.style; } set { this.style = value; } }
	}
}

namespace Infragistics.Win.UltraWinScrollBar
{
	public partial class ScrollBarLook
	{
		private Infragistics.Win.Appearance appearance;

		/// <summary>The appearance of the scroll bar.</summary>
		public Infragistics.Win.Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}
	}
}

namespace Infragistics.Shared
{
	public static partial class XPItemColor
	{
		/// <summary>The colour of hue <paramref name="hue"/> (degrees), lightness and saturation (0-1, clamped).</summary>
		public static Color ColorFromHLS(float hue, float lightness, float saturation)
		{
			float l = Math.Max(0f, Math.Min(1f, lightness));
			float s = Math.Max(0f, Math.Min(1f, saturation));
			float h = ((hue % 360f) + 360f) % 360f / 360f;
			if (s == 0f)
			{
				int grey = (int)Math.Round(l * 255f);
				return Color.FromArgb(grey, grey, grey);
			}
			float q = l < 0.5f ? l * (1f + s) : l + s - l * s;
			float p = 2f * l - q;
			return Color.FromArgb(HueToComponent(p, q, h + 1f / 3f), HueToComponent(p, q, h), HueToComponent(p, q, h - 1f / 3f));
		}

		private static int HueToComponent(float p, float q, float t)
		{
			if (t < 0f) t += 1f;
			if (t > 1f) t -= 1f;
			float c;
			if (t < 1f / 6f) c = p + (q - p) * 6f * t;
			else if (t < 0.5f) c = q;
			else if (t < 2f / 3f) c = p + (q - p) * (2f / 3f - t) * 6f;
			else c = p;
			return (int)Math.Round(Math.Max(0f, Math.Min(1f, c)) * 255f);
		}
	}
}
