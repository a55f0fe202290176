using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A tool which displays a combobox.
    /// </summary>
    [Serializable]
    [ TypeConverter( typeof(ComboBoxTool.ComboBoxToolConverter) ) ]
	public class ComboBoxTool : TextBoxTool, System.Runtime.Serialization.ISerializable
	{
		#region TypeConverter for ComboBoxTool
		
		/// <summary>
		/// Provides type conversion for the <see cref="ComboBoxTool"/> class.
		/// </summary>
		public class ComboBoxToolConverter : ExpandableObjectConverter 
		{		
			/// <summary>
			/// Returns true if you can convert to the specified type.
			/// </summary>
			/// <param name="context">The context</param>
			/// <param name="destinationType">The destination type</param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}


			/// <summary>
			/// Converts 'this' to the specified type
			/// </summary>
			/// <param name="context">The context</param>
			/// <param name="culture">The culture</param>
			/// <param name="value">The value</param>
			/// <param name="destinationType">The destination type</param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					ConstructorInfo constructorInfo = typeof(ComboBoxTool).GetConstructor(new Type[] { typeof(string) });
					ComboBoxTool comboBoxTool = (ComboBoxTool)value;
					// The designer recreates the tool through the string constructor with only the
					// Key. Other settings are persisted through separate properties.
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructorInfo, new object[] { comboBoxTool.Key }, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		
		}	
		
		#endregion // TypeConverter for ComboBoxTool

		#region Base Class Overrides

        #region AccessibilityInstance

        #region DefaultAccessibleRole
		/// <summary>
		/// Returns the default accessible role of the tool instance.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get 
			{
                if (this.DropDownStyle == DropDownStyle.DropDownList)
                    return AccessibleRole.DropList;
				
                return AccessibleRole.ComboBox;
			}
		}
		#endregion // DefaultAccessibleRole

        #region DefaultAction
		/// <summary>
        /// Returns the default action for the tool instance.
		/// </summary>
		/// <remarks>
		/// <p class="body">A null value indicates that the tool instance has no default action because it is disabled.</p>
		/// </remarks>
		protected override string DefaultAction
		{
			get 
			{
				if (this.EnabledResolved == false)
					return null;

				// The popup counts as opened only while this tool is in edit mode. The shared
				// editor may be dropped down for another tool.
				if (this.IsInEditMode && this.Editor.IsDroppedDown == true)
					return SR.GetString("DefaultAction_Popup_Opened");

				return SR.GetString("DefaultAction_Popup_Closed");

			}
		}
		#endregion // DefaultAction

		#region DoDefaultAction
		/// <summary>
		/// Performs the default action for the tool instance.
		/// </summary>
		protected override void DoDefaultAction()
		{
			if (!this.EnabledResolved)
				return;

			// When the list is already open, the default action closes it, so calling it twice
			// toggles the drop-down.
			if (this.Editor.IsDroppedDown == true)
			{
				this.Editor.CloseUp();
				return;
			}

			// make sure we are in edit mode but don't
			// assume we'll be in edit mode in the case
			// the editor is disabled
			if ( (this.OwnerIsToolbar && this.OwningToolbar.VisibleResolved) ||
				 (this.OwnerIsMenu && this.OwningMenu.IsOpen) )
			{
				// Setting IsInEditMode can fail to take effect, for example when the editor is
				// disabled, so it is read again before dropping down.
				this.IsInEditMode = true;
			
				if ( this.IsInEditMode )
					this.Editor.DropDown();
			}
		}
		#endregion // DoDefaultAction

        #endregion // AccessibilityInstance

        #region GetObjectData

		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeAutoComplete())
				Utils.SerializeProperty(info, "AutoComplete", this.AutoComplete);

			if (this.ShouldSerializeDropDownStyle())
				Utils.SerializeProperty(info, "DropDownStyle", this.DropDownStyle);

			if (this.ShouldSerializeValueList())
				Utils.SerializeProperty(info, "ValueList", this.ValueList);
		}
		#endregion // GetObjectData

        #region Initialize
        /// <summary>
        /// Initializes an existing instance of this object.
        /// </summary>
        /// <param name="parentCollection">Not currently used.</param>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize (parentCollection);

			// perform any post deserialization handling
			if (this.serializedProps != null)
			{
				this.ExtraSharedProps.autoComplete   = this.serializedProps.autoComplete;
				this.ExtraSharedProps.dropDownStyle  = this.serializedProps.dropDownStyle;
				
				if (this.serializedProps.valueList != null)
				{
					this.ExtraSharedProps.valueList = this.serializedProps.valueList;
					// A deserialized list has no change handler yet, so one is attached here. A
					// list created by the ValueList getter gets its handler there.
					this.ExtraSharedProps.valueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				this.serializedProps = null;
			}
		}
		#endregion // Initialize

        #region InitializeFrom
        /// <summary>
        /// Resets this instance based on the settings from the specified Tool.
        /// </summary>
        /// <param name="sourceTool">An existing tool from which the properties should be copied.</param>
        /// <param name="cloneNewInstance">A flag indicating whether this instance is a permanent clone of the 'sourceTool'. If true clone any sub optjects and collections.</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom (sourceTool, cloneNewInstance);
            
			// A new instance shares the source's shared props (see ToolBase.InitializeFrom), so it
			// gets no further copying here. Any other clone copies the combo settings and a new set
			// of list items.
			if (!cloneNewInstance)
			{
                
				// This cast assumes sourceTool is a ComboBoxTool. Any other tool type gives null
				// and then a NullReferenceException on the next line.
				ComboBoxTool sourceComboBoxTool = sourceTool as ComboBoxTool;
				this.ExtraSharedProps.autoComplete  = sourceComboBoxTool.ExtraSharedProps.AutoComplete;
				this.ExtraSharedProps.dropDownStyle = sourceComboBoxTool.ExtraSharedProps.DropDownStyle;
				this.ExtraSharedProps.toolValue     = sourceComboBoxTool.ExtraSharedProps.toolValue;
				// The appearance is cloned and not shared, so edits to the clone's list do not
				// change the source's appearance.
				this.ExtraSharedProps.ValueList.Appearance				= sourceComboBoxTool.ValueList.Appearance.Clone();
				this.ExtraSharedProps.ValueList.DisplayStyle			= sourceComboBoxTool.ValueList.DisplayStyle;
				this.ExtraSharedProps.ValueList.DrawMode				= sourceComboBoxTool.ValueList.DrawMode;
				this.ExtraSharedProps.ValueList.DropDownListAlignment	= sourceComboBoxTool.ValueList.DropDownListAlignment;
				this.ExtraSharedProps.ValueList.DropDownListWidth		= sourceComboBoxTool.ValueList.DropDownListWidth;
				this.ExtraSharedProps.ValueList.MaxDropDownItems		= sourceComboBoxTool.ValueList.MaxDropDownItems;
				this.ExtraSharedProps.ValueList.SortStyle				= sourceComboBoxTool.ValueList.SortStyle;

				// Items are added again rather than shared. Data values that implement ICloneable
				// are copied, and others are passed by reference.
				if ( this.CloneValueListItems )
				{
					foreach(  ValueListItem item  in  (sourceTool as ComboBoxTool).ExtraSharedProps.ValueList.ValueListItems)
					{
						// Items already in this list are kept, so items from the source are
						// appended after any that are there.
						ICloneable cloneable = item.DataValue as ICloneable;
						if ( cloneable != null )
							this.ExtraSharedProps.ValueList.ValueListItems.Add(cloneable.Clone(), item.DisplayText);
						else
							this.ExtraSharedProps.ValueList.ValueListItems.Add( item.DataValue, item.DisplayText );
					}
				}
			}
		}
		#endregion // InitializeFrom

		#region ComboBoxTool

		/// <summary>
		/// Creates an instance from a <see cref="SerializationInfo"/>.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Describes the context</param>
		protected ComboBoxTool( SerializationInfo info, StreamingContext context )
			: base(info, context)
		{
			// serializedProps is created lazily by SerializedProps, and only if at least one
			// matching entry is present. Without matching entries Initialize has nothing to copy.
			this.serializedProps = null;

			foreach (SerializationEntry entry in info)
			{
				switch ( entry.Name )
				{
					case "AutoComplete":   
						this.SerializedProps.autoComplete   = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.SerializedProps.AutoComplete);	
						break;
					case "DropDownStyle":  
						this.SerializedProps.dropDownStyle  = (DropDownStyle)Utils.DeserializeProperty(entry, typeof(DropDownStyle), this.SerializedProps.DropDownStyle);	
						break;
					case "ValueList":	   
						// A missing or unreadable ValueList entry falls back to null, and
						// Initialize then leaves the shared list alone.
						this.SerializedProps.valueList		= (ValueList)Utils.DeserializeProperty(entry, typeof(ValueList), null);
						break;
				} // switch
			} // foreach
		}
		#endregion // ComboBoxTool

		#endregion // Base Class Overrides

		#region Constants
		internal static readonly int DEFAULT_COMBOBOX_WIDTH   = 100;
		internal static readonly int DROPDOWN_ARROW_WIDTH = 12;
		#endregion // Constants

		#region Constructor
        /// <summary>
        /// Initializes a new instance of <b>ComboBoxTool</b>.
        /// </summary>
        /// <param name="key">The unique identifying key to assign to the tool.</param>
		public ComboBoxTool( string key ) : base(key)
		{
			this.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
		#endregion // Constructor

		#region Extra Shared Properties
		
		private ComboBoxToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// The extra props sit in the slot at the base class's count. Every instance of a
				// tool uses the root tool's props so that all instances share one value, list and
				// style.
				if (this.GetExtraSharedProps(base.ExtraSharedPropsCount) == null)
				{
					ComboBoxToolExtraSharedProps newProps;

					if (this.SharedProps.RootTool != null)
						newProps = new ComboBoxToolExtraSharedProps(this.SharedProps.RootTool as ComboBoxTool);
					else
						newProps = new ComboBoxToolExtraSharedProps(this);
				
					this.SetExtraSharedProps( newProps, base.ExtraSharedPropsCount);
				}
				
				return (ComboBoxToolExtraSharedProps)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
			}
		}

		/// <summary>
		/// Returns the number of extra properties added to this class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override int ExtraSharedPropsCount
		{
			// This reserves one more slot after the base class's slots. A derived class that adds
			// its own must build on this count in the same way.
			get	{ return base.ExtraSharedPropsCount + 1; }
		}

		#endregion // Extra Shared Properties

		#region ComboBoxToolExtraSharedProps
		private class ComboBoxToolExtraSharedProps : SubObjectBase
		{
			private ComboBoxTool owningTool = null;
			internal DropDownStyle    dropDownStyle;
			internal ValueList        valueList = null;
			internal object           toolValue = null;
			internal bool             autoComplete = false;

			internal ComboBoxToolExtraSharedProps( ComboBoxTool owningTool ) : base()
			{
				this.owningTool = owningTool;
				// The defaults come from virtual members, so a derived tool's overrides apply even
				// when it is called from this constructor.
				this.dropDownStyle = owningTool.DefaultDropDownStyle;
				this.autoComplete = this.owningTool.AutoCompleteDefaultValue;
			}

			internal bool AutoComplete
			{
				get { return this.autoComplete;}
				set
				{
					if (value != this.autoComplete)
					{
						this.owningTool.VerifyCanBeModified();
						this.autoComplete = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.AutoComplete);
					}
				}
			}

			internal DropDownStyle DropDownStyle
			{
				get { return this.dropDownStyle; }
				set
				{ 
					if (value != this.dropDownStyle)
					{
						this.owningTool.VerifyCanBeModified();

						// The enum value is checked only after the modification check, and only
						// when the style actually changes.
						if (!Enum.IsDefined(typeof(DropDownStyle), value))
							throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_2") );

						this.dropDownStyle = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.DropDownStyle);
					}
				}
			}

			internal ValueList ValueList
			{
				get 
				{ 
					// The value list is created lazily and hooked to the owner's change handler.
					// Appearances are attached only once a toolbars manager exists, so an early
					// read gives a list without appearances.
					if (this.valueList == null )
					{
						this.valueList = new ValueList();
						this.valueList.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler();
					}
					if ((this.valueList.Appearances == null) && (this.owningTool.ToolbarsManager != null))
					{
						this.valueList.InitAppearances(this.owningTool.ToolbarsManager.Appearances);
					}

					return this.valueList; 
				}
				set
				{
					if (value != this.valueList)
					{
						this.owningTool.VerifyCanBeModified();
						this.valueList = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.ValueList);
					}
				}
			}

			protected internal bool ShouldSerializeValueList()
			{
				return this.valueList != null;
			}

			internal object Value
			{
				get { return this.toolValue; }
			}

			internal void SetValue( object value, ComboBoxTool tool )
			{
				// Object.Equals means a null-to-null change or a change to an equal value neither
				// checks modifiability nor fires ToolValueChanged.
				if ( Object.Equals( value, this.toolValue) == false )
				{
					this.owningTool.VerifyCanBeModified();
					this.toolValue = value;

					// The event is raised with the tool that made the change, which may be an
					// instance rather than the owning tool.
					if ( this.owningTool.ToolbarsManager != null )
						this.owningTool.ToolbarsManager.FireEvent( ToolbarEventIds.ToolValueChanged, new ToolEventArgs( tool ) );
				}

			}
			
		}
		#endregion // ComboBoxToolExtraSharedProps

		#region AutoComplete

		/// <summary>
		/// Returns or sets a value indicating whether an editor should 
		/// automatically complete an entry based on the item list.
		/// </summary>
		[LocalizedDescription("LD_ComboBoxTool_P_AutoComplete")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoComplete
		{
			get
			{
				return this.ExtraSharedProps.AutoComplete;
			}
			set
			{
				this.ExtraSharedProps.AutoComplete = value;
			}
		}

		/// <summary>
		/// Indicates whether the AutoComplete property should be persisted.
		/// </summary>
		/// <returns>True if AutoComplete should be persisted.</returns>
		protected internal virtual bool ShouldSerializeAutoComplete()
		{
			// Only the root tool persists shared settings, so instances do not write duplicates.
			return this.IsRootTool && (this.AutoComplete != this.AutoCompleteDefaultValue);
		}

		/// <summary>
		/// Resets the AutoComplete property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAutoComplete()
		{
			this.AutoComplete = this.AutoCompleteDefaultValue;
		}

		#endregion  // AutoComplete

		#region DefaultSize
	
		/// <summary>
		/// Returns the preferred size of the combo box if the 
		/// tool is placed on a toolbar with an orientation of "Floating"
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size DefaultSize
		{
			// On a vertical toolbar the tool uses the base size. Otherwise it is 100 wide at the
			// standard tool height.
			get { return this.OwningToolbar != null && this.OwningToolbar.IsVertical
					   ? base.DefaultSize
					   : new Size(DEFAULT_COMBOBOX_WIDTH, ToolBase.DEFAULT_TOOL_HEIGHT); }
		}
		
		#endregion // DefaultSize

		#region DropDownStyle 
	
		/// <summary>
		/// Returns or sets a value indicating whether the tool's editor allows typed 
		/// in selections.
		/// </summary>
		[LocalizedDescription("LD_ComboBoxTool_P_DropDownStyle")]
		[LocalizedCategory("LC_Appearance")]
		public DropDownStyle DropDownStyle
		{
			get
			{
				return this.ExtraSharedProps.DropDownStyle;
			}
			set
			{
				this.ExtraSharedProps.DropDownStyle = value;
			}
		}

		/// <summary>
		/// Indicates whether the DropDownStyle property should be persisted.
		/// </summary>
		/// <returns>True if DropDownStyle should be persisted.</returns>
		protected internal bool ShouldSerializeDropDownStyle()
		{
			return this.IsRootTool && (this.DropDownStyle != this.DefaultDropDownStyle );
		}

		/// <summary>
		/// Resets the DropDownStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDropDownStyle()
		{
			this.DropDownStyle = this.DefaultDropDownStyle;
		}

		#endregion // DropDownStyle 

		#region SelectedIndex

		/// <summary>
		/// Returns or sets the zero-based index of the tool's currently selected item.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The <see cref="ValueList"/>'s sort style does not affect the order or indexes of the items.
		/// You can however sort a <see cref="Infragistics.Win.ValueListItemsCollection"/> by calling its <see cref="Infragistics.Win.ValueListItemsCollection.Sort()"/> methods</p>
		/// </remarks>
		/// <value>The zero-based index of the currently selected item. A value of -1 indicates that no item is selected. If the value is out of range an ArgumentOutOfRangeException is thrown.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get
			{
				EditorWithCombo combo = this.Editor as EditorWithCombo;

				// When the combo is in edit mode for this tool, the combo
				// holds the current selection.
				//
				if (combo != null && combo.IsInEditMode)
				{
					// The shared combo editor serves every combo tool on the manager, so its
					// selection counts only when the element being edited belongs to a tool that
					// shares these SharedProps.
					ToolBase owner = combo.ElementBeingEdited.OwnerContext as ToolBase;

					if (owner != null && owner.SharedProps == this.SharedProps)
						return combo.SelectedIndex;
				}

				int index = -1;

				if (this.EditValue != null)
				{
					// GetText is seeded with the value list's selected index and adjusts it by
					// ref, so the result is the index of the item that matches EditValue. It stays
					// -1 while EditValue is null.
					index = ((IValueList)this.ValueList).SelectedItemIndex;
					((IValueList)this.ValueList).GetText( this.EditValue, ref index );
				}

				return index;
			}
			set
			{
				if ( value != this.SelectedIndex )
				{

					EditorWithCombo combo = this.Editor as EditorWithCombo;

					// When the combo is in edit mode for this tool, update
					// the combo directly.
					//
					if (combo != null && combo.IsInEditMode)
					{
						// Here the new index goes straight into the active combo editor, and the
						// stored value is left as it is.
						ToolBase owner = combo.ElementBeingEdited.OwnerContext as ToolBase;

						if (owner != null && owner.SharedProps == this.SharedProps)
						{
							combo.SelectedIndex = value;
							this.NotifyPropChange(PropertyIds.SelectedIndex);
							return;
						}
					}

					// Any negative value clears the selection by setting a null value. A
					// non-negative index is passed to the value list to look up its data value.
					if ( value < 0 )
						this.EditValue = null;
					else
						this.EditValue = ((IValueList)this.ValueList).GetValue( value );

					this.NotifyPropChange(PropertyIds.SelectedIndex);
				}
			}
		}

		/// <summary>
		/// Resets the SelectedIndex property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSelectedIndex()
		{
			this.SelectedIndex = -1;
		}

		#endregion // SelectedIndex

		#region SelectedItem

		/// <summary>
		/// Returns or sets the currently selected item in the tool.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Attempting to set the selected item to an item which is not contained in the value list will throw a <see cref="System.ArgumentException"/></p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedItem
		{
			get
			{
				// SelectedIndex is read again for each check. An index beyond the item count
				// yields null instead of throwing.
				if (this.SelectedIndex == -1)
					return null;
				else if (this.SelectedIndex < this.ValueList.ValueListItems.Count)
					return this.ValueList.ValueListItems[this.SelectedIndex];
				else
					return null;
			}
			set
			{
				// This comparison is by reference, so setting the item that is already selected
				// does nothing.
				if ( value != this.SelectedItem )
				{
					if ( value == null )
						this.SelectedIndex = -1;
					else
					{
						if ( !(value is ValueListItem) )
							throw new ArgumentException( SR.GetString("LE_V2_Exception_116") );

						int i = this.ValueList.ValueListItems.IndexOf( (ValueListItem)value );

						if ( i < 0 )
							throw new ArgumentException( SR.GetString("LE_V2_Exception_117") );

						this.SelectedIndex = i;
					}
				}
			}
		}
		#endregion // SelectedItem

        #region Value

        /// <summary>
        /// Returns or sets the value for the tool.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value
		{
			get
			{
				// Return the editor's value as the underlying tool's value if the editor
				// is in edit mode and has already read the underlying tool's value.
				//
				if ( this.IsInEditMode
					&& !this.Editor.IsEnteringEditMode )
					return this.Editor.Value;
				
				return this.ExtraSharedProps.Value; 
			}
			set
			{
				// This is a reference comparison, so an equal boxed value that is a different
				// object still passes. SetValue then compares with Object.Equals before it raises
				// ToolValueChanged.
				if ( this.ExtraSharedProps.Value != value  )
				{
					if ( ! this.IsInEditMode )
					{
						this.ExtraSharedProps.SetValue( value, this );

						// Update the underlying tool's text property as well.
						//
						ValueListItem vli = this.SelectedItem as ValueListItem;
						if ( null != vli )
						{
							if ( null != vli.DisplayText )
								this.InternalSetText( vli.DisplayText );
							else
							{
								string str = Utils.ConvertToString( vli.DataValue, true );
								this.InternalSetText( str );
							}
						}
						else
						{
							this.InternalSetText( Utils.ConvertToString( value, true ) );
						}
					}
					else
						this.Editor.Value = value;

					// update the underlying tool
					//
					this.ExtraSharedProps.SetValue( value, this );

					if ( null != this.SharedProps )
					{
						foreach ( ToolBase tool in this.SharedProps.ToolInstances )
						{
							UIElement element = tool.UIElement;

							if ( null != element )
								element.DirtyChildElements();
						}
					}
				}
			}
		}
		#endregion // Value

		#region ValueList

		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.ValueList"/> which is used to populate the items in the dropdown portion of the tool.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_ComboBoxTool_P_ValueList")]
		public virtual ValueList ValueList
		{
			get
			{
				return this.ExtraSharedProps.ValueList;
			}
			set
			{
				this.ExtraSharedProps.ValueList = value;
			}
		}

		/// <summary>
		/// Indicates whether the ValueList property should be persisted.
		/// </summary>
		/// <returns>True if ValueList should be persisted.</returns>
		protected bool ShouldSerializeValueList()
		{
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeValueList();
		}

		/// <summary>
		/// Resets the ValueList property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetValueList()
		{
			// Setting null drops the list. The next read of ValueList creates a new empty one.
			this.ValueList = null;
		}

		#endregion // ValueList   


		#region Non-Public Methods/Implementation

		#region CloneValueListItems

		/// <summary>
		/// If <b>true</b>, the value list items will be cloned instead of referenced during a clone operation.
		/// </summary>
		protected internal virtual bool CloneValueListItems
		{
			get { return true; }
		}
		#endregion //CloneValueListItems

		#region AutoCompleteDefaultValue

		/// <summary>
		/// Returns the default value for AutoComplete.
		/// </summary>
		/// <value>The default value for AutoComplete.</value>
		protected internal virtual bool AutoCompleteDefaultValue
		{
			get { return false; }
		}
        #endregion //AutoCompleteDefaultValue 

        #region DefaultDropDownStyle
        /// <summary>
		/// Returns the default drop down style for a combobox tool
		/// </summary>
		protected internal virtual DropDownStyle DefaultDropDownStyle
		{
			get
			{
				return DropDownStyle.DropDownList;
			}
		}
		#endregion //DefaultDropDownStyle

		#region Editor
		/// <summary>
		/// Returns the editor tied to the dropdown portion of the tool.
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
                if (null == this.ToolbarsManager)
                    return null;

				// When this manager is merged into an MDI parent, the parent manager's combo
				// editor is used so that one editor serves the merged toolbars.
				if (null != this.ToolbarsManager.MdiParentManager && this.ToolbarsManager.IsMdiMerged)
				{
                    return this.ToolbarsManager.MdiParentManager.ComboEditor;
				}

                return this.ToolbarsManager.ComboEditor;
			}
		}
		#endregion //Editor

		#region EditValue
        /// <summary>
        /// Returns the current value in the tool used for editing.
        /// </summary>
        /// <remarks>
        /// <para class="body">Depending on the tool, the 'EditValue' is not always the same as the <b>Value</b> of the tool. For example for the <see cref="ComboBoxTool"/> tool, the <b>EditValue</b> is a string value that is being edited in the tool's textbox-like area while the <b>Value</b> is of type object that does not necessarily have to be a string.</para>
        /// </remarks>
		protected internal override object EditValue
		{
			get { return this.Value;}
			set { this.Value = value;}
		}
		#endregion //EditValue

		#region EditType

		/// <summary>
		/// Returns the <b>Type</b> of the edit value.
		/// </summary>
		protected internal override Type EditType
		{
			get { return typeof(object); }
		}
		#endregion //EditType

        #region SerializedProps
		private ComboBoxToolExtraSharedProps SerializedProps
		{
			get
			{
				if (this.serializedProps == null)
					this.serializedProps = new ComboBoxToolExtraSharedProps(this);
				
				return this.serializedProps;
			}
		}
		#endregion // SerializedProps

		#region Reset
		
		/// <summary>
		/// Resets the property values which are not bound to the objects context to their default values.
		/// </summary>
		public override void Reset()
		{
			// Shared settings are reset only on the root tool, because instances share its props.
			if ( this.IsRootTool )
			{
				this.ResetAutoComplete();
				this.ResetDropDownStyle();
				this.ResetValueList();
			}

			base.Reset ();
		}
	
		#endregion // Reset

		#region GetToolbarUIElement
		
		/// <summary>
		/// Returns the UIElement representing this tool.
		/// </summary>
		/// <param name="tool">The tool for which the element should be returned.</param>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The previous element instance.</param>
		/// <param name="drawAsActive">A flag indicating if the element should be drawn as if the mouse were over the tool.</param>
		/// <param name="drawAsPressed">A flag indicating if the element should be drawn as if the mouse were depressed over the tool.</param>
		/// <returns>A <b>UIElement</b> instance.</returns>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			UltraToolbar toolbar = this.OwningToolbar;
			if ( toolbar == null )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_1") );

			ComboBoxToolUIElement element = null;

			// Use the passed in previousElement if it's an element of the exact type. We ignore
			// any other derived classes.
			//
			if ( null != previousElement && previousElement.GetType() == typeof( ComboBoxToolUIElement ) )
				element = previousElement as ComboBoxToolUIElement;

			// See if the previous element can be reused
			//
			if ( null == element || element.Parent != parentElement )
			{
				element = new ComboBoxToolUIElement( parentElement, tool );
			}
			else
				element.InitializeElement( tool );

			return element;
		}
		#endregion GetToolbarUIElement

		#region GetToolbarUIElementType
		/// <summary>
		/// Returns the element type that this tool returns
		/// </summary>
		/// <returns></returns>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof(ComboBoxToolUIElement);
		}
		#endregion //GetToolbarUIElementType

        #region Private Vars
        private ComboBoxToolExtraSharedProps serializedProps = null;
        #endregion //Private Vars
    	
		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Returns the logical size of this tool instance based on its owning
		/// toolbar's 'ButtonStyle'.
		/// </summary>
		/// <returns>A Size structure.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			// On a vertical toolbar the tool is sized as a button, so no drop-down arrow width is
			// added.
			if ( this.IsVertical )
			{
				return this.CalculateLogicalSizeOfToolInstanceAsButton();
			}

			Size size = base.CalculateLogicalSizeOfToolInstance();
			// This adds 12 pixels for the drop-down arrow, so a 100 pixel base becomes 112.
			size.Width += ComboBoxTool.DROPDOWN_ARROW_WIDTH;
			return size;
		}
		#endregion

		#region Clone
		/// <summary>
		/// Returns a clone of this tool.
		/// </summary>
		/// <param name="cloneNewInstance">Indicates whether this is a permanent clone. If true clone any sub optjects and collections.</param>
		/// <returns>A clone of the this tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			ComboBoxTool tool = new ComboBoxTool(this.Key);
			tool.InitializeFrom( this, cloneNewInstance );
			return tool;			
		}
		#endregion // Clone

		#region MinimumSize

		/// <summary>
		/// Returns minimum size of the tool.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override Size MinimumSize
		{
			get
			{
				Size minSize = base.MinimumSize;

				if ( !this.IsVertical )
				{
					minSize.Width += DROPDOWN_ARROW_WIDTH;
				}

				return minSize;
			}
		}
		#endregion // MinimumSize

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object of this instance has a property change notification.
		/// </summary>
		/// <param name="propChange">Object identifying the change and its source.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only Text changes from the tool itself are handled. Other self-changes return
			// without reaching the base class.
			if (propChange.Source == this)
			{
				if ( !(propChange.PropId is PropertyIds) )
					return;

				switch ( (PropertyIds)propChange.PropId )
				{
					case PropertyIds.Text: 
						if ( this.IsInEditMode )
						{
							string txt = this.Text;

                            // In edit mode, text that matches an item pushes that item's value
                            // into the editor. Text that matches nothing is accepted only with
                            // DropDown style, and otherwise the editor value stays unchanged.
                            if (this.ValueList != null)
                            {
                                IValueList valueList = this.ValueList;
                                int index = this.ValueList.SelectedIndex;
                                object value = valueList.GetValue(txt, ref index);
                                if (value != null)
                                {
                                    this.Editor.Value = value;
                                }
                                else
                                {
                                    //Value doesn't exist in the value list so depending on the dropdown style,
                                    //it may be a valid input.
                                    if (this.DropDownStyle == DropDownStyle.DropDown)
                                    {
                                        this.Editor.Value = txt;                                        
                                    }
                                }
                            }
                            else
                                this.Editor.Value = txt;
						}
						else
						{
							string val = this.Text;

                            if (this.ValueList != null)
                            {
                                IValueList valueList = this.ValueList;
                                int index = this.ValueList.SelectedIndex;
                                object value = valueList.GetValue(val, ref index);
                                if (value != null)
                                {
                                    if (this.ExtraSharedProps != null)
                                        this.ExtraSharedProps.toolValue = value;
                                }
                                else
                                {
                                    //Value not found in the valuelist.
                                    //If dropdown allows, store the value.
                                    if (this.DropDownStyle == DropDownStyle.DropDown)
                                    {
                                        if (this.ExtraSharedProps != null)
                                            this.ExtraSharedProps.toolValue = val;
                                    }
                                    else
                                    {
                                        //If not, set it to null.
                                        if (this.ExtraSharedProps != null)
                                            this.ExtraSharedProps.toolValue = null;
                                    }
                                }

                            }

							if ( null != this.SharedProps )
							{
								foreach ( ToolBase tool in this.SharedProps.ToolInstances )
								{
									UIElement element = tool.UIElement;

									if ( null != element )
										element.DirtyChildElements();
								}
							}
						}
						return;
				}

				return;
			}
			else if (propChange.Source == this.ExtraSharedProps.valueList)
			{
				// Changes inside the value list are passed on as a ValueList change so that
				// listeners see a change to this tool.
				this.NotifyPropChange( PropertyIds.ValueList, propChange );
				return;
			}

			base.OnSubObjectPropChanged (propChange);
		}

		#endregion // OnSubObjectPropChanged

        #endregion Non-Public Methods/Implementation
	}

	#region TextBoxToolElement
	/// <summary>
	/// A class representing the element that draws a <b>TextBoxTool</b>.
	/// </summary>
    public class TextBoxToolUIElement : UIElement, IProvideToolElementResizeInfo
	{
		private EmbeddableUIElementBase editorElement = null;

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="tool"></param>
		public TextBoxToolUIElement( UIElement parent, ToolBase tool ) : base( parent )
		{
			this.PrimaryContext = tool;
		}
		#endregion // Constructor

		#region Base Class Overrides

        #region ChildElementArrayCapacity
		/// <summary>
		/// The capacity of 2 covers the optional label and the editor element.
		/// </summary>
		protected override int ChildElementArrayCapacity { get { return 2; } }
		#endregion // ChildElementArrayCapacity

		#region Cursor

		/// <summary>
		/// Returns the cursor to be displayed when the UIElement is being moused over.
		/// </summary>
		public override Cursor Cursor 
		{ 
			get 
			{
				// If the element is being resized, display a resize cursor.
				if ( this.ToolbarsManager.ToolBeingResized == this.Tool )
					return this.ToolbarsManager.CustomizeToolResizeCursorEW;
				else
					return base.Cursor;
			}
		}
		#endregion //Cursor

		#region DrawImageBackground
		/// <summary>
		/// Override of the DrawImageBackground 
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}
		#endregion //DrawImageBackground

		#region InitAppearance
		/// <summary>
		/// Overridden. Retrieves the UIElement drawing attributes.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> object whose properties are to be set.</param>
		/// <param name="requestedProps">The requested AppearanceData members that need resolution.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Tool.ResolveAppearance( false, ref appearance, ref requestedProps, Tool.DrawAsActive, false );
		}
		#endregion //InitAppearance

		#region OnAfterDraw
		/// <summary>
		/// Called after the UIElement has been drawn.
		/// </summary>
		/// <param name="drawParams">An UIElementDrawParams object containing information used to draw the element.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			// Draw the selection if the tool is being customized and is not the tool being resized.
			//
			if ( this.ToolbarsManager.CustomizingTool(this.Tool) && this.ToolbarsManager.ToolBeingResized != this.Tool )
				this.ToolbarsManager.DrawToolSelectionRect( this, ref drawParams );

			// Draw the drag insertion point if the element contains it.
			//
			if ( this.ToolbarsManager.IsToolBeingDragged() && this.ToolbarsManager.ToolBeingDragged != this.Tool )
			{
				if ( !this.ToolbarsManager.ToolDragPointInfo.IsOverNoDropZone )
				{
					if ( null != this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint )
					{
						if ( this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
						{
							UltraToolbarsManager.DrawToolDragInsertionPoint( !this.Tool.OwningToolbar.IsVertical, 
								this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, this, ref drawParams );
						}
					}
				}	
			}
		}
		#endregion // OnAfterDraw

		#region OnMouseDown
		/// <summary>
		/// Returns a value determining whether the element will capture the mouse when the left mouse button 
		/// is pressed down when over this element.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <param name="adjustableArea">A value indicating whether the element being requested for mouse clicks is in the 
		/// adjustable area of the element (where the user's click could result in validation being performed).</param>
		/// <param name="captureMouseForElement">A reference to a UIElement variable could be set to specify 
		/// the element that should be granted exclusive rights to the mouse after the property is set.
		/// Setting this reference allows the set operation to specify that some other UIElement needs to have the exclusive rights 
		/// to the mouse - for example, a UIElement may prefer the mouse to initially be captured by its parent and then
		/// have the parent relinquish control of the mouse to one of its child elements that needs control 
		/// of the mouse instead.</param>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement) 
		{
			// During customizing, the element takes the mouse so the tool can be selected or
			// resized rather than edited.
			if (this.ToolbarsManager.Customizing == true)
				return true;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion // OnMouseDown

        #region OnMouseEnter

        /// <summary>
		/// Called when the mouse enters the boundaries of the element.
		/// </summary>
		protected override void OnMouseEnter() 
		{
			if (this.ToolbarsManager.Customizing == true)
				return;

			if ( null != this.ToolbarsManager.ToolBeingEdited && this.ToolbarsManager.ToolBeingEdited != this.Tool )
				return;


			// display the tools tooltip
			this.Tool.DisplayToolTip();

			// if the tool is enabled make it the active tool
			if ( this.Tool.EnabledResolved )  
			{
				this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, false );

				// Activation can be refused, and then the base enter handling is skipped.
				if ( null == this.ToolbarsManager.ActiveTool || !this.ToolbarsManager.ActiveTool.Equals( this.Tool ) )
					return;

				// Capture release is turned off while open menus are closed, and the finally block
				// always turns it back on, even if closing throws.
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;
				try
				{
					// close the quick customize dropdown if it is open, otherwise
					// close any open submenus of the toolbar
					if ( null != this.Tool.OwningToolbar.QuickCustomizeTool && this.Tool.OwningToolbar.QuickCustomizeTool.IsOpen )
						this.Tool.OwningToolbar.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
					else
						this.Tool.OwningToolbar.CloseOpenSubmenuTools( this.Tool );
				}
				finally
				{
					this.ToolbarsManager.AllowToolbarCaptureRelease = true;
				}
			}
			else
				return;

			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseHover
		/// <summary>
		/// Mouse hover notification method.
		/// </summary>
		protected override void OnMouseHover()
		{
			// Set the immediateTooltipDisplay flag so the tool tip is displayed
			// immediately when the mouse enters a tool in the future.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

			// Display the tooltip only if there is no active tool.
			if (this.ToolbarsManager.ActiveTool == null)
				this.Tool.DisplayToolTip();

		}
		#endregion // OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the boundaries of the element. 
		/// </summary>
		protected override void OnMouseLeave() 
		{
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing == true)
				return;
			
			// hide the tool tip
			this.Tool.HideToolTip();

			// reset the immediate flag
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			// While a tool is being edited or this tool is disabled, leaving does not clear the
			// active tool.
			if ( !this.Tool.EnabledResolved || null != this.ToolbarsManager.ToolBeingEdited  )
				return;			
			
			base.OnMouseLeave();

			if ( this.Tool.EnabledResolved )
			{	
				// make sure the toolbar manager no longer thinks this tool is active
				// but only if we think we were the active tool
				
				if ( this.ToolbarsManager.ActiveTool == this.Tool 
                    || this.ToolbarsManager.ActiveTool == this.Tool.UnderlyingTool)
				{
					// but we won't release the active tool if our toolbar has
					// captured the mouse
					
					if ( !this.Tool.OwnerIsToolbar || this.Tool.OwningToolbar != this.ToolbarsManager.ToolbarWithCapture )
						this.ToolbarsManager.InternalSetActiveTool( this.Tool, false, false );
				}
			}
		}
		#endregion // OnMouseLeave

		#region OnMouseMove
		/// <summary>
		/// Called when the mouse moves within the boundaries of the element.
		/// </summary>
		/// <param name="e"><see cref="MouseEventArgs"/></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.ToolbarsManager.Customizing == true)
				return;

			// display the tool tip in case the tool tip preference was changed.
			this.Tool.DisplayToolTip();

			base.OnMouseMove(e);
		}
		#endregion // OnMouseMove

		#region PointInAdjustableArea
		/// <summary>
		/// Returns true if the point specified is within the element's adjustable area.
		/// </summary>
		public override bool PointInAdjustableArea( Point point )
		{
			// Tools on a vertical toolbar cannot be resized, which agrees with CanResizeWidth.
			if ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical )
				return false;

			return UltraToolbarsManager.PointInToolResizeArea( 
				ToolResizeEdges.Left | ToolResizeEdges.Right, this.Rect, point );
		}
		#endregion // PointInAdjustableArea 
        

		#region WantsMouseHoverNotification
		/// <summary>
		/// Lets the object know whether it needs to be notified when the mouse pauses over
		/// the element.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				if ( this.ToolbarsManager.Customizing )
					return false;

				// Tools with a popup do not get hover notifications.
				return this.Tool != null && this.Tool.PopupTool != null
					 ? false
					 : true;

			}
		}
		#endregion // WantsMouseHoverNotification

        #region PositionChildElements
		/// <summary>
		/// Overridden. Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rcInnerArea = this.RectInsideBorders;
			// This shrinks the area by one pixel on each side so the label and editor sit inside
			// the border.
			rcInnerArea.Inflate( -1, -1 );
			
			UIElementsCollection theChildElements = this.ChildElements;
			// Clearing the collection while holding the old children lets the label TextUIElement
			// be pulled out of the old set and reused instead of being recreated on each layout.
			base.childElementsCollection = null;

			if (this.Tool.InstanceDisplaysText)
			{		
				string labelText = this.Tool.CaptionResolved;

				if (null != labelText && labelText.Length > 0)
				{
					// This takes an existing TextUIElement out of the old children so its text can
					// be updated instead of a new element being made.
					TextUIElement text = (TextUIElement)TextBoxToolUIElement.ExtractExistingElement(theChildElements, typeof(TextUIElement), true);

					if ( text == null )
					{
						text = new TextUIElement( this, labelText );
					}
					else
						text.Text = labelText;					

                    text.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

					// determine the width needed by the label
					//
					Rectangle rect = rcInnerArea;

					AppearanceData appData = new AppearanceData();
			
                    AppearancePropFlags resolveProps = (AppearancePropFlags.FontData);
                    this.Tool.ResolveAppearance( true, ref appData, ref resolveProps, this.Tool.DrawAsActive, this.Tool.IsPressed );
					
					// determine how much we need
					rect.Width = this.ToolbarsManager.MeasureString(appData, null, labelText).Width;

					// calculate where the combo and the label itself belongs
					rcInnerArea.X = rect.Right + ToolbarsManager.Metrics.EditorLabelPadding;
					// The editor gets what is left after the label width plus the padding. For
					// example, a 200 pixel inner area, a 60 pixel label and 4 pixels of padding
					// leave 136 pixels for the editor.
					rcInnerArea.Width -= (rect.Width + ToolbarsManager.Metrics.EditorLabelPadding);
					
					// position the label
					text.Rect = rect;
					
					this.ChildElements.Add( text );
				}
			}

			// The editor element is handed back in on every layout so the editor can reuse it, and
			// it is added after the label so the label's width has already been taken out of
			// rcInnerArea.
			this.editorElement = this.Tool.Editor.GetEmbeddableElement( this, 
				this.ToolbarsManager.EmbeddableEditorOwner, 
                this.Tool, true, true, true, this.editorElement );

			this.editorElement.Rect = rcInnerArea;

			this.ChildElements.Add( this.editorElement );
		}
        #endregion // PositionChildElements

		#endregion Base Class Overrides

		#region Public Properties
		
		#region Tool

		/// <summary>
		/// Returns the Tool that is associated with this element.
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return this.PrimaryContext as ToolBase;
			}
		}
		#endregion

		#region ToolbarsManager
		
		/// <summary>
		/// Returns the toolbars manager for the tool.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.Tool.ToolbarsManager;
			}
		}
		#endregion
        #endregion Public Properties
        

		#region Non-Public Methods/Implementation

		#region InitializeElement
		
		/// <summary>
		///  Initializes the element.
		/// </summary>
		/// <param name="tool">The tool for which the element should be returned.</param>
		internal void InitializeElement( ToolBase tool )
		{
			this.PrimaryContext = tool;
		}
		#endregion

        #region IProvideToolElementResizeInfo implementation

        bool IProvideToolElementResizeInfo.CanResizeHeight
        {
            get
            {
                return false;
            }
        }

        bool IProvideToolElementResizeInfo.CanResizeWidth
        {
            get
            {
                return !this.Tool.OwnerIsToolbar ||
                     !this.Tool.OwningToolbar.IsVertical;
            }
        }
        #endregion //IProvideToolElementResizeInfo implementation

        #endregion
	}
	#endregion		
}
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Class representing the element of the combobox tool.
	/// </summary>
	public class ComboBoxToolUIElement : TextBoxToolUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="tool">The tool that determines the element's output.</param>
		public ComboBoxToolUIElement( UIElement parent, ToolBase tool ) : base(parent, tool)
		{
			
		}
	}	
}
