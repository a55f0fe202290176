using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;



namespace Infragistics.Win.Misc.Design
{
	/// <summary>
	/// ControlDesigner for the UltraDropDownButton component.
	/// </summary>
	public class UltraDropDownButtonDesigner : AutoSizeControlBaseDesigner
	{
		#region ControlDesigners

		private UltraDropDownButton Button
		{
			get
			{
				return (this.Control as UltraDropDownButton);
			}
		}
		#endregion//ControlDesigners

		#region PopupItem
		private PopupItemSurrogate popupItem;
        private bool settingPopupItem = false;

		private PopupItemSurrogate PopupItem
		{
			get
			{
				if ( false == this.settingPopupItem )
					this.VerifyPopupItem( );

				return this.popupItem;
			}
			set
			{
				UltraDropDownButton button = this.Button;
				if ( null == button )
					return;
                
                // The flag stops the getter from calling VerifyPopupItem while the provider and
                // key are being written one at a time, when the pair is briefly inconsistent.
                this.settingPopupItem = true;
                try
                {

                    // Writing through the property descriptors rather than the fields lets the
                    // designer record the change for undo and serialization; direct assignment is
                    // only the fallback when no descriptor is found.
                    System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties( button );

                    PropertyDescriptor providerProperty = props == null ? null : props["PopupItemProvider"];
                    PropertyDescriptor keyProperty = props == null ? null : props["PopupItemKey"];

                    // this is necessary when the value returned by the picker is the value passed in.
                    // in that case we want to reset the properties
                    if ( value == null )
                    {
                        if (providerProperty != null)
                            providerProperty.SetValue(button, null);
                        else
                            button.PopupItemProvider = null;

                        if (keyProperty != null)
                            keyProperty.SetValue(button, null);
                        else
                            button.PopupItemKey = null;
                    }
                    else
                    {
                        if (providerProperty != null)
                            providerProperty.SetValue( button, value.PopupItemProvider);
                        else
                            button.PopupItemProvider = value.PopupItemProvider;

                        if (keyProperty != null)
                            keyProperty.SetValue(button, value.Key);
                        else
                            button.PopupItemKey = value.Key;
                    }

                    // The cached surrogate is replaced only after both properties are written, so
                    // a failing SetValue leaves the previous cache in place.
                    this.popupItem = value;
                }
                finally
                {
                    this.settingPopupItem = false;
                }
			}
		}
		/// <summary>
		/// Rebuilds the cached surrogate whenever the button's provider or key no longer match it,
		/// so the property grid shows the current state and not a stale choice.
		/// </summary>
		private void VerifyPopupItem()
		{
			IPopupItemProvider newProvider = this.Button.PopupItemProvider;
			string newKey = this.Button.PopupItemKey;

			// The provider may normalize the stored key, or return null when the key is not one it
			// knows.
			if ( newProvider != null )
				newKey = newProvider.VerifyPopupItemKey( newKey );

			// A key that fails to resolve also drops the provider, so the pair is either both set
			// or both null.
			if ( newKey == null )
				newProvider = null;

			// verify the popup item based on the resolved values
			if ( null == this.popupItem ||
				this.popupItem.PopupItemProvider != newProvider ||
				this.popupItem.Key != newKey )
			{
				this.popupItem = new PopupItemSurrogate( newProvider, newKey );
			}
		}
		/// <summary>
		/// Class representing each entry in the items collection.
		/// </summary>
		private class PopupItemSurrogate
		{
			IPopupItemProvider provider;
			string key;

			internal PopupItemSurrogate(IPopupItemProvider provider, string key)
			{
				this.provider = provider;
				this.key = key;
			}

			/// <summary>
			/// Used by the type converter to get provider on the right component.
			/// </summary>
			public IPopupItemProvider PopupItemProvider
			{
				get { return this.provider; }
			}

			/// <summary>
			/// Used by the type converter to get the popup item key
			/// </summary>
			public string Key
			{
				get { return this.key; }
			}

			/// <summary>
			/// Returns a string representation of this object (used by the designer to describe it).
			/// </summary>
			public override string ToString()
			{
				if ( null == this.provider )
					return SR.GetString(@"UltraDropDownButtonNoPopupItemSelected");

				// A sited component is shown by its designer name, for example "Menu1
				// [popupMenu1]"; any other provider falls back to its own ToString.
				Component component = this.provider as Component;

				if ( component != null &&
					component.Site != null )
					return string.Format(@"{0} [{1}]", this.key, component.Site.Name );

				return string.Format(@"{0} [{1}]", this.key, this.provider );
			}

			/// <summary>
			/// Compares another object for equivalency.
			/// </summary>
			public override bool Equals(object obj)
			{
				PopupItemSurrogate other = obj as PopupItemSurrogate;

				if ( other == null ) 
					return false;

				// Providers are compared by reference, so the same key from two different
				// providers gives two distinct items.
				return this.provider == other.provider && this.key == other.key;
			}

			/// <summary>
			/// Returns hash code for this object.
			/// </summary>
			public override int GetHashCode()
			{
				// Equal surrogates share a key, so hashing the key keeps equal objects with equal
				// hashes; with a null key the hash is per instance, and two separate none items
				// can differ in hash although Equals treats them as equal.
				return null != this.key 
						? this.key.GetHashCode( )
						: base.GetHashCode( );
			}
		}
		/// <summary>
		/// Custom UI type editor for the PopupItem
		/// </summary>
		public class PopupItemUITypeEditor : UITypeEditor
		{
			/// <summary>
			/// The service is kept in a field so the click handler can close the drop-down that
			/// EditValue opened.
			/// </summary>
			private IWindowsFormsEditorService edSvc = null;
			
