// Stand-in for the members of the core library's value list items (Infragistics.Win) that the editor
// controls' callers use: an item made empty and filled by a designer, and the items list of a combo
// editor or option set (add an item or several, find one, clear).
namespace Infragistics.Win
{
	public partial class ValueListItem
	{
		public ValueListItem() { }

		public ValueListItem(object dataValue) : this(dataValue, null) { }
	}

	public partial class ValueListItemsCollection
	{
		/// <summary>Raised after the items changed, for the control that shows them.</summary>
		public event System.EventHandler Changed;

		public int Add(ValueListItem item) { return this.List.Add(item); }

		public ValueListItem Add(object dataValue) { return this.Add(dataValue, null); }

		public void AddRange(ValueListItem[] items)
		{
			foreach (ValueListItem item in items)
				this.List.Add(item);
		}

		public int IndexOf(ValueListItem item) { return this.List.IndexOf(item); }

		public void Remove(ValueListItem item) { this.List.Remove(item); }

		protected override void OnInsertComplete(int index, object value) { this.OnChanged(); }
		protected override void OnRemoveComplete(int index, object value) { this.OnChanged(); }
		protected override void OnClearComplete() { this.OnChanged(); }

		private void OnChanged()
		{
			if (this.Changed != null)
				this.Changed(this, System.EventArgs.Empty);
		}
	}
}
