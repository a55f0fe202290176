using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Reflection;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An item in a ListTool
	/// </summary>
	[Serializable()]
	[TypeConverterAttribute(typeof(ListToolItem.ListToolItemConverter))]
    public class ListToolItem : KeyedSubObjectBase, ISerializable
	{
		/// <summary>The item index of a list tool's "more items" menu row; command rows sort below it.</summary>
		internal const int MORE_ITEMS_INDEX = -2;

		#region TypeConverter
		/// <summary>
		/// Summary description for ListToolItemConverter.
		/// </summary>
		public class ListToolItemConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if a given type can be converted
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType">The destination type</param>
			/// <returns>Returns true if the destination type is an InstanceDescriptor, false otherwise</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				// We only know how to convert to an InstanceDescriptor
				//
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts a given value to the specified destinationType
			/// </summary>
			/// <param name="context">the context</param>
			/// <param name="culture">the culture</param>
			/// <param name="value"></param>
			/// <param name="destinationType">The type to convert the value to</param>
			/// <returns>A new InstanceDescriptor if the destination type is InstanceDescriptor, otherwise the result of a base.ConvertTo() call</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				// We only know how to convert to an InstanceDescriptor
				//
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					// Designer code generation uses this descriptor to emit a constructor call for
					// the item. The value is assumed to be a ListToolItem, and any other type
					// throws an InvalidCastException here.
					ListToolItem listToolItem = (ListToolItem)value;

					// A non-empty key produces "new ListToolItem(key)", so the key survives code
					// generation. Text, value and appearance are left to the other serialized
					// properties.
					if (listToolItem.Key != null && listToolItem.Key != string.Empty)
					{
						ConstructorInfo ci = value.GetType().GetConstructor(new Type[1] { typeof(string) });
						return new InstanceDescriptor(ci, new object[1] { listToolItem.Key }, false);
					}
					else
					{
						// Items with no key are emitted through the parameterless constructor. The
						// final false tells the designer that setting the remaining properties is
						// still needed to complete the instance.
						ConstructorInfo ci = value.GetType().GetConstructor(new Type[0]);
						return new InstanceDescriptor(ci, new object[0], false);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion TypeConverter

        #region Private Vars

        private ListTool.ListToolItemAccessibleObject   accessibleObjectWrapper;
		private AppearanceHolder                        appearanceHolder = null;
		private bool                                    isChecked        = false;
		private string                                  text             = string.Empty;
		private object                                  itemValue        = null;

        #endregion Private Vars

        #region Constructors

        /// <summary>
		/// Initializes a new ListToolItem
		/// </summary>
		public ListToolItem( )
		{
		}

        /// <summary>
		/// Initializes a new ListToolItem
		/// </summary>
		/// <param name="key">Key of the new ListToolItem</param>
		public ListToolItem( string key ) : base( key )
		{
		}

		/// <summary>
		/// Initializes a new ListToolItem
		/// </summary>
		/// <param name="key">Key of the new ListToolItem</param>
		/// <param name="text">Text of the new ListToolItem</param>
		/// <param name="isChecked">IsChecked of the new ListToolItem</param>
        public ListToolItem( string key, string text, bool isChecked ) : base( key )
		{
			this.text       = text;
			this.isChecked  = isChecked;
		}

        #endregion Constructors

        #region Deserialization Constructor

        /// <summary>
        /// ListToolItem deserialization constructor
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        protected ListToolItem( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, and names that are not recognised are skipped. A stream
			// that lacks an entry leaves that field at its field-initialiser default.
			foreach( SerializationEntry serEntry in info )
			{
				switch( serEntry.Name )
				{
					case "Appearance":
						// The holder is deserialized without its change handler or appearances
						// collection. Initialize attaches both once the item is placed in a
						// collection.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( serEntry, typeof( string ), this.Key );
						break;
					case "Tag":
						this.DeserializeTag( serEntry );
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty( serEntry, typeof( string ), this.text );
						break;
					case "Value":
						this.itemValue = Utils.DeserializeObjectProperty( serEntry );
						break;
				}
			}
		}
        #endregion Deserialization Constructor

        #region ISerializable Implementation

        /// <summary>
        /// Each property is written only when it differs from its default, so a default item adds
        /// nothing but its tag. The names written here must match the cases in the deserialization
        /// constructor.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			this.SerializeTag( info );

			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty( info, "Text", this.text );
			
			if ( this.ShouldSerializeValue() )
				Utils.SerializeObjectProperty( info, "Value", this.itemValue );

			// The virtual overload runs last, so derived classes add their own entries after the
			// base entries.
			this.GetObjectData( info, context );
		}

        #endregion ISerializable Implementation

        #region KeyedSubObjectBase Overrides

        /// <summary>
        /// Called when a subobject notifies that a property has been modified.
        /// </summary>
        /// <param name="propChange">Object containing information about the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Only changes raised by this item's own root appearance are passed on as an
            // Appearance change. Changes from any other sub object are dropped here.
            if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source)
			{
                this.NotifyPropChange( PropertyIds.Appearance, propChange );
			}
		}

        #endregion KeyedSubObjectBase Overrides

        #region Base Overrides

        /// <summary>
        /// Returns the Text ansd Key of the item
        /// </summary>
        /// <returns>A string containing the Text and Key</returns>
        public override string ToString()
		{
            StringBuilder toolInfo = new StringBuilder();
            bool          appended = false;

            // With Text "Red" and Key "r" this yields "Red - [r]", with only Key "r" it yields
            // "[r]", and with no key it yields the text followed by a space. When both are empty
            // the result is a single space.
            if (this.text != null && this.text.Length > 0)
            {
                toolInfo.Append(this.text);
                appended = true;
            }

            if (this.Key != null && this.Key.Length > 0)
            {
                if (appended)
                    toolInfo.Append(" - [");
                else
                    toolInfo.Append("[");

                toolInfo.Append(this.Key);
                toolInfo.Append("]");
            }
            else
                toolInfo.Append(" ");

            return toolInfo.ToString();
		}
		#endregion Base Overrides
        
        #region Properties

        #region Appearance

        /// <summary>
		/// The object that contains all appearance related properties.
		/// </summary>
		[ LocalizedDescription("LD_ListToolItem_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read, so a getter call alone allocates it.
				// HasAppearance reports only whether the holder actually holds an appearance.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is re-pointed at the manager's shared appearances on every access, so
				// an item moved to another manager resolves against the new collection.
				if (this.ToolbarsManager != null)
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// An assignment that matches the current appearance does nothing and raises no
				// notification. A first assignment, or one made while the holder is empty, always
				// goes through.
				if (this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.ToolbarsManager != null)
						this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the Appearance object for this object has 
		/// been allocated.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearance
		{
			get
			{
				return ( null != this.appearanceHolder &&
						 this.appearanceHolder.HasAppearance );
			}
		}

        /// <summary>
		/// Indicates if the 'Appearance' property should be persisted.
		/// </summary>        
		protected bool ShouldSerializeAppearance()
		{
			// Checking HasAppearance first keeps a holder that was allocated but is still empty
			// from being persisted.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the 'Appearance' property to its default state by discarding
		/// the instance of the Appearance object if one has been allocated.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			// Resetting is skipped when there is no appearance, so no change notification is
			// raised in that case.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

        #endregion Appearance

		#region Index

		/// <summary>
		/// Returns the index of the item in its collection
		/// </summary>
		[ MergableProperty(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int Index
		{
			get
			{
				// The result is -1 while the item is not in a collection, which is before it is
				// added and after it is removed. Each call does a linear IndexOf.
				if ( this.ParentCollection != null )
					return this.ParentCollection.IndexOf( this );
				return -1;
			}
		}
		#endregion Index

        #region Key

        /// <summary>
        /// Key used to index this instance in the collection.
        /// </summary>
        [ LocalizedDescription("LD_ListToolItem_P_Key") ]
		[ LocalizedCategory("LC_Data") ]
		[ MergableProperty(false) ]
		public override string Key
		{
			get { return base.Key;  }
			set { base.Key = value; }
		}

		/// <summary>
		/// Returns true of Key should be serialized.
		/// </summary>
		/// <returns>True if Key is different than the default value.</returns>
		 public override bool ShouldSerializeKey()
		{
			// This reads Key.Length directly, so it relies on Key never being null at this point.
			return this.Key.Length > 0;
		}

		/// <summary>
		/// Resets the Key Property back to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override void ResetKey()
		{
			this.Key = string.Empty;
		}

        #endregion Key

        #region ParentCollection

        /// <summary>
		/// Returns the collection that this object is contained within.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ListToolItemsCollection ParentCollection
		{
			get
			{
				return (ListToolItemsCollection)this.PrimaryCollection;
			}
		}
		#endregion ParentCollection

		#region Text
		/// <summary>
		/// Text of the item
		/// </summary>
		[ LocalizedDescription("LD_ListToolItem_P_Text") ]
		[ LocalizedCategory("LC_Data") ]
		[ Localizable(true) ]
		public string Text
		{
			get
			{
				return this.text;
			}

			set
			{
				if (this.text != value)
				{
					this.text = value;
					this.NotifyPropChange(PropertyIds.Text);
				}
			}
		}
		/// <summary>
		/// Returns true if Text should be serialized.
		/// </summary>
		/// <returns>True if Text is different than the default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeText()
		{
			// A null Text counts as non-default here, so a null is written out during
			// serialization.
			return this.text != string.Empty;
		}

		/// <summary>
		/// Resets the Text Property back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = string.Empty;
		}
		#endregion Text

		#region ToolbarsManager

		/// <summary>
		/// Returns the Manager owning the collection
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if (this.ParentCollection != null)
					return this.ParentCollection.ToolbarsManager;
				
				return null;
			}
		}
		#endregion ToolbarsManager

        #region Value

        /// <summary>
        /// The Value associated with the item
        /// </summary>
        [ LocalizedCategory("LC_Data") ]
        [ LocalizedDescription("LD_ListToolItem_P_Value") ]
        [ Editor(typeof(PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
        [ TypeConverter(typeof(PrimitiveTypeConverter)) ]
		public object Value
		{
			get
			{
				return this.itemValue;
			}

			set
			{
				// The comparison is by reference, so two boxed values that are equal still count
				// as a change and raise a notification.
				if (this.itemValue != value)
				{
					this.itemValue = value;
					this.NotifyPropChange(PropertyIds.Value);
				}
			}
		}
		/// <summary>
		/// Returns true if Value should be serialized.
		/// </summary>
		/// <returns>True if Value is different than the default value.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeValue()
		{
			return null != this.itemValue;
		}

		/// <summary>
		/// Resets the Value Property back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.Value = null;
		}
		#endregion Value

        #endregion Properties

        #region Methods

        #region Reset

        /// <summary>
		/// Resets all appearance related values back to default
		/// </summary>
		public void Reset( )
		{
			// The key and the checked state are not reset, so the item's identity in the
			// collection is kept.
			this.ResetAppearance();
			this.ResetTag();
			this.ResetText();
			this.ResetValue();
		}
		#endregion Reset

		#region Clone

		/// <summary>
		/// Returns an exact copy of this object.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		internal ListToolItem Clone()
		{
			// Value and Tag are not copied, and the appearance holder is cloned without the change
			// handler being attached.
			ListToolItem newItem = new ListToolItem( this.Key, this.text, this.isChecked );

			if (null != this.appearanceHolder)
				newItem.appearanceHolder = this.appearanceHolder.Clone();

			return newItem;
		}
		#endregion Clone

		#region GetAccessibilityObject

		internal System.Windows.Forms.AccessibleObject GetAccessibilityObject( ListTool listTool )
		{
			// The wrapper is cached and rebuilt when the owning tool or the item's position
			// changes, because it is addressed by index and an index goes stale after inserts or
			// removes.
			if ( this.accessibleObjectWrapper			== null	||
				 this.accessibleObjectWrapper.Tool		!= listTool ||
				 this.accessibleObjectWrapper.ItemIndex != this.Index )
			{
				this.accessibleObjectWrapper = new ListTool.ListToolItemAccessibleObject( listTool, this.Index );
			}

			return this.accessibleObjectWrapper.AccessibleObject;
		}

		#endregion GetAccessibilityObject

		#region Initialize

		/// <summary>
		/// The parentCollection parameter is not used, and the collection is read through
		/// ParentCollection. This therefore has to run after the item has been added, as the
		/// collection's Initialize does.
		/// </summary>
		internal void Initialize(ListToolItemsCollection parentCollection)
		{
			if ( null != this.appearanceHolder )
			{
				// The handler subscribed here is the one the deserialization constructor could not
				// attach.
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceHolder.Collection = this.ParentCollection.ToolbarsManager.Appearances;
			}
		}
		#endregion Initialize

        #endregion Methods

        #region Virtual Methods

        /// <summary>
		/// Derived classes can override this to add additional serialized data to the Serialization info
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		/// <exception cref="SecurityException">The caller does not have the required permission. </exception>
		[ SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter) ]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

        #endregion Virtual Methods

	}
}
