namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Security;
    using Infragistics.Shared;

	#region MdiWindowListTool Class


	/// <summary>
	/// Allows easy programmatic manipulation of <see cref="System.Windows.Forms.Form"/>s that belong to an Mdi Parent form.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <see cref="MdiWindowListTool"/> has no settings to ask the user for when customized, so it always has an empty properties page.</para>
	/// <para class="body">The MdiWindowListTool adds commands to list all MDI windows, switch to an MDI window, close all, cascade MDI windows, etc.</para>
	/// </remarks>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.Tool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolsCollectionBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolsManager"/> 
	[Serializable()]
	[TypeConverter(typeof(MdiWindowListTool.MdiWindowListToolConverter))]
	public class MdiWindowListTool : ListTool, ISerializable
	{
		#region Private Member Variables

		private System.Windows.Forms.Form mdiContainerForm = null;
		private bool mdiContainerFormChecked = false;
		private MdiWindowListToolExtraSharedProps serializedProps = null;

		// Item indices of the window commands' menu rows, below ListToolItem.MORE_ITEMS_INDEX.
		internal const int ARRANGE_ICONS_COMMAND = -3;
		internal const int CASCADE_COMMAND = -4;
		internal const int CLOSE_WINDOWS = -5;
		internal const int TILE_HORIZONTAL_COMMAND = -6;
		internal const int TILE_VERTICAL_COMMAND = -7;
		internal const int MINIMIZE_WINDOWS = -8;

		#endregion Private Member Variables

		#region Constructors

		/// <summary>
		/// Constructor used by <see cref="Infragistics.Win.UltraWinToolbars.ToolsCollectionBase.CreateTool"/> method.
		/// </summary>
		/// <param name="key">Unique string identifier for the <see cref="T:Infragistics.Win.UltraWinToolbars.ToolBase"/>.</param>
		/// <remarks>
		/// <para class="body">ToolCollectionBase defines an Add method with a single string argument to create a tool instance and add the main instance to the collection; the 'key' string is passed as the argument.</para>
		/// </remarks>
		public MdiWindowListTool( string key ) : base( key ) { }

		// Overrode GetObjectData and made the constructor non-public at the same time. Check out
		// the comments in GetObjectData for details.
		
		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">SerializationInfo object.</param>
		/// <param name="context">StreamingContext object.</param>
		protected MdiWindowListTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Values read here go into a staging object, not into ExtraSharedProps.
			// ExtraSharedProps needs SharedProps.RootTool, which is only known once the tool is
			// placed in a collection. Initialize later copies the staged values across.
			foreach ( SerializationEntry entry in info )
			{
				string name = entry.Name;

				switch ( name )
				{
					case "DisplayArrangeIconsCommand":
                        // The current staged value is passed as the fallback, so an unreadable
                        // entry leaves the default DisplayOnMenuAndDialog in place.
                        SerializedProps.displayArrangeIconsCommand = (MdiWindowListCommandDisplayStyle)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayArrangeIconsCommand);
						break;
					case "DisplayCascadeCommand":
                        SerializedProps.displayCascadeCommand = (MdiWindowListCommandDisplayStyle)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayCascadeCommand);
						break;
					case "DisplayCloseWindowsCommand":
                        SerializedProps.displayCloseWindowsCommand = (MdiWindowListCommandDisplayStyle)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayCloseWindowsCommand);
						break;
					case "DisplayMinimizeCommand":
                        SerializedProps.displayMinimizeCommand = (MdiWindowListCommandDisplayStyle)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayMinimizeCommand);
						break;
					case "DisplayTileHorizontalCommand":
                        SerializedProps.displayTileHorizontalCommand = (MdiWindowListCommandDisplayStyle)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayTileHorizontalCommand);
						break;
					case "DisplayTileVerticalCommand":
                        SerializedProps.displayTileVerticalCommand = (MdiWindowListCommandDisplayStyle)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(MdiWindowListCommandDisplayStyle), this.SerializedProps.displayTileVerticalCommand);
						break;
				}
			}
		}

		// Overrode GetObjectData and the constructor for de-serialization.
		//
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The explicit interface call forwards to the protected override, so subclasses extend
			// the override rather than re-implementing ISerializable.
			this.GetObjectData( info, context );
		}


		#endregion Constructors

		#region Public Properties

		#region DisplayArrangeIconsCommand

		/// <summary>
		/// Returns or sets whether the Arrange icons command should be visible and whether it 
		/// should appear on the menu, dialog, or both.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The DisplayArrangeIconsCommand property determines whether or not the Arrange Icons command shows up on the main menu, 
		/// dialog box, both or is removed. This command is used to arrange the icons for minimized windows.
		/// </p>
		/// <p class="body">
		/// <b>MdiWindowListCommandDisplayStyle.RemoveFromAllMenus</b> will remove the command from all appearances including the main menu and
		/// the dialog box that shows up when you select More Windows from the menu.
		/// When removed, the code can still invoke the command with the ArrangeIcons method.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayArrangeIconsCommand")]
		public MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
		{
			get
			{
				// The getter and setter go through ExtraSharedProps, so every instance that shares
				// the root tool's block sees the same value.
				return this.ExtraSharedProps.DisplayArrangeIconsCommand;
			}

			set
			{
				this.ExtraSharedProps.DisplayArrangeIconsCommand = value;
			}
		}

		/// <summary>
		/// Determines whether to serialize the DisplayArrangeIconsCommand property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayArrangeIconsCommand( )
		{
			// Only the root tool writes shared settings, and only when they differ from
			// DisplayOnMenuAndDialog. Other instances share the root's block and so write nothing.
			return this.IsRootTool && MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog != this.DisplayArrangeIconsCommand;
		}

		/// <summary>
		/// Resets the DisplayArrangeIconsCommand property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDisplayArrangeIconsCommand( ) { this.DisplayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog; }

		#endregion // DisplayArrangeIconsCommand

		#region DisplayCascadeCommand

		/// <summary>
		/// Returns or sets whether the Cascade command should be visible and whether it 
		/// should appear on the menu, dialog, or both.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The DisplayCascadeCommand determines whether or not the Cascade Windows command shows up on the main menu, 
		/// dialog box, both or is removed.  This command is used to cascade all MDI windows.
		/// </p>
		/// <p class="body">
		/// <b>MdiWindowListCommandDisplayStyle.RemoveFromAllMenus</b> will remove the command from all appearances including the main menu and
		/// the dialog box that shows up when you select More Windows from the menu.
		/// When removed, the code can still invoke the command with the CascadeWindows method.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayCascadeCommand")]
		public MdiWindowListCommandDisplayStyle DisplayCascadeCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayCascadeCommand;
			}

			set
			{
				this.ExtraSharedProps.DisplayCascadeCommand = value;
			}
		}

		/// <summary>
		/// Determines whether to serialize the DisplayCascadeCommand property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayCascadeCommand( )
		{
			return this.IsRootTool && MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog != this.DisplayCascadeCommand;
		}

		/// <summary>
		/// Resets the DisplayCascadeCommand property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDisplayCascadeCommand( ) { this.DisplayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog; }

		#endregion // DisplayCascadeCommand

		#region DisplayCloseWindowsCommand

		/// <summary>
		/// Returns or sets whether the Close windows command should be visible and whether it 
		/// should appear on the menu, dialog, or both.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The DisplayCloseWindowsCommand determines whether or not the Close All Windows command shows up on the main menu, 
		/// dialog box, both or is removed.  This command will close all windows.
		/// </p>
		/// <p class="body">
		/// <b>MdiWindowListCommandDisplayStyle.RemoveFromAllMenus</b> will remove the command from all appearances including the main menu and
		/// the dialog box that shows up when you select More Windows from the menu.
		/// When removed, the code can still invoke the command with the CloseAllWindows method.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayCloseWindowsCommand")]
		public MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayCloseWindowsCommand;
			}

			set
			{
				this.ExtraSharedProps.DisplayCloseWindowsCommand = value;
			}
		}

		/// <summary>
		/// Determines whether to serialize the DisplayCloseWindowsCommand property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayCloseWindowsCommand( )
		{
			return this.IsRootTool && MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog != this.DisplayCloseWindowsCommand;
		}

		/// <summary>
		/// Resets the DisplayCloseWindowsCommand property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDisplayCloseWindowsCommand( ) { this.DisplayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog; }

		#endregion // DisplayCloseWindowsCommand

		#region DisplayMinimizeCommand

		/// <summary>
		/// Returns or sets whether the Minimize All command should be visible and whether it 
		/// should appear on the menu, dialog, or both.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The DisplayMinimizeCommand determines whether or not the Minimize All command shows up on the main menu, 
		/// dialog box, both or is removed. This command displays a menu item to minimize all windows.
		/// </p>
		/// <p class="body">
		/// <b>MdiWindowListCommandDisplayStyle.RemoveFromAllMenus</b> will remove the command from all appearances including the main menu and
		/// the dialog box that shows up when you select More Windows from the menu.
		/// When removed, the code can still invoke the command with the MinimizeAllWindows method.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayMinimizeCommand")]
		public MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayMinimizeCommand;
			}

			set
			{
				this.ExtraSharedProps.DisplayMinimizeCommand = value;
			}
		}

		/// <summary>
		/// Determines whether to serialize the DisplayMinimizeCommand property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayMinimizeCommand( )
		{
			return this.IsRootTool && MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog != this.DisplayMinimizeCommand;
		}

		/// <summary>
		/// Resets the DisplayMinimizeCommand property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDisplayMinimizeCommand( ) { this.DisplayMinimizeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog; }

		#endregion // DisplayMinimizeCommand

		#region DisplayTileHorizontalCommand

		/// <summary>
		/// Returns or sets whether the Tile Horizontal command should be visible and whether it 
		/// should appear on the menu, dialog, or both.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The DisplayTileHorizontalCommand determines whether or not the Tile Windows Horizontally command shows up on the main menu, 
		/// dialog box, both or is removed.  This command is used to tile the MDI windows horizontally.
		/// </p>
		/// <p class="body">
		/// <b>MdiWindowListCommandDisplayStyle.RemoveFromAllMenus</b> will remove the command from all appearances including the main menu and
		/// the dialog box that shows up when you select More Windows from the menu.
		/// When removed, the code can still invoke the command with the TileWindowsHorizontally method.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayTileHorizontalCommand")]
		public MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayTileHorizontalCommand;
			}

			set
			{
				this.ExtraSharedProps.DisplayTileHorizontalCommand = value;
			}
		}

		/// <summary>
		/// Determines whether to serialize the DisplayTileHorizontalCommand property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayTileHorizontalCommand( )
		{
			return this.IsRootTool && MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog != this.DisplayTileHorizontalCommand;
		}

		/// <summary>
		/// Resets the DisplayTileHorizontalCommand property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDisplayTileHorizontalCommand( ) { this.DisplayTileHorizontalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog; }

		#endregion // DisplayTileHorizontalCommand

		#region DisplayTileVerticalCommand

		/// <summary>
		/// Returns or sets whether the Tile Vertical command should be visible and whether it 
		/// should appear on the menu, dialog, or both.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The DisplayTileVerticalCommand determines whether or not the Tile Windows Vertically command shows up on the main menu, 
		/// dialog box, both or is removed.  This command is used to tile the MDI windows vertically.
		/// </p>
		/// <p class="body">
		/// <b>MdiWindowListCommandDisplayStyle.RemoveFromAllMenus</b> will remove the command from all appearances including the main menu and
		/// the dialog box that shows up when you select More Windows from the menu.
		/// When removed, the code can still invoke the command with the TileWindowsVertically method.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayTileVerticalCommand")]
		public MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayTileVerticalCommand;
			}

			set
			{
				this.ExtraSharedProps.DisplayTileVerticalCommand = value;
			}
		}

		/// <summary>
		/// Determines whether to serialize the DisplayTileVerticalCommand property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayTileVerticalCommand( )
		{
			return this.IsRootTool && MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog != this.DisplayTileVerticalCommand;
		}

		/// <summary>
		/// Resets the DisplayTileVerticalCommand property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDisplayTileVerticalCommand( ) { this.DisplayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog; }

		#endregion // DisplayTileVerticalCommand

		#region MdiContainerForm
		
		/// <summary><!-- xmldoc inline:member[@name="P:MdiWindowListTool.MdiContainerForm"] --></summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public System.Windows.Forms.Form MdiContainerForm
		{
			// The result is cached after the first lookup, including a null result. Nothing in
			// this class resets mdiContainerFormChecked, so the form found first is kept for the
			// life of the tool.
			get
			{
				if ( this.mdiContainerFormChecked )
					return this.mdiContainerForm;

				//  Changed FindForm to call ToolbarsManager.
				//  This will give us the manager's ownerForm if the control's container cannot be determined.
				//  Doing it this way also helps us for design time cases since the control's Forms
				//  can't be determined at Runtime.
				//
				System.Windows.Forms.Form ownerForm = this.ToolbarsManager.FindForm();
				System.Windows.Forms.Form newMdiContainerForm = null;

				if ( null != ownerForm )
				{
					// An owner that is itself an MDI container is used directly. Otherwise the
					// owner's MdiParent is tried, so a tool hosted on an MDI child still finds the
					// container.
					newMdiContainerForm = ownerForm.IsMdiContainer ? ownerForm : null;

					if ( null == newMdiContainerForm )
					{
						try
						{
							// Reading MdiParent can demand window permission. The assert covers
							// SafeTopLevelWindows for that call only. If anything fails, the
							// exception is swallowed and the container stays null.
							System.Security.Permissions.UIPermission perms = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows );
							perms.Assert();

							newMdiContainerForm = ownerForm.MdiParent;
						}
						catch ( Exception )
						{
						}
					}
				}

                // This is stored even when null, so later calls do not repeat the lookup.
                this.mdiContainerForm = newMdiContainerForm;
				this.mdiContainerFormChecked = true;

				return this.mdiContainerForm;
			}
		}
		#endregion //MdiContainerForm

		#region SelectedItemIndex
		/// <summary><!-- xmldoc inline:member[@name="P:MdiWindowListTool.SelectedItemIndex"] --></summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public override int SelectedItemIndex
		{
			get
			{
				// The selection is computed from the container's active child, not from a stored
				// index. It returns -1 when no listed item holds the active child.
				foreach ( ListToolItem item in this.ListToolItems )
				{
					if ( item.Value == this.MdiContainerForm.ActiveMdiChild )
					{
						return item.Index;
					}
				}
				return -1;
			}

			set
			{
				// Setting the value still goes to the base class, although the getter ignores what
				// the base stores.
				base.SelectedItemIndex = value;
			}
		}
		#endregion //SelectedItemIndex

		#region IsListItemsCollectionReadOnly
		
		/// <summary><!-- xmldoc inline:member[@name="P:MdiWindowListTool.IsListItemsCollectionReadOnly"] --></summary>
		protected internal override bool IsListItemsCollectionReadOnly
		{
			get
			{
				// The items are rebuilt from the MDI children, so the list is reported as
				// read-only. Callers must use ClearHelper instead of Clear, which throws when the
				// collection is read-only.
				return true;
			}
		}


		#endregion IsListItemsCollectionReadOnly

		#endregion Public Properties

		#region Private Properties

		#region SerializedProps

		private MdiWindowListToolExtraSharedProps SerializedProps
		{
			get
			{
				// The staging object is created on first use, and only the deserialization
				// constructor uses it. Initialize clears it after copying its values.
				if ( null == this.serializedProps )
					this.serializedProps = new MdiWindowListToolExtraSharedProps( this );

				return this.serializedProps;
			}
		}

		#endregion // SerializedProps

		#endregion // Private Properties

		#region Public Methods

		#region ArrangeIcons
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.ArrangeIcons"] --></summary>
		public void ArrangeIcons()
		{
			// With no MDI container, this and the other layout commands do nothing.
			if ( null != this.MdiContainerForm )
			{
				this.MdiContainerForm.LayoutMdi( System.Windows.Forms.MdiLayout.ArrangeIcons );
			}
		}
        #endregion //ArrangeIcons

		#region CascadeWindows
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.CascadeWindows"] --></summary>
		public void CascadeWindows()
		{
			if ( null != this.MdiContainerForm )
			{
				this.MdiContainerForm.LayoutMdi( System.Windows.Forms.MdiLayout.Cascade );
			}
		}
        #endregion //CascadeWindows

		#region CloseAllWindows
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.CloseAllWindows"] --></summary>
		public void CloseAllWindows()
		{
			if ( null != this.MdiContainerForm )
			{
				// MdiChildren returns an array copy, so closing forms does not change the sequence
				// being looped over.
				System.Windows.Forms.Form[] forms = MdiContainerForm.MdiChildren;

				// We should use a foreach statement to iterate over the collection instead of
				// indexing.
				//
				
				foreach(System.Windows.Forms.Form frm in forms)
				{
					// Hidden children are left open, which matches RefreshWindowList leaving them
					// out of the list.
					if ( frm.Visible )
						frm.Close();
				}

				// The items are cleared without a refresh, so children that stayed open, such as
				// hidden forms or those whose close was cancelled, are not listed again until
				// RefreshWindowList runs.
				this.ListToolItems.ClearHelper( false );
			}
		}
        #endregion //CloseAllWindows

		#region MinimizeAllWindows
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.MinimizeAllWindows"] --></summary>
		public void MinimizeAllWindows()
		{
			if ( null != this.MdiContainerForm )
			{
				foreach(System.Windows.Forms.Form frm in MdiContainerForm.MdiChildren)
				{
					// Only visible children are minimized, and hidden ones keep their state.
					if ( frm.Visible )
						frm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
				}
			}
		}
		#endregion //MinimizeAllWindows

		#region RefreshWindowList
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.RefreshWindowList"] --></summary>
		public void RefreshWindowList()
		{
			// Always clear no matter whether the mdi container form is null or not.
			// Calling ClearHelper because the Clear method throws an error when the
			// ListItems collection is read only.
			//
			this.ListToolItems.ClearHelper( false );

			if (this.MdiContainerForm != null)
			{
				System.Windows.Forms.Form[] formList = this.MdiContainerForm.MdiChildren;
                
				for ( int i = 0; i < formList.Length; i++ )
				{
					System.Windows.Forms.Form frm = formList[i];

					// Don't display if it's not visible
					// this is to hide any SKIM dialogs that are shown
					//
					if ( frm.Visible )
					{
						ListToolItem item = new ListToolItem();

						// The numbers follow each form's position in MdiChildren, not the count of
						// visible items, so a hidden form leaves a gap. Positions 0 to 8 get
						// access keys 1 to 9, for example "&3 Report" for the third child.
						if ( i < 9 )
						{
							item.Text = string.Format( "&{0} {1}", ( i + 1 ).ToString( ), frm.Text );
						}
						else if ( i == 9 )
						{
							// The tenth child is shown as "10", with "0" as its access key,
							// because digits 1 to 9 are already taken.
							item.Text = string.Format( "1&0 {0}", frm.Text );
						}
						else	
						{
							// From the eleventh child on, there is no access key. For example,
							// position 11 gives "12 Title".
							item.Text = string.Format( "{0} {1}" , i + 1, frm.Text );
						}					
				
						// DoDefaultActionForItem relies on Value holding the Form itself.
						item.Value = frm;

						// By default the active mdi child has the assoc sel item index.
						//

						if ( this.MdiContainerForm.ActiveMdiChild == frm )
						{
							// The index returned by Add becomes the selection, so the active child
							// is marked as it is added.
							this.SelectedItemIndex = this.ListToolItems.Add(item);
						}
						else
						{
							this.ListToolItems.Add(item);
						}
					}
				}
			}
			
		}
        #endregion //RefreshWindowList

		#region TileWindowsHorizontally
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.TileWindowsHorizontally"] --></summary>
		public void TileWindowsHorizontally()
		{
			if ( null != this.MdiContainerForm )
			{
				this.MdiContainerForm.LayoutMdi( System.Windows.Forms.MdiLayout.TileHorizontal );
			}
		}
        #endregion //TileWindowsHorizontally

		#region TileWindowsVertically
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.TileWindowsVertically"] --></summary>
		public void TileWindowsVertically()
		{
			if ( null != this.MdiContainerForm )
			{
				this.MdiContainerForm.LayoutMdi( System.Windows.Forms.MdiLayout.TileVertical );
			}
		}
		#endregion //TileWindowsVertically

		#endregion Public Methods

		#region Base Class Overrides

		#region Clone
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.Clone"] --></summary>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The clone is built from the key only. InitializeFrom then carries over the rest,
			// including the display styles when cloneNewInstance is false.
			MdiWindowListTool tool = new MdiWindowListTool( this.Key );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		#endregion Clone

		#region DefaultMoreItemsText
		/// <summary>
		/// Returns the default text that is displayed in the more items dialog box.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// For slightly more information, please refer to the More Items Text Proppery.</p>
		/// <p class="body">
		/// This property is intended for internal use only and is not intended 
		/// to be called by the developer.
		/// </p>
		/// </remarks>
		/// <value>
		/// This value is displayed as the default text to appear in the More Items Dialog.
		/// </value>
		/// <seealso cref="ListTool.MoreItemsText"/>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.DisplaytMoreItemsDialogHelper"/>
		/// <seealso cref="ListTool.MoreItemsDialogTitle"/>
		protected internal override string DefaultMoreItemsText
		{
			get { return Infragistics.Shared.SR.GetString( "MoreWindowsPrompt" ) ; }
		}
		#endregion

		#region DoDefaultActionForItem

		// Overrode to activate the selected form.
		//
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.DoDefaultActionForItem"] --></summary>
		internal override void DoDefaultActionForItem( int itemIndex )
		{
			// The base action runs first. The form is then handled only when the index is in range
			// and its value is a Form.
			base.DoDefaultActionForItem( itemIndex );

			if ( 0 <= itemIndex && itemIndex < this.ListToolItems.Count && this.ListToolItems[itemIndex].Value is System.Windows.Forms.Form )
			{
				System.Windows.Forms.Form frm = (System.Windows.Forms.Form)(this.ListToolItems[itemIndex].Value);

				// If the form is minimized, then restore it.
				//
				if ( System.Windows.Forms.FormWindowState.Minimized == frm.WindowState )
				{
					// A minimized form is restored and then activated.
					frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
					frm.Activate( );
					return;
				}

				frm.Activate( );
			}
		}

		#endregion // DoDefaultActionForItem

		#region GetObjectData
		
		// Overrode GetObjectData and made the constructor non-public at the same time te
		// make serialization and de-serialization faster because the ListItems collection
		// is very expensive to serialize. Removed the implementation of IDeserialization
		// interface because we no longer need needed that method to refresh the list.
		//
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.GetObjectData"] --></summary>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The base data is written first; the constructor reads it back through the base
			// constructor before scanning the entries for the six names below.
			base.GetObjectData( info, context );

			// Only serialize if root tool. Shared properties.
			//
			if ( this.ShouldSerializeDisplayArrangeIconsCommand( ) )
				info.AddValue( "DisplayArrangeIconsCommand", this.DisplayArrangeIconsCommand );
			if ( this.ShouldSerializeDisplayCascadeCommand( ) )
				info.AddValue( "DisplayCascadeCommand", this.DisplayCascadeCommand );
			if ( this.ShouldSerializeDisplayCloseWindowsCommand( ) )
				info.AddValue( "DisplayCloseWindowsCommand", this.DisplayCloseWindowsCommand );
			if ( this.ShouldSerializeDisplayMinimizeCommand( ) )
				info.AddValue( "DisplayMinimizeCommand", this.DisplayMinimizeCommand );
			if ( this.ShouldSerializeDisplayTileHorizontalCommand( ) )
				info.AddValue( "DisplayTileHorizontalCommand", this.DisplayTileHorizontalCommand );
			if ( this.ShouldSerializeDisplayTileVerticalCommand( ) )
				info.AddValue( "DisplayTileVerticalCommand", this.DisplayTileVerticalCommand );
		}


		#endregion GetObjectData

		#region Initialize

		internal protected override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Shared properties.
			//
			if ( null != this.serializedProps )
			{
				this.ExtraSharedProps.displayArrangeIconsCommand = serializedProps.displayArrangeIconsCommand;
				this.ExtraSharedProps.displayCascadeCommand = serializedProps.displayCascadeCommand;
				this.ExtraSharedProps.displayCloseWindowsCommand = serializedProps.displayCloseWindowsCommand;
				this.ExtraSharedProps.displayMinimizeCommand = serializedProps.displayMinimizeCommand;
				this.ExtraSharedProps.displayTileHorizontalCommand = serializedProps.displayTileHorizontalCommand;
				this.ExtraSharedProps.displayTileVerticalCommand = serializedProps.displayTileVerticalCommand;
				
				this.serializedProps = null;
			}
		}

		#endregion // Initialize

		#region InitializeFrom

		// Added InitializeFrom method to initialize the ToolBase from the given tool.
		//
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.InitializeFrom"] --></summary>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// Only update the properties if cloning creates a new base class instance.
			//
			if ( ! cloneNewInstance )
			{
				// The cast assumes sourceTool is an MdiWindowListTool, and it throws
				// InvalidCastException otherwise.
				this.ExtraSharedProps.displayArrangeIconsCommand = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayArrangeIconsCommand;
				this.ExtraSharedProps.displayCascadeCommand = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayCascadeCommand;
				this.ExtraSharedProps.displayCloseWindowsCommand = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayCloseWindowsCommand;
				this.ExtraSharedProps.displayMinimizeCommand = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayMinimizeCommand;
				this.ExtraSharedProps.displayTileHorizontalCommand = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayTileHorizontalCommand;
				this.ExtraSharedProps.displayTileVerticalCommand = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayTileVerticalCommand;
			}
		}

		#endregion // InitializeFrom

		#region ShouldSerializeListItems
		
		/// <summary><!-- xmldoc inline:member[@name="M:MdiWindowListTool.ShouldSerializeListItems"] --></summary>
		protected override bool ShouldSerializeListToolItems()
		{
			// List items are never written out. They hold live Form references and are rebuilt by
			// RefreshWindowList.
			return false;
		}

		#endregion ShouldSerializeListItems
        
		#region ExtraSharedPropsCount
		
		/// <summary><!-- xmldoc inline:member[@name="P:MdiWindowListTool.ExtraSharedPropsCount"] --></summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		protected override int ExtraSharedPropsCount
		{
			// This reserves one slot, at index base.ExtraSharedPropsCount, for
			// MdiWindowListToolExtraSharedProps.
			get { return base.ExtraSharedPropsCount + 1; }
		}
		#endregion ExtraSharedPropsCount
		#region ExtraSharedProps
		
		/// <summary>
		/// The block lives in the slot just past the base class's own slots. Its index is
		/// base.ExtraSharedPropsCount, which matches the one extra slot that ExtraSharedPropsCount
		/// reserves. Changing either one without the other breaks the slot mapping.
		/// </summary>
		private MdiWindowListToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				if ( this.GetExtraSharedProps( base.ExtraSharedPropsCount ) == null )
				{
					MdiWindowListToolExtraSharedProps mestProps;

					// When a root tool exists, it becomes the owner of the shared block, so
					// modification checks and change notifications run on the root tool rather
					// than on this instance.
					if (null != this.SharedProps.RootTool)
						mestProps = new MdiWindowListToolExtraSharedProps(this.SharedProps.RootTool as MdiWindowListTool);
					else
						mestProps = new MdiWindowListToolExtraSharedProps(this);

					this.SetExtraSharedProps(mestProps, base.ExtraSharedPropsCount);
				}

				return (MdiWindowListToolExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}
		#endregion ExtraSharedProps

		#endregion // Base Class Overrides

		#region MdiWindowListToolExtraSharedProps Class

		private class MdiWindowListToolExtraSharedProps : SubObjectBase
		{
			#region Private Member Variables

			/// <summary>
			/// The owner is set once in the constructor and is used for the modify checks and
			/// notifications.
			/// </summary>
			private MdiWindowListTool owningTool              = null;

			// Shared properties.
			//
			internal MdiWindowListCommandDisplayStyle displayArrangeIconsCommand  = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
			internal MdiWindowListCommandDisplayStyle displayCascadeCommand       = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
			internal MdiWindowListCommandDisplayStyle displayCloseWindowsCommand  = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
			internal MdiWindowListCommandDisplayStyle displayTileHorizontalCommand  = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
			internal MdiWindowListCommandDisplayStyle displayTileVerticalCommand  = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
			internal MdiWindowListCommandDisplayStyle displayMinimizeCommand  = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;

			#endregion // Private Member Variables

			#region Constructor

			internal MdiWindowListToolExtraSharedProps( MdiWindowListTool owningTool )
			{
				this.owningTool  = owningTool;
			}

			#endregion // Constructor

			#region Properties

			internal MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
			{
				get
				{
					return this.displayArrangeIconsCommand;
				}

				set
				{
					// A value equal to the current one returns early, so setting the same value
					// never calls VerifyCanBeModified and never raises a notification. The same
					// pattern holds for the five setters below.
					if ( value != this.displayArrangeIconsCommand )
					{
						// The modify check runs before the enum range check, so a tool that cannot
						// be modified fails there even for an undefined value.
						this.owningTool.VerifyCanBeModified( );

						// Values outside the enum's defined members throw
						// InvalidEnumArgumentException and leave the field unchanged.
						if ( ! Enum.IsDefined( typeof( MdiWindowListCommandDisplayStyle ), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_22") );

						this.displayArrangeIconsCommand = value;
						// The notification goes to the owning tool, which is the root tool
						// whenever one existed when this block was created.
						owningTool.CallNotifyPropChange( PropertyIds.DisplayArrangeIconsCommand );
					}
				}
			}

			internal MdiWindowListCommandDisplayStyle DisplayCascadeCommand
			{
				get
				{
					return this.displayCascadeCommand;
				}

				set
				{
					if ( value != this.displayCascadeCommand )
					{
						this.owningTool.VerifyCanBeModified( );

						if ( ! Enum.IsDefined( typeof( MdiWindowListCommandDisplayStyle ), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_23") );

						this.displayCascadeCommand = value;
						owningTool.CallNotifyPropChange( PropertyIds.DisplayCascadeCommand );
					}
				}
			}

			internal MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
			{
				get
				{
					return this.displayCloseWindowsCommand;
				}

				set
				{
					if ( value != this.displayCloseWindowsCommand )
					{
						this.owningTool.VerifyCanBeModified( );

						if ( ! Enum.IsDefined( typeof( MdiWindowListCommandDisplayStyle ), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_24") );

						this.displayCloseWindowsCommand = value;
						owningTool.CallNotifyPropChange( PropertyIds.DisplayCloseWindowsCommand );
					}
				}
			}

			internal MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
			{
				get
				{
					return this.displayTileHorizontalCommand;
				}

				set
				{
					if ( value != this.displayTileHorizontalCommand )
					{
						this.owningTool.VerifyCanBeModified( );

						if ( ! Enum.IsDefined( typeof( MdiWindowListCommandDisplayStyle ), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_25") );

						this.displayTileHorizontalCommand = value;
						owningTool.CallNotifyPropChange( PropertyIds.DisplayTileHorizontalCommand );
					}
				}
			}

			internal MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
			{
				get
				{
					return this.displayTileVerticalCommand;
				}

				set
				{
					if ( value != this.displayTileVerticalCommand )
					{
						this.owningTool.VerifyCanBeModified( );

						if ( ! Enum.IsDefined( typeof( MdiWindowListCommandDisplayStyle ), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_26") );

						this.displayTileVerticalCommand = value;
						owningTool.CallNotifyPropChange( PropertyIds.DisplayTileVerticalCommand );
					}
				}
			}

			internal MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
			{
				get
				{
					return this.displayMinimizeCommand;
				}

				set
				{
					if ( value != this.displayMinimizeCommand )
					{
						this.owningTool.VerifyCanBeModified( );

						if ( ! Enum.IsDefined( typeof( MdiWindowListCommandDisplayStyle ), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_27") );

						this.displayMinimizeCommand = value;
						owningTool.CallNotifyPropChange( PropertyIds.DisplayMinimizeCommand );
					}
				}
			}

			#endregion // Properties
		}

		#endregion // MdiWindowListToolExtraSharedProps Class

		#region MdiWindowListToolConverter Class

		/// <summary>
		/// Used internally by the WinForms designer to support Code DOM serialization for the tool.
		/// </summary>
		public class MdiWindowListToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether the converter can convert the object to the specified type.
			/// </summary>
			/// <remarks>
			/// <p class="body">This method is intended for internal use only and is not intended 
			/// to be called by the developer.
			/// </p>
			/// </remarks>
			/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that represents the context</param>
			/// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to</param>
			/// <returns>True if the converter can convert to the specified type, otherwise it returns false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Reporting InstanceDescriptor lets the designer emit a constructor call for the
				// tool.
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;
				else
					return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the value to the specified type.
			/// </summary>
			/// <remarks>
			/// <p class="body">This method is intended for internal use only and is not intended 
			/// to be called by the developer.
			/// </p>
			/// </remarks>
			/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that represents the context</param>
			/// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/> containing the database of culture-specific information.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you want to convert to</param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					// The designer code calls the public constructor that takes a string key.
					System.Reflection.ConstructorInfo constructor = typeof(MdiWindowListTool).GetConstructor(new Type[] { typeof(string) });

					MdiWindowListTool mmTool = (MdiWindowListTool)value;

					// The key is the only constructor argument. The last parameter, false, marks
					// the descriptor as incomplete, so the designer also writes out the remaining
					// properties it should serialize.
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, new object[] { mmTool.Key }, false);
				}
				else
					return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion MdiWindowListToolConverter
	}
	#endregion MdiWindowListTool Class
}
namespace Infragistics.Win.UltraWinToolbars
{
    using System.Drawing;
	/// <summary>
	/// Used to store the parameters of a request to the MenuPopupManager to 
	/// display a popup dropdown.
	/// </summary>
	internal class DropDownRequest
	{
		/// <summary>
		/// This holds all the arguments for one popup request, passed together to the
		/// MenuPopupManager.
		/// </summary>
		internal MenuAgentBase			menuAgent;
		internal System.Windows.Forms.Control owningControl;
		internal Point					point;
		internal Rectangle				exclusionRect;
		internal DropDownPosition 		dropDownPosition;
		/// <summary>
		/// When this flag is true, a request for a dropdown that is already open closes it instead
		/// of showing it again.
		/// </summary>
		internal bool					closeIfAlreadyOpen;
		internal bool					alignRight;
		// This can be now specified when calling DropDown() and ShowPopup() methods of a tool.
		//
		internal bool					autocloseDropdown;

		internal DropDownRequest(MenuAgentBase menuAgent, System.Windows.Forms.Control owningControl,
			Point point, Rectangle exclusionRect, 
			DropDownPosition dropDownPosition, bool closeIfAlreadyOpen,
			bool alignRight, bool autocloseDropdown )
		{
			this.menuAgent			= menuAgent;
			this.owningControl		= owningControl;
			this.point				= point;
			this.exclusionRect		= exclusionRect;
			this.dropDownPosition	= dropDownPosition;
			this.closeIfAlreadyOpen = closeIfAlreadyOpen;
			this.alignRight          = alignRight;
			this.autocloseDropdown	= autocloseDropdown;
		}
	}
}
