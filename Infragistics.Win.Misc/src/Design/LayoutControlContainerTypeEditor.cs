#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using Infragistics.Win;
using Infragistics.Win.Misc;

#endregion //Using directives

namespace Infragistics.Win.Misc.Design
{
    /// <summary>
    /// This TypeEditor is used to display a custom editor to specify (via a modal dialog) the control to serve
    /// as the container for a LayoutManager's positioned controls. 
    /// </summary>
    /// <seealso cref="ControlLayoutManagerBase" />
    /// <seealso cref="ControlLayoutManagerBase.ContainerControl"/>
    public class LayoutControlContainerTypeEditor : UITypeEditor
    {
		///<summary>
		/// Gets the editor style used by the EditValue method.
        /// GetEditStyle is used to determine if this editor will be displayed as a modeless 
        /// popup or not. Two common return values are DropDown and Modal. If DropDown is
        /// returned (along with true for IsDropDownResizable), then the value of the
        /// property is displayed in a combo box like area, and a custom UI control is
        /// displayed in the dropdown portion of combo box. The UI Control is provided to
        /// the user in the EditValue method via an IWindowsFormsEditorService object.
        /// If Modal is returned, the EditValue method is called when the user clicks the
        /// ellipsis button.
		/// </summary>
		///<param name="context">
		/// An ITypeDescriptorContext that can be used to gain additional context 
        /// information.</param>
		///<returns>
		/// A UITypeEditorEditStyle value that indicates the style 
        /// of editor used by the EditValue method. If the UITypeEditor does not support 
        /// this method, then GetEditStyle will return None.
        /// </returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
			// The editor displays its own modal dialog when the ellipsis button is clicked.
            return UITypeEditorEditStyle.Modal;
        }

		///<summary>
		///Edits the specified object's value using the editor style indicated by 
        ///GetEditStyle. 
		///</summary>
		///<param name="context">
		///An ITypeDescriptorContext that can be used to gain additional context information.</param>
		///<param name="provider">
		///An IServiceProvider that this editor can use to obtain services.</param>
		///<param name="value">
		///The object to edit.
		///</param>
		///<returns>
		///The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a layout manager instance or a service provider there is nothing to resolve
            // against, so the incoming value is handed back unchanged.
            if (context != null && context.Instance is ControlLayoutManagerBase && provider != null)
            {
                // The editor service is what shows the dialog modally, parented to the designer's
                // window.
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (editorService != null)
                {
                    ControlLayoutManagerBase layoutManager = context.Instance as ControlLayoutManagerBase;
                    // Passing false hides the "don't show this dialog again" checkbox, because
                    // that choice applies only when the designer raises the dialog itself, not
                    // when the property is edited.
                    ResolveControlContainerDialog dialog    = new ResolveControlContainerDialog(layoutManager, false);

                    // Only OK commits the dialog's choice. That choice may be null when "None" was
                    // selected, which clears the container.
                    if ( editorService.ShowDialog(dialog) == DialogResult.OK )
                        return dialog.ContainerControl;
                }
            }

            // Cancel, a missing service or a wrong context instance all fall through to here and
            // leave the property as it was.
            return value;
        }
	}

}