			/// <summary>
			/// Indicates that popup control replacement is supported.
			/// </summary>
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			/// <summary>
			/// Edits the value.
			/// </summary>
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if (context != null && context.Instance != null && provider != null)
				{
					edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					if (edSvc != null)
					{
						object[] menuItems = GetListItems( context, provider, value );
					
						DropDownListBox listBox = new DropDownListBox( menuItems, value, false );

						listBox.Click += new System.EventHandler(OnListClick);

						// use the preferred height if it is less than the current height
						if ( listBox.PreferredHeight < listBox.Height )
							listBox.Height = listBox.PreferredHeight;

						// DropDownControl blocks until the drop-down closes, so the code after it
						// runs once the user has picked an item or dismissed the list.
						edSvc.DropDownControl (listBox);
						
						listBox.Click -= new System.EventHandler(OnListClick);
						// If a selection was made, pass it back. 

						if ( null != listBox.SelectedItem && listBox.WasItemClicked )
							value = listBox.SelectedItem as PopupItemSurrogate;

						listBox.Dispose();
					}
				}
				return value;
			}
			private void OnListClick(object sender, System.EventArgs e)
			{
				// if a selection was made, close the dropdown
				//
				if ( null != this.edSvc )
					this.edSvc.CloseDropDown();
			}
			/// <summary>
			/// Collects one entry for every non-null key of every IPopupItemProvider in the design
			/// container, followed by a final none entry.
			/// </summary>
			private object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value )
			{
				ArrayList menuItemArray = new ArrayList();

				IContainer container = null;
				// The context's container is used first; the designer host's container is tried
				// only when no context is supplied.
				if (context != null)
					container = context.Container;
				else if (provider != null)
				{
					IDesignerHost host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
					if (host != null)
						container = host.Container;
				}

				if (container != null)
				{
					foreach (IComponent component in container.Components)
					{
						IPopupItemProvider provider2 = component as IPopupItemProvider;
						if (provider2 == null)
							continue;
						string [] keys = provider2.GetPopupList();
						if ( null == keys || 0 == keys.Length )
							continue;
						foreach (string key in keys)
						{
							if (key == null)
								continue;
							menuItemArray.Add(new PopupItemSurrogate(provider2, key));
						}
					}

					// add the standard none
					menuItemArray.Add(new PopupItemSurrogate( null, null));
				}
				return (object[])menuItemArray.ToArray(typeof(object));
			}
		}
		private void HookComponentChangeService()
		{
			IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (svc != null)
			{
				svc.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
			}
		}

		private void UnhookComponentChangeService()
		{
			IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (svc != null)
			{
				svc.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
			}
		
		}

		/// <summary>
		/// When the chosen provider is removed from the design surface, both properties are cleared
		/// so the button does not keep a reference to the deleted component.
		/// </summary>
		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			UltraDropDownButton button = this.Control as UltraDropDownButton;
			if (button.PopupItemProvider == e.Component)
			{
				System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties( button );

				PropertyDescriptor providerProperty = props == null ? null : props["PopupItemProvider"];
				PropertyDescriptor keyProperty = props == null ? null : props["PopupItemKey"];

                if (providerProperty != null)
                    providerProperty.SetValue( button, null);
                else
				    button.PopupItemProvider = null;

                if (keyProperty != null)
                    keyProperty.SetValue(button, null);
                else
				    button.PopupItemKey = null;
			}
		}
		#endregion//PopupItem

		#region Base overrides
		/// <summary>
		/// Called when the designer is loaded.
		/// </summary>
		public override void Initialize(IComponent component)
		{
			base.Initialize( component );

			this.HookComponentChangeService();
		}
		/// <summary>
		/// Unhooking when disposed keeps the change service from calling back into a designer that
		/// is gone.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.UnhookComponentChangeService();

			base.Dispose(disposing);
		}
		/// <summary>
		/// Lets a designer filter the set of properties it exposes through 
		/// the TypeDescriptor object for a component.
		/// </summary>
		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			base.PreFilterProperties( properties );

			//Add popupitem property to get our custom editor
			PropertyDescriptor item = (PropertyDescriptor)properties["PopupItem"];
			if (item != null)
			{
				AttributeCollection attrs = item.Attributes;
				// Two slots at the front are left free for the editor and default-value
				// attributes, with the existing attributes copied after them.
				Attribute[] newAttrs = new Attribute[attrs.Count + 2];
				attrs.CopyTo(newAttrs, 2);
				newAttrs[0] = new EditorAttribute(typeof(PopupItemUITypeEditor), typeof(UITypeEditor));
				// The none surrogate serves as the default value, which fits because Equals
				// compares provider and key by value.
				newAttrs[1] = new DefaultValueAttribute( new UltraDropDownButtonDesigner.PopupItemSurrogate(null, null) );

				// The replacement descriptor targets this designer's own PopupItem property, so
				// grid edits go through its getter and setter.
				properties["PopupItem"] = TypeDescriptor.CreateProperty(typeof(UltraDropDownButtonDesigner), "PopupItem", typeof(UltraDropDownButtonDesigner.PopupItemSurrogate), newAttrs);
			}		
		}

		#endregion
	}
}
