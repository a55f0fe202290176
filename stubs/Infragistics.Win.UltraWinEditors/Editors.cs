// Stand-in for the editor controls of the suite's editors library (Infragistics.Win.UltraWinEditors): each
// wraps the WinForms control that does the same job (text box, combo box, check box, radio buttons, colour
// button), shows and edits its Value/Text/Checked and raises ValueChanged. Written from the callers in the
// program's forms and the grid designer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>What the editor controls share: appearance, border, display style and the ValueChanged event.</summary>
	public abstract class UltraEditorControlBase : Control, ISupportInitialize
	{
		private Appearance appearance;

		public event EventHandler ValueChanged;

		public UIElementBorderStyle BorderStyle = UIElementBorderStyle.Default;
		public EmbeddableElementDisplayStyle DisplayStyle = EmbeddableElementDisplayStyle.Default;
		public bool UseMnemonics = true;

		/// <summary>The editor's appearance; its back and fore colours are shown on the control.</summary>
		public Appearance Appearance
		{
			get { return this.appearance ?? (this.appearance = new Appearance()); }
			set { this.appearance = value; this.ApplyAppearance(); }
		}

		protected virtual void ApplyAppearance()
		{
			if (this.appearance == null)
				return;
			if (!this.appearance.BackColor.IsEmpty)
				this.BackColor = this.appearance.BackColor;
			if (!this.appearance.ForeColor.IsEmpty)
				this.ForeColor = this.appearance.ForeColor;
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (this.ValueChanged != null)
				this.ValueChanged(this, e);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { this.ApplyAppearance(); }
	}

	/// <summary>A text editor over a TextBox; its Value is its text.</summary>
	public class UltraTextEditor : UltraEditorControlBase
	{
		private readonly TextBox box = new TextBox();

		public UltraTextEditor()
		{
			this.box.Dock = DockStyle.Fill;
			this.box.TextChanged += delegate(object sender, EventArgs e) { this.OnTextChanged(e); this.OnValueChanged(e); };
			this.Controls.Add(this.box);
			this.Size = new Size(100, this.box.PreferredHeight);
		}

		public override string Text { get { return this.box.Text; } set { this.box.Text = value; } }
		public object Value { get { return this.box.Text; } set { this.box.Text = value == null ? string.Empty : Convert.ToString(value); } }
		public bool Multiline { get { return this.box.Multiline; } set { this.box.Multiline = value; } }
		public bool ReadOnly { get { return this.box.ReadOnly; } set { this.box.ReadOnly = value; } }
		public int MaxLength { get { return this.box.MaxLength; } set { this.box.MaxLength = value; } }
		public char PasswordChar { get { return this.box.PasswordChar; } set { this.box.PasswordChar = value; } }
		public ScrollBars Scrollbars { get { return this.box.ScrollBars; } set { this.box.ScrollBars = value; } }
		public void SelectAll() { this.box.SelectAll(); }
	}

	/// <summary>A combo editor over a ComboBox showing its items' display texts; its Value is the selected item's data value.</summary>
	public class UltraComboEditor : UltraEditorControlBase
	{
		private readonly ComboBox box = new ComboBox();
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private int updating;
		private bool syncing;

		public UltraComboEditor()
		{
			this.box.Dock = DockStyle.Fill;
			this.box.DropDownStyle = ComboBoxStyle.DropDown;
			this.box.SelectedIndexChanged += this.OnBoxSelectedIndexChanged;
			this.box.TextChanged += delegate(object sender, EventArgs e) { if (!this.syncing) this.OnTextChanged(e); };
			this.items.Changed += delegate(object sender, EventArgs e) { if (this.updating == 0) this.RefreshList(); };
			this.Controls.Add(this.box);
			this.Size = new Size(144, this.box.PreferredHeight);
		}

		public event EventHandler SelectionChanged;

		public ValueListItemsCollection Items { get { return this.items; } }
		public ImageList ImageList;
		public int DropDownListWidth;
		/// <summary>The order that RefreshList puts the items in by their text; None leaves them as added.</summary>
		public ValueListSortStyle SortStyle = ValueListSortStyle.None;

		public DropDownStyle DropDownStyle
		{
			get { return this.box.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
			set { this.box.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		public int SelectedIndex
		{
			get { return this.box.SelectedIndex; }
			set { this.box.SelectedIndex = value; }
		}

		public ValueListItem SelectedItem
		{
			get { int index = this.box.SelectedIndex; return index >= 0 && index < this.items.Count ? this.items[index] : null; }
			set { this.box.SelectedIndex = value == null ? -1 : this.items.IndexOf(value); }
		}

		/// <summary>The selected item's data value; setting it selects the item holding it.</summary>
		public object Value
		{
			get { ValueListItem item = this.SelectedItem; return item != null ? item.DataValue : (this.box.DropDownStyle == ComboBoxStyle.DropDownList ? null : this.box.Text); }
			set
			{
				for (int i = 0; i < this.items.Count; i++)
					if (object.Equals(this.items[i].DataValue, value))
					{
						this.box.SelectedIndex = i;
						return;
					}
				this.box.SelectedIndex = -1;
				if (this.box.DropDownStyle != ComboBoxStyle.DropDownList)
					this.box.Text = value == null ? string.Empty : Convert.ToString(value);
			}
		}

		public override string Text { get { return this.box.Text; } set { this.box.Text = value; } }

		public void BeginUpdate() { this.updating++; }

		private void SortItems()
		{
			ValueListItem[] sorted = new ValueListItem[this.items.Count];
			((System.Collections.ICollection)this.items).CopyTo(sorted, 0);
			Array.Sort(sorted, delegate(ValueListItem a, ValueListItem b)
			{
				int order = string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
				return this.SortStyle == ValueListSortStyle.Descending ? -order : order;
			});
			this.updating++;
			this.items.Clear();
			this.items.AddRange(sorted);
			this.updating--;
		}

		public void EndUpdate()
		{
			if (this.updating > 0 && --this.updating == 0)
				this.RefreshList();
		}

		/// <summary>Shows the items again, keeping the selected item where it still is in the list.</summary>
		public void RefreshList()
		{
			ValueListItem selected = this.SelectedItem;
			if (this.SortStyle != ValueListSortStyle.None)
				this.SortItems();
			this.syncing = true;
			try
			{
				this.box.Items.Clear();
				foreach (ValueListItem item in this.items)
					this.box.Items.Add(item.ToString());
				if (selected != null && this.items.IndexOf(selected) >= 0)
					this.box.SelectedIndex = this.items.IndexOf(selected);
			}
			finally
			{
				this.syncing = false;
			}
		}

		/// <summary>The index of the first item whose display text is <paramref name="text"/> (ignoring case), or -1.</summary>
		public int FindStringExact(string text)
		{
			for (int i = 0; i < this.items.Count; i++)
				if (string.Equals(this.items[i].ToString(), text, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		private void OnBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.syncing)
				return;
			if (this.SelectionChanged != null)
				this.SelectionChanged(this, e);
			this.OnValueChanged(e);
		}
	}

	/// <summary>A check editor over a CheckBox.</summary>
	public class UltraCheckEditor : UltraEditorControlBase
	{
		private readonly CheckBox box = new CheckBox();

		public UltraCheckEditor()
		{
			this.box.Dock = DockStyle.Fill;
			this.box.CheckedChanged += delegate(object sender, EventArgs e) { this.OnCheckedChanged(e); this.OnValueChanged(e); };
			this.Controls.Add(this.box);
			this.Size = new Size(120, 20);
		}

		public event EventHandler CheckedChanged;

		public bool Checked { get { return this.box.Checked; } set { this.box.Checked = value; } }
		public CheckState CheckState { get { return this.box.CheckState; } set { this.box.CheckState = value; } }
		public override string Text { get { return this.box.Text; } set { this.box.Text = value; } }

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			if (this.CheckedChanged != null)
				this.CheckedChanged(this, e);
		}

		protected override void ApplyAppearance()
		{
			base.ApplyAppearance();
			this.box.BackColor = this.BackColor;
			this.box.UseMnemonic = this.UseMnemonics;
		}
	}

	/// <summary>A set of option buttons, one per item; its Value is the checked item's data value.</summary>
	public class UltraOptionSet : UltraEditorControlBase
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private Appearance itemAppearance;
		private int checkedIndex = -1;
		private Point itemOrigin;
		private int itemSpacingVertical, textIndentation;
		private bool syncing;

		public UltraOptionSet()
		{
			this.items.Changed += delegate(object sender, EventArgs e) { this.LayoutButtons(); };
			this.Size = new Size(96, 64);
		}

		public ValueListItemsCollection Items { get { return this.items; } }
		public Appearance ItemAppearance { get { return this.itemAppearance ?? (this.itemAppearance = new Appearance()); } set { this.itemAppearance = value; this.LayoutButtons(); } }
		public Point ItemOrigin { get { return this.itemOrigin; } set { this.itemOrigin = value; this.LayoutButtons(); } }
		public int ItemSpacingVertical { get { return this.itemSpacingVertical; } set { this.itemSpacingVertical = value; this.LayoutButtons(); } }
		public int TextIndentation { get { return this.textIndentation; } set { this.textIndentation = value; this.LayoutButtons(); } }

		/// <summary>The index of the checked item, or -1; it may be set before the items are added.</summary>
		public int CheckedIndex
		{
			get { return this.checkedIndex >= 0 && this.checkedIndex < this.items.Count ? this.checkedIndex : -1; }
			set
			{
				if (this.checkedIndex == value)
					return;
				this.checkedIndex = value;
				this.ShowChecked();
				this.OnValueChanged(EventArgs.Empty);
			}
		}

		public ValueListItem CheckedItem
		{
			get { int index = this.CheckedIndex; return index < 0 ? null : this.items[index]; }
			set { this.CheckedIndex = value == null ? -1 : this.items.IndexOf(value); }
		}

		/// <summary>The checked item's data value; setting it checks the item holding it (none when no item does).</summary>
		public object Value
		{
			get { ValueListItem item = this.CheckedItem; return item == null ? null : item.DataValue; }
			set
			{
				int index = -1;
				for (int i = 0; i < this.items.Count && index < 0; i++)
					if (object.Equals(this.items[i].DataValue, value))
						index = i;
				this.CheckedIndex = index;
			}
		}

		public override string Text
		{
			get { ValueListItem item = this.CheckedItem; return item == null ? string.Empty : item.ToString(); }
			set { }
		}

		private void LayoutButtons()
		{
			this.syncing = true;
			try
			{
				this.Controls.Clear();
				int y = this.itemOrigin.Y;
				for (int i = 0; i < this.items.Count; i++)
				{
					RadioButton button = new RadioButton();
					button.Text = new string(' ', this.textIndentation / 3) + this.items[i].ToString();
					button.UseMnemonic = this.UseMnemonics;
					button.AutoSize = true;
					button.Location = new Point(this.itemOrigin.X, y);
					button.Tag = i;
					if (this.itemAppearance != null && !this.itemAppearance.ForeColor.IsEmpty)
						button.ForeColor = this.itemAppearance.ForeColor;
					button.CheckedChanged += this.OnButtonCheckedChanged;
					this.Controls.Add(button);
					y += button.PreferredSize.Height + this.itemSpacingVertical;
				}
			}
			finally
			{
				this.syncing = false;
			}
			this.ShowChecked();
		}

		private void ShowChecked()
		{
			this.syncing = true;
			try
			{
				foreach (Control control in this.Controls)
					if (control is RadioButton)
						((RadioButton)control).Checked = (int)control.Tag == this.CheckedIndex;
			}
			finally
			{
				this.syncing = false;
			}
		}

		private void OnButtonCheckedChanged(object sender, EventArgs e)
		{
			RadioButton button = (RadioButton)sender;
			if (!this.syncing && button.Checked)
				this.CheckedIndex = (int)button.Tag;
		}
	}

	/// <summary>A colour editor: a button showing the colour that opens the colour dialog.</summary>
	public class UltraColorPicker : UltraEditorControlBase
	{
		private readonly Button button = new Button();
		private Color color = Color.Empty;

		public UltraColorPicker()
		{
			this.button.Dock = DockStyle.Fill;
			this.button.Click += this.OnButtonClick;
			this.Controls.Add(this.button);
			this.Size = new Size(144, 21);
		}

		public Color DefaultColor = Color.Empty;

		/// <summary>The chosen colour; the default colour while none is chosen.</summary>
		public Color Color
		{
			get { return this.color.IsEmpty ? this.DefaultColor : this.color; }
			set
			{
				if (this.color == value)
					return;
				this.color = value;
				this.button.BackColor = this.Color.IsEmpty ? SystemColors.Control : this.Color;
				this.button.Text = this.Color.IsEmpty ? string.Empty : this.Color.Name;
				this.OnValueChanged(EventArgs.Empty);
			}
		}

		public object Value { get { return this.Color; } set { this.Color = value is Color ? (Color)value : Color.Empty; } }

		/// <summary>The colour's name; setting it to a colour name chooses that colour.</summary>
		public override string Text
		{
			get { return this.Color.IsEmpty ? string.Empty : this.Color.Name; }
			set { this.Color = string.IsNullOrEmpty(value) ? Color.Empty : Color.FromName(value); }
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = this.Color;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.Color = dialog.Color;
			}
		}
	}
}
