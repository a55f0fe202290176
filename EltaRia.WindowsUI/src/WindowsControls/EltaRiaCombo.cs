using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EltaRia.WindowsControls
{
    /// <summary>
    /// The program's drop-down list of plain values (times, statuses, tables), bound to its business lists.
    /// </summary>
    public class EltaRiaCombo : System.Windows.Forms.ComboBox
    {
        protected override void OnBindingContextChanged(EventArgs e)
        {
            // The first row selected as the list is joined is not written into the object.
            Binding binding = DataBindings["SelectedValue"];
            DataSourceUpdateMode mode = binding == null ? DataSourceUpdateMode.Never : binding.DataSourceUpdateMode;
            if (binding != null)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            base.OnBindingContextChanged(e);
            if (binding != null)
                binding.DataSourceUpdateMode = mode;
            ShowBoundValue();
        }

        /// <summary>
        /// The combo selects the first row of its list when the list is joined, after its bound
        /// value was pushed: the value is read again, so the combo shows the object's own value, or
        /// no row where the list has none (an id of 0), and no row writes that 0 back.
        /// </summary>
        private void ShowBoundValue()
        {
            Binding binding = DataBindings["SelectedValue"];
            if (binding == null || !binding.IsBinding)
                return;
            PropertyDescriptor property = binding.BindingManagerBase.GetItemProperties().Find(binding.BindingMemberInfo.BindingField, true);
            if (property != null && property.PropertyType.IsValueType && binding.DataSourceNullValue == DBNull.Value)
                binding.DataSourceNullValue = Activator.CreateInstance(property.PropertyType);
            binding.ReadValue();
        }
    }
}
