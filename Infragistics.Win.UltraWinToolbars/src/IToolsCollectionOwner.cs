namespace Infragistics.Win.UltraWinToolbars
{
    using System;

	/// <summary>
	/// Provides members for a class that will own application level ToolBase collections.
	/// </summary>
	internal interface IToolsCollectionOwner
	{
		/// <summary>
		/// Returns the UltraToolbarsManager owner of this collection.
		/// </summary>
		UltraToolbarsManager ToolbarsManager
		{
			// Every collection handled through this interface belongs to the manager returned
			// here. The methods below take the collection as an argument, so a single owner can
			// apply different rules to each collection it owns, such as read-only state, duplicate
			// or empty keys, and cloning on add.
			get;
		}

		/// <summary>
		/// Returns the object that owns this collection.
		/// </summary>
		object Object
		{
			// Before removing a tool, the owner is notified through
			// OnBeforeToolRemovedFromCollection, and it is notified again through
			// OnToolRemovedFromCollection after removal. Adding a tool raises only
			// OnToolAddedToCollection after the add. CanAddType lets the owner restrict which tool
			// types a given collection may hold.
			get;
		}

		/// <summary>
		/// Returns true if the collection is considered readonly.
		/// </summary>
		/// <param name="toolsCollection"></param>
		/// <returns></returns>
		bool CollectionIsReadOnly( ToolsCollectionBase toolsCollection );

		/// <summary>
		/// Returns true if duplicate tool Keys are allowed.
		/// </summary>
		/// <param name="toolsCollection"></param>
		/// <returns></returns>
		bool AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection );

		/// <summary>
		/// Returns true if empty keys are allowed.
		/// </summary>
		/// <param name="toolsCollection"></param>
		/// <returns></returns>
		bool AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection );

		/// <summary>
		/// Returns true if tools added to the collection should be cloned.
		/// </summary>
		/// <param name="toolsCollection"></param>
		/// <returns></returns>
		bool CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection );

		/// <summary>
		/// Called after a tool has been added to the collection.
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="toolsCollection"></param>
		void OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		/// <summary>
		/// Called before a tool is removed from the collection.
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="toolsCollection"></param>
		void OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		/// <summary>
		/// Called after a tool has been removed from the collection.
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="toolsCollection"></param>
		void OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		/// <summary>
		/// Returns true if the owner will allow the type to be stored in the collection.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="toolsCollection"></param>
		/// <returns></returns>
		bool CanAddType( Type type, ToolsCollectionBase toolsCollection );
	}
}
