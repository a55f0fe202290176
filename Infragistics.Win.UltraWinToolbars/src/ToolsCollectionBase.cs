using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Resources;
using System.Globalization;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;




namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolsCollectionBase Class


	/// <summary>
	/// The Infragistics.Win.UltraWinToolbars.ToolsCollectionBase class defines an enumerable and indexable collection of ToolAction-derived tools.
	/// </summary>
	[ TypeConverter( typeof( Infragistics.Win.UltraWinToolbars.ToolsCollectionBase.ToolsCollectionConverter ) ) ]
	[ Editor( typeof( Infragistics.Win.UltraWinToolbars.ToolsCollectionBase.ToolsCollectionUITypeEditor ), typeof( UITypeEditor ) ) ]
	[ Serializable ]
	public abstract class ToolsCollectionBase	: KeyedSubObjectsCollectionBase
	{
		#region Private Vars

		private int							initialCapacity = 12;
		private IToolsCollectionOwner		owner			= null;
		private int							version			= 0;
		private ArrayList					unCustomizedTools = null;
		private HybridDictionary			keyDictionary = null;

		private bool						synchronizingPopupMenuToolsCollection = false;
		private bool						clearingCollection = false;

		#endregion //Private Vars

		#region Nested Classes

		#region MergeToolData

		#region MergeToolData Class Definition

		internal class MergeToolData
		{
			private ToolBase childTool;
			private ToolBase parentTool;
			private MenuMergeType mergeType;

			private bool isToolBeingReplaced = false;

			internal MergeToolData( ToolBase childTool, ToolBase parentTool, MenuMergeType mergeType )
			{
				this.childTool  = childTool;
				this.parentTool = parentTool;
				this.mergeType  = mergeType;
			}

			internal MergeToolData( ToolBase childTool, ToolBase parentTool, MenuMergeType mergeType, bool isToolBeingReplaced )
			{
				this.childTool  = childTool;
				this.parentTool = parentTool;
				this.mergeType  = mergeType;
				this.isToolBeingReplaced = isToolBeingReplaced;
			}

			internal ToolBase ChildTool
			{
				get
				{
					return this.childTool;
				}
			}

			internal ToolBase ParentTool
			{
				get
				{
					return this.parentTool;
				}
			}

			internal MenuMergeType MergeType
			{
				get
				{
					return this.mergeType;
				}
			}

			internal bool IsToolBeingReplaced
			{
				get
				{
					return this.isToolBeingReplaced;
				}
			}
		}

		#endregion

		#endregion MergeToolData

		#region ToolKeyComparer

		#region ToolKeyComparer Class Definition

		private class ToolKeyComparer : IComparer
		{
			#region IComparer Members

			int IComparer.Compare(object x, object y)
			{
				ToolBase objX = x as ToolBase;
				ToolBase objY = y as ToolBase;

				string keyX = ((IKeyedSubObjectEx)objX).KeyLowercaseInterned;
				string keyY = ((IKeyedSubObjectEx)objY).KeyLowercaseInterned;

				if ( object.ReferenceEquals( keyX, keyY ) )
					return 0;

				return string.Compare( keyX, keyY, false, CultureInfo.CurrentCulture );
			}

			#endregion
		}

		#endregion ToolKeyComparer

		#endregion // ToolKeyComparer

		#region ToolMergeComparer


		#region ToolMergeComparer Class Definition

		private class ToolMergeComparer : IComparer
		{
			#region IComparer Members

			public int Compare( object x, object y )
			{
				ToolBase objX = x as ToolBase;
				ToolBase objY = y as ToolBase;

				string keyX = ((IKeyedSubObjectEx)objX).KeyLowercaseInterned;
				string keyY = ((IKeyedSubObjectEx)objY).KeyLowercaseInterned;

				// Keys are lowercased and interned, so equal keys are the same string object and a
				// reference test is enough to find them.
				if ( object.ReferenceEquals( keyX, keyY ) )
				{
					ToolTypeID objXToolTypeID = objX.UnderlyingToolTypeID;
					ToolTypeID objYToolTypeID = objY.UnderlyingToolTypeID;

					if ( objXToolTypeID != objYToolTypeID )
					{
						if ( null == objXToolTypeID )
							return -1;

						if ( null == objYToolTypeID )
							return  1;

						if ( objXToolTypeID.Index < objYToolTypeID.Index )
							return -1;

						if ( objXToolTypeID.Index > objYToolTypeID.Index )
							return  1;
					}

					int occurrenceNumberX = objX.OwnerOccurrence;
					int occurrenceNumberY = objY.OwnerOccurrence;

					// Two different popup menu tools are not merged with each other.
					if ( objX is PopupMenuTool &&
						objX.IsMdiMergeTool ||
						objY is PopupMenuTool &&
						objY.IsMdiMergeTool &&
						objX.Owner != objY.Owner )
						return 0;

					// Tools that share a key and type are paired by occurrence, so the second
					// "file" in the parent matches the second "file" in the child.
					if ( occurrenceNumberX < occurrenceNumberY )
						return -1;
					if ( occurrenceNumberX > occurrenceNumberY )
						return 1;
				}

				return string.Compare( keyX, keyY, false, CultureInfo.CurrentCulture );
			}

			#endregion
		}

		#endregion ToolMergeComparer

		#endregion // ToolMergeComparer

		#region ToolMergeOrderComparer

		#region ToolMergeOrderComparer Class Definition

		private class ToolMergeOrderComparer : IComparer
		{
			#region IComparer Members

			public int Compare( object x, object y )
			{
				ToolBase objX = x as ToolBase;
				ToolBase objY = y as ToolBase;

				int objXMergeOrder = objX.MergeOrderResolved;
				int objYMergeOrder = objY.MergeOrderResolved;

				// If the MergeOrder on one of the tools is set then 
				// use that to sort the tools.
				//
				if ( objXMergeOrder < objYMergeOrder )
					return -1;
				if ( objXMergeOrder > objYMergeOrder )
					return 1;

				// If non of the tool have MergeOrder set (or have the same MergeOrder),
				// then use MergeAsChildTool property to sort the tools.
				//
				bool objEntireToolAdded = objX.MergeAsChildTool;
				bool objYEntireToolAdded = objY.MergeAsChildTool;
				if ( objEntireToolAdded != objYEntireToolAdded )
				{
					// When MergeOrder is equal, tools merged as whole child tools sort after tools
					// that are not.
					if ( objYEntireToolAdded )
						return -1;

					if ( objEntireToolAdded )
						return 1;
				}

				// Use the Index value within the owner rather than the index within the
				// shared props' instances.
				//
				int objXIndxOfTool = objX.OwnerIndex;
				int objYIndxOfTool = objY.OwnerIndex;

				// A tool that has no index in an owner (negative) is sorted after tools that do
				// have a position.
				if ( objXIndxOfTool < 0 ) objXIndxOfTool = 10000;
				if ( objYIndxOfTool < 0 ) objYIndxOfTool = 10000;

				// If MergeOrder and MergeAsChildTool of the tools are the same, then
				// use the positions of the tools within the MDI child menus to
				// position the tools in the merged menu.
				//
				if ( objXIndxOfTool < objYIndxOfTool )
					return -1;
				if ( objXIndxOfTool > objYIndxOfTool )
					return 1;

				// Tools added as placeholder should always be before the child tool
				// that they represent so that they get replaced with the contents
				// of the child tool.
				// 
				if ( objX is MdiMergePlaceholderTool || objY is MdiMergePlaceholderTool )
				{
					if ( objX is MdiMergePlaceholderTool )
					{
						// A placeholder goes before the child tool it stands for, so it receives
						// that tool's contents.
						MergeToolData td = objX.Tag as MergeToolData;
						if ( null != td && td.ParentTool == objY )
							return 1;
					}

					if ( objY is MdiMergePlaceholderTool )
					{
						MergeToolData td = objY.Tag as MergeToolData;
						if ( null != td && td.ParentTool == objX )
							return -1;
					}
				}

				return 0;
			}

			#endregion
		}

		#endregion // ToolMergeOrderComparer Class Definition

		#endregion // ToolMergeOrderComparer

		#region AddReplacmentsComparer

		#region AddReplacmentsComparer Class Definition

		private class AddReplacmentsComparer : IComparer
		{
			#region IComparer Implementation

			public int Compare( object x, object y )
			{
				ToolBase objX = x as ToolBase;
				ToolBase objY = y as ToolBase;

				if ( object.ReferenceEquals( ((IKeyedSubObjectEx)objX).KeyLowercaseInterned, ((IKeyedSubObjectEx)objY).KeyLowercaseInterned ) )
				{
					bool xIsMergeType = objX.IsMdiMergeTool || null != objX.UnderlyingToolRaw || objX.WasReplacedDuringMerge;
					bool yIsMergeType = objY.IsMdiMergeTool || null != objY.UnderlyingToolRaw || objY.WasReplacedDuringMerge;

					if ( xIsMergeType != yIsMergeType )
					{
						if ( xIsMergeType )
							return -1;

						return 1;
					}
				}

				int indexX = objX.Index;
				int indexY = objY.Index;
				if ( indexX < indexY )
					return -1;

				if ( indexX > indexY )
					return 1;

				return 0;
			}

			#endregion
		}

		#endregion // AddReplacmentsComparer Class Definition

		#endregion // AddReplacmentsComparer

		#region MergedToolsAddedComparer

		#region MergedToolsAddedComparer Class Definition

		private class MergedToolsAddedComparer : IComparer
		{
			#region Private Vars

			private ArrayList parentTools;

			#endregion // Private Vars

			#region Constructor
			
			internal MergedToolsAddedComparer( ArrayList parentTools )
			{
				this.parentTools = parentTools;
			}

			#endregion // Constructor

			#region IComparer Implementation

			public int Compare( object x, object y )
			{
				ToolBase objX = x as ToolBase;
				ToolBase objY = y as ToolBase;

				int indexInParentTools_X = parentTools.IndexOf( objX );
				int indexInParentTools_Y = parentTools.IndexOf( objY );

				if ( indexInParentTools_X < indexInParentTools_Y )
					return -1;

				if ( indexInParentTools_X > indexInParentTools_Y )
					return 1;

				return 0;
			}

			#endregion
		}

		#endregion // MergedToolsAddedComparer Class Definition

		#endregion // MergedToolsAddedComparer

		#endregion //Nested Classes

		#region Constructor


		internal ToolsCollectionBase( IToolsCollectionOwner owner )
		{
			this.Initialize( owner );
		}

		#region Constructor

		/// <summary>
		/// Initializes an instance of <see cref="ToolsCollectionBase"/>
		/// </summary>
		/// <param name="info">Streaming context</param>
		/// <param name="context">Streaming Contex</param>
		protected ToolsCollectionBase( SerializationInfo info, StreamingContext context )
		{			
			SerializationInfoEnumerator serEnumerator = info.GetEnumerator();
			while ( serEnumerator.MoveNext( ) ) 
			{	
				SerializationEntry serEntry = serEnumerator.Current; 

				// Numbered entries hold the tools, and are recognized by their type; the named
				// entries are recognized by name.
				if ( serEntry.ObjectType.IsSubclassOf( typeof( ToolBase ) ) ||
					serEntry.Value is ToolBase )
				{
					ToolBase tool = (ToolBase)Utils.DeserializeProperty( serEntry, typeof( ToolBase ), null );
					if ( null != tool )
						this.List.Add( tool );

					continue;
				}

				switch ( serEntry.Name )
				{
					case "Count":
					{
						// The capacity is never set below the default of 12, even when the saved
						// count is smaller.
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( serEntry, typeof(int), this.initialCapacity ) );
						break;
					}
					case "UnCustomizedTools":
					{
						this.unCustomizedTools = (ArrayList)Utils.DeserializeProperty( serEntry, typeof(ArrayList), null );
						break;
					}
					case "Tag":
						this.DeserializeTag( serEntry );
						break;
				}
			}
		}

		#endregion	// Constructor

		#region GetObjectData

		/// <summary>
		/// Serializes this collection into the <see cref="SerializationInfo"/> object.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		protected void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Count", this.Count );
			
			// The context must carry a bool that tells a clone apart from a save; any other
			// context type throws an InvalidCastException here.
			bool serializeForClone	= (bool)context.Context;
			bool serializeTools		= false;

			if ( serializeForClone )
			{
				if ( this.unCustomizedTools != null )
				{
					Utils.SerializeProperty( info, "UnCustomizedTools", this.unCustomizedTools );
				}

				serializeTools = true;
			}
			else if ( this.unCustomizedTools != null )
			{
				for ( int i = 0 ; i < this.unCustomizedTools.Count ; i++ )
				{
					Utils.SerializeProperty( info, i.ToString(), this.unCustomizedTools[i] );
				}
			}
			else
			{
				serializeTools = true;
			}

			if ( serializeTools )
			{
				for ( int i = 0 ; i < this.Count ; i++ )
				{
					Utils.SerializeProperty( info, i.ToString(), this[ i ] );
				}
			}

			this.SerializeTag( info );
		}

		#endregion	// GetObjectData
		#endregion // Constructor

		#region Base Class Overrides

		#region Exists
		/// <summary>
		/// Returns true if the collection contains an item with the specified key (name).
		/// </summary>
		/// <param name="key">Key to be evaluted</param>
		/// <returns>True if an item with the specified key (name) exists in the collection</returns>
		public override bool Exists( string key )
		{
			// Use the key dictionary when there is one.
			//
			if ( this.keyDictionary != null )
				return this.keyDictionary.Contains( key );

			return base.Exists( key );
		}
		#endregion //Exists

		#region GetItem

		/// <summary>
		/// Returns the item with the specified key.
		/// </summary>
		/// <param name="key">The key of the item</param>
		/// <returns>The item with the specified key</returns>
		protected override IKeyedSubObject GetItem( string key )
		{
			if ( this.keyDictionary != null && this.keyDictionary.Contains( key ) )
				return keyDictionary[ key ] as IKeyedSubObject;

			return base.GetItem( key );
		}

		#endregion	// GetItem

		#region IndexOf
		/// <summary>
		/// Gets the zero-based index of the item in thisi collection with the specified key.
		/// </summary>
		/// <param name="key">The key of the item whose index is to be returned</param>
		/// <returns>If the item with the specified key exists in the collection then the zero-based index is returned. Otherwise -1 is returned.</returns>
		public override int IndexOf( string key )
		{
			this.EnsurePopupMenuToolsCollectionInSync();

			// Use the key dictionary to obtain the index when there is one.
			//
			if ( this.keyDictionary != null )
			{
				if ( this.keyDictionary.Contains( key ) )
					return ((Infragistics.Win.UltraWinToolbars.ToolBase)(keyDictionary[ key ])).Index;

				return -1;
			}

			return base.IndexOf( key );
		}

		#endregion //IndexOf

		#region ToString
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>An empty string</returns>
		public override String ToString( )
		{
			return String.Empty;
		}
		#endregion ToString

		#region All
		/// <summary>
		/// <b>not supported</b>
		/// </summary>
		public override object[] All
		{
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion //All

		#region AllowDuplicateKeys
		/// <summary>
		/// Returns true if duplicate keys (names) are permitted in the collection
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				
				return this.owner != null && owner.AllowDuplicateKeysInCollection(this);				
			}
		}

		#endregion // AllowDuplicateKeys

		#region AllowEmptyKeys
		/// <summary>
		/// Returns true if empty keys (names) are permitted in the collection
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return this.owner != null && owner.AllowEmptyKeysInCollection(this);
			}
		}

		#endregion // AllowEmptyKeys

		#region Count
		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		public override int Count
		{
			get
			{
				this.EnsurePopupMenuToolsCollectionInSync();

				return base.Count;
			}
		}

		#endregion //Count
		
		#region Indexer

		/// <summary>
		/// Returns the specified item in the collection.
		/// </summary>
		public ToolBase this[ int index ]
		{
			get
			{
				this.EnsurePopupMenuToolsCollectionInSync();

				return (Infragistics.Win.UltraWinToolbars.ToolBase)this.GetItem( index );
			}
		}


		/// <summary>
		/// Returns the item in the collection with the specified key.
		/// </summary>
		public ToolBase this[ string key ]
		{
			get
			{
				this.EnsurePopupMenuToolsCollectionInSync();

				if ( this.KeyDictionary != null && this.keyDictionary.Contains( key ) )
					return keyDictionary[ key ] as ToolBase;

				return (Infragistics.Win.UltraWinToolbars.ToolBase)this.GetItem( key );
			}
			
		}

		#endregion //Indexer

		#region InitialCapacity
		/// <summary>
		/// Returns an integer that specifies the initial amount of space reserved for elements added to the collection. 
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion //InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns true if the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return this.owner.CollectionIsReadOnly( this );
			}
		}

		#endregion //IsReadOnly
		
		#endregion //Base Class Overrides

		#region Public Properties

		#region Owner

		/// <summary>
		/// Returns the owner of the collection.
		/// </summary>
		public object Owner
		{
			get
			{
				return this.owner.Object;
			}
		}

		#endregion //Owner

		#region ToolbarsManager



		/// <summary>
		/// Returns the UltraToolbarsManager (if any) to which this collection belongs.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.owner == null )
					return null;

				return this.owner.ToolbarsManager;
			}
		}

		#endregion // ToolbarsManager
		#endregion //Public Properties

		#region Private/Internal Properties

		#region HookedUp
		/// <summary>
		/// Returns true if the owner of the collection is hooked up and the collection can then
		/// be hooked up.
		/// </summary>
		internal bool HookedUp
		{
			get
			{
				return this.owner.Object != null && this.owner.ToolbarsManager != null;
			}
		}
		#endregion HookedUp

		#region OwnerIsOptionSet

		internal bool OwnerIsOptionSet
		{
			get
			{
				if ( null != this.owner && this.owner.Object is Infragistics.Win.UltraWinToolbars.OptionSet )
					return true;

				return false;
			}
		}

		#endregion // OwnerIsOptionSet

		#region OwnerIsPopupMenu

		internal bool OwnerIsPopupMenu
		{
			get
			{
				if ( null != this.owner && this.owner.Object is ToolBase )
				{
					ToolBase t = (ToolBase)this.owner.Object;
					return null != t && t.UnderlyingTool is PopupMenuTool;
				}

				return false;
			}
		}

		#endregion // OwnerIsPopupMenu

		#region OwnerIsToolbar

		internal bool OwnerIsToolbar
		{
			get
			{
				return this.owner != null && this.owner.Object is UltraToolbar;
			}
		}

		#endregion // OwnerIsToolbar
		
		#region OwnerIsToolbarsManager
		internal bool OwnerIsToolbarsManager
		{
			get
			{
				return this.owner != null && this.owner.Object is UltraToolbarsManager;
			}
		}
		#endregion OwnerIsToolbarsManager

		#region OwnerIsSharedProps

		internal bool OwnerIsSharedProps
		{
			get
			{
				return null != this.owner && this.owner.Object is SharedProps;
			}
		}

		#endregion // OwnerIsSharedProps

		#region Version

		internal int Version
		{
			get
			{
				return this.version;
			}
		}


		#endregion // Version

		#region KeyDictionary

		private HybridDictionary KeyDictionary
		{
			get
			{
				// The dictionary is created on first use only for RootToolsCollection, with keys
				// compared case-insensitively.
				if ( null == this.keyDictionary && this is RootToolsCollection )				
					this.keyDictionary = new HybridDictionary( this.InitialCapacity, true );				

				return this.keyDictionary;
			}
		}

		#endregion // KeyDictionary

		#region OwnerIsTemporaryToolbar

		private bool OwnerIsTemporaryToolbar
		{
			get
			{
				if ( this.OwnerIsToolbar )
				{
					UltraToolbar toolbar = this.owner as UltraToolbar;
					if ( null != toolbar )
					{
						if ( null != toolbar.TearawayToolOwner || null != toolbar.RootToolbars )
							return true;
					}

					return false;
				}

				return false;
			}
		}

		#endregion // OwnerIsTemporaryToolbar

		#region OwningPopupMenu

		// Returns the menu that contains this tools collection. Tear-away toolbars
		// report the PopupMenuTool they were torn away from.
		//
		private PopupMenuTool OwningPopupMenu
		{
			get
			{
				if ( this.OwnerIsPopupMenu )
					return this.owner.Object as PopupMenuTool;

				if ( this.OwnerIsToolbar )
				{
					UltraToolbar toolbar = this.owner as UltraToolbar;
					if ( null != toolbar && null != toolbar.TearawayToolOwner 
						&& toolbar.TearawayToolOwner is PopupMenuTool )
						return (PopupMenuTool)toolbar.TearawayToolOwner;
				}

				return null;
			}
		}
		#endregion // OwningPopupMenu

		#region ToolsCollectionToSynchronizeWith

		// Non-root PopupMenuTool.Tools collections are synchronized with the
		// Tools collections of their root PopupMenuTools.
		// 
		private ToolsCollectionBase ToolsCollectionToSynchronizeWith
		{
			get
			{
				// A system menu's collection never follows a root collection.
				if ( this.Owner is SystemMenuTool )
					return null;

				PopupMenuTool owningPopupMenu = this.OwningPopupMenu;
				if ( null == owningPopupMenu )
					return null;

				if ( this.OwnerIsPopupMenu )
				{
					if ( owningPopupMenu.IsRootTool )
						return null;
				}

				PopupMenuTool rootPopupMenu = owningPopupMenu.SharedProps.RootTool as PopupMenuTool;
				if ( null == rootPopupMenu )
					return null;

				return rootPopupMenu.Tools;
			}
		}

		#endregion // ToolsCollectionToSynchronizeWith

		#endregion //Private/Internal Properties  

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds the specified tool to the collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual int Add( ToolBase tool )
		{
			if ( null == tool )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_70")  );

			return this.AddHelper( tool, true, -1 );
		}

		#endregion //Add

		#region AddRange
		/// <summary>
		/// Adds an array of tools to the collection
		/// </summary>
		/// <param name="tools">TheDataSource containing the tools to add</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void AddRange( ToolBase[] tools )
		{
			foreach ( ToolBase tool in tools )
				this.Add( tool );
		}
		#endregion //AddRange

		#region Clear

		/// <summary>
		/// Removes all of the items from the collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void Clear( )
		{
			if ( this.IsReadOnly )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_71")  );

			// The uncustomized tools are only kept to support undo while customizing.
			if ( this.unCustomizedTools != null && this.ToolbarsManager != null && !this.ToolbarsManager.Customizing )
				this.unCustomizedTools = null;

			// This flag stops EnsurePopupMenuToolsCollectionInSync from syncing while the list is
			// only partly cleared.
			this.clearingCollection = true;

			try
			{
				this.LogicallyRemoveAllTools( );

				base.InternalClear( );

				if ( this.keyDictionary != null )
					this.keyDictionary.Clear( );
			}
			finally
			{
				this.clearingCollection = false;
			}

			if ( ! this.synchronizingPopupMenuToolsCollection )
				this.NotifyPropChange( PropertyIds.Tools );
		}

		#endregion //Clear

		#region IEnumerable.GetEnumerator
		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		public ToolEnumerator GetEnumerator()
		{
			return new ToolEnumerator( this );
		}
		#endregion //IEnumerable.GetEnumerator

		#region Remove
		/// <summary>
		/// Removes the specified tool from the collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void Remove( ToolBase tool )
		{
			this.RemoveHelper( tool, true );
		}
		#endregion //Remove

		#region RemoveAt

		/// <summary>
		/// Removes the element at the specified index in the collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void RemoveAt( int index )
		{
			if ( this.IsReadOnly )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_72")  );

			this.EnsurePopupMenuToolsCollectionInSync();

			if ( index >= this.Count || index < 0 )			
				throw new ArgumentException( SR.GetString("LE_V2_Exception_8")  );
			

			ToolBase tool = this[ index ];

			if ( null != tool )
				this.LogicallyRemoveTool( tool, true );
		}

		#endregion //RemoveAt

		#endregion //Public Methods

		#region Internal/Private Methods

		#region AddHelper

		internal protected int AddHelper( ToolBase tool, bool honorReadOnlyStatus, int insertAtIndex )
		{
			if ( honorReadOnlyStatus && this.IsReadOnly )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_73")  );

			// if the tool has no key, throw an exception
			if ( tool.Key == null || tool.Key.Length < 1 )
			{
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_74")  );
			}

			int retIndex = 0;

			// If the collection is not hooked up, a tool that already belongs to
			// another collection is cloned.
			if ( !this.HookedUp )
			{
                if ( insertAtIndex > -1 )
                {
					// Before the collection is hooked up, a tool that already has a parent is
					// cloned, so a single object is never in two collections.
					if ( null != tool.ParentCollection )
						this.InternalAdd( tool.Clone( true ), insertAtIndex );
                    else
					    this.InternalAdd( tool, insertAtIndex );

                    retIndex = insertAtIndex;
                }
                else
                {
					if ( null != tool.ParentCollection )
						retIndex = this.InternalAdd( tool.Clone( true ) );
					else
						retIndex = this.InternalAdd( tool );
				}
			}
			else if ( this.OwnerIsToolbarsManager )
			{
				if ( tool.ToolbarsManager != null )
				{
					if ( this.ToolbarsManager != null && tool.ToolbarsManager != this.ToolbarsManager )
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_76")  );
					else
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_75")  );
				}
				else
				{
					// Validate the key before the root tool is set.
					//
					this.ValidateKeyIsntUsed( tool.Key );

					// A new root tool needs its root tool set right away since it may be
					// accessed before it is actually added below.
					//
					tool.SharedProps.InternalSetRootTool( tool );

					if ( insertAtIndex > -1 )
					{
						this.InternalAdd( tool, insertAtIndex );
						retIndex = insertAtIndex;
					}
					else
						retIndex = this.InternalAdd( tool );

					if ( !( tool is PopupMenuTool ) )
						tool.InternalSetInstanceProps( null );
				}
			}
			else // Owner is not toolbarsmanager
			{
				// Don't allow tools from other managers.
				//
				if ( null != this.ToolbarsManager && null != tool.ToolbarsManager && 
					tool.ToolbarsManager != this.ToolbarsManager )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_76")  );

				// System tools and owners that do not ask for clones store the caller's tool
				// object itself.
				if ( ! this.owner.CloneToolsWhenAddedToCollection( this ) || 
					tool is SystemActionTool || tool is SystemMenuTool )
				{
					if ( insertAtIndex > -1 )
					{
						this.InternalAdd( tool, insertAtIndex );
						retIndex = insertAtIndex;
					}
					else
						retIndex = this.InternalAdd( tool );
				}
				else
				{
					ToolBase rootTool = this.owner.ToolbarsManager.GetRootTool( tool );
    			
					if ( rootTool == null )
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_77")  );
					else
					{
						this.OnAboutToModifyCollection();

						tool.InternalSetSharedProps( rootTool.SharedProps );

						// The clone shares the root's SharedProps, which were attached just
						// before, so it becomes a new instance of that root tool.
						ToolBase newTool = tool.Clone( true );

						int oldToolIndex = this.GetIndexOfTool( tool );

						PopupMenuTool owningPopupMenu = this.OwningPopupMenu;

						if ( null != owningPopupMenu )
						{
							// If we are reordering, we need to remove the tool from the instances collection, so
							// it can get added at the correct index.
							//
							if ( owningPopupMenu.IsRootTool )
							{
								// A tool that allows only one instance is first removed from its
								// other places, so moving it reorders it instead of duplicating
								// it; this can shift the target index down by one.
								if ( !tool.AllowMultipleInstancesResolved && ! this.OwnerIsTemporaryToolbar )
								{
									// Update insertAtIndex if the tool is getting removed from before it.
									//
									tool.SharedProps.RemoveToolInstancesHelper( false );
									// Example: moving the tool at index 2 to index 5 removes it
									// first, so the items after it shift and the real target
									// becomes index 4.
									if ( oldToolIndex > -1 && insertAtIndex > -1 && insertAtIndex > oldToolIndex )
										insertAtIndex--;
								}
								if ( insertAtIndex > -1 )
								{
									owningPopupMenu.Tools.InternalAdd( newTool, insertAtIndex );
									retIndex = insertAtIndex;
								}
								else
									retIndex = owningPopupMenu.Tools.InternalAdd( newTool );
							}
							else
							{
								PopupMenuTool rootPopupMenu = owningPopupMenu.SharedProps.RootTool as PopupMenuTool;
								if ( null != rootPopupMenu )
								{
									if ( !tool.AllowMultipleInstancesResolved && ! this.OwnerIsTemporaryToolbar )
									{
										// Update insertAtIndex if the tool is getting removed from before it.
										//
										tool.SharedProps.RemoveToolInstancesHelper( false );
										if ( oldToolIndex > -1 && insertAtIndex > -1 && insertAtIndex > oldToolIndex )
											insertAtIndex--;
									}
									if ( insertAtIndex > -1 )
										retIndex = rootPopupMenu.Tools.InternalAdd( newTool, insertAtIndex );
									else
										retIndex = rootPopupMenu.Tools.InternalAdd( newTool );
								}
								else
								{
									throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78")  );
								}
							}
						}
						else
						{
							// If we are reordering, we need to remove the tool from the instances collection, so
							// it can get added at the correct index.							
							//
							if ( ! tool.AllowMultipleInstancesResolved && ! this.OwnerIsTemporaryToolbar )
							{
								// Update insertAtIndex if the tool is getting removed from before it.
								//
								tool.SharedProps.RemoveToolInstancesHelper( false );
								if ( oldToolIndex > -1 && insertAtIndex > -1 && insertAtIndex > oldToolIndex )
									insertAtIndex--;
							}

							if ( insertAtIndex > -1 )
							{
								this.InternalAdd( newTool, insertAtIndex );
								retIndex = insertAtIndex;
							}
							else
								retIndex = this.InternalAdd( newTool );
						}

						// The instance list is checked so the same tool is not registered twice
						// when InternalAdd has already added it.
						if ( newTool.SharedProps.ToolInstances.IndexOf( newTool ) < 0 )
							newTool.SharedProps.ToolInstances.AddHelper( newTool, false, -1 );

						// Synchronize the uncustomized tools collection.
						// 
						this.SynchronizeUnCustomizedToolsOnAdd( newTool );
					}
				}
			}

			return retIndex;
		}

		#endregion //AddHelper

		#region OnDispose

		/// <summary>
		/// Releases all resources used by the collection.
		/// </summary>
		protected override void OnDispose( )
		{
			foreach ( ToolBase tool in this )
			{
				tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// Each tool is detached from change events before it is disposed, so it cannot
				// call back into a collection that is being cleared.
				tool.Dispose( );
			}

			this.InternalClear( );

			if ( null != this.keyDictionary )
			{
				this.keyDictionary.Clear( );
				this.keyDictionary = null;
			}
		}

		#endregion //OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Overridden. Invoked when a property of sub-object has changed.
		/// </summary>
		/// <param name="propChange">Change information.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			base.NotifyPropChange( PropertyIds.Tools, propChange );

			// When a tool changes, bump up the version number of all the menus
			// that contain an instance of the tool.
			// 
			if ( this is RootToolsCollection || this is MergedToolsCollection )
			{
				ToolBase toolThatChanged = propChange.Source as ToolBase;
				if ( null != toolThatChanged )
				{
					foreach ( ToolBase tool in toolThatChanged.SharedProps.ToolInstances )
					{
						if ( tool.OwnerIsMenu )
							tool.OwningMenu.Tools.BumpVersion( );
					}
				}
			}
		}
		#endregion

		#region BumpVersion

		internal void BumpVersion( )
		{
			// Don't bump up the version number if this tools collection is being synchronized
			// with another tools collection. Bumping up the version numbers will result in 
			// an infinite loop when the other collections are synchronized with this one and vice
			// versa.
			// 
			if ( null == this.ToolsCollectionToSynchronizeWith )
				this.version++;
		}

		#endregion // BumpVersion

		#region ChangeIndexOf
		internal void ChangeIndexOf( ToolBase tool, int newIndex )
		{
			this.EnsurePopupMenuToolsCollectionInSync( );

			// If this is a tools collection of a popup menu that is not a root tool,
			// route the change index call to the root tool.
			// 
			if ( this.OwnerIsPopupMenu )
			{
				PopupMenuTool owningPopupMenu = this.Owner as PopupMenuTool;
				if ( null != owningPopupMenu )
				{
					if ( !owningPopupMenu.IsRootTool )
					{
						PopupMenuTool rootPopupMenu = owningPopupMenu.SharedProps.RootTool as PopupMenuTool;
						if ( null != rootPopupMenu )
							rootPopupMenu.Tools.ChangeIndexOf( rootPopupMenu.Tools[ tool.Index ], newIndex );
						else
							throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78" ) );
						
						return;
					}
				}
				else
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_79")  );
			}

			if ( null == tool || ! this.Exists( tool.Key ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_80")  );
			
			if ( newIndex < 0 )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_81")  );
			
            // With one tool there is nowhere to move it, so the index change is skipped.
            if ( this.Count == 1 )
                return;

			// Remove the tool at its current position and insert it at the new position.
			//
			this.OnAboutToModifyCollection();

            int index = this.IndexOf(tool);
            if (index != newIndex)
            {
                base.InternalRemoveAt(index);
                base.InternalInsert(newIndex, tool);
            }

            this.BumpVersion();

			if ( ! this.synchronizingPopupMenuToolsCollection )
				this.NotifyPropChange( PropertyIds.Tools );
		}

		#endregion //ChangeIndexOf

		#region ClearInternal

		internal void ClearInternal( )
		{
			this.clearingCollection = true;

			try
			{
				// The SystemMenuTool skips logical removal and clears only its own list.
				if ( ! ( this.owner is SystemMenuTool ) )
					this.LogicallyRemoveAllTools( );

				base.InternalClear( );
				if ( null != this.keyDictionary )
					this.keyDictionary.Clear( );
			}
			finally
			{
				this.clearingCollection = false;
			}
			
			if ( ! this.synchronizingPopupMenuToolsCollection )
				this.NotifyPropChange( PropertyIds.Tools );
		}

		#endregion // ClearInternal

		#region GetIndexOfTool
		
		// Returns the index of the tool in this collection that shares the shared props of the
		// specified tool.
		internal int GetIndexOfTool( ToolBase tool )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[ i ].SharedProps == tool.SharedProps )
					return i;
			}

			return -1;
		}

		#endregion //GetIndexOfTool

		#region GetOccurrenceNumber

		/// <summary>
		/// The count starts at 1, so the first tool with a given key is occurrence 1; 0 means the
		/// tool is not in this collection.
		/// </summary>
		internal int GetOccurrenceNumber( ToolBase tool )
		{
			int occurrenceNumber = 1;
			string keyLowercaseInterned = ((IKeyedSubObjectEx)tool).KeyLowercaseInterned;
			for ( int i = 0; i < this.Count; i++ )
			{
				ToolBase curToolLoopVar = this[i];
				if (curToolLoopVar == tool)
					return occurrenceNumber;
				if (object.ReferenceEquals(keyLowercaseInterned, ((IKeyedSubObjectEx)curToolLoopVar).KeyLowercaseInterned))
					occurrenceNumber++;
			}

			return 0;
		}
		#endregion // GetOccurrenceNumber

		#region GetOccurrence

		/// <summary>
		/// occurrenceNumber is 1-based, matching GetOccurrenceNumber; null means there are fewer
		/// tools with that key than the number asked for.
		/// </summary>
		internal ToolBase GetOccurrenceOfTool( string keyLowercaseInterned, int occurrenceNumber )
		{
			int counter = 0;
			for ( int i = 0; i < this.Count; i++ )
			{
				ToolBase tool = this[i];
				if (object.ReferenceEquals(keyLowercaseInterned, ((IKeyedSubObjectEx)tool).KeyLowercaseInterned))
				{
					counter++;
					if (counter == occurrenceNumber)
						return tool;
				}
			}

			return null;
		}
		#endregion // GetOccurrence

		#region GetToolWithShortcut

		internal ToolBase GetToolWithShortcut( int keyCode, System.Windows.Forms.Keys modifierKeys )
		{
			foreach ( ToolBase tool in this )
			{
				// ignore hidden merged tools
				if ( tool.IsHiddenByMdiMerge || null == tool.UnderlyingTool )
					continue;

				if ( tool.IsShortcutKey( keyCode, modifierKeys ) )
					return tool;

				if ( tool is SystemMenuTool )
				{
					ToolBase tool2 = ((SystemMenuTool)tool).Tools.GetToolWithShortcut( keyCode, modifierKeys );
					if ( null != tool2 )
						return tool2;
				}
			}

			return null;
		}
		#endregion // GetToolWithShortcut
		
		#region GetToolThatContainsControl

		internal ToolBase GetToolThatContainsControl( Control containedControl )
		{
			if ( null == containedControl )
				throw new ArgumentNullException( SR.GetString( "LER_Exception_13") );

			foreach ( ToolBase tool in this )
			{
				if ( tool.IsControlContainer )
				{
					// Use ToolWithContainedControl if IsContainedControlShared is true.
					// 
					if ( tool.IsContainedControlShared )
					{
						if ( tool.Control != containedControl )
							continue;
						
						// For a shared control, the tool holding it is the one returned, not the
						// instance found in this list.
						return tool.ToolWithContainedControl;
					}
					else
					{
						if ( tool.Control == containedControl )
							return tool;

						foreach ( ToolBase t in tool.SharedProps.ToolInstances )
						{
							if ( t.Control == containedControl )
								return t;
						}
					}
				}
			}

			return null;
		}

		#endregion // GetToolThatContainsControl

		#region GetToolsInKeyOrder

		internal ArrayList GetToolsInKeyOrder( )
		{
			ArrayList tools = this.List.Clone( ) as ArrayList;
			tools.Sort( new ToolKeyComparer( ) );
			return tools;
		}

		#endregion // GetToolsInKeyOrder

		#region GetToolsInPriorityOrder

		internal ArrayList GetToolsInPriorityOrder( )
		{
			ArrayList tools = this.List.Clone( ) as ArrayList;
			// With no comparer, this sort uses the ordering the tools define for themselves.
			tools.Sort( );
			return tools;
		}

		#endregion // GetToolsInPriorityOrder

		#region Initialize

		internal void Initialize( )
		{
			base.InternalClear( );
			if ( null != this.keyDictionary )
				this.keyDictionary.Clear( );
			this.version = 0;
		}

		#endregion // Initialize

		#region InternalAdd

		internal int InternalAdd( ToolBase tool )
		{
			return this.InternalAdd( tool, -1 );
		}

		internal int InternalAdd( ToolBase tool, int insertAtIndex )
		{
			if ( ! this.owner.CanAddType( tool.GetType( ), this ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_82")  );
			
			tool.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnAboutToModifyCollection( );

			int index = 0;

			if ( insertAtIndex > -1 )
			{
				this.List.Insert( insertAtIndex, tool );
				index = insertAtIndex;
			}
			else
				index = this.List.Add( tool );

			tool.OnReAddedToCollection( this );

			// Only RootToolsCollection creates a key dictionary (see KeyDictionary), so other
			// collections skip this step and search by scanning.
			if ( null != this.KeyDictionary )
				keyDictionary.Add( tool.Key, tool );

			this.BumpVersion( );

			// Notify property changes only if we are not synchronizing otherwise we will end
			// up with infinite recursion.
			// 
			if ( ! this.synchronizingPopupMenuToolsCollection && ! this.OwnerIsSharedProps)
				this.NotifyPropChange( PropertyIds.Tools );

			this.owner.OnToolAddedToCollection( tool, this );

			return index;
		}

		#endregion // InternalAdd

		#region InternalInsert

		internal int InternalInsertAt( ToolBase tool, int index, bool honorReadOnlyStatus )
		{
			if ( null == tool )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_70")  );

			if ( index < 0 || index > this.Count )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_83")  );

            return this.AddHelper( tool, honorReadOnlyStatus, index );
		}

		#endregion // InternalInsert

		#region InternalRemove

		/// <summary>
		/// Removes the tool from this collection.
		/// </summary>
		/// <param name="tool">Specifies the tool to be removed.</param>
		/// <param name="notifyListeners">Notifies listeners that the collection changed.</param>
		internal void InternalRemove( ToolBase tool, bool notifyListeners )
		{
			if ( null == tool )
				return;

			this.OnAboutToModifyCollection( );

			// If the tool doesn't belong to this collection, route it to the occurrence of the tool in
			// this collection.
			// 
			if ( tool.ParentCollection != this )
			{
				if ( this.OwnerIsPopupMenu || this.OwnerIsToolbar )
				{
					int occurrence = tool.ParentCollection.GetOccurrenceNumber( tool );
					tool = this.GetOccurrenceOfTool( ((IKeyedSubObjectEx)tool).KeyLowercaseInterned, occurrence );
					if ( null == tool )
						return;
				}
				else if ( ! this.Contains( tool ) )
				{
					int indexOf = this.IndexOf( tool.Key );
					if ( indexOf >= 0 )
						tool = this[ indexOf ];
					else
						return;
				}
			}

			this.owner.OnBeforeToolRemovedFromCollection( tool, this );

			base.InternalRemove( tool );
			
			if ( null != this.KeyDictionary )
				this.keyDictionary.Remove( tool.Key );

			this.BumpVersion( );

			// Synchronize the uncustomized tools collection.
			// 
			this.SynchronizeUnCustomizedToolsOnRemove( tool );

			tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( notifyListeners && ! this.synchronizingPopupMenuToolsCollection )
				this.NotifyPropChange( PropertyIds.Tools );

			if ( tool is PopupMenuTool )
				((PopupMenuTool)tool).RemoveDescendantTearawayToolbars( );

			// Also remove the tear-away toolbar from the manager's collection when the menu is
			// removed.
			// 
			if ( null != this.ToolbarsManager && tool is TearawayToolBase && ((TearawayToolBase)tool).IsTearawayToolbarCreated )
				this.ToolbarsManager.Toolbars.Remove( ((TearawayToolBase)tool).TearawayToolbar );

			this.owner.OnToolRemovedFromCollection( tool, this );
		}

		#endregion //InternalRemove

		#region InternalResetVersionNumber

		// Resets the version number of the tools collection to force it to synchronize.
		// 
		internal void InternalResetVersionNumber( )
		{
			this.version = 0;
		}

		#endregion // InternalResetVersionNumber

		#region Initialize

		internal void Initialize( IToolsCollectionOwner owner )
		{
			this.owner	= owner;
			if ( null != this.keyDictionary )
				this.keyDictionary.Clear( );

			foreach ( ToolBase tool in this )
			{
				tool.Initialize( this );
				tool.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( null != KeyDictionary )
					keyDictionary.Add( tool.Key, tool );
			}

			if ( null != this.unCustomizedTools )
			{
				foreach ( ToolBase tool in this.unCustomizedTools )
				{
					tool.Initialize( this );
					
					// when the tool is deserialized, the shared props is lost. Since this list
					// could contain shortcut tools, reestablish the shared props
					ToolBase rootTool = this.ToolbarsManager.GetRootTool( tool );
					if ( null != rootTool )
					{
						tool.InternalSetSharedProps( rootTool.SharedProps );
						tool.SharedProps.InternalSetRootTool( rootTool );
					}
					tool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		#endregion // Initialize

		#region MergeMdiChildTools

		internal void MergeMdiChildTools( ToolsCollection childToolsCollection )
		{
			if ( this.OwnerIsPopupMenu && 
				! ((PopupMenuTool)this.Owner).IsRootTool )
				return;

			if ( null != childToolsCollection && 
				childToolsCollection.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
				return;

			ToolMergeComparer toolMergeComparer = new ToolMergeComparer( );

			// The parent list is taken from the uncustomized snapshot when one exists, so a merge
			// always starts from the unmerged layout and not from the result of an earlier merge.
			ArrayList parentTools = this.unCustomizedTools;
			if ( null == parentTools )
				parentTools = this.List.Clone( ) as ArrayList;

			ArrayList childTools;
			ArrayList mergedChildToolsToAdd;
			if ( null == childToolsCollection )
			{
				childTools				= new ArrayList( );
				mergedChildToolsToAdd	= new ArrayList( parentTools.Count );
			}
			else
			{
				childTools				= childToolsCollection.List.Clone( ) as ArrayList;
				mergedChildToolsToAdd	= new ArrayList( childTools.Count );
			}

			// No need to sort the lists if there are not enough tools in them.
			// 
			if ( parentTools.Count > 1 )
				parentTools.Sort( toolMergeComparer );

			if ( childTools.Count > 1 )
				childTools.Sort( toolMergeComparer );

			// This is a merge walk over two lists sorted by ToolMergeComparer: j moves through the
			// parent list only after the current parent tool is matched or has fallen behind the
			// child tool.
			int i = 0, j = 0;
			ToolBase parentTool = null;
			ToolBase childTool  = null;
			ToolBase nextParentMergerTool = null;

			if ( parentTools.Count > 0 )
				parentTool = parentTools[ 0 ] as ToolBase;

			// The algorithm below loops through 'childTools' and compares each against 
			// the current item in parentTools. We always advance through 'childTools' and only
			// advance through 'parentTools' when the current parent tool has been dealt with.
			//
			bool incrementBoth;
			bool replaceEntireToolsCollection = false;
			if ( this.OwnerIsPopupMenu && this.OwningPopupMenu.IsReplacedByMdiChildMenu )
			{
				replaceEntireToolsCollection = true;
				foreach ( ToolBase t in parentTools )
					t.IsHiddenByMdiMerge = true;
			}

			try
			{
				for ( i = 0; i < childTools.Count; i++ )
				{
					childTool = childTools[ i ] as ToolBase;
					incrementBoth = false;

					if ( null != parentTool )
					{
						// Parent tools that sort before the current child have no match in the
						// child, so they get their default merge visibility before j moves past
						// them.
						while ( j < parentTools.Count && toolMergeComparer.Compare( parentTool, childTool ) < 0 )
						{
							this.InitParentToolDuringMerge( parentTool, replaceEntireToolsCollection );
						
							j++;

							if ( j < parentTools.Count )
								parentTool = parentTools[ j ] as ToolBase;
							else
								parentTool = null;
						}
					}

					if ( null != parentTool && ( 0 == toolMergeComparer.Compare( parentTool, childTool ) ) )
					{
						MenuMergeType mergeType = UltraToolbarsManager.ResolveMergeType( parentTool, childTool );

						switch ( mergeType )
						{
							case MenuMergeType.Add:
							{
								if ( parentTool.IsMdiMergeTool )
									parentTool.InternalSetUnderlyingTool( childTool );
								else
									mergedChildToolsToAdd.Add( new MergeToolData( childTool, null, mergeType ) );

								parentTool.IsHiddenByMdiMerge = false;
							}
							break;

							case MenuMergeType.MergeItems:
							{
								parentTool.IsHiddenByMdiMerge = false;
							}
							break;

							case MenuMergeType.Replace:
							{
								if ( parentTool is PopupMenuTool || parentTool.IsMdiMergeTool )
								{
									parentTool.IsHiddenByMdiMerge = false;

									if ( parentTool is MdiMergePlaceholderTool 
										&& !parentTool.IsRootTool )
										parentTool.InternalSetInstanceProps( childTool.InstanceProps );
								}
								else
								{
									// When the next parent tool has the same key, type and
									// occurrence, one of the two is kept as the target of the
									// replace and the other is hidden; incrementBoth then moves j
									// past both.
									if ( j < parentTools.Count - 1 )
									{
										nextParentMergerTool = parentTools[ j + 1 ] as ToolBase;

										if ( 0 == toolMergeComparer.Compare( nextParentMergerTool, parentTool ) )
										{
											this.InitParentToolDuringMerge( nextParentMergerTool, replaceEntireToolsCollection );

											if ( nextParentMergerTool.IsMdiMergeTool )
											{
												parentTool.IsHiddenByMdiMerge = true;
												parentTool = nextParentMergerTool;
												j++;
											}
											else
											{
												nextParentMergerTool.IsHiddenByMdiMerge = true;
												incrementBoth = true;
											}
										}
									}

									// if the parentTool is a placeholder then replace it with the contents
									// of the child tool
									if ( parentTool.IsMdiMergeTool )
										parentTool.InternalSetUnderlyingTool( childTool );
									else
									{
										mergedChildToolsToAdd.Add( new MergeToolData( childTool, parentTool, mergeType, true ) );
										parentTool.WasReplacedDuringMerge = true;
									}

									// A placeholder now shows the child's contents, so it stays
									// visible; a normal tool that is being replaced is hidden and
									// its replacement is inserted later.
									parentTool.IsHiddenByMdiMerge = ! parentTool.IsMdiMergeTool;
								}
							}
							break;

							case MenuMergeType.Default:
								// do nothing
								break;
						}

						if ( incrementBoth )
							j += 2;
						else
							j++;

						if ( j < parentTools.Count )
							parentTool = parentTools[ j ] as ToolBase;
						else
							parentTool = null;
					}
					else
					{
						// here, we are just adding the child tool as a merged tool
						//
						switch ( childTool.SharedProps.MergeType )
						{
							case MenuMergeType.Default:
							case MenuMergeType.Add:
							case MenuMergeType.MergeItems:
							case MenuMergeType.Replace:
								mergedChildToolsToAdd.Add( new MergeToolData( childTool, null, childTool.SharedProps.MergeType ) );
								break;
						}
					}
				}

				// process any items in parentTools that are left
				//
				while ( parentTool != null )
				{
					this.InitParentToolDuringMerge( parentTool, replaceEntireToolsCollection );

					j++;
					if ( j < parentTools.Count )
						parentTool = parentTools[ j ] as ToolBase;
					else
						parentTool = null;
				}

				if ( ! replaceEntireToolsCollection )
					this.AddReplacementsForParentTools( parentTools, mergedChildToolsToAdd );
			
				// Handle customized items from the unmerged collection.
				//
				if (this.unCustomizedTools != null)
					this.AddReplacementsForCustomizedTools(parentTools, mergedChildToolsToAdd);

				ToolBase[] mergedTools = new ToolBase[ mergedChildToolsToAdd.Count ];
			
				for ( int n = 0; n < mergedChildToolsToAdd.Count; n++ )
				{
					MergeToolData mergeData = mergedChildToolsToAdd[n] as MergeToolData;
					ToolBase mergedChildTool = mergeData.ChildTool;
                
					ToolBase newTool = null;
					if ( mergedChildTool is PopupMenuTool )
					{
						newTool = new PopupMenuTool( mergedChildTool.Key );
								
						if ( mergedChildTool.HasInstanceProps )
							newTool.InstanceProps.InitializeFrom( mergedChildTool.InstanceProps );

						// Get a hold of the root tool and initialize the menu's properties from it.
						//
						PopupMenuTool rootPopupMenu = null;
						// For an Add, a root menu from the MDI child is tried first, and the
						// parent's menu is used if that root is missing or hidden; other merge
						// types try the other way round.
						if ( MenuMergeType.Add == mergeData.MergeType )
						{
							((PopupMenuTool)(newTool)).IsMdiChildMenu = true;
							rootPopupMenu = this.ToolbarsManager.GetRootTool( newTool) as PopupMenuTool;
							if ( null == rootPopupMenu || rootPopupMenu.IsHiddenByMdiMerge )
							{
								((PopupMenuTool)(newTool)).IsMdiChildMenu = false;
								rootPopupMenu = this.ToolbarsManager.GetRootTool( newTool) as PopupMenuTool;
							}
						}
						else
						{
							rootPopupMenu = this.ToolbarsManager.GetRootTool( newTool) as PopupMenuTool;
							if ( null == rootPopupMenu )
							{
								((PopupMenuTool)(newTool)).IsMdiChildMenu = true;
								rootPopupMenu = this.ToolbarsManager.GetRootTool( newTool ) as PopupMenuTool;
							}
						}
						if ( null != rootPopupMenu )
						{
							newTool.InternalSetSharedProps( rootPopupMenu.SharedProps );
							((PopupMenuTool)(newTool)).IsMdiChildMenu = rootPopupMenu.IsMdiChildMenu;
						}
						else
							((PopupMenuTool)(newTool)).IsMdiChildMenu = true;
					}
					else
						newTool = new MdiMergePlaceholderTool( mergedChildTool.Key );

					mergedChildTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					parentTools.Add( newTool );

					// Tag the merged tool with the merge type and along with the parent tool.
					((SubObjectBase)newTool).Tag = (object)mergeData;
					// A tool with no parent to replace is a whole child tool;
					// ToolMergeOrderComparer sorts these after the others.
					newTool.MergeAsChildTool = null == mergeData.ParentTool;

					mergedTools[ n ] = newTool;
				}

				// Sort the list according to the MergeOrder property of the tools,
				// along with the order they were merged.
				// 
				if ( parentTools.Count > 1 )
					parentTools.Sort( new ToolMergeOrderComparer( ) );

				// With no snapshot, the sorted merge result replaces the list outright;
				// base.InternalAdd is called first so each new tool is hooked up before the list
				// is rebuilt.
				if ( null == this.unCustomizedTools )
				{
					for ( int n = 0; n < mergedTools.Length; n++ )
					{
						ToolBase newTool = mergedTools[ n ];

						base.InternalAdd( newTool );
						newTool.InternalSetUnderlyingTool( ((MergeToolData)newTool.Tag).ChildTool );
						newTool.Tag = null;
					}

					this.List.Clear( );
			
					this.List.AddRange( parentTools );
					return;
				}

				if ( mergedTools.Length > 0 )
				{
					ArrayList mergedToolsSorted = new ArrayList( mergedTools );
					if ( mergedTools.Length > 1 )
						mergedToolsSorted.Sort( new MergedToolsAddedComparer( parentTools ) );

					for ( int n = 0; n < mergedToolsSorted.Count; n++ )
					{
						ToolBase newTool = mergedToolsSorted[ n ] as ToolBase;

						int indexInParentTools = parentTools.IndexOf( newTool );

						ToolBase anchorParentTool = null;

						// Tools that replace another tool are positioned after the tool being replaced.
						// 
						int anchorIndexToUse = -1;
						// A replacement is placed straight after the tool it replaces; any other
						// new tool is placed after the nearest visible tool that comes before it
						// in the unmerged order.
						if ( ((MergeToolData)newTool.Tag).IsToolBeingReplaced )
						{
							anchorIndexToUse = ((MergeToolData)newTool.Tag).ParentTool.Index;
						}
						else
						{
							// Find the positition of this tool in the parentTools list (which is 
							// the unmerged list). Then look back until we find a visible tool.
							//
							for ( int k = indexInParentTools - 1; k >= 0; k-- )
							{
								if ( ((ToolBase)parentTools[k]).VisibleResolved )
								{
									anchorParentTool = parentTools[k] as ToolBase;
									anchorIndexToUse = this.List.IndexOf( anchorParentTool );
									if ( anchorIndexToUse >= 0 )
										break;
								}
							}
						}

						anchorIndexToUse++;

						if ( anchorIndexToUse >= this.List.Count )
							base.InternalAdd( newTool );
						else
							base.InternalInsert( anchorIndexToUse, newTool );

						newTool.InternalSetUnderlyingTool( ((MergeToolData)newTool.Tag).ChildTool );
						newTool.Tag = null;
					}
				}

				// The merged parent list, including the placeholders, becomes the new snapshot, so
				// a later merge or ResetCustomizations starts from it.
				this.unCustomizedTools = parentTools;
			}
			finally
			{
				// Merging changes visibility and contents even when an exception is thrown, so the
				// version is always bumped to make dependent menus resync.
				this.BumpVersion( );
			}
		}

		#endregion // MergeMdiChildTools

		#region ResetCustomizations

		internal void ResetCustomizations( )
		{
			// A menu that is not the root resets its root, then clears its own cached positions
			// and state.
			if ( this.OwnerIsPopupMenu &&  ! this.OwningPopupMenu.IsRootTool )
			{
				PopupMenuTool rootMenu = this.OwningPopupMenu.SharedProps.RootTool as PopupMenuTool;
				if (null != rootMenu)
				{
					rootMenu.Tools.ResetCustomizations( );

					foreach ( ToolBase tool in this )
					{
						tool.ResetCachePositionInOwner( );
						tool.ResetState( );
					}
				}

				return;
			}

			if ( null != this.unCustomizedTools )
			{
				// The snapshot list itself becomes the content of the collection, and the tools
				// are hooked up again.
				this.List.Clear( );
				this.List.AddRange( this.unCustomizedTools );

				// Re-hookup the tools
				//
				foreach ( ToolBase tool in this.unCustomizedTools )
					tool.OnReAddedToCollection( this );

				this.unCustomizedTools = null;                
			}

			foreach ( ToolBase tool in this )
			{
				tool.ResetCachePositionInOwner( );
				tool.ResetState( );
			}
				
			// Notify the listeners
			//
			this.BumpVersion( );
			this.NotifyPropChange( PropertyIds.Tools );
		}

		#endregion //ResetCustomizations

		#region RemoveHelper
		internal void RemoveHelper( ToolBase tool, bool honorReadOnlyStatus )
		{
			if ( honorReadOnlyStatus && this.IsReadOnly )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_72")  );

			if ( null == tool )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_84")  );

			// LogicallyRemoveTool accounts for all cases of remove.
			this.LogicallyRemoveTool( tool, true );
		}
		#endregion //RemoveHelper		

		#region ValidateKeyChange

		internal void ValidateKeyChange( ToolBase rootTool, string newKey )
		{
			this.ValidateKeyDoesNotExist( newKey, rootTool );

			// Only the entry for the root tool is re-keyed, so the dictionary keeps pointing at
			// the same root tool under its new key.
			if ( null != this.KeyDictionary && rootTool.SharedProps.RootTool == rootTool )
			{
				if ( keyDictionary.Contains( rootTool.Key ) )
					keyDictionary.Remove( rootTool.Key );

				keyDictionary.Add( newKey, rootTool );
			}
		}

		#endregion // ValidateKeyChange

		#region AddReplacementsForCustomizedTools

		private void AddReplacementsForCustomizedTools(ArrayList parentTools, ArrayList childToolsToAdd)
		{
			// nothing present in this tool's collection, so the tools were all removed
			// and we would have used the customized tools list
			if (this.Count < 1)
				return;

			ToolBase parentTool;
			int j;
			bool isToolInArray;
			// Each parent entry can satisfy only one customized tool, so two customized tools with
			// the same key do not both claim it.
			bool[] parentToolsUsed = new bool[parentTools.Count];
			
			// make a copy so we don't disturb the offical customization items
			ArrayList toolsToAnalyze = this.List.Clone() as ArrayList;

			// then sort the array in order of the parent's index to make
			// it more like our resulting collection
			toolsToAnalyze.Sort(new AddReplacmentsComparer());

			foreach (ToolBase tool in toolsToAnalyze)
			{
				// Popup menus are ignored.
				//
				if (tool is PopupMenuTool)
					continue;

				// only resolve those tools that got replaced during a merge and aren't the result of a merge
				if (tool.IsHiddenByMdiMerge == false || tool.IsMdiMergeTool)
					continue;

				isToolInArray = false;

				for (j = 0; j < parentTools.Count; j++)
				{
					// Don't process a parent tool more than once.
					if (parentToolsUsed[j] == true)
						continue;

					parentTool = parentTools[j] as ToolBase;

					if (parentTool.UnderlyingToolTypeID == tool.UnderlyingToolTypeID &&
						object.ReferenceEquals(((IKeyedSubObjectEx)parentTool).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool).KeyLowercaseInterned))
					{
						// if the parent tool happens to be a result of a
						// merge simply reset the hide flag and the parenttool 
						// becomes visible.
						if (parentTool.IsHiddenByMdiMerge)
						{
							// A hidden match that is not a placeholder cannot be shown again, so
							// the search moves on to the next candidate.
							if (parentTool.IsMdiMergeTool == false)
								continue;

							parentTool.IsHiddenByMdiMerge = false;
							isToolInArray = true;
							parentToolsUsed[j] = true;
							break;
						}
						else
						{
							isToolInArray = true;
							parentToolsUsed[j] = true;
							break;
						}
					}
				}

				// if we didn't find it in the parenttools, it may be that it 
				// was supposed to be merged so look in the list of items that we
				// planned on adding anyway.
				//
				if (!isToolInArray)
				{
					isToolInArray = IsReplacementToolAlreadyInAddList(tool, childToolsToAdd);
				}

				if (!isToolInArray)
				{
					ToolBase replacementTool = GetReplacementToolHelper(tool);

					if (replacementTool != null)
					{
						childToolsToAdd.Add(new MergeToolData(
							replacementTool, tool, MenuMergeType.Replace, true));

						tool.WasReplacedDuringMerge = true;
					}
				}
			}
		}
		#endregion // AddReplacementsForCustomizedTools

		#region AddReplacementsForParentTools

		// Looks for the tools that need to be added as merge replacement tools.
		// 
		private void AddReplacementsForParentTools( ArrayList parentTools, ArrayList childToolsToAdd )
		{
			for (int i = 0; i < parentTools.Count; i++ )
			{
				ToolBase tool = parentTools[i] as ToolBase;

				// ignore the popup menu tools
				if ( tool is PopupMenuTool )
					continue;

				// only resolve those tools that got replaced during a merge and aren't
				// the result of a merge
				//
				if ( !tool.IsHiddenByMdiMerge || tool.IsMdiMergeTool )
					continue;

				int j;
				bool isToolInArray = false;
				for ( j = 0; j < parentTools.Count; j++ )
				{
					ToolBase parentTool = parentTools[ j ] as ToolBase;

					if ( parentTool.UnderlyingToolTypeID == tool.UnderlyingToolTypeID
						&& object.ReferenceEquals( ((IKeyedSubObjectEx)parentTool).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool).KeyLowercaseInterned ) )
					{
						// if the parent tool happens to be a result of a
						// merge simply reset the hide flag and the parenttool 
						// becomes visible.
						if ( parentTool.IsHiddenByMdiMerge )
						{
							if ( !parentTool.IsMdiMergeTool )
								continue;

							parentTool.IsHiddenByMdiMerge = false;
							isToolInArray = true;

							break;
						}
						
						isToolInArray = true;
						break;
					}
				}

				// if we didn't find it in the parenttools, it may be that it 
				// was supposed to be merged so look in the list of items that we
				// planned on adding anyway.
				//
				if ( !isToolInArray )
				{
					isToolInArray = this.IsReplacementToolAlreadyInAddList( tool, childToolsToAdd );
				}
				
				if ( !isToolInArray )
				{
					ToolBase replacementTool = this.GetReplacementToolHelper( tool );

					if ( null != replacementTool )
					{
						childToolsToAdd.Add( new MergeToolData(
							replacementTool, tool, MenuMergeType.Replace, true ) );

						tool.WasReplacedDuringMerge = true;
					}
				}
			}
		}

		#endregion // AddReplacementsForParentTools

		#region GetReplacementToolHelper

		// Looks into the Mdi child's tools collection to see if the tool needs to be replaced.
		// 
		private ToolBase GetReplacementToolHelper( ToolBase parentTool )
		{
			// ignore the popup menu tools
			if ( parentTool is PopupMenuTool )
				return null;

			// assume it replaced something during the merge and mark it as such                   
			parentTool.IsHiddenByMdiMerge = ! parentTool.IsMdiMergeTool;

			// A replacement is looked for only while the root tool is hidden by the merge and a
			// child manager is active; the child tool must also be the exact same type and resolve
			// to Replace.
			if ( parentTool.SharedProps.RootTool.IsHiddenByMdiMerge
				&& null != this.ToolbarsManager.ActiveMdiChildManager )
			{
				int indexThis = this.ToolbarsManager.ActiveMdiChildManager.Tools.IndexOf( parentTool.Key );
				if ( -1 < indexThis )
				{
					ToolBase childTool = this.ToolbarsManager.ActiveMdiChildManager.Tools[ indexThis ];
					if ( null != childTool && childTool.GetType( ) == parentTool.GetType( ) )
					{
						MenuMergeType mergeType = UltraToolbarsManager.ResolveMergeType( parentTool, childTool );

						if ( mergeType == MenuMergeType.Replace )
							return childTool;
					}
				}
			}

			return null;
		}

		#endregion // GetReplacementToolHelper

		#region InitParentToolDuringMerge
		
		private void InitParentToolDuringMerge( ToolBase parentTool, bool replaceEntireToolsCollection )
		{
			if ( replaceEntireToolsCollection )
				return;

			if ( parentTool is PopupMenuTool )
			{
				if ( ! ((PopupMenuTool)parentTool).IsReplacedByMdiChildMenu )
					parentTool.IsHiddenByMdiMerge = parentTool.IsMdiMergeTool || parentTool.MergeAsChildTool;
			}
			else
				parentTool.IsHiddenByMdiMerge = parentTool.IsMdiMergeTool || parentTool.MergeAsChildTool;
		}

		#endregion // InitParentToolDuringMerge

		#region IsReplacementToolAlreadyInAddList

		// Determines if the tool has already been queued to be replaced.
		// 
		private bool IsReplacementToolAlreadyInAddList( ToolBase tool, ArrayList childToolsToAdd )
		{
			foreach ( MergeToolData mergeData in childToolsToAdd )
				if ( mergeData.ParentTool == tool && mergeData.IsToolBeingReplaced )
					return true;

			return false;
		}

		#endregion // IsReplacementToolAlreadyInAddList

		#region SynchronizeUnCustomizedToolsOnAdd

		// Inserts the added tool into the uncustomized tools list after the closest
		// preceding tool that is also in that list.
		// 
		private void SynchronizeUnCustomizedToolsOnAdd( ToolBase toolAdded )
		{
			// The snapshot is updated only outside customization; during customization it must
			// keep the state from before the user's edits.
			if ( null == this.unCustomizedTools || null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;

			int indexOfCurrentTool = this.List.IndexOf( toolAdded );

			// The new tool is placed after the nearest earlier tool that is also in the snapshot;
			// if there is none, it goes first.
			int indexOfPreviousIncludedTool = -1;
			if ( indexOfCurrentTool > 0 )
			{
				for ( int i = indexOfCurrentTool - 1; i >= 0; i-- )
				{
					ToolBase tool = this.List[i] as ToolBase;
					indexOfPreviousIncludedTool = this.unCustomizedTools.IndexOf( tool );
					if ( indexOfPreviousIncludedTool >= 0 )
						break;
				}
			}

			indexOfPreviousIncludedTool++;
			if ( indexOfPreviousIncludedTool >= this.unCustomizedTools.Count )
				this.unCustomizedTools.Add( toolAdded );
			else
				this.unCustomizedTools.Insert( indexOfPreviousIncludedTool, toolAdded );
		}

		#endregion // SynchronizeUnCustomizedToolsOnAdd

		#region SynchronizeUnCustomizedToolsOnRemove

		private void SynchronizeUnCustomizedToolsOnRemove( ToolBase toolRemoved )
		{
			if ( null == this.unCustomizedTools || null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;

			if ( this.unCustomizedTools.Contains( toolRemoved ) )
				this.unCustomizedTools.Remove( toolRemoved );
		}

		#endregion // SynchronizeUnCustomizedToolsOnRemove

		#endregion //Internal/Private Methods		

		#region Private Methods

		#region EnsurePopupMenuToolsCollectionInSync

		// Make sure that any tools collections of PopupMenuTool objects are always in sync
		// with their root PopupMenuTool.Tools collections.
		//
		private void EnsurePopupMenuToolsCollectionInSync( )
		{
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Initializing || this.ToolbarsManager.Loading )
				return;

			// Don't re-enter.
			//
			if ( this.synchronizingPopupMenuToolsCollection || this.clearingCollection )
				return;

			ToolsCollectionBase rootCollection = this.ToolsCollectionToSynchronizeWith;
			if ( null == rootCollection || rootCollection == this )
				return;

			// The root collection that this collection is synchronized with might need
			// synchronizing as well.
			// 
			rootCollection.EnsurePopupMenuToolsCollectionInSync( );

			// Matching version and matching list count together mean nothing has changed since the
			// last sync; a change that left the count unchanged still differs in version.
			if ( this.Version == rootCollection.Version && this.List.Count == rootCollection.List.Count )
				return;

			// While this flag is set, InternalAdd and ChangeIndexOf do not notify listeners, and
			// OnAboutToModifyCollection does not take an undo snapshot, so a sync does not raise
			// events or start a customization.
			this.synchronizingPopupMenuToolsCollection = true;

			try
			{
				ArrayList toolsToRemove = new ArrayList( this.Count + 1 );
				int maxToolsToAdd		= Math.Max( rootCollection.Count, this.Count );
                
				for ( int i = 0; i < maxToolsToAdd; i++ )
				{
					ToolBase rootTool = null;
					if ( rootCollection.Count > i )
						rootTool = rootCollection[ i ];

					ToolBase tool = null;
					if ( this.Count > i )
						tool = this[ i ];

					// if already in sync, only the IsHiddenByMdiMerge state needs to be updated
					//
					if ( null != tool && null != rootTool && tool.IsSameLogicalTool( rootTool ) )
					{
						tool.IsHiddenByMdiMerge = rootTool.IsHiddenByMdiMerge;
						continue;
					}

					bool found = false;

					// if root tool is there, look to see if it was already removed
					// from an earlier position
					if ( null != rootTool )
					{
						// A root tool that matches a tool removed at an earlier position is put
						// back at i, not cloned again, so the existing instance keeps its state.
						for ( int j = 0; j < toolsToRemove.Count; j++ )
						{
							ToolBase unrootedTool = toolsToRemove[ j ] as ToolBase;
							if ( unrootedTool.IsSameLogicalTool( rootTool ) )
							{
								this.List.Insert( i, unrootedTool );
								toolsToRemove.RemoveAt( j );
								found	= true;
								unrootedTool.IsHiddenByMdiMerge = rootTool.IsHiddenByMdiMerge;
								break;
							}
						}
					}

					if ( ! found )
					{
						if ( null != tool )
						{
							// The loop header undoes its own step (j-- then j++), so j stays at i;
							// it ends only on a break or when removals shrink Count to i, and each
							// pass reads the tool now at position i.
							for ( int j = i; j < this.Count; j-- , j++ )
							{
								tool = this[ i ];

								if ( null != rootTool && tool.IsSameLogicalTool( rootTool ) )
								{
									found = true;
									break;
								}
								
								toolsToRemove.Add( tool );
								this.List.RemoveAt( i );
							}
						}

						if ( ! found && null != rootTool )
						{
							// No matching instance exists, so a fresh menu instance is cloned from
							// the root tool and appended, which keeps it at position i.
							this.InternalAdd( rootTool.CloneForMenuInstance( ) );
						}
					}
				}

				// unhook all unrooted tools
				//
				for ( int i = 0; i < toolsToRemove.Count; i++ )
				{
					ToolBase tool = toolsToRemove[ i ] as ToolBase;

					tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}
			}
			finally
			{
				// The version is copied from the root even when the sync throws, so the next read
				// does not retry the same sync over and over.
				this.version = rootCollection.Version;
				this.synchronizingPopupMenuToolsCollection = false;
			}
		}

		#endregion // EnsurePopupMenuToolsCollectionInSync

		#region LogicallyRemoveTool

		private void LogicallyRemoveTool( ToolBase tool, bool notifyListeners )
		{
			if ( this.OwnerIsToolbarsManager )
				this.RemoveToolFromAllInstanceCollections( tool );
			else
				tool.SharedProps.ToolInstances.InternalRemove( tool, false );

			// If this tools collection belongs to a popup menu tool, then remove it from
			// the popup menu tools collection.
			//
			PopupMenuTool popupMenuTool = this.OwningPopupMenu;
			// A change to a menu that is not the root is passed on to the root menu's collection,
			// and this copy picks it up on its next sync.
			if ( null != popupMenuTool && ! this.OwnerIsTemporaryToolbar )
			{
				if ( ! popupMenuTool.IsRootTool )
				{
					PopupMenuTool rootPopupMenuTool = popupMenuTool.SharedProps.RootTool as PopupMenuTool;
					if ( null != rootPopupMenuTool )
					{
						rootPopupMenuTool.Tools.InternalRemove( tool, notifyListeners );

						if ( popupMenuTool.IsOpen )
							popupMenuTool.RefreshDropDownContents( );
					}
					else
						throw new InvalidOperationException( SR.GetString("LE_V2_Exception_78" ) );

					return;
				}
				else
				{
					popupMenuTool.Tools.InternalRemove( tool, notifyListeners );

					// Refresh the first open instance of the menu.
					// 
					foreach ( ToolBase t in popupMenuTool.SharedProps.ToolInstances )
					{
						PopupMenuTool instancePopupMenuTool = (PopupMenuTool)t;
						if ( null != instancePopupMenuTool && instancePopupMenuTool.IsOpen )
						{
							instancePopupMenuTool.RefreshDropDownContents( );
							return;
						}
					}

					return;
				}
			}

			this.InternalRemove( tool, notifyListeners );
		}

		#endregion // LogicallyRemoveTool

		#region LogicallyRemoveAllTools
		
		// Loops through all of the tools and removes them logically.
		//
		private void LogicallyRemoveAllTools( )
		{
			// The items are copied into an array first, and removal runs from the end, because
			// each removal changes the live list.
			object[] items = this.All;

			// Loop backwards
			//
			for ( int i = items.Length - 1; i >= 0; i-- )
			{
				ToolBase tool = items[ i ] as ToolBase;

				this.LogicallyRemoveTool( tool, false );
			}
		}

		#endregion // LogicallyRemoveAllTools

		#region OnAboutToModifyCollection

		private void OnAboutToModifyCollection( )
		{
			if ( ! this.synchronizingPopupMenuToolsCollection && null != this.ToolbarsManager &&
                this.ToolbarsManager.Customizing && ! this.ToolbarsManager.IsDesignMode )
			{
				// Keep track of the state of the tools collection so that the changes can be undone.
				// This is only done while customizing at runtime.
				//
				if ( null != this.unCustomizedTools )
					return;

				if ( ! ( this.OwnerIsToolbar ) )
				{
					if ( this.OwnerIsPopupMenu )
					{
						if ( ! ((PopupMenuTool)this.Owner).IsRootTool )
							return;
					}
					else
						return;
				}

                // The snapshot is taken only once per customization session, the first time a
                // toolbar or root menu changes, and is kept until it is reset or cleared.
                if ( this.Count == 0 )
					this.unCustomizedTools = new ArrayList( 10 );
				else
				{
					this.unCustomizedTools = this.List.Clone( ) as ArrayList;

					// Don't cache the position of the merged tools.
					// 
					for ( int i = 0; i < this.Count; i++ )
						if ( ! ( this[i].IsMdiMergeTool ) )
							this[ i ].CachePositionInOwner( );
				}
			}
		}

		#endregion // OnAboutToModifyCollection

		#region RemoveToolFromAllInstanceCollections

		private void RemoveToolFromAllInstanceCollections( ToolBase removeRootTool )
		{
			object[] instances = removeRootTool.SharedProps.ToolInstances.All;
            
			// The instance list is copied into an array, because removing an instance changes that
			// list; the root tool is skipped here and removed by the caller.
			foreach ( ToolBase instanceTool in instances )
			{
				if ( ! instanceTool.IsRootTool )
				{
					if ( instanceTool.OwnerIsMenu && instanceTool.OwningMenu.IsRootTool )
						instanceTool.ParentCollection.Remove( instanceTool );
					else if ( instanceTool.OwnerIsToolbar )
						instanceTool.ParentCollection.RemoveHelper( instanceTool, false );
				}
			}
		}

		#endregion // RemoveToolFromAllInstanceCollections
        
		#region ValidateKeyIsntUsed

		private void ValidateKeyIsntUsed( string key )
		{
			if ( null != this.keyDictionary )
			{
				if ( this.keyDictionary.Contains( key ) )
				{
					this.ValidateKeyDoesNotExist( key );
				}
			}
			else
			{
				// For small collections validate directly, otherwise only validate when
				// the key is found.
				//
				if ( this.Count < 40 )
				{
					this.ValidateKeyDoesNotExist( key );
				}
				else
				{
					int indexOf = this.IndexOf( key );
					if ( indexOf >= 0 )
						this.ValidateKeyDoesNotExist( key );
				}
			}
		}

		#endregion // ValidateKeyIsntUsed

		#endregion // Private Methods
		
        #region Nested type: ToolsCollectionUITypeEditor

        /// <summary>
        /// Type editor for tools collections in the property browser.
        /// </summary>
		public sealed class ToolsCollectionUITypeEditor : UITypeEditor
		{
			#region GetEditStyle

			/// <summary>
			/// Overridden. Return editor style - <see cref="UITypeEditorEditStyle.None"/>
			/// </summary>
			/// <param name="context">Property browser context</param>
			/// <returns><see cref="UITypeEditorEditStyle.None"/></returns>
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
			{
				return UITypeEditorEditStyle.None;
			}

			#endregion // GetEditStyle
		} // class ToolsCollectionUITypeEditor

		#endregion  // Nested type: ToolsCollectionUITypeEditor

		#region Nested Type: ToolsCollectionConverter

		/// <summary>
		///	Type converter for ToolsCollectionBase classes.
		/// </summary>
		public class ToolsCollectionConverter : TypeConverter
		{
			/// <summary>
			/// Returns whether this type converter can convert the <see cref="ToolsCollectionBase"/> object to the specified type.
			/// </summary>
			/// <param name="context">Optional context information.</param>
			/// <returns>True if properties are supported.</returns>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			/// <summary>
			/// Returns a collection of <see cref="PropertyDescriptor"/> based objects.
			/// </summary>
			/// <param name="context">An optional context object.</param>
			/// <param name="value">An array of property attributes.</param>
			/// <param name="attributes">An array of custom attributes.</param>
			/// <returns><see cref="PropertyDescriptorCollection"/> instance.</returns>
			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				PropertyDescriptorCollection propertyDescriptors = null;
				ToolsCollectionBase tools = value as ToolsCollectionBase;

				if ( null != tools && tools.Count > 0 )
				{
					PropertyDescriptor [] properties = new PropertyDescriptor[ tools.Count ];

					int n = 0;
					int maxIndexLen = (tools.Count - 1).ToString().Length;
					foreach ( ToolBase tool in tools )
					{
						StringBuilder sb = new StringBuilder( );
						string indexStr = n.ToString( ); 
						if ( indexStr.Length < maxIndexLen )
							sb.Append( new String( ' ', maxIndexLen - indexStr.Length ) );
						sb.Append( indexStr );

						string key = tool.Key;
						if ( null != key && key.Length > 0 )
						{
							sb.Append( " - " );
							sb.Append( key );
						}

						properties[ n ] = new ToolPropertyDescriptor( tool, sb.ToString( ) );
						n++;
					}

					propertyDescriptors = new PropertyDescriptorCollection( properties );
				}

				return propertyDescriptors;
			}
		}

		#region Nested Type: ToolPropertyDescriptor

		/// <summary>
		/// Custom property descriptors.
		/// </summary>
		private class ToolPropertyDescriptor : PropertyDescriptor
		{
			private ToolBase tool	= null;
			private string	name	= null;

			public ToolPropertyDescriptor( ToolBase tool, string name ) 
				: base( name, null )
			{
				this.tool = tool;
				this.name = name;
			}

			public override string Category
			{ 
				get
				{
					return typeof ( ToolBase ).Name;
				}
			}

			public override Type ComponentType 
			{ 
				get 
				{ 
					return typeof(ToolBase);
				}
			}
        
			public override bool IsReadOnly 
			{ 
				get 
				{ 
					return false; 
				}
			}
        
			public override Type PropertyType 
			{ 
				get 
				{ 
					return typeof(ToolBase);
				}
			}
        
			public override bool CanResetValue( object component )
			{
				return true;
			}

			public override object GetValue( object component )
			{ 
				return this.tool;
			}

			public override void ResetValue( object component )
			{
				this.tool.Reset( );
			}

			public override void SetValue( object component , object value )
			{
			}

			public override bool ShouldSerializeValue( object component )
			{
				return false;
			}
		} // ToolPropertyDescriptor

		#endregion	// Nested Type: ToolPropertyDescriptor

		#endregion  // Nested Type: ToolsCollectionConverter
	}


	#endregion //ToolsCollectionBase Class

}
