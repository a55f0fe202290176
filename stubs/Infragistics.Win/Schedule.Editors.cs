// Stand-in for the embeddable editors of the suite's core library (Infragistics.Win) that the schedule
// part calls: an owner supplies an editor's value, appearance and settings for an owner context; the
// editor creates the element that shows the value, and edits it in place in a text box over that element
// (EditorWithText), with an optional drop-down.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The area of an embedded editor whose appearance is resolved.</summary>
	public enum EmbeddableEditorArea
	{
		Default,
		Text,
		Button,
		SpinButton,
		DateButton,
		Body,
	}

	/// <summary>The direction of a value conversion of an editor.</summary>
	public enum ConversionDirection
	{
		EditorToOwner,
		OwnerToEditor,
		EditorToDisplay,
		DisplayToEditor,
	}

	/// <summary>Converts values as they pass between an editor, its owner and its display.</summary>
	public interface IEditorDataFilter
	{
		object Convert(EditorDataFilterConvertArgs args);
	}

	/// <summary>The value an IEditorDataFilter converts.</summary>
	public partial class EditorDataFilterConvertArgs
	{
		public EditorDataFilterConvertArgs(ConversionDirection direction, object value, Type destinationType)
		{
			this.Direction = direction;
			this.Value = value;
			this.DestinationType = destinationType;
		}

		public ConversionDirection Direction;
		public object Value;
		public Type DestinationType;
		public bool Handled;
		public bool IsValid = true;
	}

	/// <summary>A control that exposes the editor it edits with.</summary>
	public interface IProvidesEmbeddableEditor
	{
		EmbeddableEditorBase Editor { get; }
	}

	public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

	/// <summary>Lets a handler keep an editor in edit mode.</summary>
	public partial class BeforeExitEditModeEventArgs : CancelEventArgs
	{
		private bool forceExit;
		private bool applyChanges;

		public BeforeExitEditModeEventArgs(bool forceExit, bool applyChanges)
		{
			this.forceExit = forceExit;
			this.applyChanges = applyChanges;
		}

		public bool ForceExit { get { return this.forceExit; } }
		public bool ApplyChanges { get { return this.applyChanges; } set { this.applyChanges = value; } }
	}

	/// <summary>Supplies the value and settings of an embedded editor for each owner context.</summary>
	public abstract partial class EmbeddableEditorOwnerBase
	{
		public event KeyEventHandler KeyDown;
		public event KeyPressEventHandler KeyPress;
		public event KeyEventHandler KeyUp;

		public virtual object GetValue(object ownerContext) { return null; }
		public virtual Type GetDataType(object ownerContext) { return typeof(string); }
		public virtual Control GetControl(object ownerContext) { return null; }
		public virtual EmbeddableEditorBase GetEditor(object ownerContext) { return null; }
		public virtual EmbeddableUIElementBase GetEditorElement(object ownerContext) { return null; }
		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider) { format = null; provider = null; }
		public virtual bool IsEnabled(object ownerContext) { return true; }
		public virtual bool IsReadOnly(object ownerContext) { return false; }
		public virtual bool IsNullable(object ownerContext) { return true; }
		public virtual bool GetNullText(object ownerContext, out string nullText) { nullText = null; return false; }
		public virtual object GetMaxValue(object ownerContext) { return null; }
		public virtual object GetMinValue(object ownerContext) { return null; }
		public virtual bool IsMultiLine(object ownerContext) { return false; }
		public virtual bool WrapText(object ownerContext) { return false; }
		public virtual bool ShouldDrawFocus(object ownerContext) { return false; }
		public virtual bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle) { borderStyle = UIElementBorderStyle.Default; return false; }
		public virtual bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle) { buttonStyle = UIElementButtonStyle.Default; return false; }
		public virtual Size GetDropDownListOffset(object ownerContext) { return Size.Empty; }
		public virtual EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext) { return EmbeddableElementDisplayStyle.Standard; }
		public virtual DefaultableBoolean DrawAsActive(object ownerContext) { return DefaultableBoolean.Default; }
		public virtual bool EnterEditModeOnClick(object ownerContext) { return true; }
		public virtual bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element) { return false; }
		public virtual bool DesignMode { get { return false; } }

		/// <summary>Fills the appearance of <paramref name="area"/>; returns true when the owner resolved it.</summary>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			return false;
		}

		/// <summary>Called when an editor is about to edit <paramref name="ownerContext"/>; false keeps it out of edit mode.</summary>
		public virtual bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, object ownerContext) { return true; }

		/// <summary>Called when the user double-clicks the element of <paramref name="ownerContext"/>.</summary>
		public virtual void OnEditorDoubleClick(EmbeddableEditorBase editor, object ownerContext) { }

		/// <summary>Hands keys that reach the owner's control to the editor in edit mode.</summary>
		public void RaiseKeyDown(KeyEventArgs e) { KeyEventHandler h = this.KeyDown; if (h != null) h(this, e); }
		public void RaiseKeyPress(KeyPressEventArgs e) { KeyPressEventHandler h = this.KeyPress; if (h != null) h(this, e); }
		public void RaiseKeyUp(KeyEventArgs e) { KeyEventHandler h = this.KeyUp; if (h != null) h(this, e); }
	}

	/// <summary>The text box an editor edits in, placed over the element being edited.</summary>
	public partial class EmbeddableTextBox : TextBox
	{
		private bool disableOwnerOnLeaveNotification;
		internal EmbeddableEditorBase Editor;

		/// <summary>When set, the next loss of focus doesn't end the edit (a drop-down takes the focus).</summary>
		public bool DisableOwnerOnLeaveNotification
		{
			get { return this.disableOwnerOnLeaveNotification; }
			set { this.disableOwnerOnLeaveNotification = value; }
		}

		/// <summary>
		/// Escape is the editor's while its list is dropped down (it closes the list), not the form's Cancel button's; Tab and
		/// Shift+Tab are the editor's when its owner maps them (a calendar combo moves the focus on from itself), not the form's.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			EmbeddableUIElementBase element = this.Editor != null ? this.Editor.ElementBeingEdited : null;
			return (keyData == Keys.Escape && this.Editor != null && this.Editor.IsDroppedDown)
				|| ((keyData & ~Keys.Shift) == Keys.Tab && element != null && element.Owner.IsKeyMapped(keyData, element)) || base.IsInputKey(keyData);
		}
	}

	/// <summary>Displays and edits a value for owners; the base of the suite's editors.</summary>
	public abstract partial class EmbeddableEditorBase : IDisposable
	{
		private EmbeddableEditorOwnerBase defaultOwner;
		private EmbeddableUIElementBase elementBeingEdited;
		private bool isEnteringEditMode;
		private bool isDroppedDown;
		private object value;
		private IEditorDataFilter dataFilter;

		public event CancelEventHandler BeforeEnterEditMode;
		public event EventHandler AfterEnterEditMode;
		public event BeforeExitEditModeEventHandler BeforeExitEditMode;
		public event EventHandler AfterExitEditMode;
		public event EventHandler ValueChanged;
		public event KeyEventHandler KeyDown;
		public event KeyPressEventHandler KeyPress;
		public event KeyEventHandler KeyUp;

		protected EmbeddableEditorBase() { }

		protected EmbeddableEditorBase(EmbeddableEditorOwnerBase defaultOwner)
		{
			this.defaultOwner = defaultOwner;
		}

		public EmbeddableEditorOwnerBase DefaultOwner { get { return this.defaultOwner; } }

		public abstract EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement);

		public EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			EmbeddableUIElementBase previousElement)
		{
			return this.GetEmbeddableElement(parentElement, owner, ownerContext, true, false, true, false, previousElement);
		}

		public abstract Type GetEmbeddableElementType();

		public virtual EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			EmbeddableEditorBase clone = (EmbeddableEditorBase)this.MemberwiseClone();
			clone.defaultOwner = defaultOwner ?? this.defaultOwner;
			clone.elementBeingEdited = null;
			clone.isDroppedDown = false;
			return clone;
		}

		/// <summary>Copies the settings of <paramref name="source"/> to this editor.</summary>
		public virtual void InitializeFrom(EmbeddableEditorBase source)
		{
			if (source != null)
				this.dataFilter = source.dataFilter;
		}

		public virtual bool CanEditType(Type type) { return type == typeof(string); }
		public virtual bool CanRenderType(Type type) { return true; }
		public virtual bool CanFocus { get { return true; } }
		public virtual bool SupportsDropDown { get { return false; } }
		public virtual bool IsInputKey(Keys keyData) { return false; }

		public IEditorDataFilter DataFilter { get { return this.dataFilter; } set { this.dataFilter = value; } }

		public bool IsInEditMode { get { return this.elementBeingEdited != null && !this.isEnteringEditMode; } }
		public bool IsEnteringEditMode { get { return this.isEnteringEditMode; } }
		public EmbeddableUIElementBase ElementBeingEdited { get { return this.elementBeingEdited; } }
		public bool IsDroppedDown { get { return this.isDroppedDown; } }

		/// <summary>The value being edited; outside edit mode, the owner's value.</summary>
		public virtual object Value
		{
			get
			{
				if (this.elementBeingEdited != null)
					return this.GetEditorValue();
				return this.value;
			}
			set
			{
				if (object.Equals(this.value, value))
					return;
				this.value = value;
				this.SetEditorValueInternal(value);
				this.OnValueChanged();
			}
		}

		/// <summary>Whether the edit text converts to a valid value.</summary>
		public virtual bool IsValid
		{
			get
			{
				string message;
				return this.IsDestinationValueValid(ConversionDirection.EditorToOwner, this.Value,
					this.elementBeingEdited != null ? this.elementBeingEdited.Owner : this.defaultOwner,
					this.elementBeingEdited != null ? this.elementBeingEdited.OwnerContext : null, out message);
			}
		}

		/// <summary>Sets the edit value without raising ValueChanged.</summary>
		public virtual void SetEditorValueInternal(object newVal)
		{
			this.value = newVal;
		}

		protected virtual object GetEditorValue() { return this.value; }

		protected virtual void OnValueChanged()
		{
			EventHandler h = this.ValueChanged;
			if (h != null)
				h(this, EventArgs.Empty);
		}

		protected virtual bool IsDestinationValueValid(ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner,
			object ownerContext, out string message)
		{
			message = null;
			return true;
		}

		protected virtual object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType,
			out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			isValidConversion = true;
			if (sourceVal == null || destinationType == null || destinationType.IsInstanceOfType(sourceVal))
				return sourceVal;
			try
			{
				if (destinationType == typeof(string))
					return Convert.ToString(sourceVal, CultureInfo.CurrentCulture);
				return Convert.ChangeType(sourceVal, destinationType, CultureInfo.CurrentCulture);
			}
			catch (Exception)
			{
				isValidConversion = false;
				return null;
			}
		}

		/// <summary>Converts <paramref name="sourceVal"/> through the data filter, then by type.</summary>
		public object GetDataFilteredDestinationValue(object sourceVal, ConversionDirection direction, out bool isValidConversion,
			EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Type destinationType = direction == ConversionDirection.EditorToOwner && owner != null ? owner.GetDataType(ownerContext)
				: direction == ConversionDirection.EditorToDisplay ? typeof(string) : null;
			if (this.dataFilter != null)
			{
				EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(direction, sourceVal, destinationType);
				object converted = this.dataFilter.Convert(args);
				if (args.Handled)
				{
					isValidConversion = args.IsValid;
					return converted;
				}
			}
			// The display side is text: a value that is not text is the editor's already and is handed on as it is.
			if (direction == ConversionDirection.DisplayToEditor && sourceVal != null && !(sourceVal is string))
			{
				isValidConversion = true;
				return sourceVal;
			}
			return this.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
		}

		/// <summary>The size the element of <paramref name="ownerContext"/> needs.</summary>
		public virtual Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders, int maxTextWidth)
		{
			Control control = owner != null ? owner.GetControl(ownerContext) : null;
			Font font = control != null ? control.Font : Control.DefaultFont;
			object val = owner != null ? owner.GetValue(ownerContext) : this.value;
			string text = val == null ? string.Empty : val.ToString();
			Size size = TextRenderer.MeasureText(text.Length == 0 ? "W" : text, font);
			if (maxTextWidth > 0 && size.Width > maxTextWidth)
				size.Width = maxTextWidth;
			if (borders)
				size += new Size(4, 4);
			return size;
		}

		/// <summary>Starts editing the value shown by <paramref name="element"/>; false when it did not start.</summary>
		public virtual bool EnterEditMode(EmbeddableUIElementBase element)
		{
			if (element == null || this.elementBeingEdited != null)
				return false;
			if (!element.Owner.OnEditorBeforeEnterEditMode(this, element.OwnerContext))
				return false;
			CancelEventArgs cancel = new CancelEventArgs();
			CancelEventHandler before = this.BeforeEnterEditMode;
			if (before != null)
				before(this, cancel);
			if (cancel.Cancel)
				return false;
			this.isEnteringEditMode = true;
			this.elementBeingEdited = element;
			this.value = element.Owner.GetValue(element.OwnerContext);
			element.Owner.KeyDown += new KeyEventHandler(this.OnOwnerKeyDown);
			element.Owner.KeyPress += new KeyPressEventHandler(this.OnOwnerKeyPress);
			element.Owner.KeyUp += new KeyEventHandler(this.OnOwnerKeyUp);
			this.OnAfterEnterEditMode();
			this.isEnteringEditMode = false;
			element.DirtyChildElements(true);
			return true;
		}

		protected virtual void OnAfterEnterEditMode()
		{
			EventHandler h = this.AfterEnterEditMode;
			if (h != null)
				h(this, EventArgs.Empty);
		}

		protected virtual void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			BeforeExitEditModeEventHandler h = this.BeforeExitEditMode;
			if (h == null)
				return;
			BeforeExitEditModeEventArgs e = new BeforeExitEditModeEventArgs(forceExit, applyChanges);
			h(this, e);
			if (e.Cancel && !forceExit)
				cancel = true;
		}

		/// <summary>Ends editing; false when a handler kept the editor in edit mode.</summary>
		public virtual bool ExitEditMode(bool forceExit, bool applyChanges)
		{
			EmbeddableUIElementBase element = this.elementBeingEdited;
			if (element == null)
				return true;
			bool cancel = false;
			this.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
			if (cancel)
				return false;
			if (this.isDroppedDown)
				this.CloseUp();
			object edited = this.GetEditorValue();
			// Raised while still in edit mode: the owners' handlers read the element being edited.
			if (applyChanges && !object.Equals(edited, this.value))
			{
				this.value = edited;
				this.OnValueChanged();
			}
			this.OnEndEdit();
			element.Owner.KeyDown -= new KeyEventHandler(this.OnOwnerKeyDown);
			element.Owner.KeyPress -= new KeyPressEventHandler(this.OnOwnerKeyPress);
			element.Owner.KeyUp -= new KeyEventHandler(this.OnOwnerKeyUp);
			this.elementBeingEdited = null;
			EventHandler after = this.AfterExitEditMode;
			if (after != null)
				after(this, EventArgs.Empty);
			if (!element.Disposed)
				element.DirtyChildElements(true);
			return true;
		}

		/// <summary>Releases what edit mode used (the text box of a text editor).</summary>
		protected virtual void OnEndEdit() { }

		public virtual bool Focus()
		{
			Control control = this.elementBeingEdited != null ? this.elementBeingEdited.OwnerControl : null;
			return control != null && control.Focus();
		}

		public bool DropDown()
		{
			if (!this.SupportsDropDown || this.isDroppedDown)
				return false;
			this.isDroppedDown = true;
			if (!this.DoDropDown())
			{
				this.isDroppedDown = false;
				return false;
			}
			return true;
		}

		public void CloseUp()
		{
			if (!this.isDroppedDown)
				return;
			this.DoCloseUp();
			this.isDroppedDown = false;
		}

		protected virtual bool DoDropDown() { return false; }
		protected virtual void DoCloseUp() { }

		protected virtual void OnOwnerKeyDown(object sender, KeyEventArgs e)
		{
			KeyEventHandler h = this.KeyDown;
			if (h != null)
				h(this, e);
		}

		protected virtual void OnOwnerKeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressEventHandler h = this.KeyPress;
			if (h != null)
				h(this, e);
		}

		protected virtual void OnOwnerKeyUp(object sender, KeyEventArgs e)
		{
			KeyEventHandler h = this.KeyUp;
			if (h != null)
				h(this, e);
		}

		internal void RaiseEditorKeyDown(KeyEventArgs e) { this.OnOwnerKeyDown(this, e); }
		internal void RaiseEditorKeyPress(KeyPressEventArgs e) { this.OnOwnerKeyPress(this, e); }
		internal void RaiseEditorKeyUp(KeyEventArgs e) { this.OnOwnerKeyUp(this, e); }

		public virtual void Dispose()
		{
			this.disposed = true;
			if (this.elementBeingEdited != null)
				this.ExitEditMode(true, false);
		}
	}

	/// <summary>The element an editor shows its value in, for one owner context.</summary>
	public abstract partial class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;
		private bool includeEditElements;
		private bool reserveSpaceForEditElements;
		private bool drawOuterBorders;
		private bool isToolTip;

		protected EmbeddableUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement)
		{
			this.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

		/// <summary>Points the element at another owner context, as when it is reused.</summary>
		public virtual void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
			this.includeEditElements = includeEditElements;
			this.reserveSpaceForEditElements = reserveSpaceForEditElements;
			this.drawOuterBorders = drawOuterBorders;
			this.isToolTip = isToolTip;
			this.DirtyChildElements(false);
		}

		public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }
		public EmbeddableEditorBase Editor { get { return this.editor; } }
		public object OwnerContext { get { return this.ownerContext; } }
		public bool IncludeEditElements { get { return this.includeEditElements; } }
		public bool ReserveSpaceForEditElements { get { return this.reserveSpaceForEditElements; } }
		public bool DrawOuterBorders { get { return this.drawOuterBorders; } }
		public bool IsToolTip { get { return this.isToolTip; } }

		/// <summary>The control the owner shows the element in.</summary>
		public Control OwnerControl
		{
			get
			{
				Control control = this.owner != null ? this.owner.GetControl(this.ownerContext) : null;
				return control ?? this.Control;
			}
		}

		public virtual bool IsInEditMode { get { return this.editor != null && this.editor.ElementBeingEdited == this; } }

		/// <summary>Whether the whole value fits in the element.</summary>
		public virtual bool IsDataFullyVisible { get { return true; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.owner != null)
				this.owner.ResolveAppearance(this.ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle style;
				if (this.drawOuterBorders && this.owner != null && this.owner.GetBorderStyle(this.ownerContext, out style))
					return style;
				return UIElementBorderStyle.None;
			}
			set { }
		}

		protected override void OnDoubleClick(bool adjustableArea)
		{
			if (this.owner != null)
				this.owner.OnEditorDoubleClick(this.editor, this.ownerContext);
		}
	}

	/// <summary>Edits text: shows the owner's value as text and edits it in a text box.</summary>
	public partial class EditorWithText : EmbeddableEditorBase
	{
		private EmbeddableTextBox textBox;
		private int selectionStart;
		private int selectionLength;

		public EditorWithText() { }

		public EditorWithText(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner) { }

		/// <summary>The text box of edit mode.</summary>
		public EmbeddableTextBox TextBox
		{
			get
			{
				if (this.textBox == null || this.textBox.IsDisposed)
				{
					this.textBox = new EmbeddableTextBox();
					this.textBox.Editor = this;
					this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
					this.textBox.KeyDown += new KeyEventHandler(this.OnTextBoxKeyDown);
					this.textBox.KeyPress += new KeyPressEventHandler(this.OnTextBoxKeyPress);
					this.textBox.KeyUp += new KeyEventHandler(this.OnTextBoxKeyUp);
					this.textBox.Leave += new EventHandler(this.OnTextBoxLeave);
					this.textBox.TextChanged += new EventHandler(this.OnTextBoxTextChanged);
				}
				return this.textBox;
			}
		}

		protected virtual bool AppliesFormatStringWhenInEditMode { get { return false; } }

		/// <summary>The element whose text is edited while in edit mode.</summary>
		protected virtual EditorWithTextUIElement EditorWithTextUIElement
		{
			get { return this.ElementBeingEdited as EditorWithTextUIElement; }
		}

		public override bool CanEditType(Type type) { return true; }

		public int SelectionStart
		{
			get { return this.textBox != null && this.IsInEditMode ? this.textBox.SelectionStart : this.selectionStart; }
			set { this.selectionStart = value; if (this.textBox != null && this.IsInEditMode) this.textBox.SelectionStart = value; }
		}

		public int SelectionLength
		{
			get { return this.textBox != null && this.IsInEditMode ? this.textBox.SelectionLength : this.selectionLength; }
			set { this.selectionLength = value; if (this.textBox != null && this.IsInEditMode) this.textBox.SelectionLength = value; }
		}

		/// <summary>The text being edited.</summary>
		public override string CurrentEditText
		{
			get { return this.textBox != null && this.IsInEditMode ? this.textBox.Text : this.GetText(this.ElementBeingEdited); }
		}

		/// <summary>The text <paramref name="element"/> shows: the owner's value, formatted by its format info.</summary>
		public virtual string GetText(EmbeddableUIElementBase element)
		{
			if (element == null || element.Owner == null)
				return base.Value == null ? string.Empty : base.Value.ToString();
			object val = element.Owner.GetValue(element.OwnerContext);
			if (val == null || val is DBNull)
			{
				string nullText;
				return element.Owner.GetNullText(element.OwnerContext, out nullText) ? nullText : string.Empty;
			}
			string format;
			IFormatProvider provider;
			element.Owner.GetFormatInfo(element.OwnerContext, out format, out provider);
			IFormattable formattable = val as IFormattable;
			if (formattable != null && !string.IsNullOrEmpty(format))
				return formattable.ToString(format, provider);
			return formattable != null ? formattable.ToString(null, provider) : val.ToString();
		}

		protected override object GetEditorValue()
		{
			if (this.textBox == null || this.ElementBeingEdited == null)
				return base.GetEditorValue();
			bool valid;
			object converted = this.GetDataFilteredDestinationValue(this.textBox.Text, ConversionDirection.EditorToOwner, out valid,
				this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
			return valid ? converted : this.textBox.Text;
		}

		public override void SetEditorValueInternal(object newVal)
		{
			base.SetEditorValueInternal(newVal);
			if (this.textBox != null && this.IsInEditMode)
				this.textBox.Text = this.ValueToEditText(newVal);
		}

		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			EditorWithTextUIElement element = previousElement as EditorWithTextUIElement;
			if (element == null || element.GetType() != typeof(EditorWithTextUIElement))
				return new EditorWithTextUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
			element.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
			return element;
		}

		public override Type GetEmbeddableElementType() { return typeof(EditorWithTextUIElement); }

		/// <summary>Places the text box over the text of the element and gives it the focus.</summary>
		protected override void OnAfterEnterEditMode()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = element.OwnerControl;
			if (control != null)
			{
				UIElement textElement = this.EditorWithTextUIElement ?? element;
				EmbeddableTextBox box = this.TextBox;
				box.Multiline = element.Owner.IsMultiLine(element.OwnerContext);
				box.WordWrap = element.Owner.WrapText(element.OwnerContext);
				box.ReadOnly = element.Owner.IsReadOnly(element.OwnerContext);
				box.Text = this.GetText(element);
				box.Font = control.Font;
				box.Bounds = textElement.RectInsideBorders;
				if (box.Parent != control)
					control.Controls.Add(box);
				box.Visible = true;
				box.BringToFront();
				box.SelectionStart = Math.Min(this.selectionStart, box.TextLength);
				box.SelectionLength = this.selectionLength;
				if (control.ContainsFocus || control.Focused)
					box.Focus();
			}
			base.OnAfterEnterEditMode();
		}

		protected override void OnEndEdit()
		{
			if (this.textBox == null)
				return;
			this.textBox.Visible = false;
			// A box that has the focus (its owner is being left) stays in the owner: out of the form, it would take the focus out
			// of it, and the form would not hand the focus to the control being entered (a combo whose arrow was clicked).
			if (this.textBox.Parent != null && !this.textBox.Focused)
				this.textBox.Parent.Controls.Remove(this.textBox);
		}

		/// <summary>
		/// Gives the focus to the text box from its owner control. An owner being entered hasn't the focus yet (Mono raises Enter
		/// before it gives it): the box then waits for the owner's GotFocus, which hands the focus on and selects the text.
		/// </summary>
		public override bool Focus()
		{
			if (this.textBox != null && this.IsInEditMode && this.textBox.Visible)
				return this.textBox.Parent != null && this.textBox.Parent.ContainsFocus && this.textBox.Focus();
			return base.Focus();
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			// Escape in the open list is the editor's key to close it; the edit goes on.
			bool closesList = e.KeyCode == Keys.Escape && this.IsDroppedDown;
			this.RaiseEditorKeyDown(e);
			if (e.Handled || !this.IsInEditMode || closesList)
				return;
			if (e.KeyCode == Keys.Escape)
			{
				this.ExitEditMode(false, false);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Enter && !this.textBox.Multiline)
			{
				this.ExitEditMode(false, true);
				e.Handled = true;
			}
		}

		private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e) { this.RaiseEditorKeyPress(e); }

		private void OnTextBoxKeyUp(object sender, KeyEventArgs e) { this.RaiseEditorKeyUp(e); }

		private void OnTextBoxLeave(object sender, EventArgs e)
		{
			if (this.textBox.DisableOwnerOnLeaveNotification)
			{
				this.textBox.DisableOwnerOnLeaveNotification = false;
				return;
			}
			IEmbeddableTextBoxListener listener = this as IEmbeddableTextBoxListener;
			if (listener != null)
				listener.OnLeave();
			else if (this.IsInEditMode)
				this.ExitEditMode(false, true);
		}

		private void OnTextBoxTextChanged(object sender, EventArgs e)
		{
			IEmbeddableTextBoxListener listener = this as IEmbeddableTextBoxListener;
			if (listener != null && this.IsInEditMode)
				listener.OnTextChanged();
		}
	}

	/// <summary>Told of what happens in the text box of an editor.</summary>
	public interface IEmbeddableTextBoxListener
	{
		void OnTextChanged();
		void OnLeave();
		void OnKeyDown(KeyEventArgs e);
	}

	/// <summary>Shows the text of an EditorWithText for an owner context.</summary>
	public partial class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		public EditorWithTextUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		/// <summary>The text shown.</summary>
		public string Text
		{
			get
			{
				EditorWithText editor = this.Editor as EditorWithText;
				if (editor != null)
					return editor.GetText(this);
				object val = this.Owner != null ? this.Owner.GetValue(this.OwnerContext) : null;
				return val == null ? string.Empty : val.ToString();
			}
		}

		protected override void PositionChildElements()
		{
			TextUIElement text = UIElement.ExtractExistingElement(this.ChildElements, typeof(EditorWithTextDisplayTextUIElement), true) as TextUIElement;
			this.ChildElements.Clear();
			if (this.IsInEditMode)
				return;
			if (text == null)
				text = new EditorWithTextDisplayTextUIElement(this, this.Text);
			else
				text.Text = this.Text;
			bool multiLine = this.Owner != null && this.Owner.IsMultiLine(this.OwnerContext);
			text.SetTextSettings(this.Owner != null && this.Owner.WrapText(this.OwnerContext), multiLine, System.Drawing.Text.HotkeyPrefix.None);
			text.Rect = this.RectInsideBorders;
			this.ChildElements.Add(text);
		}
	}
}
