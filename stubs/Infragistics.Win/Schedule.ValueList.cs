// Stand-in for the value list of the suite's core library (Infragistics.Win) that the schedule part
// calls: a list of data values with display texts that an owner drops down under a rectangle; the
// owner is told when the user commits a choice and when the list closes.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>A list that an IValueListOwner drops down.</summary>
	public interface IValueList
	{
		int SelectedItemIndex { get; set; }
		string GetText(object dataValue, ref int index);
		object GetValue(string text, ref int index);
		object GetValue(int index);
		bool IsDroppedDown { get; }
		void Activate(IValueListOwner owner);
		void DeActivate(IValueListOwner owner);
		void DropDown(Rectangle exclusionRect, int selectedIndex, string selectedText);
		void CloseUp();
	}

	/// <summary>A data value and the text shown for it.</summary>
	public partial class ValueListItem
	{
		private object dataValue;
		private string displayText;
		private Appearance appearance;

		public ValueListItem(object dataValue, string displayText)
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		public object DataValue { get { return this.dataValue; } set { this.dataValue = value; } }
		public string DisplayText { get { return this.displayText; } set { this.displayText = value; } }
		public Appearance Appearance { get { return this.appearance ?? (this.appearance = new Appearance()); } set { this.appearance = value; } }
		public override string ToString() { return this.displayText ?? Convert.ToString(this.dataValue); }
	}

	/// <summary>The items of a value list.</summary>
	public partial class ValueListItemsCollection : CollectionBase
	{
		public ValueListItem this[int index] { get { return (ValueListItem)this.List[index]; } }

		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			this.List.Add(item);
			return item;
		}
	}

	/// <summary>The value lists of an owner, by key.</summary>
	public partial class ValueListsCollection : CollectionBase
	{
		public ValueList this[int index] { get { return (ValueList)this.List[index]; } }

		public ValueList Add(string key)
		{
			ValueList list = new ValueList();
			list.Key = key;
			this.List.Add(list);
			return list;
		}
	}

	/// <summary>A list of items that drops down for the active owner, in a list box sized to its items.</summary>
	public partial class ValueList : IValueList
	{
		private ValueListItemsCollection items = new ValueListItemsCollection();
		private IValueListOwner owner;
		private ListBox listBox;
		private ValueListItem selectedItem;
		private int dropDownListWidth = -1;
		private int dropDownListMinWidth;

		public string Key;

		public ValueListItemsCollection ValueListItems { get { return this.items; } }

		public ValueListItem SelectedItem { get { return this.selectedItem; } set { this.selectedItem = value; } }

		/// <summary>The width of the drop-down; -1 sizes it to its items.</summary>
		public int DropDownListWidth { get { return this.dropDownListWidth; } set { this.dropDownListWidth = value; } }

		public int DropDownListMinWidth { get { return this.dropDownListMinWidth; } set { this.dropDownListMinWidth = value; } }

		bool IValueList.IsDroppedDown { get { return this.listBox != null && DropDownManager.IsShowing(this.listBox); } }

		void IValueList.Activate(IValueListOwner owner) { this.owner = owner; }

		void IValueList.DeActivate(IValueListOwner owner)
		{
			if (this.owner == owner)
				this.owner = null;
		}

		void IValueList.DropDown(Rectangle exclusionRect, int selectedIndex, string selectedText)
		{
			if (this.owner == null || this.owner.Control == null)
				return;
			this.listBox = new ListBox();
			this.listBox.IntegralHeight = false;
			this.listBox.Font = this.owner.Control.Font;
			int width = 0;
			foreach (ValueListItem item in this.items)
			{
				this.listBox.Items.Add(item);
				width = Math.Max(width, TextRenderer.MeasureText(item.ToString(), this.listBox.Font).Width + 8);
				if ((selectedIndex < 0 && item.ToString() == selectedText) || this.listBox.Items.Count - 1 == selectedIndex)
					this.listBox.SelectedItem = item;
			}
			if (this.dropDownListWidth > 0)
				width = this.dropDownListWidth;
			width = Math.Max(width, this.dropDownListMinWidth);
			int height = Math.Max(1, Math.Min(this.items.Count, 8)) * this.listBox.ItemHeight + 4;
			this.listBox.Click += new EventHandler(this.OnListClick);
			this.listBox.GotFocus += new EventHandler(this.OnListGotFocus);
			DropDownManager.DropDown(this.owner.Control, this.listBox, null, new EventHandler(this.OnClosed), exclusionRect,
				new Size(width, height), new Point(exclusionRect.Left, exclusionRect.Bottom), false);
		}

		void IValueList.CloseUp()
		{
			if (this.listBox != null)
				DropDownManager.CloseShowing(this.listBox);
		}

		private void OnListGotFocus(object sender, EventArgs e)
		{
			if (this.owner != null)
				this.owner.OnListGotFocus();
		}

		private void OnListClick(object sender, EventArgs e)
		{
			ValueListItem item = this.listBox.SelectedItem as ValueListItem;
			if (item == null)
				return;
			this.selectedItem = item;
			IValueListOwner current = this.owner;
			if (current != null)
			{
				current.OnSelectedItemChanged();
				current.OnSelectionChangeCommitted();
			}
			DropDownManager.CloseShowing(this.listBox);
		}

		private void OnClosed(object sender, EventArgs e)
		{
			ListBox closed = this.listBox;
			this.listBox = null;
			if (this.owner != null)
				this.owner.OnCloseUp();
			if (closed != null)
				closed.Dispose();
		}
	}
}
