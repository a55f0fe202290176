/*
 * Adapts the design-time behavior of the explorer bar's group container. Verbs merges the context
 * menu manager's verbs into the base collection once, then refreshes their enabled state on every
 * read. SelectionRules strips moving and left, top and right sizing, so only the bottom edge can
 * be dragged, and only in explorer bar style. TargetControl points the designer's behavior at the
 * owning explorer bar rather than at the container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Designer for the <see cref="UltraExplorerBarContainerControl"/>.
	/// </summary>
	public class UltraExplorerBarContainerControlDesigner : UltraScrollableControlDesigner
	{
		#region Private Vars
		
		/// <summary>
		/// Becomes true once the context menu manager's verbs have been added to the collection, so
		/// later reads of Verbs don't add them again.
		/// </summary>
		private bool customVerbsAdded = false;

		#endregion Private Vars

		#region Verbs

		/// <summary>
		/// Gets the design-time action lists supported by the component associated with the designer.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection verbs = base.Verbs;

				// All links of the chain must be non-null; if the container has no explorer bar
				// yet, the flag stays false and the merge is tried again on the next read.
				if (this.customVerbsAdded == false && verbs != null && this.ExplorerBarContainerControl != null && this.ExplorerBarContainerControl.ExplorerBar != null && this.ExplorerBarContainerControl.ExplorerBar.ContextMenuManager != null)
				{
					// Only the merge is guarded by the flag; the enabled status below is refreshed
					// on every read so the verbs reflect the current state.
					this.ExplorerBarContainerControl.ExplorerBar.ContextMenuManager.AddVerbsToVerbsCollection(verbs);
					this.customVerbsAdded = true;
				}

				// Set the enabled flag on the verbs for custom plug in verbs.
				//
				// ----------------------------------------------------------------------
				if (null != this.ExplorerBarContainerControl 
					&& null != this.ExplorerBarContainerControl.ExplorerBar
					&& null != this.ExplorerBarContainerControl.ExplorerBar.ContextMenuManager)
					this.ExplorerBarContainerControl.ExplorerBar.ContextMenuManager.SetVerbsEnabledStatus();
				// ----------------------------------------------------------------------

				return verbs;
			}
		}

		#endregion Verbs

		#region SelectionRules

		/// <summary>
		/// Gets the selection rules that indicate the movement capabilities of a component.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get
			{
				// Each test below uses (rules | flag) == rules to check that the flag is set, and
				// XOR then clears it. For example, Visible|AllSizeable|Moveable ends as
				// Visible|BottomSizeable in explorer bar style, or just Visible otherwise.
				SelectionRules selectionRules = base.SelectionRules; 
				if ( ( selectionRules | SelectionRules.LeftSizeable ) == selectionRules )
					selectionRules = selectionRules ^ SelectionRules.LeftSizeable;

				if ( ( selectionRules | SelectionRules.TopSizeable ) == selectionRules )
					selectionRules = selectionRules ^ SelectionRules.TopSizeable;

				if ( ( selectionRules | SelectionRules.RightSizeable ) == selectionRules )
					selectionRules = selectionRules ^ SelectionRules.RightSizeable;

				if ( ( selectionRules | SelectionRules.Moveable ) == selectionRules )
					selectionRules = selectionRules ^ SelectionRules.Moveable;

				// With no explorer bar attached, the bottom sizing flag is left as the base
				// designer set it.
				if ( null == this.ExplorerBarContainerControl.ExplorerBar )
					return selectionRules;

				// Outside explorer bar style, the bottom edge can't be resized either.
				if ( !this.ExplorerBarContainerControl.ExplorerBar.IsExplorerBarStyle )
				{
					if ( ( selectionRules | SelectionRules.BottomSizeable ) == selectionRules )
						selectionRules = selectionRules ^ SelectionRules.BottomSizeable;
				}

				return selectionRules;
			}
		}

		#endregion SelectionRules 

		#region ExplorerBarContainerControl

		/// <summary>
		/// The as cast yields null when the designed control is not a container control.
		/// </summary>
		private UltraExplorerBarContainerControl ExplorerBarContainerControl
		{
			get { return this.Control as UltraExplorerBarContainerControl; }
		}

		#endregion ExplorerBarContainerControl

		#region TargetControl

		/// <summary>
		/// Gets the control to which the designer applies its behavior.
		/// </summary>
		public override System.Windows.Forms.Control TargetControl
		{
			// Returns the owning explorer bar, which is null until the container has been
			// initialized with one.
			get { return this.ExplorerBarContainerControl.ExplorerBar; }
		}

		#endregion TargetControl
	}
}
