#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region ToolProvider

		private partial class ToolProvider : IToolProvider
		{
			ToolBase IToolProvider.CreateToolInstance( Guid toolID, string key )
			{
				// Each built-in tool ID maps to one tool type, and the key is passed through
				// unchanged.
				if ( toolID == UltraToolbarsManager.BUTTON_TOOLID )
					return new ButtonTool( key );

				if ( toolID == UltraToolbarsManager.COMBOBOX_TOOLID )
					return new ComboBoxTool( key );

				if ( toolID == UltraToolbarsManager.CONTROLCONTAINER_TOOLID )
					return new ControlContainerTool( key );

				if ( toolID == UltraToolbarsManager.FONTLIST_TOOLID )
					return new FontListTool( key );

				if ( toolID == UltraToolbarsManager.LABEL_TOOLID )
					return new LabelTool( key );

				if ( toolID == UltraToolbarsManager.LIST_TOOLID )
					return new ListTool( key );

				if ( toolID == UltraToolbarsManager.MDIWINDOWLIST_TOOLID )
					return new MdiWindowListTool( key );

				if ( toolID == UltraToolbarsManager.POPUPCOLORLIST_TOOLID )
					return new PopupColorPickerTool( key );

				if ( toolID == UltraToolbarsManager.POPUPCONTROLCONTAINER_TOOLID )
					return new PopupControlContainerTool( key );

				if ( toolID == UltraToolbarsManager.POPUPMENU_TOOLID )
					return new PopupMenuTool( key );

				if ( toolID == UltraToolbarsManager.STATEBUTTON_TOOLID )
					return new StateButtonTool( key );

				if ( toolID == UltraToolbarsManager.TEXTBOX_TOOLID )
					return new TextBoxTool( key );

				// An unrecognized ID returns null rather than throwing.
				return null;
			}
		}

		#endregion // ToolProvider

		#region MessageFilterManager

		/// <summary>
		/// Routes keyboard and mouse down messages to the toolbars managers of the active form hierarchy.
		/// </summary>
		private class MessageFilterManager : IMessageFilter
		{
			/// <summary>
			/// One instance per thread, because Windows Forms message filters belong to the message
			/// loop of the thread that adds them.
			/// </summary>
			[ThreadStatic]
			private static MessageFilterManager instance = null;

			private ArrayList managerList = null;
			private bool isMessageFilterActive = false;

			#region Constructor

			private MessageFilterManager( )
			{
			}

			#endregion // Constructor

			#region Instance

			private static MessageFilterManager Instance
			{
				get
				{
					if ( null == instance )
						instance = new MessageFilterManager( );

					return instance;
				}
			}

			#endregion // Instance

			#region AddManager / RemoveManager

			internal static void AddManager( UltraToolbarsManager manager )
			{
				Instance.AddToolbarManager( manager );
			}

			internal static void RemoveManager( UltraToolbarsManager manager )
			{
				Instance.RemoveToolbarManager( manager );
			}

			#endregion // AddManager / RemoveManager

			#region AddToolbarManager

			private void AddToolbarManager( UltraToolbarsManager manager )
			{
				if ( null == this.managerList )
					this.managerList = new ArrayList( 3 );

				if ( !this.managerList.Contains( manager ) )
					this.managerList.Add( manager );

				// The filter is registered only once for all managers. If registration throws, the
				// error is swallowed and the flag stays false, so the next AddManager call tries
				// again.
				if ( !this.isMessageFilterActive )
				{
					try
					{
						SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
						perm.Assert( );

						Utilities.AddMessageFilter( this );
						this.isMessageFilterActive = true;
					}
					catch
					{
					}
				}
			}

			#endregion // AddToolbarManager

			#region RemoveToolbarManager

			private void RemoveToolbarManager( UltraToolbarsManager manager )
			{
				if ( null == this.managerList || this.managerList.Count == 0 )
					return;

				this.managerList.Remove( manager );

				// The filter stays installed until the last manager is removed.
				if ( this.isMessageFilterActive && this.managerList.Count == 0 )
				{
					try
					{
						SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
						perm.Assert( );

						Utilities.RemoveMessageFilter( this );
						this.isMessageFilterActive = false;
					}
					catch
					{
					}
				}
			}

			#endregion // RemoveToolbarManager

			#region IMessageFilter.PreFilterMessage

			bool IMessageFilter.PreFilterMessage( ref Message msg )
			{
				// Returning false means the message is not handled and passes on to normal
				// dispatch.
				if ( null == this.managerList || this.managerList.Count == 0 )
					return false;

				switch ( msg.Msg )
				{
					// Only key messages and button-down messages are routed; moves, button-ups and
					// all other messages pass straight through.
					case NativeWindowMethods.WM_KEYDOWN:
					case NativeWindowMethods.WM_KEYUP:
					case NativeWindowMethods.WM_SYSKEYDOWN:
					case NativeWindowMethods.WM_SYSKEYUP:
					case NativeWindowMethods.WM_LBUTTONDOWN:
					case NativeWindowMethods.WM_RBUTTONDOWN:
					case NativeWindowMethods.WM_MBUTTONDOWN:
						return this.ProcessMessage( ref msg );
				}

				return false;
			}

			#endregion // IMessageFilter.PreFilterMessage

			#region ProcessMessage

			/// <summary>
			/// The managers are copied to an array, and each manager's slot is set to null once it
			/// has been asked. This way no manager sees the same message twice while the walk
			/// climbs from the focused control up through parents and owner forms. The array also
			/// shields the walk from managers that are added or removed while a message is being
			/// handled.
			/// </summary>
			private bool ProcessMessage( ref Message msg )
			{
				UltraToolbarsManager[] managers = (UltraToolbarsManager[])this.managerList.ToArray( typeof( UltraToolbarsManager ) );

				try
				{
					UIPermission perm = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
					perm.Assert( );

					// The walk starts at the deepest active control of the active form, so the
					// manager closest to the focus gets the first chance at the message.
					Control container = this.GetActiveControl( Form.ActiveForm );
					Control lastCheckedContainer = null;

					while ( null != container )
					{
						UltraToolbarsManager checkedManager = null;

						for ( int i = 0; i < managers.Length; i++ )
						{
							UltraToolbarsManager manager = managers[ i ];

							if ( null != manager && manager.dockWithinContainer == container )
							{
								if ( ( (IMessageFilter)manager ).PreFilterMessage( ref msg ) )
									return true;

								managers[ i ] = null;
								checkedManager = manager;
								break;
							}
						}

						// Managers docked inside the current container, but not inside the branch
						// just climbed out of, get a chance here before the walk moves up to the
						// parent.
						if ( this.IsMessageHandledBySiblingToolbarManager( ref msg, container, lastCheckedContainer, checkedManager, managers ) )
							return true;

						// Don't route the message past a modal form.
						//
						if ( container is Form && ( (Form)container ).Modal )
							return false;

						// This is remembered so that the sibling check at the next level up skips
						// managers under this branch, which were already asked.
						lastCheckedContainer = container;

						if ( null == container.Parent )
						{
							if ( container is Form )
							{
								// At the top of a form, the walk continues into the owner form's
								// active control. The last-checked container is reset because the
								// owner form is a separate tree.
								container = this.GetActiveControl( ( (Form)container ).Owner );
								lastCheckedContainer = null;
							}
							else
								container = null;
						}
						else
							container = container.Parent;
					}
				}
				catch ( SecurityException )
				{
				}

				return false;
			}

			#endregion // ProcessMessage

			#region IsMessageHandledBySiblingToolbarManager

			private bool IsMessageHandledBySiblingToolbarManager( ref Message msg, Control container, Control lastCheckedContainer, UltraToolbarsManager mgrToSkip, UltraToolbarsManager[] mgrList )
			{
				for ( int i = 0; i < mgrList.Length; i++ )
				{
					UltraToolbarsManager manager = mgrList[ i ];

					if ( manager != mgrToSkip && null != manager && IsSiblingToolbarManagerContainer( manager.DockWithinContainer, container, lastCheckedContainer ) )
					{
						mgrList[ i ] = null;

						if ( ( (IMessageFilter)manager ).PreFilterMessage( ref msg ) )
							return true;
					}
				}

				return false;
			}

			#endregion // IsMessageHandledBySiblingToolbarManager

			#region IsSiblingToolbarManagerContainer

			/// <summary>
			/// Returns true only when the manager's container lies at or under the given container
			/// and not under the last one checked. A non-active MDI child anywhere on that path
			/// excludes the manager.
			/// </summary>
			private static bool IsSiblingToolbarManagerContainer( Control mgrContainer, Control container, Control lastContainerChecked )
			{
				while ( null != mgrContainer )
				{
					if ( mgrContainer == lastContainerChecked )
						return false;

					// Skip mdi children that are not the active one.
					//
					Form form = mgrContainer as Form;

					if ( null != form && form.IsMdiChild && form.MdiParent.ActiveMdiChild != form )
						return false;

					if ( mgrContainer == container )
						return true;

					mgrContainer = mgrContainer.Parent;
				}

				return false;
			}

			#endregion // IsSiblingToolbarManagerContainer

			#region GetActiveControl

			/// <summary>
			/// Follows the ActiveControl chain down from the form and stops at the first control
			/// with no active child. Returns null only for a null form.
			/// </summary>
			private Control GetActiveControl( Form form )
			{
				if ( null == form )
					return null;

				Control control = form;

				while ( control is IContainerControl )
				{
					Control activeControl = ( (IContainerControl)control ).ActiveControl;

					if ( null == activeControl )
						break;

					control = activeControl;
				}

				return control;
			}

			#endregion // GetActiveControl
		}

		#endregion // MessageFilterManager

		#region DockAreaAccessibleObject

		/// <summary>
		/// Accessible object representing a toolbars dock area.
		/// </summary>
		public class DockAreaAccessibleObject : UltraControlAccessibleObject
		{
			private UltraToolbarsDockArea dockArea;

			/// <summary>
			/// Initializes a new instance of DockAreaAccessibleObject.
			/// </summary>
			/// <param name="dockArea">The dock area represented by this accessible object.</param>
			public DockAreaAccessibleObject( UltraToolbarsDockArea dockArea ) : base( dockArea )
			{
				this.dockArea = dockArea;
			}

			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					return base.Bounds;
				}
			}

			/// <summary>
			/// Gets the default action of the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return base.DefaultAction;
				}
			}

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction( )
			{
			}

			/// <summary>
			/// Retrieves the accessible child corresponding to the specified index.
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				try
				{
					// Child order is toolbars first, then the focused accessible object when one
					// exists, then the base children.
					if ( index < this.dockArea.ToolbarCount )
						return this.dockArea.GetToolbarAtIndex( index ).AccessibilityObject;

					index -= this.dockArea.ToolbarCount;

					if ( this.dockArea.ToolbarsManager.HasFocusedAccessibleObject( ) )
					{
						if ( index == 0 )
							return this.dockArea.ToolbarsManager.GetFocusedAccessibleObject( );

						index--;
					}

					return base.GetChild( index );
				}
				catch ( Exception )
				{
				}

				return null;
			}

			/// <summary>
			/// Retrieves the number of children belonging to an accessible object.
			/// </summary>
			public override int GetChildCount( )
			{
				int count = this.dockArea.ToolbarCount;

				// The focused object is counted as an extra child only in the top dock area.
				if ( this.dockArea.DockedPosition == DockedPosition.Top && this.dockArea.ToolbarsManager.HasFocusedAccessibleObject( ) )
					count++;

				count += base.GetChildCount( );

				return count;
			}

			/// <summary>
			/// Retrieves the object that has the keyboard focus.
			/// </summary>
			public override AccessibleObject GetFocused( )
			{
				AccessibleObject focused = this.dockArea.ToolbarsManager.GetFocusedAccessibleObject( );

				if ( null != focused )
					return focused;

				return base.GetFocused( );
			}

			/// <summary>
			/// Retrieves the currently selected child.
			/// </summary>
			public override AccessibleObject GetSelected( )
			{
				return this.dockArea.ToolbarsManager.GetSelectedAccessibleObject( );
			}

			/// <summary>
			/// Retrieves the child object at the specified screen coordinates.
			/// </summary>
			public override AccessibleObject HitTest( int x, int y )
			{
				return base.HitTest( x, y );
			}

			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					// A name that was set explicitly wins. Otherwise a localized name is chosen by
					// dock position, and any other position yields null.
					if ( null != name && name.Length > 0 )
						return name;

					name = null;

					switch ( this.dockArea.DockedPosition )
					{
						case DockedPosition.Top:
							name = SR.GetString( "AccessibleName_DockTop" );
							break;
						case DockedPosition.Left:
							name = SR.GetString( "AccessibleName_DockLeft" );
							break;
						case DockedPosition.Right:
							name = SR.GetString( "AccessibleName_DockRight" );
							break;
						case DockedPosition.Bottom:
							name = SR.GetString( "AccessibleName_DockBottom" );
							break;
					}

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				return null;
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			public override void Select( AccessibleSelection flags )
			{
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					return AccessibleStates.None;
				}
			}

			/// <summary>
			/// Returns the associated dock area.
			/// </summary>
			public UltraToolbarsDockArea DockArea
			{
				get
				{
					return this.dockArea;
				}
			}
		}

		#endregion // DockAreaAccessibleObject

		#region CachedBitmapIndex ENUM

		/// <summary>
		/// Ennumeration containing list of cached bitmaps
		/// </summary>
		private enum CachedBitmapIndex
		{
			CloseWindow = 0,
			ChevronDownLarge = 1,
			ChevronDownSmall = 2,
			ChevronRightLarge = 3,
			ChevronRightSmall = 4,
			ArrowRightSmall = 5,
			ArrowDownSmall = 6,
			ArrowLeftSmall = 7,
			ArrowUpSmall = 8,
			ArrowRightMedium = 9,
			ArrowDownMedium = 10,
			ArrowLeftMedium = 11,
			ArrowUpMedium = 12,
			ArrowRightExtraLarge = 13,
			ArrowDownExtraLarge = 14,
			ArrowLeftExtraLarge = 15,
			ArrowUpExtraLarge = 16,
			CheckMark = 17,
			DefaultButtonImage = 18,
			DefaultPopupColorPicker = 19,
			RestoreWindow = 20,
			MinimizeWindow = 21,
			MaximizeWindow = 22,
			DefaultForm = 23,
			DefaultVerticalTextboxToolImage = 24,
			QuickCustomizeHorzSmall2003 = 25,
			QuickCustomizeVertSmall2003 = 26,
			QuickCustomizeHorzLarge2003 = 27,
			QuickCustomizeVertLarge2003 = 28,
			QuickCustomizeHorzBumpedSmall2003 = 29,
			QuickCustomizeVertBumpedSmall2003 = 30,
			QuickCustomizeHorzBumpedLarge2003 = 31,
			QuickCustomizeVertBumpedLarge2003 = 32,
			/// <summary>
			/// This equals the number of cached bitmaps and serves as the size of the cache. New
			/// entries go before it, and it must be renumbered.
			/// </summary>
			NextIndex = 33,
		}

		#endregion CachedBitmapIndex ENUM

		#region DisposeToolTipDelegate

		private delegate void DisposeToolTipDelegate( ToolTip toolTip );

		#endregion // DisposeToolTipDelegate

		#region MouseAction

		internal enum MouseAction
		{
			MouseDown = 0,
			MouseUp = 1,
			MouseMove = 2,
			MouseDoubleClick = 3,
		}

		#endregion // MouseAction

		#region MouseHookEventHandler

		internal delegate void MouseHookEventHandler( object sender, UltraToolbarsManager.MouseHookEventArgs e );

		#endregion // MouseHookEventHandler
	}

	#region PopupManager

	/// <summary>
	/// Manages popup tools.
	/// </summary>
    internal class PopupManager
	{
		private UltraToolbarsManager toolbarsManager = null;

		/// <summary>
		/// Initializes a new instance of PopupManager.
		/// </summary>
		/// <param name="toolbarsManager">Toolbars manager whose popups are being managed.</param>
		internal PopupManager( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		/// <summary>
		/// Closes all the popup items.
		/// </summary>
		internal void CloseAllPopups( )
		{
			// Edit mode ends first so that any editor hosted in a popup is closed before its
			// popup.
			this.toolbarsManager.ForceExitEditMode( );
			
			if ( this.toolbarsManager.PopupControls.Count > 0 )
			{
				// PopupControls is appended in opening order, so index 0 is the first popup
				// opened. Closing its agent is relied on to close every popup.
				PopupControlBase popup = this.toolbarsManager.PopupControls[ 0 ] as PopupControlBase;

				if ( null != popup && null != popup.MenuAgent )
					popup.MenuAgent.CloseDropDown( false );
			}
		}

		/// <summary>
		/// Notification from the menu agent that a popup was opened.
		/// </summary>
		internal void PopupOpened( MenuAgentBase agent, PopupToolBase popupTool )
		{
			this.toolbarsManager.OnPopupOpening( popupTool );

			// A popup dropped from a toolbar hands mouse capture to that toolbar and switches it
			// into auto-dropdown mode.
			if ( null != popupTool && popupTool.OwnerIsToolbar )
			{
				this.toolbarsManager.ToolbarWithCapture = popupTool.OwningToolbar;
				popupTool.OwningToolbar.AutoDropDownMode = true;
			}

			this.toolbarsManager.PopupControls.Add( agent.PopupControl );

			if ( null != popupTool )
				popupTool.DirtyOwnerElements( );
		}

		/// <summary>
		/// Notification from the menu agent that a popup was closed.
		/// </summary>
		internal void PopupClosed( MenuAgentBase agent, PopupToolBase popupTool )
		{
			this.toolbarsManager.ForceExitEditMode( );

			if ( this.toolbarsManager.PopupControls.Contains( agent.PopupControl ) )
				this.toolbarsManager.PopupControls.Remove( agent.PopupControl );						

			if ( null != popupTool )
			{
				if ( popupTool.OwnerIsToolbar )
				{
					// See if this is a child popup and if its owner toolbar was used to capture.
					//
					if ( null != popupTool.AttachedParentTool )
					{
						// Capture is cleared only when it is still held by the toolbar that owns
						// this popup (or owns its attached parent tool). This keeps capture that
						// another toolbar took meanwhile.
						if ( null != popupTool.AttachedParentTool.ToolbarsManager.ToolbarWithCapture &&
							popupTool.AttachedParentTool.ToolbarsManager.ToolbarWithCapture.Equals( popupTool.AttachedParentTool.OwningToolbar ) )
						{
							popupTool.AttachedParentTool.ToolbarsManager.ToolbarWithCapture = null;
						}
					}
					else if ( null != popupTool.ToolbarsManager && null != popupTool.ToolbarsManager.ToolbarWithCapture &&
						popupTool.ToolbarsManager.ToolbarWithCapture.Equals( popupTool.OwningToolbar ) )
					{
						popupTool.ToolbarsManager.ToolbarWithCapture = null;
					}
				}

				popupTool.DirtyOwnerElements( );
			}

			// Refresh the drop shadows of the parent most popup.
			// 
			if ( this.toolbarsManager.PopupControls.Count > 0 )
			{
				// The last entry is the most recently opened popup that is still open.
				PopupControlBase presPopupControl = this.toolbarsManager.PopupControls[this.toolbarsManager.PopupControls.Count - 1] as PopupControlBase;

				if ( null != presPopupControl )
					presPopupControl.MenuAgent.RefreshDropShadows( );
			}							

			// The remaining popups close when neither the manager's form nor a notify icon owner
			// form is active, unless the user is customizing.
			if ( this.toolbarsManager.PopupControls.Count > 0 && !this.toolbarsManager.IsFormActive && !this.toolbarsManager.IsNotifyIconOwnerFormActive && !this.toolbarsManager.Customizing )
			{
				// If there is a popup still open and the form the toolbars manager is on is
				// deactivated then close the popup.
				//
				this.CloseAllPopups( );
			}
		}
	}
	#endregion // PopupManager

	#region PopupMenuMetrics

	/// <summary>
	/// Metrics that the popup menu relies on. These get updated when toolbars style changes.
	/// </summary>
    internal class PopupMenuMetrics
	{
		private UltraToolbarsManager toolbarsManager;

		internal PopupMenuMetrics( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		#region DefaultSideStripWidth
		/// <summary>
		/// Gets the sidestrip width.
		/// </summary>
		internal int DefaultSideStripWidth
		{
			get
			{
				return PopupMenuTool.DEFAULT_SIDESTRIP_WIDTH;
			}
		}
		#endregion // DefaultSideStripWidth

		#region EditorLabelPadding
		/// <summary>
		/// Gets the amount of padding used by labels and editors.
		/// </summary>
		internal int EditorLabelPadding
		{
			get
			{
				return 2;
			}
		}
		#endregion // EditorLabelPadding

		#region MenuBorderThickness
		/// <summary>
		/// Gets the thickness of the menu's border.
		/// </summary>
		internal int MenuBorderThickness
		{
			get
			{
				// XP and 2003 styles use a one-pixel border, and other styles use two.
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 1;
				else
					return 2;
			}
		}
		#endregion // MenuBorderThickness

        #region MenuExpandButton2003Size

        internal System.Drawing.Size MenuExpandButton2003Size
        {
            get
            {
                return new System.Drawing.Size( 17, 17 );
            }
        }

        #endregion //MenuExpandButton2003Size	
    
		#region MenuitemImagePaddingLeftRight
		/// <summary>
		/// Gets the amount of padding between the menuitem edge and the image.
		/// </summary>
		internal int MenuitemImagePaddingLeftRight
		{
			get
			{
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 2;
				else
					return 2;
			}
		}
		#endregion // MenuitemImagePaddingLeftRight

		#region MenuItemBorderThickness
		/// <summary>
		/// Gets the thickness of the menuitem's selected border, the border which is shown when the menuitem is selected.
		/// </summary>
		internal int MenuItemBorderThickness
		{
			get
			{
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 1;
				else
					return 0;
			}
		}
		#endregion // MenuItemBorderThickness

		#region MenuitemSeparatorHeight
		/// <summary>
		/// Gets the height of menuitem separators.
		/// </summary>
		internal int MenuitemSeparatorHeight
		{
			get
			{
				// Office2000 separators are 10 pixels tall, and the other styles use 3.
				if ( this.toolbarsManager.Style == ToolbarStyle.Office2000 )
					return 10;
				else
					return 3;
			}
		}
		#endregion // MenuitemSeparatorHeight

		#region MenuitemSeparatorPaddingLeftRight2000
		/// <summary>
		/// Gets the amount of padding used by separator menuitems in Office2000 style.
		/// </summary>
		internal int MenuitemSeparatorPaddingLeftRight2000
		{
			get
			{
				// Separator padding applies only to Office2000; other styles get 0.
				if ( this.toolbarsManager.Style == ToolbarStyle.Office2000 )
					return 12;
				else
					return 0;
			}
		}
		#endregion // MenuitemSeparatorPaddingLeftRight2000

		#region MenuitemTextPaddingLeft
		/// <summary>
		/// Gets the amount of padding between the menuitem edge and beginning of the menuitem's text.
		/// </summary>
		internal int MenuitemTextPaddingLeft
		{
			get
			{
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 6;
				else
					return 0;
			}
		}
		#endregion // MenuitemTextPaddingLeft

		#region MenuitemPaddingTopBottom
		/// <summary>
		/// Gets the amount of padding between the top or bottom and the menuitem text and/or image
		/// </summary>
		internal int MenuitemPaddingTopBottom
		{
			get
			{
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 2;
				else
					return 2;
			}
		}
		#endregion // MenuitemPaddingTopBottom

		#region MenuitemTextToShortcutPadding
		/// <summary>
		/// Gets the amount of padding between the text and the shortcut key
		/// </summary>
		internal int MenuitemTextToShortcutPadding
		{
			get
			{
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 16;
				else
					return 16;
			}
		}
		#endregion // MenuitemTextToShortcutPadding

		#region MenuitemArrowAreaWidth
		/// <summary>
		/// Gets the width of the area reserved for the menuitem's arrow.
		/// </summary>
		internal int MenuitemArrowAreaWidth
		{
			get
			{
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 16;
				else
					return 16;
			}
		}
		#endregion // MenuitemArrowAreaWidth

        #region MinimumScrollItemHeight

        internal int MinimumScrollItemHeight
        {
            get
            {
                return 12;
            }
        }

        #endregion //MinimumScrollItemHeight	
        
        #region MoreItemsChevronHeight
		/// <summary>
		/// Gets the height of the chevron used to indicate more items are available.
		/// </summary>
		internal int MoreItemsChevronHeight
		{
			get
			{
				// In Office2003 style the chevron matches the 17-pixel expand button; other styles
				// use 12.
				if ( this.toolbarsManager.Style == ToolbarStyle.Office2003 )
					return this.MenuExpandButton2003Size.Height;
				else
					return 12;
			}
		}
		#endregion // MoreItemsChevronHeight

		#region PaddingAroundMenuitem
		/// <summary>
		/// Gets the thickness of the blank area between menuitems.
		/// </summary>
		internal int PaddingAroundMenuitem
		{
			get
			{
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 1;
				else
					return 0;
			}
		}
		#endregion // PaddingAroundMenuitem

		#region TearawayStripHeight
		/// <summary>
		/// Gets the height of the tearaway strip.
		/// </summary>
		internal int TearawayStripHeight
		{
			get
			{
				if ( this.toolbarsManager.IsXpOr2003Style )
					return 7;
				else
					return 7;
			}
		}
		#endregion // TearawayStripHeight
	}
	#endregion // PopupMenuMetrics

	#region DropdownCloseupManager

	/// <summary>
	/// Manages the auto closeup and auto dropdown popups for tolbars manager.
	/// </summary>
    internal class DropdownCloseupManager
	{
		private UltraToolbarsManager manager;
		private Timer delayTimer = null;
		private DropDownRequest pendingDropdownRequest = null;
		private System.Collections.ArrayList pendingCloseups = new System.Collections.ArrayList( 3 );
		
		#region Private Methods

		private Timer DelayTimer
		{
			get
			{
				if ( null == this.delayTimer )
				{
					this.delayTimer = Utilities.CreateTimer( );

					this.delayTimer.Enabled = false;
					this.delayTimer.Tick += new EventHandler( DelayTimerExpired );
				}

				return this.delayTimer;
			}
		}

		#endregion // Private Methods

		#region Constructor

		internal DropdownCloseupManager( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		#endregion // Constructor

		#region Methods

		#region AddCloseupRequest

		/// <summary>
		/// Adds a pending closup request.
		/// </summary>
		/// <param name="menuAgent"></param>
		internal void AddCloseupRequest( MenuAgentBase menuAgent )
		{
			// Make sure a request for this menu hasn't already been queued up
			//
			bool foundMenu = false;
			// Requests are deduplicated by Equals, so an agent is closed at most once per tick.
			foreach ( object agent in this.pendingCloseups )
				if ( agent.Equals( menuAgent ) )
				{
					foundMenu = true;
					break;
				}
				
			if ( !foundMenu )
				this.pendingCloseups.Add( menuAgent );

			this.StartTimer( );
		}

		#endregion // AddCloseupRequest

		#region AddDropdownRequest

		/// <summary>
		/// Adds a pending dropdown request.
		/// </summary>
		internal void AddDropdownRequest( DropDownRequest dropdownRequest )
		{
			// Only one dropdown can be pending; a newer request replaces the older one.
			this.pendingDropdownRequest = dropdownRequest;

			this.StartTimer( );
		}

		#endregion // AddDropdownRequest

		#region CancelPendingCloseup

		/// <summary>
		/// Removes an agent from the list of menus to be closed on the next tick
		/// </summary>
		/// <param name="menuAgent"></param>
		internal void CancelPendingCloseup( MenuAgentBase menuAgent )
		{
			// The return right after Remove must stay. Changing an ArrayList and then continuing
			// to enumerate it throws on the next step.
			foreach ( object agent in this.pendingCloseups )
				if ( agent.Equals( menuAgent ) )
				{
					this.pendingCloseups.Remove( menuAgent );
					return;
				}
		}

		#endregion // CancelPendingCloseup

		#region CancelPendingDropdownRequest

		/// <summary>
		/// Cancels the pending dropdown request.
		/// </summary>
		internal void CancelPendingDropdownRequest( )
		{
			this.pendingDropdownRequest = null;
		} 
		
		
		/// <summary>
		/// Cancels the pending dropdown request.
		/// </summary>
		/// <param name="menuAgent"></param>
		internal void CancelPendingDropdownRequest( MenuAgentBase menuAgent )
		{
			if ( null != this.pendingDropdownRequest && this.pendingDropdownRequest.menuAgent == menuAgent )
				this.pendingDropdownRequest = null;
		}

		#endregion // CancelPendingDropdownRequest

		#region ClearPendingRequests

		/// <summary>
		/// Clears the delay timer and processes any pending closeups.
		/// </summary>
		internal void ClearPendingRequests( )
		{
			// Pending closeups run immediately rather than being dropped; only the dropdown
			// request is discarded.
			this.DelayTimer.Enabled = false;
			this.ProcessCloseups( );

			// Nullifying the pending dropdown requests effectively cancels it.
			//
			this.pendingDropdownRequest = null;
		}

		#endregion // ClearPendingRequests

		#region Dispose

		internal void Dispose( )
		{
			if ( null != this.delayTimer )
			{
				this.delayTimer.Enabled = false;
				// The Tick handler is unhooked before disposal so the timer no longer references
				// this manager. The DelayTimer property creates a new timer if it is used again
				// afterwards.
				this.delayTimer.Tick -= new EventHandler( this.DelayTimerExpired );
				this.delayTimer.Dispose( );
				this.delayTimer = null;
			}
		}

		#endregion // Dispose

		#endregion // Methods

		#region Events

		private void DelayTimerExpired( object source, EventArgs e )
		{
			// A tick that arrives after the timer was disabled is ignored.
			if ( !this.DelayTimer.Enabled )
				return;

			this.DelayTimer.Enabled = false;

            // For combo box drop down deactivation, we do this delayed on deactivation
            // as it screws up clicking on the scroll arrows. At the time the delayed
            // timer expires, we return if a scroll arrow was clicked.
            //
            if (1 == this.pendingCloseups.Count)
            {
                try
                {
                    PopupControlBase popup = this.manager.CurrentPopupControl;

                    // Only for popup control containers hosting combo boxes.
                    //
                    if (null != popup && popup.MenuAgent is PopupControlContainerAgent && popup.MenuAgent == this.pendingCloseups[0])
                    {
                        Point clientPt = Control.MousePosition;
                        Control gettingActivatedControl = null;

                        try
                        {
                            gettingActivatedControl = popup.FindForm();
                        }
                        catch { }

                        if (null == gettingActivatedControl)
                            gettingActivatedControl = popup;

                        if (null == gettingActivatedControl || gettingActivatedControl.IsDisposed || gettingActivatedControl.Disposing)
                            return;

                        // If the mouse is in the form and the form is not active, then 
                        // clear the pending closeups.
                        //
                        if (gettingActivatedControl.RectangleToScreen(gettingActivatedControl.ClientRectangle).Contains(clientPt))
                        {
                            this.pendingCloseups.Clear();
                            this.pendingDropdownRequest = null;
                            return;
                        }
                    }
                }
                catch { }
            }

            // First tell any outstanding pending closeups to do their thing.
			//
			this.ProcessCloseups( );

			// Now see if there's a dropdown request pending.
			//
			if ( null != this.pendingDropdownRequest )
			{
				// A dropdown whose menu is already open is skipped, but the request is cleared
				// either way.
				if ( !this.pendingDropdownRequest.menuAgent.IsOpen )
				{
					this.pendingDropdownRequest.menuAgent.DropDown( this.pendingDropdownRequest.owningControl, this.pendingDropdownRequest.point, this.pendingDropdownRequest.exclusionRect, this.pendingDropdownRequest.dropDownPosition, false, this.pendingDropdownRequest.closeIfAlreadyOpen, this.pendingDropdownRequest.alignRight, this.pendingDropdownRequest.autocloseDropdown );
				}
				this.pendingDropdownRequest = null;
			}
		}

		#endregion // Events

		#region Helper Methods

		/// <summary>
		/// If the delay timer isn't currently running, starts it with the auto dropdown delay.
		/// </summary>
		private void StartTimer( )
		{
			// A running timer is not restarted, so later requests do not push back the tick that
			// is already scheduled.
			if ( this.DelayTimer.Enabled == false )
			{
				this.DelayTimer.Interval = MenuAgentBase.AUTODROPDOWN_DELAY;
				this.DelayTimer.Enabled = true;
			}
		}

		private void ProcessCloseups( )
		{
			foreach ( object obj in this.pendingCloseups )
			{
				MenuAgentBase agent = (MenuAgentBase)obj;

				agent.CloseDropDown( false );
			}

			this.pendingCloseups.Clear( );
		}

		#endregion // Helper Methods
	}

	#endregion // DropdownCloseupManager

	#region ToolDragPointInfo

	/// <summary>
	/// Class used by the UltraToolbarsManager to fire BeforeToolDrag when the mouse is moved during a tool drag and drop operation.
	/// </summary>
	internal class ToolDragPointInfo
	{
		/// <summary>
		/// This holds the drag state for one mouse position. The manager fills it in as the mouse
		/// moves and reads DragCancelled back after BeforeToolDrag.
		/// </summary>
		private VirtualTool		vtoolUnderDragPoint				= null;
		private Point			dragPoint						= Point.Empty;
		private VirtualTool		vtoolContainingInsertionPoint	= null;
		private bool			drawInsertionPointAtFarEnd		= false;
		private bool			isOverToolBeingDragged			= false;
		private bool			isOverNoDropZone				= false;
		private bool			dragCancelled					= false;

		internal ToolDragPointInfo( ) { }

		internal bool DragCancelled
		{
			get { return this.dragCancelled; }
			set { this.dragCancelled = value; }
		}

		internal Point DragPoint
		{
			get { return this.dragPoint; }
			set { this.dragPoint = value; }
		}

		internal bool DrawInsertionPointAtFarEnd
		{
			get { return this.drawInsertionPointAtFarEnd; }
			set { this.drawInsertionPointAtFarEnd = value; }
		}

		internal bool IsOverNoDropZone
		{
			get { return this.isOverNoDropZone; }
			set { this.isOverNoDropZone = value; }
		}

		internal bool IsOverToolBeingDragged
		{
			get { return this.isOverToolBeingDragged; }
			set { this.isOverToolBeingDragged = value; }
		}

		internal VirtualTool VToolUnderDragPoint
		{
			get { return this.vtoolUnderDragPoint; }
			set { this.vtoolUnderDragPoint = value; }
		}

		internal VirtualTool VToolContainingInsertionPoint
		{
			get { return this.vtoolContainingInsertionPoint; }
			set { this.vtoolContainingInsertionPoint = value; }
		}
	}
	#endregion // ToolDragPointInfo

	#region VirtualTool

	/// <summary>
	/// Used internally to deal with both tools and placeholders as a single object.
	/// </summary>
	internal class VirtualTool
	{
		private ToolBase tool								= null;
		private IProvideToolCustomizeInfo placeholderTool	= null;
		private bool isTool									= false;

		/// <summary>
		/// obj is expected to be a ToolBase or an IProvideToolCustomizeInfo. For any other object,
		/// the placeholder members below dereference null.
		/// </summary>
		internal VirtualTool( object obj )
		{
			this.tool				= obj as ToolBase;
			this.placeholderTool	= obj as IProvideToolCustomizeInfo;

			this.isTool = null != this.tool;
		}

		internal bool DrawInsertionPointVertically
		{
			get
			{
				// Placeholders always draw the insertion point vertically. Tools do so only on a
				// horizontal toolbar; menu tools and tools on vertical toolbars draw it
				// horizontally.
				return ! this.isTool || ( this.OwnerIsToolbar && !this.OwningToolbar.IsVertical );
			}
		}

		internal bool IsTool { get { return this.isTool; } }
		
		internal bool OwnerIsMenu
		{ 
			get
			{
				if ( this.isTool )
					return this.tool.OwnerIsMenu;

				return this.placeholderTool.OwnerIsMenu;
			}
		}

		internal bool OwnerIsToolbar
		{ 
			get
			{
				if ( this.isTool )
					return this.tool.OwnerIsToolbar;

				return this.placeholderTool.OwnerIsToolbar;
			}
		}

		internal PopupMenuTool OwningMenu
		{
			get
			{
				if ( this.isTool )
					return this.tool.OwningMenu;

				return this.placeholderTool.OwningMenu;
			}
		}

		internal UltraToolbar OwningToolbar
		{
			get
			{
				if ( this.isTool )
					return this.tool.OwningToolbar;

				return this.placeholderTool.OwningToolbar;
			}
		}

		internal ToolsCollectionBase ParentCollection
		{
			get
			{
				if ( this.isTool )
					return this.tool.ParentCollection;

				// A placeholder has no parent collection of its own, so the Tools of its owning
				// menu or toolbar is used.
				if ( this.placeholderTool.OwnerIsMenu )
					return this.placeholderTool.OwningMenu.Tools;

				return this.placeholderTool.OwningToolbar.Tools;
			}
		}

		internal ToolBase Tool { get { return this.tool; } }
		
		internal UIElement UIElement
		{
			get
			{
				if ( this.isTool )
					return this.tool.UIElement;

				return this.placeholderTool.UIElement;
			}
		}
	}
	#endregion // VirtualTool

	#region ToolDefinition
	
	/// <summary>
	/// Class that encapsulates a tool's information.
	/// </summary>
    internal class ToolDefinition
	{
		private	  Guid toolID;
		private string customizerDisplayName		= String.Empty;
		private string instanceNameBase			    = String.Empty;
		private bool   isCustom					    = false;		
		private IToolProvider toolProvider			= null;

		internal ToolDefinition( IToolProvider toolProvider, Guid toolID, string customizerDisplayName, string instanceNameBase, bool isCustom )
		{
			this.toolProvider			= toolProvider;
			this.toolID					= toolID;
			this.customizerDisplayName	= customizerDisplayName;
			this.instanceNameBase		= instanceNameBase;
			this.isCustom				= isCustom;
		}

		public override string ToString()
		{
			// The customizer display name is also what lists show for this definition.
			return this.customizerDisplayName;
		}

		internal string InstanceNameBase
		{
			get
			{
                return this.instanceNameBase;
			}
		}

		#region CustomizerDisplayName

		internal string CustomizerDisplayName
		{
			get
			{
				return this.customizerDisplayName;
			}
		}

		#endregion

		internal bool IsCustom
		{
			get
			{
				return this.isCustom;
			}
		}

		internal Guid ToolID
		{
			get
			{
				return this.toolID;
			}
		}

		internal IToolProvider ToolProvider
		{
			get
			{
				return this.toolProvider;
			}
		}
	}
	#endregion // ToolDefinition
}
