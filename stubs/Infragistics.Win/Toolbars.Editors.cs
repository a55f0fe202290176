// Stand-in for the pieces of the suite's embeddable editors (Infragistics.Win) that the toolbars part
// (013) calls beyond the editors the other parts share: the owner's answers about lists, images and
// limits, the combo editor that drops the owner's value list down below the edited element, and the
// font name editor that lists the installed font families.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DropDownStyle { DropDown, DropDownList }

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
		protected ValueList ValueList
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
			if (owner == null)
				return false;

			if (this.list == null)
			{
				this.list = new ListBox();
				this.list.IntegralHeight = false;
				this.list.Click += new EventHandler(this.OnListClick);
			}
			this.list.Items.Clear();
			this.list.Items.AddRange(this.GetListTexts());
			this.list.SelectedIndex = this.SelectedIndex;

			Rectangle exclusion = owner.RectangleToScreen(element.Rect);
			int height = Math.Min(8, Math.Max(1, this.list.Items.Count)) * this.list.ItemHeight + 4;
			DropDownManager.DropDown(owner, this.list, null, new EventHandler(this.OnListClosed), exclusion,
				new Size(exclusion.Width, height), new Point(exclusion.Left, exclusion.Bottom), false);
			return true;
		}

		protected override void DoCloseUp()
		{
			if (this.list != null)
				DropDownManager.CloseDropDown(this.list);
		}

		private void OnListClick(object sender, EventArgs e)
		{
			if (this.list.SelectedIndex >= 0)
				this.SelectedIndex = this.list.SelectedIndex;
			this.CloseUp();
		}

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
			get { return this.showFontNamesInFont; }
			set { this.showFontNamesInFont = value; }
		}

		protected override string[] GetListTexts()
		{
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			{
				FontFamily[] families = fonts.Families;
				string[] names = new string[families.Length];
				for (int i = 0; i < families.Length; i++)
					names[i] = families[i].Name;
				return names;
			}
		}
	}
}
