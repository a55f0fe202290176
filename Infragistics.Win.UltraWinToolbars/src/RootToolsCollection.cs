using System;
using System.Collections;
using System.Text;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Collection of <see cref="ToolBase"/> composites.
	/// </summary>
	/// <remarks>
	/// <p class="body">The tools in the collection are associated with actions that the user can access 
	/// (such as cutting, pasting or saving a file). The purpose of this collection is to allow the user to add 
	/// tools to the collection of the RootToolsCollection class, so that all the tools in the UltraToolbarsManager 
	/// are kept in a single collection.</p>
	/// </remarks>
	[Serializable]
	public class RootToolsCollection : ToolsCollectionBase, ISerializable
	{
        // MD 3/14/06 - 7.3 - Toolbar Optimization
        private int initialCapacity = 70;

		#region Constructor

		/// <summary>
		/// The root collection holds the master list of tools; other collections refer to entries
		/// kept here by key.
		/// </summary>
		internal RootToolsCollection(IToolsCollectionOwner owner) : base(owner)
		{
		}

		// SSP 7/17/03 UWT552
		//
		/// <summary>
		/// Serialization constructor/
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected RootToolsCollection( System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context ) : base( info, context )
		{

		}

		#endregion Constructor

        // MD 3/14/06 - 7.3 - Toolbar Optimization
        #region INode Members

        /// <summary>
        /// Adds the specified tool to the collection.
        /// </summary>
        /// <param name="tool"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override int Add(ToolBase tool)
        {
            // These overrides exist only to surface the base members as always browsable; behavior
            // is unchanged.
            return base.Add(tool);
        }

        /// <summary>
        /// Adds a range of tools.
        /// </summary>
        /// <param name="tools"></param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override void AddRange(ToolBase[] tools)
        {
            base.AddRange(tools);
        }

        /// <summary>
        /// Removes all the tools from the collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Removes the specified tool from the collection.
        /// </summary>
        /// <param name="tool"></param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override void Remove(ToolBase tool)
        {
            base.Remove(tool);
        }

        /// <summary>
        /// Removes the tool at the specified index from the collection.
        /// </summary>
        /// <param name="index"></param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);
        }


        /// <summary>
        /// The initial capacity to use for the internal data structure
        /// </summary>
        protected override int InitialCapacity
        {
            // Root collections start at 70 slots so a typical set of tools can be added without
            // repeated growth of the internal list.
            get { return initialCapacity; }
        }

        #endregion INode Members
		
		#region GetObjectData

		// SSP 7/17/03 UWT552
		// Added GetObjectData method and implemented ISerializable interface so we can
		// customize the serialization process.
		//
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Explicit ISerializable routes to the base GetObjectData so custom serialization
			// stays in one place.
			this.GetObjectData( info, context );
		}

		#endregion // GetObjectData
	}

	/// <summary>
	/// Collection of <see cref="ToolBase"/> composites.
	/// </summary>
	/// <remarks>
	/// <p class="body">The tools in the collection are associated with actions that the user can access 
	/// (such as cutting, pasting or saving a file). Most manually created instances of ToolsCollection will be the 
	/// <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbar.Tools"/> collection. This collection provides access to the 
	/// tools that make up a toolbar, which can be instances of the <see cref="Infragistics.Win.UltraWinToolbars.LabelTool"/>, 
	/// <see cref="Infragistics.Win.UltraWinToolbars.ButtonTool"/>, <see cref="Infragistics.Win.UltraWinToolbars.StateButtonTool"/>, 
	/// <see cref="Infragistics.Win.UltraWinToolbars.PopupMenuTool"/>, <see cref="Infragistics.Win.UltraWinToolbars.ComboBoxTool"/> 
	/// or <see cref="Infragistics.Win.UltraWinToolbars.TextBoxTool"/> cla<see cref="Infragistics.Win.UltraWinToolbars.PopupColorPickerTool"/>sses.</p>
	/// <p class="body">You can add tools to a <b>ToolsCollection</b> by either calling its <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollection.AddTool"/> method or
	/// its <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollection.Add"/> method (which is inherited from <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollectionBase"/>). 
	/// The purpose of the <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollection.Add"/> method is to allow the user to add any
	/// <b>ToolBase</b> derived instances of the classes listed above to the end of the tools collection (note, that the <i>tool</i>
	/// argument of the Add method can be a reference to the tool in the appropriate <see cref="RootToolsCollection"/> 
	/// collection of an <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>).
	/// The <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollection.AddTool"/> method takes the <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.Key"/>
	/// of the tool and adds a reference to the corresponding tool in the appropriate <see cref="RootToolsCollection"/>
	/// collection of an <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/> 
	/// to the end of the tools collection.</p>
	/// <p class="body">Tools can be removed from a ToolsCollection object using the Remove method, with
	/// a reference to the tool to remove, or the RemoveAt method with an index.</p>
	/// <p class="body">Note that this collection must have a non-null Owner. This collection is typically a 
	/// collection of a toolbar. The Tools colletion on UltraToolbar is a ToolsCollection collection. However, 
	/// some of the tools can have their own ToolsCollection collections such as the PopupMenuTool and Gallery
	/// tools.</p>
	/// </remarks>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ButtonTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.StateButtonTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.SubMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.LabelTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.TextBoxTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.MdiWindowListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.FontListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ComboBoxTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupControlContainerTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ControlContainerTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupGalleryTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.GalleryTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.RecentFilesTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.SystemMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.DockAreaTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.QuickCustomizeTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbar"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolsCollectionBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupMenuTool.Tools"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraPopupMenuBase.Tools"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbar.Tools"/>
	[Serializable]
	public class ToolsCollection : ToolsCollectionBase, ISerializable
	{
		#region Constructor

		internal ToolsCollection(IToolsCollectionOwner owner) : base(owner)
		{
			// Only a toolbar owner gets prefilled tools; popup menus and other owners start empty.
			if ( this.OwnerIsToolbar )
			{
				#region Add tear-away truncated chevron tool if present
		
				UltraToolbar ownerToolbar = (UltraToolbar)this.Owner;

				// A tear-away toolbar whose underlying tool is a popup container shows just that
				// one tool, so the bumped-tool step below is skipped by returning early.
				if ( ownerToolbar.TearawayToolOwner != null 
					&& ownerToolbar.TearawayToolOwner.UnderlyingTool != null 
					&& ownerToolbar.TearawayToolOwner.UnderlyingTool is PopupControlContainerToolBase )
				{
					this.AddHelper( ownerToolbar.TearawayToolOwner, false, -1);
					return;
				}

				#endregion // Add tear-away truncated chevron tool if present

				#region Add bumped tools if BumpedToolsOnly is sharing its tools
		
				// A bumped-tools-only toolbar mirrors every tool flagged as bumped across all root
				// toolbars, in toolbar order then tool order.
				if ( ownerToolbar.BumpedToolsOnly && ownerToolbar.RootToolbars != null )
				{
					foreach ( UltraToolbar tb in ownerToolbar.RootToolbars )
					{
						ToolEnumerator tools = tb.Tools.GetEnumerator( );

						while (tools.MoveNext())
						{
							ToolBase tool = tools.Current;

							if (tool.BumpedFromToolbar )
							{
								this.AddHelper( tool, false, -1 );
							}
						}
					}
				}
		
				#endregion // Add bumped tools if BumpedToolsOnly is sharing its tools
			}
		}

		// SSP 7/17/03 UWT552
		//
		/// <summary>
		/// Serialization constructor/
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ToolsCollection( System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context ) : base( info, context )
		{
			
		}

		#endregion Constructor

		#region GetObjectData

		// SSP 7/17/03 UWT552
		// Added GetObjectData method and implemented ISerializable interface so we can
		// customize the serialization process.
		//
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // GetObjectData


		#region AddTool

		/// <summary>
		/// Method for adding a <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> derived class instance (such as <see cref="Infragistics.Win.UltraWinToolbars.ButtonTool"/>, 
		/// <see cref="Infragistics.Win.UltraWinToolbars.StateButtonTool"/>, <see cref="Infragistics.Win.UltraWinToolbars.LabelTool"/>, <see cref="Infragistics.Win.UltraWinToolbars.TextBoxTool"/>, etc.) to this tools collection
		/// </summary>
		/// <param name="key">
		/// The unique identifier (of the <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> derived class instance) to use when locating the tool in the toolbars manager,
		/// and on the context menu, if shown
		/// </param>
		/// <returns>
		/// The <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> composite that was added to this tools collection.  If the <i>key</i>
		/// was not found in the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.Tools"/> collection of the toolbars manager,
		/// an exception will be thrown.
		/// </returns>
		/// <remarks>
		/// <p class="body">The at-run-time version of this dialog box is the toolbars customization dialog that can be invoked with the 
		/// <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbar.QuickCustomize"/> or <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.ShowQuickCustomize"/> methods.</p>
		/// </remarks>
		public ToolBase AddTool( string key )	
		{
			// Lookups go through the manager's root tools, so an unowned collection cannot resolve
			// keys; the message differs by owner kind.
			if ( null == this.ToolbarsManager )
			{
				if ( this.OwnerIsToolbar )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_85") );
				else if ( this.OwnerIsPopupMenu )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_86") );
				else
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_87") );
			}

			// find the tool in the toolbars manager root tools collection
			//
			int index = this.ToolbarsManager.Tools.IndexOf( key );

			// A key missing from the root collection throws rather than adding nothing, so callers
			// can rely on a non-null result.
			if ( index < 0 )
				throw new ArgumentException( SR.GetString("LER_Exception_10", key));

			// Add returns the new index, and indexing back returns the tool as stored in this
			// collection.
			return this[ this.Add( this.ToolbarsManager.Tools[index] ) ];
		}

		/// <summary>
		/// Method for adding more than one <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> to this tools collection
		/// </summary>
		/// <param name="keys">Array of <see cref="ToolBase"/>.Key to add to this collection</param>
		/// <remarks>
		/// <p class="body">See the <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollection.AddTool"/> method for more explanation.
		/// </p>
		/// </remarks>
		public void AddToolRange( string[] keys )
		{
			// Keys are added one by one, so an unknown key throws midway and leaves the earlier
			// keys already added.
			foreach ( string key in keys )
				this.AddTool( key );
		}

		#endregion // AddTool

		#region Clear

        // MD 3/14/06 - 7.3 - Toolbar Optimization
        #region INode Members

        /// <summary>
        /// Removes all the tools from the collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override void Clear()
        {
            base.Clear();
        }

        #endregion INode Members

		#endregion // Clear

		#region InsertTool

		/// <summary>
		/// Method for inserting a tool at a specified location in this tools collection.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="key">
		/// The unique identifier (of the tool, <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> derived class instance) to use when locating the tool in the toolbars manager,
		/// and on the context menu, if shown.</param>
		/// <returns>
		/// The <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> composite that was added to this tools collection.  If the <i>key</i>
		/// was not found in the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.Tools"/> collection of the toolbars manager,
		/// an exception will be thrown.
		/// </returns>
		/// <remarks>
		/// <p class="body">The zero-based number that identifies the location of this tool is specified with the <i>index</i> parameter. As tools
		/// are added to this tool collection, they are automatically assigned an index value by the tool collection, with each new tool added at 
		/// position <i>index</i>, pushing the previously added tool to position <i>index</i>, with the tool that was at <i>index</i> moving 
		/// up one and tools previously occupying position <i>index</i> and greater, moving up one. If you reposition one tool, the others
		/// move to maintain a zero-relative sequence.</p>
		/// </remarks>
		public ToolBase InsertTool( int index, string key )
		{
			if ( null == this.ToolbarsManager )
			{
				if ( this.OwnerIsToolbar )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_85") );
				else if ( this.OwnerIsPopupMenu )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_86") );
				else
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_87") );
			}

			// find the tool in the toolbars manager root tools collection
			//
			int toolIndex = this.ToolbarsManager.Tools.IndexOf( key );
			
			if ( toolIndex < 0 )
				throw new ArgumentException( SR.GetString("LER_Exception_10", key));

			// The same rules as AddTool apply, but the tool is placed at index instead of
			// appended.
			return this[ this.InternalInsertAt( this.ToolbarsManager.Tools[toolIndex], index, true ) ];
		}

		/// <summary>
		/// Inserts a range of tools at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="keys">
		/// Array of strings representing the unique identifier (of the tool, <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> 
		/// derived class instance) to use when locating the tool in the toolbars manager, and on the context menu, if shown. If a 
		/// <i>key</i> is not found in the the toolbars manager, the request will be ignored.</param>
		/// <remarks>
		/// <p class="body">The zero-based number that identifies the location of this tool is specified with the <i>index</i> parameter. As tools
		/// are added to this tool collection, they are automatically assigned an index value by the tool collection, with each new tool added at 
		/// position <i>index</i>, pushing the previously added tool to position <i>index</i>, with the tool that was at <i>index</i> moving 
		/// up one and tools previously occupying position <i>index</i> and greater, moving up one. If you reposition one tool, the others
		/// move to maintain a zero-relative sequence.</p>
		/// </remarks>
		public void InsertToolRange( int index, string[] keys )
		{
			foreach ( string key in keys )
			{
				// Incrementing index keeps the keys in array order, e.g. keys A,B at index 2 end
				// at positions 2 and 3.
				this.InsertTool(index++, key);
			}
		}

		#endregion // InsertTool

        // MD 3/14/06 - 7.3 - Toolbar Optimization
        #region INode Members - Obsolete Virtual Members

        /// <summary>
        /// Removes the specified tool from the collection.
        /// </summary>
        /// <param name="tool"></param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override void Remove(ToolBase tool)
        {
            base.Remove(tool);
        }

        /// <summary>
        /// Removes the tool at the specified index from the collection.
        /// </summary>
        /// <param name="index"></param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);
        }

        #endregion INode Members - Obsolete Virtual Members


		#region GetNextTool

		// SSP 8/25/08 BR35560
		// Added optional recentlyUsedToolsOnly paramter to GetNextTool and GetPreviousTool methods.
		// 
		internal ToolBase GetNextTool( ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly, bool recentlyUsedToolsOnly, bool wrapAround )
		{
			// -1 marks "no start tool", which below means begin at the system menu or the first
			// tool.
			int startIndex = -1;

			if ( null != startAtTool )
			{
				// If the tool is a system menu tool, then next tool is the first tool in the current collection
				//
				if ( startAtTool is SystemMenuTool )
					startIndex = 0;
				else if ( startAtTool is QuickCustomizeTool ) // There is no next tool after QC tool.
					return wrapAround ? this.GetNextTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
				else
					startIndex = this.IndexOf( startAtTool ) + 1;
			}

			UltraToolbar toolbar = this.Owner as UltraToolbar;

			// With no start tool, a toolbar showing the system menu returns it first, since it
			// precedes every tool.
			if ( startIndex < 0 )
			{
				// If system menu is present, return the system menu tool
				//
				if ( toolbar != null && toolbar.ShowSystemMenu )
					return this.ToolbarsManager.SystemMenu;

				startIndex = 0;
			}

			for ( int i = startIndex; i < this.Count; i++ )
			{
				ToolBase tool = this[i];

                // MD 8/4/07
                // Since the ButtonTool do not hide themselves to the IDE itself, we need to use the 
                // ResolvedVisibility when checking for visible tools.
				if ( !visibleToolsOnly || tool.VisibleResolved )
				{
					// Selectable means both enabled and able to take activation; either one false
					// skips the tool.
					if ( !selectableToolsOnly || tool.EnabledResolved && tool.CanActivate )
					{
						if ( !recentlyUsedToolsOnly || tool.RecentlyUsedResolved )
                        {
							return tool;
                        }
					}
				}
			}

			// There is no next tool. At the end of the toolbar, If this
			// is a toolbar's collection, then return the quick customize
			// tool.
			//
			if ( toolbar != null && toolbar.ShowQuickCustomizeTool )
				return toolbar.QuickCustomizeTool;

			// Wrapping restarts from the beginning once, with wrapAround false so the recursion
			// cannot loop; a search that already started at 0 has covered everything and returns
			// null.
			return wrapAround && startIndex > 0 
				? this.GetNextTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
		}

		internal ToolBase GetPreviousTool( ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly, bool recentlyUsedToolsOnly, bool wrapAround )
		{
			// Default start is the last tool, used for a null start tool and for the quick
			// customize tool.
			int startIndex = this.Count - 1;

			UltraToolbar toolbar = this.Owner as UltraToolbar;

			if ( null != startAtTool )
			{
				// SSP 8/25/03
				// If the startAt tool is the system menu tool, then there is no previous tool
				// to it.
				//
				if ( startAtTool is SystemMenuTool )
					return wrapAround ? this.GetPreviousTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
				// SSP 8/25/03
				// If the start at tool is the quick customize tool then the last tool is the
				// normal last tool in the collection just like if we had passed null for
				// startAtTool.
				//
				else if ( startAtTool is QuickCustomizeTool )
				{
				}
				else 
					startIndex = this.IndexOf( startAtTool ) - 1;
			}
			// If there is no tool preceding the quick customize tool
			//
			else if (  toolbar != null && toolbar.ShowQuickCustomizeTool )
				return toolbar.QuickCustomizeTool;

			// Scans backwards; a start tool not in this collection gives IndexOf -1, so startIndex
			// is -2 and the loop runs zero times.
			for ( int i = startIndex; i >= 0; i-- )
			{
				ToolBase tool = this[i];

                // MD 8/4/07
                // Since the ButtonTool do not hide themselves to the IDE itself, we need to use the 
                // ResolvedVisibility when checking for visible tools.
				if ( !visibleToolsOnly || tool.VisibleResolved )
				{
					if ( !selectableToolsOnly || tool.EnabledResolved && tool.CanActivate )
					{
						if ( !recentlyUsedToolsOnly || tool.RecentlyUsedResolved )
                        {
							return tool;
                        }
					}
				}
			}

			// There is no next tool.
			//
			if ( toolbar != null && toolbar.ShowSystemMenu )
				return this.ToolbarsManager.SystemMenu;

			// Wrap restarts from the end once; if the search began at the last tool it already
			// covered the list.
			return wrapAround && startIndex < this.Count - 1 
				? this.GetPreviousTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
		}

		#endregion // GetNextTool
	}

	/// <summary>
	/// Collection of <see cref="ToolBase"/> composites.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ButtonTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.StateButtonTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.SubMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.LabelTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.TextBoxTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.MdiWindowListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.FontListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ComboBoxTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupControlContainerTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ControlContainerTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupGalleryTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.GalleryTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.RecentFilesTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.SystemMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.DockAreaTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.QuickCustomizeTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbar"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolsCollectionBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupMenuTool.Tools"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraPopupMenuBase.Tools"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbar.Tools"/>
	[Serializable]
	public class MergedToolsCollection : ToolsCollectionBase, ISerializable
	{
		#region Constructor

		internal MergedToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{
		}

		// SSP 7/17/03 UWT552
		//
		/// <summary>
		/// Serialization constructor/
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected MergedToolsCollection( System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context ) : base( info, context )
		{

		}

		#endregion Constructor

		#region GetObjectData

		// SSP 7/17/03 UWT552
		// Added GetObjectData method and implemented ISerializable interface so we can
		// customize the serialization process.
		//
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // GetObjectData

		// JDN 11/13/04 Added logic to save/load a merged toolscollection
		internal System.Collections.ArrayList CloneIntoArrayList()
		{
			// Returns a shallow copy of the list so saving can hold a snapshot while the
			// collection changes.
			return this.List.Clone() as System.Collections.ArrayList;
		}

		// SSP 12/2/03 UWT731
		// Added an indexer that lets you look up a tool by key, type and owner.
		//
		internal ToolBase this[ string keyLowercaseInterned, ToolTypeID toolType ]
		{
			get
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					ToolBase tool = this[i];
					// Reference equality works only because keys are passed lowercased and
					// interned; an uninterned string never matches.
					if ( object.ReferenceEquals(((IKeyedSubObjectEx)tool).KeyLowercaseInterned, keyLowercaseInterned ) 
						&& tool.UnderlyingToolTypeID == toolType )
						return tool;
				}

				return null;
			}
		}
	}
}
