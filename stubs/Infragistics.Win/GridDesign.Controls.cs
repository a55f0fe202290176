// Stand-in for the members of the suite's core library (Infragistics.Win) that the grid designer
// calls: the element enter/leave events of the controls, the designer's switch for change
// notifications, and inserting a value list item. Written from Infragistics.Win.UltraWinGrid.Design's callers.
using System;

namespace Infragistics.Win
{
	public abstract partial class UltraControlBase
	{
		/// <summary>Raised when the pointer enters an element of the control.</summary>
		public event UIElementEventHandler MouseEnterElement;

		/// <summary>Raised when the pointer leaves an element of the control.</summary>
		public event UIElementEventHandler MouseLeaveElement;
	}

	public partial class UltraControlDesigner
	{
		private bool designerChangeNotificationsDisabled;

		/// <summary>While set, changes the designer makes to its control are not reported as component changes.</summary>
		protected bool DesignerChangeNotificationsDisabled
		{
			get { return this.designerChangeNotificationsDisabled; }
			set { this.designerChangeNotificationsDisabled = value; }
		}
	}

	public partial class ValueListItemsCollection
	{
		public ValueListItem Insert(int index, object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			this.List.Insert(index, item);
			return item;
		}
	}
}
