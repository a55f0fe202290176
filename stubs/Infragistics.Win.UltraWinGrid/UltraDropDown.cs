// Stand-in for the drop-down and combo controls of the suite's grid library (Infragistics.Win.UltraWinGrid):
// a bound list whose rows give the display text (DisplayMember) for a data value (ValueMember). The
// drop-down serves a grid column as its value list; the combo shows the rows' texts in a WinForms ComboBox
// and edits its Value. Written from the callers in EltaRia.WindowsUI.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public abstract class UltraDropDownBase : UltraGridBase
	{
		private string displayMember = string.Empty;
		private string valueMember = string.Empty;

		public string DisplayMember { get { return this.displayMember; } set { this.displayMember = value ?? string.Empty; this.RefreshDisplay(); } }
		public string ValueMember { get { return this.valueMember; } set { this.valueMember = value ?? string.Empty; this.RefreshDisplay(); } }
		public int DropDownWidth;

		private object MemberValue(UltraGridRow row, string member)
		{
			// With no member set, a drop-down's rows stand for their first column's value.
			UltraGridColumn column = member.Length > 0 && row.Band.Columns.Exists(member) ? row.Band.Columns[member]
				: member.Length == 0 && row.Band.Columns.Count > 0 ? row.Band.Columns[0] : null;
			return column != null ? row.GetCellValue(column) : row.ListObject;
		}

		/// <summary>The row whose ValueMember holds <paramref name="dataValue"/>, or null.</summary>
		public UltraGridRow GetRowFromValue(object dataValue)
		{
			foreach (UltraGridRow row in this.Rows)
			{
				object value = this.GetValueOfRow(row);
				if (object.Equals(value, dataValue) || (value != null && dataValue != null && Convert.ToString(value) == Convert.ToString(dataValue)))
					return row;
			}
			return null;
		}

		public object GetValueOfRow(UltraGridRow row) { return this.MemberValue(row, this.valueMember); }
		public string GetTextOfRow(UltraGridRow row) { return Convert.ToString(this.MemberValue(row, this.displayMember)); }

		/// <summary>The DisplayMember text of the row holding the value; the value itself when no row holds it.</summary>
		public string GetDisplayText(object dataValue)
		{
			UltraGridRow row = this.GetRowFromValue(dataValue);
			return row != null ? this.GetTextOfRow(row) : Convert.ToString(dataValue);
		}
	}

	/// <summary>A list that a grid column shows its values through.</summary>
	[Designer("Infragistics.Win.UltraWinGrid.Design.UltraGridDesigner, Infragistics.Win.UltraWinGrid.Design")]
	public class UltraDropDown : UltraDropDownBase
	{
	}

	/// <summary>A combo box over the rows of its data source; its Value is the selected row's ValueMember.
	/// The keys go to the box, not to the combo around it. Mono's box selects each item that the keys move
	/// to while its list is open: the combo takes the box's item when the list closes (on a click, Return,
	/// Tab or a click elsewhere), and keeps its Value where the list closes on the item from before (Escape).
	/// The list closes as the focus leaves, before the combo's binding reads its Value.</summary>
	[Designer("Infragistics.Win.UltraWinGrid.Design.UltraComboDesigner, Infragistics.Win.UltraWinGrid.Design")]
	public class UltraCombo : UltraDropDownBase
	{
		private readonly ComboBox box = new ComboBox();
		private object value;
		private bool syncing;
		private int droppedIndex;

		public UltraCombo()
		{
			this.box.Dock = DockStyle.Fill;
			this.box.DropDownStyle = ComboBoxStyle.DropDownList;
			this.box.SelectedIndexChanged += this.OnBoxSelectedIndexChanged;
			this.box.DropDown += delegate { if (!this.box.DroppedDown) this.droppedIndex = this.box.SelectedIndex; };
			this.box.DropDownClosed += delegate(object sender, EventArgs e) { if (this.box.SelectedIndex != this.droppedIndex) this.OnBoxSelectedIndexChanged(sender, e); };
			this.box.Leave += delegate { this.box.DroppedDown = false; };
			this.SetStyle(ControlStyles.Selectable, false);
			this.box.TextChanged += delegate(object sender, EventArgs e) { if (!this.syncing) this.OnTextChanged(e); };
			this.Controls.Add(this.box);
			this.Height = this.box.PreferredHeight;
		}

		public event EventHandler ValueChanged;
		public event RowSelectedEventHandler RowSelected;

		public CharacterCasing CharacterCasing = CharacterCasing.Normal;

		public UltraComboStyle DropDownStyle
		{
			get { return this.box.DropDownStyle == ComboBoxStyle.DropDownList ? UltraComboStyle.DropDownList : UltraComboStyle.DropDown; }
			set { this.box.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		/// <summary>The selected row's ValueMember value; setting it selects the row holding it.</summary>
		[Bindable(true)]
		public object Value
		{
			get { return this.value; }
			set
			{
				if (object.Equals(this.value, value))
					return;
				this.value = value;
				this.ShowValue();
				this.OnValueChanged(EventArgs.Empty);
			}
		}

		public UltraGridRow SelectedRow
		{
			get { return this.value == null ? null : this.GetRowFromValue(this.value); }
			set { this.Value = value == null ? null : this.GetValueOfRow(value); }
		}

		public override string Text
		{
			get { return this.box.Text; }
			set { if (this.box.DropDownStyle != ComboBoxStyle.DropDownList) this.box.Text = value; }
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (this.ValueChanged != null)
				this.ValueChanged(this, e);
		}

		/// <summary>Fills the box with the rows' display texts.</summary>
		internal protected override void RefreshDisplay()
		{
			if (this.syncing)
				return;
			this.syncing = true;
			try
			{
				this.box.Items.Clear();
				foreach (UltraGridRow row in this.Rows)
					this.box.Items.Add(this.GetTextOfRow(row));
			}
			finally
			{
				this.syncing = false;
			}
			this.ShowValue();
		}

		private void ShowValue()
		{
			this.syncing = true;
			try
			{
				UltraGridRow row = this.SelectedRow;
				int index = row == null || row.Index >= this.box.Items.Count ? -1 : row.Index;
				this.box.SelectedIndex = index;
				if (index < 0 && this.box.DropDownStyle != ComboBoxStyle.DropDownList)
					this.box.Text = this.value == null ? string.Empty : Convert.ToString(this.value);
			}
			finally
			{
				this.syncing = false;
			}
		}

		private void OnBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.syncing || this.box.DroppedDown)
				return;
			int index = this.box.SelectedIndex;
			UltraGridRow row = index >= 0 && index < this.Rows.Count ? this.Rows[index] : null;
			this.Value = row == null ? null : this.GetValueOfRow(row);
			if (this.RowSelected != null)
				this.RowSelected(this, new RowSelectedEventArgs(row));
		}
	}
}
