namespace Infragistics.Win.UltraWinToolbars
{
    #region Using Directives

    using System;
	using System.Windows.Forms;
	using System.Reflection;
	using Infragistics.Win;
	using Infragistics.Shared.Serialization;
	using Infragistics.Shared;
	using System.Runtime.Serialization;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Security.Permissions;
	

    #endregion //Using Directives
	
	#region StateButtonTool Class
	/// <summary>
	/// A ButtonTool subclass that represents a tool containing a checkable button.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(StateButtonTool.StateButtonToolConverter))]
	public partial class StateButtonTool : ButtonTool, ISerializable
	{
		#region Private Members

		// Holds the values read by the deserialization constructor until
		// the tool is initialized.
		private StateButtonToolExtraSharedProps serializedProps = null;

		#endregion //Private Members
		
		#region Constructor
		/// <summary>
		/// Initializes a <see cref="StateButtonTool"/>
		/// </summary>
		public StateButtonTool( string key ) : base( key )
		{	
		}

		/// <summary>
		/// Initializes a <see cref="StateButtonTool"/>
		/// </summary>
		public StateButtonTool(string key, string optionSetKey) : base( key )
		{
			// The option set key is stored only as a key; the OptionSet itself is looked up by
			// that key when read, so the set need not exist yet.
			this.ExtraSharedProps.OptionSetKey = optionSetKey;
		}
		#endregion //Constructor
		
		#region Infrastructure
		/// <summary>
		/// Serialization constructor
		/// </summary>
		protected StateButtonTool(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Values read here are held aside in SerializedProps and copied into the shared props
			// by Initialize, since the tool is not yet in a collection.
			this.serializedProps = null;

			SerializationInfoEnumerator sie = info.GetEnumerator();
			while ( sie.MoveNext() )
			{
				SerializationEntry se = sie.Current;

				switch (se.Name)
				{
					case "Checked":
						// Each entry passes the current value as a fallback to
						// DeserializeProperty; unknown entry names are ignored.
						this.SerializedProps.isChecked =			(bool)Utils.DeserializeProperty( se, typeof(bool), this.SerializedProps.isChecked);
						break;
					case "MenuDisplayStyle":
						this.SerializedProps.menuDisplayStyle =		(StateButtonMenuDisplayStyle)Utils.DeserializeProperty( se, typeof(StateButtonMenuDisplayStyle), this.SerializedProps.menuDisplayStyle);
						break;
					case "OptionSetKey":
						this.SerializedProps.optionSetKey =			(string)Utils.DeserializeProperty( se, typeof(string), this.SerializedProps.optionSetKey);
						break;

				}
			}
		}

		/// <summary>
		/// Explicit interface forwarding so subclasses extend serialization through the protected
		/// virtual GetObjectData.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info,context);
		}
		#endregion //Infrastructure

		#region Public Properties

			#region Checked
	
		/// <summary>
		/// Returns/sets whether the state button is checked. (Default: false)
		/// </summary>
		[LocalizedDescription("LD_StateButtonTool_P_Checked")]
		[LocalizedCategory("LC_Data")]
		public bool Checked
		{
			get 
			{ 
				return this.ExtraSharedProps.Checked; 
			}
			set 
			{
                // Setting the same value again does nothing and raises no event.
                if ( this.ExtraSharedProps.Checked != value )
                {
                    this.ExtraSharedProps.Checked = value;

                    // The shared props may refuse to uncheck, for example the checked member of an
                    // option set that disallows all up, so the value is re-read before the click
                    // event is raised.
                    if (null != this.ToolbarsManager && this.ToolbarsManager.Initialized && this.ExtraSharedProps.Checked == value )
                    {
                        ToolClickEventArgs e = new ToolClickEventArgs(this, null);
                        this.ToolbarsManager.FireEvent(ToolbarEventIds.ToolClick, e);
                    }
                }
            }
		}

		/// <summary>
		/// Returns true when Checked differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeChecked()
		{
			return this.ExtraSharedProps.Checked;
		}

		/// <summary>
		/// Returns to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetChecked()
		{
			// Goes through the shared props setter, so inside an option set without AllowAllUp a
			// checked tool stays checked.
			this.ExtraSharedProps.Checked = false;
		}
			
			#endregion //Checked	
	
            #region MenuDisplayStyle

        /// <summary>
		/// Returns/sets how the state button should be displayed when placed in the caption area of a menu.
		/// </summary>
		/// <seealso cref="MenuDisplayStyle"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_StateButtonTool_P_MenuDisplayStyle")]
		public StateButtonMenuDisplayStyle MenuDisplayStyle
		{
			get 
			{ 
				return this.ExtraSharedProps.MenuDisplayStyle; 
			}
			set 
			{
				this.ExtraSharedProps.MenuDisplayStyle = value; 
			}
		}

