using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBar class

	public partial class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, Infragistics.Win.IImageListProvider, System.ComponentModel.ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, ISelectionManager
	{
		#region Public Properties

		#region Appearances

		/// <summary>
		/// Returns the collection of Appearance objects.
		/// </summary>
		[LocalizedDescription( "LD_UltraExplorerBar_P_Appearances" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
				{
					this.appearances = new AppearancesCollection( this );
					// The control hooks SubObjectPropChanged so changes inside the collection
					// reach SubObjectPropChangeHandler. The handler is attached only when the
					// collection is first created, so it is never attached twice.
					this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.appearances;
			}

			set
			{
				if ( value != this.appearances )
				{
					// The handler is moved from the old collection to the new one, so the replaced
					// collection no longer notifies this control.
					if ( this.appearances != null )
					{
						this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.appearances = value;

					// Assigning null is allowed. The next read of the getter then creates a new,
					// empty collection.
					if ( this.appearances != null )
					{
						this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}
				}
			}
		}


		/// <summary>
		/// This method returns true if the Appearances pc get method should be called
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeAppearances()
		{
			if ( this.appearances != null && this.appearances.Count > 0 )
				return true;

			return false;
		}


		/// <summary>
		/// Resets the Appearances to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetAppearances()
		{
			if ( this.appearances != null )
			{
				// The handler is detached before the reference is dropped, so the discarded
				// collection cannot raise change events on this control.
				this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.appearances = null;
			}
		}

		#endregion // Appearances

		#region BackColor

		/// <summary>
		/// The background color for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Specifies the background color of the control. BackColor determines the background color for the entire control, including the caption area, header rows and display area.</p>
		/// <p class="note"><B>Note:</b> We do not recommend changing the BackColor using the BackColor property. Instead, use the Appearance.BackColor property. By using Appearance.BackColor instead of BackColor, you can change the BackColor of various parts of the control independently.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(  false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}

			set
			{
				base.BackColor = value;
			}
		}

		#endregion // BackColor

		#region BackgroundImage

		/// <summary>
		/// Gets or sets an image to be displayed as the background for the UltraControl.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(  false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}

			set
			{
				base.BackgroundImage = value;
			}
		}

		#endregion // BackgroundImage

		#region BorderStyle

		/// <summary>
		/// Determines the border style of the control. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the border style of the control. It works similar to the <b>ControlContainerUIElement</b>'s BorderStyle property but in addition to the various <b>UIElementBorderStyle</b> styles, it can also have the <b>Default</b> value. When BorderStyle is set to <b>Default</b>, <see property="UltraExplorerBar.BorderStyle"/> will resolve to the style affected by the image used in the UI element and in some cases it can also be affected by the currently active <see cref="UltraExplorerBar.ViewStyle"/> since the ViewStyles use default border styles.</p>
		/// </remarks>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_BorderStyle" )]
		public UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return this.borderStyle; 
			}
			set
			{
				if ( value != this.borderStyle )
				{
					// This check is needed because an enum parameter can carry any integer value
					// by casting. It runs only when the value actually changes.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )				
						throw new System.ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_V2_Exception_30"));
				
					this.borderStyle = value;
					// A different border changes the client area, so the scrollbar metrics are
					// recalculated before the child elements are laid out again.
					this.ResetScrollbarMetrics();
					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}


		/// <summary>
		/// returns true if the BorderStyle should be serialized
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}


		/// <summary>
		/// Resets the BorderStyle to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}


		/// <summary>
		/// returns the border style that the control will be using to paint its border with. if 
		/// the BorderStyle is set to anything other than Default then it returns the same value. 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// When Default is set, the view style picks the border. Explorer Bar style gives
				// None, XP and Office 2003 styles give InsetSoft, and every other style gives
				// Raised.
				if ( UIElementBorderStyle.Default == this.BorderStyle )
				{
					// SSP 5/4/04
					// In explorerbar ui style, change the default border style.
					// 
					if ( this.IsViewStyleExplorerBar )
						return UIElementBorderStyle.None;

					if ( this.IsViewStyleXP )
						return UIElementBorderStyle.InsetSoft;
			    
					if ( this.IsViewStyleOffice2003 )
						return UIElementBorderStyle.InsetSoft;                    

					return UIElementBorderStyle.Raised;
				}

				// just return the border style set by the user.
				return this.BorderStyle;
			}
		}

		#endregion Border

		#region CheckedItem

		/// <summary>
		/// Gets or sets the state button that is checked. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property gets or sets the item that is currently checked. The scope of this property depends on the StateButtonCheckStyle. Normally, only one item that is checked. However if the StateButtonCheckStyle is set to IndependentCheckboxes, then one item can be checked for each group.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarItem CheckedItem
		{
			get
			{
				UltraExplorerBarItem item = null;

				// Which item counts as checked depends on the resolved check style.
				// ExclusiveWithinGroup looks at the active group, or at the active item's group
				// when no group is active. ExclusiveWithinControl returns the first checked item
				// found in any group. For any other style nothing is searched and the result is
				// null.
				if ( Infragistics.Win.UltraWinExplorerBar.StateButtonCheckStyle.ExclusiveWithinGroup == this.StateButtonCheckStyleResolved )
				{
					if ( this.ActiveGroup != null )
						item = this.ActiveGroup.CheckedItem;
					else if ( this.ActiveItem != null )
						item = this.ActiveItem.Group.CheckedItem;
				}
				else if ( Infragistics.Win.UltraWinExplorerBar.StateButtonCheckStyle.ExclusiveWithinControl == this.StateButtonCheckStyleResolved )
				{
					foreach ( UltraExplorerBarGroup enumerationGroup in this.Groups )
					{
						if ( enumerationGroup.CheckedItem != null )
						{
							item = enumerationGroup.CheckedItem;
							break;
						}
					}
				}

				// JJD 1/13/03 - UWE203
				if ( item != null && item.SettingsResolved.Style == ItemStyle.StateButton )
					return item;

				return null;
			}

			set
			{
				// Setting null does nothing and does not uncheck the current item. Unchecking the
				// other items is left to the item's Checked setter.
				if ( value != null )
					value.Checked = true;
			}
		}

		#endregion // CheckedItem

		#region ColumnCount		

		/// <summary>
		/// Returns or sets the number of columns to display when the control is in Explorer Bar or Outlook Navigation Pane view style.
		/// </summary>
		[LocalizedDescription( "LD_UltraExplorerBar_P_ColumnCount" )]
		[LocalizedCategory( "LC_Appearance" )]
		public int ColumnCount
		{
			get
			{
				return this.columnCount;
			}
			set
			{
				if ( value != this.columnCount )
				{
					// The allowed range is 1 through 10. The default of 1 is the value that
					// ShouldSerializeColumnCount and ResetColumnCount use.
					if ( value < 1 || value > 10 )
						throw new System.ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_V2_Exception_31"));
				
					this.columnCount = value;
					// Group positions are always marked dirty, but the child elements are rebuilt
					// only in Explorer Bar style, the style that uses columns for layout.
					this.VisibleGroupsManager.GroupPositionsDirty = true;

                    if ( this.IsExplorerBarStyle )
					    this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.ColumnCount );
				}
			}
		}


		/// <summary>
		/// returns true if the ColumnCount should be serialized
		/// </summary>
		internal protected bool ShouldSerializeColumnCount()
		{
			return 1 != this.columnCount;
		}


		/// <summary>
		/// Resets the ColumnCount to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColumnCount()
		{
			this.ColumnCount = 1;
		}

		#endregion // ColumnCount	
	
		#region ColumnSpacing

		/// <summary>
		/// Returns or sets the space between multiple columns.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_ColumnSpacing" )]
		public int ColumnSpacing
		{
			get
			{
				return this.columnSpacing;
			}
			set
			{
				if ( value != this.columnSpacing )
				{
					// The allowed range is 0 through 100, and the default is 5, matching
					// ShouldSerializeColumnSpacing and ResetColumnSpacing.
					if ( value < 0 || value > 100 )
						throw new System.ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_V2_Exception_32"));
				
					this.columnSpacing = value;
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					if ( this.IsExplorerBarStyle )
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.ColumnSpacing );
				}
			}
		}


		/// <summary>
		/// returns true if the ColumnSpacing should be serialized
		/// </summary>
		internal protected bool ShouldSerializeColumnSpacing()
		{
			return 5 != this.columnSpacing;
		}


		/// <summary>
		/// Resets the ColumnSpacing to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColumnSpacing()
		{
			this.ColumnSpacing = 5;
		}

		#endregion // ColumnSpacing

		#region CurrentState

		/// <summary>
		/// Current state of the control. Used by the default KeyActionMappings to figure out how to handle navigation keys.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarStates CurrentState
		{
			get
			{
				// Builds a bit set of flags that the key action mappings match against. Each flag
				// is computed on its own, so several can be set together, for example
				// ActiveGroupIsFirstGroup and ActiveGroupIsLastGroup when only one group is
				// visible.
				UltraExplorerBarStates state = 0;
				
				if ( this.ActiveGroup != null )
					state |= UltraExplorerBarStates.ActiveGroupExists;

				if ( this.ActiveGroup != null && this.ActiveGroup.Expanded )
					state |= UltraExplorerBarStates.ActiveGroupExpanded;

				if ( this.ActiveGroup != null && this.ActiveGroup.VisibleIndex == 0 )
					state |= UltraExplorerBarStates.ActiveGroupIsFirstGroup;

				if ( this.ActiveGroup != null && this.ActiveGroup.VisibleIndex == this.VisibleGroups.Count - 1 )
					state |= UltraExplorerBarStates.ActiveGroupIsLastGroup;

				if ( this.ActiveItem != null )
					state |= UltraExplorerBarStates.ActiveItemExists;

				if ( this.ActiveItem != null && this.ActiveItem.VisibleIndex == 0 )
					state |= UltraExplorerBarStates.ActiveItemIsFirstItemInGroup;

				if ( this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.VisibleIndex == this.ActiveItem.Group.VisibleItems.Count - 1 )
					state |= UltraExplorerBarStates.ActiveItemIsLastItemInGroup;

				if ( this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group == this.LastVisibleGroup )
					state |= UltraExplorerBarStates.ActiveItemIsInLastGroup;

				if ( this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group.VisibleIndex == 0 )
					state |= UltraExplorerBarStates.ActiveItemIsInFirstGroup;

				if ( this.ActiveGroup != null || this.ActiveItem != null)
					state |= UltraExplorerBarStates.ActiveGroupOrItemExists;

				if ( ( this.ActiveGroup != null && this.ActiveGroup.VisibleIndex == 0 ) || ( this.ActiveItem != null && this.ActiveItem.VisibleIndex == 0 ) )
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsFirst;

				if ( ( this.ActiveGroup != null && this.ActiveGroup == this.LastVisibleGroup ) || ( this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.VisibleIndex == this.ActiveItem.Group.VisibleItems.Count - 1 ) )
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsLast;

				// The VisibleIndex > 0 check keeps the index - 1 lookup inside the VisibleGroups
				// range.
				if ( this.IsExplorerBarStyle && this.ActiveGroup != null && this.ActiveGroup.VisibleIndex > 0 && this.VisibleGroups[ this.ActiveGroup.VisibleIndex - 1 ].Expanded )
					state |= UltraExplorerBarStates.GroupPreceedingActiveGroupExpanded;

				if ( this.IsExplorerBarStyle && this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group.VisibleIndex > 0 && this.VisibleGroups[ this.ActiveItem.Group.VisibleIndex - 1 ].Expanded )
					state |= UltraExplorerBarStates.GroupPreceedingActiveItemGroupExpanded;

				// In non-Explorer Bar styles a group is selected rather than expanded, so the
				// neighbouring group's Selected state is tested instead of its Expanded state.
				if ( !this.IsExplorerBarStyle && this.ActiveGroup != null && this.ActiveGroup.VisibleIndex > 0 && this.VisibleGroups[ this.ActiveGroup.VisibleIndex - 1 ].Selected )
					state |= UltraExplorerBarStates.GroupPreceedingActiveGroupSelected;

				// The VisibleIndex < Count - 1 check keeps the index + 1 lookup inside the
				// VisibleGroups range.
				if ( this.IsExplorerBarStyle && this.ActiveGroup != null && this.ActiveGroup.VisibleIndex < this.VisibleGroups.Count - 1 && this.VisibleGroups[ this.ActiveGroup.VisibleIndex + 1 ].Expanded )
					state |= UltraExplorerBarStates.GroupFollowingActiveGroupExpanded;

				if ( this.IsExplorerBarStyle && this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group.VisibleIndex < this.VisibleGroups.Count - 1 && this.VisibleGroups[ this.ActiveItem.Group.VisibleIndex + 1 ].Expanded )
					state |= UltraExplorerBarStates.GroupFollowingActiveItemGroupExpanded;

                if ( this.IsListbarStyle || this.IsToolboxStyle )
					state |= UltraExplorerBarStates.ListbarMode;

				if ( this.IsExplorerBarStyle )
					state |= UltraExplorerBarStates.ExplorerBarMode;

				// SSP 1/27/05 - IDataErrorInfo Support
				// Added InEditMode to the CurrentState.
				// 
				if ( this.IsInEditMode )
					state |= UltraExplorerBarStates.InEditMode;

				if ( this.IsOutlookNavigationPaneStyle )
					state |= UltraExplorerBarStates.OutlookNavigationPaneMode;

				if ( !this.IsExplorerBarStyle && this.ActiveGroup != null && this.ActiveGroup.Selected )
					state |= UltraExplorerBarStates.ActiveGroupIsSelected;

				if ( this.VisibleGroups.Count > 0 )
					state |= UltraExplorerBarStates.VisibleGroupExists;

				if ( !this.IsExplorerBarStyle && this.LastVisibleGroup != null && this.LastVisibleGroup.Selected )
					state |= UltraExplorerBarStates.LastGroupIsSelected;

				if ( this.IsExplorerBarStyle && this.ColumnCount > 1 )
					state |= UltraExplorerBarStates.IsMultiColumn;

				if ( null != this.GetTargetForTabNextFromActiveGroupOrItem( ) )
					state |= UltraExplorerBarStates.CanTabNextFromActiveGroupOrItem;

				if ( null != this.GetTargetForTabPreviousFromActiveGroupOrItem( ) )
					state |= UltraExplorerBarStates.CanTabPreviousFromActiveGroupOrItem;

				if ( this.ActivateableGroupsAndItems.Count > 0 )
					state |= UltraExplorerBarStates.ActivateableGroupOrItemExists;

				// This reads ActiveItem.Group without a null check, unlike the tests above, so it
				// depends on an active item always having a group.
				if ( this.ActiveItem != null && this.ActiveItem == this.ActiveItem.Group.LastFullyVisibleItem )
					state |= UltraExplorerBarStates.ActiveItemIsLastCurrentlyVisibleItemInGroup;

				if ( this.ActiveItem != null && this.ActiveItem == this.ActiveItem.Group.FirstVisibleItem )
					state |= UltraExplorerBarStates.ActiveItemIsFirstCurrentlyVisibleItemInGroup;

				// SSP 5/9/06 BR12047
				// Also set the UltraExplorerBarStates.ActiveGroupOrItemIsLast* bits if the 
				// active group or item happens to be last currently active group or item.
				// 
				object lastCurrVisGroupOrItem = this.LastCurrentlyVisibleGroupOrItem;
				if ( ( this.ActiveItem != null && this.ActiveItem == lastCurrVisGroupOrItem ) 
					|| ( this.ActiveGroup != null && this.ActiveGroup == lastCurrVisGroupOrItem ) )
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem;

				// SSP 5/9/06 BR12047
				// Similarly also add support for first currently visible group or item in 
				// the navigation pane.
				// 
				object firstCurrVisGroupOrItem = this.FirstCurrentlyVisibleGroupOrItem;
				if ( ( this.ActiveItem != null && this.ActiveItem == firstCurrVisGroupOrItem ) 
					|| ( this.ActiveGroup != null && this.ActiveGroup == firstCurrVisGroupOrItem ) )
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem;

				// If there is an active item, only that item decides whether the group or item is
				// editable, and the active group is not consulted.
				if ( this.ActiveItem != null )
				{
					if ( this.ActiveItem.IsActivateable && this.ActiveItem.SettingsResolved.AllowEdit )
						state |= UltraExplorerBarStates.ActiveGroupOrItemIsEditable;
				}
				else if ( this.ActiveGroup != null && this.ActiveGroup.IsActivateable && this.ActiveGroup.SettingsResolved.AllowEdit )
				{
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsEditable;
				}

				// SSP 11/10/04 OutlookBar + misc
				//
				if ( this.IsOutlookNavigationPaneStyle && this.IsQuickCustomizeButtonActive )
					state |= UltraExplorerBarStates.QuickCustomizeButtonActive;

				// SSP 5/25/05 UWE273
				// Added NavigationOverflowPopupActive state so we can have 
				// NavigationOverflow* default action mappings.
				// 
				if ( this.IsOutlookNavigationPaneStyle && null != this.ActiveGroup && null != this.ActiveGroup.NavigationOverflowButtonUIElement )
					state |= UltraExplorerBarStates.ActiveGroupInOverflowArea;

				// MRS 6/9/05 - BR04324
				if ( this.IsOutlookNavigationPaneStyle && null != this.ActiveGroup && null != this.ActiveGroup.NavigationOverflowButtonUIElement )
				{
					int groupIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveGroup);
					if(groupIndex > 0)
					{
						UltraExplorerBarGroup previousGroup = this.ActivateableGroupsAndItems[ groupIndex -1 ] as UltraExplorerBarGroup;
						if( null == previousGroup || previousGroup.NavigationOverflowButtonUIElement == null )
							state |= UltraExplorerBarStates.ActiveGroupIsFirstActivateableOverflowGroup;						
					}
				}

				// MRS 4/5/06 - BR11087
				if (null != this.ActiveGroup && this.ActiveGroup.ActivateableIndex == this.ActivateableGroups.Count - 1)
					state |= UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup;

				return state;
			}
		}

		#endregion // CurrentState

		#region EventManager

		/// <summary>
		/// Provides access to the control's events.
		/// </summary>
		/// <remarks>
		/// <p class="body">The EventManager provides access to the control's events and provides you with the ability to disable any event. </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(  false )]
		public UltraExplorerBarEventManager EventManager
		{
			get
			{
				if ( this.eventManager == null )
					this.eventManager = new UltraExplorerBarEventManager( this );
	
				return this.eventManager;
			}
		}
		#endregion // EventManager

		#region ForeColor

		/// <summary>
		/// Gets or sets the foreground color of the control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never)]
		[Browsable(  false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}

			set
			{
				base.ForeColor = value;
			}
		}

		#endregion // ForeColor
    
		#region Groups

		/// <summary>
		/// Returns the collection of groups and their items. 
		/// </summary>
		[LocalizedDescription( "LD_UltraExplorerBar_P_Groups" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[Editor( typeof( GroupsItemsTypeEditor ), typeof( UITypeEditor ) )]
		public UltraExplorerBarGroupsCollection Groups
		{
			get
			{
				if ( this.groups == null )
				{
					this.groups = new UltraExplorerBarGroupsCollection( this );
					this.groups.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.groups;
			}
		}


		/// <summary>
		/// This method returns true if the Groups pc get method should be called
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeGroups()
		{
			if ( this.groups != null && this.groups.Count > 0 )
				return true;

			return false;
		}


		/// <summary>
		/// Resets the Groups to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetGroups()
		{
			// This clears the existing collection rather than replacing it, so the Groups instance
			// and its change handler stay the same.
			if ( this.groups != null )
				this.groups.Clear( );
		}

		#endregion // Groups
		
		#region GroupSettings

		/// <summary>
		/// Returns an instance of the UltraExplorerBarGroupSettings.
		/// </summary>
		[LocalizedDescription( "LD_UltraExplorerBar_P_GroupSettings" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraExplorerBarGroupSettings GroupSettings
		{
			get
			{
				if ( this.groupSettings == null )
				{
					this.groupSettings = new UltraExplorerBarGroupSettings( this );
					this.groupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.groupSettings;
			}
		}


		/// <summary>
		/// returns true if the GroupSettings should be serialized
		/// </summary>
		protected bool ShouldSerializeGroupSettings()
		{
			// The getter is called first so the settings object exists before the groupSettings
			// field is read directly.
			return this.GroupSettings.ShouldSerialize() || this.groupSettings.ForceSerialization;
		}


		/// <summary>
		/// Resets the GroupSettings to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupSettings()
		{
			if ( this.groupSettings != null )
				this.groupSettings.Reset();
		}

		#endregion // GroupSettings

		#region GroupSpacing

		/// <summary>
		/// Returns or sets the space between groups.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_GroupSpacing" )]
		public int GroupSpacing
		{
			get
			{
				return this.groupSpacing;
			}
			set
			{
				if ( value != this.groupSpacing )
				{
					// The allowed range is 0 through 100, and the default is 15, matching
					// ShouldSerializeGroupSpacing and ResetGroupSpacing.
					if ( value < 0 || value > 100 )
						throw new System.ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_V2_Exception_33"));
					
					this.groupSpacing = value;
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					if ( this.IsExplorerBarStyle )
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.GroupSpacing );
				}
			}
		}


		/// <summary>
		/// returns true if the GroupSpacing should be serialized
		/// </summary>
		internal protected bool ShouldSerializeGroupSpacing()
		{
			return 15 != this.groupSpacing;
		}


		/// <summary>
		/// Resets the GroupSpacing to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupSpacing()
		{
			this.GroupSpacing = 15;
		}

		#endregion // GroupSpacing
    
		#region ImageListLarge

		/// <summary>
		/// Returns or sets the ImageList that will be used to source large images when ItemSettings.Appearance.Image is set.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_ImageListLarge" )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Windows.Forms.ImageList ImageListLarge
		{
			get
			{ 
				return this.imageListLarge; 
			}
			set
			{
				if ( value != this.imageListLarge )
				{
					this.imageListLarge = value;
					this.NotifyPropChange( PropertyIds.ImageListLarge );
				}
			}
		}


		/// <summary>
		/// returns true if the ImageListLarge should be serialized
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeImageListLarge()
		{
			return null != this.imageListLarge;
		}


		/// <summary>
		/// Resets the ImageListLarge to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetImageListLarge()
		{
			// This assigns the field directly, so no property change notification is raised,
			// unlike the setter.
			this.imageListLarge = null;
		}

		#endregion // ImageListLarge

		#region ImageListSmall

		/// <summary>
		/// Returns or sets the ImageList that will be used to source small images when ItemSettings.Appearance.Image is set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_ImageListSmall" )]
		[LocalizedCategory( "LC_Appearance" )]
		public System.Windows.Forms.ImageList ImageListSmall
		{
			get
			{ 
				return this.imageListSmall; 
			}
			set
			{
				if ( value != this.imageListSmall )
				{
					this.imageListSmall = value;
					this.NotifyPropChange( PropertyIds.ImageListSmall );
				}
			}
		}


		/// <summary>
		/// returns true if the ImageListSmall should be serialized
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeImageListSmall()
		{
			return null != this.imageListSmall;
		}


		/// <summary>
		/// Resets the ImageListSmall to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetImageListSmall()
		{
			// This assigns the field directly, so no property change notification is raised,
			// unlike the setter.
			this.imageListSmall = null;
		}

		#endregion // ImageListSmall

		#region ImageSizeLarge

		/// <summary>
		/// Returns or sets the size of Image the large image area can display.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_ImageSizeLarge" )]
		public System.Drawing.Size ImageSizeLarge
		{
			get
			{
				return this.imageSizeLarge;
			}
			set
			{
				if ( value != this.imageSizeLarge )
				{
					this.imageSizeLarge = value;
					this.VisibleGroupsManager.GroupPositionsDirty = true;
					// Group header image sizes are cached, so that cache is flagged along with the
					// group positions. Otherwise headers would keep the old size.
					this.cachedGroupHeaderImageSizeDirty = true;
					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.ImageSizeLarge );
				}
			}
		}


		/// <summary>
		/// returns true if the ImageSizeLarge should be serialized
		/// </summary>
		internal protected bool ShouldSerializeImageSizeLarge()
		{
			// The default is 32 by 32, and ResetImageSizeLarge must use the same value.
			return new System.Drawing.Size( 32, 32 ) != this.imageSizeLarge;
		}


		/// <summary>
		/// Resets the ImageSizeLarge to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageSizeLarge()
		{
			this.ImageSizeLarge = new System.Drawing.Size( 32, 32 );
		}

		#endregion // ImageSizeLarge

		#region ImageSizeSmall

		/// <summary>
		/// Returns or sets the size of Image the small image area can display.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_ImageSizeSmall" )]
		public System.Drawing.Size ImageSizeSmall
		{
			get
			{
				return imageSizeSmall;
			}
			set
			{
				if ( value != imageSizeSmall )
				{
					imageSizeSmall = value;
					this.VisibleGroupsManager.GroupPositionsDirty = true;
					// The header image size cache depends on this size too, so it is flagged here
					// as well as in ImageSizeLarge.
					this.cachedGroupHeaderImageSizeDirty = true;
					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.ImageSizeSmall );
				}
			}
		}


		/// <summary>
		/// returns true if the ImageSizeSmall should be serialized
		/// </summary>
		internal protected bool ShouldSerializeImageSizeSmall()
		{
			// The default is 16 by 16, and ResetImageSizeSmall must use the same value.
			return new System.Drawing.Size( 16, 16 ) != this.imageSizeSmall;
		}


		/// <summary>
		/// Resets the ImageSizeSmall to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageSizeSmall()
		{
			this.ImageSizeSmall = new System.Drawing.Size( 16, 16 );
		}

		#endregion // ImageSizeSmall

		#region ImageTransparentColor

		/// <summary>
		/// Color that will be replaced with transparent.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_ImageTransparentColor" )]
		public System.Drawing.Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				if ( value != this.imageTransparentColor )
				{
					this.imageTransparentColor = value;
					this.NotifyPropChange( PropertyIds.ImageTransparentColor );
				}
			}
		}


		/// <summary>
		/// returns true if the ImageTransparentColor should be serialized
		/// </summary>
		internal protected bool ShouldSerializeImageTransparentColor()
		{
			return System.Drawing.Color.Transparent != this.imageTransparentColor;
		}


		/// <summary>
		/// Resets the ImageTransparentColor to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = System.Drawing.Color.Transparent;
		}

		#endregion // ImageTransparentColor
    
		#region ItemSettings

		/// <summary>
		/// Returns an instance of the ItemSettings.
		/// </summary>
		[LocalizedDescription( "LD_UltraExplorerBar_P_ItemSettings" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraExplorerBarItemSettings ItemSettings
		{
			get
			{
				if ( this.itemSettings == null )
				{
					this.itemSettings = new UltraExplorerBarItemSettings( this );
					this.itemSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.itemSettings;
			}
		}

		/// <summary>
		/// returns true if the ItemSettings should be serialized
		/// </summary>
		protected bool ShouldSerializeItemSettings()
		{
			// The getter is called first so the settings object exists before the itemSettings
			// field is read directly.
			return this.ItemSettings.ShouldSerialize() || this.itemSettings.ForceSerialization;
		}


		/// <summary>
		/// Resets the ItemSettings to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemSettings()
		{
			if ( this.itemSettings != null )
				this.itemSettings.Reset();
		}
		
		#endregion // ItemSettings    

		#region KeyActionMappings
		/// <summary>
		/// Returns the collection of ActionMappings that define which action to take when a particular key is pressed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
		public UltraExplorerBarKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
				{
                    // Unlike the other sub-objects, this collection has no change handler
                    // attached.
                    this.keyActionMappings = new UltraExplorerBarKeyActionMappingsCollection();
				}

				return this.keyActionMappings;
			}
		}
		#endregion // KeyActionMappings
	
		#region Margins

		/// <summary>
		/// Returns an instance of the Margins.
		/// </summary>
		[LocalizedDescription( "LD_UltraExplorerBar_P_Margins" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Margins Margins
		{
			get
			{
				if ( this.margins == null )
				{
					// Every side starts at -1, which MarginsResolved reads as "use the view-style
					// default".
					this.margins = new Margins( -1, -1, -1, -1, false );
					this.margins.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.margins;
			}
		}


		/// <summary>
		/// This method returns true if the Margins pc get method should be called
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeMargins()
		{
			return this.Margins.ShouldSerialize();
		}


		/// <summary>
		/// Resets the Margins to default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetMargins()
		{
			if ( this.margins != null )
			{
				this.margins.Reset( );
				// The reset margins change the resolved values, so the cached MarginsResolved must
				// be rebuilt. The visible groups and child elements are dirtied so layout is
				// measured again with the new margins.
				this.marginsResolvedDirty = true;
				this.VisibleGroupsManager.VisibleGroupsDirty = true;

                // The UI element may not exist yet, for example before the control has been laid
                // out, so the call is guarded.
                if ( null != this.UIElement )
                    this.UIElement.DirtyChildElements( true );
			}
		}

		#endregion // Margins
	
		#region MarginsResolved

		/// <summary>
		/// returns the margin that the control will be using to paint its elements with. if 
		/// the Margin is set to anything other than -1 then it returns the same value. 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Margins MarginsResolved
		{
			get
			{
				// Rebuilt lazily: any margin of -1 means "use the view-style default", 15 in
				// Explorer Bar style and 0 otherwise. For example, Margins (-1, 4, -1, -1)
				// resolves to (15, 4, 15, 15) in Explorer Bar style and (0, 4, 0, 0) in other
				// styles. The cache is only rebuilt when marginsResolvedDirty is set or nothing is
				// cached yet, so anything that changes Margins or the view style must set that
				// flag.
				if ( this.marginsResolvedDirty || null == this.marginsResolved )
				{
					// A new object is built rather than the cached one being changed, so a caller
					// holding the old instance never sees its values shift.
					this.marginsResolved = new Margins( 0, 0, 0, 0, false );

					if ( this.Margins.Left == -1 )
						this.marginsResolved.Left = this.IsExplorerBarStyle ? 15 : 0;
					else
						this.marginsResolved.Left = this.Margins.Left;

					if ( this.Margins.Top == -1 )
						this.marginsResolved.Top = this.IsExplorerBarStyle ? 15 : 0;
					else
						this.marginsResolved.Top = this.Margins.Top;

					if ( this.Margins.Right == -1 )
						this.marginsResolved.Right = this.IsExplorerBarStyle ? 15 : 0;
					else
						this.marginsResolved.Right = this.Margins.Right;

					if ( this.Margins.Bottom == -1 )
						this.marginsResolved.Bottom = this.IsExplorerBarStyle ? 15 : 0;
					else
						this.marginsResolved.Bottom = this.Margins.Bottom;

					// Clearing the flag only after all four sides are filled keeps a partly built
					// object from being treated as current.
					this.marginsResolvedDirty = false;
				}

				return this.marginsResolved;
			}
		}

		#endregion // MarginsResolved

		#endregion // Public Properties
	}
	#endregion // UltraExplorerBar class
}
