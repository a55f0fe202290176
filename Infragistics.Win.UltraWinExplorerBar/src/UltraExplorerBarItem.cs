using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBarItem Class

	/// <summary>
	/// 
	///		This class represents an item in the UltraExplorerBar.  
	/// 
	/// <para class="body">
	///     Instances of this class can be added to the <see cref="UltraExplorerBarGroup.Items">Items</see> 
	///     collection of the <see cref="UltraExplorerBarGroup">Group</see> at runtime or
	///     design time via the Collection Editor.
	/// </para>
	/// 
	/// <para class="body">
	///		Each item contains a <see cref="UltraExplorerBarItemSettings">Settings object</see>
	///		that defines its style and appearance.  Style-related properties are also defined
	///		on the item directly.  For instance, if you wish to change the selected state
	///		of an item, simply set its <see cref="Checked"/> property.
	/// </para>
	/// 
	/// <para class="body">
	///		In addition to the UltraExplorerBarItem object, the user interacts with the 
	///		user interface element of the item, the ItemUIElement object. ItemUIElement
	///		objects are created internally and cannot be added to the control directly.
	///		If you would like to change the default behaviors displayed by the UIElement
	///		it is useful to <see cref="UltraExplorerBarItem.UIElement">access the UIElement</see>
	///		within the BeforeXXX events of the control so that you can programmatically
	///		change the element's behavior.
	/// </para>
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(UltraExplorerBarItem.UltraExplorerBarItemTypeConverter))]
	public partial class UltraExplorerBarItem : KeyedSubObjectBase, ISerializable, ISelectableItem
	{
        #region TypeConverter
     
        /// <summary>
        /// Converts instances of <see cref="UltraExplorerBarItem"/> to and from other types.
        /// </summary>
        public sealed class UltraExplorerBarItemTypeConverter : TypeConverter
        {
            /// <summary>
            /// Returns whether this object can be converted to another type.
            /// </summary>
            /// <param name="context">An <see cref="ITypeDescriptorContext"/> that specifies the context for this type conversion. </param>
            /// <param name="destinationType">The <see cref="Type"/> to which the value is to attempt to be converted</param>
            /// <returns>True if this object can be converted to the specified type, otherwise false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Reporting InstanceDescriptor support lets the designer serializer emit code that
                // constructs the item through its parameterless constructor.
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts an <see cref="UltraExplorerBarItem"/> to another type.
            /// </summary>
            /// <param name="context">An <see cref="ITypeDescriptorContext"/> that specifies the context for this type conversion. </param>
            /// <param name="culture">Cultural specific information that is respected.</param>
            /// <param name="value">The value to convert</param>
            /// <param name="destinationType">The <see cref="Type"/> to convert the value parameter to.</param>
            /// <returns>The converted value</returns>
            /// <exception cref="ArgumentNullException">destinationType is null</exception>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                {
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));
                }

                // serialize the UltraExplorerBarItem as an ISerializable instance
                //
                if (destinationType == typeof(InstanceDescriptor) && value is UltraExplorerBarItem)
                {
                    Type type = value.GetType();

                    // get the constructor information for the item's type
                    System.Reflection.ConstructorInfo constructor;
                    // The run-time type is used, so a derived item is recreated as its own type,
                    // as long as it has a public parameterless constructor. Without one,
                    // conversion falls through to the base converter. The descriptor is marked
                    // incomplete (false), so the designer also writes the item's properties after
                    // constructing it.
                    constructor = type.GetConstructor(new Type[] { });

                    if (constructor != null)
                        return new InstanceDescriptor(constructor, new object[] { }, false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }        
        }

        #endregion // TypeConverter

		#region Member Variables

		private UltraExplorerBarItemSettings settings = null;
		private UltraExplorerBarItemSettingsResolved settingsResolved = null;
		private int cachedHeight = 0;
		private bool cachedHeightDirty = true;
		private uint cachedHeightVersion = 0;
		private bool isChecked = false;
		private string text = SR.GetString("DefaultItemName");
		private string toolTipText = string.Empty;
		private bool visible = true;
		private int cachedIndex = -1;
		private Rectangle virtualRect = Rectangle.Empty;
		private int visibleIndex = -1;
		private int activateableIndex = -1;
		private int virtualRow = -1;
		private int virtualColumn = -1;
		private Padding imagePaddingSmall = null;
		private bool isBeingRepositioned = false;
		private bool isInResolveAppearanceHelper = false;
		private AccessibleObject accessibilityObject = null;
		private AccessibleObject editorAccessibilityObject = null;

		#endregion // Member Variables

        #region Constructors

        /// <summary>
		/// Creates a new instance of the UltraExplorerBarItem class.
		/// </summary>
		public UltraExplorerBarItem()
		{
		}

		/// <summary>
		/// Creates a new instance of the UltraExplorerBarItem class.
		/// </summary>
		/// <param name="key">The key for the new item.</param>
		public UltraExplorerBarItem( string key )
		{
			this.Key = key;
		}

		#endregion Constructors
	
		/// <summary>
		/// Returns whether the item is active.
		/// </summary>
		/// <remarks>
		///		<p class="body">
		///		This property can be used in two ways.  First, you can query whether 
		///		the item is active without having to compare it to the 
		///		<see cref="UltraExplorerBar.ActiveItem">ActiveItem</see> of the 
		///		UltraExplorerBar.
		///		</p>
		///		<p class="body">
		///		Second, you can make an item active by setting this property to True.
		///		</p>
		///	</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Active
		{
			get { return null != this.ExplorerBar && this == this.ExplorerBar.ActiveItem; }
			set 
			{ 
				if(null == this.ExplorerBar) 
					return;
				
				// Setting Active to its current value does nothing and raises no notification.
				if(this == this.ExplorerBar.ActiveItem)
				{
					if(!value)
					{
						this.ExplorerBar.ActiveItem = null;
						this.NotifyPropChange( PropertyIds.Active );
					}
				}
				else
				{
					if(value)
					{
						this.ExplorerBar.ActiveItem = this;
						this.NotifyPropChange( PropertyIds.Active );
					}
				}
			}
		}

		/// <summary>
		/// Determines whether the item is checked or not.
		/// </summary>
		/// <remarks>
		///		<p class="body">
		///		Setting the Checked property to True causes the ItemClick event
		///		to be fired.
		///		</p>
		///	</remarks>
		[LocalizedDescription("LD_UltraExplorerBarItem_P_Checked")]
		[LocalizedCategory("LC_Data")]
		public bool Checked
		{
			get { return this.isChecked; }
			set
			{
				if(value != this.isChecked)
				{
					// With a control, CheckItem makes the change so that group rules (such as
					// single check) and the ItemClick event are applied. Without one, only the
					// field changes and a notification is raised.
					if(null != this.ExplorerBar)
						this.ExplorerBar.CheckItem( this, value, true );
					else
					{
						this.isChecked = value;
						this.NotifyPropChange( PropertyIds.Checked );
					}
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Checked"/> property differs from its default of False.
		/// </summary>
		protected bool ShouldSerializeChecked()
		{
			return this.isChecked;
		}

		/// <summary>
		/// Sets the <see cref="Checked"/> property to its default value
		/// which is False.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetChecked()
		{
			this.Checked = false;
		}
		
		/// <summary>
		/// Returns the UltraExplorerBar object to which the item belongs.		
		/// </summary>	
		[Browsable(false)]
		public UltraExplorerBar ExplorerBar 
		{ 
			get { return null == this.Group ? null : this.Group.ExplorerBar; }
		}

		/// <summary>
		/// Returns the group that the item belongs to.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraExplorerBarGroup Group
		{
			get
			{
				return null != this.ParentCollection ? this.ParentCollection.Group : null;
			}
        }

        /// <summary>
        /// Returns the items's index in its parent collection. Note: -1 is returned
        /// if the item is not in the collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int Index
        {
            get
            {
                if (this.ParentCollection != null)
                {
                    // The cached index is trusted only if it is in range and still points at this
                    // item. Any insert, remove or move makes it fail that check and triggers an
                    // IndexOf scan. For example, after removing index 0, a cached 3 now refers to
                    // the next item and is recomputed to 2.
                    if ((this.cachedIndex == -1) ||
                        (this.cachedIndex > this.ParentCollection.Count - 1) ||
                        (this.ParentCollection[this.cachedIndex] != this))
                    {
                        this.cachedIndex = this.ParentCollection.IndexOf(this);
                        return this.cachedIndex;
                    }
                    else
                    {
                        return this.cachedIndex;
                    }
                }
                return -1;

            }
        }

		/// <summary>
		/// Returns whether the item is displayed in the client area.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The borders of the client area are not considered
		/// as being in the visible client area.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsInView
		{
			get 
			{ 
				if(null == this.Group || null == this.ExplorerBar)
					return false;

				// Having a drawn element is what counts as being in view. An item that was
				// scrolled away or whose group is collapsed has none.
				ItemUIElement element = this.ExplorerBar.UIElement.GetDescendant( typeof( ItemUIElement ), this ) as ItemUIElement;
								
				return null != element;
			}			
		}

		/// <summary>
		/// Determines the UltraExplorerBarItemsCollection containing this item.
		/// </summary>
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public UltraExplorerBarItemsCollection ParentCollection
		{
			get
			{
				return this.PrimaryCollection as UltraExplorerBarItemsCollection;
			}
		}

		/// <summary>
		/// Returns the item's Settings object.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraExplorerBarItem_P_Settings")]
		public UltraExplorerBarItemSettings Settings
		{
			get
			{
				if(null == this.settings)
				{							
					this.settings = new UltraExplorerBarItemSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Settings"/> object should
		/// be serialized.
		/// </summary>
		/// <returns>True if the <see cref="Settings"/> object should be serialized; otherwise false</returns>
		/// <remarks>
		/// <p class="body">Mainly for internal use.</p>
		/// </remarks>
		protected bool ShouldSerializeSettings()
		{
			return null != this.settings && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Sets the <see cref="Settings"/> object to its initial state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{			
			if(null != this.settings)
				this.settings.Reset();
		}

		/// <summary>
		/// Returns the current resolved settings of the item by
		/// taking into account all ItemSettings objects.
		/// </summary>
		/// <remarks>
		/// <b>Example</b>
		/// <code>
		///		// ensure the item is visible by checking the resolved visibility
		///		// the item wound not be visible if for instance its group or the
		///		// collection it belongs to was not visible.
		///		if ( selectedItem.SettingsResolved.Visible == Visiblity.Hidden )
		///			selectedItem.Visible =  true;
		///	</code>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraExplorerBarItemSettingsResolved SettingsResolved
		{
			get
			{
				if( null == this.settingsResolved )
					this.settingsResolved = new UltraExplorerBarItemSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		/// <summary>
		/// Returns or sets the displayed text.
		/// </summary>
		/// <remarks>
		///		<p class="body">
		///		Setting the Text property to a new string will force the tab item to redraw.
		///		</p>
		///	</remarks>
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		[LocalizedDescription("LD_UltraExplorerBarItem_P_Text")]
		public string Text
		{
			get { return this.text; }
			set
			{
				if(value != this.text)
				{
					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Text"/> property should
		/// be serialized.
		/// </summary>
		/// <returns>True if the <see cref="Text"/> property should be serialized; otherwise false</returns>
		/// <remarks>
		/// <p class="body">Mainly for internal use.</p>
		/// </remarks>
		protected bool ShouldSerializeText()
		{
			return this.text != SR.GetString("DefaultItemName");
		}

		/// <summary>
		/// Resets the <see cref="Text"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = SR.GetString("DefaultItemName");
		}

		/// <summary>
		/// Returns or sets the tool tip for the item.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItem_P_ToolTipText")]
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				if(value != this.toolTipText)
				{
					this.toolTipText = value;
					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="ToolTipText"/> property should
		/// be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ToolTipText"/> property should be serialized; otherwise false</returns>
		/// <remarks>
		/// <p class="body">Mainly for internal use.</p>
		/// </remarks>
		protected bool ShouldSerializeToolTipText()
		{
			return null != this.toolTipText && this.toolTipText.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="ToolTipText"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipText()
		{
			this.ToolTipText = string.Empty;
		}

		/// <summary>
		/// Returns the user interface element associated with the object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ItemUIElementBase UIElement
		{
			get
			{
				if(null == this.ExplorerBar)
					return null;

				if(null == this.ExplorerBar.UIElement)
					return null;

				return this.ExplorerBar.UIElement.GetDescendant(typeof(ItemUIElementBase), this) as ItemUIElementBase;
			}
		}

		/// <summary>
		/// Determines whether the item is visible.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarItem_P_Visible")]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if(value != this.visible )
				{
					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Visible"/> property should
		/// be serialized.
		/// </summary>
		/// <returns>True if the <see cref="Visible"/> property should be serialized; otherwise false</returns>
		/// <remarks>
		/// <p class="body">Mainly for internal use.</p>
		/// </remarks>
		protected bool ShouldSerializeVisible()
		{
			return this.visible != true;
		}

		/// <summary>
		/// Resets the <see cref="Visible"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = true;
		}

        /// <summary>
        /// Returns the item's accessibility object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject AccessibilityObject
        {
            get
            {
                if ( this.accessibilityObject == null )
                {
                    UltraExplorerBar explorerBar = this.ExplorerBar;
                    if ( explorerBar != null )
                    this.accessibilityObject = explorerBar.CreateExplorerBarItemAccessibilityInstance(this);
                }

                return this.accessibilityObject;
            }
        }

        /// <summary>
        /// The editor's accessibility instance.
        /// </summary>
        internal AccessibleObject EditorAccessibilityObject
        {
            get
            {
                if ( this.editorAccessibilityObject == null )
                    this.editorAccessibilityObject = this.SettingsResolved.Editor.CreateAccessibilityInstance(this.AccessibilityObject,this.ExplorerBar.EditorOwner,this);

                return this.editorAccessibilityObject;
            }
        }

		#region ExplorerBarItemAccessibleObject Class

        /// <summary>
        /// The accessible object of an <see cref="UltraExplorerBarItem"/>.
        /// </summary>
        public class ExplorerBarItemAccessibleObject : AccessibleObjectWrapper
        {
            UltraExplorerBarItem item;

            /// <summary>
            /// Initializes a new <see cref="ExplorerBarItemAccessibleObject"/> instance.
            /// </summary>
            /// <param name="item">The item that the accessible object represents.</param>
            /// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
            public ExplorerBarItemAccessibleObject(UltraExplorerBarItem item)
            {
                if (item == null)
                    throw new ArgumentNullException("item");
                
                this.item = item;
            }

            /// <summary>
            /// Gets the bounds of the accessible object, in screen coordinates.
            /// </summary>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Bounds"/>
            /// </remarks>
            public override System.Drawing.Rectangle Bounds
            {
                get 
                { 
                    UIElement itemUIElement = this.item.UIElement;

                    if ( itemUIElement == null )
                        return Rectangle.Empty;

                    Control control = itemUIElement.Control;

                    if ( control == null || !control.IsHandleCreated )
                        return Rectangle.Empty;

                    return control.RectangleToScreen(itemUIElement.ClipRect);
                }
            }

            /// <summary>
            /// Gets a string that describes the default action of the object. Not all objects have a default action.
            /// </summary>
            /// <remarks>
            ///  <seealso cref="System.Windows.Forms.AccessibleObject.DefaultAction"/>
            /// </remarks>
            public override string DefaultAction
            {
                get 
                { 
                    switch( item.SettingsResolved.Style )
                    {
                        case ItemStyle.Button:
                        case ItemStyle.StateButton:
                            return SR.GetString("DefaultAction_Press");
                        default:
                            return string.Empty;
                    }
                }
            }

            /// <summary>
            /// Gets a description of the object's visual appearance to the user. 
            /// </summary>
            /// <remarks>
            ///  <seealso cref="System.Windows.Forms.AccessibleObject.Description"/>
            /// </remarks>
            public override string Description
            {
                get 
                { 
                    return null;
                }
            }

            /// <summary>
            /// Performs the object's default action.
            /// </summary>
            /// <remarks>
            /// <p class="body">
            /// A default action is the most common action that can be performed on an object. 
            /// For example, the default action of a button is Push. Not all objects have a default action.
            /// </p>
            ///  <seealso cref="System.Windows.Forms.AccessibleObject.DoDefaultAction"/>
            /// </remarks>
            public override void DoDefaultAction()
            {
			    if(this.Item.IsStateButtonStyle)
			    {
				    if(this.Item.Group.SettingsResolved.AllowItemUncheck)
				    {
					    this.Item.Checked = ! this.Item.Checked;
				    }
				    else if(!this.Item.Checked)
				    {
					    this.Item.Checked = true;
				    }
			    }

                this.item.DoClick();
            }	
	
            /// <summary>
            /// Retrieves the accessible child corresponding to the specified index.
            /// </summary>
            /// <param name="index">The zero-based index of the child to retrieve. Use the GetChildCount method to determine the number of available child objects.</param>
            /// <returns>An AccessibleObject that represents the child object corresponding to the specified index.</returns>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.GetChild"/>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.GetChildCount"/>
            /// </remarks>
            public override AccessibleObject GetChild(int index)
            {
                // The only accessible child is the editor, exposed while this item is active and
                // being edited.
                if (0 == index && this.item.Active && this.item.IsInEditMode)
                {
                    return this.item.EditorAccessibilityObject;
                }

                return null;
            }
	
            /// <summary>
            /// Retrieves the number of children belonging to the accessible object.
            /// </summary>
            /// <returns>The number of children of the accessible object.</returns>
            /// <remarks>
            ///  <seealso cref="System.Windows.Forms.AccessibleObject.GetChildCount"/>
            /// </remarks>
            public override int GetChildCount()
            {
                if (false == this.item.IsInEditMode)
                    return 0;

                return 1;
            }
	
            /// <summary>
            /// Gets the object that has the keyboard focus.
            /// </summary>
            /// <returns>An AccessibleObject that represents the child object with the keyboard focus, this object itself, or null if none of the objects have the keyboard focus.</returns>
            /// <remarks>
            ///  <seealso cref="System.Windows.Forms.AccessibleObject.GetFocused"/>
            /// </remarks>
            public override AccessibleObject GetFocused()
            {
                // Without the Focused state nothing is reported, even if the editor has focus.
                if(0 == ( this.State & AccessibleStates.Focused ))
                    return null;

                if(this.item.IsInEditMode)
                {
                    AccessibleObject ao = this.item.EditorAccessibilityObject.GetFocused();

                    if(null != ao)
                        return ao;
                }
			
                // This refers to the inherited AccessibleObject member, not to this wrapper.
                return this.AccessibleObject;
            }

            /// <summary>
            /// Returns the <see cref="Control"/> that contains the source UI element
            /// </summary>
            /// <returns></returns>
            protected override Control GetMarshallingControl()
            {
                return this.item.ExplorerBar;
            }

            /// <summary>
            /// Gets the currently selected child.
            /// </summary>
            /// <returns>An AccessibleObject that represents the selected child.</returns>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.GetSelected"/>
            /// </remarks>
            public override AccessibleObject GetSelected()
            {
                if ( this.Item.IsInEditMode ) 
                {
				
                    AccessibleObject ao = this.item.EditorAccessibilityObject.GetSelected();

                    if ( null != ao )
                        return ao;
                }

                if( 0 == ( this.State & AccessibleStates.Selected ) )
                    return null;
	
                return this.AccessibleObject;
            }

            /// <summary>
            /// Gets a description of what the object does or how the object is used.
            /// </summary>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Help"/>
            /// </remarks>
            public override string Help
            {
                get 
                {
                    return null;
                }
            }
	
            /// <summary>
            /// Gets the child object at the specified screen coordinates.
            /// </summary>
            /// <param name="x">The horizontal screen coordinate.</param>
            /// <param name="y">The vertical screen coordinate.</param>
            /// <returns>
            ///    An AccessibleObject that represents the child object at the given screen coordinates.
            /// </returns>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.HitTest"/>
            /// </remarks>
            public override AccessibleObject HitTest(int x, int y)
            {
                return base.HitTest (x, y);
            }

            /// <summary>
            /// Gets or sets the object name.
            /// </summary>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Name"/>
            /// </remarks>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if ( name != null &&
                         name.Length > 0 )
                    {
                        return name;
                    }
                    else
                        return this.item.Text;
                }

                set
                {
                    base.Name = value;
                }
            }		

            /// <summary>
            /// Navigates to another object.
            /// </summary>
            /// <param name="navdir">One of the AccessibleNavigation values.</param>
            /// <returns>
            ///    An AccessibleObject that represents the object in the specified direction.
            /// </returns>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Navigate"/>
            /// </remarks>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraExplorerBar exploBar = this.Item.ExplorerBar;
                // In the navigation pane style, moving past the last item goes to the splitter bar
                // rather than to the next group.
                bool isNavPaneBar = exploBar.Style == UltraExplorerBarStyle.OutlookNavigationPane;

                AccessibleObject ao = null;
    
                switch (navdir)
                {
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Next:
                        //either move to the next group or the accessibility object for the splitter if its a navigation bar
                        //if its a group item then it means that it was already at the last item of the group and that ia a
                        //bad situation. navigation should be no-where...ao == null
                        {
                            if (null != this.Item.Group)
                            {
                                //if she next item exists in the same group, we give control to that..
                                if (!this.IsLastVisibleItem())
                                {
                                    // VisibleIndex indexes Group.VisibleItems, so neighbours skip
                                    // hidden items.
                                    return this.Item.Group.VisibleItems[ this.Item.VisibleIndex + 1].AccessibilityObject;
                                }
                                else // otherwise we try moving the splitter bar or the next group
                                {
                                    if (isNavPaneBar)
                                    {
                                        ao = exploBar.SplitterBarAccessibleObject;
                                    }
                                    else if (false == exploBar.IsLastVisibleGroup( this.Item.Group ) )
                                    {
                                        ao = exploBar.GetNextVisibleGroup(this.Item.Group).AccessibilityObject;
                                    }
                                }
                            }
                            break;
                        }
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Previous:
                        {
                            //either go to the previous item or the group header
                            if (null != this.Item.Group)
                            {
                                //if the previous item exists in the same group, we give control to that..
                                if (!this.IsFirstVisibleItem())
                                {
                                    return this.Item.Group.VisibleItems[this.Item.VisibleIndex - 1].AccessibilityObject;
                                }
                                else // otherwise we move to the group
                                {
                                    if (isNavPaneBar)
                                    {
                                        // At the first item, moving up returns to the group's
                                        // header object, which in the navigation pane style is a
                                        // separate header object.
                                        ao = this.Item.Group.NavigationPaneHeaderAccesibleObject;
                                    }
                                    else
                                    {
                                        ao = this.Item.Group.AccessibilityObject;
                                    }
                                }
                            }
                            break;
                        }

                }

                return ao;
            }		

            /// <summary>
            /// Gets the Parent of this accessible object.
            /// </summary>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Parent"/>
            /// </remarks>
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get
                {
                    return this.item.ExplorerBar.AccessibilityObject;
                }
            }

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Role"/>
            /// </remarks>
            public override AccessibleRole Role
            {
                get
                {
                    switch (this.item.SettingsResolved.Style)
                    {
                        case ItemStyle.Button:
                            return AccessibleRole.PushButton;
                        case ItemStyle.Label:
                            return AccessibleRole.StaticText;
                        case ItemStyle.Separator:
                            return AccessibleRole.Separator;
                        case ItemStyle.StateButton:
                            return AccessibleRole.CheckButton;
                        default:
                            return AccessibleRole.None;
                    }
                }
            }

            /// <summary>
            /// Modifies the selection.
            /// </summary>
            /// <param name="flags">One of the AccessibleSelection values.</param>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Select"/>
            /// </remarks>
            public override void Select(AccessibleSelection flags)
            {
                UltraExplorerBar explorerBar = this.Item.ExplorerBar;

                if ( explorerBar == null )
                    return;

                // Focus is taken only if the control accepts focus and the item is an enabled
                // non-separator that is not already active.
                if ( ( (int)AccessibleSelection.TakeFocus & (int)flags ) == (int)AccessibleSelection.TakeFocus &&
				    explorerBar.AcceptsFocusResolved && 
				    ItemStyle.Separator != this.Item.SettingsResolved.Style &&
				    this.Item.SettingsResolved.Enabled && 
				    this.Item != this.Item.ExplorerBar.ActiveItem)
                {
                    explorerBar.ActiveItem = this.item;
                }
            }
 
            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            /// <returns>
            /// One or more AccessibleStates values indicating the state of the object.
            /// </returns>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates objectState = AccessibleStates.None;
				
                    if( false == this.item.SettingsResolved.Enabled )
                    {
                        objectState |= AccessibleStates.Unavailable;
                    }
                    else
                    {
                        if( this.item.VisibleResolved )
                        {
                            if( this.item.ExplorerBar.AcceptsFocusResolved &&
                                ItemStyle.Separator != this.item.SettingsResolved.Style
                                )
                            {
                                objectState |= AccessibleStates.Focusable;
                        }

                            if(this.item.IsHotTracking)
                            {
                                objectState |= AccessibleStates.HotTracked;
                            }

                            if(this.item.ExplorerBar.Focused && this.item.Active)
                            {
                                objectState |= AccessibleStates.Focused;
                            }

                            switch(this.item.SettingsResolved.Style)
                            {
                                case ItemStyle.Button:
                                    break;
                                case ItemStyle.Separator:
                                    break;
                                case ItemStyle.Label:
                                    objectState |= AccessibleStates.ReadOnly;
                                    break;
                                case ItemStyle.StateButton:
                                    if(this.item.Checked)
                                        objectState |= AccessibleStates.Checked;
                                    break;
                            }
                        }
                        else
                        {
                            objectState |= AccessibleStates.Invisible;
                        }
                    }

                    // Offscreen is added in every branch, because an item with no drawn element
                    // has empty bounds.
                    if(this.Bounds.IsEmpty)
                    {
                        objectState |= AccessibleStates.Offscreen;
                    }

                    return objectState;
                }
            }

            /// <summary>
            /// Gets or sets the value of the object.
            /// </summary>
            /// <remarks>
            /// <seealso cref="System.Windows.Forms.AccessibleObject.Value"/>
            /// </remarks>
            public override string Value
            {
                get 
                {
                    return string.Empty;
                }

                set 
                { 
                }
            }

            #region Item

            /// <summary>
            /// Returns the associated <see cref="UltraExplorerBarItem"/>
            /// </summary>
            public UltraExplorerBarItem Item
            {
                get { return this.item; }
            }

            #endregion //Item 

            #region IsLastVisibleItem

            private bool IsLastVisibleItem()
            {
                if (this.Item.VisibleIndex == this.Item.Group.VisibleItems.Count - 1)
                    return true;

                return false;
            }

            #endregion //IsLastVisibleItem    
    
            #region IsFirstVisibleItem

            private bool IsFirstVisibleItem()
            {
                return this.Item.VisibleIndex == 0;
            }

            #endregion //IsFirstVisibleItem         

        }

		#endregion // ExplorerBarItemAccessibleObject Class


		#region Non-Public Methods, Properties & Constructors

		internal int ActivateableIndex
		{
			get 
			{
				// need to verify that the activateableItems list is up-to-date
				//
				this.Group.VisibleItemsManager.VerifyActivateableItems();
				return this.activateableIndex;
			}
			set
			{
				this.activateableIndex = value;
			}
		}

		internal int Height
		{
			get
			{
				if( null == this.ExplorerBar )
					return 0;

				// The cache is valid only while it is not dirty and its version matches the
				// control's ItemHeightVersion. OnSubObjectPropChanged bumps that version, so a
				// change on any item re-measures every item. The cachedHeightDirty flag is only
				// set true by the field initialiser and the deserialization constructor.
				if( this.cachedHeightDirty == false && this.cachedHeightVersion == this.ExplorerBar.ItemHeightVersion )
				{
					return this.cachedHeight;
				}

				// These are set before reading SettingsResolved.Height, so the cache is considered
				// valid even if resolving the height reads Height again.
				this.cachedHeightDirty = false;				
				this.cachedHeight = this.SettingsResolved.Height;
				
				if( this.cachedHeightVersion != this.ExplorerBar.ItemHeightVersion )
				{
					this.cachedHeightVersion = this.ExplorerBar.ItemHeightVersion;
				}

				return this.cachedHeight;
			}
		}

		internal Size ImageSize
		{
			get
			{
				if ( this.IsDisplayingLargeImages )
				{
					if (null == this.ExplorerBar)
						return new Size(0, 0);

					return this.ExplorerBar.ImageSizeLarge;
				}
				else
				{
					if (null == this.ExplorerBar)
						return new Size(0, 0);

					return this.ExplorerBar.ImageSizeSmall;
				}
			}
		}

		internal Padding ImagePadding
		{
			get
			{
                if (this.IsDisplayingLargeImages)
                {
                    if (this.ExplorerBar == null)
                        return new Padding(0, 0, 0, 0);

                    return this.ExplorerBar.Metrics.Item.ImagePaddingLarge;
                }
                else
                {
                    return this.ImagePaddingSmall;
                }
            }
        }

		internal bool IsActivateable
		{
			get 
			{ 
				if( null == this.ExplorerBar )
					return false;

				// At design time labels and separators can still be activated, so they can be
				// selected and edited in the designer.
				if( false == this.ExplorerBar.IsDesignMode )
				{
					if( ItemStyle.Label == this.SettingsResolved.Style ||					
						ItemStyle.Separator == this.SettingsResolved.Style )

						return false;
				}
				
				// In the explorer bar style an item can be activated when its group is expanded.
				// In the other styles its group must be selected.
				if( this.ExplorerBar.IsExplorerBarStyle )
					return this.SettingsResolved.Enabled && true == this.Group.Expanded;
				
				return this.SettingsResolved.Enabled && true == this.Group.Selected;
			}
		}

		internal bool IsButtonStyle
		{
			get { return ItemStyle.Button == this.SettingsResolved.Style; }
		}

		internal bool IsDisplayingLargeImages
		{
			get { return null != this.Group && this.Group.IsDisplayingLargeImages; }
		}

		internal bool IsHotTracking
		{
			get
			{
				if(null == this.ExplorerBar || null == this.Group)
					return false;
							
				// Hot tracking is suppressed while editing, dragging or designing, so the
				// highlight does not fight those modes.
				if(this.ExplorerBar.IsInEditMode || this.ExplorerBar.isInDragOperation || this.ExplorerBar.IsDesignMode)
				{
					return false;
				}

				if(false == this.SettingsResolved.Enabled)
					return false;

				if(false == this.SettingsResolved.HotTracking)
					return false;

				ItemUIElementBase itemUIElement = this.UIElement;

				if(null == itemUIElement)
					return false;

				Point cursorPosition = this.ExplorerBar.PointToClient(Cursor.Position);

				if(false == itemUIElement.Rect.Contains( cursorPosition ) )
					return false;

				// The active form test is skipped for styles other than the explorer bar style
				// since the active form is not always detected correctly for them.
				//
				if ( ! this.ExplorerBar.IsExplorerBarStyle && ! Utilities.IsControlOnActiveForm( this.ExplorerBar ) )
					return false;

				// When the whole item is the highlight target, the earlier rect test already
				// decides it. Separators, image-only items, checked state buttons and
				// HighlightEntireItem all qualify.
				if( itemUIElement is SeparatorUIElement ||
				    this.IsDisplayingImagesOnly ||
					( ( ItemStyle.StateButton == this.SettingsResolved.Style && this.Checked ) ||
					    this.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem ) )
				{
					if( itemUIElement.Rect.Contains( cursorPosition ) )
						return true;
				}

				// in Toolbox the entire item is hot tracked - this should
				// be the behavior if the item has an image or not.
				//
				if(this.ExplorerBar.IsToolboxStyle)
				{
					if(this.Group.SettingsResolved.Style == GroupStyle.SmallImagesWithText ||
					   this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithText)
					{
						if(itemUIElement.Rect.Contains( cursorPosition ) )
							return true;
					}
				}

				ItemTextAreaUIElement textAreaUIElement = itemUIElement.GetDescendant( typeof( ItemTextAreaUIElement ) )	as ItemTextAreaUIElement;
				ItemImageAreaUIElement imageAreaUIElement = itemUIElement.GetDescendant( typeof( ItemImageAreaUIElement ) )	as ItemImageAreaUIElement;
				BetweenTextAndImageUIElement betweenTextAndImageUIElement = itemUIElement.GetDescendant( typeof( BetweenTextAndImageUIElement ) )	as BetweenTextAndImageUIElement;

				if( ( null != imageAreaUIElement && imageAreaUIElement.Rect.Contains( cursorPosition ) ) ||
					( null != textAreaUIElement  && textAreaUIElement.Rect.Contains( cursorPosition ) ) ||
					( null != betweenTextAndImageUIElement  && betweenTextAndImageUIElement.Rect.Contains( cursorPosition ) ))
				{
					return true;
				}

				// if neither the text area, class or image had any room allocate the entire rect for tracking.
				//
				if( null == imageAreaUIElement && null == textAreaUIElement && null == betweenTextAndImageUIElement )
				{
					return true;
				}
				
				return false;
			}
		}

		internal bool IsLabelStyle
		{
			get { return ItemStyle.Label == this.SettingsResolved.Style; }
		}

		internal bool IsInEditMode
		{
			get
			{
				if(null == this.ExplorerBar)
					return false;
				
				if(null == this.SettingsResolved.Editor || null == this.UIElement)
					return false;
				
				// The shared editor is in edit mode for this item only when the element it edits
				// has this item as owner context.
				if(null != this.SettingsResolved.Editor.ElementBeingEdited && 
					this.SettingsResolved.Editor.ElementBeingEdited.OwnerContext == this)
					return true;

				return false;
			}
		}

		internal bool IsSeparatorStyle
		{
			get { return ItemStyle.Separator == this.SettingsResolved.Style; }
		}

		internal bool IsStateButtonStyle
		{
			get { return ItemStyle.StateButton == this.SettingsResolved.Style; }
		}

		internal Rectangle VirtualRect
		{
			get 
			{
				// need to verify that the visibleGroups & visibleItems lists are up-to-date
				//
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.virtualRect;
			}
			set
			{
				this.virtualRect = value;
			}
		}

		internal int RowHeight
		{
			get 
			{
				if( null == this.ExplorerBar || 
					null == this.Group )
					return 0;

				// Control container groups host a control instead of item rows, so items there
				// take no row height.
				if( GroupStyle.ControlContainer == this.Group.SettingsResolved.Style )
					return 0;

				if(this.Group.IsDisplayingItemText)
				{
					return this.Height + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS;
				}
				else
				{
					// Without text, a row is as tall as an image cell. For example, a 16 pixel
					// image with 2 pixel padding on each side gives 20 plus the icon spacing. The
					// image width is used because the cells are square.
					return this.ImageSize.Width + this.ImagePadding.Left + this.ImagePadding.Right + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS;
				}
			}
		}
		
		internal int VirtualRow
		{
			get 
			{
				// need to verify that the visibleGroups & visibleItems lists are up-to-date
				//
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.virtualRow;
			}
			set
			{
				this.virtualRow = value;
			}
		}

		internal int VirtualColumn
		{
			get
			{
				// need to verify that the visibleGroups & visibleItems lists are up-to-date
				//
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				return this.virtualColumn;
			}
			set
			{
				this.virtualColumn = value;
			}
		}

		internal int VisibleIndex
		{
			get 
			{
				// need to verify that the visibleGroups & visibleItems lists are up-to-date
				//
				this.Group.VisibleItemsManager.VerifyVisibleItems();
				return this.visibleIndex;
			}
			set
			{
				this.visibleIndex = value;
			}
		}

		internal bool IsDisplayingImagesOnly
		{
			get
			{
				if (null == this.Group)
					return false;

				if (ItemStyle.Label == this.SettingsResolved.Style)
					return false;

				return GroupStyle.LargeImages == this.Group.SettingsResolved.Style || GroupStyle.SmallImages == this.Group.SettingsResolved.Style;
			}
		}

		internal bool IsDisplayingImage
		{
			get
			{
				if (ItemStyle.Separator == this.SettingsResolved.Style)
					return false;

				if (null != this.Group && false == this.IsLabel)
				{
					if (GroupStyle.LargeImages == this.Group.SettingsResolved.Style || GroupStyle.SmallImages == this.Group.SettingsResolved.Style || this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
						return true;
				}

				if (this.SettingsResolved.ReserveImageSpace)
					return true;

				if (this.SettingsResolved.UseDefaultImage)
					return true;

				AppearanceData tmpAppearance = new AppearanceData();
				AppearancePropFlags tmpFlags = AppearancePropFlags.Image;

				// Inside appearance resolution this call returns without resolving anything
				// (re-entrancy guard), so the image check below is false there.
				this.ResolveAppearance( ref tmpAppearance, ref tmpFlags );

				if (tmpAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
					return true;

				return false;
			}
		}

		internal bool IsHorizontalSeparator
		{
			get
			{
			return ItemStyle.Separator == this.SettingsResolved.Style && SeparatorStyle.Horizontal == this.SettingsResolved.SeparatorStyle;
		}
		}

		internal bool IsVerticalSeparator
		{
			get
			{
			return ItemStyle.Separator == this.SettingsResolved.Style && SeparatorStyle.Vertical == this.SettingsResolved.SeparatorStyle;
		}
		}

		internal bool IsLabel
		{
			get { return this.SettingsResolved.Style == ItemStyle.Label; }
		}

		internal bool IsDropHighlightItem
		{
			get 
			{ 
				return null != this.ExplorerBar && this.ExplorerBar.isInDragOperation &&
					this.ExplorerBar.ItemDragDropInfo.DropItem == this; 
			}
		}

		internal string ToolTipTextResolved
		{
			get
			{
				// while dragging an item, we don't want a tooltip for
				// the original item.
				//
				if( null != this.ExplorerBar && this.ExplorerBar.IsDragging )
					return string.Empty;

				if(false == this.SettingsResolved.ShowToolTips ||
					false == this.SettingsResolved.Enabled ||
					this.IsInEditMode)
				{
					return string.Empty;
				}
				
				if(null != this.ToolTipText && this.ToolTipText != string.Empty)
				{
					return this.ToolTipText;
				}

				return this.Text;
			}
		}
		
		internal UIElementBorderStyle BorderStyleItemArea
		{
			get
			{			
                // Make Office2003 label style items look flat. If we don't do
                // this then they are 3 dimentional drawn as a button.
                //
                if ( this.IsLabel && this.ExplorerBar.IsViewStyleOffice2003 )
                    return UIElementBorderStyle.Solid;

				// Without hot tracking or a checked state button, the item area draws no border in
				// any style except Office2003 labels.
				if( ! this.IsHotTracking && ! this.CheckedResolved )
					return UIElementBorderStyle.None;
				
				if( this.CheckedResolved &&	this.IsStateButtonStyle )
				{
					if(this.ExplorerBar.IsViewStyleXP || this.ExplorerBar.IsViewStyleOffice2003)
						return UIElementBorderStyle.Solid;

					return UIElementBorderStyle.InsetSoft;				
				}
			
				if( ItemHotTrackStyle.HighlightEntireItem == this.SettingsResolved.HotTrackStyle )
					return this.SettingsResolved.HotTrackBorderStyle;
				
				return UIElementBorderStyle.None;
			}
		}

		internal UIElementBorderStyle BorderStyleItemTextArea
		{
			get
			{
				if( this.IsInEditMode )
					return UIElementBorderStyle.Solid;

				if( ! this.IsHotTracking || this.CheckedResolved)
					return UIElementBorderStyle.None;

				if(ItemHotTrackStyle.HighlightText == this.SettingsResolved.HotTrackStyle )
					return this.SettingsResolved.HotTrackBorderStyle;

				return UIElementBorderStyle.None;
			}
		}

		internal UIElementBorderStyle BorderStyleItemImageArea
		{
			get
			{
				if( ! this.IsHotTracking || this.CheckedResolved )
					return UIElementBorderStyle.None;

				if(ItemHotTrackStyle.HighlightImage == this.SettingsResolved.HotTrackStyle )
					return this.SettingsResolved.HotTrackBorderStyle;
 
				return UIElementBorderStyle.None;
			}
		}
		
		internal bool CheckedResolved
		{
			get { return this.Checked && this.IsStateButtonStyle; }
		}

        internal Padding ImagePaddingSmall
        {
            get
            {
                if (this.imagePaddingSmall == null)
                {
                    // The padding depends on the group and view style at the time it is first read
                    // and is then kept. ResetImagePaddingSmall must be called when those change,
                    // or stale padding stays in use.
                    if (this.IsDisplayingImagesOnly)
                        this.imagePaddingSmall = new Padding(5, 5, 5, 5);
                    else if (this.ExplorerBar != null && this.ExplorerBar.IsViewStyleXP)
                        this.imagePaddingSmall = new Padding(3, 3, 3, 3);
                    else
                        this.imagePaddingSmall = new Padding(2, 2, 2, 2);
                }

                return this.imagePaddingSmall;
            }
        }

        internal void ResetImagePaddingSmall()
        {
            this.imagePaddingSmall = null;
        }

		internal bool VisibleResolved
		{
			get 
			{ 
				if( null == this.ExplorerBar || null == this.Group )
					return false;

				// At design time every item counts as visible, so hidden items can still be
				// selected in the designer.
				if ( this.ExplorerBar.IsDesignMode )
					return true;

				return Group.Visible && Visible;
			}
		}

		/// <summary>
		/// Returns whether the item's text requires multiple lines when rendered
		/// in its current state.
		/// </summary>
		internal bool TextRequiresMultipleLines
		{
			get
			{
				AppearanceData tmpAppearance = new AppearanceData();
				AppearancePropFlags tmpFlags = (AppearancePropFlags)( AppearancePropFlags.FontData | 
					AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | 
					AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.Image );
				// Appearance is resolved once and passed to both measurements, which use the same
				// font and alignments.
				this.ResolveAppearance( ref tmpAppearance, ref tmpFlags );
					
				// Pass in tmpAppearance so that we use the resolved
				// appearance instead of re-doing all that work.
				//
				int allowableWidth = UltraExplorerBarUtility.GetWidthAvailableForItemText( this, ref tmpAppearance );
				int width = UltraExplorerBarUtility.GetSingleLineItemTextSize( this, ref tmpAppearance ).Width;

				// The text needs more than one line when its single-line width is wider than the
				// width available.
				return width > allowableWidth;
					
			}
		}

		internal bool IsBeingRepositioned
		{
			get { return this.isBeingRepositioned; }
			set	{ this.isBeingRepositioned = value; }
		}

		internal bool HasCustomEditor
		{
			get
			{
				EmbeddableEditorBase editor = this.SettingsResolved.Editor;
                return this.ExplorerBar != null && editor != this.ExplorerBar.DefaultEditor;				
			}
		}

		internal bool IsDisplayingInkButton
		{
			get
			{
				if ( null == this.ExplorerBar || null == this.Group )
					return false;

				IInkProvider ink = InkProviderManager.GetInkProvider( this.ExplorerBar );

				if ( null == ink )
					return false;

				EmbeddableEditorBase editor = this.SettingsResolved.Editor;

				return editor.ResolveShowInkButton( ink, this.ExplorerBar.EditorOwner, this );
			}
		}

		#endregion // Non-Public Methods, Properties & Constructors

        #region Public Methods

        #region EnsureItemInView

        /// <summary>
		/// Forces the item to be fully visible by scrolling as needed and expanding the item's group if necessary.
		/// </summary>
		public void EnsureItemInView()
		{
			this.EnsureItemInView( true );
		}

		/// <summary>
		/// Forces the item to be fully visible by scrolling as needed and optionally expanding the item's group if necessary.
		/// </summary>
		/// <param name="expandGroup">Determines whether to expand the item's group if it's collapsed.</param>
		/// <remarks>
		/// <p class="body">
		/// The expandGroup parameter is ignored when the <see cref="UltraExplorerBarGroup.IsFixed"/> property of the 
		/// <see cref="UltraExplorerBarGroup">group</see> is true.
		/// </p>
		/// </remarks>
		public void EnsureItemInView( bool expandGroup )
		{            
			if( null == this.ExplorerBar || null == this.Group )
				return;

			if( this.ExplorerBar.IsListbarStyle || this.ExplorerBar.IsToolboxStyle || this.ExplorerBar.IsOutlookNavigationPaneStyle )
			{
				// List bar, toolbox and navigation pane styles scroll items within the selected
				// group by rows. The explorer bar style scrolls the whole control by pixels,
				// below.
				if( this.IsFullyVisible( this.Group.ItemScrollPosition ) == true )
					return;

				// Only the selected group shows its items in these styles, so the group must be
				// selected before visibility can be measured.
				if( false == this.Group.Selected )
					this.Group.Selected = true;
				
				//Determine if this has already been calculated
				if( this.VirtualRow > this.Group.ItemScrollPosition )
				{
					// This searches upward from the top row for the first scroll position at which
					// the item is fully visible. That keeps as many rows above the item as
					// possible instead of putting the item at the top. It is only done when the
					// item lies below the current scroll row.
					for( int scrollPosition = 0 ; scrollPosition < this.Group.VisibleItemsManager.RowHeights.Count ; scrollPosition ++ )
					{
						if( this.IsFullyVisible( scrollPosition ) )
						{
							this.Group.ItemScrollPosition = scrollPosition;
							// The child elements are rebuilt immediately, so the new scroll
							// position is reflected before the method returns.
							this.ExplorerBar.UIElement.DirtyChildElements( false );
							this.ExplorerBar.UIElement.VerifyChildElements( true );
							return;
						}
					}
				}
				
				//worst Case
				this.Group.ItemScrollPosition = this.VirtualRow;

				return;
			}


			if( null == this.ExplorerBar.UIElement )
				return;

			// An empty virtual rect means the item has not been laid out. With no position there
			// is nothing to scroll to.
			if(this.VirtualRect == Rectangle.Empty)
				return;

			// The group normally takes precedence over the item, but to honor
			// how the item is being brought into view, we should expand the
			// associated group.
			//
			if(expandGroup && null != this.Group && !this.Group.Expanded)
				this.Group.Expanded = true;

			Rectangle exploBarElementRect = this.ExplorerBar.UIElement.RectInsideBorders;

			GroupAreaUIElement groupAreaElement = this.ExplorerBar.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;
				
			if(null == groupAreaElement)
				return;

			Rectangle groupAreaElementRect = groupAreaElement.RectInsideBorders;
			
			// Offset the element rect by the value of the top margin - otherwise we can get off positionally from
			// when the element gets rect'd.
			//
			groupAreaElementRect.Offset(0, this.ExplorerBar.MarginsResolved.Top);

			// Determine the group's rect and then the item's rect. We need these local rects b/c the absolute rects
			// get updated starting with the next element drawn - but until then we need to determine where to scroll.
			//
			Rectangle groupRect = this.Group.VirtualRect;
			groupRect.Offset(0, groupAreaElementRect.Top + this.ExplorerBar.MarginsResolved.Top);

			Rectangle itemRect = this.virtualRect;
			// The group is not offset by the header height when determining its virtualRect in the metrics.
			// Therefore we need to offset the item by the group's header height and the item area inner margins.
			//
			int offset = groupRect.Top +
				this.Group.HeaderHeight + this.Group.SettingsResolved.ItemAreaInnerMargins.Top;

			itemRect.Offset(0, offset);

			// ScrollPosition and the margin are subtracted to get the item's on-screen top. If it
			// lies above the area, scrolling makes the item's top line up with the area top. If
			// its bottom lies below, the next branch makes the bottoms line up. An item that fits
			// changes nothing.
			if( itemRect.Top - this.ExplorerBar.ScrollPosition - this.ExplorerBar.MarginsResolved.Top < groupAreaElementRect.Top )
			{
				// The scrollbar metrics are reset before ScrollPosition is set, so the new value
				// is checked against current extents rather than stale ones.
				this.ExplorerBar.ResetScrollbarMetrics();

				this.ExplorerBar.ScrollPosition = itemRect.Top - groupAreaElementRect.Top;
			}
			else if( itemRect.Bottom - this.ExplorerBar.ScrollPosition - this.ExplorerBar.MarginsResolved.Top > exploBarElementRect.Bottom )
			{
				this.ExplorerBar.ResetScrollbarMetrics();

				this.ExplorerBar.ScrollPosition = itemRect.Bottom - groupAreaElementRect.Bottom;
			}
		}

		#endregion //EnsureItemInView	
    
        #region Clone
        /// <summary>
		/// Creates a copy of the current instance.
		/// </summary>
		/// <returns>A new instance of UltraExplorerBarItem which contains all of the members of the current instance.</returns>
		/// <remarks>
        /// <p class="note">
        /// The new item does not reside in any collection so to add it to an UltraExplorerBarGroup's 
        /// Items collection first call Clone to obtain a copy and then add the copy to the collection.
        /// </p>
		/// <p class="body">
		/// Clone provides a convenient method to create a copy of any item when needed.
		/// This can be important because after an item resides in the Items collection of a group you are not able to change the instance values for auto-managed values.
		/// The <see cref="KeyedSubObject.Key"/> property represents the item's value in the Groups collection so modifying it would break the lookup mechanism. 
		/// In some situations you might like to clone an item that resides in the groups collection and then modify the clone's key for instance.
		/// </p>
		/// </remarks>
		public UltraExplorerBarItem Clone()
		{
			UltraExplorerBarItem item	  = new UltraExplorerBarItem(this.Key);		
	
			item.isChecked  = this.isChecked;		
			
			if( null != this.settings )
				item.settings = this.settings.Clone();
			
			item.text		= this.text;
			item.toolTipText= this.toolTipText;
			item.visible	= this.visible;
				
			return item;
		}

		#endregion Clone

        #region Rename
        /// <summary>
		/// Initiates the editor on the item to enable the user to provide a new name.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the item has already been displayed changes become visible after the <see cref="UltraExplorerBar"/>
		/// has repainted; however, calling <see cref="UltraExplorerBar.Update"/> will force an immediate repaint.
		/// If the item has not yet been displayed then the item will show the changes when it is displayed. 
		/// </p>
		/// </remarks>
		public void Rename()
		{
			if( null == this.ExplorerBar || ! this.IsActivateable )
				return;

			// A separator style item cannot be renamed.
			//
			if( ItemStyle.Separator == this.SettingsResolved.Style )
				return;
			
			// Any edit in progress, on this or another item, is closed first, because the control
			// edits one item at a time.
			if(this.ExplorerBar.IsInEditMode)
				this.ExplorerBar.ExitEditMode();

			// If we are trying to rename something in largeImage or smallImage mode,
			// toggle the group to display text.
			//
			if(this.ExplorerBar.IsToolboxStyle && this.SettingsResolved.Style != ItemStyle.Label)
			{
				if(this.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
					this.Group.SettingsResolved.Style == GroupStyle.SmallImages )
				{
					GroupStyle temp = this.Group.SettingsResolved.Style;

					if(temp == GroupStyle.LargeImages)
					{
						this.Group.Settings.Style = GroupStyle.LargeImagesWithText;
					}
					else if(temp == GroupStyle.SmallImages)
					{
						this.Group.Settings.Style = GroupStyle.SmallImagesWithText;
					}

					this.ExplorerBar.Update();
				}
			}

			EmbeddableEditorBase editor = this.SettingsResolved.Editor;

			// The item is scrolled into view first. An item that is out of view has no UI element,
			// and editing needs its text element.
			this.EnsureItemInView();

			if( this.UIElement == null )
				return;

			EmbeddableUIElementBase textElement = 
			this.UIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
	
			if(null == textElement)
				return;

			// The item is made active and the editor events are hooked before edit mode starts, so
			// events raised on entry are seen by the control.
			this.ExplorerBar.ActiveItem = this;
			this.ExplorerBar.HookIntoEditorEvents(editor);
			
			editor.EnterEditMode( textElement );

			// force the ui element to ensure its always has a child if it has a UI Element
			//
			if( null != this.UIElement )
			{
				this.UIElement.DirtyChildElements( false );
				this.UIElement.VerifyChildElements( true );
			}
		}

		#endregion //Render
        
        #region Reposition
        /// <summary>
		/// Moves the item to the collection owned by the specified group.
		/// </summary>
		/// <param name="group">UltraExplorerBarGroup that owns the collection to which the item should be added.</param>
		public void Reposition( UltraExplorerBarGroup group )
		{
			if ( null == this.Group || null == group )
				return;

			try
			{
				// The flag stays set while the item is briefly in no collection, so code reacting
				// to the remove and add can tell this is a move. The finally block clears it even
				// if the add throws.
				this.IsBeingRepositioned = true;

				// remove it from the existing group
				this.Group.Items.Remove( this );

				// add it to the new group
				group.Items.Add( this );
			}
			finally
			{
				this.IsBeingRepositioned = false;
			}
		}

		/// <summary>
		/// Sets the item's position in the UltraExplorerBar relative to another item.
		/// </summary>
		/// <param name="targetItem">Item relative to which the item should be positioned.</param>
		/// <param name="relativePosition">Determines the items position relative to the <paramref name="targetItem"/>.</param>
		/// <remarks>
		/// <p class="body">
		/// Use the <see cref="Reposition(UltraExplorerBarGroup)"/> method to move an item to a different collection.
		/// </p>
		/// </remarks>
		public void Reposition( UltraExplorerBarItem targetItem, ItemPosition relativePosition  )
		{
			try
			{
				this.IsBeingRepositioned = true;

				UltraExplorerBarGroup group = targetItem.Group;

				// If the target has no group the method returns before removing anything, and the
				// finally block still clears the flag.
				if( null == group )
					return;

				// The item is removed before the target's Index is read. The index recomputes from
				// the current collection, so moving within the same group uses the target's
				// position after the removal.
				if( null != this.Group )
					this.Group.Items.Remove( this );

				// POSITION AS FIRST ITEM
				if(ItemPosition.First == relativePosition || ItemPosition.Last == relativePosition)
				{
					if(ItemPosition.First == relativePosition)
					{
						group.Items.Insert( 0, this );
					}
					else
					{
						group.Items.Add( this );
					}
				}
				else
				{
					int targetIndex = targetItem.Index;

					// POSITION AS NEXT ITEM
					// two cases...
					//
					if(ItemPosition.Next == relativePosition)
					{
						// Case 1: Item is at the end of the Collection
						if(targetIndex == group.Items.Count - 1)
						{
							group.Items.Add( this );
						}
						// Case 2: Item is in the middle of the collection
						else
						{
							group.Items.Insert( targetIndex + 1, this ); 
						}
					}
					// POSITION AS PREVIOUS ITEM
					else if(ItemPosition.Previous == relativePosition)
					{
						// Inserting at the target's own index shifts the target down one, which
						// places this item directly before it.
						group.Items.Insert( targetIndex, this );
					}
				}
			}
			finally
			{
				this.IsBeingRepositioned = false;
			}
		}

		#endregion //Reposition
        
        #region ResolveAppearance

        /// <summary>
		/// Calculates the resolved appearance settings for the object and returns them in the referenced AppearanceData and AppearancePropFlags parameters.
		/// </summary>
		/// <param name="appearance">The appearance of the object for which the properties will be resolved. A local copy is created. Unchanged properties retain their current value.</param>
		/// <param name="requestedProps">An AppearancePropFlags value indicating which properties are to be resolved for the object.</param>
		/// <param name="isEditing">If a display object is in edit mode, or not.</param>
		/// <param name="isHotTracking">If mouse is hovering over the object, or not.</param>
		/// <param name="isActive">If object is active, or not.</param>
		/// <param name="isChecked">If a checked object, or not.</param>
		/// <param name="largeImages">If item has large images, or not.</param>
		/// <remarks>
		/// <p class="body">Passes the resolved property values of the appearance structure out of the method in place of the originally passed values. The properties are resolved in the following order:  Control, Group and Item.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages)
		{
			this.ResolveAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isChecked, largeImages, true  );
		}

		/// <summary>
		/// Calculates the resolved appearance settings for the object and returns them in the referenced AppearanceData and AppearancePropFlags parameters.
		/// </summary>
		/// <param name="appearance">The appearance of the object for which the properties will be resolved. A local copy is created. Unchanged properties retain their current value.</param>
		/// <param name="requestedProps">An AppearancePropFlags value indicating which properties are to be resolved for the object.</param>
		/// <param name="isEditing">If a display object is in edit mode, or not.</param>
		/// <param name="isHotTracking">If mouse is hovering over the object, or not.</param>
		/// <param name="isActive">If object is active, or not.</param>
		/// <param name="isChecked">If a checked object, or not.</param>
		/// <remarks>
		/// <p class="body">Passes the resolved property values of the appearance structure out of the method in place of the originally passed values. The properties are resolved in the following order:  Control, Group and Item.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked)
		{
			this.ResolveAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isChecked, this.IsDisplayingLargeImages  );
		}

		/// <summary>
		/// Calculates the resolved appearance settings for the object and returns them in the referenced AppearanceData and AppearancePropFlags parameters.
		/// </summary>
		/// <param name="appearance">The appearance of the object for which the properties will be resolved. A local copy is created. Unchanged properties retain their current value.</param>
		/// <param name="requestedProps">An AppearancePropFlags value indicating which properties are to be resolved for the object.</param>
		/// <param name="isEditing">If a display object is in edit mode, or not.</param>
		/// <param name="isHotTracking">If mouse is hovering over the object, or not.</param>
		/// <param name="isActive">If object is active, or not.</param>
		/// <remarks>
		/// <p class="body">Passes the resolved property values of the appearance structure out of the method in place of the originally passed values. The properties are resolved in the following order:  Control, Group and Item.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive)
		{
			this.ResolveAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, this.CheckedResolved, this.IsDisplayingLargeImages  );
		}
		
		/// <summary>
		/// Calculates the resolved appearance settings for the object and returns them in the referenced AppearanceData and AppearancePropFlags parameters.
		/// </summary>
		/// <param name="appearance">The appearance of the object for which the properties will be resolved. A local copy is created. Unchanged properties retain their current value.</param>
		/// <param name="requestedProps">An AppearancePropFlags value indicating which properties are to be resolved for the object.</param>
		/// <param name="isEditing">If a display object is in edit mode, or not.</param>
		/// <param name="isHotTracking">If mouse is hovering over the object, or not.</param>
		/// <remarks>
		/// <p class="body">Passes the resolved property values of the appearance structure out of the method in place of the originally passed values. The properties are resolved in the following order:  Control, Group and Item.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking)
		{
			this.ResolveAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, this.Active, this.CheckedResolved, this.IsDisplayingLargeImages  );
		}

		/// <summary>
		/// Calculates the resolved appearance settings for the object and returns them in the referenced AppearanceData and AppearancePropFlags parameters.
		/// </summary>
		/// <param name="appearance">The appearance of the object for which the properties will be resolved. A local copy is created. Unchanged properties retain their current value.</param>
		/// <param name="requestedProps">An AppearancePropFlags value indicating which properties are to be resolved for the object.</param>
		/// <param name="isEditing">If a display object is in edit mode, or not.</param>
		/// <remarks>
		/// <p class="body">Passes the resolved property values of the appearance structure out of the method in place of the originally passed values. The properties are resolved in the following order:  Control, Group and Item.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing )
		{
			this.ResolveAppearanceHelper( ref appearance, ref requestedProps, isEditing, this.IsHotTracking, this.Active, this.CheckedResolved, this.IsDisplayingLargeImages  );
		}

		/// <summary>
		/// Calculates the resolved appearance settings for the object and returns them in the referenced AppearanceData and AppearancePropFlags parameters.
		/// </summary>
		/// <param name="appearance">The appearance of the object for which the properties will be resolved. A local copy is created. Unchanged properties retain their current value.</param>
		/// <param name="requestedProps">An AppearancePropFlags value indicating which properties are to be resolved for the object.</param>
		/// <remarks>
		/// <p class="body">Passes the resolved property values of the appearance structure out of the method in place of the originally passed values. The properties are resolved in the following order:  Control, Group and Item.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps  )
		{
			this.ResolveAppearanceHelper( ref appearance, ref requestedProps, this.IsInEditMode, this.IsHotTracking, this.Active, this.CheckedResolved, this.IsDisplayingLargeImages  );
		}

		#endregion ResolveAppearance
        
        #endregion //Public Methods
             
        #region Internal Methods
        #region GetWidth

        internal int GetWidth(int defaultWidth)
		{
			Metrics metrics = this.ExplorerBar.Metrics;
			ItemMetrics itemMetrics = metrics.Item;
			Padding imagePadding = itemMetrics.GetImagePadding( this );		
			
			switch( this.Group.SettingsResolved.Style )
			{
				case GroupStyle.LargeImages:
				{
					// In image-only groups, horizontal separators and labels keep the full width.
					// Other items take just the image width plus padding.
					if ( this.IsHorizontalSeparator || this.IsLabel )
						return defaultWidth;
					
					return this.ExplorerBar.ImageSizeLarge.Width + imagePadding.Left + imagePadding.Right;
				}
				case GroupStyle.SmallImages:
				{
					if ( this.IsHorizontalSeparator || this.IsLabel )
						return defaultWidth;
					
					return this.ExplorerBar.ImageSizeSmall.Width + imagePadding.Left + imagePadding.Right;
				}
				case GroupStyle.SmallImagesWithText:
					return defaultWidth;
				case GroupStyle.LargeImagesWithText:
					return defaultWidth;
				case GroupStyle.LargeImagesWithTextBelow:
					return defaultWidth;
				default:
					return defaultWidth;
			}
			  
		}

		#endregion GetWidth

		/// <summary>
		/// Settings created before the item joined a collection are re-initialised with this item
		/// as owner and hooked for change notifications. Settings created later by the Settings
		/// getter are hooked there instead.
		/// </summary>
		internal void Initialize( UltraExplorerBarItemsCollection items )
		{
			this.PrimaryCollection = items;

			if( null != this.settings )
			{
				this.settings.Initialize( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}
			
		internal void InternalSetSettings( UltraExplorerBarItemSettings settings )
		{
			// make a clone because after setting it, we want the new collection to recognize it 
			// as a default member (which it always is at this point - cloned or not)
			this.settings = settings.Clone();
		}

		/// <summary>
		/// Sets the item to its initial state.
		/// </summary>
		internal void Reset()
		{
			this.ResetChecked();
			this.ResetKey();	
			this.ResetSettings();
			this.ResetTag();
			this.ResetText();
			this.ResetToolTipText();
			this.ResetVisible();
		}

		/// <summary>
		/// Determines whether a instance of an <see cref="UltraExplorerBarItem"/> should be serialized.
		/// </summary>
		/// <returns>True if the instance should be serialized; otherwise false</returns>
		/// <remarks>
		/// <p class="body">Mainly for internal use.</p>
		/// </remarks>
		internal bool ShouldSerialize()
		{
			// The item is written if any one of its properties differs from its default.
			return this.ShouldSerializeChecked() ||
				this.ShouldSerializeKey() ||
				this.ShouldSerializeSettings() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeText() ||
				this.ShouldSerializeToolTipText() ||
				this.ShouldSerializeVisible();
		}

		internal void ResolveAppearanceHelper( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages )
		{
			// Protect against re-entering the resolution while
			// it is already in progress.
			//
			if(this.isInResolveAppearanceHelper)
				return;

			try
			{
				// The flag is cleared in the finally block, so an exception in any phase does not
				// leave later resolutions permanently short-circuited.
				this.isInResolveAppearanceHelper = true;

				// For LargeImagesWithTextBelow style the image should always be top aligned
				// and the text bottom aligned.
				//
				
				if(null != this.Group && this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
				{
					if( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0) 
					{
						requestedProps &= ~AppearancePropFlags.ImageVAlign;

						appearance.ImageVAlign = VAlign.Top;
					}
					if( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0) 
					{
						requestedProps &= ~AppearancePropFlags.TextVAlign;

						appearance.TextVAlign = VAlign.Bottom;	
					}	
				}

		
				
				// Since the value can potentially be set on each of these, we should take that
				// in to account and resolve it from each one of them.
				if(requestedProps != 0)
				{
					// 1. TryEditAppearance
					if(isEditing)
					{
						this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Edit, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages);
					}

					// 2. TryHotTrackAppearance
					if(requestedProps != 0)
					{
						if(isHotTracking)
						{
							this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages);
						}
					}

					// 3. TryActiveAppearance
					if(requestedProps != 0)
					{
						if(isActive)
						{
							this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Active, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages);
						}
					}

					// 4. TryCheckAppearance
					if(requestedProps != 0)
					{
						if(isChecked)
						{

							this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Checked, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages);
						}
					}

					// 5. TryItemAppearance
					if(requestedProps != 0)
					{
						{
							this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Item, ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isChecked, largeImages);
						}
					}

					// 6. TryGroupItemAppearance
					if(requestedProps != 0 && null != this.Group)
					{
						this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Group, ref appearance, ref requestedProps, this.Group.ItemSettings, isEditing, isHotTracking, isActive, isChecked, largeImages);
					}

					// 7. TryControlItemAppearance
					if(requestedProps != 0 && null != this.ExplorerBar)
					{
						this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Control, ref appearance, ref requestedProps, this.ExplorerBar.ItemSettings, isEditing, isHotTracking, isActive, isChecked, largeImages);
					}

					// The Final phase supplies view-style defaults, and only for properties that
					// no appearance object supplied.
					if(requestedProps != 0)
					{
						this.ResolveAppearancePhase( ItemAppearanceResolutionPhase.Final, ref appearance, ref requestedProps, null, isEditing, isHotTracking, isActive, isChecked, largeImages);
					}
				}
			}
			finally
			{
				this.isInResolveAppearanceHelper = false;
			}
		}

		internal void ResolveAppearanceHelper( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages, bool resolveBackgroundAndBorderAsHotTracking )
		{
			// If background and border should also follow hot tracking, or the item is not
			// hot-tracked, there is nothing to split and a single pass does the whole request.
			if ( resolveBackgroundAndBorderAsHotTracking || ! isHotTracking )
			{
				this.ResolveAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isChecked, largeImages );
				return;
			}
			
			// First resolve out the background and the border and then the rest.
			//
			AppearancePropFlags nonBorderBgProps = AppearancePropFlags.BackPropFlags | AppearancePropFlags.BorderPropFlags;
			AppearancePropFlags tmpFlags = nonBorderBgProps & requestedProps;
			this.ResolveAppearanceHelper( ref appearance, ref tmpFlags, isEditing, false, isActive, isChecked, largeImages );
			// Bits still set in tmpFlags after the first pass are the background and border
			// properties that pass left unresolved, and they are dropped from the request.
			// Everything else stays requested for the hot-tracked pass. For example, with a
			// request of BackColor|ForeColor where BackColor stays unresolved, only ForeColor goes
			// on to the second pass.
			requestedProps = requestedProps & (AppearancePropFlags)~(int)tmpFlags;

			this.ResolveAppearanceHelper( ref appearance, ref requestedProps, isEditing, true, isActive, isChecked, largeImages );
		}

		internal void ResolveAppearancePhase( ItemAppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarItemSettings settings, bool isEditing, bool isHotTracking, bool isActive, bool isChecked, bool largeImages )
		{
			// For large images the Final phase does nothing on the first call (mergeWithSmall is
			// false). Its defaults are applied in the recursive call at the end of the method,
			// which passes largeImages as false.
			bool	mergeWithSmall	= !largeImages;
			UltraExplorerBarItemAppearances appearances = null;
			
			// Large and small image layouts keep separate appearance sets. The large set may be
			// only partly defined, which is why every large pass falls back to the small set for
			// whatever is still requested.
			if( null != settings )
				appearances = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

			// Go through the appropriate appearance objects depending on which phase
			// of the merge we are in since we can have large image settings and still
			// need to merge with the default - because its not all defined.
			//
			switch( phase )
			{
				case ItemAppearanceResolutionPhase.Edit:
				{
					if(  null != appearances && 
						 isEditing && appearances.HasEditAppearance && 0 != requestedProps )
					{
						appearances.EditAppearance.MergeData( ref appearance, ref requestedProps );
					}

					break;
				}
				case ItemAppearanceResolutionPhase.HotTrack:
				{
					if( null != appearances && 
						isHotTracking && appearances.HasHotTrackAppearance && 0 != requestedProps )
					{
						appearances.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					}

					break;
				}
				case ItemAppearanceResolutionPhase.Active:
				{
					if(null != appearances && 
						isActive && appearances.HasActiveAppearance && 0 != requestedProps )
					{
						appearances.ActiveAppearance.MergeData( ref appearance, ref requestedProps );
					}
					
					break;
				}
				case ItemAppearanceResolutionPhase.Checked:
				{
					if( null != appearances && 
						isChecked && appearances.HasCheckedAppearance && 0 != requestedProps )
					{
						appearances.CheckedAppearance.MergeData( ref appearance, ref requestedProps );
					}
					break;
				}
				case ItemAppearanceResolutionPhase.Item:
				{
					if( 0 != requestedProps && null != appearances && appearances.HasAppearance )
					{
						appearances.Appearance.MergeData( ref appearance, ref requestedProps );
					}

					break;
				}
				case ItemAppearanceResolutionPhase.Group:
				case ItemAppearanceResolutionPhase.Control:
				{
					// This is the settings object the recursive small-image passes below reuse.
					// The helper passes the same object as settings for these two phases.
					UltraExplorerBarItemSettings itemSettings = ( phase == ItemAppearanceResolutionPhase.Group ) ?
						this.Group.ItemSettings : this.ExplorerBar.ItemSettings;

					// The appearances were already picked from settings above, and this picks them
					// again the same way.
					if( null != settings )
						appearances = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;
			
					// TryEditAppearance
					if(isEditing)
					{
						if( appearances.HasEditAppearance && 0 != requestedProps )
						{
							appearances.EditAppearance.MergeData(ref appearance, ref requestedProps);
						}

						// Since the other larger image props do not have an edit property
						//
						if(largeImages && requestedProps != 0)
						{
							// The small-image fallback happens inside these phases, right after
							// each state. The general fallback at the end of the method is skipped
							// for Group and Control, so the merge does not run twice.
							mergeWithSmall = true;

							this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, itemSettings, isEditing, isHotTracking, isActive, isChecked, false);
						}
					}

					// TryHotTrackAppearance
					if(isHotTracking)
					{
						if( appearances.HasHotTrackAppearance && 0 != requestedProps )
						{
							appearances.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
						}

						// Since the other larger image props do not have an hottrack property
						//
						if(largeImages && requestedProps != 0)
						{
							mergeWithSmall = true;
							this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, itemSettings, isEditing, isHotTracking, isActive, isChecked, false);
						}						
					}

					// TryActiveAppearance
					if(isActive)
					{
						if( appearances.HasActiveAppearance && 0 != requestedProps )
						{
							appearances.ActiveAppearance.MergeData(ref appearance, ref requestedProps);
						}

						// Since the other larger image props do not have an active property
						//
						if(largeImages && requestedProps != 0)
						{
							mergeWithSmall = true;
							this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, itemSettings, isEditing, isHotTracking, isActive, isChecked, false);
						}								
					}

					// TryCheckAppearance
					if(isChecked)
					{
						if( appearances.HasCheckedAppearance && 0 != requestedProps )
						{
							appearances.CheckedAppearance.MergeData(ref appearance, ref requestedProps);
						}

						// Since the other larger image props do not have a check property
						//
						if(largeImages && requestedProps != 0)
						{
							mergeWithSmall = true;
							this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, itemSettings, isEditing, isHotTracking, isActive, isChecked, false);
						}						
					}

					// Lastly add the main appearance from the item settings passed in
					if( appearances.HasAppearance && 0 != requestedProps )
					{
						appearances.Appearance.MergeData(ref appearance, ref requestedProps);
					}
					// Since the other larger image props do not have the appearance property
					//
					if(largeImages && requestedProps != 0)
					{
						mergeWithSmall = true;
						this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, itemSettings, isEditing, isHotTracking, isActive, isChecked, false);
					}

					// if we're processing the control, then make sure the image prop flags are not
					// taken from the control's appearance by the merge call; they are requested
					// again afterwards.
					//
					if ( ItemAppearanceResolutionPhase.Control == phase )
					{
						bool image = (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image;
						bool imageBackground = (requestedProps & AppearancePropFlags.ImageBackground) == AppearancePropFlags.ImageBackground;

						requestedProps &= ~AppearancePropFlags.Image;
						requestedProps &= ~AppearancePropFlags.ImageBackground;

						// ExplorerBar.Appearance comes after the control-level item settings, so
						// any item-specific setting at control level overrides the control's
						// general appearance.
						if ( null != this.ExplorerBar )
							ExplorerBar.Appearance.MergeData( ref appearance, ref requestedProps );

						if ( image )
							requestedProps |= AppearancePropFlags.Image;
						
						if ( imageBackground )
							requestedProps |= AppearancePropFlags.ImageBackground;
					}
					break;
				}
				case ItemAppearanceResolutionPhase.Final:
				{						
					// Reached with mergeWithSmall true whenever largeImages is false, including
					// the recursive fallback call from the end of this method.
					if(mergeWithSmall)
					{
						// Edit mode falls back to a window-like look: window background, control
						// text, an I-beam cursor when enabled, and no underline.
						if(isEditing)
						{
							// If the appearance data doesn't already have a value for the background color,
							// set it to the edit background color
							//
							UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Window );
							UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );

							if((requestedProps & AppearancePropFlags.Cursor) != 0)
							{
								if(!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor))
								{
									if(this.SettingsResolved.Enabled)
									{
										appearance.Cursor       = Cursors.IBeam;
									}
									else
									{
										appearance.Cursor       = Cursors.Default;
									}
									requestedProps &= ~AppearancePropFlags.Cursor;
								}
							}

							if((requestedProps & AppearancePropFlags.FontDataUnderline) != 0)
							{
								if(!appearance.HasPropertyBeenSet(AppearancePropFlags.FontDataUnderline))
								{
									appearance.FontData.Underline = DefaultableBoolean.False;
									requestedProps &= ~AppearancePropFlags.FontDataUnderline;
								}
							}													
						}

						// If has hottrack, set the mouse back colors, borders, hottrack borders
						if(isHotTracking)
						{
							if(this.ExplorerBar != null )
							{
								// Special handling for XP view style for hottracking
								//
								if(this.ExplorerBar.IsViewStyleXP && ! this.IsSeparatorStyle && ! this.IsLabelStyle)
								{
									// A held left mouse button is read live from
									// Control.MouseButtons, so the pressed colour only shows if
									// appearance is resolved again while the button is down.
									bool pressed = ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left);
									Color backColor = ( isChecked || pressed ) ? XPItemColor.HighlightMouseDown :
										XPItemColor.HighlightMouseOver;
									
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, backColor );													
									UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, XPItemColor.HighlightBorder );
									UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );																																																		
								}

								
								// Office2003 style: items with an image get a gradient background,
								// items without an image get underlined text.
								//
								if ( this.ExplorerBar.IsViewStyleOffice2003 && ! this.IsSeparatorStyle 
									&& ! this.IsLabelStyle)
								{
									// This nested IsDisplayingImage call re-enters appearance
									// resolution, which the guard in ResolveAppearanceHelper turns
									// into a no-op (see the note there).
									if ( this.IsDisplayingImage )
									{
										bool pressed = ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left);
										
										Color startColor = ( isChecked || pressed ) ? Office2003Colors.HighlightPressedGradientDark : Office2003Colors.HighlightNotPressedGradientLight;
										Color endColor = ( isChecked || pressed ) ? Office2003Colors.HighlightPressedGradientLight : Office2003Colors.HighlightNotPressedGradientDark;
										
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,
											AppearancePropFlags.BackColor, startColor );
										
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps,
											AppearancePropFlags.BackColor2, endColor );

										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.PopupMenuBorder );
										UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );

										if ( ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) ) != 0 &&
											 ! appearance.HasPropertyBeenSet ( AppearancePropFlags.BackGradientStyle ) )
										{
											appearance.BackGradientStyle = GradientStyle.Vertical;
											requestedProps &= ~AppearancePropFlags.BackGradientStyle;
										}
									}
									else
									{
										if((requestedProps & AppearancePropFlags.FontDataUnderline) != 0)
										{
											if(!appearance.HasPropertyBeenSet(AppearancePropFlags.FontDataUnderline))
											{
												appearance.FontData.Underline = DefaultableBoolean.True;												
												requestedProps &= ~AppearancePropFlags.FontDataUnderline;
											}
										}													
									}

									if((requestedProps & AppearancePropFlags.Cursor) != 0)
									{
										if(!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor))
										{
											appearance.Cursor = Cursors.Hand;												
											requestedProps &= ~AppearancePropFlags.Cursor;
										}
									}
								}
							}

							// If this is explorer bar layout, and its enabled, then change the forecolor for the item.
							bool isExplorerBarStyle = null == this.ExplorerBar || this.ExplorerBar.IsViewStyleExplorerBar;
							if(isExplorerBarStyle)
							{
								UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, UltraExplorerBarUtility.GetThemedActiveGroupHeaderColor( this.ExplorerBar ) );
	
								if((requestedProps & AppearancePropFlags.Cursor) != 0)
								{
									if(!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor))
									{
										if(this.SettingsResolved.Enabled)
										{
											appearance.Cursor       = Cursors.Hand;
										}
										else
										{
											appearance.Cursor       = Cursors.Default;
										}
										requestedProps &= ~AppearancePropFlags.Cursor;
									}
								}

								if(this.SettingsResolved.Enabled)
								{
									if((requestedProps & AppearancePropFlags.FontDataUnderline) != 0)
									{
										if(!appearance.HasPropertyBeenSet(AppearancePropFlags.FontDataUnderline))
										{
											appearance.FontData.Underline = DefaultableBoolean.True;
											requestedProps &= ~AppearancePropFlags.FontDataUnderline;
										}
									}
								}
							}
						}

						// In both layouts but especially for Outlook, make the checked items look real nice....
						// 
						if( this.IsStateButtonStyle )
						{
							// Checked state buttons get a pressed look that depends on the view
							// style. In XP and Office2003 styles the hot-tracked checked look was
							// already set above, so only the non-hot-tracked case is handled here.
							if(isChecked && this.ExplorerBar != null)
							{								
								if( this.ExplorerBar.IsViewStyleOffice2000)
								{
									if(isHotTracking)
									{
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );
										UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );
									}
									else
									{
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLight );
										UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );
									}
								}
								else if( this.ExplorerBar.IsViewStyleXP )
								{
									if(false == isHotTracking)
									{
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, XPItemColor.HighlightStateToolPressed );
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, XPItemColor.HighlightBorder );	
										UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );																																													
									}
								}								
								else if( this.ExplorerBar.IsViewStyleOffice2003 )
								{
									if ( ! isHotTracking && this.IsDisplayingImage )
									{
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.PressedGradientLight );
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.PressedGradientDark );
										UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.PopupMenuBorder );
										UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque );																																													
										
											if ( ( (requestedProps & AppearancePropFlags.BackGradientStyle) ) != 0 &&
											! appearance.HasPropertyBeenSet ( AppearancePropFlags.BackGradientStyle ) )
										{
											appearance.BackGradientStyle = GradientStyle.Vertical;
											requestedProps &= ~AppearancePropFlags.BackGradientStyle;
										}										
									}
								}
							}
						}

						// Since we use the explorer bar appearance for administrating the color job from within the 
						// explorer bar and since it could be all of the different styles, we need to resolve some of those individually
						// here if there aren't group or item conflicts
						//
						if( null != this.ExplorerBar )
						{
							switch( this.ExplorerBar.ViewStyleResolved )
							{
								case UltraExplorerBarViewStyle.XPExplorerBar:
	                                ResolveRemainingAppearanceDefaults_XPExplorerBar(ref appearance, ref requestedProps);
									
									break;
								case UltraExplorerBarViewStyle.XP:
	                                ResolveRemainingAppearanceDefaults_XP(ref appearance, ref requestedProps);
		
									break;
								case UltraExplorerBarViewStyle.Office2000:
	                                ResolveRemainingAppearanceDefaults_Office2000(ref appearance, ref requestedProps);
	                                break;
								case UltraExplorerBarViewStyle.Office2003:
	                                ResolveRemainingAppearanceDefaults_Office2003(ref appearance, ref requestedProps);
									break;
							}
						}
						
						this.ResolveRemainingAppearanceDefaults_All( ref appearance, ref requestedProps  );				
					}
					break;
				}
			}

			// Since this increases the footprint if we always merge with the small image even when its not supposed to,
			// go ahead and do this recursively. UE much less desirable than some sloppy code....
			//
			if( ItemAppearanceResolutionPhase.Group == phase || ItemAppearanceResolutionPhase.Control == phase )
			{
				// Don't merge with the small if we haven't already, doesn't make sense in this scheme....
				//
			}
			else
			{
				// Every phase other than Group and Control falls back to the small-image
				// appearances when large-image ones left something unresolved. The recursion stops
				// because the nested call passes largeImages as false.
				if(largeImages && requestedProps != 0)
				{
					mergeWithSmall = true;
					this.ResolveAppearancePhase( phase, ref appearance, ref requestedProps, settings, isEditing, isHotTracking, isActive, isChecked, false);
				}
			}
		}

		internal void ResolveRemainingAppearanceDefaults_XPExplorerBar( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if(requestedProps == (AppearancePropFlags)0)
			{
				return;
			}
			if((requestedProps & AppearancePropFlags.ForeColor) != 0) 
			{
				if(!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					appearance.ForeColor = UltraExplorerBarUtility.GetThemedGroupHeaderColor( this.ExplorerBar );
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}	

			// defaults for the item in the XP ExplorerBar style resolve to the
			// transparent background color.
			//			
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent );
		}

		internal void ResolveRemainingAppearanceDefaults_XP( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if(requestedProps == (AppearancePropFlags)0)
			{
				return;
			}
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent );
		}

		// Defaults for Office2000
		internal void ResolveRemainingAppearanceDefaults_Office2000( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if(requestedProps == (AppearancePropFlags)0)
			{
				return;
			}
			
			Color borderStyle3DHilightColor = SystemColors.Control;
			
			// The 3D border base colour follows the resolved back colour, so raised and sunken
			// edges match the item's fill. It falls back to SystemColors.Control when no back
			// colour was resolved.
			if(appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				borderStyle3DHilightColor = appearance.BackColor;
			}
			
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase, borderStyle3DHilightColor );			
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent );
		}

		internal void ResolveRemainingAppearanceDefaults_All( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if(requestedProps == (AppearancePropFlags)0)
			{
				return;
			}

			// A resolved back colour is drawn opaque. An unresolved one uses the alpha level, so
			// the transparent default blends with the group behind it.
			if(!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.UseAlphaLevel);
			}
			else
			{
				UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, Alpha.Opaque);
			}

			if(!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderAlpha))
			{
				UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BorderAlpha, Alpha.UseAlphaLevel);
			}
			else
			{
				UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BorderAlpha, Alpha.Opaque);
			}

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase, SystemColors.Control );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText );

			// Set the shadow color to transparent.
			//
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ShadowColor, Color.Transparent );
		
			if((requestedProps & AppearancePropFlags.TextTrimming) != 0)
			{
				if(!appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming))
				{
					appearance.TextTrimming              = Infragistics.Win.TextTrimming.EllipsisCharacter;
					requestedProps &= ~AppearancePropFlags.TextTrimming;
				}
			}

			if(this.SettingsResolved.Style == ItemStyle.Separator)
			{
				Color foreColor = SystemColors.ControlDark;
				
				if(null != this.ExplorerBar && this.ExplorerBar.IsViewStyleExplorerBar)
				{
					foreColor = UltraExplorerBarUtility.GetThemedGroupHeaderColor( this.ExplorerBar );
				}				

				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, foreColor );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, foreColor );
			}

			// Drawing areas are needed for various text/image mod calcs
			//
			if(null == this.Group || this.Group.SettingsResolved.Style == GroupStyle.ControlContainer)
			{
				return;
			}
			else
			{
				if((this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithText ||
					this.Group.SettingsResolved.Style == GroupStyle.SmallImagesWithText) || 
					this.IsLabel )
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );					
					UltraExplorerBarUtility.SetAppearanceHAlign( ref appearance, ref requestedProps, AppearancePropFlags.ImageHAlign, HAlign.Left);
					UltraExplorerBarUtility.SetAppearanceVAlign( ref appearance, ref requestedProps, AppearancePropFlags.ImageVAlign, VAlign.Middle);
					
					UltraExplorerBarUtility.SetAppearanceHAlign( ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign, HAlign.Left);
					UltraExplorerBarUtility.SetAppearanceVAlign( ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign, VAlign.Middle);
				}
				else if(this.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
				{									
					UltraExplorerBarUtility.SetAppearanceHAlign( ref appearance, ref requestedProps, AppearancePropFlags.ImageHAlign, HAlign.Center);
					UltraExplorerBarUtility.SetAppearanceVAlign( ref appearance, ref requestedProps, AppearancePropFlags.ImageVAlign, VAlign.Top);
					
					UltraExplorerBarUtility.SetAppearanceHAlign( ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign, HAlign.Center);
					UltraExplorerBarUtility.SetAppearanceVAlign( ref appearance, ref requestedProps, AppearancePropFlags.TextVAlign, VAlign.Bottom);
				}
			}			
		}

		internal void ResolveRemainingAppearanceDefaults_Office2003( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if(requestedProps == (AppearancePropFlags)0)
			{
				return;
			}

			// Label items in Office2003 get the navigation pane label gradient and border, unless
			// an appearance already supplied these.
			if(this.IsLabelStyle)
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.WindowText );

				// If the colors haven't been resolved out, then use the label item
				// gradient colors for the BackColor and the BackColor2.
				//
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneLabelItemGradientLight );
				
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneLabelItemGradientDark );

				// The gradient style is resolved after the merge
				// since a group may set a different gradient style.
				//
				if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
					 ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}


				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.OutlookNavPaneBorder );
			}
			else if ( this.IsSeparatorStyle )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPaneGroupHeaderGradientDark );
			}
			
			// This is reached for labels and separators too. It only fills ForeColor if the
			// branches above left it unset.
			if ( this.IsDisplayingImage )
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.WindowText );
			else
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPaneItemWithNoImageForeColor );
		}

		internal void InternalSetChecked( bool newValue )
		{
			this.isChecked = newValue;
		}

		internal bool IsFullyVisible( int scrollPosition )
		{
			//Make sure that the item is visible
			if(null == this.ExplorerBar || null == UltraExplorerBarUtility.GetGroupUIElement( this.Group ) )
				return false;

			// The explorer bar style does not scroll by rows, so this test always fails there.
			if(this.ExplorerBar.IsExplorerBarStyle)
				return false;
		
			// An item above the scroll row is scrolled out of view.
			if(scrollPosition > this.VirtualRow)
				return false;

			int totalHeight = 0;
			
			// An out-of-range scroll position counts as not visible rather than indexing past
			// RowHeights.
			if(scrollPosition < 0 || scrollPosition >= this.Group.VisibleItemsManager.RowHeights.Count)
				return false;

			// Row heights are summed from the scroll row through the item's row. For example, with
			// heights [20, 20, 30], scroll position 1 and VirtualRow 2, the total is 50. The item
			// is fully visible only if 50 does not exceed ItemAreaHeight.
			for(int i = scrollPosition ; i < this.Group.VisibleItemsManager.RowHeights.Count ; i++)
			{
				totalHeight += (int) this.Group.VisibleItemsManager.RowHeights[i];
			
				if(i == this.VirtualRow)
					break;
			}

			if(totalHeight > this.Group.ItemAreaHeight )
				return false;

			return true;
		}

		internal bool CanBeMovedToGroup( UltraExplorerBarGroup group )
		{
			// The group must accept drops, and moving must be allowed at all. WithinGroupOnly also
			// requires the target to be the item's current group.
			if( ! group.SettingsResolved.AllowItemDrop || this.SettingsResolved.AllowDragMove == ItemDragStyle.None )
				return false;

			if( ItemDragStyle.WithinAndAcrossGroups == this.SettingsResolved.AllowDragMove )
				return true;

			if( ItemDragStyle.WithinGroupOnly == this.SettingsResolved.AllowDragMove && this.Group == group )
				return true;

			return false;
		}

		internal bool CanBeCopiedToGroup( UltraExplorerBarGroup group )
		{
			if( ! group.SettingsResolved.AllowItemDrop || this.SettingsResolved.AllowDragCopy == ItemDragStyle.None )
				return false;

			if( ItemDragStyle.WithinAndAcrossGroups == this.SettingsResolved.AllowDragCopy )
				return true;

			if( ItemDragStyle.WithinGroupOnly == this.SettingsResolved.AllowDragCopy && this.Group == group )
				return true;

			return false;		
		}

		internal ItemDragOperation DragOperationType
		{
			get
			{
				if ( ! this.ExplorerBar.isInDragOperation )
					return ItemDragOperation.NotDragging;

				// If only copying is allowed, every drag is a copy. If both are allowed, holding
				// Control chooses copy. Otherwise it is a move.
				if( ItemDragStyle.None == this.SettingsResolved.AllowDragMove && ItemDragStyle.None == this.SettingsResolved.AllowDragCopy )
					return ItemDragOperation.NotDragging;

				if( ItemDragStyle.None == this.SettingsResolved.AllowDragMove && ItemDragStyle.None != this.SettingsResolved.AllowDragCopy )
					return ItemDragOperation.Copy;

				if(ItemDragStyle.None != this.SettingsResolved.AllowDragCopy && UltraExplorerBarUtility.IsControlKeyDown)
					return ItemDragOperation.Copy;

				return ItemDragOperation.Move;
			}
		}

		internal void DoClick()
		{
			// State buttons raise no ItemClick here; their click is expressed through the Checked
			// change.
			if( this.SettingsResolved.Enabled && ItemStyle.StateButton != this.SettingsResolved.Style )
				this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.ItemClick, new ItemEventArgs( this ) );
		}

		// Handles part of the work that a mouse down on the item's element does:
		// activates the item and toggles the checked state of state button items.
		// 				
		internal void DoMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			if ( null == this.ExplorerBar )
				return;

			if ( MouseButtons.Left == e.Button )
			{
				if ( this.IsActivateable )
					this.ExplorerBar.ActiveItem = this;
				
				// This mirrors DoDefaultAction in the accessible object. With AllowItemUncheck
				// off, a click only ever checks, so a checked button cannot be cleared by
				// clicking.
				if(this.IsStateButtonStyle)
				{
					// Honor the AllowItemUncheck setting of the group.
					//
					if ( this.Group.SettingsResolved.AllowItemUncheck )
						this.Checked = !this.Checked;
					else if ( ! this.Checked )
						this.Checked = true;
				}

				if ( null != this.UIElement )
					this.UIElement.DirtyChildElements( true );
			}
		}
		

		// Returns true if the mouse is in the click area, false otherwise.
		//
		internal bool IsPointInClickArea()
		{
			if ( null == this.ExplorerBar )
				return false;

			Point clientPoint = Cursor.Position;
			clientPoint = this.ExplorerBar.PointToClient( clientPoint );

			return this.IsPointInClickArea( clientPoint );
		}


		// Returns true if the point is in the click area.
		// 
		// <p class="body">
		// (clickArea refers to the area in which the mouse cursor change over state flag elements
		// indicating that the element is clickable).
		// </p>
		// 
		// <param name="clientPoint">Point in client coordinates to test for.</param>
		internal bool IsPointInClickArea( Point clientPoint )
		{
			ItemUIElementBase itemElem = this.UIElement;
			bool result = null != itemElem && itemElem.Rect.Contains( clientPoint );

			if ( ! result )
				return false;

			// Separators, state buttons, whole-item hot tracking and toolbox items can be clicked
			// across the whole rect. Other items respond only over the text, image or gap
			// elements.
			if ( ItemStyle.Separator == this.SettingsResolved.Style || ItemStyle.StateButton == this.SettingsResolved.Style )
				return true;

			if ( this.SettingsResolved.HotTracking && ItemHotTrackStyle.HighlightEntireItem == this.SettingsResolved.HotTrackStyle )
				return true;

			if ( this.ExplorerBar.IsToolboxStyle )
				return true;

			ItemTextAreaUIElement textAreaUIElem = itemElem.GetDescendant( typeof( ItemTextAreaUIElement ) )	as ItemTextAreaUIElement;
			ItemImageAreaUIElement imageAreaUIElem = itemElem.GetDescendant( typeof( ItemImageAreaUIElement ) )	as ItemImageAreaUIElement;
			BetweenTextAndImageUIElement betweenTextAndImageUIElem = itemElem.GetDescendant( typeof( BetweenTextAndImageUIElement ) )	as BetweenTextAndImageUIElement;

			if ( ( null != imageAreaUIElem && imageAreaUIElem.Rect.Contains( clientPoint ) ) ||
				( null != textAreaUIElem  && textAreaUIElem.Rect.Contains( clientPoint ) ) ||
				( null != betweenTextAndImageUIElem  && betweenTextAndImageUIElem.Rect.Contains( clientPoint ) ) )
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// A change to this item or its settings can change item sizes. It marks positions dirty,
		/// bumps the control-wide height version (which invalidates every item's cached Height) and
		/// dirties the drawn elements.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Recalculate the metrics since these changes possibly modify
			// metrics.
			//
			if( null != this.Group )
			{
				this.Group.VisibleItemsManager.ItemPositionsDirty = true;

				if( null != this.Group.ExplorerBar )
				{	
					this.Group.ExplorerBar.BumpItemHeightVersion();
				}	

			
                if( null != this.Group.ExplorerBar && this.Group.ExplorerBar.UIElement != null )
					this.Group.ExplorerBar.UIElement.DirtyChildElements(true);
			}

			// Only changes from this item's own settings are forwarded as a Settings change. Other
			// sources have already triggered the layout refresh above.
			if( propChange.Source == this.settings )
				this.NotifyPropChange( PropertyIds.Settings, propChange );
		}

		#region ISerializable Members

		/// <summary>
		/// Only values differing from their defaults are written. The deserialization constructor
		/// starts from the same defaults, so missing entries restore correctly.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if ( this.ShouldSerializeChecked() )
				Utils.SerializeProperty( info, "Checked", this.isChecked );
            				
			if(this.ShouldSerializeSettings())
			{
				Utils.SerializeProperty( info, "Settings", this.settings );	
			}

			if(this.ShouldSerializeText())
			{				
				Utils.SerializeProperty( info, "Text", this.text );
			}

			if(this.ShouldSerializeToolTipText())
			{
				Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );
			}

			if(this.ShouldSerializeVisible())
			{
				Utils.SerializeProperty( info, "Visible", this.visible );	
			}

			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			this.SerializeTag( info );

			// Derived classes add their entries after the base entries, in the same
			// SerializationInfo, so their names must not clash with "Checked", "Settings", "Text",
			// "ToolTipText", "Visible", "Key" or "Tag".
			this.GetObjectData( info, context );
		}
		
		/// <summary>
		/// This method is virtual allowing derived classes to store more serialized info.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/></param>
		/// <param name="context"><see cref="StreamingContext"/></param>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Derived classes put their serialized properties in the info
		}

		#endregion ISerializable Members

		#endregion //Internal  Methods

        #region Protected Methods
          
          #region DeserializationConstructorHelper
        /// <summary>
		/// This constructor loads up the state from the serialization info
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraExplorerBarItem(SerializationInfo info, StreamingContext context) 
		{
			// The fields are set to the same defaults as their declarations before the stored
			// entries are applied.
			settings		= null;
			settingsResolved = null;
			cachedHeight	= 0;
			cachedHeightDirty= true;
			cachedHeightVersion = 0;
			isChecked		= false;
			text		= SR.GetString("DefaultItemName");
			toolTipText		= string.Empty;
			visible			= true;
			cachedIndex		= -1;
			virtualRect		= Rectangle.Empty;
			visibleIndex	= -1;
			activateableIndex = -1;
			virtualRow		= -1;
			virtualColumn	= -1;
			imagePaddingSmall  = null;
			isBeingRepositioned = false;
			isInResolveAppearanceHelper = false;

            accessibilityObject = null;
			
			// Additional accessibility object to access the editor's accessibility object
			// that gets displayed when the item is in edit mode.
			//
            editorAccessibilityObject = null;
			// Entries are matched by name, so their order does not matter and unknown names are
			// ignored. The settings object read here is not yet hooked for change notifications;
			// Initialize does that when the item joins a collection.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
			while( infoEnum.MoveNext() )
			{
				SerializationEntry entry = infoEnum.Current;

                switch (entry.Name)
                {
                    case "Checked":
                        isChecked = (bool)Utils.DeserializeProperty(entry, typeof(bool), isChecked);
                        break;
                    case "Key":
                        this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
                        break;
                    case "Settings":
                        settings = (UltraExplorerBarItemSettings)Utils.DeserializeProperty(entry, typeof(UltraExplorerBarItemSettings), settings);
                        break;
                    case "Text":
                        text = (string)Utils.DeserializeProperty(entry, typeof(string), text);
                        break;
                    case "ToolTipText":
                        toolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), toolTipText);
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                    case "Visible":
                        visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), visible);
                        break;
                    default:
                        break;
                }
            }
		}

		#endregion DeserializationConstructorHelper

		#endregion // Protected Methods		
		#region ISelectableItem Members
		
		bool ISelectableItem.IsSelectable
		{
			get 
			{ 
				// Enabled, visible separators count as selectable even though they can never be
				// activated.
				if(this.IsSeparatorStyle && this.Visible && this.SettingsResolved.Enabled)
					return true;

				return this.IsActivateable; 
			}
		}

		bool ISelectableItem.IsSelected
		{
			// Selection is reported as whatever the selectability test says. The item's active
			// state is not consulted.
			get { return ((ISelectableItem)this).IsSelectable; }
		}

		bool ISelectableItem.IsDraggable
		{
			get
			{
				if( ItemDragStyle.None == this.SettingsResolved.AllowDragCopy && ItemDragStyle.None == this.SettingsResolved.AllowDragMove )
					return false;

				return true;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get { return false; }
		}
		
		#endregion //ISelectableItem Members

        #region ToString

        /// <summary>
        /// Override for ToString method. Returns the display text for the item.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Text;
        }

        #endregion //ToString
	}

	#endregion // UltraExplorerBarItem Class
}
