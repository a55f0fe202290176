// Stand-in for members of the suite's core library (Infragistics.Win) that the schedule part
// calls: reuse of child elements by context, typed element enumeration, font property ids, text and
// button element settings, tool tip colours, drawing helpers, editor conversions and the element
// filters of a control. Written from Infragistics.Win.UltraWinSchedule's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The ids that a font's change notification carries.</summary>
	public enum FontDataPropIds
	{
		Bold, Italic, Name, Size, SizeInPoints, Strikeout, Underline,
	}

	public abstract partial class UIElement
	{
		/// <summary>The element's rectangle, set without laying out its children again.</summary>
		protected Rectangle rectValue
		{
			get { return this.rect; }
			set { this.rect = value; }
		}

		/// <summary>Whether <paramref name="point"/> (client coordinates) lies in the element.</summary>
		public bool PointInElement(Point point)
		{
			return this.Rect.Contains(point);
		}

		/// <summary>Whether <paramref name="point"/> lies in the element, or only in its visible part when clipping is not ignored.</summary>
		public bool PointInElement(Point point, bool ignoreClipping)
		{
			if (!this.Rect.Contains(point))
				return false;
			if (ignoreClipping)
				return true;
			for (UIElement parent = this.Parent; parent != null; parent = parent.Parent)
			{
				if (!parent.Rect.Contains(point))
					return false;
			}
			return true;
		}

		/// <summary>Draws the element and its descendants onto <paramref name="graphics"/>, as for a printed page.</summary>
		public void Print(Graphics graphics, bool clipText)
		{
			this.Draw(graphics, this.Rect, false, AlphaBlendMode.Disabled);
		}
	}

	public partial class UIElementsCollection
	{
		/// <summary>Enumerates the elements typed.</summary>
		public new UIElementEnumerator GetEnumerator()
		{
			return new UIElementEnumerator(this);
		}

		/// <summary>An enumerator over the elements of a collection.</summary>
		public class UIElementEnumerator : IEnumerator
		{
			private UIElementsCollection collection;
			private int index = -1;

			public UIElementEnumerator(UIElementsCollection collection)
			{
				this.collection = collection;
			}

			public UIElement Current { get { return this.collection[this.index]; } }

			object IEnumerator.Current { get { return this.Current; } }

			public bool MoveNext()
			{
				if (this.index >= this.collection.Count - 1)
					return false;
				this.index++;
				return true;
			}

			public void Reset()
			{
				this.index = -1;
			}
		}
	}

	public abstract partial class ControlUIElementBase
	{
		/// <summary>Hands the key to the control's key handling, as a key press on <paramref name="control"/>.</summary>
		public void ProcessKeyDown(Control control, KeyEventArgs e)
		{
			this.ProcessKeyDown(e);
		}

		/// <summary>Makes <paramref name="element"/> get the mouse messages until the button is released.</summary>
		public void CaptureMouseForElement(UIElement element)
		{
			this.captureElement = element;
			if (element != null)
				controlElementWithMouseCapture = this;
			else if (controlElementWithMouseCapture == this)
				controlElementWithMouseCapture = null;
			if (this.Control != null)
				this.Control.Capture = element != null;
		}
	}

	public partial class TextUIElement
	{
		private VAlign textVAlign = VAlign.Default;

		/// <summary>A vertical alignment that takes the place of the appearance's.</summary>
		public VAlign TextVAlign { get { return this.textVAlign; } set { this.textVAlign = value; } }
	}

	/// <summary>The text element of an editor that shows its value as text; it shows the editor element's current text.</summary>
	public partial class EditorWithTextDisplayTextUIElement : TextUIElement
	{
		public EditorWithTextDisplayTextUIElement(UIElement parent, string text) : base(parent, text) { }

		public override string Text
		{
			get
			{
				EditorWithTextUIElement editorElement = this.Parent as EditorWithTextUIElement;
				return editorElement != null ? editorElement.Text : base.Text;
			}
			set { base.Text = value; }
		}
	}

	public partial class ButtonUIElement
	{
		private string text;
		private HAlign textHAlign = HAlign.Default;
		private VAlign textVAlign = VAlign.Default;

		/// <summary>The caption drawn on the button.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				if (this.text == value)
					return;
				this.text = value;
				this.DirtyChildElements();
			}
		}

		public HAlign TextHAlign { get { return this.textHAlign; } set { this.textHAlign = value; } }

		public VAlign TextVAlign { get { return this.textVAlign; } set { this.textVAlign = value; } }

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;
			if (this.text == null || this.text.Length == 0)
				return;
			TextUIElement textElement = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
			if (textElement == null)
				textElement = new TextUIElement(this, this.text);
			textElement.Text = this.text;
			textElement.TextHAlign = this.textHAlign;
			textElement.TextVAlign = this.textVAlign;
			textElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add(textElement);
		}
	}

	public partial class ScrollButtonUIElement
	{
		private bool drawFilledScrollArrow = true;

		/// <summary>A scroll button that repeats its click while held: after <paramref name="initialAutoRepeatDelay"/> ms, then every <paramref name="autoRepeatDelay"/> ms.</summary>
		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButton, int autoRepeatDelay, int initialAutoRepeatDelay)
			: this(parent, scrollButton)
		{
			this.autoRepeatDelay = autoRepeatDelay;
			this.initialAutoRepeatDelay = initialAutoRepeatDelay;
			this.autoScrollEnabled = true;
		}

		/// <summary>The direction of the arrow.</summary>
		public ScrollButton ScrollButtonType
		{
			get { return this.ScrollButton; }
			set { this.ScrollButton = value; }
		}

		/// <summary>Whether the arrow is drawn filled.</summary>
		public bool DrawFilledScrollArrow { get { return this.drawFilledScrollArrow; } set { this.drawFilledScrollArrow = value; } }

		/// <summary>Stops the repeating click and lets go of the mouse.</summary>
		protected void ResetCaptureFlags()
		{
			if (this.repeatTimer != null)
				this.repeatTimer.Stop();
			ControlUIElementBase controlElement = this.ControlElement;
			if (controlElement != null && controlElement.ElementWithMouseCapture == this)
				controlElement.CaptureMouseForElement(null);
		}
	}

	public partial class ToolTip
	{
		/// <summary>Shows the text over <paramref name="screenRect"/>.</summary>
		public void Show(Rectangle screenRect)
		{
			this.Show(screenRect.Location);
		}
	}

	public static partial class DrawUtility
	{
		/// <summary>A grey copy of <paramref name="image"/> for a disabled element; <paramref name="transparentColor"/> stays transparent.</summary>
		public static Image CreateDisabledImage(Image image, Color transparentColor)
		{
			if (image == null)
				return null;
			Bitmap bitmap = new Bitmap(image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (ImageAttributes attributes = new ImageAttributes())
			{
				float third = 1f / 3f;
				attributes.SetColorMatrix(new ColorMatrix(new float[][] {
					new float[] { third, third, third, 0, 0 },
					new float[] { third, third, third, 0, 0 },
					new float[] { third, third, third, 0, 0 },
					new float[] { 0, 0, 0, 0.5f, 0 },
					new float[] { 0.2f, 0.2f, 0.2f, 0, 1 } }));
				if (!transparentColor.IsEmpty && transparentColor != Color.Transparent)
					attributes.SetColorKey(transparentColor, transparentColor);
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
			return bitmap;
		}

		/// <summary>The grey of the same brightness as <paramref name="color"/>.</summary>
		public static Color ConvertToGrayScale(Color color)
		{
			int grey = (int)Math.Round(color.R * 0.299 + color.G * 0.587 + color.B * 0.114);
			return Color.FromArgb(color.A, grey, grey, grey);
		}

		/// <summary>Fills <paramref name="rect"/> with the back colour as the colour mode prints it: grey without colour print.</summary>
		public static void DrawBackColor(Control control, Graphics graphics, ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect,
			bool enabled, AlphaBlendMode alphaBlendMode, ColorRenderMode colorRenderMode)
		{
			if (colorRenderMode != ColorRenderMode.AsSet)
			{
				appearance.BackColor = ConvertToGrayScale(appearance.BackColor);
				appearance.BackColor2 = ConvertToGrayScale(appearance.BackColor2);
			}
			DrawBackColor(control, graphics, ref appearance, rect, invalidRect, enabled, alphaBlendMode);
		}

		/// <summary>A graphics object to measure with for the control of <paramref name="element"/>.</summary>
		public static Graphics GetCachedGraphics(ControlUIElementBase element)
		{
			return GetCachedGraphics(element != null ? element.Control : null);
		}
	}

	public static partial class Utilities
	{
		/// <summary>Sorts <paramref name="list"/> in place with a stable merge sort.</summary>
		public static void SortMerge(IList list, IComparer comparer)
		{
			if (list == null || list.Count < 2)
				return;
			object[] items = new object[list.Count];
			list.CopyTo(items, 0);
			object[] buffer = new object[items.Length];
			MergeSort(items, buffer, 0, items.Length, comparer);
			for (int i = 0; i < items.Length; i++)
				list[i] = items[i];
		}

		private static void MergeSort(object[] items, object[] buffer, int start, int end, IComparer comparer)
		{
			if (end - start < 2)
				return;
			int middle = (start + end) / 2;
			MergeSort(items, buffer, start, middle, comparer);
			MergeSort(items, buffer, middle, end, comparer);
			int left = start, right = middle, k = start;
			while (left < middle && right < end)
				buffer[k++] = comparer.Compare(items[right], items[left]) < 0 ? items[right++] : items[left++];
			while (left < middle)
				buffer[k++] = items[left++];
			while (right < end)
				buffer[k++] = items[right++];
			Array.Copy(buffer, start, items, start, end - start);
		}

		/// <summary>The time zones of the system, as System.TimeZoneInfo objects.</summary>
		public static ArrayList GetTimeZones()
		{
			return new ArrayList(TimeZoneInfo.GetSystemTimeZones());
		}

		/// <summary>A timer that belongs to <paramref name="container"/>.</summary>
		public static Timer CreateTimer(IContainer container)
		{
			return container != null ? new Timer(container) : new Timer();
		}
	}

	public static partial class DataBindingUtils
	{
		/// <summary>The object that stands for a list item when items are compared: the row of a row view, the item otherwise.</summary>
		public static object GetObjectForComparison(object listObject)
		{
			System.Data.DataRowView rowView = listObject as System.Data.DataRowView;
			return rowView != null ? rowView.Row : listObject;
		}

		/// <summary>The property name at the end of a data member path ("Table.Column" gives "Column").</summary>
		public static string StripMember(string member)
		{
			if (member == null)
				return null;
			int index = member.LastIndexOf('.');
			return index >= 0 ? member.Substring(index + 1) : member;
		}

		/// <summary>
		/// Converts a bound value to <paramref name="destinationType"/>: DBNull and null give null, dates are
		/// written and read with <paramref name="format"/> when there is one. <paramref name="usedFormat"/> tells
		/// whether the format was used.
		/// </summary>
		public static object DataBindConvert(object source, Type destinationType, System.Globalization.CultureInfo culture,
			string format, IFormatProvider formatProvider, out bool usedFormat)
		{
			usedFormat = false;
			if (source == null || source is DBNull || destinationType == null)
				return source is DBNull && destinationType == typeof(object) ? source : null;
			Type type = Nullable.GetUnderlyingType(destinationType) ?? destinationType;
			if (type.IsInstanceOfType(source))
				return source;
			IFormatProvider provider = formatProvider ?? culture;
			if (type == typeof(string))
			{
				IFormattable formattable = source as IFormattable;
				usedFormat = formattable != null && !string.IsNullOrEmpty(format);
				return usedFormat ? formattable.ToString(format, provider) : Convert.ToString(source, provider);
			}
			string text = source as string;
			if (text != null && type == typeof(DateTime) && !string.IsNullOrEmpty(format))
			{
				usedFormat = true;
				return DateTime.ParseExact(text, format, provider);
			}
			if (type.IsEnum)
				return text != null ? Enum.Parse(type, text) : Enum.ToObject(type, source);
			if (type == typeof(Guid))
				return text != null ? new Guid(text) : source;
			return Convert.ChangeType(source, type, provider);
		}
	}

	public static partial class XPThemes
	{
		/// <summary>Whether the application draws with the OS theme; never here, as Mono draws classic controls.</summary>
		public static bool IsAppThemed { get { return false; } }

		/// <summary>The name of the OS theme in use; none.</summary>
		public static string CurrentThemeName { get { return null; } }

		/// <summary>The themed edit box.</summary>
		public static class Edit
		{
			/// <summary>Draws a themed edit area; false, as no theme is drawn, so the caller draws it.</summary>
			public static bool DrawEditArea(ThemedEdit.EditState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				return false;
			}
		}
	}

	/// <summary>The states of a themed edit box.</summary>
	public static class ThemedEdit
	{
		public enum EditState { Normal, Hot, Selected, Disabled, Focused, ReadOnly, Assist }
	}

	/// <summary>An appearance that stands for another one, its root.</summary>
	public partial class LinkedAppearance : AppearanceBase
	{
		private AppearanceBase rootAppearance;

		public LinkedAppearance(AppearanceBase rootAppearance)
		{
			this.rootAppearance = rootAppearance;
			if (rootAppearance != null)
				this.data = rootAppearance.Data;
		}

		public AppearanceBase RootAppearance { get { return this.rootAppearance; } }
	}

	public abstract partial class AppearanceBase
	{
		/// <summary>All the properties an appearance can set.</summary>
		public const AppearancePropFlags AllProps = AppearancePropFlags.AllRenderAndCursor;

		public Color BackColorDisabled2 { get { return this.data.BackColorDisabled2; } set { if (this.data.BackColorDisabled2 != value) { this.data.BackColorDisabled2 = value; this.Changed(AppearancePropFlags.BackColorDisabled2); } } }
		public Alpha ImageBackgroundAlpha { get { return this.data.ImageBackgroundAlpha; } set { if (this.data.ImageBackgroundAlpha != value) { this.data.ImageBackgroundAlpha = value; this.Changed(AppearancePropFlags.ImageBackgroundAlpha); } } }
		public BackHatchStyle BackHatchStyle { get { return this.data.BackHatchStyle; } set { if (this.data.BackHatchStyle != value) { this.data.BackHatchStyle = value; this.Changed(AppearancePropFlags.BackHatchStyle); } } }
	}

	public partial class AppearancesCollection
	{
		/// <summary>Adds a copy of each appearance of <paramref name="source"/> whose key this collection does not hold yet.</summary>
		public void CloneAndAppendContents(AppearancesCollection source)
		{
			if (source == null)
				return;
			for (int i = 0; i < source.Count; i++)
			{
				Appearance appearance = source[i];
				if (appearance.Key != null && this.Exists(appearance.Key))
					continue;
				this.Add((Appearance)appearance.Clone());
			}
		}
	}

	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>Converts <paramref name="sourceVal"/> through the data filter, then by type; whether it converted is not asked.</summary>
		public object GetDataFilteredDestinationValue(object sourceVal, ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			bool isValid;
			return this.GetDataFilteredDestinationValue(sourceVal, direction, out isValid, owner, ownerContext);
		}

		/// <summary>Converts what is being edited: the edit text while in edit mode or when it goes to the editor, the value otherwise.</summary>
		public object GetDataFilteredDestinationValue(ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			object source = direction == ConversionDirection.DisplayToEditor || this.IsInEditMode ? (object)this.CurrentEditText : this.Value;
			return this.GetDataFilteredDestinationValue(source, direction, out isValidConversion, owner, ownerContext);
		}

		/// <summary>The size the element of <paramref name="ownerContext"/> needs, with no limit on the text width.</summary>
		public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders)
		{
			return this.GetSize(owner, ownerContext, valueOnly, full, borders, 0);
		}

		/// <summary>Whether the editor's text can be selected: only an editor with a text box.</summary>
		public bool SupportsSelectableText { get { return this is EditorWithText; } }

		/// <summary>Raises ValueChanged.</summary>
		protected void RaiseValueChangedEvent()
		{
			this.OnValueChanged();
		}

		/// <summary>The editor's value in the data type of the owner's value.</summary>
		protected object ValueToDataValue(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Type type = owner != null ? owner.GetDataType(ownerContext) : null;
			if (value == null || value is DBNull || type == null || type.IsInstanceOfType(value))
				return value;
			Type underlying = Nullable.GetUnderlyingType(type);
			if (underlying != null)
				type = underlying;
			try
			{
				return Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture);
			}
			catch (InvalidCastException) { return value; }
			catch (FormatException) { return value; }
			catch (OverflowException) { return value; }
		}

		/// <summary>The border the owner gives <paramref name="element"/>, none when the owner gives none.</summary>
		public static UIElementBorderStyle CalculateBorderStyle(EmbeddableUIElementBase element)
		{
			UIElementBorderStyle style;
			if (element != null && element.Owner != null && element.DrawOuterBorders && element.Owner.GetBorderStyle(element.OwnerContext, out style))
				return style;
			return UIElementBorderStyle.None;
		}
	}

	public abstract partial class EmbeddableEditorOwnerBase
	{
		/// <summary>Fills the appearance of <paramref name="area"/>, no custom area.</summary>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking)
		{
			return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, null);
		}

		/// <summary>Fills the appearance of the whole element.</summary>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking)
		{
			return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, hotTracking, null);
		}
	}

	public partial class EditorWithText
	{
		private bool acceptsReturn;

		/// <summary>The text that shows <paramref name="value"/> in the text box: its display conversion through the owner.</summary>
		private string ValueToEditText(object value)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			bool valid;
			object text = element != null
				? this.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToDisplay, out valid, element.Owner, element.OwnerContext)
				: null;
			return text != null ? text.ToString() : value.ToString();
		}

		/// <summary>Whether Enter makes a new line in the text box.</summary>
		public bool AcceptsReturn { get { return this.acceptsReturn; } set { this.acceptsReturn = value; } }
	}

	public abstract partial class EmbeddableUIElementBase
	{
		/// <summary>Whether the pointer is over the element.</summary>
		public bool IsMouseOverElement
		{
			get
			{
				Control control = this.Control;
				return control != null && !control.IsDisposed && this.Rect.Contains(control.PointToClient(Control.MousePosition));
			}
		}

		/// <summary>Whether the element is drawn hot: the pointer is over it.</summary>
		public bool IsHotTracking { get { return this.IsMouseOverElement; } }

		/// <summary>Tells the owner of the press on <paramref name="element"/>; true when the owner ate it.</summary>
		public bool RaiseMouseDownEvent(EmbeddableUIElementBase element, MouseEventArgs e, bool isButton)
		{
			if (this.Owner == null)
				return false;
			this.Owner.OnEditorMouseDown(element, new EmbeddableMouseDownEventArgs(e));
			return false;
		}
	}

	public abstract partial class UltraControlBase
	{
		/// <summary>Moves the focus to the next (or previous) control in the tab order of the form; false when none took it.</summary>
		protected bool SetFocusToNextControl(bool forward)
		{
			Control form = this.FindForm();
			return form != null && form.SelectNextControl(this, forward, true, true, true);
		}

		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;

		/// <summary>The filter that may draw elements in place of their own drawing.</summary>
		[Browsable(false)]
		public IUIElementDrawFilter DrawFilter { get { return this.drawFilter; } set { this.drawFilter = value; this.Invalidate(); } }

		/// <summary>The filter that may change the child elements an element creates.</summary>
		[Browsable(false)]
		public IUIElementCreationFilter CreationFilter { get { return this.creationFilter; } set { this.creationFilter = value; this.Invalidate(); } }
	}
}
