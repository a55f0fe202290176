namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using Infragistics.Shared;
	using System.Runtime.Serialization;
	using Infragistics.Shared.Serialization;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Reflection;

	/// <summary>
	/// <p class="body">A collection of <see cref="StateButtonTool"/> instances in which only one can be checked at a time.</p>
	/// </summary>
	/// <seealso cref="OptionSetsCollection"/>
	[TypeConverter( typeof( OptionSet.OptionSetConverter ) )]
	[Serializable]
	public class OptionSet : KeyedSubObjectBase, ISerializable, IToolsCollectionOwner
	{
		#region Private Variables

		/// <summary>
		/// Defaults to true, matching ShouldSerializeAllowAllUp and ResetAllowAllUp; changing one
		/// requires changing all three.
		/// </summary>
		private bool allowAllUp = true;

		private ToolsCollection	tools = null;

		/// <summary>
		/// Set from outside; while true in design mode, VerifyCanBeModified rejects changes to Key
		/// and AllowAllUp.
		/// </summary>
		private bool inherited = false;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <b>OptionSet</b> instance
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public OptionSet( string key )
		{
			base.Key = key;
		}

		internal OptionSet( bool allowAllUp, string key )
		{
			this.allowAllUp = allowAllUp;
			base.Key = key;
		}

		#endregion Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Initializes the object with deserialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination for the object being deserialized.</param>
		protected OptionSet( SerializationInfo info, StreamingContext context )
		{
			// Fields are reset first so entries absent from the stream keep their defaults.
			this.allowAllUp = true;
			this.tools = null;
			this.inherited = false;


			// Entries are matched by name and unknown names are ignored, so data written with
			// extra entries still loads.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{

					case "AllowAllUp":
						this.allowAllUp = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowAllUp);
						break;

					case "Key":
						base.Key = (string)Utils.DeserializeProperty(entry, typeof(string), base.Key);
						break;
					case "Tag":
						base.DeserializeTag(entry);
						break;
				}
			}

		}

		#endregion //Deserialization Constructor

		#region ISerializable.GetObjectData

		/// <summary>
		/// Returns the data necessary to serialize the object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to which the data is added.</param>
		/// <param name="context">The destination for this serialization.</param>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// AllowAllUp is written only when it differs from true; a missing entry reads back as
			// the default.
			if ( this.ShouldSerializeAllowAllUp() )
				Utils.SerializeProperty( info, "AllowAllUp", this.allowAllUp );

			Utils.SerializeProperty( info, "Key", this.Key );

			base.SerializeTag( info );

			// Lets derived classes add their own entries after the base ones.
			this.GetObjectData( info, context );
		}

		#endregion //ISerializable.GetObjectData

		#region Public Properties

		#region AllowAllUp

		/// <summary>
		/// Gets or sets a value indicating if all checked buttons in the set can be unchecked at the same time.
		/// If set to <see langword="false"/> and only one button is checked it will be prevented from clearing.
		/// The default is <see langword="true"/>.
		/// </summary>
		[LocalizedDescription("LD_OptionSet_P_AllowAllUp")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowAllUp
		{
			get
			{
				return this.allowAllUp;
			}
			set
			{
				// Setting the same value does nothing: no modification check, no notification.
				if ( value != this.allowAllUp )
				{
					this.VerifyCanBeModified();
					this.allowAllUp = value;

					this.NotifyPropChange( PropertyIds.AllowAllUp );
				}
			}
		}

		#region ShouldSerializeAllowAllUp
		/// <summary>
		/// Returns true if the value of the AllowAllUp has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeAllowAllUp() 
		{
			bool defaultValue = true;

			return this.allowAllUp != defaultValue;
		}
		#endregion ShouldSerializeAllowAllUp

		#region ResetAllowAllUp

		/// <summary>
		/// Resets the value of the AllowAllUp property to its default value of true
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
			public void ResetAllowAllUp()
		{
			this.AllowAllUp = true;
		}

		#endregion ResetAllowAllUp

		#endregion AllowAllUp

		#region Key

		/// <summary>
		/// Gets or sets a unique string value that can be used to identify the object when using its <b>Tools</b> collection's <b>Exists</b>, <b>IndexOf</b> and indexed <b>Item</b> methods.. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If <b>Key</b> is set to an empty string, this object cannot be accessed using the <b>Tools</b> collection's <b>Exists</b>, <b>IndexOf</b> and indexed <b>Item</b> methods using a string value.
		/// It can be still accessed using the <b>Tools</b> collection's own <b>Item</b> method using an integer index.
		/// </p>
		/// </remarks>
		/// <exception cref="ArgumentException">
		/// If the <b>Key</b> property is set to a duplicate value an exception is thrown.
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// If the collection this object belongs to doesn't allow duplicate keys and the property is set to a duplicate value an exception is thrown.
		/// </exception>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[MergableProperty(false)]
		[LocalizedDescription("LD_OptionSet_P_Key")]
		public override string Key 
		{
			get
			{
				return base.Key;
			}
			set
			{ 
                // Throws NotSupportedException for an inherited set in design mode before the key
                // changes.
                this.VerifyCanBeModified();

				base.Key = value;
			}
		}

		/// <summary>
		/// Returns true if the Key has been changed from null
		/// </summary>
		public override bool ShouldSerializeKey()
		{
			// Always false: the key travels in the constructor call produced by OptionSetConverter
			// instead of as a property assignment.
			return false;
		}

		/// <summary>
		/// Resets the key to a null string.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void ResetKey( )
		{
		}

		#endregion Key
		
		#region ParentCollection

		/// <summary>
		/// Returns the <see cref="OptionSetsCollection"/> that contains this instance.
		/// </summary>
		/// <value>
		/// The value is null if the instance does not belong to a collection.
		/// </value>
		/// <remarks>
		/// <p class="body">The object exposed by this property is the strongly typed version
		/// of the the <see cref="KeyedSubObjectBase.PrimaryCollection"/> property.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public OptionSetsCollection ParentCollection
		{
			get{ return (OptionSetsCollection)this.PrimaryCollection; }
		}

		#endregion //ParentCollection
		
		#region SelectedTool

		/// <summary>
		/// Gets or sets the state button tool in the set that is checked.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// The value can be set to null but if set to any other value that is not the key of a member of the set's <see cref="Tools"/>
		/// an exception will be thrown.
		/// </exception>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public StateButtonTool SelectedTool
		{ 
			get 
			{ 
				// Returns the first checked tool; OnSubObjectPropChanged keeps at most one
				// checked.
				foreach ( StateButtonTool tool in this.Tools )
				{
					if ( tool.Checked )
						return tool;
				} 

				return null;
			}
			set
			{
				// Membership is tested by key, so a tool from elsewhere with a matching key is
				// accepted.
				if ( value != null && !this.Tools.Exists( value.Key ) )
					throw new ArgumentException(SR.GetString("LE_V2_Exception_32"));

				foreach ( StateButtonTool tool in this.Tools )
				{
					// Keys are compared by reference to their lowercase interned form, which makes
					// the match case-insensitive without building new strings.
					if ( value != null && object.ReferenceEquals( ((IKeyedSubObjectEx)tool).KeyLowercaseInterned, ((IKeyedSubObjectEx)value).KeyLowercaseInterned )  )
					{
						// When value is null every tool is unchecked, whatever AllowAllUp says.
						tool.Checked = true;
					}
					else
					{
						tool.Checked = false;
					}
				}					
			}
		}
		#endregion //SelectedTool
		
		#region ToolbarsManager

		/// <summary>
		/// Gets a reference to the <see cref="UltraToolbarsManager"/> instance that that contains this instance.
		/// </summary>
		/// <value>
		/// <p class="body">
		/// The value is null if the instance does not belong to a <b>UltraToolbarsManager</b> instance.
		/// </p>
		/// <p class="body">The object exposed by this property is the strongly typed version
		/// of the the <see cref="KeyedSubObjectBase.Owner"/> property.</p>
		/// </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public UltraToolbarsManager ToolbarsManager
		{
			get{ return this.ParentCollection != null ? this.ParentCollection.ToolbarsManager : null; }
		}

		#endregion ToolbarsManager

		#region Tools

		/// <summary>
		/// Returns a collection of <see cref="StateButtonTool"/> instances that can be checked.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public ToolsCollection Tools 
		{
			get
			{
				if ( this.tools == null )
				{
					// Created on first access and hooked up so that changes to member tools reach
					// OnSubObjectPropChanged.
					this.tools = new ToolsCollection( this );

					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				return this.tools;
			}
		}
		#endregion //Tools

		#region Inherited

		internal bool Inherited 
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}
		#endregion Inherited

		#endregion Public Properties
		
		#region Public Methods

		
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetAllowAllUp( );
			this.ResetTag();
		}

		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Called when a property of this object has changed
		/// </summary>
		/// <param name="propChange">A <see cref="PropChangeInfo"/> object containing information about the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// If a member of the OptionSet has gotten checked, go through and uncheck the
			// others
			PropChangeInfo pcTemp = propChange.FindPropId( PropertyIds.Checked );
			// A tool becoming checked unchecks every other member; CheckedInternal is used for
			// this.
			if ( pcTemp != null )
			{
				StateButtonTool buttonTool = pcTemp.Source as StateButtonTool;
				if ( buttonTool != null )
				{
					if ( buttonTool.Checked )
					{
						foreach ( ToolBase tool in this.Tools )
						{
							StateButtonTool selectableTool = tool as StateButtonTool;
							// Equals, not key matching, decides which tool keeps its check.
							if ( selectableTool != null && !selectableTool.Equals( buttonTool ) )
								selectableTool.CheckedInternal = false;
						}
					}
				}
			}
       
			// If there are two or more members of the OptionSet checked, uncheck all but the first.
			pcTemp = propChange.FindPropId( PropertyIds.Tools );
			// After the tool list changes, for example when a checked tool is added to a set that
			// already has one, only the first checked tool in collection order stays checked.
			if ( pcTemp != null )
			{
				bool checkedSet = false;

				foreach ( ToolBase tool in this.Tools )
				{
					StateButtonTool selectableTool = tool as StateButtonTool;
					if ( selectableTool != null && selectableTool.Checked )
					{
						if ( checkedSet )
							selectableTool.CheckedInternal = false;
						else 
							checkedSet = true;
					}
				}
			}

			// The change is passed on so that listeners on this set also see changes to its tools.
			this.NotifyPropChange( PropertyIds.Tool, propChange );
	}

		/// <summary>
		/// Returns the data necessary to serialize the object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to which the data is added.</param>
		/// <param name="context">The destination for this serialization.</param>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		internal protected virtual void Initialize( OptionSetsCollection parentCollection )
		{
			this.PrimaryCollection = parentCollection;
		}

		internal void VerifyCanBeModified()
		{
			// Only inherited sets in design mode are locked; at run time or without a manager,
			// edits are allowed.
			if ( this.inherited && this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode )
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_113") );
		}

		#endregion Internal Methods

		#region ToString

		/// <summary>
		/// Returns a string representation of the inst.
		/// </summary>
		/// <returns>A string representation of the inst.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("'");
			builder.Append( this.Key );
			builder.Append("', [AllowAllUp = ");
			builder.Append( this.AllowAllUp.ToString() );
			builder.Append( "]" );

			return builder.ToString();
		}

		#endregion ToString

		#region OptionSetConverter
		/// <summary>
		/// Type converter that allows an <see cref="OptionSet"/> to be converted to an <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>.
		/// </summary>
		public class OptionSetConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context. 
			/// </summary> 
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
			/// <returns>True if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;
					
				return base.CanConvertTo(context, destinationType);
			}


			/// <summary>
			/// Converts the given object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="value">The <see cref="Object"/> to convert.</param>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>. If null, the current culture is assumed.</param> 
			/// <param name="destinationType">The <see cref="Type"/> to convert the value to.</param>
			/// <returns>If successful, returns the converted value. Otherwise, throws an exception.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value,  Type destinationType) 
			{
				// Code serialization rebuilds the set by calling the single string constructor
				// with its key; AllowAllUp is not part of the descriptor.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					Type type = value.GetType();

					// A derived type needs a public constructor that takes only a string, or ci is
					// null.
					ConstructorInfo ci = type.GetConstructor( new Type[] { typeof(string) } );

					OptionSet optionSet = (OptionSet)value;

					// False marks the description incomplete, so the designer also serializes the
					// remaining properties.
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { optionSet.Key } , false );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}

		}
		#endregion
	
		#region IToolsCollectionOwner Members 

		#region AllowDuplicateKeysInCollection
		/// <summary>
		/// Keys must be unique and non-empty inside the set because SelectedTool and the Exists
		/// lookups rely on them.
		/// </summary>
		bool IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}
		#endregion //AllowDuplicateKeysInCollection
	
		#region AllowEmptyKeysInCollection
		bool IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}
		#endregion //AllowEmptyKeysInCollection
	
		#region CloneToolsWhenAddedToCollection
		/// <summary>
		/// The set holds the tool instances themselves, not clones.
		/// </summary>
		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}
		#endregion //CloneToolsWhenAddedToCollection
	
		#region CollectionIsReadOnly
		bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
		{
			return false;
		}
		#endregion //CollectionIsReadOnly
	
		#region ToolbarsManager
		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				return this.ToolbarsManager;
			}
		}
		#endregion //ToolbarsManager
	
		#region Object
		object IToolsCollectionOwner.Object
		{
			get
			{
				return this;
			}
		}
		#endregion //Object
		
		#region OnToolAddedToCollection
		/// <summary>
		/// The tool records which set it belongs to by key, so renaming the set later does not
		/// update tools already added.
		/// </summary>
		void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			StateButtonTool stateButton = tool as StateButtonTool;

			if ( stateButton != null )
				stateButton.OptionSetKey = this.Key;
		}
		#endregion //OnToolAddedToCollection
	
		#region OnBeforeToolRemovedFromCollection
		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			// can't do removing stuff here because a
			// clone might be in our collection and the
			// ToolsCollection removes the actual tool from
			// our collection automatically
		}
		#endregion //OnBeforeToolRemovedFromCollection
	
		#region OnToolRemovedFromCollection
		void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			StateButtonTool stateButton = tool as StateButtonTool;

			// An empty key marks the tool as belonging to no set.
			if ( stateButton != null )
				stateButton.OptionSetKey = string.Empty;
		}
		#endregion //OnToolRemovedFromCollection

		#region CanAddType
		bool IToolsCollectionOwner.CanAddType(Type type, ToolsCollectionBase toolsCollection)
		{
			// Only state buttons and their subclasses can join a set, which is why the loops can
			// cast members to StateButtonTool.
			return type == typeof(StateButtonTool) || type.IsSubclassOf(typeof(StateButtonTool));
		}
		#endregion //CanAddType

		#endregion //IToolsCollectionOwner Members 
	}
}
