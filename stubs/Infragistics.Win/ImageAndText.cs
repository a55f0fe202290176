// Stand-in for the text and image elements of the suite's core library (Infragistics.Win):
// TextUIElementBase/TextUIElement (draw a text with the resolved font, colour and alignment),
// ImageUIElement (draws an image, scaled to its rectangle), ImageAndTextUIElement (lays out an image and a
// text supplied by an IUIElementImageAndTextProvider) and ImageAndTextUIElementEx (the same with its
// settings held on the element), plus the sizing helpers the parts use for auto-sizing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Where a text goes relative to its image.</summary>
	public enum TextPlacement
	{
		Default = 0,
		Left,
		Right,
		Above,
		Below,
		// Other names of Right and Below, as an imported toolbar's settings give them.
		RightOfImage = Right,
		BelowImage = Below,
	}

	/// <summary>Supplies the image, text and layout settings of an <see cref="ImageAndTextUIElement"/>.</summary>
	public interface IUIElementImageAndTextProvider
	{
		bool UseTextPlacement(ImageAndTextUIElement element);
		bool ReserveShadowSpace(ImageAndTextUIElement element);
		bool ShadowImage(ImageAndTextUIElement element);
		TextPlacement GetTextPlacement(ImageAndTextUIElement element);
		Size GetScaledImageSize(ImageAndTextUIElement element);
		Image GetImage(ImageAndTextUIElement element);
		Size GetImagePadding(ImageAndTextUIElement element);
		ScaleImage ScaleImage(ImageAndTextUIElement element);
		void AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect);
		void AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect);
		string GetText(ImageAndTextUIElement element);
		Size GetTextPadding(ImageAndTextUIElement element);
		HotkeyPrefix HotkeyPrefix(ImageAndTextUIElement element);
		bool IsMultiLine(ImageAndTextUIElement element);
		bool IsVertical(ImageAndTextUIElement element);
		bool WrapText(ImageAndTextUIElement element);
		Size GetPadding(ImageAndTextUIElement element);
		bool RotateText(ImageAndTextUIElement element);
	}

	#region TextUIElementBase / TextUIElement

	/// <summary>An element that draws a text inside its rectangle.</summary>
	public abstract partial class TextUIElementBase : UIElement
	{
		private Rectangle textArea;

		protected TextUIElementBase(UIElement parent) : base(parent) { }

		public abstract string Text { get; set; }

		public virtual bool WrapText { get { return false; } set { } }

		public virtual bool MultiLine { get { return true; } set { } }

		public virtual HotkeyPrefix HotkeyPrefix { get { return System.Drawing.Text.HotkeyPrefix.None; } set { } }

		/// <summary>The area that the drawn text takes up, in client coordinates.</summary>
		public Rectangle TextArea { get { return this.textArea; } }

		protected override bool DrawsBackColor { get { return false; } }

		protected override bool DrawsImageBackground { get { return false; } }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			string text = this.Text;
			Rectangle rect = this.RectInsideBorders;
			if (text == null || text.Length == 0 || rect.Width <= 0 || rect.Height <= 0)
			{
				this.textArea = Rectangle.Empty;
				return;
			}
			AppearanceData appearance = drawParams.AppearanceData;
			using (StringFormat format = DrawUtility.CreateStringFormat(appearance.TextHAlign, appearance.TextVAlign,
				this.WrapText, this.HotkeyPrefix, appearance.TextTrimming))
			{
				if (!this.MultiLine)
					format.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
				this.ApplyTabStops(format);
				Size size = DrawUtility.MeasureString(text, drawParams.Font, this.WrapText ? rect.Width : 0, format);
				size.Width = Math.Min(size.Width, rect.Width);
				size.Height = Math.Min(size.Height, rect.Height);
				this.textArea = AlignRect(size, rect, appearance.TextHAlign, appearance.TextVAlign);
				drawParams.DrawString(text, rect, format);
				this.CountCharactersRendered(drawParams.Graphics, text, drawParams.Font, rect, format);
			}
		}

		internal static Rectangle AlignRect(Size size, Rectangle rect, HAlign hAlign, VAlign vAlign)
		{
			int x = hAlign == HAlign.Center ? rect.X + (rect.Width - size.Width) / 2 : hAlign == HAlign.Right ? rect.Right - size.Width : rect.X;
			int y = vAlign == VAlign.Top ? rect.Y : vAlign == VAlign.Bottom ? rect.Bottom - size.Height : rect.Y + (rect.Height - size.Height) / 2;
			return new Rectangle(x, y, size.Width, size.Height);
		}
	}

	/// <summary>A text element that holds its own text.</summary>
	public partial class TextUIElement : TextUIElementBase
	{
		private string text;
		private bool wrapText;
		private bool multiLine = true;
		private HotkeyPrefix hotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;

		public TextUIElement(UIElement parent, string text) : base(parent)
		{
			this.text = text;
		}

		public override string Text
		{
			get { return this.text; }
			set
			{
				if (this.text == value)
					return;
				this.text = value;
				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		public override bool WrapText { get { return this.wrapText; } set { this.wrapText = value; } }

		public override bool MultiLine { get { return this.multiLine; } set { this.multiLine = value; } }

		public override HotkeyPrefix HotkeyPrefix { get { return this.hotkeyPrefix; } set { this.hotkeyPrefix = value; } }

		internal void SetTextSettings(bool wrapText, bool multiLine, HotkeyPrefix hotkeyPrefix)
		{
			this.wrapText = wrapText;
			this.multiLine = multiLine;
			this.hotkeyPrefix = hotkeyPrefix;
		}
	}

	#endregion TextUIElementBase / TextUIElement

	#region ImageUIElement

	/// <summary>Draws an image in its rectangle, scaled when the rectangle's size differs, through its colour maps.</summary>
	public partial class ImageUIElement : ImageUIElementBase
	{
		public ImageUIElement(UIElement parent, Image image) : base(parent)
		{
			this.Image = image;
		}
	}

	#endregion ImageUIElement

	#region ImageAndTextUIElement

	/// <summary>Lays out an image and a text, from its provider, inside its rectangle.</summary>
	public partial class ImageAndTextUIElement : UIElement
	{
		/// <summary>Measures a text for auto-sizing; null measures it as it is.</summary>
		public delegate Size MeasureStringDelegate(Graphics g, Font font, StringFormat format, string text);

		/// <summary>The space between an image and its text.</summary>
		protected const int ImageToTextSpacing = 2;

		private IUIElementImageAndTextProvider provider;
		private ImageUIElement imageElement;
		private TextUIElement textElement;
		protected bool drawsBackColor = false;
		protected bool drawsImageBackground = false;

		public ImageAndTextUIElement(IUIElementImageAndTextProvider provider, UIElement parent) : base(parent)
		{
			this.provider = provider;
		}

		public void InitProvider(IUIElementImageAndTextProvider provider)
		{
			if (this.provider == provider)
				return;
			this.provider = provider;
			this.DirtyChildElements(false);
		}

		public IUIElementImageAndTextProvider Provider { get { return this.provider; } }

		public ImageUIElement ImageElement
		{
			get
			{
				if (this.imageElement == null)
					this.imageElement = new ImageUIElement(this, null);
				return this.imageElement;
			}
		}

		public TextUIElementBase TextElement
		{
			get
			{
				if (this.textElement == null)
					this.textElement = new TextUIElement(this, null);
				return this.textElement;
			}
		}

		protected override bool DrawsBackColor { get { return this.drawsBackColor; } }

		protected override bool DrawsImageBackground { get { return this.drawsImageBackground; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			IUIElementProvider elementProvider = this.provider as IUIElementProvider;
			if (elementProvider != null)
				elementProvider.InitElementAppearance(this, ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>Places the image at its alignment and the text in the space beside it.</summary>
		protected override void PositionChildElements()
		{
			// This stub only places the image at the left or right of the text, or centred when
			// there is no text. It never asks its provider for UseTextPlacement, GetTextPlacement,
			// IsVertical, RotateText, ReserveShadowSpace or ShadowImage, so text placement,
			// vertical or rotated text and shadow settings change nothing here, unlike the
			// library's element, which reads these settings from its provider to lay out its image
			// and text.
			this.ChildElements.Clear();
			if (this.provider == null)
				return;
			Rectangle area = this.RectInsideBorders;
			Size padding = this.provider.GetPadding(this);
			area.Inflate(-padding.Width, -padding.Height);
			if (area.Width <= 0 || area.Height <= 0)
				return;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			this.InitAppearance(ref appearance, ref flags);

			Image image = this.provider.GetImage(this);
			string text = this.provider.GetText(this);

			if (image != null)
			{
				Size imageSize = CalculateImageSize(image, this.provider.ScaleImage(this), this.provider.GetScaledImageSize(this), false);
				Size imagePadding = this.provider.GetImagePadding(this);
				imageSize.Width = Math.Min(imageSize.Width, area.Width);
				imageSize.Height = Math.Min(imageSize.Height, area.Height);
				Rectangle slot = new Rectangle(area.X, area.Y, imageSize.Width + 2 * imagePadding.Width, area.Height);
				HAlign hAlign = appearance.ImageHAlign;
				if (hAlign == HAlign.Right)
					slot.X = area.Right - slot.Width;
				else if (hAlign == HAlign.Center && (text == null || text.Length == 0))
					slot.X = area.X + (area.Width - slot.Width) / 2;
				Rectangle imageRect = TextUIElementBase.AlignRect(imageSize, slot, HAlign.Center, appearance.ImageVAlign == VAlign.Default ? VAlign.Middle : appearance.ImageVAlign);
				this.provider.AdjustImageDisplayRect(this, ref imageRect);
				this.ImageElement.Image = image;
				this.ImageElement.Rect = imageRect;
				this.ChildElements.Add(this.ImageElement);

				if (hAlign == HAlign.Right)
					area.Width -= slot.Width + ImageToTextSpacing;
				else
				{
					int used = slot.Right - area.X + ImageToTextSpacing;
					area.X += used;
					area.Width -= used;
				}
			}

			if (text != null && text.Length > 0 && area.Width > 0)
			{
				Size textPadding = this.provider.GetTextPadding(this);
				area.Inflate(-textPadding.Width, -textPadding.Height);
				this.provider.AdjustTextDisplayRect(this, ref area);
				TextUIElement textElement = (TextUIElement)this.TextElement;
				textElement.Text = text;
				textElement.SetTextSettings(this.provider.WrapText(this), this.provider.IsMultiLine(this), this.provider.HotkeyPrefix(this));
				textElement.Rect = area;
				this.ChildElements.Add(textElement);
			}
		}

		#region Sizing helpers

		/// <summary>The size an image is shown at: the scaled size when scaling applies, else its own size.</summary>
		public static Size CalculateImageSize(Image image, ScaleImage scaleImage, Size scaledImageSize, bool vertical)
		{
			if (image == null)
				return Size.Empty;
			Size size = image.Size;
			if (scaledImageSize.Width > 0 && scaledImageSize.Height > 0)
			{
				switch (scaleImage)
				{
					case ScaleImage.Always:
					case ScaleImage.Smooth:
						size = scaledImageSize;
						break;
					case ScaleImage.OnlyWhenNeeded:
						if (size.Width > scaledImageSize.Width || size.Height > scaledImageSize.Height)
							size = scaledImageSize;
						break;
				}
			}
			return vertical ? new Size(size.Height, size.Width) : size;
		}

		/// <summary>The size of <paramref name="text"/> in the appearance's font on <paramref name="control"/>.</summary>
		public static Size CalculateTextSize(string text, HotkeyPrefix hotkeyPrefix, bool vertical, Control control, ref AppearanceData appearance, MeasureStringDelegate measure)
		{
			if (text == null || text.Length == 0)
				return Size.Empty;
			Font baseFont = control != null ? control.Font : Control.DefaultFont;
			Font font = appearance.CreateFont(baseFont);
			try
			{
				using (StringFormat format = new StringFormat())
				using (Bitmap bitmap = new Bitmap(1, 1))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					format.HotkeyPrefix = hotkeyPrefix;
					Size size;
					if (measure != null)
						size = measure(g, font ?? baseFont, format, text);
					else
					{
						SizeF measured = g.MeasureString(text, font ?? baseFont, new PointF(0, 0), format);
						size = new Size((int)Math.Ceiling(measured.Width), (int)Math.Ceiling(measured.Height));
					}
					return vertical ? new Size(size.Height, size.Width) : size;
				}
			}
			finally
			{
				if (font != null)
					font.Dispose();
			}
		}

		/// <summary>The size that an image beside (or, with a top or bottom alignment, above or below) a text takes, with paddings and borders.</summary>
		public static Size CalculateImageAndTextSize(Size imageSize, Size textSize, Size imagePadding, Size textPadding, Size padding,
			bool vertical, UIElementBorderStyle borderStyle, Border3DSide borderSides, ContentAlignment imageAlignment)
		{
			Size content = Combine(imageSize, textSize, imagePadding, textPadding, imageAlignment);
			UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(borderStyle, borderSides, null);
			content.Width += 2 * padding.Width + widths.Left + widths.Right;
			content.Height += 2 * padding.Height + widths.Top + widths.Bottom;
			return vertical ? new Size(content.Height, content.Width) : content;
		}

		/// <summary>As <see cref="CalculateImageAndTextSize"/>, with the borders of a button of the given style.</summary>
		public static Size CalculateButtonImageAndTextSize(Size imageSize, Size textSize, Size imagePadding, Size textPadding, Size padding,
			bool vertical, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, Border3DSide borderSides, ContentAlignment imageAlignment)
		{
			Size content = Combine(imageSize, textSize, imagePadding, textPadding, imageAlignment);
			UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(DrawUtility.ButtonBorderStyle(buttonStyle, UIElementButtonState.Normal), borderSides, null);
			content.Width += 2 * padding.Width + widths.Left + widths.Right;
			content.Height += 2 * padding.Height + widths.Top + widths.Bottom;
			return vertical ? new Size(content.Height, content.Width) : content;
		}

		private static Size Combine(Size imageSize, Size textSize, Size imagePadding, Size textPadding, ContentAlignment imageAlignment)
		{
			Size image = imageSize.IsEmpty ? Size.Empty : new Size(imageSize.Width + 2 * imagePadding.Width, imageSize.Height + 2 * imagePadding.Height);
			Size text = textSize.IsEmpty ? Size.Empty : new Size(textSize.Width + 2 * textPadding.Width, textSize.Height + 2 * textPadding.Height);
			if (image.IsEmpty) return text;
			if (text.IsEmpty) return image;
			bool stacked = imageAlignment == ContentAlignment.TopCenter || imageAlignment == ContentAlignment.BottomCenter;
			if (stacked)
				return new Size(Math.Max(image.Width, text.Width), image.Height + ImageToTextSpacing + text.Height);
			return new Size(image.Width + ImageToTextSpacing + text.Width, Math.Max(image.Height, text.Height));
		}

		#endregion Sizing helpers
	}

	#endregion ImageAndTextUIElement

	#region ImageAndTextUIElementEx

	/// <summary>An image-and-text element whose image, text and layout settings are set on it.</summary>
	public partial class ImageAndTextUIElementEx : ImageAndTextUIElement, IUIElementImageAndTextProvider
	{
		private string text;
		private Image image;
		private HotkeyPrefix hotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
		private bool useTextPlacement, wrapText, multiLine, reserveShadowSpace, shadowImage;
		private Size padding, scaledImageSize;
		private ScaleImage scaleImage = Infragistics.Win.ScaleImage.Never;
		private HAlign imageHAlign, textHAlign;
		private VAlign imageVAlign, textVAlign;
		private TextPlacement textPlacement = Infragistics.Win.TextPlacement.Default;

		public ImageAndTextUIElementEx(UIElement parent) : base(null, parent)
		{
			this.InitProvider(this);
			this.drawsBackColor = true;
			this.drawsImageBackground = true;
		}

		public string Text { get { return this.text; } set { if (this.text != value) { this.text = value; this.DirtyChildElements(false); } } }
		public Image Image { get { return this.image; } set { if (this.image != value) { this.image = value; this.DirtyChildElements(false); } } }
		public HotkeyPrefix HotkeyPrefix { get { return this.hotkeyPrefix; } set { this.hotkeyPrefix = value; } }
		public bool UseTextPlacement { get { return this.useTextPlacement; } set { this.useTextPlacement = value; } }
		public TextPlacement TextPlacement { get { return this.textPlacement; } set { this.textPlacement = value; } }
		public bool WrapText { get { return this.wrapText; } set { this.wrapText = value; } }
		public bool MultiLine { get { return this.multiLine; } set { this.multiLine = value; } }
		public bool ReserveShadowSpace { get { return this.reserveShadowSpace; } set { this.reserveShadowSpace = value; } }
		public bool ShadowImage { get { return this.shadowImage; } set { this.shadowImage = value; } }
		public Size Padding { get { return this.padding; } set { if (this.padding != value) { this.padding = value; this.DirtyChildElements(false); } } }
		public Size ScaledImageSize { get { return this.scaledImageSize; } set { this.scaledImageSize = value; } }
		public ScaleImage ScaleImage { get { return this.scaleImage; } set { this.scaleImage = value; } }
		public HAlign ImageHAlign { get { return this.imageHAlign; } set { this.imageHAlign = value; } }
		public VAlign ImageVAlign { get { return this.imageVAlign; } set { this.imageVAlign = value; } }
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; } }
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.textVAlign = value; } }
		public new bool DrawsBackColor { get { return this.drawsBackColor; } set { this.drawsBackColor = value; } }
		public new bool DrawsImageBackground { get { return this.drawsImageBackground; } set { this.drawsImageBackground = value; } }

		/// <summary>The alignments set on the element come before the resolved ones.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AppearanceData own = new AppearanceData();
			own.ImageHAlign = this.imageHAlign;
			own.ImageVAlign = this.imageVAlign;
			own.TextHAlign = this.textHAlign;
			own.TextVAlign = this.textVAlign;
			AppearanceData.Merge(ref appearance, ref own, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element) { return this.useTextPlacement; }
		bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element) { return this.reserveShadowSpace; }
		bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element) { return this.shadowImage; }
		TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element) { return this.textPlacement; }
		Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element) { return this.scaledImageSize; }
		Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element) { return this.image; }
		Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element) { return Size.Empty; }
		ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element) { return this.scaleImage; }
		void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect) { }
		void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect) { }
		string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element) { return this.text; }
		Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element) { return Size.Empty; }
		HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element) { return this.hotkeyPrefix; }
		bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element) { return this.multiLine; }
		bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element) { return false; }
		bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element) { return this.wrapText; }
		Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element) { return this.padding; }
		bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element) { return false; }
	}

	#endregion ImageAndTextUIElementEx
}
