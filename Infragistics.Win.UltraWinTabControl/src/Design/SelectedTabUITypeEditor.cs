using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinTabControl.Design
{
	/// <summary>
	/// Provides a custom editor for the UltraTabControl's SelectedTab property
	/// </summary>
	[ System.Runtime.InteropServices.ComVisibleAttribute(false) ]
	public class SelectedTabUITypeEditor : UITypeEditor 
	{
		/// <summary>
		/// These fields are overwritten on each EditValue call and read later by OnListClick, so
		/// one editor instance serves one drop-down at a time.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;
		private UltraTabControlBase tabControl = null;
		private ITypeDescriptorContext context = null;	

		#region EditValue

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context instance and a provider there is nothing to edit, and the incoming
			// value is returned unchanged.
			if(context != null && context.Instance != null && provider != null)
			{
				// Get the editor service
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				// make sure we've got the editor service
				if(this.edSvc != null) 
				{
					// Hold onto the context for future reference
					this.context = context;

					// Get the instance of the UltraTabControlBase
					this.tabControl = context.Instance as UltraTabControlBase;

					// make sure we've got the tab control
					if (this.tabControl == null)
						return value;

					// Create our listbox
					DropDownListBox list = this.CreateListBox();

					// Update the height of the listbox. Note: don't update
					// the width. We should always be dropping it down at 
					// the same width as the combobox
					if (list.PreferredHeight < list.Height)
						list.Height = list.PreferredHeight;

					// kickoff the custom editor
					this.edSvc.DropDownControl(list);

					// We need to dispose of the listbox because
					// the editor service doesn't display the editor
					// it only drops it down below the propertygrid. So
					// we need to take responsibility for it.
					list.Dispose();
				}
			}

			// The selection is applied inside OnListClick, not through this return value, so the
			// original value always comes back here.
			return value;
		}

		#endregion //EditValue	
    
		#region GetEditStyle

		/// <summary>
		/// Returns DropDown only for an unbound UltraTabControlBase; bound controls and any other
		/// instance get None, so no picker appears.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			// We only need to drop down a custom editor when we are not bound to a DataSource
			if (context != null && context.Instance is UltraTabControlBase)
			{
				UltraTabControlBase ultraTabControl = context.Instance as UltraTabControlBase;

				if (!ultraTabControl.IsBound)
					return UITypeEditorEditStyle.DropDown;

				return UITypeEditorEditStyle.None;
			}

			return UITypeEditorEditStyle.None;
		}

		#endregion //GetEditStyle

		#region Private Methods

		#region CreateListBox

		private DropDownListBox CreateListBox()
		{
			// The list is filled from a copy of the Tabs collection taken now, so tabs added while
			// it is open do not show.
			DropDownListBox dropDown = null;
			
			// Create an array of object so we can pass it to the DropDownListBox
			UltraTab[] tabs = new UltraTab[this.tabControl.Tabs.Count];

			// Populate the array with the tabs
			this.tabControl.Tabs.CopyTo(tabs,0);

			// Get the current value to handle the null case
			UltraTab selectedTab = this.context.PropertyDescriptor.GetValue(this.tabControl) as UltraTab;

			// Create the dropdown
            dropDown = new DropDownListBox(tabs, selectedTab, false);
			
			// Subscribe to the click event
			dropDown.Click += new EventHandler(this.OnListClick);

			return dropDown;
		}

		#endregion //CreateListBox

		#region OnListClick

		private void OnListClick(object sender, EventArgs e)
		{
			DropDownListBox dropDownListBox = sender as DropDownListBox;
			
			// A click with no selected item changes nothing but still closes the drop-down below.
			if (dropDownListBox != null && dropDownListBox.SelectedItem != null && this.tabControl != null)
			{
				// Since we're dealing with an UltraTab, special case to set the property
				if (this.context != null && 
					this.context.Instance is UltraTabControlBase && this.context.PropertyDescriptor.Name == "SelectedTab")
				{
					// For SelectedTab the property is set directly on the control instead of
					// through the descriptor, and a non-UltraTab item becomes null through the
					// "as" cast.
					this.tabControl.SelectedTab = dropDownListBox.SelectedItem as UltraTab;
				}
				else
					this.context.PropertyDescriptor.SetValue(this.tabControl, dropDownListBox.SelectedItem);
			}

			// Close the dropdown
			if (this.edSvc != null)
				this.edSvc.CloseDropDown();
		}

		#endregion //OnListClick

		#endregion //Private Methods
	}
}
