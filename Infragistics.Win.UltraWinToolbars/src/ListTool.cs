/*
 * Implements a tool that holds a collection of items. On a popup menu it appears as one entry per
 * item, plus an optional overflow entry that opens a dialog listing every item. Its settings sit
 * in an extra shared-props object reached through SharedProps, while per-instance fields record
 * what the last menu build added. AddListItemsToAgent fills a menu agent with command entries,
 * item entries and the overflow entry, and the accessibility members use those counts to map child
 * positions back to item or command indices. Binary deserialization parks values in a holder that
 * Initialize later copies into the shared props. A nested accessible object represents each menu
 * entry, and a type converter lets designers rebuild the tool from its key.
 */
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Runtime.Serialization; 
	using System.ComponentModel;
	using System.Reflection;
    using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Globalization;

	/// <summary>
	/// Apart from the menu-build bookkeeping below, ListTool keeps no setting in its own fields.
	/// Every public property forwards to ExtraSharedProps, which is built against the root tool
	/// when one exists.
	/// </summary>
	[Serializable()]
	[TypeConverterAttribute(typeof(Infragistics.Win.UltraWinToolbars.ListTool.ListToolConverter))]
    public class ListTool : Infragistics.Win.UltraWinToolbars.ToolBase, ISerializable
    {
		#region Private Members

		/// <summary>
		/// Holds values read by the deserialization constructor until Initialize copies them into
		/// the shared props and sets this back to null. A non-null value means deserialized
		/// settings are still waiting to be applied.
		/// </summary>
		ListTool.ListToolExtraSharedProps serializedProps = null;
		/// <summary>
		/// Index of the list item whose appearance is being resolved, with -1 meaning none.
		/// ResolveAppearance(int, ...) sets it only for the length of one resolution so that
		/// ResolveAppearancePhase can merge that item's appearance.
		/// </summary>
		private int itemToResolve = -1;

        /// <summary>
        /// Number of MDI command entries the last AddListItemsToAgent call put on the menu.
        /// Accessible child positions 0 up to this value minus 1 are commands.
        /// </summary>
        private int		commandsAddedToAgent = 0;
        /// <summary>
        /// Number of ordinary item entries the last build added. These follow the commands in
        /// accessible child order.
        /// </summary>
        private int		itemsAddedToAgent = 0;
        /// <summary>
        /// True when the last build appended the overflow entry, which is then the final accessible
        /// child.
        /// </summary>
        private bool	moreToolsItemAddedToAgent = false;
        /// <summary>
        /// Accessible object for the overflow entry, created on first request in GetAccessibleChild
        /// and reused afterwards.
        /// </summary>
        private AccessibleObject moreToolsAccessibleObject = null;
        /// <summary>
        /// Six-slot cache of accessible objects for command entries, indexed by the absolute
        /// command index minus 3.
        /// </summary>
        private AccessibleObject[] commandAccessibleObjects = null;
        /// <summary>
        /// Command indices in the order they were added to the menu, so position i holds the
        /// command shown as accessible child i.
        /// </summary>
        private int[] commandsAddedIndices = null;
		
		#endregion //Private Members

        /// <summary>
        /// Constructor used by code and by the InstanceDescriptor from ListToolConverter. Only the
        /// key is taken here, and all other settings are assigned afterwards.
        /// </summary>
        public ListTool( String key )
            : base( key )
        {}

		#region Constructors

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">SerializationInfo object.</param>
		/// <param name="context">StreamingContext describing source of serialization.</param>
		protected ListTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{		
			// Starting without a holder means SerializedProps creates one only when a recognised
			// entry appears. If the stream holds none of these names, Initialize finds null and
			// leaves the shared props untouched.
			this.serializedProps = null;

			this.itemToResolve =  -1;

			// Iterate through the serialization info object and de-serialize 
			// each serialized setting.
			//
			foreach( SerializationEntry entry in info )
			{
				// Entry names match the ones written by GetObjectData. Entries with any other name
				// are ignored by this switch.
				switch ( entry.Name )
				{
					// The deserialized collection is kept unattached here; Initialize later binds
					// it to this tool and hooks its change event.
					case "ListToolItems" :
						this.SerializedProps.listToolItems = (ListToolItemsCollection)
							Utils.DeserializeProperty( entry, typeof(ListToolItemsCollection), null );
						break;
					case "MaxItemsToDisplay" :
						this.SerializedProps.maxItemsToDisplay =
							(int)Utils.DeserializeProperty( entry,
							typeof(int), this.MaxItemsToDisplay );
						break;
					case "MoreItemsText" :
						this.SerializedProps.moreItemsText =
							(string)Utils.DeserializeProperty( entry,
							typeof(string), this.MoreItemsText );

						break;
					case "DisplayCheckmark" :
						this.SerializedProps.displayCheckmark =
							(bool)Utils.DeserializeProperty( entry,
							typeof(bool), this.DisplayCheckmark );
						break;
				}
			}
		}

		#endregion //Constructors

		#region ISerializable.GetObjectData

		/// <summary>
		/// Explicit interface implementation that routes to the overridable protected
		/// GetObjectData, so derived tools extend serialization by overriding that method.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData( info, context );
		}

		#endregion // ISerializable.GetObjectData
        
		#region DisplayCheckmark
		
		/// <summary>
		/// Indicates whether to display a checkmark next to the item that is currently selected.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ListTool_P_DisplayCheckmark") ]
		public bool DisplayCheckmark
		{ 
			get
			{
				return this.ExtraSharedProps.DisplayCheckmark;
			}
			
			set
			{
				// The shared-props setter returns early on an unchanged value. Otherwise it calls
				// VerifyCanBeModified and raises a DisplayCheckmark change notification.
				this.ExtraSharedProps.DisplayCheckmark = value;
			}
		}

		/// <summary>
		/// Determines whether the DisplayCheckmark property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayCheckmark()
		{
			// True is the default, matching the initial displayCheckmark field in
			// ListToolExtraSharedProps and ResetDisplayCheckmark.
			bool defaultDisplayCheckmark = true;
			// Only the root tool persists the shared settings, so non-root instances never write
			// them.
			return this.IsRootTool && this.DisplayCheckmark != defaultDisplayCheckmark;
		}

		/// <summary>
		/// Resets DisplayCheckmark to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDisplayCheckmark()
		{
			this.DisplayCheckmark = true;
		}

		#endregion //DisplayCheckmark
		
		#region ListToolItems
		
		/// <summary>
		/// Returns the collection of items contained within the ListTool.
		/// </summary>
		[ LocalizedDescription("LD_ListTool_P_ListToolItems") ]
		[ LocalizedCategory("LC_Data") ]   
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public ListToolItemsCollection ListToolItems
		{ 
			get
			{
				// The shared props create the collection on first access, so this getter does not
				// return null.
				return this.ExtraSharedProps.ListToolItems;
			}
		}

		/// <summary>
		/// Determines whether the ListToolItems property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected virtual bool ShouldSerializeListToolItems()
		{
			// An empty collection is not persisted, so a stream written from a tool with no items
			// carries no ListToolItems entry.
			if ( this.IsRootTool && null != this.ListToolItems && this.ListToolItems.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets ListToolItems to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetListToolItems()
		{
			// VerifyCanBeModified runs before the clear, as it does in the shared-props setters.
			this.VerifyCanBeModified();
			this.ExtraSharedProps.ListToolItems.Clear();
		}
		
		#endregion //ListToolItems
		
		#region MaxItemsToDisplay
		
		/// <summary>
		/// Indicates the maximum number of items to display.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to 0, all items will be displayed, so long as the client has enough space to view. 
		/// The ListTool also contains a <see cref="MoreItemsText"/> which, if the number of items will not all fit in the client space, will provide the user 
		/// with a method by which to select an item from the entire collection of items.</p>
		/// <seealso cref="MoreItemsText"/>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ListTool_P_MaxItemsToDisplay") ]
		public int MaxItemsToDisplay
		{ 
			get
			{
				return this.ExtraSharedProps.MaxItemsToDisplay;
			}
			
			set
			{
				// Zero means no limit; AddListItemsToAgent then adds every item and never appends
				// the overflow entry.
				this.ExtraSharedProps.MaxItemsToDisplay = value;
			}
		}

		/// <summary>
		/// Determines whether the MaxItemsToDisplay property should be persisted. 
		/// </summary>
		protected bool ShouldSerializeMaxItemsToDisplay()
		{
			// Zero is the default, matching the initial maxItemsToDisplay field and
			// ResetMaxItemsToDisplay.
			return this.IsRootTool && this.MaxItemsToDisplay != 0;
		}

		/// <summary>
		/// Resets MaxItemsToDisplay to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxItemsToDisplay()
		{
			this.MaxItemsToDisplay = 0;
		}
		
		#endregion //MaxItemsToDisplay
		
		#region MoreItemsText
		
		/// <summary>
		/// Indicates the text that appears in the dropdown when additional items must be selected using the MorenItems dialog.
		/// </summary>
		[ LocalizedDescription("LD_ListTool_P_MoreItemsText") ]
		[ LocalizedCategory("LC_Data") ]
		public string MoreItemsText
		{ 
			get
			{
				return this.ExtraSharedProps.MoreItemsText;
			}
			set
			{
				this.ExtraSharedProps.MoreItemsText = value;
			}
		}

		/// <summary>
		/// Determines whether the MoreItemsText property should be persisted
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeMoreItemsText()
		{
			// Compares with the virtual DefaultMoreItemsText, so a derived tool's own default
			// prompt is treated as unchanged and not persisted.
			return this.IsRootTool && this.MoreItemsText != this.DefaultMoreItemsText; 
			
		}

		/// <summary>
		/// Resets MoreItemsText to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMoreItemsText()
		{
            // Uses the virtual default rather than a fixed string, so resetting gives each derived
            // tool its own prompt.
            this.MoreItemsText = this.DefaultMoreItemsText;
		}

		#endregion //MoreItemsText

        #region SelectedItem

		/// <summary>
		/// Returns the current selected item.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public ListToolItem SelectedItem
		{ 
			get
			{
				// The shared getter already clamps the index to Count - 1, so this check mainly
				// filters -1, which includes the empty-list case.
				if ( SelectedItemIndex > -1 && SelectedItemIndex < ListToolItems.Count )
				{
					return ListToolItems[this.SelectedItemIndex];
				}
				else
				{
					// Writes -1 back when there is no valid item. With DisplayCheckmark on, the
					// setter's toggle compares -1 with -1 and stores -1 again, and the ToolClick
					// check rejects -1, so no event fires.
					SelectedItemIndex = -1;
					return null;
				}
			}
		}

		#endregion //SelectedItem
		
		#region SelectedItemIndex
		
		/// <summary>
		/// Indicates the index of the current selected item.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public virtual int SelectedItemIndex
		{ 
			get
			{
				return this.ExtraSharedProps.SelectedItemIndex;
			}
			set
			{
				// With checkmarks shown, choosing the selected item again clears the selection.
				// Example: with index 2 selected, setting 2 stores -1, while setting 3 instead
				// stores 3.
				if ( this.DisplayCheckmark )
				{
					if ( this.ExtraSharedProps.SelectedItemIndex == value )
						this.ExtraSharedProps.SelectedItemIndex = -1;
					else
						this.ExtraSharedProps.SelectedItemIndex = value;
				}
				else
				{
					// Without checkmarks, a repeated selection keeps the same index.
					this.ExtraSharedProps.SelectedItemIndex = value;
				}

				// ToolClick uses the value passed in, not the stored index, so unchecking item 2
				// still reports item 2 as clicked. No event fires before the manager is
				// initialized or for indexes outside the list.
				if ( this.ToolbarsManager != null &&
					 this.ToolbarsManager.Initialized &&
					 value > -1 && value < this.ListToolItems.Count )
				{
					ToolClickEventArgs e = new ToolClickEventArgs( this, this.ListToolItems[ value ] );

					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolClick, e );
				}

			}
		}

		#endregion //SelectedItemIndex
        
		#region Base Class Overrides

            #region DefaultMoreItemsText
            /// <summary>
            /// Indicates the default value for the prompt MoreItemsText property.
            /// </summary>
            /// <remarks>
            /// <p class="body">This property was implemented to allow the PopupColorPicker to have a different default value than the MoreItemsText property.</p>
            /// <seealso cref="ListTool.MoreItemsText"/>
            /// </remarks>
            protected internal virtual string DefaultMoreItemsText
            {
                get 
                {
                    // Looks up the localized prompt by resource name on every read.
                    // ListToolExtraSharedProps copies it into moreItemsText when it is created.
                    return Infragistics.Shared.SR.GetString("MoreItemsPrompt");
                }
            }

            #endregion // DefaultMoreItemsText

            #region IsListItemsCollectionReadOnly

            /// <summary>
            /// Returns whether the collection of list tool items is read only.
            /// </summary>
            protected internal virtual bool IsListItemsCollectionReadOnly
            {
                get
                {
                    // Reports the item collection as editable; the property is virtual so a
                    // derived tool can answer differently.
                    return false;
                }
            }
            
            #endregion //IsListItemsCollectionReadOnly

			#region SerializedProps

			private ListToolExtraSharedProps SerializedProps
			{
				get
				{
					// Created on demand, so the deserialization constructor allocates a holder
					// only when it meets a recognised entry.
					if ( null == this.serializedProps )
						this.serializedProps = new ListToolExtraSharedProps( this );

					return this.serializedProps;
				}
			}
			#endregion //SerializedProps

			#region Reset

		/// <summary>
		/// Resets all properties and collections to their default values.
		/// </summary>
		public override void Reset()
		{            
			// Base settings are reset first, then the list items, the item limit and the overflow
			// text.
			base.Reset();

            this.ResetListToolItems();
			this.ResetMaxItemsToDisplay();
			this.ResetMoreItemsText();
		}
		#endregion //Reset
        
            #region ResolveAppearance

        /// <summary>
        /// Overridden. Adds a phase to the ResolveAppearance method to also provide the ability to resolve the listItemIndex appearance
        /// </summary>
        /// <param name="listItemIndex">List Item Index</param>
        /// <param name="appearance">AppearanceData to reflect the resolved apperance</param>
        /// <param name="requestedProps">Flags indicating which properties of the AppearanceData structure to resolve</param>
        /// <param name="drawAsActive">Indicates whether the UIElement associated with the tool is being drawn as active</param>
        /// <param name="drawAsPressed">Indicates whether the UIElement associated with the tool is being drawn pressed</param>
        public void ResolveAppearance(int listItemIndex, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed)
        {
            // The item index is stored in a field because the base ResolveAppearance signature has
            // no item parameter; ResolveAppearancePhase reads it during the call.
            this.itemToResolve = listItemIndex;
            this.ResolveAppearance(ref appearance, ref requestedProps, drawAsActive, drawAsPressed);
            // Cleared afterwards so later resolutions for the tool itself do not pick up this
            // item's appearance.
            this.itemToResolve = -1;
        }
            #endregion // ResolveAppearance

        #region AddListItemsToAgent

        internal void AddListItemsToAgent( MenuAgentBase menuAgent, ToolBase toolInMenu, bool isTabbedMdi )
        {
            // With no agent nothing is built, and the counts from the previous build stay as they
            // were.
            if ( null == menuAgent )
                return;

            MenuItemBase	menuItem = null;
            
            // The counters are reset before building so the accessibility members describe only
            // this menu build.
            this.moreToolsItemAddedToAgent = false;
            this.commandsAddedToAgent = 0;
            this.itemsAddedToAgent = 0;

            if ( this is MdiWindowListTool )
            {
                MdiWindowListTool		tool = this as MdiWindowListTool;
                
                // RefreshWindowList runs before the item loop below reads ListToolItems.
                tool.RefreshWindowList();
                
                // In tabbed MDI only the close-windows command can be added; the arrange, cascade,
                // tile and minimize entries are skipped.
                if ( isTabbedMdi == false )
                {
                    // A command is added when its display style includes the menu, either alone or
                    // together with the dialog.
                    if ( tool.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || 
                         tool.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
                        this.AddCommandToAgentHelper( menuAgent, toolInMenu, MdiWindowListTool.ARRANGE_ICONS_COMMAND );
                }

                if ( isTabbedMdi == false )
                {
                    if ( tool.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || 
                         tool.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
                        this.AddCommandToAgentHelper( menuAgent, toolInMenu, MdiWindowListTool.CASCADE_COMMAND );
                }

                // The close-windows command is checked whatever the value of isTabbedMdi.
                if ( tool.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || 
                     tool.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
                    this.AddCommandToAgentHelper( menuAgent, toolInMenu, MdiWindowListTool.CLOSE_WINDOWS );

                if ( isTabbedMdi == false )
                {
                    if ( tool.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || 
                         tool.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
                        this.AddCommandToAgentHelper( menuAgent, toolInMenu, MdiWindowListTool.TILE_HORIZONTAL_COMMAND );
                }

                if ( isTabbedMdi == false )
                {
                    if ( tool.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || 
                         tool.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
                        this.AddCommandToAgentHelper( menuAgent, toolInMenu, MdiWindowListTool.TILE_VERTICAL_COMMAND );
                }

                if ( isTabbedMdi == false )
                {
                    if ( tool.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || 
                         tool.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
                        this.AddCommandToAgentHelper( menuAgent, toolInMenu, MdiWindowListTool.MINIMIZE_WINDOWS );
                }
            }

            // Zero means no limit. Example: MaxItemsToDisplay 5 with 8 items adds items 0 to 4
            // and, because 8 > 5, the overflow entry. MaxItemsToDisplay 0 with 8 items adds all 8
            // and no overflow entry.
            int maxItems = this.MaxItemsToDisplay == 0 ? this.ListToolItems.Count : this.MaxItemsToDisplay;
            // Math.Min keeps the loop inside the collection when the limit exceeds the item count,
            // for example a limit of 10 with 3 items adds 3.
            for ( int i = 0, count = Math.Min( maxItems, this.ListToolItems.Count ); i < count; i++ )
            {
                // Each entry carries the item position as its index, which the accessible code
                // later reads back through ListToolItemIndex.
                menuItem = new ListToolMenuItem( toolInMenu, i );
                menuAgent.MenuItems.Add( menuItem );
                this.itemsAddedToAgent++;
            }

            if ( this.ListToolItems.Count > maxItems )
            {
                // ListToolItem.MORE_ITEMS_INDEX marks the "more items" entry, which DoDefaultActionForItem
                // and GetItemText recognise.
                menuItem = new ListToolMenuItem( toolInMenu, ListToolItem.MORE_ITEMS_INDEX );
                menuAgent.MenuItems.Add( menuItem );

                // Recorded so that AccessibleChildCount includes the overflow entry and
                // GetAccessibleChild can return it.
                this.moreToolsItemAddedToAgent = true;
            }
        }

        private void AddCommandToAgentHelper( MenuAgentBase menuAgent, ToolBase toolInMenu, int commandIndex )
        {
            // Command entries carry the command constant as their index. GetAccessibleIndex and
            // DoDefaultActionForItem reach commands only through their negative-index branches.
            // The first command of a build is flagged ForceFirstInGroup so it starts its own
            // group.
            MenuItemBase	menuItem = new ListToolMenuItem( toolInMenu, commandIndex );

            ((ListToolMenuItem)menuItem).ForceFirstInGroup = this.commandsAddedToAgent == 0;
            menuAgent.MenuItems.Add( menuItem );

            // The array has six slots, one for each command the build can add. On later builds,
            // the first command of the build zeroes the old entries before writing.
            if ( this.commandsAddedIndices == null )
                this.commandsAddedIndices = new int[ 6 ];
            else if ( this.commandsAddedToAgent == 0 )
                for ( int i = 0; i < 6; i++ )
                    this.commandsAddedIndices[i] = 0;

            // The position in the array equals the command's accessible child position, which
            // GetAccessibleIndex searches and GetAccessibleChild reads.
            this.commandsAddedIndices[ this.commandsAddedToAgent ] = commandIndex;
            this.commandsAddedToAgent++;
        }

        #endregion //AddListItemsToAgent

        #region DoDefaultActionForItem

        /// <summary>
        /// Dispatches on the index. Non-negative values select an item and the overflow marker
        /// opens a dialog. Other negative values run an MDI command when the underlying tool is an
        /// MdiWindowListTool.
        /// </summary>
        internal virtual void DoDefaultActionForItem(int itemIndex)
        {
            if (itemIndex >= 0)
            {
                // A non-negative index past the end of the list falls through and does nothing.
                if (itemIndex < this.ListToolItems.Count)
                {
                    // Selection goes through the property so that checkmark toggling and the
                    // ToolClick event apply.
                    this.SelectedItemIndex = itemIndex;
                    return;
                }
            }
            else if (itemIndex == ListToolItem.MORE_ITEMS_INDEX)
            {
                // The BeforeDisplayMoreItemsDialog event lets handlers set Cancel to suppress the
                // dialog.
                CancelableToolEventArgs e = new CancelableToolEventArgs(this);

                
                this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeDisplayMoreItemsDialog, e);

                if (e.Cancel == false)
                {
                    // An MDI window list gets the window dialog, and if that dialog reports a
                    // window to activate, its index is selected, which raises ToolClick. Other
                    // tools get the general item dialog, whose result is not read here.
                    if (this.UnderlyingTool != null && this.UnderlyingTool is MdiWindowListTool)
                    {
                        MoreWindowsDialog dlg = new MoreWindowsDialog(this.ToolbarsManagerInControl, this.UnderlyingTool as MdiWindowListTool);
                        dlg.StartPosition = FormStartPosition.CenterParent;
                        // Shown modally and centred on the container found for the manager's
                        // control.
                        dlg.ShowDialog(this.ToolbarsManagerInControl.FindContainer());

                        if (dlg.IndexToActivate != -1)
                        {
                            this.SelectedItemIndex = dlg.IndexToActivate;
                            return;
                        }
                    }
                    else
                    {
                        MoreItemsDialog dlg = new MoreItemsDialog(this.ToolbarsManagerInControl, this);
                        dlg.StartPosition = FormStartPosition.CenterParent;
                        dlg.ShowDialog(this.ToolbarsManagerInControl.FindContainer());
                    }
                }
            }
            else if ( this.UnderlyingTool is MdiWindowListTool )
            {
                // Each command constant maps to one window operation; an unrecognised negative
                // index does nothing.
                MdiWindowListTool	mdiTool = this.UnderlyingTool as MdiWindowListTool;

                switch ( itemIndex )
                {
                    case MdiWindowListTool.ARRANGE_ICONS_COMMAND :
                        mdiTool.ArrangeIcons();
                        break;
                    case MdiWindowListTool.CASCADE_COMMAND :
                        mdiTool.CascadeWindows();
                        break;
                    case MdiWindowListTool.CLOSE_WINDOWS :
                        mdiTool.CloseAllWindows();
                        break;
                    case MdiWindowListTool.TILE_HORIZONTAL_COMMAND :
                        mdiTool.TileWindowsHorizontally();
                        break;
                    case MdiWindowListTool.TILE_VERTICAL_COMMAND :
                        mdiTool.TileWindowsVertically();
                        break;
                    case MdiWindowListTool.MINIMIZE_WINDOWS :
                        mdiTool.MinimizeAllWindows();
                        break;
                }
            }
        }

        #endregion //DoDefaultActionForItem

        #region GetAccessibleIndex

        /// <summary>
        /// Maps an item index to its accessible child position, based on the last menu build.
        /// Example: with 2 commands and 5 items, item 3 maps to 5, the overflow marker maps to 7,
        /// and a command maps to its position 0 or 1 in commandsAddedIndices.
        /// </summary>
        internal int GetAccessibleIndex( int listItemIndex )
        {
            if ( listItemIndex >= 0 )
                return this.commandsAddedToAgent + listItemIndex;
            else if ( listItemIndex == ListToolItem.MORE_ITEMS_INDEX )
                return this.commandsAddedToAgent + this.itemsAddedToAgent;
            else
            {
                // The result falls back to 0 when no command array exists yet and when the command
                // is not found.
                if ( this.commandsAddedIndices == null )
                    return 0;

                for ( int i = 0; i < this.commandsAddedIndices.Length; i++ )
                {
                    if ( this.commandsAddedIndices[i] == listItemIndex )
                        return i;
                }

                return 0;
            }
        }

        #endregion //GetAccessibleIndex

        #region GetItemText

        /// <summary>
        /// Items return their own text, command indices return localized command names, the
        /// overflow marker returns MoreItemsText, and any other index returns an empty string.
        /// </summary>
        internal string GetItemText(int itemIndex)
        {
            if ( itemIndex >=0 && itemIndex < this.ListToolItems.Count )
                return this.ListToolItems[ itemIndex ].Text;
            else
                switch ( itemIndex )
                {
                    case Infragistics.Win.UltraWinToolbars.MdiWindowListTool.ARRANGE_ICONS_COMMAND:
                        return Infragistics.Shared.SR.GetString("MdiCommandArrangeIcons");

                    case Infragistics.Win.UltraWinToolbars.MdiWindowListTool.CASCADE_COMMAND:
                        return Infragistics.Shared.SR.GetString("MdiCommandCascade");

                    case Infragistics.Win.UltraWinToolbars.MdiWindowListTool.CLOSE_WINDOWS:
                        return Infragistics.Shared.SR.GetString("MdiCommandCloseWindows");

                    case Infragistics.Win.UltraWinToolbars.MdiWindowListTool.TILE_HORIZONTAL_COMMAND:
                        return Infragistics.Shared.SR.GetString("MdiCommandTileHorizontal");

                    case Infragistics.Win.UltraWinToolbars.MdiWindowListTool.TILE_VERTICAL_COMMAND:
                        return Infragistics.Shared.SR.GetString("MdiCommandTileVertical");

                    case Infragistics.Win.UltraWinToolbars.MdiWindowListTool.MINIMIZE_WINDOWS:
                        return Infragistics.Shared.SR.GetString("MdiCommandMinimizeWindows");

                    case Infragistics.Win.UltraWinToolbars.ListToolItem.MORE_ITEMS_INDEX:
                        return this.MoreItemsText;

                    default:
                        return "";
                }
        }

        #endregion //GetItemText
        
        #region AccessibleChildCount

        /// <summary>
        /// Follows the same order as GetAccessibleChild: commands, then items, then one overflow
        /// entry. Example: 2 commands, 5 items and an overflow entry give 8 children.
        /// </summary>
        protected override int AccessibleChildCount { get { return this.commandsAddedToAgent + this.itemsAddedToAgent + (this.moreToolsItemAddedToAgent ? 1 : 0); } }

        #endregion AccessibleChildCount
        
		#region Bounds

		/// <summary>
		/// Returns the rect bounding the tool on the screen.
		/// </summary>
		public override System.Drawing.Rectangle Bounds
		{
			get
			{
				UIElement element = this.UIElement;

				// first make sure we have a ui element
				//
				if (element == null)
					return Rectangle.Empty;

				// in rare situations the aggregated rect may be 
				// passed then rect of the parent - if we accept it,
				// we could later try to convert back to client and
				// that could result in an exception
				//
				Rectangle rect = element.Rect;

				// get the next element on the collection - it should be
				// the separator if any. NOTE: we are not using the Next
				// method because it will navigate the tree and if the 
				// we have a group containing say 5 buttons and it is the
				// first element then the 5 th iteration will get the 
				// parent and try to find the next child well the child
				// is we are already at that object since it is the first
				// child and its next sibling wouldn't be the first child
				// of another element.
				//
				foreach (UIElement sibling in element.Parent.ChildElements)
				{
					// skip the element we already handled
					//
					if (sibling == element)
						continue;
					
					// otherwise check for a tool context
					//
					ToolBase sr = sibling.GetContext(typeof(ToolBase), false) as ToolBase;

					// see if its the same element
					//
					if (sr != null && sr.UnderlyingTool == this)
						rect = Rectangle.Union(rect, sibling.Rect);
				}

				// By this point rect has grown from the tool's own element to include every
				// sibling whose tool context has this tool as its underlying tool. An empty result
				// is returned without converting it to screen coordinates.
				if (rect.IsEmpty)
					return rect;

				// Any exception from the screen conversion yields Rectangle.Empty instead of
				// propagating.
				try
				{
					return element.Control.RectangleToScreen(rect);
				}
				catch (Exception)
				{
					return Rectangle.Empty;
				}
			}
		}

		#endregion //Bounds

        #region Clone

        protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The clone is built through the key constructor. InitializeFrom then copies the base
			// state and, unless cloneNewInstance is true, the list settings and cloned items.
			ListTool    clonedTool = new ListTool( this.Key );
            
			clonedTool.InitializeFrom( this, cloneNewInstance );

			return clonedTool;
		}

        #endregion //Clone
        
		#region DefaultAccessibleRole
		
		/// <summary>
		/// Exposed to accessibility clients as a list, and each entry object reports the ListItem
		/// role.
		/// </summary>
		protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole { get { return System.Windows.Forms.AccessibleRole.List; } }
		
		#endregion //DefaultAccessibleRole
		
		#region DefaultAction
		
		/// <summary>
		/// The list itself has no default action; each per-entry accessible object supplies its
		/// own.
		/// </summary>
		protected override string DefaultAction { get { return null; } }
		
		#endregion //DefaultAction

		#region GetAccessibleChild
		
		protected override System.Windows.Forms.AccessibleObject GetAccessibleChild(int index)
		{
            // Children are ordered as commands, then items, then the overflow entry, using the
            // counts from the last AddListItemsToAgent.
            if (index < 0)
                return null;

            if (index < this.commandsAddedToAgent)
            {
                int listIndex = 0;
                
                if ( this.commandsAddedIndices != null )
                    listIndex = this.commandsAddedIndices[ index ];

                // Command indices lie below MORE_ITEMS_INDEX. The cache slot is
                // Math.Abs(listIndex) - 3, which has to fall within the six slots for every
                // command constant.
                if ( listIndex < ListToolItem.MORE_ITEMS_INDEX )
                {
                    if ( this.commandAccessibleObjects == null )
                        this.commandAccessibleObjects = new AccessibleObject[ 6 ];

                    int	objectIndex = Math.Abs( listIndex ) - 3;
                
                    // Each command's object is created once and reused, so repeated requests
                    // return the same instance.
                    if ( this.commandAccessibleObjects[ objectIndex ] == null )
                        this.commandAccessibleObjects[ objectIndex ] = new ListToolItemAccessibleObject( this, listIndex ).AccessibleObject;

                    return this.commandAccessibleObjects[ objectIndex ];
                }
            }
            else
            {
                // Rebases the position past the commands; with 2 commands, child 2 becomes item 0.
                index -= this.commandsAddedToAgent;

                // Item children come from each ListToolItem's own accessibility object. Positions
                // past the added items return the overflow object, but only if an overflow entry
                // was added.
                if (index < this.itemsAddedToAgent && index < this.ListToolItems.Count)
                    return this.ListToolItems[index].GetAccessibilityObject(this);
                else if (this.moreToolsItemAddedToAgent)
                {
                    if (this.moreToolsAccessibleObject == null)
                        this.moreToolsAccessibleObject = new ListToolItemAccessibleObject(this, ListToolItem.MORE_ITEMS_INDEX).AccessibleObject;

                    return this.moreToolsAccessibleObject;
                }
            }

			return null;
        }
		
		#endregion //GetAccessibleChild
		
		#region GetObjectData

		/// <summary>
		/// Serializes the instance data of this tool into a provide SerializationInfo object.
		/// </summary>
		/// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> that will contain the serialized data of this instance.</param>
		/// <param name="context">An instance of <see cref="System.Runtime.Serialization.StreamingContext"/> that describes the source of serialization.</param>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Writes the base data first, then only the properties whose ShouldSerialize methods
			// report a non-default value on the root tool. The names used are the ones the
			// deserialization constructor's switch recognises.
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeListToolItems() )
				Utils.SerializeProperty( info, "ListToolItems", this.ListToolItems );

			if ( this.ShouldSerializeMaxItemsToDisplay() )
				Utils.SerializeProperty( info, "MaxItemsToDisplay", this.MaxItemsToDisplay );

			if ( this.ShouldSerializeMoreItemsText() )
				Utils.SerializeProperty( info, "MoreItemsText", this.MoreItemsText );

			if ( this.ShouldSerializeDisplayCheckmark() )
				Utils.SerializeProperty( info, "DisplayCheckmark", this.DisplayCheckmark );
		}

		#endregion //GetObjectData

		#region GetToolbarUIElementType

		protected internal override System.Type GetToolbarUIElementType()
		{
			return null;
		}

		#endregion //GetToolbarUIElementType

		#region Initialize

		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			// Base initialization runs before the pending deserialized values are applied.
			base.Initialize( parentCollection );

			// Apply the serialized settings if any.
			//
			if ( null != this.serializedProps )
			{
				// Fields are assigned directly, bypassing the setters, so no VerifyCanBeModified
				// check or change notification happens while loading.
				this.ExtraSharedProps.maxItemsToDisplay = this.serializedProps.maxItemsToDisplay;
				this.ExtraSharedProps.moreItemsText = this.serializedProps.moreItemsText;

				if ( null != this.serializedProps.listToolItems )
				{
					// A deserialized collection replaces any existing one and is bound to this
					// tool and the change handler, much as the lazy getter does for a new
					// collection.
					this.ExtraSharedProps.listToolItems = this.serializedProps.listToolItems;
					this.ExtraSharedProps.listToolItems.Initialize( this );
					this.ExtraSharedProps.listToolItems.SubObjectPropChanged +=
						base.SubObjectPropChangeHandler;
				}

				this.ExtraSharedProps.displayCheckmark = this.serializedProps.displayCheckmark;

				// Clearing the holder keeps a later Initialize call from applying the same values
				// again.
				this.serializedProps = null;	
			}
		}

		#endregion //Initialize

		#region InitializeFrom

		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )	
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// When cloneNewInstance is true, the list settings and items are not copied here.
			if ( !cloneNewInstance )
			{
				this.ExtraSharedProps.maxItemsToDisplay = ((ListTool)sourceTool).ExtraSharedProps.MaxItemsToDisplay;
				this.ExtraSharedProps.moreItemsText = ((ListTool)sourceTool).ExtraSharedProps.MoreItemsText;
				this.ExtraSharedProps.displayCheckmark = ((ListTool)sourceTool).ExtraSharedProps.DisplayCheckmark;

				// Each source item is added as the result of its Clone call rather than as the
				// same ListToolItem object.
				for ( int i = 0; i < ((ListTool)sourceTool).ExtraSharedProps.ListToolItems.Count; i++ )
					this.ExtraSharedProps.ListToolItems.Add( ((ListTool)sourceTool).ExtraSharedProps.ListToolItems[i].Clone( ) );
			}
		}
		#endregion //InitializeFrom

        #region IsVisibleOnToolbars

        protected internal override bool IsVisibleOnToolbars
        {
            get
            {
                return false;
            }
        }

        #endregion //IsVisibleOnToolbars

        #region OnSubObjectPropChanged

        /// <summary>
        /// Notifies the object of property changes. Classes derived from ISubObject should call this method to notify their parent
        /// container objects of property changes.
        /// </summary>
        /// <param name="propChange">Object that describes the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Only changes coming from the list item collection are handled here; everything else
            // goes to the base.
            if (propChange.Source == this.ExtraSharedProps.listToolItems)
            {
                if ( null != this.SharedProps )
                {
                    // Every instance that sits on a menu resets its owning menu's dropdown
                    // version, so each menu sees that its entries are out of date.
                    foreach ( ToolBase tool in this.SharedProps.ToolInstances )
                    {
                        if ( tool.OwnerIsMenu )
                            tool.OwningMenu.ResetDropDownVersion( );
                    }
                }

                // Raised as a ListToolItems change, passing the original change info along.
                this.NotifyPropChange(PropertyIds.ListToolItems, propChange);
            }
            else
                base.OnSubObjectPropChanged(propChange);
        }

        #endregion OnSubObjectPropChanged
        
        #region ResolveAppearancePhase

        /// <summary>
        /// Adds a phase to the ResolveAppearance method to also provide the ability to resolve the listItemIndex appearance
        /// </summary>
        /// <param name="phase">The phase to which the resolution applies</param>
        /// <param name="manager">Tool manager</param>
        /// <param name="menuSettings">Contains the menu settings on the manager</param>
        /// <param name="toolbarSettings">Contains the toolbar settings on the manager for the toolbar containing the tool's ui element</param>
        /// <param name="appearance">AppearanceData to reflect the resolved apperance</param>
        /// <param name="requestedProps">Flags indicating which properties of the AppearanceData structure to resolve</param>
        /// <param name="editArea">Indicates whether the resolution is coming from an edit combo property</param>
        /// <param name="drawAsActive">Specifies whether the element is active</param>
        /// <param name="drawAsPressed">Specifies whether the element is pressed</param>
        /// <param name="largeImages">Designates whether large images are being displayed on the manager</param>
        protected override void ResolveAppearancePhase(ToolBase.AppearanceResolutionPhase phase, UltraToolbarsManager manager, MenuSettings menuSettings, ToolbarSettings toolbarSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool editArea, bool drawAsActive, bool drawAsPressed, bool largeImages)
        {
            // Item-specific work happens only in the Tool phase; other phases go straight to the
            // base.
            if (ToolBase.AppearanceResolutionPhase.Tool == phase)
            {
                // Active highlight values are set before the base runs and their flags are
                // cleared, so the later base resolution does not overwrite them.
                if (drawAsActive)
                {
                    if (manager.IsXpOr2003Style)
                    {
                        if (0 != (AppearancePropFlags.BackColor & requestedProps))
                        {
                            // The OfficeXP style uses XPItemColor.HighlightMouseOver, and the
                            // other styles in this branch use
                            // Office2003Colors.HighlightPopupMenuItem.
                            if ( ToolbarStyle.OfficeXP == manager.Style )
                                appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseOver;
                            else
                                appearance.BackColor = Office2003Colors.HighlightPopupMenuItem;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }                        

                        if (0 != (AppearancePropFlags.BackGradientStyle & requestedProps))
                        {
                            appearance.BackGradientStyle = Win.GradientStyle.None;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }

                        if (0 != (AppearancePropFlags.BorderColor & requestedProps))
                        {                            
                            appearance.BorderColor = Infragistics.Shared.XPItemColor.HighlightBorder;
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }
                    }
                    else if (null != menuSettings)
                    {
                        // The remaining styles use system highlight colours, and only when menu
                        // settings are supplied.
                        if (0 != (AppearancePropFlags.BackColor & requestedProps))
                        {
                            appearance.BackColor = SystemColors.Highlight;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if (0 != (AppearancePropFlags.ForeColor & requestedProps))
                        {
                            appearance.ForeColor = SystemColors.HighlightText;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }

                        if (0 != (AppearancePropFlags.BackGradientStyle & requestedProps))
                        {
                            appearance.BackGradientStyle = Win.GradientStyle.None;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }
                    }
                }

                // The item's own appearance merges before the base phase, so the properties it
                // supplies are resolved ahead of the base.
                if (this.itemToResolve >= 0 && this.itemToResolve < this.ListToolItems.Count)
                {
                    ListToolItem item = this.ListToolItems[this.itemToResolve];

                    if (null != item && item.HasAppearance)
                        item.Appearance.MergeData(ref appearance, ref requestedProps);
                }
            }
            
            base.ResolveAppearancePhase( phase, manager, menuSettings, toolbarSettings, ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );
            

            // After the base has run, a list item that still has no text trimming gets ellipsis
            // trimming, so long item text is cut with an ellipsis.
            if ( phase == AppearanceResolutionPhase.Tool &&
                this.itemToResolve >= 0 &&
                this.itemToResolve < this.ListToolItems.Count &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) &&
                0 != ( AppearancePropFlags.TextTrimming & requestedProps ) )
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }
        }
        #endregion // ResolveAppearancePhase

        #region ShouldSerializeWidthProperties

        protected internal override bool ShouldSerializeWidthProperties
        {
            get
            {
                return true;
            }
        }

        #endregion //ShouldSerializeWidthProperties
        
		#endregion // Base Class Overrides

        #region Private Instance Properties

        #region ExtraSharedPropsCount
		/// <summary>
		/// This type adds one extra shared-props object on top of the base count.
		/// </summary>
		private const int ExtraSharedPropsCountConst = 1;
		#endregion //ExtraSharedPropsCount

		#region ExtraSharedProps

        private ListToolExtraSharedProps ExtraSharedProps
		{
			get
			{
                // The slot index is the base class's count, which places this object just after
                // the base's slots. A derived type's ExtraSharedPropsCount adds further slots
                // after it.
                if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
                {
                    ListToolExtraSharedProps props;

                    // When a root tool exists, the props are bound to it, so modification checks
                    // and notifications go through the root; otherwise this instance owns them.
                    if ( null != this.SharedProps.RootTool )
                        props = new ListToolExtraSharedProps( this.SharedProps.RootTool as ListTool );
                    else
                        props = new ListToolExtraSharedProps(this);
                    
					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
                }

                return (ListToolExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}

		/// <summary>
		/// Returns the number of extra shared props object this tool uses to keep its data.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		protected override int ExtraSharedPropsCount { get { return base.ExtraSharedPropsCount + ListTool.ExtraSharedPropsCountConst; } }
		#endregion // ExtraSharedProps

		#endregion //Private Instance Properties

        #region ListToolItemAccessibleObject Class

        /// <summary>
        /// Accessible object for one menu entry of a ListTool: an item position, a command index or
        /// the overflow marker. Most members get their answer by looking the index up again through
        /// the owning tool.
        /// </summary>
        public class ListToolItemAccessibleObject : AccessibleObjectWrapper
        {
            private ListTool tool;
            private int		itemIndex;

            /// <summary>
            /// Stores only the tool and index; every other value is read from the tool when asked
            /// for.
            /// </summary>
            public ListToolItemAccessibleObject( ListTool tool, int itemIndex )
            {
                this.tool = tool;
                this.itemIndex = itemIndex;
            }

            public override System.Drawing.Rectangle Bounds
            {
                get
                {
                    UIElement element = this.tool.UIElement;

                    // first make sure we have a ui element
                    //
                    if ( element == null )
                        return Rectangle.Empty;

                    // in rare situations the aggregated rect may be 
                    // passed then rect of the parent - if we accept it,
                    // we could later try to convert back to client and
                    // that could result in an exception
                    //
                    Rectangle	rect = element.Rect;

                    // Searches the sibling popup menu elements for the entry of the same logical
                    // tool with this index. If none is found, the tool element's own rect is used.
                    foreach ( UIElement sibling in element.Parent.ChildElements )
                    {
                        PopupMenuItemUIElement    menuItemUIElement = sibling as PopupMenuItemUIElement;
							
                        if ((menuItemUIElement != null) && (menuItemUIElement.MenuItem is ListToolMenuItem) && this.tool.IsSameLogicalTool(menuItemUIElement.MenuItem.Tool.UnderlyingTool))
                        {
                            ListToolMenuItem    menuItem = menuItemUIElement.MenuItem as ListToolMenuItem;

                            if ( menuItem.ListToolItemIndex == this.itemIndex )
                            {
                                rect = menuItemUIElement.Rect;
                                break;
                            }
                        }
                    }
                    if ( rect.IsEmpty )
                        return rect;

                    try
                    {
                        return element.Control.RectangleToScreen(rect);
                    }
                    catch ( Exception )
                    {
                        return Rectangle.Empty;
                    }
                }
            }

            /// <summary>
            /// Localized name of the default action, shared by all entries.
            /// </summary>
            public override string DefaultAction { get { return Infragistics.Shared.SR.GetString("DefaultAction_Item_On_Menu"); } }
            public override string Description { get { return null; } }

            public override void DoDefaultAction()
            {
                // Activating the accessible entry acts like clicking it: it selects the item,
                // opens the overflow dialog or runs the command.
                this.tool.DoDefaultActionForItem( this.itemIndex );
            }

            /// <summary>
            /// Entries have no accessible children.
            /// </summary>
            public override AccessibleObject GetChild(int index)
            {
                return null;
            }

            public override int GetChildCount()
            {
                return 0;
            }

			public override System.Windows.Forms.AccessibleObject GetFocused()
			{
				// Reports focus only when the parent's focused object is this entry's wrapped
				// object.
				AccessibleObject accObject = this.Parent.GetFocused();

				if (accObject == this.AccessibleObject)
					return this.AccessibleObject;
					
				return null;
			}

            protected override Control GetMarshallingControl()
            {
                // Accessibility calls are marshalled to the manager's dock container control.
                return this.tool.ToolbarsManagerInControl.DockWithinContainer;
            }

			public override System.Windows.Forms.AccessibleObject GetSelected()
			{
				return this.GetFocused();
			}

			public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest(x, y);
			}

			public override string KeyboardShortcut
			{
				get
				{
                    // Uses the first mnemonic character of the entry's text; (char)0 means there
                    // is no mnemonic and is reported as null.
                    char mnemonic = Utilities.GetFirstMnemonicChar(this.tool.GetItemText(this.itemIndex));

					if (object.Equals(mnemonic, (char)0))
						return null;

                    return new string(mnemonic, 1);
				}
			}

			public override string Name
			{
				get
				{
					// An explicitly assigned name wins; otherwise the entry text is used with its
					// mnemonic markers removed.
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					return Utilities.StripMnemonics(this.tool.GetItemText(this.itemIndex));
				}
				set
				{
					base.Name = value;
				}
			}

			public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				// Down and Up become Next and Previous and share one search; any other direction
				// returns null.
				switch(navdir)
				{

					case AccessibleNavigation.Down:
						navdir = AccessibleNavigation.Next;
						goto case AccessibleNavigation.Next;

					case AccessibleNavigation.Up:
                        navdir = AccessibleNavigation.Previous;
                        // Jumps to the shared Next/Previous code, where navdir now holds Previous
                        // for the search to check.
                        goto case AccessibleNavigation.Next;

					default:
						return null;

                    
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        UIElement element = this.tool.UIElement;

                        // first make sure we have a ui element
                        //
                        if ( element == null )
                            return null;

                        // in rare situations the aggregated rect may be 
                        // passed then rect of the parent - if we accept it,
                        // we could later try to convert back to client and
                        // that could result in an exception
                        //
                        Rectangle	rect = element.Rect;

                        // The walk visits menu entries of this logical tool in element order. It
                        // remembers the last entry seen before this one, for Previous, and sets
                        // findNext once this one is met, for Next.
                        bool findNext = false;
                        ListToolMenuItem	currentItem = null;
                        ListToolMenuItem	listItem = null;

                        foreach ( UIElement sibling in element.Parent.ChildElements )
                        {
                            PopupMenuItemUIElement    menuItemUIElement = sibling as PopupMenuItemUIElement;
							
                            if ((menuItemUIElement != null) && (menuItemUIElement.MenuItem is ListToolMenuItem) && this.tool.IsSameLogicalTool(menuItemUIElement.MenuItem.Tool.UnderlyingTool))
                            {
                                ListToolMenuItem    menuItem = menuItemUIElement.MenuItem as ListToolMenuItem;

                                if ( menuItem.ListToolItemIndex == this.itemIndex )
                                {
                                    if ( navdir == AccessibleNavigation.Previous )
                                    {
                                        // Example: with entries A, B and C, and this entry being
                                        // B, Previous yields A. If this entry is first,
                                        // currentItem is still null and null is returned.
                                        listItem = currentItem;
                                        break;
                                    }
                                    else
                                        findNext = true;
                                }
                                else if ( findNext && navdir == AccessibleNavigation.Next )
                                {
                                    // For Next, the first entry of the same tool after this one is
                                    // chosen; if this entry is last, nothing is found.
                                    listItem = menuItem;
                                    break;
                                }
                                else
                                    currentItem = menuItem;
                            }
                        }

                        if ( listItem != null )
                        {
                            // The found entry's index becomes a child position and is resolved
                            // through the tool, so cached accessible objects are reused.
                            int		childIndex = this.tool.GetAccessibleIndex ( listItem.ListToolItemIndex );

                            if ( childIndex >= 0 )
                                return this.tool.GetAccessibleChild( childIndex );
                        }
                        break;
				}

				return null;
            }
            
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get
                {
                    // The parent is the owning tool's accessibility object.
                    return this.tool.AccessibilityObject;
                }
            }

            public override System.Windows.Forms.AccessibleRole Role { get { return System.Windows.Forms.AccessibleRole.ListItem; } }

            public override void Select( System.Windows.Forms.AccessibleSelection flags)
            {
                // Selection only applies while the owning popup menu exists and is open; otherwise
                // the call does nothing.
                if ( this.tool.OwnerIsMenu == false )
                    return;

                PopupMenuTool   popupTool = this.tool.OwningMenu;

                if ( popupTool.IsMenuAgentCreated == false || popupTool.IsOpen == false )
                    return;

                ListToolMenuItem	htHighlighted = popupTool.MenuAgent.ActiveMenuItem as ListToolMenuItem;

                // Any of the take-selection, take-focus, add or extend flags activates this
                // entry's menu item.
                if (((int)flags & (int)(AccessibleSelection.TakeSelection | AccessibleSelection.TakeFocus | AccessibleSelection.AddSelection | AccessibleSelection.ExtendSelection)) != 0)
                {
                    // The entry is already highlighted, so there is nothing to do.
                    if ( htHighlighted != null && htHighlighted.ListToolItemIndex == this.itemIndex )
                        return;

                    foreach ( object item in popupTool.MenuAgent.MenuItems )
                    {
                        ListToolMenuItem menuItem = item as ListToolMenuItem;

                        if ( menuItem != null && menuItem.ListToolItemIndex == this.itemIndex )
                        {
                            // A disabled entry is found but not activated; open submenus are
                            // closed before activation.
                            if ( menuItem.Enabled )
                            {
                                popupTool.MenuAgent.CloseOpenSubmenuTools(null, false);
                                menuItem.Activate();
                            }
                            return;
                        }
                    }
                }
                else if (((int)AccessibleSelection.RemoveSelection & (int)flags) != 0 &&
                           htHighlighted != null && htHighlighted.ListToolItemIndex == this.itemIndex)
                {
                    // RemoveSelection deactivates this entry only when it is the highlighted one,
                    // closing open submenus first.
                    popupTool.MenuAgent.CloseOpenSubmenuTools(null, false);
                    htHighlighted.Deactivate();
                }
            }

			public override System.Windows.Forms.AccessibleStates State 
			{ 
				get
				{
					// Every entry is selectable, and the one matching the tool's SelectedItemIndex
					// is also reported as checked and selected.
					AccessibleStates state = AccessibleStates.Selectable;

					if (this.tool.SelectedItemIndex == this.itemIndex)
						state |= (System.Windows.Forms.AccessibleStates.Checked | System.Windows.Forms.AccessibleStates.Selected);

					return state;
				}
			}

            internal ListTool Tool { get { return this.tool; } }
            internal int ItemIndex { get { return this.itemIndex; } }
        }

        #endregion //ListToolItemAccessibleObject Class

        #region ListToolConverter

		/// <summary>
		/// Custom TypeConverter for ListTool. Used for facilitating serialization into source code.
		/// </summary>
        public class ListToolConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Advertises InstanceDescriptor conversion so design-time code generation can emit a
            /// constructor call.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    // Uses the ListTool(string) constructor with the tool's key. Passing false
                    // marks the descriptor as incomplete, so the remaining properties are
                    // serialized separately.
                    ConstructorInfo ListToolInfo = typeof(ListTool).GetConstructor(new Type[] { typeof(string) });
                    ListTool lt = (ListTool)value;
                    return new InstanceDescriptor(ListToolInfo, new object[] { lt.Key }, false);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion //ListToolConverter

        #region ListToolExtraSharedProps Class

        /// <summary>
        /// Holds a tool's list settings. The DisplayCheckmark, MaxItemsToDisplay and MoreItemsText
        /// setters ignore unchanged values. Otherwise they call VerifyCanBeModified on the owning
        /// tool, store the value and raise a change notification. The selected-index setter checks
        /// the owner but raises no notification.
        /// </summary>
        private class ListToolExtraSharedProps : SubObjectBase
        {
            #region Constructor

            internal ListToolExtraSharedProps(ListTool owningTool)
            {
                this.owningTool = owningTool;
                // The prompt default comes from the owner at creation, so a derived tool's
                // DefaultMoreItemsText applies.
                this.moreItemsText = this.owningTool.DefaultMoreItemsText;
            }

            #endregion //Constructor

            #region Private Members

            /// <summary>
            /// Tool used for modification checks and notifications; when ExtraSharedProps found a
            /// root tool, this is the root.
            /// </summary>
            private ListTool owningTool = null;
            /// <summary>
            /// Created lazily by ListToolItems, or assigned by ListTool.Initialize from
            /// deserialized data.
            /// </summary>
            internal ListToolItemsCollection listToolItems	= null;
            /// <summary>
            /// -1 means there is no selection.
            /// </summary>
            private int selectedItemIndex = -1;
            internal int maxItemsToDisplay = 0;
            internal string moreItemsText;
            internal bool displayCheckmark = true;

            #endregion //Private Members

            #region Public Properties

            #region DisplayCheckmark

            internal bool DisplayCheckmark
            {
                get
                {
                    return this.displayCheckmark;
                }
                set
                {
                    if (this.displayCheckmark == value)
                        return;

                    this.owningTool.VerifyCanBeModified();

                    this.displayCheckmark = value;
                    this.owningTool.CallNotifyPropChange(PropertyIds.DisplayCheckmark);
                }
            }

            #endregion //DisplayCheckmark

            #region ListToolItems
            internal ListToolItemsCollection ListToolItems
            {
                get
                {
                    if (null == this.listToolItems)
                    {
                        // A new collection is bound to the owner and hooked to the owner's change
                        // handler, so item changes are reported to the tool.
                        this.listToolItems = new ListToolItemsCollection(this.owningTool);
                        this.listToolItems.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler();
                    }

                    return this.listToolItems;
                }
            }
            #endregion //ListToolItems
            
			#region MaxItemsToDisplay
			internal int MaxItemsToDisplay
			{
				get
				{
					return this.maxItemsToDisplay;
				}
				set
				{
					if ( value != this.maxItemsToDisplay )
					{
						this.owningTool.VerifyCanBeModified();
                        
                        this.maxItemsToDisplay = value;
						this.owningTool.CallNotifyPropChange( PropertyIds.MaxItemsToDisplay );
					}
				}
			}
			#endregion //MaxItemsToDisplay

            #region MoreItemsText
            /// <summary>
            /// Public on a private nested class, so it is reachable only from within ListTool.
            /// </summary>
            public string MoreItemsText
            {
                get
                {
                    return this.moreItemsText;
                }
                set
                {
                    if (this.moreItemsText != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.moreItemsText = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.MoreItemsText);
                    }
                }
            }
            #endregion //MoreItemsText

            #region SelectedItemIndex
            internal int SelectedItemIndex
            {
                get
                {
                    // Clamps on read when items have been removed. Example: index 4 becomes 2 when
                    // the list shrinks to 3 items, and an empty list gives -1.
                    if (this.selectedItemIndex > this.ListToolItems.Count - 1)
                        this.selectedItemIndex = this.ListToolItems.Count - 1;

                    return this.selectedItemIndex;
                }
                set
                {
                    if (value != this.selectedItemIndex)
                    {
                        this.owningTool.VerifyCanBeModified();

                        // Any negative value clears the selection to -1 without a range check.
                        if (value < 0)
                        {
                            this.selectedItemIndex = -1;
                            return;
                        }

                        // An index past the last item is rejected with ArgumentOutOfRangeException
                        // before anything is stored.
                        if (value > this.ListToolItems.Count - 1)
                            throw new ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_V2_Exception_11"));

                        this.selectedItemIndex = value;
                    }
                }
            }
            #endregion //SelectedItemIndex 

            #endregion //Public Properties
        }

        #endregion //ListToolExtraSharedProps Class
    }
}
