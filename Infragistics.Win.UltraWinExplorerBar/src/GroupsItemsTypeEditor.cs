using System;
using System.Drawing.Design;
using System.ComponentModel;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The TypeEditor that displays the Groups and Items page of the designer dialog
	/// </summary>
	public sealed class GroupsItemsTypeEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Returns the edit style used by the editor
		/// </summary>
		/// <param name="context">The context where the editor was invoked</param>
		/// <returns>Returns the method for editing the value of the object</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (GetExplorerBar(context) != null)
			{
				// Returning None hides the edit button outside design mode and while the dialog is
				// already open, so the dialog cannot be opened a second time from the grid.
				if (!GetExplorerBar(context).IsDesignMode || GetExplorerBar(context).IsDisplayingDesignerDialog)
					return UITypeEditorEditStyle.None;
				else
					return UITypeEditorEditStyle.Modal;
			}
			else
				return UITypeEditorEditStyle.None;
		}

		/// <summary>
		/// Overriden method that modifies the value of the groups and items in the control.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">An object that can be used to obtain services..</param>
		/// <param name="value">An object that represents the value currently associated with the property.</param>
		/// <returns>An object that represents the new value.</returns>		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				if (GetExplorerBar(context) != null)
				{
					if (!GetExplorerBar(context).IsDisplayingDesignerDialog)
					{
						// The designer dialog opens on the Groups and Items tab. The incoming
						// value is returned unchanged in every case.
						GetExplorerBar(context).DisplayDesignerDialog(Infragistics.Win.UltraWinExplorerBar.DesignerDialogTab.GroupsAndItems);
					}
				}
			}

			return value;
		}	

		/// <summary>
		/// Accepts either the bar itself or one of its groups as the context instance. A group
		/// yields its ExplorerBar, which is null when the group is not attached.
		/// </summary>
		private UltraExplorerBar GetExplorerBar(ITypeDescriptorContext context)
		{
			UltraExplorerBar explorerBar = context.Instance as UltraExplorerBar;

			if (explorerBar == null)
			{
				UltraExplorerBarGroup group = context.Instance as UltraExplorerBarGroup;

				if (group != null)
				{
					explorerBar = group.ExplorerBar;
				}
				else
				{
					return null;
				}
			}

			return explorerBar;
		}
	}
}
