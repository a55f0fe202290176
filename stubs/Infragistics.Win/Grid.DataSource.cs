// Stand-in for the members of the core library (Infragistics.Win) that the data source part names:
// the interface its rows collection implements, and the property editor that picks a column's data type.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>Marks a rows collection of an UltraDataSource band.</summary>
	public interface IUltraDataRowsCollection
	{
	}
}

namespace Infragistics.Win.Design
{
	/// <summary>Picks a data type from a drop-down list of the common value types.</summary>
	public class DataTypeUITypeEditor : UITypeEditor
	{
		private static readonly Type[] types = {
			typeof(string), typeof(bool), typeof(byte), typeof(short), typeof(int), typeof(long), typeof(float), typeof(double),
			typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(char), typeof(Guid), typeof(object) };

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			ListBox list = new ListBox();
			foreach (Type type in types)
				list.Items.Add(type.FullName);
			list.SelectedItem = value is Type ? ((Type)value).FullName : null;
			list.Click += delegate { service.CloseDropDown(); };
			service.DropDownControl(list);
			return list.SelectedIndex >= 0 ? types[list.SelectedIndex] : value;
		}
	}
}
