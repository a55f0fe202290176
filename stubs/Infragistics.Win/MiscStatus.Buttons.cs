// Stand-in for members of the suite's core library (Infragistics.Win) that the misc controls call
// for their buttons and components: the image region of a button element, button borders on chosen
// sides with the default-button frame, an arrow moved by the pressed offset, the toolbar-button theme
// (no theme is drawn here), button border widths, aligning a rectangle inside another, text measuring
// without a measure delegate, the licence check of a control, the change notice of a component and the
// base of containers that lay out their own controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract partial class ButtonUIElementBase
	{
		private ImageRegion imageRegion;

		/// <summary>The region of a button shaped by an image, or null for a rectangular button.</summary>
		public ImageRegion ImageRegion
		{
			get { return this.imageRegion; }
			set { this.imageRegion = value; }
		}
	}

	public partial struct UIElementDrawParams
	{
		/// <summary>Draws the borders of a button of <paramref name="style"/> in <paramref name="state"/> on <paramref name="sides"/>; a default button gets a frame around them.</summary>
		public void DrawButtonBorders(UIElementButtonStyle style, UIElementButtonState state, Border3DSide sides, Rectangle rect, Rectangle invalidRect, bool isDefaultButton)
		{
			if (isDefaultButton)
			{
				DrawUtility.DrawBorders(this.graphics, rect, UIElementBorderStyle.Solid, sides, SystemColors.WindowFrame, Color.Empty);
				if ((sides & Border3DSide.Left) != 0) { rect.X++; rect.Width--; }
				if ((sides & Border3DSide.Top) != 0) { rect.Y++; rect.Height--; }
				if ((sides & Border3DSide.Right) != 0) rect.Width--;
				if ((sides & Border3DSide.Bottom) != 0) rect.Height--;
			}
			DrawUtility.DrawBorders(this.graphics, rect, DrawUtility.ButtonBorderStyle(style, state), sides,
				this.appearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : this.appearanceData.BorderColor,
				this.appearanceData.GetBackColor(true));
		}

		/// <summary>Draws an arrow for an area of <paramref name="size"/> centred in <paramref name="rect"/> and moved by <paramref name="offset"/>; the three flags, passed false by the callers, are not read here.</summary>
		public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, Size size, Size offset, bool reserved1, bool reserved2, bool reserved3)
		{
			Rectangle area = new Rectangle(
				rect.X + (rect.Width - size.Width) / 2 + offset.Width,
				rect.Y + (rect.Height - size.Height) / 2 + offset.Height,
				size.Width, size.Height);
			this.DrawArrowIndicator(direction, area, UIElementButtonState.Normal);
		}
	}

	public static partial class XPThemes
	{
		public static partial class ToolBar
		{
			/// <summary>Draws a themed toolbar button; false, as no theme is drawn here.</summary>
			public static bool DrawToolbarButton(bool drawSplitButton, bool drawAsPushedDropDown, UIElementButtonState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}
		}
	}

	public static partial class DrawUtility
	{
		/// <summary>The border widths of a button of <paramref name="style"/> in <paramref name="state"/> on <paramref name="sides"/>; without themes the last flag changes nothing.</summary>
		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle style, UIElementButtonState state, Border3DSide sides, UIElement element, bool checkThemes)
		{
			return CalculateBorderWidths(ButtonBorderStyle(AdjustedButtonStyle(style, element), state), sides, element);
		}

		/// <summary>Moves <paramref name="rect"/> across to the left, centre or right of <paramref name="container"/>.</summary>
		public static void AdjustHAlign(HAlign hAlign, ref Rectangle rect, Rectangle container)
		{
			switch (hAlign)
			{
				case HAlign.Center: rect.X = container.X + (container.Width - rect.Width) / 2; break;
				case HAlign.Right: rect.X = container.Right - rect.Width; break;
				default: rect.X = container.X; break;
			}
		}

		/// <summary>Moves <paramref name="rect"/> up or down to the top, middle or bottom of <paramref name="container"/>.</summary>
		public static void AdjustVAlign(VAlign vAlign, ref Rectangle rect, Rectangle container)
		{
			switch (vAlign)
			{
				case VAlign.Middle: rect.Y = container.Y + (container.Height - rect.Height) / 2; break;
				case VAlign.Bottom: rect.Y = container.Bottom - rect.Height; break;
				default: rect.Y = container.Y; break;
			}
		}
	}

	public partial class ImageAndTextUIElement
	{
		/// <summary>The size of <paramref name="text"/> in the appearance's font on <paramref name="control"/>, measured by the graphics.</summary>
		public static Size CalculateTextSize(string text, HotkeyPrefix hotkeyPrefix, bool vertical, Control control, ref AppearanceData appearance)
		{
			return CalculateTextSize(text, hotkeyPrefix, vertical, control, ref appearance, null);
		}
	}

	public static partial class Utilities
	{
		/// <summary>The licence that the licence manager grants <paramref name="type"/>; a missing licence file leaves it null, no licence at all throws.</summary>
		public static UltraLicense ValidateLicense(Type type, object instance)
		{
			try
			{
				return LicenseManager.Validate(type, instance) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
			return null;
		}
	}

	public abstract partial class UltraComponentBase
	{
		/// <summary>Raises PropertyChanged for a property of the component.</summary>
		protected void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>Raises PropertyChanged for a property of the component changed by <paramref name="trigger"/>.</summary>
		protected void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}
	}

	/// <summary>The base of container controls that lay out their own controls, so that no layout manager lays them out too.</summary>
	public abstract partial class ManagedContainerControlBase : ContainerControl
	{
	}
}
