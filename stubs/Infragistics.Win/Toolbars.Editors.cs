// Stand-in for the pieces of the suite's embeddable editors (Infragistics.Win) that the toolbars part
// calls beyond the editors the other parts share: the owner's answers about lists, images and
// limits, the combo editor that drops the owner's value list down below the edited element, and the
// font name editor that lists the installed font families.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DropDownStyle { DropDown, DropDownList }

	public enum ValueListDisplayStyle { DisplayText, DataValue, DisplayTextAndPicture, Picture }

	public enum ValueListSortStyle { None, Ascending, Descending }

	public enum DropDownListAlignment { Left, Right, Center }

	public abstract partial class EmbeddableEditorBase
	{
		public event CancelEventHandler BeforeDropDown;
		public event EventHandler AfterDropDown;
		public event EventHandler AfterCloseUp;
		public event EventHandler SelectionChanged;

		/// <summary>Raises BeforeDropDown; false when a handler cancels the drop-down.</summary>
		protected bool RaiseBeforeDropDown()
		{
			CancelEventArgs e = new CancelEventArgs();
			if (this.BeforeDropDown != null)
				this.BeforeDropDown(this, e);
			return !e.Cancel;
		}

		protected void RaiseAfterDropDown()
		{
			if (this.AfterDropDown != null)
				this.AfterDropDown(this, EventArgs.Empty);
		}

		protected void RaiseAfterCloseUp()
		{
			if (this.AfterCloseUp != null)
				this.AfterCloseUp(this, EventArgs.Empty);
		}

		protected void RaiseSelectionChanged()
		{
			if (this.SelectionChanged != null)
				this.SelectionChanged(this, EventArgs.Empty);
		}

		public EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement)
		{
			return this.GetEmbeddableElement(parentElement, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false, previousElement);
		}

		// The text selection of an editor with a text box; other editors have none.
		public int SelectionStart
		{
			get { EditorWithText t = this as EditorWithText; return t == null ? 0 : t.SelectionStart; }
			set { EditorWithText t = this as EditorWithText; if (t != null) t.SelectionStart = value; }
		}

		public int SelectionLength
		{
			get { EditorWithText t = this as EditorWithText; return t == null ? 0 : t.SelectionLength; }
			set { EditorWithText t = this as EditorWithText; if (t != null) t.SelectionLength = value; }
		}

		public string SelectedText
		{
			get { EditorWithText t = this as EditorWithText; return t == null || !t.IsInEditMode ? string.Empty : t.TextBox.SelectedText; }
			set { EditorWithText t = this as EditorWithText; if (t != null && t.IsInEditMode) t.TextBox.SelectedText = value; }
		}
	}

	public partial class ValueList
	{
		private enum PropertyIds { Appearance, DisplayStyle, DrawMode, DropDownListAlignment, MaxDropDownItems, SortStyle }

		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		private ValueListDisplayStyle displayStyle;
		private System.Windows.Forms.DrawMode drawMode;
		private DropDownListAlignment dropDownListAlignment;
		private int maxDropDownItems = 8;
		private ValueListSortStyle sortStyle;

		/// <summary>Raised when a property of the list changes.</summary>
		public event Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChanged;

		private void NotifyPropChange(PropertyIds propId)
		{
			if (this.SubObjectPropChanged != null)
				this.SubObjectPropChanged(new Infragistics.Shared.PropChangeInfo(this, propId, null));
		}

		public ValueListDisplayStyle DisplayStyle { get { return this.displayStyle; } set { this.displayStyle = value; this.NotifyPropChange(PropertyIds.DisplayStyle); } }
		public System.Windows.Forms.DrawMode DrawMode { get { return this.drawMode; } set { this.drawMode = value; this.NotifyPropChange(PropertyIds.DrawMode); } }
		public DropDownListAlignment DropDownListAlignment { get { return this.dropDownListAlignment; } set { this.dropDownListAlignment = value; this.NotifyPropChange(PropertyIds.DropDownListAlignment); } }
		public int MaxDropDownItems { get { return this.maxDropDownItems; } set { this.maxDropDownItems = value; this.NotifyPropChange(PropertyIds.MaxDropDownItems); } }

		/// <summary>The order of the items; setting Ascending or Descending sorts them by their text.</summary>
		public ValueListSortStyle SortStyle
		{
			get { return this.sortStyle; }
			set
			{
				this.sortStyle = value;
				if (value != ValueListSortStyle.None)
				{
					ArrayList items = new ArrayList();
					foreach (ValueListItem item in this.ValueListItems)
						items.Add(item);
					items.Sort(new ItemTextComparer(value == ValueListSortStyle.Descending));
					this.ValueListItems.Clear();
					foreach (ValueListItem item in items)
						this.ValueListItems.Add(item.DataValue, item.DisplayText);
				}
				this.NotifyPropChange(PropertyIds.SortStyle);
			}
		}

		/// <summary>The index of the selected item, -1 when none.</summary>
		public int SelectedIndex
		{
			get { return this.SelectedItem == null ? -1 : this.ValueListItems.IndexOf(this.SelectedItem); }
			set { this.SelectedItem = value >= 0 && value < this.ValueListItems.Count ? this.ValueListItems[value] : null; }
		}

		public int SelectedItemIndex
		{
			get { return this.SelectedIndex; }
			set { this.SelectedIndex = value; }
		}

		/// <summary>The text shown for a value; index gets its item's position, -1 when no item holds it.</summary>
		public string GetText(object dataValue, ref int index)
		{
			for (int i = 0; i < this.ValueListItems.Count; i++)
			{
				if (object.Equals(this.ValueListItems[i].DataValue, dataValue))
				{
					index = i;
					return this.ValueListItems[i].ToString();
				}
			}
			index = -1;
			return dataValue == null ? string.Empty : dataValue.ToString();
		}

		/// <summary>The value whose text is <paramref name="text"/>; index gets its item's position, -1 when none.</summary>
		public object GetValue(string text, ref int index)
		{
			for (int i = 0; i < this.ValueListItems.Count; i++)
			{
				if (string.Equals(this.ValueListItems[i].ToString(), text, StringComparison.CurrentCultureIgnoreCase))
				{
					index = i;
					return this.ValueListItems[i].DataValue;
				}
			}
			index = -1;
			return null;
		}

		public object GetValue(int index)
		{
			return index >= 0 && index < this.ValueListItems.Count ? this.ValueListItems[index].DataValue : null;
		}

		public AppearancesCollection Appearances { get { return this.appearances; } }

		/// <summary>Sets the collection that the list's appearance may come from.</summary>
		public void InitAppearances(AppearancesCollection appearances)
		{
			this.appearances = appearances;
			if (this.appearanceHolder != null)
				this.appearanceHolder.Collection = appearances;
		}

		public AppearanceBase Appearance
		{
			get { return this.AppearanceHolder.Appearance; }
			set { this.AppearanceHolder.Appearance = value; this.NotifyPropChange(PropertyIds.Appearance); }
		}

		private AppearanceHolder AppearanceHolder
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.Collection = this.appearances;
				}
				return this.appearanceHolder;
			}
		}

		private class ItemTextComparer : IComparer
		{
			private bool descending;

			internal ItemTextComparer(bool descending) { this.descending = descending; }

			public int Compare(object x, object y)
			{
				int result = string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
				return this.descending ? -result : result;
			}
		}
	}

	public abstract partial class EmbeddableEditorOwnerBase
	{
		public virtual void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId) { }
		public virtual bool GetAutoEdit(object ownerContext) { return false; }
		public virtual CharacterCasing GetCharacterCasing(object ownerContext) { return CharacterCasing.Normal; }
		public virtual object GetEditorContext(object ownerContext) { return null; }
		public virtual void SetEditorContext(object ownerContext, object editorContext) { }
		public virtual ImageList GetImageList(object ownerContext) { return null; }
		public virtual Color GetImageTransparentColor(object ownerContext) { return Color.Empty; }
		public virtual bool GetMaxLength(object ownerContext, out int maxLength) { maxLength = 0; return false; }
		public virtual bool GetPasswordChar(object ownerContext, out char passwordChar) { passwordChar = '\0'; return false; }
		public virtual bool GetSizeOfImages(object ownerContext, out Size sizeOfImages) { sizeOfImages = Size.Empty; return false; }
		public virtual IValueList GetValueList(object ownerContext) { return null; }
		public virtual bool IsHotTrackingEnabled(object ownerContext) { return false; }
		public virtual bool MustSelectFromList(object ownerContext) { return false; }
		public virtual void OnLeaveEditor(EmbeddableEditorBase editor) { }
	}

	/// <summary>
	/// Edits a text that can also be chosen from the owner's value list, dropped down in a list box below
	/// the edited element.
	/// </summary>
	public partial class EditorWithCombo : EditorWithText
	{
		private ListBox list;
		private DropDownStyle dropDownStyle = DropDownStyle.DropDown;

		public EditorWithCombo() { }

		public EditorWithCombo(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner) { }

		public override bool SupportsDropDown { get { return true; } }

		public DropDownStyle DropDownStyle
		{
			get { return this.dropDownStyle; }
			set { this.dropDownStyle = value; }
		}

		/// <summary>The list's item of the edited text, -1 when none; setting it takes that item's text.</summary>
		public int SelectedIndex
		{
			get
			{
				ValueList valueList = this.ValueList;
				if (valueList == null)
					return -1;
				for (int i = 0; i < valueList.ValueListItems.Count; i++)
				{
					if (valueList.ValueListItems[i].ToString() == this.CurrentEditText)
						return i;
				}
				return -1;
			}
			set
			{
				ValueList valueList = this.ValueList;
				if (valueList != null && value >= 0 && value < valueList.ValueListItems.Count)
					this.SetEditorValueInternal(valueList.ValueListItems[value].ToString());
			}
		}

		/// <summary>The value list of the element being edited.</summary>
		public ValueList ValueList
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				return element == null ? null : element.Owner.GetValueList(element.OwnerContext) as ValueList;
			}
		}

		/// <summary>The texts the drop-down offers.</summary>
		protected virtual string[] GetListTexts()
		{
			ValueList valueList = this.ValueList;
			if (valueList == null)
				return new string[0];
			string[] texts = new string[valueList.ValueListItems.Count];
			for (int i = 0; i < texts.Length; i++)
				texts[i] = valueList.ValueListItems[i].ToString();
			return texts;
		}

		protected override bool DoDropDown()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control owner = element == null ? null : element.OwnerControl;
			if (owner == null || !this.RaiseBeforeDropDown())
				return false;

			if (this.list == null)
			{
				this.list = new ListBox();
				this.list.IntegralHeight = false;
				this.list.Click += new EventHandler(this.OnListClick);
			}
			this.list.Items.Clear();
			// The drop-down is a plain WinForms ListBox holding only the items' texts, so the
			// value list's DisplayStyle is ignored in this stub; in the suite, a picture display
			// style shows the items' images in the drop-down.
			this.list.Items.AddRange(this.GetListTexts());
			this.list.SelectedIndex = this.list.Items.IndexOf(this.CurrentEditText);

			Rectangle exclusion = owner.RectangleToScreen(element.Rect);
			// The drop-down shows at most eight rows, a number fixed here: the list's
			// MaxDropDownItems is not read, unlike the suite, where that property sets how many
			// items the drop-down shows. For example, 3 items give 3 × ItemHeight + 4 pixels, 20
			// items give 8 × ItemHeight + 4, and an empty list still gets one row.
			int height = Math.Min(8, Math.Max(1, this.list.Items.Count)) * this.list.ItemHeight + 4;
			DropDownManager.DropDown(owner, this.list, null, new EventHandler(this.OnListClosed), exclusion,
				new Size(exclusion.Width, height), new Point(exclusion.Left, exclusion.Bottom), false);
			this.RaiseAfterDropDown();
			return true;
		}

		protected override void DoCloseUp()
		{
			if (this.list != null)
				DropDownManager.CloseShowing(this.list);
			this.RaiseAfterCloseUp();
		}

		private void OnListClick(object sender, EventArgs e)
		{
			if (this.list.SelectedIndex >= 0)
			{
				string text = (string)this.list.SelectedItem;
				this.SetEditorValueInternal(text);
				this.OnListItemChosen(text);
				this.RaiseSelectionChanged();
			}
			this.CloseUp();
		}

		/// <summary>Called when the user picks a text from the drop-down.</summary>
		protected virtual void OnListItemChosen(string text) { }

		private void OnListClosed(object sender, EventArgs e)
		{
			if (this.IsDroppedDown)
				this.CloseUp();
		}
	}

	/// <summary>Edits a font name, offering the installed font families.</summary>
	public partial class FontNameEditor : EditorWithCombo
	{
		private bool showFontNamesInFont;

		/// <summary>Whether the names are listed in their own font.</summary>
		public bool ShowFontNamesInFont
		{
			// This value is only stored, and the drop-down lists plain text whatever it says,
			// unlike the suite's font name editor, which draws each name in its own font when this
			// is true.
			get { return this.showFontNamesInFont; }
			set { this.showFontNamesInFont = value; }
		}

		private object[] mruList = new object[0];

		/// <summary>The font names used last, most recent first; they head the list.</summary>
		public object[] MRUList
		{
			get { return this.mruList; }
			set { this.mruList = value ?? new object[0]; }
		}

		protected override string[] GetListTexts()
		{
			ArrayList names = new ArrayList();
			foreach (object name in this.mruList)
				names.Add(Convert.ToString(name));
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			{
				foreach (FontFamily family in fonts.Families)
					names.Add(family.Name);
			}
			return (string[])names.ToArray(typeof(string));
		}

		/// <summary>Moves the chosen name to the front of the recently used names.</summary>
		protected override void OnListItemChosen(string text)
		{
			ArrayList names = new ArrayList(this.mruList);
			names.Remove(text);
			names.Insert(0, text);
			this.mruList = names.ToArray();
		}
	}
}