		/// <summary>
		/// Returns true if the MenuDisplayStyle value is not the default. For
		/// use by the XmlSerializer.
		/// </summary>
		/// <seealso cref="MenuDisplayStyle"/>
		protected bool ShouldSerializeMenuDisplayStyle()
		{
			// DisplayToolImage is the default, so only other styles are written out.
			return StateButtonMenuDisplayStyle.DisplayToolImage != this.ExtraSharedProps.MenuDisplayStyle;
		}

		/// <summary>
		/// Returns to the default value.
		/// </summary>
		/// <seealso cref="MenuDisplayStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMenuDisplayStyle()
		{
			this.ExtraSharedProps.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
		}
 
        #endregion //MenuDisplayStyle
			
			#region OptionSet	
	
		/// <summary>
		/// Returns/sets the <see cref="OptionSet"/> that contains this state button. (Default: null). A null
		/// reference means that the state button is not in an option set.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Unlike most properties on the <see cref="UltraToolbarsManager"/> changing the <b>OptionSet</b> of a state button at run-time
		/// is a permitted operation.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_StateButtonTool_P_OptionSet")]
		[LocalizedCategory("LC_Data")]
		[Editor(typeof(Infragistics.Win.UltraWinToolbars.Design.OptionSetTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionSet OptionSet
		{
			get 
			{ 
				return this.ExtraSharedProps.OptionSet; 
			}
			set 
			{
				this.ExtraSharedProps.OptionSet = value; 
			}
		}

		/// <summary>
		/// Returns to the default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetOptionSet()
		{
			// Clearing the key also removes the tool from its current option set's tool
			// collection.
			this.ExtraSharedProps.OptionSetKey = String.Empty;
		}

		/// <summary>
		/// Returns/sets the <see cref="OptionSetKey"/>. (Default: empty string (no tool). This property can also be used to
		/// set and get the <see cref="OptionSet"/> (unlike most properties on the <see cref="UltraToolbarsManager"/>
		/// changing the <b>OptionSet</b> of a state button at run-time is a permitted operation
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ Browsable( false ) ]
		public string OptionSetKey
		{
			get 
			{ 
				return this.ExtraSharedProps.OptionSetKey; 
			}
			set 
			{
				this.ExtraSharedProps.OptionSetKey = value; 
			}
		}

		/// <summary>
		/// Returns true if the OptionSetKey value is not the default. For
		/// use by the XmlSerializer.
		/// </summary>
		protected bool ShouldSerializeOptionSetKey()
		{
			// Only the root tool persists the key, so instances sharing its props don't write it
			// twice.
			return IsRootTool && this.ExtraSharedProps.OptionSetKey != string.Empty;
		}
			#endregion //OptionSet	
	
			#region CheckedInternal
		/// <summary>
		/// Writes the flag directly, skipping the modify check, the option set rule and the change
		/// notification.
		/// </summary>
		internal bool CheckedInternal
		{
			get
			{
				return this.ExtraSharedProps.CheckedInternal;
			}
			set
			{
				this.ExtraSharedProps.CheckedInternal = value;
			}
		}
			#endregion //CheckedInternal	
	
		#endregion //Public Properties

		#region Properties
		/// <summary>
		/// Created lazily during deserialization, when the regular shared props may not be
		/// reachable yet.
		/// </summary>
		private StateButtonToolExtraSharedProps SerializedProps
		{
			get
			{
				if (null == this.serializedProps)
					this.serializedProps = new StateButtonToolExtraSharedProps(this);

				return this.serializedProps;
			}
		}
		#endregion //Properties
		
		#region Methods

			#region Public Methods
				
				#region Reset
		/// <summary>
		/// Resets the appearance and other properties to their default values.
		/// </summary>
		public override void Reset()
		{
			// Reset order: checked state first, then option set, so the uncheck is still subject
			// to the current set's AllowAllUp rule.
			base.Reset();
			
			this.ResetChecked();
			this.ResetOptionSet();
		}
				#endregion //Reset	
			
			#endregion //Public Methods
	
			#region Internal Methods
				
				#region SynchronizeOptionSetToolsCollection
		/// <summary>
		/// Adds the shared tool to its option set's tools when missing. Needs a manager and a
		/// shared tool; the Exists check by key keeps the tool from being added twice.
		/// </summary>
		internal void SynchronizeOptionSetToolsCollection()
		{
			if (null != this.ToolbarsManager && null != this.SharedProps.Tool)
			{
				OptionSet optionSet = this.ExtraSharedProps.OptionSet;
				if (null != optionSet && false == optionSet.Tools.Exists(this.Key))
					optionSet.Tools.Add(this.SharedProps.Tool);
			}
		}
				#endregion //SynchronizeOptionSetToolsCollection	
			
			#endregion //Internal Methods
	
		#endregion //Methods

		#region Overrides

			#region AccessibleState
		/// <summary>
		/// Returns information about the current state of the Tool.
		/// </summary>
		protected internal override AccessibleStates AccessibleState
		{
			get
			{
				AccessibleStates accStates = base.AccessibleState;

				// A pressed state button reports Checked inside a menu and Pressed on a toolbar.
				if (this.IsPressed)
				{
					if (this.OwnerIsMenu)
						accStates |= AccessibleStates.Checked;
					else
						accStates |= AccessibleStates.Pressed;
				}

				return accStates;
			}
		}
			#endregion //AccessibleState	
			
			#region OnAddedToCollection
		/// <summary>
		/// This method is invoked by the <see cref="ToolsCollectionBase.Add"/> so that the object can perform
		/// delayed initialization operations.
		/// </summary>
		/// <param name="collection">The collection that this object was added to.</param>
		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase collection)
		{
			base.OnAddedToCollection (collection);

			// Before the manager is initialized the option sets may not be loaded; Initialize
			// syncs later.
			if (null != this.ToolbarsManager && this.ToolbarsManager.Initialized)
				this.SynchronizeOptionSetToolsCollection();
		}
			#endregion //OnAddedToCollection	 
			
			#region Clone
		/// <summary>
		/// Clones this object (useful when you need to create a copy of the tool
		/// where the same properties need to get inherited from a single source).
		/// </summary>
		/// <param name="cloneNewInstance">Pass true to create a new 'Actual' tool. Pass false to create a new 'Shared' Tool</param>
		/// <returns>The cloned object</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// A new tool takes only the key; all other state comes from InitializeFrom.
			StateButtonTool tool = new StateButtonTool(this.Key);
			tool.InitializeFrom( this, cloneNewInstance);
			return tool;
		}
			#endregion //Clone	
	
