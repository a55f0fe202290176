// Written for this build: the base of the designer pages that the first commit names and does not hold
// (FeaturePickerPageControl, RowLayoutPageControl, GroupsAndLevelsPageControl, ManageLayoutsPageControl):
// a list of the grid objects a page is about and a property grid that edits the chosen one, its public
// fields included.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal abstract class SettingsPageControl : System.Windows.Forms.UserControl
	{
		private readonly ListBox lstItems = new ListBox();
		private readonly PropertyGrid propertyGrid = new PropertyGrid();

		/// <summary>Fires when a setting is changed on the page.</summary>
		public event EventHandler DirtyStateChanged;

		protected SettingsPageControl()
		{
			this.lstItems.Dock = DockStyle.Left;
			this.lstItems.Width = 200;
			this.lstItems.IntegralHeight = false;
			this.lstItems.SelectedIndexChanged += new EventHandler(this.lstItems_SelectedIndexChanged);
			this.propertyGrid.Dock = DockStyle.Fill;
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			Splitter splitter = new Splitter();
			splitter.Dock = DockStyle.Left;
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(splitter);
			this.Controls.Add(this.lstItems);

			RegistryKey key = Registry.CurrentUser.OpenSubKey(this.RegistryKeyName);
			if (key != null)
			{
				using (key)
					this.lstItems.Width = Convert.ToInt32(key.GetValue("ListWidth", this.lstItems.Width));
			}
		}

		private string RegistryKeyName { get { return UltraGridDesignerDialog.DESIGNER_REG_KEY + "\\" + this.GetType().Name; } }

		/// <summary>Shows <paramref name="names"/> in the list for the objects <paramref name="items"/> and selects the first.</summary>
		protected void Fill(string[] names, object[] items)
		{
			this.lstItems.BeginUpdate();
			this.lstItems.Items.Clear();
			for (int i = 0; i < items.Length; i++)
				if (items[i] != null)
					this.lstItems.Items.Add(new Entry(names[i], items[i]));
			this.lstItems.EndUpdate();
			if (this.lstItems.Items.Count > 0)
				this.lstItems.SelectedIndex = 0;
			else
				this.propertyGrid.SelectedObject = null;
		}

		/// <summary>The object chosen in the list, or null.</summary>
		protected object SelectedItem
		{
			get { return this.lstItems.SelectedItem == null ? null : ((Entry)this.lstItems.SelectedItem).Value; }
		}

		/// <summary>Shows the chosen object's settings again.</summary>
		protected void RefreshSelected()
		{
			object item = this.SelectedItem;
			this.propertyGrid.SelectedObject = item == null ? null : new FieldsTypeDescriptor(item);
		}

		protected void OnDirtyStateChanged()
		{
			if (this.DirtyStateChanged != null)
				this.DirtyStateChanged(this, EventArgs.Empty);
		}

		/// <summary>Keeps the width of the page's list for the next time the page is shown.</summary>
		internal void SaveSettingsToRegistry()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(this.RegistryKeyName))
				key.SetValue("ListWidth", this.lstItems.Width);
		}

		private void lstItems_SelectedIndexChanged(object sender, EventArgs e) { this.RefreshSelected(); }

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			this.OnSettingChanged(this.SelectedItem);
			this.OnDirtyStateChanged();
		}

		/// <summary>Called after a setting of <paramref name="item"/> changed.</summary>
		protected virtual void OnSettingChanged(object item) { }

		private class Entry
		{
			internal readonly string Name;
			internal readonly object Value;
			internal Entry(string name, object value) { this.Name = name; this.Value = value; }
			public override string ToString() { return this.Name; }
		}

		/// <summary>An object's properties and public fields, as the property grid shows them.</summary>
		private class FieldsTypeDescriptor : CustomTypeDescriptor
		{
			private readonly object instance;

			internal FieldsTypeDescriptor(object instance) : base(TypeDescriptor.GetProvider(instance).GetTypeDescriptor(instance))
			{
				this.instance = instance;
			}

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				ArrayList list = new ArrayList();
				foreach (PropertyDescriptor property in base.GetProperties(attributes))
					list.Add(property);
				foreach (System.Reflection.FieldInfo field in this.instance.GetType().GetFields())
					if (!field.IsInitOnly && !field.IsLiteral)
						list.Add(new FieldPropertyDescriptor(field));
				return new PropertyDescriptorCollection((PropertyDescriptor[])list.ToArray(typeof(PropertyDescriptor)));
			}

			public override PropertyDescriptorCollection GetProperties() { return this.GetProperties(null); }

			public override object GetPropertyOwner(PropertyDescriptor pd) { return this.instance; }
		}

		private class FieldPropertyDescriptor : PropertyDescriptor
		{
			private readonly System.Reflection.FieldInfo field;
			internal FieldPropertyDescriptor(System.Reflection.FieldInfo field) : base(field.Name, null) { this.field = field; }
			public override Type ComponentType { get { return this.field.DeclaringType; } }
			public override Type PropertyType { get { return this.field.FieldType; } }
			public override bool IsReadOnly { get { return false; } }
			public override object GetValue(object component) { return this.field.GetValue(component); }
			public override void SetValue(object component, object value) { this.field.SetValue(component, value); this.OnValueChanged(component, EventArgs.Empty); }
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return false; }
		}
	}
}
