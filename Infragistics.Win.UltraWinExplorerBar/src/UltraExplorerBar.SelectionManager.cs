/*
 * Lets a selection strategy drive the explorer bar, where activating an item or group is the only
 * selection kept. Activation sets ActiveItem or ActiveGroup, GetSelectionStrategy returns
 * SelectionStrategySingle for every item, and hit testing prefers an item over a group at the same
 * point. The select, range, pivot, drag and drag-scroll members do nothing and return false or
 * null. Ending a drag only terminates a drag the control itself has in progress.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The selection manager members through which the selection strategy activates the groups and items
	/// of the control. Only one group or item is active at a time, and nothing else is selected.
	/// </summary>
	public partial class UltraExplorerBar
	{
		/// <summary>
		/// Picks ActiveItem or ActiveGroup by the argument's runtime type; any other type, or null,
		/// changes nothing.
		/// </summary>
		bool ISelectionManager.ActivateItem( ISelectableItem item )
		{
			if ( item is UltraExplorerBarItem )
				this.ActiveItem = (UltraExplorerBarItem)item;
			else if ( item is UltraExplorerBarGroup )
				this.ActiveGroup = (UltraExplorerBarGroup)item;

			// The result is false on every path, whether or not anything was activated.
			return false;
		}

		bool ISelectionManager.SelectItem( ISelectableItem item, bool clearExistingSelection ) { return false; }

		bool ISelectionManager.UnselectItem( ISelectableItem item, bool clearExistingSelection ) { return false; }

		bool ISelectionManager.SelectRange( ISelectableItem item, bool clearExistingSelection ) { return false; }

		bool ISelectionManager.UnselectRange( ISelectableItem item, bool clearExistingSelection ) { return false; }

		void ISelectionManager.SetPivotItem( ISelectableItem item, bool isRangeSelect ) { }

		ISelectableItem ISelectionManager.GetPivotItem( ISelectableItem item ) { return null; }

		bool ISelectionManager.IsMaxSelectedItemsExceeded( ISelectableItem item ) { return false; }

		void ISelectionManager.ClearInitialSelection() { }

		void ISelectionManager.SetInitialSelection( ISelectableItem item ) { }

		void ISelectionManager.TranslateItem( ref ISelectableItem item ) { }

		bool ISelectionManager.OnDragStart( ISelectableItem item, Point mousePosition ) { return false; }

		void ISelectionManager.OnDragMove( ref MouseMessageInfo msginfo ) { }

		/// <summary>Ends a drag of a group or item, dropping nothing.</summary>
		void ISelectionManager.OnDragEnd( bool cancelled )
		{
			// The cancelled flag is not consulted, so a cancelled drag and a finished one end the
			// same way.
			if ( this.isInDragOperation )
				this.TerminateDragDropOperation();
		}

		void ISelectionManager.OnMouseUp( ref MouseMessageInfo msginfo ) { }

		ISelectionStrategy ISelectionManager.GetSelectionStrategy( ISelectableItem item )
		{
			return this.SelectionStrategySingle;
		}

		/// <summary>
		/// Returns true for every argument, null included.
		/// </summary>
		bool ISelectionManager.IsItemSelectableWithCurrentSelection( ISelectableItem item ) { return true; }

		Control ISelectionManager.GetControl() { return this; }

		ISelectableItem ISelectionManager.ItemNearestPoint( Point point, ISelectableItem item )
		{
			// An item under the point wins over its group; the item argument is not used.
			UltraExplorerBarItem itemAtPoint = this.ItemFromPoint( point.X, point.Y );

			if ( itemAtPoint != null )
				return itemAtPoint;

			// Only reached when no item is at the point; the result is whatever GroupFromPoint
			// finds at the same coordinates.
			return this.GroupFromPoint( point.X, point.Y );
		}

		void ISelectionManager.DoDragScrollVertical( int timerInterval ) { }

		bool ISelectionManager.DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval ) { return false; }

		void ISelectionManager.EnterSnakingMode( ISelectableItem item ) { }
	}
}
