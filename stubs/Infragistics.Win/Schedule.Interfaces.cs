// Stand-in for interfaces and small elements of the suite's core library (Infragistics.Win) that the
// schedule part calls: the text provider of dependent text elements, the silent text box owner,
// the value list owner, active borders, draw and creation filters, and the margins of a print page.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Supplies the text and its settings to a DependentTextUIElement.</summary>
	public interface IUIElementTextProvider
	{
		string GetText(DependentTextUIElement element);
		bool IsMultiLine(DependentTextUIElement element);
		bool WrapText(DependentTextUIElement element);
		void GetTextPadding(DependentTextUIElement element, ref Size padding);
		void AdjustTextDisplayRect(DependentTextUIElement element, ref Rectangle displayRect);
		bool IsVertical(DependentTextUIElement element);
		HotkeyPrefix HotkeyPrefix(DependentTextUIElement element);
	}

	/// <summary>A text element whose text comes from a provider each time it is drawn.</summary>
	public partial class DependentTextUIElement : TextUIElementBase
	{
		private IUIElementTextProvider provider;

		public DependentTextUIElement(UIElement parent, IUIElementTextProvider provider) : base(parent)
		{
			this.provider = provider;
		}

		public IUIElementTextProvider Provider { get { return this.provider; } set { this.provider = value; } }

		public override string Text
		{
			get { return this.provider != null ? this.provider.GetText(this) : string.Empty; }
			set { }
		}

		public override bool WrapText { get { return this.provider != null && this.provider.WrapText(this); } }

		public override bool MultiLine { get { return this.provider == null || this.provider.IsMultiLine(this); } }

		public override HotkeyPrefix HotkeyPrefix { get { return this.provider != null ? this.provider.HotkeyPrefix(this) : HotkeyPrefix.None; } }

		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = base.RectInsideBorders;
				if (this.provider != null)
				{
					Size padding = Size.Empty;
					this.provider.GetTextPadding(this, ref padding);
					rect.Inflate(-padding.Width, -padding.Height);
					this.provider.AdjustTextDisplayRect(this, ref rect);
				}
				return rect;
			}
		}
	}

	/// <summary>Receives the keys of a text box that edits on behalf of a control.</summary>
	public interface ISilentTextBoxOwner
	{
		bool ShouldProcessDialogKey(Keys keyData);
		void OnKeyDown(KeyEventArgs e);
		void OnKeyPress(KeyPressEventArgs e);
		void OnKeyUp(KeyEventArgs e);
	}

	/// <summary>The owner of a dropped-down value list.</summary>
	public interface IValueListOwner
	{
		void OnCloseUp();
		void OnSelectionChangeCommitted();
		void ResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps);
		Control Control { get; }
		Size SizeOfImages { get; }
		bool IsDropDownList { get; }
		void OnListGotFocus();
		void OnSelectedItemChanged();
		ImageList ImageList { get; }
		ValueListsCollection ValueLists { get; }
		Control EditControl { get; }
	}

	/// <summary>An element whose borders and buttons are drawn active while the pointer is over it.</summary>
	public interface ISupportsActiveBorders
	{
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		bool IsMouseOver { get; }
		Color BackColor { get; }
		void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps);
	}

	/// <summary>Lets a program draw parts of a control's elements itself.</summary>
	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	/// <summary>The phases of drawing an element that a draw filter may take over.</summary>
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 1,
		AfterDrawElement = 2,
	}

	/// <summary>Lets a program change the elements a control creates.</summary>
	public interface IUIElementCreationFilter
	{
		void AfterCreateChildElements(UIElement parent);
		bool BeforeCreateChildElements(UIElement parent);
	}

	/// <summary>The four margins of a printed page, in hundredths of an inch.</summary>
	public partial class Margins
	{
		private int left, right, top, bottom;

		public Margins() { }

		public Margins(int left, int right, int top, int bottom) : this(left, right, top, bottom, false) { }

		public Margins(int left, int right, int top, int bottom, bool notifyChanges)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		/// <summary>Whether any margin is set.</summary>
		public bool ShouldSerialize()
		{
			return this.forceSerialization || this.left != 0 || this.right != 0 || this.top != 0 || this.bottom != 0;
		}

		/// <summary>Grows <paramref name="rect"/> by the margins when <paramref name="expand"/>, else shrinks it.</summary>
		public Rectangle AdjustRect(Rectangle rect, bool expand)
		{
			int sign = expand ? -1 : 1;
			rect.X += sign * this.left;
			rect.Y += sign * this.top;
			rect.Width -= sign * (this.left + this.right);
			rect.Height -= sign * (this.top + this.bottom);
			return rect;
		}

		public int Left { get { return this.left; } set { this.left = value; } }
		public int Right { get { return this.right; } set { this.right = value; } }
		public int Top { get { return this.top; } set { this.top = value; } }
		public int Bottom { get { return this.bottom; } set { this.bottom = value; } }
	}
}
