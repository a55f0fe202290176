#region Using directives

using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization;
using System.Globalization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region FontListTool class


	/// <summary>
	/// A tool that displays a drop-down list of installed fonts in a ComboBox.
	/// </summary>	
	[Serializable]
	[TypeConverter( typeof( FontListTool.FontListToolConverter ) )]
	public class FontListTool : ComboBoxTool, 
		ISerializable
	{
		#region Variables
		/// <summary>
		/// Holds the MRU list read by the deserialization constructor until Initialize can attach
		/// it to the shared props; stays null when the stream had no "MruItems" entry.
		/// </summary>
		private FontListMruItemsCollection serializedMruItems = null;
		#endregion Variables

		#region Constructor		

		/// <summary>
		/// Initializes a new instance of the <see cref="FontListTool"/> class.
		/// </summary>
		/// <param name="key">The suggested key for the tool</param>
		public FontListTool( string key ) : base( key )
		{			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontListTool"/> class.
		/// </summary>
		/// <param name="info">An object that contains the information required to serialize the instance.</param>
		/// <param name="context">An object that describes the source and destination of the serialized stream.</param>
		protected FontListTool( SerializationInfo info, StreamingContext context )
			: base( info, context )  
		{
			// Entries are matched by name, so unknown entries are skipped and a stream without
			// "MruItems" leaves serializedMruItems null.
			foreach (SerializationEntry entry in info)
			{
				switch ( entry.Name )
				{
					case "MruItems" :
						// Tool is not yet in a tools collection here, so ExtraSharedProps cannot
						// be used; the list is parked and attached later in Initialize.
						this.serializedMruItems = (FontListMruItemsCollection)Utils.DeserializeProperty( entry, typeof( FontListMruItemsCollection ), null );
						break;
				}
			}
		}

		#endregion Constructor

		#region PublicMethods

		/// <summary>
		/// Explicit interface implementation forwards to the protected override so derived classes
		/// extend serialization through GetObjectData.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#region Reset
		/// <summary>
		/// Resets the tool. The root tool also clears its <see cref="MruItems"/>.
		/// </summary>
		public override void Reset()
		{
			// Only the root tool clears the list, because instances share the same MruItems
			// through the root's shared props; resetting from an instance would empty it for every
			// instance.
			if ( this.IsRootTool )
				this.ResetMruItems();

			base.Reset();
		}
		#endregion // Reset

		#endregion PublicMethods

		#region Protected Methods
        #region ShouldSerialize
		/// <summary>
		/// Returns true if the collection has items that need to be saved.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeMruItems()
		{
			// Non-root instances never write the list, so a shared list is saved once with the
			// root and not duplicated per instance.
			if ( this.IsRootTool && this.MruItems != null && this.MruItems.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Always returns false; the value list is not serialized.
		/// </summary>
		protected bool ShouldSerializeValueList()
		{						
			// The list comes from the manager's font editor, so saving it would store data that is
			// rebuilt anyway.
			return false;
		}
        #endregion // ShouldSerialize

        #region Reset
		/// <summary>
		/// Clears the <see cref="MruItems"/> collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMruItems()
		{
			// Goes through MruItems, so calling this on a tool with no list first creates an empty
			// one.
			this.MruItems.Clear();
		}
	
		/// <summary>
		/// Does nothing; the value list of this tool cannot be reset.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetValueList()
		{						
		}
		#endregion // Reset
        
		#endregion Protected Methods

		#region Public Properties

        #region MruItems

		/// <summary>
		/// Returns the <see cref="FontListMruItemsCollection"/> collection holding the
		/// most recently used fonts of the tool.
		/// </summary>
		[ Browsable ( false ) ]
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ LocalizedDescription("LD_FontListTool_P_MruItems") ]
		public FontListMruItemsCollection MruItems
		{
			get
			{
				// Returns the collection held in the extra shared props, which is the root tool's
				// when this tool is an instance.
				return this.ExtraSharedProps.MruItems;
			}
		}

        #endregion // MruItems

        #region ValueList

        /// <summary>
		/// Returns the <see cref="IValueList"/> provided for the drop-down list portion of the combo.
		/// </summary>
		/// <remarks>
		/// <para  class="body">
		/// The list is supplied by the font editor of the toolbars manager and cannot be set.
		/// </para>
		/// </remarks>
		/// <exception cref="Exception">
		/// The value list of this tool cannot be set.
		/// </exception>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable ( false ) ]
		public override ValueList ValueList
		{
			get
			{
				// Any editor other than a FontNameEditor, or no editor, yields null.
				FontNameEditor embedd = this.Editor as FontNameEditor;

				if ( embedd != null )
					return embedd.ValueList;

				return null;
			}
			set
			{
				// Always throws, since the list is owned by the font editor and not by this tool.
				throw new Exception( SR.GetString("FontListTool_Exception_CannotSetValueList") );
			}
		}

        #endregion // ValueList

		#endregion Public Properties

        #region Internal Properties
        #region CloneValueListItems
        /// <summary>
		/// Indicates whether the value list for the tool should be cloned or reference the value list of the <see cref="UltraToolbarsManager"/> object
		/// </summary>
		internal protected override bool CloneValueListItems
		{
			get
			{
				// False so every font list tool references the manager's single font list instead
				// of copying every installed font name.
				return false;
			}
		}
        #endregion // CloneValueListItems

        #region DefaultDropDownStyle
        /// <summary>
		/// Returns the default DropDownStyle for this type of combo
		/// </summary> 
		internal protected override DropDownStyle DefaultDropDownStyle
		{
			get
			{                
				return DropDownStyle.DropDown;
			}
		}
        #endregion // DefaultDropDownStyle

        #region Editor
        /// <summary>
		/// Specifies the editor to use for the tool.
		/// </summary>
		internal protected override EmbeddableEditorBase Editor
		{
			get
			{
				// No manager means no font editor, so callers must handle a null editor.
				if ( this.ToolbarsManager == null )
					return null;

				// While merged into an MDI parent, the parent's font editor is used so the merged
				// toolbar shows the parent's list.
				if ( this.ToolbarsManager.MdiParentManager != null && this.ToolbarsManager.IsMdiMerged )
					return this.ToolbarsManager.MdiParentManager.FontEditor;

				return this.ToolbarsManager.FontEditor;
			}
		}
        #endregion // Editor

        #region EditType
        /// <summary>
		/// Returns the data type of the items in the combo list
		/// </summary>
		internal protected override Type EditType
		{
			get
			{
				return typeof ( String );
			}
		}
        #endregion // EditType

        #region AutoCompleteDefaultValue
        /// <summary>
		/// Returns the default value of the AutoComplete setting for this type of combo
		/// </summary>
		internal protected override bool AutoCompleteDefaultValue
		{
			get
			{
				return true;
			}
		}
        #endregion AutoCompleteDefaultValue

        #endregion // Internal Properties

        #region ToolBase methods
        #region OnSubObjectPropChanged
        /// <summary>
		/// Called when a sub object's PropChange has been triggered
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Changes from the MRU collection are reported as a MruItems change on this tool; all
			// other sources go to the base.
			if ( propChange.Source == this.ExtraSharedProps.mruItems )
			{
				this.NotifyPropChange( PropertyIds.MruItems, propChange );				
			}
			else
				base.OnSubObjectPropChanged( propChange );
		}
        #endregion // OnSubObjectPropChanged

        #region Clone
        /// <summary>
		/// Creates a copy of the tool.
		/// </summary>
		/// <param name="cloneNewInstance">A boolean indicating whether to clone
		/// a new instance of the tool or create a reference to this tool.</param>
		internal protected override ToolBase Clone( bool cloneNewInstance )
		{
			// A new tool with the same key; InitializeFrom then copies the rest.
			FontListTool tool = new FontListTool( this.Key );

			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}
        #endregion // Clone

        #region GetObjectData
        /// <summary>
		/// Implements <see cref="ISerializable"/>. Returns the data necessary
		/// to serialize this item.
		/// </summary>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// get the data set by the base classes
			//
			base.GetObjectData( info , context );			

			// Same rule as the designer: only a root tool with at least one MRU item writes
			// "MruItems".
			if ( this.ShouldSerializeMruItems() )
				Utils.SerializeProperty( info, "MruItems", this.MruItems );
		}
        #endregion // GetObjectData

        #region GetToolbarUIElement
        /// <summary>
		/// Returns the UIElement that represents the tool in a toolbar.
		/// </summary>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			UltraToolbar toolbar = this.OwningToolbar;

			// The element is only built for a tool placed on a toolbar.
			if ( toolbar == null )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_1") );

			FontListToolUIElement element = null;

			// Exact type check, so an element of a derived type is never reused.
			if ( previousElement != null && previousElement.GetType() == typeof( FontListToolUIElement ) )
				element = previousElement as FontListToolUIElement;

			// A previous element is reused only under the same parent; otherwise a new one is
			// created.
			if ( element == null || element.Parent != parentElement )
				element = new FontListToolUIElement( parentElement, tool );
			else
				element.InitializeElement( tool );

			return element;
		}

        /// <summary>
		/// Returns the type of the UIElement that represents the tool in a toolbar.
		/// </summary>
		internal protected override Type GetToolbarUIElementType()
		{
			return typeof( FontListToolUIElement );
		}
        #endregion // GetToolbarUIElement

        #region Initialize
        /// <summary>
		/// Initializes the tool when it is added to a tools collection.
		/// </summary>
		/// <param name="parentCollection">The collection that holds the tool.</param>
		internal protected override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Attaches the list read by the deserialization constructor and hooks its change
			// notifications, then drops the pending reference so a later Initialize cannot attach
			// it again.
			if ( this.serializedMruItems != null )
			{
				this.ExtraSharedProps.mruItems = this.serializedMruItems;
				this.ExtraSharedProps.mruItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.serializedMruItems = null;
			}
		}
        #endregion // Initialize

        #region InitializeFrom
        /// <summary>
		/// Initializes a tool from a specified source tool
		/// </summary>
		/// <param name="sourceTool">The tool to use as the source</param>
		/// <param name="cloneNewInstance">A boolean indicating whether to clone
		/// a new instance of the tool or create a reference to the source tool.</param>
		internal protected override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			FontListTool source = sourceTool as FontListTool;

			// With cloneNewInstance false, the source's MRU items are added one by one to this
			// tool's list; "source" is null if sourceTool is not a FontListTool.
			if ( !cloneNewInstance )
			{
				for ( int i = 0; i < source.ExtraSharedProps.MruItems.Count; i++ )
				{
					this.ExtraSharedProps.MruItems.Add( source.ExtraSharedProps.MruItems[ i ] );
				}
			}
		}
        #endregion // InitializeFrom
        #endregion // ToolBase methods

        #region Private Properties
        #region ExtraSharedProps
		[ Browsable ( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		// Really we need to set the shared props that are added for this tool.
		//
		protected override int ExtraSharedPropsCount
		{
			get
			{
				// Reserves one extra shared-props slot after those used by base classes;
				// ExtraSharedProps uses index base.ExtraSharedPropsCount for it.
				return base.ExtraSharedPropsCount + 1;
			}
		}

		private FontListToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// Slot is created lazily on first access.
				if ( this.GetExtraSharedProps( base.ExtraSharedPropsCount ) == null )
				{
					FontListToolExtraSharedProps props;

					// An instance tool builds its props around the root tool, so the MRU list it
					// creates is owned by the root.
					if ( this.SharedProps.RootTool != null )
						props = new FontListToolExtraSharedProps( this.SharedProps.RootTool as FontListTool );
					else
						props = new FontListToolExtraSharedProps( this );

					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
				}

				return (FontListToolExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}
        #endregion // ExtraSharedProps
        #endregion // Private Properties

		#region FontListToolExtraSharedProps

		/// <summary>
		/// Per-tool shared data holding the MRU list; the list is created on first access.
		/// </summary>
		private class FontListToolExtraSharedProps : SubObjectBase
		{
			private FontListTool owningTool = null;
			internal FontListMruItemsCollection mruItems = null;
			internal FontListToolExtraSharedProps( FontListTool owningTool )
			{
				this.owningTool = owningTool;
			}

			internal FontListMruItemsCollection MruItems
			{
				get
				{
					if ( this.mruItems == null )
					{
						this.mruItems = new FontListMruItemsCollection( this.owningTool );
						// The change handler is hooked only when the list is created here; a list
						// set directly through mruItems must be hooked by the caller, as
						// Initialize does.
						this.mruItems.SubObjectPropChanged += owningTool.GetSubObjectPropChangeHandler();
					}

					return this.mruItems;
				}
			}
		}
		#endregion FontListToolExtraSharedProps
		#region FontListToolConverter
		/// <summary>
		/// Type converter for the FontListTool object
		/// This converter enables design time code generation. 
		/// </summary>
		public class FontListToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Overridden. Converts the specified value into an instance of the specified type
			/// </summary>
			/// <param name="context">A <see cref="ITypeDescriptorContext"/> supplying information about the context.</param>
			/// <param name="culture">A <see cref="CultureInfo"></see> object specifying the culture being used.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">A <see cref="Type"/> representing the type of the conversion. This must be an <see cref="InstanceDescriptor"/> </param>
			/// <returns>An instance descriptor for a FontListTool instance.</returns>
			public override object ConvertTo( ITypeDescriptorContext context,
				CultureInfo culture,
				object value,
				Type destinationType )
			{
				// Describes the tool by its string constructor and key, so generated designer code
				// calls new FontListTool(key); the false marks the description as incomplete so
				// remaining properties are emitted separately.
				if ( destinationType == typeof( InstanceDescriptor ) )
				{
					// Return an instance descriptor for the tool. This will allow
					// design time code generation for this type.
					System.Reflection.ConstructorInfo cInfo = typeof( FontListTool ).GetConstructor( new Type[] { typeof( string ) } );
					FontListTool tool = (FontListTool)value;
					return new InstanceDescriptor( cInfo, new object[] {tool.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}

			/// <summary>
			/// Overriden. Indicates if this type converter can convert to the specified destinationType.
			/// </summary>
			/// <param name="context">A <see cref="ITypeDescriptorContext"/> supplying information about the context.</param>
			/// <param name="destinationType">A <see cref="Type"/> representing the type of the conversion.</param>
			/// <returns>True if the value can be converted; otherwise false.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context,
				Type destinationType )
			{
				// Announces InstanceDescriptor support so the designer asks ConvertTo for it.
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}
		}

		#endregion FontListToolConverter
	}

	#endregion FontListTool class
}