			#region GetObjectData
		/// <summary>
		/// ISerializable method
		/// </summary>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);

			// Each value is written only when it differs from its default, matching what the
			// deserialization constructor reads back.
			if ( this.ShouldSerializeChecked() )
				Utils.SerializeProperty( info, "Checked", this.Checked );

			if ( this.ShouldSerializeMenuDisplayStyle() )
				Utils.SerializeProperty( info, "MenuDisplayStyle", this.MenuDisplayStyle );

			if ( this.ShouldSerializeOptionSetKey() )
				Utils.SerializeProperty( info, "OptionSetKey", this.OptionSetKey );
		}
			#endregion //GetObjectData	
			
			#region GetToolbarsUIElement
		/// <summary>
		/// Returns an element that represents the tool within the tool area.
		/// </summary>
		protected override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			// Assumes the base returns a ButtonToolUIElement; any other element type gives null
			// here.
			ButtonToolUIElement element = 
				base.GetToolbarUIElement(tool,parentElement, previousElement, drawAsActive, drawAsPressed) as ButtonToolUIElement;

			element.InitializeCheckState(this.Checked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked);

			return element;
		}
			#endregion //GetToolbarsUIElement	
			
			#region Initialize
		/// <summary>
		/// Initializes the object from another object. It is used when a root tool needs to be initialized from another (i.e the one being added to the collections).
		/// </summary>
		/// <param name="parentCollection">A <see cref="ToolsCollection"/> that is the parent of the tool.</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			// Deserialize caches
			if (null != this.serializedProps)
			{
				// Fields are assigned directly so no modify check, option set rule or notification
				// runs while loading.
				this.ExtraSharedProps.isChecked = this.serializedProps.isChecked;
				this.ExtraSharedProps.menuDisplayStyle = this.serializedProps.menuDisplayStyle;
				this.ExtraSharedProps.optionSetKey = this.serializedProps.optionSetKey;
				this.serializedProps = null;
			}

			// Runs after the cached key has been applied so the tool joins the loaded option set.
			this.SynchronizeOptionSetToolsCollection();
		}
			#endregion //Initialize	
			
			#region InitializeFrom
		/// <summary>
		/// Initializes the object from another tool.
		/// </summary>
		/// <param name="sourceTool">Another ToolBase used as the source</param>
		/// <param name="cloneNewInstance">Flag to indicate whether the passed in value should be used to create a new Instance</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			// Only a shared-tool clone copies state; a new instance shares the source's props
			// through its root tool.
			if ( !cloneNewInstance )
			{
                // Fields are set directly, bypassing the option set uncheck rule and change
                // notifications.
                this.ExtraSharedProps.isChecked = ((StateButtonTool)sourceTool).ExtraSharedProps.Checked;
                this.ExtraSharedProps.optionSetKey = ((StateButtonTool)sourceTool).ExtraSharedProps.OptionSetKey;
                this.ExtraSharedProps.menuDisplayStyle = ((StateButtonTool)sourceTool).ExtraSharedProps.MenuDisplayStyle;
            }

			this.SynchronizeOptionSetToolsCollection();
		}
			#endregion //InitializeFrom 

			#region IsPressed
		/// <summary>
		/// Returns if the state button is checked.
		/// </summary>
		protected internal override bool IsPressed
		{
			get
			{
				// Pressed appearance follows the check state rather than the mouse.
				return this.Checked;
			}
		}
			#endregion //IsPressed	
			
			#region OnShortcutKeyPressed
		/// <summary>
		/// Toggles the check state of the state button when the associated shortcut key is pressed.
		/// </summary>
		protected internal override void OnShortcutKeyPressed()
		{
			// Goes through Checked, so the option set rule applies and ToolClick fires only if the
			// state really changed.
			this.Checked = !this.Checked;
		}
			#endregion //OnShortcutKeyPressed	

			#region OnToolClick
		/// <summary>
		/// Toggles the check state of the state button when the button is pressed.
		/// </summary>
		protected internal override void OnToolClick()
		{
			this.Checked = !this.Checked;
		}
			#endregion //OnToolClick	

			#region ExtraSharedPropsCount
		/// <summary>
		/// Returns the number of extra shared property objects, including the one used by the state button.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				// One extra slot on top of those the base classes use; its index equals the base
				// count.
				return base.ExtraSharedPropsCount + 1;
			}
		}
			#endregion //ExtraSharedPropsCount
	

		#endregion //Overrides
		
		#region Private/Internal properties and methods

			#region ExtraSharedProps Property

		private StateButtonToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// This class's props live in the slot right after the base classes' slots.
				int index = base.ExtraSharedPropsCount;

				if ( null == this.GetExtraSharedProps( index ) )
				{
					// Created on first use and kept in the slot for later calls.
					StateButtonToolExtraSharedProps props;

					// the shared props belong to the root tool when there is one
					if ( null != this.SharedProps.RootTool )
						props = new StateButtonToolExtraSharedProps( this.SharedProps.RootTool as StateButtonTool );
					else
						props = new StateButtonToolExtraSharedProps( this );

					this.SetExtraSharedProps( props, index );
				}

				return (StateButtonToolExtraSharedProps)this.GetExtraSharedProps( index );
			}
		}
			#endregion //ExtraSharedProps Property

			#region ExtraSharedProps

		/// <summary>
		/// State shared by all instances of one state button; changes go through the owning tool
		/// for modify checks and notifications.
		/// </summary>
		private class StateButtonToolExtraSharedProps : SubObjectBase
		{
			#region Private Variables

			private StateButtonTool owningTool		= null;

			// Marked the following as internal so the
			// owning object could deserialize them from
			// the deserialization constructor 
			internal bool					isChecked		= false;
			internal string					optionSetKey	= string.Empty;
			internal StateButtonMenuDisplayStyle	menuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
			
			#endregion //Private Variables

			#region Constructors
		
			internal StateButtonToolExtraSharedProps(StateButtonTool owningTool)
			{
				this.owningTool = owningTool;
			}

			#endregion //Constructors
				
			#region Properties

			#region Checked
			internal bool Checked
			{
				get 
				{ 
					return this.isChecked; 
				}
				set 
				{
					if ( this.isChecked != value )
					{
						// Checked before the option set rule, so a refused uncheck may still throw
						// if the tool can't be modified.
						this.owningTool.VerifyCanBeModified();

						// don't allow the sole checked state button to be unchecked unless the
						// option set is allow all up.
						if ( false == value && this.owningTool.OptionSet != null && false == this.owningTool.OptionSet.AllowAllUp )
							return;

						this.isChecked = value;
						this.owningTool.CallNotifyPropChange( PropertyIds.Checked );
					}
				}
			}
			#endregion //Checked

			#region CheckedInternal
			/// <summary>
			/// Raw access to the flag without checks or notification.
			/// </summary>
			internal bool CheckedInternal
			{
				get
				{
					return this.isChecked;
				}
				set
				{
					this.isChecked = value;
				}
			}
			#endregion //CheckedInternal	

			#region MenuDisplayStyle

			internal StateButtonMenuDisplayStyle MenuDisplayStyle
			{
				get 
				{ 
					return this.menuDisplayStyle; 
				}
				set 
				{
					if ( value != this.menuDisplayStyle )
					{
						this.owningTool.VerifyCanBeModified();
						this.menuDisplayStyle = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.MenuDisplayStyle );
					}
				}
			}

			#endregion //MenuDisplayStyle

            #region OptionSet
			internal OptionSet OptionSet
			{
				get 
				{ 
					// Empty key, no manager, or a key not found in OptionSets all give null.
					if ( this.optionSetKey == string.Empty )
						return null;

					if ( null == this.owningTool.ToolbarsManager )
						return null;

					int index = this.owningTool.ToolbarsManager.OptionSets.IndexOf( this.optionSetKey );

					if ( index >= 0 )
						return this.owningTool.ToolbarsManager.OptionSets[index];

					return null;
				}
				set 
				{
					// A null set and an empty key compare equal, so clearing an already empty key
					// does nothing.
					if ( ( null == value ? String.Empty : value.Key ) != this.optionSetKey )
					{
						this.owningTool.VerifyCanBeModified();

						// Leave the old set before the key changes; BeforeOptionSetKeyChange looks
						// it up by the old key.
						this.BeforeOptionSetKeyChange();

						if ( value == null )
						{
							this.optionSetKey = String.Empty;
						}
						else
						{
							this.optionSetKey = value.Key;
							// Joining is skipped for null, since an empty key has no set to join.
							this.AfterOptionSetKeyChange();
						}

						this.owningTool.CallNotifyPropChange( PropertyIds.OptionSet );
					}
				}
			}
			#endregion //OptionSet	
	
            #region OptionSetKey
			internal string OptionSetKey
			{
				get 
				{ 
					return this.optionSetKey; 
				}
				set 
				{
					if ( value != this.optionSetKey )
					{
						this.owningTool.VerifyCanBeModified();

						// Order matters: remove from the old set by the old key, then store and
						// join the new one.
						this.BeforeOptionSetKeyChange();

						this.optionSetKey = value;

						this.AfterOptionSetKeyChange();
							
						this.owningTool.CallNotifyPropChange( PropertyIds.OptionSet );
					}
				}
			}
			#endregion //OptionSetKey

			#endregion //Properties

			#region Methods

				#region AfterOptionSetKeyChange
			private void AfterOptionSetKeyChange()
			{
				// Nothing to join without a manager or with a null or empty key.
				if (null != this.owningTool.ToolbarsManager && 
					this.optionSetKey != null && 
					this.optionSetKey.Length > 0)
					this.owningTool.SynchronizeOptionSetToolsCollection();
			}
				#endregion //AfterOptionSetKeyChange

				#region BeforeOptionSetKeyChange
			private void BeforeOptionSetKeyChange()
			{
				if (null != this.owningTool.ToolbarsManager && 
					this.optionSetKey != null && 
					this.optionSetKey.Length > 0)
				{
					// Unknown keys are skipped silently.
					int index = this.owningTool.ToolbarsManager.OptionSets.IndexOf(this.optionSetKey);

					if (index >= 0)
						this.owningTool.ToolbarsManager.OptionSets[index].Tools.Remove(this.owningTool.SharedProps.Tool);
				}
			}
				#endregion //BeforeOptionSetKeyChange

			#endregion //Methods
		}
			#endregion //ExtraSharedProps

		#endregion //Private/Internal properties and methods

		#region StateButtonToolConverter Class
		/// <summary>
		/// A custom TypeConverter for the StateButtonTool class. Allows it to be persisted with a word
		/// as opposed to the fat value.
		/// </summary>
		public class StateButtonToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( typeof(InstanceDescriptor) == destinationType )
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the given object to another type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo object. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value to.</param>
			/// <returns>The converted object.</returns>
			public override object ConvertTo(ITypeDescriptorContext context,System.Globalization.CultureInfo culture,object value,Type destinationType)
			{
				if ( typeof(InstanceDescriptor) == destinationType )
				{						
					ConstructorInfo info = typeof(StateButtonTool).GetConstructor(new Type[]{typeof(string), typeof(string)});
					StateButtonTool tool = (StateButtonTool)value;
					// Designer code is generated as a call to the (key, optionSetKey) constructor;
					// other properties are emitted separately.
					return new InstanceDescriptor(info, new object[]{ tool.Key, tool.ExtraSharedProps.OptionSetKey }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //StateButtonToolConverter Class 
	}
	#endregion //StateButtonTool Class
}
