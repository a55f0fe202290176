// Stand-in for the element tree of the suite's core library (Infragistics.Win): UIElement, the
// collection of child elements and the drawing parameters. A control's surface is a tree of elements;
// each element has a rectangle, positions its children when the tree is dirty, draws its background,
// borders, image and text and then its children, hit-tests points and receives mouse and key calls from
// the ControlUIElementBase at the root of its tree.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region UIElementsCollection

	/// <summary>The child elements of an element, in drawing order (later ones are on top).</summary>
	public partial class UIElementsCollection : ArrayList
	{
		public UIElementsCollection() { }

		public UIElementsCollection(int capacity) : base(capacity) { }

		public new UIElement this[int index]
		{
			get { return (UIElement)base[index]; }
			set { base[index] = value; }
		}
	}

	#endregion UIElementsCollection

	#region UIElement

	/// <summary>An element of a control's surface: a rectangle that draws itself and its children and takes mouse and key input.</summary>
	public abstract partial class UIElement : IDisposable
	{
		protected UIElementsCollection childElementsCollection = null;
		protected UIElement parentElement;
		private Rectangle rect;
		private bool childElementsDirty = true;
		private bool disposed;
		private bool isDrawing;
		private object primaryContext;

		protected UIElement(UIElement parent)
		{
			this.parentElement = parent;
		}

		protected UIElement(UIElement parent, object primaryContext) : this(parent)
		{
			this.primaryContext = primaryContext;
		}

		#region Tree

		/// <summary>The element that holds this one.</summary>
		public UIElement Parent
		{
			get { return this.parentElement; }
			set { this.parentElement = value; }
		}

		/// <summary>The child elements; an empty collection is created when there is none.</summary>
		public virtual UIElementsCollection ChildElements
		{
			get
			{
				if (this.childElementsCollection == null)
					this.childElementsCollection = new UIElementsCollection(this.ChildElementArrayCapacity);
				return this.childElementsCollection;
			}
		}

		protected virtual int ChildElementArrayCapacity { get { return 4; } }

		public bool HasChildElements
		{
			get { return this.childElementsCollection != null && this.childElementsCollection.Count > 0; }
		}

		/// <summary>The object this element stands for (a panel, a tab ...), if any.</summary>
		public virtual object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		/// <summary>The root element of the tree that this element is in.</summary>
		public virtual ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;
				while (element.parentElement != null)
					element = element.parentElement;
				return element as ControlUIElementBase;
			}
		}

		/// <summary>The control that hosts the tree.</summary>
		public virtual Control Control
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return controlElement != null ? controlElement.Control : null;
			}
		}

		/// <summary>The nearest element, this one included, of the given type.</summary>
		public UIElement GetAncestor(Type type)
		{
			for (UIElement element = this; element != null; element = element.parentElement)
			{
				if (type.IsInstanceOfType(element))
					return element;
			}
			return null;
		}

		/// <summary>The first element below this one (depth first) of the given type.</summary>
		public UIElement GetDescendant(Type type)
		{
			return this.GetDescendant(type, null);
		}

		/// <summary>The first element below this one of the given type whose context is <paramref name="context"/> (any context when null).</summary>
		public UIElement GetDescendant(Type type, object context)
		{
			if (this.childElementsCollection == null)
				return null;
			foreach (UIElement child in this.childElementsCollection)
			{
				if (child == null)
					continue;
				if (type.IsInstanceOfType(child) && (context == null || child.GetContext(context.GetType()) == context))
					return child;
				UIElement found = child.GetDescendant(type, context);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The context of the given type of this element or, when it has none, of its ancestors.</summary>
		public object GetContext(Type type)
		{
			return this.GetContext(type, true);
		}

		public virtual object GetContext(Type type, bool checkParentElementContexts)
		{
			for (UIElement element = this; element != null; element = checkParentElementContexts ? element.parentElement : null)
			{
				object context = element.PrimaryContext;
				if (context != null && (type == null || type.IsInstanceOfType(context)))
					return context;
				if (!checkParentElementContexts)
					break;
			}
			if (checkParentElementContexts && type != null)
			{
				Control control = this.Control;
				if (control != null && type.IsInstanceOfType(control))
					return control;
			}
			return null;
		}

		public object GetContext()
		{
			return this.PrimaryContext;
		}

		/// <summary>Takes an element of the given type out of <paramref name="oldElements"/> for reuse, or returns null.</summary>
		public static UIElement ExtractExistingElement(ArrayList oldElements, Type type, bool removeFromList)
		{
			if (oldElements == null)
				return null;
			for (int i = 0; i < oldElements.Count; i++)
			{
				UIElement element = oldElements[i] as UIElement;
				if (element != null && element.GetType() == type)
				{
					if (removeFromList)
						oldElements.RemoveAt(i);
					return element;
				}
			}
			return null;
		}

		#endregion Tree

		#region Rectangles

		/// <summary>The element's rectangle in the control's client coordinates.</summary>
		public virtual Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if (this.rect == value)
					return;
				Size oldSize = this.rect.Size;
				Point oldLocation = this.rect.Location;
				this.rect = value;
				if (oldSize != value.Size)
					this.childElementsDirty = true;
				else if (oldLocation != value.Location)
					this.OffsetChildren(value.X - oldLocation.X, value.Y - oldLocation.Y);
			}
		}

		private void OffsetChildren(int dx, int dy)
		{
			if (this.childElementsCollection == null)
				return;
			foreach (UIElement child in this.childElementsCollection)
			{
				if (child != null)
					child.Offset(dx, dy);
			}
		}

		/// <summary>Moves this element and its children.</summary>
		public virtual void Offset(int deltaX, int deltaY)
		{
			this.rect.Offset(deltaX, deltaY);
			this.OffsetChildren(deltaX, deltaY);
		}

		/// <summary>The rectangle less the borders.</summary>
		public virtual Rectangle RectInsideBorders
		{
			get
			{
				Rectangle r = this.rect;
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(this.BorderStyle, this.BorderSides, this);
				r.X += widths.Left;
				r.Y += widths.Top;
				r.Width -= widths.Left + widths.Right;
				r.Height -= widths.Top + widths.Bottom;
				if (r.Width < 0) r.Width = 0;
				if (r.Height < 0) r.Height = 0;
				return r;
			}
		}

		/// <summary>The part of the rectangle that is visible through the ancestors' clipping.</summary>
		public Rectangle ClipRect
		{
			get
			{
				Rectangle r = this.rect;
				for (UIElement element = this.parentElement; element != null; element = element.parentElement)
				{
					if (element.ClipChildren)
						r.Intersect(element.RectInsideBorders);
				}
				return r;
			}
		}

		public virtual bool Contains(Point point)
		{
			return this.rect.Contains(point);
		}

		#endregion Rectangles

		#region Layout

		/// <summary>Marks the children to be positioned again before the next draw or hit-test.</summary>
		public void DirtyChildElements()
		{
			this.DirtyChildElements(true);
		}

		public virtual void DirtyChildElements(bool invalidate)
		{
			this.childElementsDirty = true;
			// Children kept for reuse may now stand for other contexts, so they are laid out again too.
			if (this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection)
				{
					if (child != null)
						child.DirtyChildElements(false);
				}
			}
			if (invalidate)
				this.Invalidate();
		}

		public bool ChildElementsDirty { get { return this.childElementsDirty; } }

		/// <summary>Positions the children when they are dirty, and theirs in turn.</summary>
		public virtual void VerifyChildElements()
		{
			this.VerifyChildElements(true);
		}

		public void VerifyChildElements(bool recursive)
		{
			if (this.disposed)
				return;
			if (this.childElementsDirty)
			{
				this.childElementsDirty = false;
				this.PositionChildElements();
				if (this.childElementsCollection != null)
				{
					// Elements taken over from an earlier layout belong to this element now.
					foreach (UIElement child in this.childElementsCollection)
					{
						if (child != null)
							child.parentElement = this;
					}
				}
			}
			if (recursive && this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection.ToArray())
				{
					if (child != null)
						child.VerifyChildElements(true);
				}
			}
		}

		/// <summary>Creates and places the child elements inside <see cref="RectInsideBorders"/>.</summary>
		protected virtual void PositionChildElements()
		{
		}

		#endregion Layout

		#region Appearance and look

		/// <summary>Resolves the requested appearance properties; by default an element looks like its parent.</summary>
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.parentElement != null && requestedProps != 0)
				this.parentElement.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>Resolves the appearance of this element (public entry to <see cref="InitAppearance"/>).</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearance(ref appearance, ref requestedProps);
		}

		public virtual UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.None; } set { } }

		public virtual Border3DSide BorderSides { get { return Border3DSide.All; } set { } }

		private bool enabled = true;

		/// <summary>False when set so, or when the parent is disabled.</summary>
		public virtual bool Enabled
		{
			get { return this.enabled && (this.parentElement != null ? this.parentElement.Enabled : true); }
			set { this.enabled = value; }
		}

		public virtual Cursor Cursor
		{
			get { return null; }
		}

		protected virtual bool ClipChildren { get { return false; } }

		protected virtual bool ClipSelf { get { return false; } }

		protected virtual bool DrawsBackColor { get { return true; } }

		protected virtual bool DrawsImageBackground { get { return true; } }

		protected virtual bool DrawsFocusRect { get { return false; } }

		protected virtual Color DefaultBackColor { get { return Color.Empty; } }

		protected virtual Color DefaultForeColor { get { return Color.Empty; } }

		public virtual bool Adjustable { get { return false; } }

		/// <summary>Whether a drag that starts at <paramref name="point"/> resizes this element.</summary>
		public virtual bool PointInAdjustableArea(Point point)
		{
			return false;
		}

		public virtual bool IsAccessibleElement { get { return false; } }

		public virtual AccessibleObject AccessibilityInstance { get { return null; } }

		/// <summary>The accessible object next to this element's in <paramref name="navdir"/>; none by default.</summary>
		public virtual AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			return null;
		}

		#endregion Appearance and look

		#region Drawing

		public bool IsDrawing { get { return this.isDrawing; } }

		/// <summary>Draws this element and its children on <paramref name="graphics"/>.</summary>
		public void Draw(Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode)
		{
			this.Draw(graphics, invalidRectangle, doubleBuffer, alphaBlendMode, false);
		}

		public void Draw(Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, bool forceDrawAsFocused)
		{
			this.VerifyChildElements(true);
			if (!doubleBuffer || this.rect.Width <= 0 || this.rect.Height <= 0)
			{
				this.DrawElement(graphics, invalidRectangle, alphaBlendMode);
				return;
			}
			using (Bitmap bitmap = new Bitmap(this.rect.Width, this.rect.Height))
			using (Graphics bufferGraphics = Graphics.FromImage(bitmap))
			{
				bufferGraphics.TranslateTransform(-this.rect.X, -this.rect.Y);
				this.DrawElement(bufferGraphics, invalidRectangle, alphaBlendMode);
				graphics.DrawImageUnscaled(bitmap, this.rect.Location);
			}
		}

		internal void DrawElement(Graphics graphics, Rectangle invalidRect, AlphaBlendMode alphaBlendMode)
		{
			if (this.disposed || this.rect.Width <= 0 || this.rect.Height <= 0 || !this.rect.IntersectsWith(invalidRect) || !this.IsElementDrawn)
				return;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.InitAppearance(ref appearance, ref flags);
			if (appearance.BackColor.IsEmpty)
				appearance.BackColor = this.DefaultBackColor;
			if (appearance.ForeColor.IsEmpty)
				appearance.ForeColor = this.DefaultForeColor.IsEmpty ? SystemColors.ControlText : this.DefaultForeColor;

			UIElementDrawParams drawParams = new UIElementDrawParams(this, graphics, appearance, invalidRect, alphaBlendMode);
			GraphicsState state = graphics.Save();
			this.isDrawing = true;
			try
			{
				if (this.ClipSelf)
					graphics.IntersectClip(this.rect);

				if (!this.DrawTheme(ref drawParams))
				{
					if (this.DrawsBackColor)
						this.DrawBackColor(ref drawParams);
					if (this.DrawsImageBackground)
						this.DrawImageBackground(ref drawParams);
					this.DrawBorders(ref drawParams);
				}
				this.DrawImage(ref drawParams);
				this.DrawForeground(ref drawParams);

				this.DrawChildElements(ref drawParams);

				if (this.DrawsFocusRect)
					this.DrawFocus(ref drawParams);
				this.OnAfterDraw(ref drawParams);
			}
			finally
			{
				this.isDrawing = false;
				graphics.Restore(state);
				drawParams.Dispose();
			}
		}

		/// <summary>Draws the child elements, clipped to the inside of the borders when ClipChildren.</summary>
		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			if (this.childElementsCollection == null || this.childElementsCollection.Count == 0)
				return;
			Graphics graphics = drawParams.Graphics;
			GraphicsState childState = graphics.Save();
			if (this.ClipChildren)
				graphics.IntersectClip(this.RectInsideBorders);
			foreach (UIElement child in this.childElementsCollection.ToArray())
			{
				if (child != null)
					child.DrawElement(graphics, drawParams.InvalidRect, drawParams.AlphaBlendMode);
			}
			graphics.Restore(childState);
		}

		/// <summary>Draws a themed look; returns false when the normal drawing is to be done.</summary>
		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}

		/// <summary>Fills the rectangle with the back colour, or a gradient towards BackColor2.</summary>
		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBackColor(this.rect);
		}

		/// <summary>Draws the appearance's background image.</summary>
		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			Image image = drawParams.AppearanceData.ImageBackground;
			if (image == null)
				return;
			Rectangle r = this.RectInsideBorders;
			if (drawParams.AppearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Centered)
			{
				drawParams.Graphics.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			}
			else if (drawParams.AppearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Tiled)
			{
				using (TextureBrush brush = new TextureBrush(image))
				{
					brush.TranslateTransform(r.X, r.Y);
					drawParams.Graphics.FillRectangle(brush, r);
				}
			}
			else
				drawParams.Graphics.DrawImage(image, r);
		}

		/// <summary>Draws the borders of <see cref="BorderStyle"/> on <see cref="BorderSides"/>.</summary>
		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawBorders(this.BorderStyle, this.BorderSides, this.rect);
		}

		protected virtual void DrawImage(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawFocus(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.RectInsideBorders;
			r.Inflate(-1, -1);
			drawParams.DrawFocusRectangle(r);
		}

		protected virtual void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>Repaints this element's rectangle.</summary>
		public void Invalidate()
		{
			this.Invalidate(false);
		}

		public virtual void Invalidate(bool update)
		{
			Control control = this.Control;
			if (control == null || control.IsDisposed)
				return;
			control.Invalidate(this.rect);
			if (update)
				control.Update();
		}

		public void Refresh()
		{
			this.Invalidate(true);
		}

		#endregion Drawing

		#region Hit-testing

		/// <summary>The deepest element at <paramref name="point"/>, this one included; null when the point is outside.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			return this.ElementFromPoint(point, false);
		}

		public virtual UIElement ElementFromPoint(Point point, bool ignoreClipping)
		{
			if (this.disposed || !this.Contains(point))
				return null;
			this.VerifyChildElements(false);
			if (this.childElementsCollection != null)
			{
				bool inside = ignoreClipping || !this.ClipChildren || this.RectInsideBorders.Contains(point);
				// Later children are drawn on top, so they are hit first.
				for (int i = this.childElementsCollection.Count - 1; inside && i >= 0; i--)
				{
					UIElement child = this.childElementsCollection[i];
					if (child == null)
						continue;
					UIElement hit = child.ElementFromPoint(point, ignoreClipping);
					if (hit != null)
						return hit;
				}
			}
			return this;
		}

		public bool IsMouseOver
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				if (controlElement == null)
					return false;
				for (UIElement element = controlElement.LastElementEntered; element != null; element = element.parentElement)
				{
					if (element == this)
						return true;
				}
				return false;
			}
		}

		#endregion Hit-testing

		#region Mouse and keys

		/// <summary>A button went down over this element; return true when handled. Set <paramref name="captureMouseForElement"/> to get the following moves and the button up.
		/// Calling this passes the press on to the parents; a suite part's override that returns false without it keeps the press.</summary>
		protected virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			mouseDownPassedOn = true;
			return false;
		}

		internal static bool mouseDownPassedOn;

		/// <summary>A button came up; return true when handled.</summary>
		protected virtual bool OnMouseUp(MouseEventArgs e)
		{
			return false;
		}

		protected virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseEnter()
		{
		}

		protected virtual void OnMouseLeave()
		{
		}

		protected virtual void OnMouseHover()
		{
		}

		protected virtual bool WantsMouseHoverNotification { get { return false; } }

		protected virtual void OnClick()
		{
		}

		protected virtual void OnDoubleClick(bool adjustableArea)
		{
		}

		/// <summary>A key went down while the pointer was over this element; return true when handled.</summary>
		protected virtual bool OnKeyDown(KeyEventArgs e)
		{
			return false;
		}

		protected virtual bool OnKeyUp(KeyEventArgs e)
		{
			return false;
		}

		/// <summary>The mouse capture was taken away before the button came up.</summary>
		protected virtual void OnCaptureAborted()
		{
		}

		protected virtual void OnControlFocus(ref ControlUIElementBase controlElement)
		{
		}

		// The control element routes its input through these.
		internal bool InternalMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement capture) { return this.OnMouseDown(e, adjustableArea, ref capture); }
		internal bool InternalMouseUp(MouseEventArgs e) { return this.OnMouseUp(e); }
		internal void InternalMouseMove(MouseEventArgs e) { this.OnMouseMove(e); }
		internal void InternalMouseEnter() { this.OnMouseEnter(); }
		internal void InternalMouseLeave() { this.OnMouseLeave(); }
		internal void InternalMouseHover() { this.OnMouseHover(); }
		internal bool InternalWantsHover { get { return this.WantsMouseHoverNotification; } }
		internal void InternalClick() { this.OnClick(); }
		internal void InternalDoubleClick(bool adjustableArea) { this.OnDoubleClick(adjustableArea); }
		internal bool InternalKeyDown(KeyEventArgs e) { return this.OnKeyDown(e); }
		internal bool InternalKeyUp(KeyEventArgs e) { return this.OnKeyUp(e); }
		internal void InternalCaptureAborted() { this.OnCaptureAborted(); }
		internal void InternalControlFocus(ref ControlUIElementBase controlElement) { this.OnControlFocus(ref controlElement); }
		internal void InternalInitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { this.InitAppearance(ref appearance, ref requestedProps); }

		#endregion Mouse and keys

		#region Dispose

		public bool Disposed { get { return this.disposed; } }

		public void Dispose()
		{
			if (this.disposed)
				return;
			this.disposed = true;
			this.OnDispose();
			if (this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection)
				{
					if (child != null && child.parentElement == this)
						child.Dispose();
				}
				this.childElementsCollection = null;
			}
		}

		protected virtual void OnDispose()
		{
		}

		#endregion Dispose
	}

	#endregion UIElement

	#region UIElementBorderWidths / UIElementMargins

	public partial struct UIElementBorderWidths
	{
		public int Left, Top, Right, Bottom;

		public UIElementBorderWidths(int left, int top, int right, int bottom)
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}
	}

	/// <summary>Space kept free inside a rectangle; subtracting it from a rectangle shrinks the rectangle.</summary>
	[Serializable]
	public partial struct UIElementMargins
	{
		private int left, top, right, bottom;

		public UIElementMargins(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public UIElementMargins(int all) : this(all, all, all, all) { }

		public int Left { get { return this.left; } set { this.left = value; } }
		public int Top { get { return this.top; } set { this.top = value; } }
		public int Right { get { return this.right; } set { this.right = value; } }
		public int Bottom { get { return this.bottom; } set { this.bottom = value; } }

		public static Rectangle operator -(Rectangle rect, UIElementMargins margins)
		{
			rect.X += margins.left;
			rect.Y += margins.top;
			rect.Width = Math.Max(0, rect.Width - margins.left - margins.right);
			rect.Height = Math.Max(0, rect.Height - margins.top - margins.bottom);
			return rect;
		}

		public static Rectangle operator +(Rectangle rect, UIElementMargins margins)
		{
			rect.X -= margins.left;
			rect.Y -= margins.top;
			rect.Width += margins.left + margins.right;
			rect.Height += margins.top + margins.bottom;
			return rect;
		}

		public static bool operator ==(UIElementMargins a, UIElementMargins b)
		{
			return a.left == b.left && a.top == b.top && a.right == b.right && a.bottom == b.bottom;
		}

		public static bool operator !=(UIElementMargins a, UIElementMargins b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is UIElementMargins && (UIElementMargins)obj == this;
		}

		public override int GetHashCode()
		{
			return this.left ^ (this.top << 8) ^ (this.right << 16) ^ (this.bottom << 24);
		}
	}

	#endregion UIElementBorderWidths / UIElementMargins
}
