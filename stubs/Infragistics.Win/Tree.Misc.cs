// Stand-in for members of the suite's core library (Infragistics.Win) that the tree part calls:
// the scroll bar's last drag value and auto-disable flag, resetting a scroll bar element, the tool tip's
// delays, margin and the Show forms that place it at a point or over a rectangle, the theme entry point
// of the tree view, the graphics caching brackets of DrawUtility, the control helpers of Utilities, the
// ink provider of a control element and the editor members the tree reads.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinScrollBar
{
	public partial class ScrollBarInfo
	{
		private bool autoDisable;

		/// <summary>Whether the bar shows disabled when its range fits in one page.</summary>
		public bool AutoDisable
		{
			get { return this.autoDisable; }
			set { this.autoDisable = value; }
		}

		/// <summary>The highest value the thumb reaches: the maximum less one page (never below the minimum).</summary>
		public int MaximumDragValue
		{
			get { return Math.Max(this.Minimum, this.Maximum - Math.Max(1, this.LargeChange) + 1); }
		}
	}

	public partial class ScrollBarUIElement
	{
		/// <summary>Points the element at another scroll bar, or at none.</summary>
		public void Reset(ScrollBarInfo scrollBarInfo)
		{
			this.Initialize(scrollBarInfo);
		}
	}
}

namespace Infragistics.Win
{
	public partial class ToolTip
	{
		private int rightMargin;
		private bool topMost = true;

		/// <summary>How long, in milliseconds, a tip stays up when it hides by itself.</summary>
		public int AutoPopDelay
		{
			get { return this.tip.AutoPopDelay; }
			set { this.tip.AutoPopDelay = value; }
		}

		/// <summary>The space kept between a tip and the right edge of the screen.</summary>
		public int RightMargin
		{
			get { return this.rightMargin; }
			set { this.rightMargin = value; }
		}

		public bool TopMost
		{
			get { return this.topMost; }
			set { this.topMost = value; }
		}

		/// <summary>Shows the text with its top left at <paramref name="screenPoint"/>.</summary>
		public void Show(Point screenPoint)
		{
			if (this.owner == null || this.owner.IsDisposed || string.IsNullOrEmpty(this.toolTipText))
				return;
			this.tip.Show(this.toolTipText, this.owner, this.owner.PointToClient(screenPoint), this.tip.AutoPopDelay);
			this.HideOnPress();
		}

		/// <summary>Shows the text over <paramref name="screenRect"/>, wrapped at <paramref name="maxWidth"/> pixels.</summary>
		public void Show(Rectangle screenRect, int maxWidth, bool autoHide, bool hideOnMouseMove, bool hideOnMouseDown,
			Rectangle excludeRect, bool useOwnerFont, bool focusOwner)
		{
			this.Show(screenRect.Location);
		}

		/// <summary>Shows the value of <paramref name="ownerContext"/> as <paramref name="editor"/> displays it, over <paramref name="screenRect"/>.</summary>
		public void Show(Rectangle screenRect, bool autoHide, bool hideOnMouseMove, bool hideOnMouseDown, Rectangle excludeRect,
			bool useOwnerFont, bool focusOwner, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool isTopMost, int maxWidth)
		{
			if (editor != null && owner != null)
				this.toolTipText = editor.DataValueToText(owner.GetValue(ownerContext), owner, ownerContext);
			this.Show(screenRect.Location);
		}
	}

	public static partial class XPThemes
	{
		public static partial class TreeView
		{
			/// <summary>Draws the themed background of a tree view; false, as no theme is drawn here.</summary>
			public static bool DrawBackground(bool enabled, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}
		}
	}

	public static partial class DrawUtility
	{
		private static int graphicsCachingLevel;

		/// <summary>Opens a stretch of measuring; brackets nest.</summary>
		public static void BeginGraphicsCaching()
		{
			graphicsCachingLevel++;
		}

		/// <summary>Closes a stretch opened by <see cref="BeginGraphicsCaching"/>.</summary>
		public static void EndGraphicsCaching()
		{
			if (graphicsCachingLevel > 0)
				graphicsCachingLevel--;
		}
	}

	public static partial class Utilities
	{
		/// <summary>The control named <paramref name="name"/> inside <paramref name="container"/>, at any depth; null when none.</summary>
		public static Control FindContainedControlByName(Control container, string name)
		{
			if (container == null || string.IsNullOrEmpty(name))
				return null;
			Control[] found = container.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>Whether <paramref name="control"/> is on the active form, or on a form that it owns or is owned by.</summary>
		public static bool IsActiveFormRelated(Control control)
		{
			Form active = Form.ActiveForm;
			Form form = control != null ? control.FindForm() : null;
			if (active == null || form == null)
				return false;
			for (Form f = form; f != null; f = f.Owner)
			{
				if (f == active)
					return true;
			}
			for (Form f = active; f != null; f = f.Owner)
			{
				if (f == form)
					return true;
			}
			return false;
		}
	}

	public abstract partial class ControlUIElementBase
	{
		/// <summary>The pen input provider registered for the control, if any.</summary>
		public IInkProvider GetInkProvider()
		{
			return InkProviderManager.GetInkProvider(this.Control);
		}
	}

	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>Whether the editor's own edit control has the focus.</summary>
		public virtual bool Focused
		{
			get
			{
				Control control = this.ElementBeingEdited != null ? this.ElementBeingEdited.OwnerControl : null;
				if (control == null)
					return false;
				foreach (Control child in control.Controls)
				{
					if (child is EmbeddableTextBox && child.Visible && child.Focused)
						return true;
				}
				return false;
			}
		}

		/// <summary>The text that the editor displays for <paramref name="value"/>.</summary>
		public virtual string DataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			bool valid;
			object text = this.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToDisplay, out valid, owner, ownerContext);
			return text == null || text is DBNull ? string.Empty : text.ToString();
		}
	}

	public abstract partial class SelectionStrategyBase
	{
		/// <summary>Whether the strategy keeps at most one item selected.</summary>
		public virtual bool IsSingleSelect { get { return !this.AllowsMultiple; } }
	}

	public partial struct UIElementDrawParams
	{
		/// <summary>Draws the borders of <paramref name="rect"/>; the invalid rectangle only limits what needs drawing.</summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Color borderColor, Rectangle rect, Rectangle invalidRect)
		{
			this.DrawBorders(borderStyle, sides, borderColor, rect);
		}
	}
}
