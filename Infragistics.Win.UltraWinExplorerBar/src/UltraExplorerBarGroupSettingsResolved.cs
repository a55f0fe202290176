namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Properly resolves the settings, taking into account the property value priority and propagation.
	/// </summary>
	public class UltraExplorerBarGroupSettingsResolved
	{
		// store the group we are attached to.
		private UltraExplorerBarGroup	group					= null;

		/// <summary>
		/// Creates a new UltraExplorerBarGroupSettingsResolved object.
		/// </summary>
		/// <param name="group">Group this is associated with</param>
		public UltraExplorerBarGroupSettingsResolved( UltraExplorerBarGroup group )
		{
			// Every resolved property reads group.Settings first and, once the group is attached,
			// falls back to the explorer bar's GroupSettings and then to a fixed default.
			this.group					= group;
		}

		#region Resolved General Settings Properties

		/// <summary>
		/// Gets a value indicating if this item can be dragged.
		/// </summary>
		public bool AllowDrag
		{
			get
			{
				//designer always wants to be able to do this.
				if ( group.ExplorerBar							!= null 
					&&
					group.ExplorerBar.IsDesignMode				== true )
				{
					// In design mode dragging is always allowed, whatever either settings object
					// says, so groups can be rearranged on the design surface.
					return true;
				}
				//not yet cloned, use the settings passed to us.
				else if ( group.ExplorerBar == null )
				{
					// Anything but an explicit False counts as true here, so Default resolves to
					// true, the same fallback the attached branch uses.
					if ( group.Settings.AllowDrag != DefaultableBoolean.False )
						return true;
					else
						return false;
				}
				// attached, pass the call to the settings object.
				else
				{
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.AllowDrag, group.ExplorerBar.GroupSettings.AllowDrag, true );
				}
			}
		}

		/// <summary>
		/// Gets a value indicating if items can be dropped onto this group.
		/// </summary>
		public bool AllowItemDrop
		{
			get
			{
				// Checked before the design-mode shortcut, so a ControlContainer group never
				// accepts item drops, even in the designer.
				if ( Style == GroupStyle.ControlContainer )
				{
					return false;
				}

				//designer always wants to be able to do this.
				if ( group.ExplorerBar							!= null 
					&&
					group.ExplorerBar.IsDesignMode				== true )
				{
					return true;
				}
					//not yet cloned, use the settings passed to us.
				else if ( group.ExplorerBar == null )
				{
					if ( group.Settings.AllowItemDrop != DefaultableBoolean.False )
						return true;
					else
						return false;
				}
					// attached, pass the call to the settings object.
				else
				{
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.AllowItemDrop, group.ExplorerBar.GroupSettings.AllowItemDrop, true );
				}
			}
		}

		/// <summary>
		/// Gets a value indicating if an item can be unchecked.
		/// </summary>
		public bool AllowItemUncheck
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					// Unlike AllowDrag, only an explicit True enables unchecking, so Default
					// resolves to false, matching the attached fallback.
					if (group.Settings.AllowItemUncheck == DefaultableBoolean.True)
						return true;
					else
						return false;
				}
				// attached, pass the call to the settings object.
				else
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.AllowItemUncheck,
						group.ExplorerBar.GroupSettings.AllowItemUncheck, false );
			}
		}

		/// <summary>
		/// Gets the height of the container area displayed inside of the group if the group style is 
		/// not ControlContainer.
		/// </summary>
		public int ContainerHeight
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					//not setting value
					if ( group.Settings.ContainerHeight == -1 )
					{
						// -1 means the height was never set. 150 is the class default and is
						// repeated in the attached branch below, so both must change together.
						return 150;
					}
						//Have default
					else
						return group.Settings.ContainerHeight;
				}
					// attached, pass the call to the settings object.
				else
				{
					//Have default
					if ( group.Settings.ContainerHeight != -1 )
						return group.Settings.ContainerHeight;
						//Not set, use the global value
					else 
					{
						//Have default
						if ( group.ExplorerBar.GroupSettings.ContainerHeight != -1 )
							return group.ExplorerBar.GroupSettings.ContainerHeight;
							//return class default
						else
						{
							return 150;
						}
					}
				}
			}
		}

		/// <summary>
		/// The default header button style.
		/// </summary>
		public UIElementButtonStyle HeaderButtonStyle
		{
			get
			{
				// Precedence is the group's own style, then the bar-wide style, then a default
				// that depends on the view style. Only Default counts as unset.
				UIElementButtonStyle headerButtonStyle = group.Settings.HeaderButtonStyle;
			
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					// While unattached there is no view style to consult, so Default always
					// becomes Borderless.
					if ( headerButtonStyle == UIElementButtonStyle.Default )
						return UIElementButtonStyle.Borderless;
					
					return headerButtonStyle;
				}
					// attached, pass the call to the settings object.
				else
				{
					if ( headerButtonStyle != UIElementButtonStyle.Default )
						return headerButtonStyle;

					headerButtonStyle = group.ExplorerBar.GroupSettings.HeaderButtonStyle;

					if ( headerButtonStyle != UIElementButtonStyle.Default )
						return headerButtonStyle;

					// The view style picks the fallback: Office2000 gives Button3D, XP gives
					// VisualStudio2005Button, Office2003 gives Flat, and every other style gives
					// WindowsXPCommandButton.
					if ( group.ExplorerBar.IsViewStyleOffice2000 )
						return UIElementButtonStyle.Button3D;
					else if ( group.ExplorerBar.IsViewStyleXP )
						return UIElementButtonStyle.VisualStudio2005Button;
					else if ( group.ExplorerBar.IsViewStyleOffice2003 )
						return UIElementButtonStyle.Flat;
					else
						return UIElementButtonStyle.WindowsXPCommandButton;
				}
			}
		}

		/// <summary>
		/// Gets the border style of the item area.
		/// </summary>
		public UIElementBorderStyle BorderStyleItemArea
		{
			get
			{
				UIElementBorderStyle borderStyle = group.Settings.BorderStyleItemArea;

				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( borderStyle == UIElementBorderStyle.Default )
						return UIElementBorderStyle.None;

					return borderStyle;
				}
					// attached, pass the call to the settings object.
				else
				{
					if ( borderStyle != UIElementBorderStyle.Default )
						return borderStyle;

					borderStyle = group.ExplorerBar.GroupSettings.BorderStyleItemArea;

					if ( borderStyle != UIElementBorderStyle.Default )
						return borderStyle;

					// RaisedSoft is the fallback only for explorer-bar style in the Office2000 or
					// XP view. Every other combination falls through to None.
					if ( group.ExplorerBar.IsExplorerBarStyle )
					{
						if ( group.ExplorerBar.IsViewStyleOffice2000 || group.ExplorerBar.IsViewStyleXP )
						{
							return UIElementBorderStyle.RaisedSoft;
						}
					}

					return UIElementBorderStyle.None;
				}
			}
		}


		/// <summary>
		/// Gets a value indicating if the header is visible.
		/// </summary>
		public bool HeaderVisible
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.HeaderVisible != DefaultableBoolean.False )
						return true;
					else
						return false;
				}
					// attached, pass the call to the settings object.
				else
				{
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.HeaderVisible,
						group.ExplorerBar.GroupSettings.HeaderVisible, true );
				}
			}
		}
		/// <summary>
		/// Gets the resolved ItemAreaOuterMargins object that affects the margins surrouding the items area.
		/// </summary>
		public Margins ItemAreaOuterMargins
		{
			get
			{
				// -1 marks a side as unset, and each side is resolved on its own. For example,
				// group Left -1 and Top 4 with bar Left 2 gives Left 2 and Top 4.
				int margin_left   = group.Settings.ItemAreaOuterMargins.Left;
				int margin_top    = group.Settings.ItemAreaOuterMargins.Top;
				int margin_right  = group.Settings.ItemAreaOuterMargins.Right;
				int margin_bottom = group.Settings.ItemAreaOuterMargins.Bottom;

				//attached, pass the call to the settings object.
				if ( group.ExplorerBar != null )
				{
					if ( margin_left == -1 )
						margin_left = group.ExplorerBar.GroupSettings.ItemAreaOuterMargins.Left;

					if ( margin_top == -1 )
						margin_top = group.ExplorerBar.GroupSettings.ItemAreaOuterMargins.Top;

					if ( margin_right == -1 )
						margin_right = group.ExplorerBar.GroupSettings.ItemAreaOuterMargins.Right;

					if ( margin_bottom == -1 )
						margin_bottom = group.ExplorerBar.GroupSettings.ItemAreaOuterMargins.Bottom;
				}

				// Sides still at -1 after the bar lookup, or every unset side while unattached,
				// take the group's ItemAreaOuterMarginsResolved value.
				if ( margin_left == -1 )
					margin_left = group.Settings.ItemAreaOuterMarginsResolved.Left;

				if ( margin_top == -1 )
					margin_top = group.Settings.ItemAreaOuterMarginsResolved.Top;

				if ( margin_right == -1 )
					margin_right = group.Settings.ItemAreaOuterMarginsResolved.Right;

				if ( margin_bottom == -1 )
					margin_bottom = group.Settings.ItemAreaOuterMarginsResolved.Bottom;

				// A new Margins is built on every get from copied ints, so changing the returned
				// object writes back to neither settings object.
				Margins resolved = new Margins( 0, 0, 0, 0, false );

				resolved.Left   = margin_left;
				resolved.Top    = margin_top;
				resolved.Right  = margin_right;
				resolved.Bottom = margin_bottom;

				return resolved;
			}
		}

		/// <summary>
		/// Gets the resolved ItemAreaInnerMargins object that affects the margins of the inner bar.
		/// </summary>
		public Margins ItemAreaInnerMargins
		{
			get
			{
				// Resolved per side exactly like ItemAreaOuterMargins: -1 is unset, then the bar
				// value, then ItemAreaInnerMarginsResolved.
				int margin_left   = group.Settings.ItemAreaInnerMargins.Left;
				int margin_top    = group.Settings.ItemAreaInnerMargins.Top;
				int margin_right  = group.Settings.ItemAreaInnerMargins.Right;
				int margin_bottom = group.Settings.ItemAreaInnerMargins.Bottom;

				//attached, pass the call to the settings object.
				if ( group.ExplorerBar != null )
				{
					if ( margin_left == -1 )
						margin_left = group.ExplorerBar.GroupSettings.ItemAreaInnerMargins.Left;

					if ( margin_top == -1 )
						margin_top = group.ExplorerBar.GroupSettings.ItemAreaInnerMargins.Top;

					if ( margin_right == -1 )
						margin_right = group.ExplorerBar.GroupSettings.ItemAreaInnerMargins.Right;

					if ( margin_bottom == -1 )
						margin_bottom = group.ExplorerBar.GroupSettings.ItemAreaInnerMargins.Bottom;
				}

				if ( margin_left == -1 )
					margin_left = group.Settings.ItemAreaInnerMarginsResolved.Left;

				if ( margin_top == -1 )
					margin_top = group.Settings.ItemAreaInnerMarginsResolved.Top;

				if ( margin_right == -1 )
					margin_right = group.Settings.ItemAreaInnerMarginsResolved.Right;

				if ( margin_bottom == -1 )
					margin_bottom = group.Settings.ItemAreaInnerMarginsResolved.Bottom;

				Margins resolved = new Margins( 0, 0, 0, 0, false );

				resolved.Left   = margin_left;
				resolved.Top    = margin_top;
				resolved.Right  = margin_right;
				resolved.Bottom = margin_bottom;

				return resolved;
			}
		}

		/// <summary>
		/// Determines if the items are sorted.
		/// </summary>
		public ItemSortType ItemSort
		{
			get
			{
				ItemSortType itemSort = group.Settings.ItemSort;
			
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( itemSort == ItemSortType.Default )
						return ItemSortType.None;

					return itemSort;
				}
					// attached, pass the call to the settings object.
				else
				{
					if ( itemSort != ItemSortType.Default )
						return itemSort;
					
					itemSort = group.ExplorerBar.GroupSettings.ItemSort;

					if ( itemSort != ItemSortType.Default )
						return itemSort;

					return ItemSortType.None;
				}
			}
		}

		/// <summary>
		/// Gets the comparer object that is used as the IComparer for sorting the items.
		/// </summary>
		public System.Collections.IComparer ItemSortComparer
		{
			get
			{
				System.Collections.IComparer itemSortComparer = group.Settings.ItemSortComparer;

				// Unattached, the group's own comparer is returned as is. A null result at either
				// level means no comparer is set.
				if ( group.ExplorerBar == null )
				{
					return itemSortComparer;
				}

				if ( itemSortComparer != null )
				{
					return itemSortComparer;
				}

				itemSortComparer = group.ExplorerBar.GroupSettings.ItemSortComparer;

				if ( itemSortComparer != null )
				{
					return itemSortComparer;
				}

				return null;
			}
		}

        /// <summary>
        /// Gets a value indicating whether the items in the group can be shortened if they exceed the width of the explorer bar.
        /// </summary>
		public bool NavigationAllowHide
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.NavigationAllowHide == DefaultableBoolean.True )
						return true;
					else
						return false;
				}
					// attached, pass the call to the settings object.
				else
				{
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.NavigationAllowHide,
						group.ExplorerBar.GroupSettings.NavigationAllowHide, true );
				}
			}
		}

		/// <summary>
		/// Style used to draw this group
		/// </summary>
		public GroupStyle Style
		{
			get
			{
				GroupStyle groupStyle = group.Settings.Style;
			
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( groupStyle == GroupStyle.Default )
						return GroupStyle.SmallImagesWithText;
				
					return groupStyle;
				}
					// attached, pass the call to the settings object.
				else
				{
					if ( groupStyle != GroupStyle.Default )
						return groupStyle;
					
					groupStyle = group.ExplorerBar.GroupSettings.Style;

					if ( groupStyle != GroupStyle.Default )
						return groupStyle;

					// default based on style of explorer bar
					return UltraExplorerBarUtility.GetDefaultGroupStyle( this.group );
				}
			}
		}

		/// <summary>
		/// Determines if the expansion indicator in the header is visible.
		/// </summary>
		public bool ShowExpansionIndicator
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.ShowExpansionIndicator != DefaultableBoolean.False )
						return true;
					else
						return false;
				}
					// attached, pass the call to the settings object.
				else
				{
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.ShowExpansionIndicator,
						group.ExplorerBar.GroupSettings.ShowExpansionIndicator, true );
				}
			}
		}

		#endregion
		#region Resolved Listbar Settings Properties

		/// <summary>
		/// Gets a value indicating whether the group can be edited.
		/// </summary>
		public bool AllowEdit
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.AllowEdit != DefaultableBoolean.False )
						return true;
					else
						return false;
				}
					// attached, pass the call to the settings object.
				else
				{
					// AllowEdit falls back differently by style: false in explorer-bar style and
					// true in every other style.
					if ( group.ExplorerBar.IsExplorerBarStyle )
					{
						return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.AllowEdit,
							group.ExplorerBar.GroupSettings.AllowEdit, false );
					}
					else
					{
						return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.AllowEdit,
							group.ExplorerBar.GroupSettings.AllowEdit, true );
					}
				}
			}
		}

		/// <summary>
		/// Gets the editor.
		/// </summary>
		public Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				// Lookup order is the group's Editor, then the group's EditorControl if it
				// provides an editor, then the same two on the bar, then the bar's DefaultEditor.
				EmbeddableEditorBase editor = group.Settings.Editor;

				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					// While unattached this is always null, even when the group has its own Editor
					// set.
					return null;
				}

				if ( editor != null )
					return editor;

				IProvidesEmbeddableEditor providesEditor2 = group.Settings.EditorControl as IProvidesEmbeddableEditor;
				
				if ( providesEditor2 != null )
					return providesEditor2.Editor;

				editor = group.ExplorerBar.GroupSettings.Editor;

				if ( editor != null )
					return editor;

				IProvidesEmbeddableEditor providesEditor3 = group.ExplorerBar.GroupSettings.EditorControl as IProvidesEmbeddableEditor;
				
				if ( providesEditor3 != null )
					return providesEditor3.Editor;

				return group.ExplorerBar.DefaultEditor;
			}
		}

		/// <summary>
		/// Gets a value indicating if hot tracking is on.
		/// </summary>
		public bool HotTracking
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.HotTracking != DefaultableBoolean.False )
						return true;
					else
						return false;
				}
				
				if ( group.Settings.HotTracking == DefaultableBoolean.True )
					return true;
				else if ( group.Settings.HotTracking == DefaultableBoolean.False )
					return false;

				if ( group.ExplorerBar.GroupSettings.HotTracking == DefaultableBoolean.True )
					return true;
				else if ( group.ExplorerBar.GroupSettings.HotTracking == DefaultableBoolean.False )
					return false;

				// When neither level sets HotTracking, it is off only in the Office2000 view.
				if ( group.ExplorerBar.IsViewStyleOffice2000 )
					return false;

				return true;
			}
		}

		/// <summary>
		/// Gets the maximum lines to display the item.
		/// </summary>
		public int MaxLines
		{
			get
			{
				// 0 means MaxLines is unset. Unattached, the raw value is returned and can be 0.
				// Attached, the fallback is 1.
				int maxLines = group.Settings.MaxLines;
			
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					return maxLines;
				}
				
				if ( maxLines != 0 )
					return maxLines;
					
				maxLines = group.ExplorerBar.GroupSettings.MaxLines;

				if ( maxLines != 0 )
					return maxLines;

				return 1;
			}
		}

		/// <summary>
		/// Determines if a tooltip will be shown over the item.
		/// </summary>
		public bool ShowToolTips
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.ShowToolTips != DefaultableBoolean.False )
						return true;
					else
						return false;
				}
					// attached, pass the call to the settings object.
				else
				{
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.ShowToolTips,
						group.ExplorerBar.GroupSettings.ShowToolTips, true );
				}
			}
		}

		/// <summary>
		/// Gets a value indicating the using mnemonics or accelerators
		/// </summary>
		public bool UseMnemonics
		{
			get
			{
				//not yet cloned, use the settings passed to us.
				if ( group.ExplorerBar == null )
				{
					if ( group.Settings.UseMnemonics != DefaultableBoolean.False )
						return true;
					else
						return false;
				}
					// attached, pass the call to the settings object.
				else
				{
					return UltraExplorerBarUtility.ResolveDefaultableBoolean( group.Settings.UseMnemonics,
						group.ExplorerBar.GroupSettings.UseMnemonics, true );
				}
			}
		}
		#endregion Resolved Listbar Settings Properties
	}
}
