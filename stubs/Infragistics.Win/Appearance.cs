// Stand-in for the appearance objects of the suite's core library (Infragistics.Win): AppearanceData
// (a resolved set of visual properties), AppearanceBase/Appearance (settable, change-notifying),
// AppearancesCollection (shared appearances by key) and AppearanceHolder (one property's appearance,
// own or from the collection). Resolution is "first one to set a property wins": a merge copies every
// requested property that the source has set and clears its flag, so later sources cannot override it.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region FontData

	/// <summary>Font settings of an appearance; unset parts come from the base font.</summary>
	[Serializable]
	public partial class FontData
	{
		private DefaultableBoolean bold = DefaultableBoolean.Default;
		private DefaultableBoolean italic = DefaultableBoolean.Default;
		private DefaultableBoolean underline = DefaultableBoolean.Default;
		private DefaultableBoolean strikeout = DefaultableBoolean.Default;
		private string name = null;
		private float sizeInPoints = 0f;

		/// <summary>
		/// In this stub these setters only store the value and tell no one; in the library, a
		/// change to FontData is reported to the appearance that owns it, so the control repaints
		/// without another property being set.
		/// </summary>
		public DefaultableBoolean Bold { get { return this.bold; } set { this.bold = value; } }
		public DefaultableBoolean Italic { get { return this.italic; } set { this.italic = value; } }
		public DefaultableBoolean Underline { get { return this.underline; } set { this.underline = value; } }
		public DefaultableBoolean Strikeout { get { return this.strikeout; } set { this.strikeout = value; } }
		public string Name { get { return this.name; } set { this.name = value; } }
		public float SizeInPoints { get { return this.sizeInPoints; } set { this.sizeInPoints = value; } }

		public string BoldAsString { get { return this.bold.ToString(); } set { this.bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); } }
		public string ItalicAsString { get { return this.italic.ToString(); } set { this.italic = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); } }
		public string UnderlineAsString { get { return this.underline.ToString(); } set { this.underline = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); } }
		public string StrikeoutAsString { get { return this.strikeout.ToString(); } set { this.strikeout = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); } }

		public bool ShouldSerialize()
		{
			return this.bold != DefaultableBoolean.Default || this.italic != DefaultableBoolean.Default
				|| this.underline != DefaultableBoolean.Default || this.strikeout != DefaultableBoolean.Default
				|| (this.name != null && this.name.Length > 0) || this.sizeInPoints > 0f;
		}

		public void Reset()
		{
			this.bold = this.italic = this.underline = this.strikeout = DefaultableBoolean.Default;
			this.name = null;
			this.sizeInPoints = 0f;
		}

		public FontData Clone()
		{
			return (FontData)this.MemberwiseClone();
		}

		/// <summary>Fills in the settings that this font data leaves at default from <paramref name="source"/>.</summary>
		public void Combine(FontData source)
		{
			if (source == null)
				return;
			if (this.bold == DefaultableBoolean.Default) this.bold = source.bold;
			if (this.italic == DefaultableBoolean.Default) this.italic = source.italic;
			if (this.underline == DefaultableBoolean.Default) this.underline = source.underline;
			if (this.strikeout == DefaultableBoolean.Default) this.strikeout = source.strikeout;
			if (this.name == null || this.name.Length == 0) this.name = source.name;
			if (this.sizeInPoints <= 0f) this.sizeInPoints = source.sizeInPoints;
		}

		/// <summary>Creates a font from <paramref name="baseFont"/> changed by these settings, or null when nothing is set.</summary>
		public Font CreateFont(Font baseFont)
		{
			if (baseFont == null)
				baseFont = Control.DefaultFont;
			if (!this.ShouldSerialize())
				return null;
			FontStyle style = baseFont.Style;
			style = Apply(style, FontStyle.Bold, this.bold);
			style = Apply(style, FontStyle.Italic, this.italic);
			style = Apply(style, FontStyle.Underline, this.underline);
			style = Apply(style, FontStyle.Strikeout, this.strikeout);
			string family = this.name != null && this.name.Length > 0 ? this.name : baseFont.Name;
			float size = this.sizeInPoints > 0f ? this.sizeInPoints : baseFont.SizeInPoints;
			try
			{
				return new Font(family, size, style, GraphicsUnit.Point);
			}
			catch (ArgumentException)
			{
				return new Font(baseFont.FontFamily, size, style, GraphicsUnit.Point);
			}
		}

		private static FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean value)
		{
			if (value == DefaultableBoolean.True) return style | flag;
			if (value == DefaultableBoolean.False) return style & ~flag;
			return style;
		}
	}

	#endregion FontData

	#region AppearanceData

	/// <summary>A resolved set of appearance properties. A property counts as set when it differs from its default.</summary>
	public partial struct AppearanceData
	{
		private Color backColor, backColor2, backColorDisabled, backColorDisabled2;
		private Color borderColor, borderColor3DBase, foreColor, foreColorDisabled;
		private GradientStyle backGradientStyle;
		private GradientAlignment backGradientAlignment;
		private Alpha backColorAlpha, borderAlpha, imageAlpha, imageBackgroundAlpha, foregroundAlpha, themedElementAlpha;
		private FontData fontData;
		private object image;
		private Image imageBackground;
		private ImageBackgroundStyle imageBackgroundStyle;
		private ImageBackgroundOrigin imageBackgroundOrigin;
		private HAlign imageHAlign, textHAlign;
		private VAlign imageVAlign, textVAlign;
		private TextTrimming textTrimming;
		private short alphaLevel;
		private Cursor cursor;

		public Color BackColor { get { return this.backColor; } set { this.backColor = value; } }
		public Color BackColor2 { get { return this.backColor2; } set { this.backColor2 = value; } }
		public Color BackColorDisabled { get { return this.backColorDisabled; } set { this.backColorDisabled = value; } }
		public Color BackColorDisabled2 { get { return this.backColorDisabled2; } set { this.backColorDisabled2 = value; } }
		public Color BorderColor { get { return this.borderColor; } set { this.borderColor = value; } }
		public Color BorderColor3DBase { get { return this.borderColor3DBase; } set { this.borderColor3DBase = value; } }
		public Color ForeColor { get { return this.foreColor; } set { this.foreColor = value; } }
		public Color ForeColorDisabled { get { return this.foreColorDisabled; } set { this.foreColorDisabled = value; } }
		public GradientStyle BackGradientStyle { get { return this.backGradientStyle; } set { this.backGradientStyle = value; } }
		public GradientAlignment BackGradientAlignment { get { return this.backGradientAlignment; } set { this.backGradientAlignment = value; } }
		public Alpha BackColorAlpha { get { return this.backColorAlpha; } set { this.backColorAlpha = value; } }
		public Alpha BorderAlpha { get { return this.borderAlpha; } set { this.borderAlpha = value; } }
		public Alpha ImageAlpha { get { return this.imageAlpha; } set { this.imageAlpha = value; } }
		public Alpha ImageBackgroundAlpha { get { return this.imageBackgroundAlpha; } set { this.imageBackgroundAlpha = value; } }
		public Alpha ForegroundAlpha { get { return this.foregroundAlpha; } set { this.foregroundAlpha = value; } }
		public Alpha ThemedElementAlpha { get { return this.themedElementAlpha; } set { this.themedElementAlpha = value; } }
		public short AlphaLevel { get { return this.alphaLevel; } set { this.alphaLevel = value; } }
		public object Image { get { return this.image; } set { this.image = value; } }
		public Image ImageBackground { get { return this.imageBackground; } set { this.imageBackground = value; } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.imageBackgroundStyle; } set { this.imageBackgroundStyle = value; } }
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return this.imageBackgroundOrigin; } set { this.imageBackgroundOrigin = value; } }
		public HAlign ImageHAlign { get { return this.imageHAlign; } set { this.imageHAlign = value; } }
		public VAlign ImageVAlign { get { return this.imageVAlign; } set { this.imageVAlign = value; } }
		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; } }
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.textVAlign = value; } }
		public TextTrimming TextTrimming { get { return this.textTrimming; } set { this.textTrimming = value; } }
		public Cursor Cursor { get { return this.cursor; } set { this.cursor = value; } }

		/// <summary>The font settings, created on first use.</summary>
		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
					this.fontData = new FontData();
				return this.fontData;
			}
		}

		public bool HasFontData
		{
			get { return this.fontData != null && this.fontData.ShouldSerialize(); }
		}

		/// <summary>True when every property in <paramref name="props"/> is set.</summary>
		public bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			foreach (AppearancePropFlags flag in SingleFlags)
			{
				if ((props & flag) != 0 && !this.IsSet(flag))
					return false;
			}
			return true;
		}

		private bool IsSet(AppearancePropFlags flag)
		{
			switch (flag)
			{
				case AppearancePropFlags.BackColor: return !this.backColor.IsEmpty;
				case AppearancePropFlags.BackColor2: return !this.backColor2.IsEmpty;
				case AppearancePropFlags.BackColorDisabled: return !this.backColorDisabled.IsEmpty;
				case AppearancePropFlags.BackColorDisabled2: return !this.backColorDisabled2.IsEmpty;
				case AppearancePropFlags.BorderColor: return !this.borderColor.IsEmpty;
				case AppearancePropFlags.BorderColor3DBase: return !this.borderColor3DBase.IsEmpty;
				case AppearancePropFlags.ForeColor: return !this.foreColor.IsEmpty;
				case AppearancePropFlags.ForeColorDisabled: return !this.foreColorDisabled.IsEmpty;
				case AppearancePropFlags.BackGradientStyle: return this.backGradientStyle != GradientStyle.Default;
				case AppearancePropFlags.BackGradientAlignment: return this.backGradientAlignment != GradientAlignment.Default;
				case AppearancePropFlags.BackColorAlpha: return this.backColorAlpha != Alpha.Default;
				case AppearancePropFlags.BorderAlpha: return this.borderAlpha != Alpha.Default;
				case AppearancePropFlags.ImageAlpha: return this.imageAlpha != Alpha.Default;
				case AppearancePropFlags.ImageBackgroundAlpha: return this.imageBackgroundAlpha != Alpha.Default;
				case AppearancePropFlags.ForegroundAlpha: return this.foregroundAlpha != Alpha.Default;
				case AppearancePropFlags.ThemedElementAlpha: return this.themedElementAlpha != Alpha.Default;
				case AppearancePropFlags.AlphaLevel: return this.alphaLevel != 0;
				case AppearancePropFlags.Image: return this.image != null;
				case AppearancePropFlags.ImageBackground: return this.imageBackground != null;
				case AppearancePropFlags.ImageBackgroundStyle: return this.imageBackgroundStyle != ImageBackgroundStyle.Default;
				case AppearancePropFlags.ImageBackgroundOrigin: return this.imageBackgroundOrigin != ImageBackgroundOrigin.Default;
				case AppearancePropFlags.ImageHAlign: return this.imageHAlign != HAlign.Default;
				case AppearancePropFlags.ImageVAlign: return this.imageVAlign != VAlign.Default;
				case AppearancePropFlags.TextHAlign: return this.textHAlign != HAlign.Default;
				case AppearancePropFlags.TextVAlign: return this.textVAlign != VAlign.Default;
				case AppearancePropFlags.TextTrimming: return this.textTrimming != TextTrimming.Default;
				case AppearancePropFlags.Cursor: return this.cursor != null;
				case AppearancePropFlags.FontBold: return this.fontData != null && this.fontData.Bold != DefaultableBoolean.Default;
				case AppearancePropFlags.FontItalic: return this.fontData != null && this.fontData.Italic != DefaultableBoolean.Default;
				case AppearancePropFlags.FontUnderline: return this.fontData != null && this.fontData.Underline != DefaultableBoolean.Default;
				case AppearancePropFlags.FontStrikeout: return this.fontData != null && this.fontData.Strikeout != DefaultableBoolean.Default;
				case AppearancePropFlags.FontName: return this.fontData != null && this.fontData.Name != null && this.fontData.Name.Length > 0;
				case AppearancePropFlags.FontSize: return this.fontData != null && this.fontData.SizeInPoints > 0f;
			}
			return false;
		}

		private void CopyFrom(ref AppearanceData source, AppearancePropFlags flag)
		{
			switch (flag)
			{
				case AppearancePropFlags.BackColor: this.backColor = source.backColor; break;
				case AppearancePropFlags.BackColor2: this.backColor2 = source.backColor2; break;
				case AppearancePropFlags.BackColorDisabled: this.backColorDisabled = source.backColorDisabled; break;
				case AppearancePropFlags.BackColorDisabled2: this.backColorDisabled2 = source.backColorDisabled2; break;
				case AppearancePropFlags.BorderColor: this.borderColor = source.borderColor; break;
				case AppearancePropFlags.BorderColor3DBase: this.borderColor3DBase = source.borderColor3DBase; break;
				case AppearancePropFlags.ForeColor: this.foreColor = source.foreColor; break;
				case AppearancePropFlags.ForeColorDisabled: this.foreColorDisabled = source.foreColorDisabled; break;
				case AppearancePropFlags.BackGradientStyle: this.backGradientStyle = source.backGradientStyle; break;
				case AppearancePropFlags.BackGradientAlignment: this.backGradientAlignment = source.backGradientAlignment; break;
				case AppearancePropFlags.BackColorAlpha: this.backColorAlpha = source.backColorAlpha; break;
				case AppearancePropFlags.BorderAlpha: this.borderAlpha = source.borderAlpha; break;
				case AppearancePropFlags.ImageAlpha: this.imageAlpha = source.imageAlpha; break;
				case AppearancePropFlags.ImageBackgroundAlpha: this.imageBackgroundAlpha = source.imageBackgroundAlpha; break;
				case AppearancePropFlags.ForegroundAlpha: this.foregroundAlpha = source.foregroundAlpha; break;
				case AppearancePropFlags.ThemedElementAlpha: this.themedElementAlpha = source.themedElementAlpha; break;
				case AppearancePropFlags.AlphaLevel: this.alphaLevel = source.alphaLevel; break;
				case AppearancePropFlags.Image: this.image = source.image; break;
				case AppearancePropFlags.ImageBackground: this.imageBackground = source.imageBackground; break;
				case AppearancePropFlags.ImageBackgroundStyle: this.imageBackgroundStyle = source.imageBackgroundStyle; break;
				case AppearancePropFlags.ImageBackgroundOrigin: this.imageBackgroundOrigin = source.imageBackgroundOrigin; break;
				case AppearancePropFlags.ImageHAlign: this.imageHAlign = source.imageHAlign; break;
				case AppearancePropFlags.ImageVAlign: this.imageVAlign = source.imageVAlign; break;
				case AppearancePropFlags.TextHAlign: this.textHAlign = source.textHAlign; break;
				case AppearancePropFlags.TextVAlign: this.textVAlign = source.textVAlign; break;
				case AppearancePropFlags.TextTrimming: this.textTrimming = source.textTrimming; break;
				case AppearancePropFlags.Cursor: this.cursor = source.cursor; break;
				case AppearancePropFlags.FontBold: this.FontData.Bold = source.fontData.Bold; break;
				case AppearancePropFlags.FontItalic: this.FontData.Italic = source.fontData.Italic; break;
				case AppearancePropFlags.FontUnderline: this.FontData.Underline = source.fontData.Underline; break;
				case AppearancePropFlags.FontStrikeout: this.FontData.Strikeout = source.fontData.Strikeout; break;
				case AppearancePropFlags.FontName: this.FontData.Name = source.fontData.Name; break;
				case AppearancePropFlags.FontSize: this.FontData.SizeInPoints = source.fontData.SizeInPoints; break;
			}
		}

		private static readonly AppearancePropFlags[] SingleFlags = BuildSingleFlags();

		private static AppearancePropFlags[] BuildSingleFlags()
		{
			ArrayList list = new ArrayList();
			for (int bit = 0; bit < 40; bit++)
				list.Add((AppearancePropFlags)(1L << bit));
			return (AppearancePropFlags[])list.ToArray(typeof(AppearancePropFlags));
		}

		/// <summary>
		/// Copies into <paramref name="destination"/> every property that is requested and set in
		/// <paramref name="source"/>, and takes those properties out of <paramref name="requestedProps"/>.
		/// </summary>
		public static void Merge(ref AppearanceData destination, ref AppearanceData source, ref AppearancePropFlags requestedProps)
		{
			if (requestedProps == 0)
				return;
			// A fresh font data is made for the destination so that a shared source is not changed.
			if (destination.fontData != null && source.fontData == destination.fontData)
				destination.fontData = destination.fontData.Clone();
			foreach (AppearancePropFlags flag in SingleFlags)
			{
				if ((requestedProps & flag) != 0 && source.IsSet(flag))
				{
					if (destination.fontData != null && (flag & AppearancePropFlags.FontData) != 0 && destination.fontData == source.fontData)
						destination.fontData = destination.fontData.Clone();
					destination.CopyFrom(ref source, flag);
					requestedProps &= ~flag;
				}
			}
		}

		public Color GetBackColor(bool enabled)
		{
			if (!enabled && !this.backColorDisabled.IsEmpty)
				return this.backColorDisabled;
			return this.backColor;
		}

		public Color GetForeColor(bool enabled)
		{
			if (!enabled)
				return this.foreColorDisabled.IsEmpty ? SystemColors.GrayText : this.foreColorDisabled;
			return this.foreColor;
		}

		/// <summary>The image: an Image as it is, or an index or key looked up in <paramref name="imageList"/>.</summary>
		public Image GetImage(ImageList imageList)
		{
			return ResolveImage(this.image, imageList);
		}

		internal static Image ResolveImage(object image, ImageList imageList)
		{
			if (image is Image)
				return (Image)image;
			if (image == null || imageList == null)
				return null;
			if (image is int)
			{
				int index = (int)image;
				return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
			}
			string key = image as string;
			if (key != null && imageList.Images.ContainsKey(key))
				return imageList.Images[key];
			return null;
		}

		public Font CreateFont(Font baseFont)
		{
			return this.fontData == null ? null : this.fontData.CreateFont(baseFont);
		}

		public static ContentAlignment ContentAlignmentFromHVAlign(HAlign hAlign, VAlign vAlign)
		{
			int column = hAlign == HAlign.Center ? 1 : hAlign == HAlign.Right ? 2 : 0;
			int row = vAlign == VAlign.Middle ? 1 : vAlign == VAlign.Bottom ? 2 : 0;
			return (ContentAlignment)(1 << (row * 4 + column));
		}

		public static void HVAlignFromContentAlignment(ContentAlignment alignment, out HAlign hAlign, out VAlign vAlign)
		{
			int bit = 0;
			while (bit < 11 && ((int)alignment & (1 << bit)) == 0)
				bit++;
			int column = bit % 4, row = bit / 4;
			hAlign = column == 1 ? HAlign.Center : column == 2 ? HAlign.Right : HAlign.Left;
			vAlign = row == 1 ? VAlign.Middle : row == 2 ? VAlign.Bottom : VAlign.Top;
		}
	}

	#endregion AppearanceData

	#region AppearanceBase / Appearance

	/// <summary>An appearance that can be set property by property and tells its owners when it changes.</summary>
	public abstract partial class AppearanceBase : KeyedSubObjectBase
	{
		protected AppearanceData data;

		protected AppearanceBase() { }

		protected AppearanceBase(string key) : base(key) { }

		/// <summary>The settings of this appearance.</summary>
		public AppearanceData Data { get { return this.data; } }

		/// <summary>Copies the requested properties that this appearance sets into <paramref name="appearance"/>.</summary>
		public virtual void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AppearanceData.Merge(ref appearance, ref this.data, ref requestedProps);
		}

		public bool HasPropertyBeenSet(AppearancePropFlags props) { return this.data.HasPropertyBeenSet(props); }

		/// <summary>True when any of <paramref name="props"/> is set.</summary>
		public bool HavePropertiesBeenSet(AppearancePropFlags props)
		{
			AppearancePropFlags remaining = props;
			AppearanceData probe = new AppearanceData();
			AppearanceData.Merge(ref probe, ref this.data, ref remaining);
			return remaining != props;
		}

		public bool HasFontData { get { return this.data.HasFontData; } }

		public Color BackColor { get { return this.data.BackColor; } set { if (this.data.BackColor != value) { this.data.BackColor = value; this.Changed(AppearancePropFlags.BackColor); } } }
		public Color BackColor2 { get { return this.data.BackColor2; } set { if (this.data.BackColor2 != value) { this.data.BackColor2 = value; this.Changed(AppearancePropFlags.BackColor2); } } }
		public Color BackColorDisabled { get { return this.data.BackColorDisabled; } set { if (this.data.BackColorDisabled != value) { this.data.BackColorDisabled = value; this.Changed(AppearancePropFlags.BackColorDisabled); } } }
		public Color BorderColor { get { return this.data.BorderColor; } set { if (this.data.BorderColor != value) { this.data.BorderColor = value; this.Changed(AppearancePropFlags.BorderColor); } } }
		public Color BorderColor3DBase { get { return this.data.BorderColor3DBase; } set { if (this.data.BorderColor3DBase != value) { this.data.BorderColor3DBase = value; this.Changed(AppearancePropFlags.BorderColor3DBase); } } }
		public Color ForeColor { get { return this.data.ForeColor; } set { if (this.data.ForeColor != value) { this.data.ForeColor = value; this.Changed(AppearancePropFlags.ForeColor); } } }
		public Color ForeColorDisabled { get { return this.data.ForeColorDisabled; } set { if (this.data.ForeColorDisabled != value) { this.data.ForeColorDisabled = value; this.Changed(AppearancePropFlags.ForeColorDisabled); } } }
		public GradientStyle BackGradientStyle { get { return this.data.BackGradientStyle; } set { if (this.data.BackGradientStyle != value) { this.data.BackGradientStyle = value; this.Changed(AppearancePropFlags.BackGradientStyle); } } }
		public GradientAlignment BackGradientAlignment { get { return this.data.BackGradientAlignment; } set { if (this.data.BackGradientAlignment != value) { this.data.BackGradientAlignment = value; this.Changed(AppearancePropFlags.BackGradientAlignment); } } }
		public Alpha BackColorAlpha { get { return this.data.BackColorAlpha; } set { if (this.data.BackColorAlpha != value) { this.data.BackColorAlpha = value; this.Changed(AppearancePropFlags.BackColorAlpha); } } }
		public Alpha BorderAlpha { get { return this.data.BorderAlpha; } set { if (this.data.BorderAlpha != value) { this.data.BorderAlpha = value; this.Changed(AppearancePropFlags.BorderAlpha); } } }
		public Alpha ImageAlpha { get { return this.data.ImageAlpha; } set { if (this.data.ImageAlpha != value) { this.data.ImageAlpha = value; this.Changed(AppearancePropFlags.ImageAlpha); } } }
		public Alpha ForegroundAlpha { get { return this.data.ForegroundAlpha; } set { if (this.data.ForegroundAlpha != value) { this.data.ForegroundAlpha = value; this.Changed(AppearancePropFlags.ForegroundAlpha); } } }
		public Alpha ThemedElementAlpha { get { return this.data.ThemedElementAlpha; } set { if (this.data.ThemedElementAlpha != value) { this.data.ThemedElementAlpha = value; this.Changed(AppearancePropFlags.ThemedElementAlpha); } } }
		public short AlphaLevel { get { return this.data.AlphaLevel; } set { if (this.data.AlphaLevel != value) { this.data.AlphaLevel = value; this.Changed(AppearancePropFlags.AlphaLevel); } } }
		public object Image { get { return this.data.Image; } set { if (!object.Equals(this.data.Image, value)) { this.data.Image = value; this.Changed(AppearancePropFlags.Image); } } }
		public Image ImageBackground { get { return this.data.ImageBackground; } set { if (this.data.ImageBackground != value) { this.data.ImageBackground = value; this.Changed(AppearancePropFlags.ImageBackground); } } }
		public ImageBackgroundStyle ImageBackgroundStyle { get { return this.data.ImageBackgroundStyle; } set { if (this.data.ImageBackgroundStyle != value) { this.data.ImageBackgroundStyle = value; this.Changed(AppearancePropFlags.ImageBackgroundStyle); } } }
		public ImageBackgroundOrigin ImageBackgroundOrigin { get { return this.data.ImageBackgroundOrigin; } set { if (this.data.ImageBackgroundOrigin != value) { this.data.ImageBackgroundOrigin = value; this.Changed(AppearancePropFlags.ImageBackgroundOrigin); } } }
		public HAlign ImageHAlign { get { return this.data.ImageHAlign; } set { if (this.data.ImageHAlign != value) { this.data.ImageHAlign = value; this.Changed(AppearancePropFlags.ImageHAlign); } } }
		public VAlign ImageVAlign { get { return this.data.ImageVAlign; } set { if (this.data.ImageVAlign != value) { this.data.ImageVAlign = value; this.Changed(AppearancePropFlags.ImageVAlign); } } }
		public HAlign TextHAlign { get { return this.data.TextHAlign; } set { if (this.data.TextHAlign != value) { this.data.TextHAlign = value; this.Changed(AppearancePropFlags.TextHAlign); } } }
		public VAlign TextVAlign { get { return this.data.TextVAlign; } set { if (this.data.TextVAlign != value) { this.data.TextVAlign = value; this.Changed(AppearancePropFlags.TextVAlign); } } }
		public TextTrimming TextTrimming { get { return this.data.TextTrimming; } set { if (this.data.TextTrimming != value) { this.data.TextTrimming = value; this.Changed(AppearancePropFlags.TextTrimming); } } }
		public Cursor Cursor { get { return this.data.Cursor; } set { if (this.data.Cursor != value) { this.data.Cursor = value; this.Changed(AppearancePropFlags.Cursor); } } }

		/// <summary>The font settings; changes made through it are reported by the next set property.</summary>
		public FontData FontData { get { return this.data.FontData; } }

		/// <summary>Tells the owners that <paramref name="prop"/> changed.</summary>
		protected void Changed(AppearancePropFlags prop)
		{
			AppearancePropIds id = AppearancePropIds.Appearance;
			if ((prop & AppearancePropFlags.FontData) != 0)
				id = AppearancePropIds.FontData;
			else
			{
				try { id = (AppearancePropIds)Enum.Parse(typeof(AppearancePropIds), prop.ToString()); }
				catch (ArgumentException) { }
			}
			this.NotifyPropChange(id);
		}

		public virtual void Reset()
		{
			this.data = new AppearanceData();
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}

		public virtual bool ShouldSerialize()
		{
			AppearancePropFlags all = AppearancePropFlags.AllRenderAndCursor;
			AppearanceData probe = new AppearanceData();
			AppearanceData.Merge(ref probe, ref this.data, ref all);
			return all != AppearancePropFlags.AllRenderAndCursor;
		}

		public virtual AppearanceBase Clone()
		{
			Appearance clone = new Appearance(this.Key);
			clone.data = this.data;
			if (this.data.HasFontData)
				clone.data = CloneFont(this.data);
			return clone;
		}

		private static AppearanceData CloneFont(AppearanceData source)
		{
			AppearanceData copy = new AppearanceData();
			AppearancePropFlags all = AppearancePropFlags.AllRenderAndCursor;
			AppearanceData.Merge(ref copy, ref source, ref all);
			return copy;
		}

		public override string ToString()
		{
			return this.Key != null ? this.Key : base.ToString();
		}
	}

	/// <summary>The appearance that controls and their sub-objects create and share.</summary>
	[Serializable]
	public partial class Appearance : AppearanceBase
	{
		public Appearance() { }

		public Appearance(string key) : base(key) { }

		protected override void OnDispose()
		{
			base.OnDispose();
		}
	}

	/// <summary>The ids that an appearance's change notification carries.</summary>
	public enum AppearancePropIds
	{
		Appearance = 0,
		BackColor, BackColor2, BackColorDisabled, BackColorDisabled2, BackGradientStyle, BackGradientAlignment,
		BackColorAlpha, BorderColor, BorderColor3DBase, BorderAlpha, ForeColor, ForeColorDisabled, FontData,
		Image, ImageAlpha, ImageHAlign, ImageVAlign, ImageBackground, ImageBackgroundStyle, ImageBackgroundOrigin,
		TextHAlign, TextVAlign, TextTrimming, AlphaLevel, ForegroundAlpha, ThemedElementAlpha, Cursor,
		FontName, FontSize, BackHatchStyle,
		Font, FontSizeDelta, CaptionAppearanceState, CaptionOptions, CaptionStyle, MultiCaptionOptions, MultiCaptionVerticalAlign,
	}

	#endregion AppearanceBase / Appearance

	#region AppearancesCollection

	/// <summary>The shared appearances of a control or component, by key.</summary>
	public partial class AppearancesCollection : KeyedSubObjectsCollectionBase
	{
		private IImageListProvider imageListProvider;

		public AppearancesCollection(IImageListProvider imageListProvider)
		{
			this.imageListProvider = imageListProvider;
		}

		public IImageListProvider ImageListProvider { get { return this.imageListProvider; } }

		protected override int InitialCapacity { get { return 5; } }

		public override bool IsReadOnly { get { return false; } }

		public Appearance this[int index] { get { return (Appearance)this.GetItem(index); } }

		public Appearance this[string key] { get { return (Appearance)this.GetItem(key); } }

		public Appearance Add(string key)
		{
			Appearance appearance = new Appearance(key);
			this.Add(appearance);
			return appearance;
		}

		public int Add(Appearance appearance)
		{
			int index = this.InternalAdd(appearance);
			this.NotifyPropChange(AppearancePropIds.Appearance);
			return index;
		}

		public void Remove(Appearance appearance)
		{
			this.InternalRemove(appearance);
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}

		public void Clear()
		{
			this.InternalClear();
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}
	}

	#endregion AppearancesCollection

	#region AppearanceHolder

	/// <summary>
	/// Holds the appearance of one property: an appearance of its own, or one of the collection's. Changes
	/// of the held appearance are passed on to the holder's owner.
	/// </summary>
	public partial class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;
		private AppearancesCollection collection;

		public AppearanceHolder() { }

		/// <summary>The collection that the held appearance may come from.</summary>
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set { this.collection = value; }
		}

		/// <summary>The held appearance, created on first use.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Attach(new Infragistics.Win.Appearance());
				return this.appearance;
			}
			set
			{
				if (value == this.appearance)
					return;
				this.Detach();
				if (value != null)
					this.Attach(value);
				this.NotifyPropChange(AppearancePropIds.Appearance);
			}
		}

		public AppearanceBase RootAppearance { get { return this.appearance; } }

		public bool HasAppearance { get { return this.appearance != null; } }

		public bool ShouldSerialize()
		{
			return this.appearance != null && (this.appearance.ShouldSerialize() || this.IsFromCollection);
		}

		private bool IsFromCollection
		{
			get { return this.collection != null && this.appearance != null && this.appearance.Key != null && this.collection.Exists(this.appearance.Key); }
		}

		public void Reset()
		{
			if (this.appearance == null)
				return;
			this.Detach();
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}

		public AppearanceHolder Clone()
		{
			AppearanceHolder clone = new AppearanceHolder();
			clone.collection = this.collection;
			if (this.appearance != null)
				clone.Attach(this.IsFromCollection ? this.appearance : this.appearance.Clone());
			return clone;
		}

		public void InitializeFrom(AppearanceHolder source)
		{
			this.Detach();
			if (source != null && source.appearance != null)
				this.Attach(source.IsFromCollection ? source.appearance : source.appearance.Clone());
		}

		private void Attach(AppearanceBase value)
		{
			this.appearance = value;
			this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		private void Detach()
		{
			if (this.appearance != null)
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.appearance = null;
		}

		/// <summary>Hands on the held appearance's change as it is, so listeners see the appearance as its source.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(propChange);
		}

		protected override void OnDispose()
		{
			this.Detach();
			base.OnDispose();
		}
	}

	#endregion AppearanceHolder
}
