// Stand-in for the image and button elements of the suite's core library (Infragistics.Win) that the
// toolbars part derives its elements from: an element that draws one image through image
// attributes, a plain button, and a button showing an image and a text that it holds itself.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Infragistics.Win
{
	/// <summary>Draws the image it returns in its rectangle, through the image attributes it builds.</summary>
	public abstract partial class ImageUIElementBase : UIElement
	{
		private Image image;
		private ColorMap[] colorMaps;
		private bool scaled = true;

		protected ImageUIElementBase(UIElement parent) : base(parent) { }

		public virtual Image Image
		{
			get { return this.image; }
			set { this.image = value; }
		}

		/// <summary>Colours replaced when drawing.</summary>
		public ColorMap[] ColorMaps
		{
			get { return this.colorMaps; }
			set { this.colorMaps = value; }
		}

		public bool Scaled
		{
			get { return this.scaled; }
			set { this.scaled = value; }
		}

		/// <summary>The attributes the image is drawn with: the colour maps, when there are any.</summary>
		protected virtual ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			ImageAttributes attributes = new ImageAttributes();
			if (this.colorMaps != null && this.colorMaps.Length > 0)
				attributes.SetRemapTable(this.colorMaps);
			return attributes;
		}

		protected override bool DrawsBackColor { get { return false; } }

		protected override bool DrawsImageBackground { get { return false; } }

		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image image = this.Image;
			if (image == null)
				return;
			using (ImageAttributes attributes = this.GetImageAttributes(ref drawParams))
				drawParams.DrawImage(image, this.Rect, this.scaled, attributes);
		}
	}

	/// <summary>A push button element; what it shows is drawn by derived elements.</summary>
	public partial class ButtonUIElement : ButtonUIElementBase
	{
		public ButtonUIElement(UIElement parent) : base(parent) { }
	}

	/// <summary>
	/// A button element that lays out an image and a text held on itself, through a child
	/// ImageAndTextUIElement whose provider it is.
	/// </summary>
	public partial class ImageAndTextButtonUIElement : ButtonUIElementBase, IUIElementImageAndTextProvider
	{
		private ImageAndTextUIElement imageAndTextElement;
		private string text;
		private Image image;
		private TextPlacement textPlacement;
		private bool useTextPlacement = true;
		private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.Show;
		private Size imagePadding;
		private Size scaledImageSize;
		private ScaleImage scaleImage = ScaleImage.Never;
		private bool reserveShadowSpace;
		private bool shadowImage;
		private bool vertical;
		private UIElementButtonStyle style = UIElementButtonStyle.Default;

		public ImageAndTextButtonUIElement(UIElement parent) : this(parent, UIElementButtonType.Button) { }

		public ImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType) : base(parent)
		{
			this.ButtonType = buttonType;
		}

		public ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				if (this.imageAndTextElement == null)
					this.imageAndTextElement = new ImageAndTextUIElement(this, this);
				return this.imageAndTextElement;
			}
		}

		public string Text { get { return this.text; } set { if (this.text != value) { this.text = value; this.DirtyChildElements(); } } }
		public Image Image { get { return this.image; } set { if (this.image != value) { this.image = value; this.DirtyChildElements(); } } }
		public TextPlacement TextPlacement { get { return this.textPlacement; } set { this.textPlacement = value; } }
		public bool UseTextPlacement { get { return this.useTextPlacement; } set { this.useTextPlacement = value; } }
		public HotkeyPrefix HotkeyPrefix { get { return this.hotkeyPrefix; } set { this.hotkeyPrefix = value; } }
		public Size ImagePadding { get { return this.imagePadding; } set { this.imagePadding = value; } }
		public Size ScaledImageSize { get { return this.scaledImageSize; } set { this.scaledImageSize = value; } }
		public ScaleImage ScaleImage { get { return this.scaleImage; } set { this.scaleImage = value; } }
		public bool ReserveShadowSpace { get { return this.reserveShadowSpace; } set { this.reserveShadowSpace = value; } }
		public bool ShadowImage { get { return this.shadowImage; } set { this.shadowImage = value; } }
		public bool Vertical { get { return this.vertical; } set { this.vertical = value; } }
		public UIElementButtonStyle Style { get { return this.style; } set { this.style = value; } }

		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.style == UIElementButtonStyle.Default ? base.ButtonStyle : this.style; }
		}

		protected override void PositionChildElements()
		{
			ImageAndTextUIElement child = this.ImageAndTextElement;
			this.ChildElements.Clear();
			child.Rect = this.RectInsideBorders;
			this.ChildElements.Add(child);
		}

		#region IUIElementImageAndTextProvider

		bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element) { return this.useTextPlacement; }
		bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element) { return this.reserveShadowSpace; }
		bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element) { return this.shadowImage; }
		TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element) { return this.textPlacement; }
		Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element) { return this.scaledImageSize; }
		Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element) { return this.image; }
		Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element) { return this.imagePadding; }
		ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element) { return this.scaleImage; }
		void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect) { }
		void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect) { }
		string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element) { return this.text; }
		Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element) { return Size.Empty; }
		HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element) { return this.hotkeyPrefix; }
		bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element) { return false; }
		bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element) { return this.vertical; }
		bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element) { return false; }
		Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element) { return Size.Empty; }
		bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element) { return this.vertical; }

		#endregion IUIElementImageAndTextProvider
	}
}
