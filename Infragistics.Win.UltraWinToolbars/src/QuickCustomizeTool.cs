/*
 * Implements the quick customize button at the end of a toolbar. It sizes the button from the
 * chevron bitmap and builds its root menu, which holds an add/remove buttons entry only when some
 * toolbar can be customized. It opens two further menus: a toolbar picker that lists the
 * customizable root toolbars, and an add/remove buttons menu that lists one toolbar's visible
 * tools. Each of those two agents is created on first use, then reused, with its items cleared and
 * rebuilt on every open. Closing either menu invalidates the root menu's popup control so it
 * repaints. Appearance resolution fills in Office XP and Office 2003 colors, and a nested
 * accessible object stands for the add/remove entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Popup tool that shows the quick customize menu of a toolbar.
	/// </summary>
	internal sealed class QuickCustomizeTool : PopupToolBase
	{
		#region Private Variables

		internal const int MinimumToolHeight = 22;

		/// <summary>
		/// Toolbar this button belongs to; set once in the constructor and handed to Clone and to
		/// the UI element built for the button.
		/// </summary>
		private UltraToolbar		toolbar = null;
		/// <summary>
		/// Agent for the add/remove buttons menu; stays null until DropDownAddRemoveButtonsMenu
		/// first runs, then is reused across opens.
		/// </summary>
		private AddRemoveButtonsAgent addRemoveButtonsAgent = null;
		/// <summary>
		/// Toolbar whose tools the add/remove menu currently lists; set when that menu opens and
		/// cleared by CloseAddRemoveButtonsMenu, so a later open for the same toolbar is not
		/// mistaken for one already showing.
		/// </summary>
		private UltraToolbar		addRemoveButtonsToolbar = null;
		/// <summary>
		/// Agent for the toolbar picker menu; created on the first DropDownToolbarPickerMenu call
		/// and reused afterwards.
		/// </summary>
		private ToolbarPickerMenuAgent toolbarPickerAgent = null;

		/// <summary>
		/// Built on first request in GetAccessibleChild and cached, so repeated queries return the
		/// same wrapper.
		/// </summary>
		private AddRemoveButtonAccessibleObject addRemoveButtonAccessibleObject;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Gives the tool an empty key, runs the added-to-collection handling against the toolbar's
		/// Tools, and makes the tool the root tool of its own shared properties.
		/// </summary>
		internal QuickCustomizeTool( UltraToolbar toolbar )
			: base( "" )
		{
			this.toolbar = toolbar;
			this.OnAddedToCollection( toolbar.Tools );
			this.SharedProps.InternalSetRootTool(this);
		}

		#endregion // Constructor

		#region Public Properties

		internal UltraToolbar AddRemoveButtonsToolbar
		{
			get { return this.addRemoveButtonsToolbar; }
		}

		/// <summary>
		/// False when the agent was never created, since the agent only exists after the menu has
		/// been dropped down once.
		/// </summary>
		internal bool IsAddRemoveButtonsMenuOpen
		{
			get
			{
				return this.addRemoveButtonsAgent != null && this.addRemoveButtonsAgent.IsOpen;
			}
		}

		internal bool IsToolbarPickerMenuOpen
		{
			get
			{
				return this.toolbarPickerAgent != null && this.toolbarPickerAgent.IsOpen;
			}
		}

		internal UltraToolbar Toolbar
		{
			get 
			{
				return this.toolbar;
			}
		}



		#endregion // Public Properties

		#region Internal Properties

		/// <summary>
		/// Returns false when there is no manager or the quick customize button is hidden. With no
		/// picker root toolbars it falls back to this toolbar's own setting; otherwise one
		/// customizable root toolbar is enough. Example: roots A (not customizable) and B
		/// (customizable) give true.
		/// </summary>
		internal bool AreAnyToolbarsCustomizable
		{
			get
			{
				if ( this.ToolbarsManagerInControl == null || this.ToolbarsManagerInControl.ShowQuickCustomizeButton == false )
					return false;

				UltraToolbar[] rootToolbars = this.Toolbar.GetToolbarPickerRootToolbars();

				if ( rootToolbars == null || rootToolbars.Length < 1 )
					return this.Toolbar.SettingsResolved.AllowCustomizeResolved;

				foreach ( UltraToolbar toolbar in rootToolbars )
				{
					if ( toolbar.SettingsResolved.AllowCustomizeResolved )
						return true;
				}

				return false;
			}
		}
		#endregion // Internal Properties

		#region Methods

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// The bitmap follows this.Toolbar's orientation, but the dimensions follow the owning
		/// toolbar's orientation. Horizontal case: with a bitmap 5 wide and a border width of 1,
		/// the width is 5+1+2=8 and the height is 5*2+2=12. A docked Office 2003 toolbar then adds
		/// 2 to the width.
		/// </summary>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			UltraToolbar owningToolbar = this.OwningToolbar;

			// Since floating dropdown toolbars have been added, we have to use the Toolbar.IsVertical
			// rather then the owning toolbar for this.
			//
			Image image = this.ToolbarsManager.GetChevronBitmap( true, this.Toolbar.IsVertical );

			int width, height;

			// A vertical owner uses the bitmap height for both dimensions, so the button keeps the
			// same shape when the toolbar is turned.
			if ( owningToolbar.IsVertical )
			{
				width = image.Height + 1 + (2 * ToolBase.DEFAULT_BORDER_WIDTH);
				
				height = image.Height * 2 + ( 2 * ToolBase.DEFAULT_BORDER_WIDTH );

			}
			else
			{
				width = image.Width + 1 + (2 * ToolBase.DEFAULT_BORDER_WIDTH);

				height = image.Width * 2 + ( 2 * ToolBase.DEFAULT_BORDER_WIDTH );
			}

			// Added 3D border offset (shadow pixels)
			// 
			if ( ToolbarStyle.Office2003 == this.ToolbarsManager.Style &&
				this.Toolbar.DockedPosition != DockedPosition.Floating )
				width += 2;

			return new Size( width, height );
		}

		#endregion // CalculateLogicalSizeOfToolInstance

		#region CancelPendingDropDowns

		/// <summary>
		/// The submenu agents may still be null because they are created on demand, so they are
		/// checked first. The root MenuAgent is used without a check.
		/// </summary>
		internal void CancelPendingDropDowns()
		{
			if ( null != this.toolbarPickerAgent )
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.toolbarPickerAgent );

			if ( null != this.addRemoveButtonsAgent )
				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.addRemoveButtonsAgent );

			this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.MenuAgent );
		}

		#endregion // CancelPendingDropDowns

		#region CloseAddRemoveButtonsMenu

		/// <summary>
		/// Cancels any queued dropdown request even when the menu is not open. This stops a delayed
		/// request made earlier from opening the menu after this close.
		/// </summary>
		internal void CloseAddRemoveButtonsMenu()
		{
			if ( null != this.addRemoveButtonsAgent )
			{
				if ( this.addRemoveButtonsAgent.IsOpen )
					this.addRemoveButtonsAgent.CloseDropDown( false );

				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.addRemoveButtonsAgent );
			}

			// Clearing the toolbar lets the next DropDownAddRemoveButtonsMenu rebuild the menu
			// instead of returning early.
			this.addRemoveButtonsToolbar = null;

			// Repaints the root menu so any highlight tied to the closed submenu is redrawn.
			if ( null != this.MenuAgent.PopupControl )
			{
				this.MenuAgent.PopupControl.Invalidate( );
			}
		}

		#endregion // CloseAddRemoveButtonsMenu	

		#region CloseToolbarPickerMenu

		internal void CloseToolbarPickerMenu()
		{
			// Closes the add/remove menu first, so closing the picker never leaves that menu
			// showing on its own.
			this.CloseAddRemoveButtonsMenu();

			if ( null != this.toolbarPickerAgent )
			{
				if ( this.toolbarPickerAgent.IsOpen )
					this.toolbarPickerAgent.CloseDropDown( false );

				this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this.toolbarPickerAgent );
			}

			if ( null != this.MenuAgent.PopupControl )
			{
				this.MenuAgent.PopupControl.Invalidate( );
			}
		}
		#endregion // CloseToolbarPickerMenu

		#region DropDownAddRemoveButtonsMenu

		internal void DropDownAddRemoveButtonsMenu( UltraToolbar toolbar, 
			Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition,
			bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
			// A menu already open for the same toolbar is left alone. An open menu for a different
			// toolbar is closed and then rebuilt for the new one.
			if ( null != this.addRemoveButtonsAgent && this.addRemoveButtonsAgent.IsOpen )
			{
				if ( toolbar == this.addRemoveButtonsToolbar )
					return;

				this.CloseAddRemoveButtonsMenu();
			}

			// Gives capture to this toolbar and makes this tool active before the menu is built
			// and dropped down.
			this.ToolbarsManager.ToolbarWithCapture = this.Toolbar;
			this.ToolbarsManager.InternalSetActiveTool( this, true, true );

			// Reuses the existing agent with its old items cleared, so items never pile up across
			// opens.
			if ( null != this.addRemoveButtonsAgent )
				this.addRemoveButtonsAgent.MenuItems.Clear( );
			else
				this.addRemoveButtonsAgent = new AddRemoveButtonsAgent( this );

			this.addRemoveButtonsToolbar = toolbar;

			// A tool is skipped when it is hidden by MDI merge, has no underlying tool, or is
			// hidden for the toolbar's orientation. Example: on a vertical toolbar, a tool with
			// IsVisibleOnVerticalToolbars false is left out even when IsVisibleOnToolbars is true.
			foreach ( ToolBase tool in toolbar.Tools )
			{
				// Don't add invisible tools.
				// 
				if ( ! tool.IsHiddenByMdiMerge && null != tool.UnderlyingTool &&
						( toolbar.IsVertical ? tool.IsVisibleOnVerticalToolbars : tool.IsVisibleOnToolbars ) )
				{
					AddRemoveToolMenuItem addRemoveToolMenuItem = new AddRemoveToolMenuItem( tool );
					this.addRemoveButtonsAgent.MenuItems.Add( addRemoveToolMenuItem );
				}
			}

			// The reset item, and in the Office 2000 style a customize item, are added only when
			// this toolbar allows customizing. Otherwise the menu holds just the tool items.
			if (   toolbar.SettingsResolved.AllowCustomizeResolved
				&& this.ToolbarsManagerInControl.ShowQuickCustomizeButton )
			{
				this.addRemoveButtonsAgent.MenuItems.Add( new ResetToolbarMenuItem( toolbar, this.addRemoveButtonsAgent ) );

				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					this.addRemoveButtonsAgent.MenuItems.Add( new CustomizeMenuItem( this.addRemoveButtonsAgent ) );
			}

			this.addRemoveButtonsAgent.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown );
		}
		#endregion // DropDownAddRemoveButtonsMenu

		#region DropDownToolbarPickerMenu

		internal void DropDownToolbarPickerMenu( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition,
			bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
			// Don't open the dropdown if the toolbar picker is already open because
			// the mouse down will already close the toolbar picker.
			//
			if ( null != this.toolbarPickerAgent && this.toolbarPickerAgent.IsOpen )
				return;

			this.ToolbarsManager.ToolbarWithCapture = this.Toolbar;
			this.ToolbarsManager.InternalSetActiveTool( this, true, true );

			// Same reuse pattern as the add/remove agent: clear the items if the agent exists,
			// else create it.
			if ( null != this.toolbarPickerAgent )
				this.toolbarPickerAgent.MenuItems.Clear( );
			else
				this.toolbarPickerAgent = new ToolbarPickerMenuAgent( this );

			// The loop below dereferences this without a null check, so it relies on MenuAgent
			// being the QuickCustomizeAgent that CreateMenuAgent builds.
			QuickCustomizeAgent parentAgent = this.MenuAgent as QuickCustomizeAgent;

			if ( this.ToolbarsManagerInControl.ShowQuickCustomizeButton )
			{
				// The customize item is appended only when at least one toolbar was listed, so a
				// picker with no customizable toolbars never shows a lone customize entry.
				bool customizableToolbarAdded = false;

				foreach ( UltraToolbar toolbar in parentAgent.RootToolbars )
				{
					if ( ! toolbar.SettingsResolved.AllowCustomizeResolved )
						continue;

					ToolbarPickerMenuItem tbpmi = new ToolbarPickerMenuItem(this, toolbar);
					this.toolbarPickerAgent.MenuItems.Add( tbpmi );
					customizableToolbarAdded = true;
				}

				if ( customizableToolbarAdded )
					this.toolbarPickerAgent.MenuItems.Add( new CustomizeMenuItem( this.toolbarPickerAgent ) );
			}

			// If the button is hidden, no items were added and the agent drops down with an empty
			// item list.
			this.toolbarPickerAgent.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, 
				alignRight, autocloseDropdown );

		}
		#endregion // DropDownToolbarPickerMenu

		#region AccessibleChildCount

		// An accessible child should only be exposed if the quick custom agent is open
		protected override int AccessibleChildCount 
		{
			// Counts 0 while closed. Otherwise it counts one add/remove object plus each bumped
			// tool. Example: 3 bumped tools give 4 children.
			get
			{
				// An accessible child should only be exposed if the quick custom agent is open
				if (!this.IsOpen)
					return 0;

				// always return 1 for the add/remove buttons object
				int count = 1;

				// if there is a bumped elements toolbar, return its tools as additional children
				QuickCustomizeAgent agent = this.MenuAgent as QuickCustomizeAgent;

				if ( null != agent && agent.BumpedToolsToolbar != null )
					count += agent.BumpedToolsToolbar.Tools.Count;

				return count;
			}
		}

		#endregion //AccessibieChildCount

		#region Clone

		/// <summary>
		/// Builds a fresh tool for the same toolbar, then copies this tool's settings into it
		/// through InitializeFrom.
		/// </summary>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			QuickCustomizeTool tool = new QuickCustomizeTool(this.toolbar);

			tool.InitializeFrom(this, cloneNewInstance);

			return tool;
		}

		#endregion // Clone
		#region CreateMenuAgent

		internal override MenuAgentBase CreateMenuAgent( )
		{
			// The add/remove entry is added only when AreAnyToolbarsCustomizable holds at creation
			// time. RefreshDropDownContents checks it again on each open.
			QuickCustomizeAgent agent = new QuickCustomizeAgent(this);

			if ( this.AreAnyToolbarsCustomizable )
				agent.MenuItems.Add( new AddRemoveButtonsMenuItem( this ) );

			return agent;
		}

		#endregion // CreateMenuAgent	
		
		#region DefaultAccessibleRole
		
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				// Added a role for this accessible object
				return AccessibleRole.ButtonMenu;
			}
		}

		#endregion //DefaultAccessibleRole
		
		#region DefaultDropDownArrowStyle

		protected override DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get
			{
				return DropDownArrowStyle.Standard;
			}
		}
		#endregion // DefaultDropDownArrowStyle

		#region GetAccessibleChild

		// Derived classes will provide the accessible object for its child (i.e. the menu agent for the popup tool,
		// the dropdown toolbar for the button tool, etc.)
		protected override AccessibleObject GetAccessibleChild( int index )
		{
			// An accessible child should only be exposed if the quick custom agent is open
			if (!this.IsOpen)
				return null;

			// The child objects will need to expose the child tools in the bumped elements toolbar,
			// or else the Add/Remove Buttons object
			QuickCustomizeAgent agent = this.MenuAgent as QuickCustomizeAgent;

			// Indexes 0 to Count-1 map to bumped tools. Any other index, including Count and
			// negative values, falls through to the add/remove object. With 3 bumped tools,
			// indexes 0–2 are tools and 3 is add/remove.
			if ( agent != null && agent.BumpedToolsToolbar != null )
			{
				if ( index >= 0 && index < agent.BumpedToolsToolbar.Tools.Count )
					return agent.BumpedToolsToolbar.Tools[index].AccessibilityObject;
			}
			
			if ( this.addRemoveButtonAccessibleObject == null )
				this.addRemoveButtonAccessibleObject = new AddRemoveButtonAccessibleObject( this );

			return this.addRemoveButtonAccessibleObject.AccessibleObject;
		}

		#endregion //GetAccessibleChild

		#region GetToolbarUIElementForToolInstance
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed ) 
		{
			QuickCustomizeToolUIElement element = null;

			// The exact type is compared, so a subclass instance is never reused. A matching
			// element is also replaced when it belongs to a different parent, and otherwise is
			// re-initialized in place.
			if ( null != previousElement && typeof( QuickCustomizeToolUIElement ) == previousElement.GetType( ) )
				element = previousElement as QuickCustomizeToolUIElement;

			if ( null == element || element.Parent != parentElement )
				element = new QuickCustomizeToolUIElement( parentElement, this.toolbar );
			else
				element.InitializeElement( this.toolbar );

			return element;
		}
		#endregion // GetToolbarUIElementForToolInstance

		#region GetToolbarUIElementType

		protected internal override Type GetToolbarUIElementType()
		{
			return typeof( QuickCustomizeToolUIElement );
		}
		#endregion // GetToolbarUIElementType

		#region OnDeactivate

		/// <summary>
		/// Marks the elements that show this tool for repainting once it is no longer active.
		/// </summary>
		protected internal override void OnDeactivate( )
		{
			this.DirtyOwnerElements( );
		}

		#endregion // OnDeactivate

		#region RefreshDropDownContents

		/// <summary>
		/// This method is called on opening the dropdown to allow the tool to refresh its content. 
		/// </summary>
		protected internal override void RefreshDropDownContents()
		{
			// Without a menu agent there are no items to rebuild.
			if (this.MenuAgent == null)
				return;

			this.MenuAgent.ReInitialize();

			// Customizability is evaluated again on every open, so the add/remove entry follows
			// the current toolbar settings rather than those at creation.
			if ( this.AreAnyToolbarsCustomizable )
				this.MenuAgent.MenuItems.Add( new AddRemoveButtonsMenuItem( this ) );
		}

		#endregion // RefreshDropDownContents

		#region ResolveAppearancePhase

		/// <summary>
		/// Each block fills a property only if it was requested and, in most cases, not already
		/// set. It then clears that request flag so the base call below does not resolve the
		/// property again.
		/// </summary>
		protected override void ResolveAppearancePhase( AppearanceResolutionPhase phase,
			UltraToolbarsManager manager, MenuSettings menuSettings, ToolbarSettings toolbarSettings,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			bool editArea, bool drawAsActive, bool drawAsPressed,
			bool largeImages )
		{
			// Office 2003 hot tracking applies only while the menu is closed. A floating toolbar
			// gets a single color; a docked one gets a light-to-dark gradient.
			if ( phase == AppearanceResolutionPhase.HotTrack &&
				manager.Style == ToolbarStyle.Office2003 &&
				false == this.IsOpen )
			{
				if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if ( this.Toolbar.DockedPosition != DockedPosition.Floating )
						appearance.BackColor = Office2003Colors.HighlightQuickCustomizeGradientLight;
					else
						appearance.BackColor = Office2003Colors.HighlightQuickCustomizeFloating;

					// XOR clears the flag here because the test above proved the bit was set.
					requestedProps ^= AppearancePropFlags.BackColor;
				}
				if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
					this.Toolbar.DockedPosition != DockedPosition.Floating )
				{
					appearance.BackColor2 = Office2003Colors.HighlightQuickCustomizeGradientDark;
					requestedProps ^= AppearancePropFlags.BackColor2;
				}
				if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
					this.Toolbar.DockedPosition != DockedPosition.Floating )
				{
					// The gradient runs across the toolbar: a vertical toolbar gets a horizontal
					// gradient and a horizontal toolbar a vertical one.
					if ( this.Toolbar.IsVertical )
						appearance.BackGradientStyle = GradientStyle.Horizontal;
					else
						appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}

			if ( phase == AppearanceResolutionPhase.ToolOwner )
			{
				// Unlike most other blocks, the border and XP back colors do not check
				// HasPropertyBeenSet, so they replace a color set in an earlier phase while the
				// menu is open.
				if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) && this.OwnerIsToolbar && this.IsOpen && manager.IsXpOr2003Style )
				{
					if ( ToolbarStyle.OfficeXP == manager.Style )
						appearance.BorderColor = XPItemColor.MenuDroppedBorder;
					else
						appearance.BorderColor = Office2003Colors.PopupMenuBorder;

					requestedProps ^= AppearancePropFlags.BorderColor;
				}

				if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) && this.OwnerIsToolbar && this.IsOpen && ToolbarStyle.OfficeXP == manager.Style )
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps ^= AppearancePropFlags.BackColor;
				}
				if ( ToolbarStyle.Office2003 == manager.Style )
				{
					// When open and docked, the gradient goes from dark to light, the reverse of
					// the closed state. When closed and floating, nothing is set here and the base
					// resolves the colors.
					if ( this.IsOpen )
					{
						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
							)
						{
							if ( this.Toolbar.DockedPosition == DockedPosition.Floating )
								appearance.BackColor = Office2003Colors.QuickCustomizeOpenFloating;
							else
								appearance.BackColor = Office2003Colors.QuickCustomizeOpenGradientDark;
							requestedProps ^= AppearancePropFlags.BackColor;
						}

						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							this.Toolbar.DockedPosition != DockedPosition.Floating )
						{
							appearance.BackColor2 = Office2003Colors.QuickCustomizeOpenGradientLight;
							requestedProps ^= AppearancePropFlags.BackColor2;
						}
					}
					else
					{
						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
							this.Toolbar.DockedPosition != DockedPosition.Floating )
						{
							appearance.BackColor = Office2003Colors.QuickCustomizeGradientLight;
							requestedProps ^= AppearancePropFlags.BackColor;
						}

						if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) &&
							false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
							this.Toolbar.DockedPosition != DockedPosition.Floating )
						{
							appearance.BackColor2 = Office2003Colors.QuickCustomizeGradientDark;
							requestedProps ^= AppearancePropFlags.BackColor2;
						}
					}
					if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) &&
						false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						this.Toolbar.DockedPosition != DockedPosition.Floating )
					{
						if ( this.Toolbar.IsVertical )
							appearance.BackGradientStyle = GradientStyle.Horizontal;
						else
							appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}
				}
			}

			// The base method receives only the flags this override left unresolved.
			base.ResolveAppearancePhase(
                phase,
                manager, menuSettings, toolbarSettings,
                ref appearance, 
                ref requestedProps, 
                editArea, drawAsActive, drawAsPressed,
				largeImages );
		}

		#endregion // ResolveAppearancePhase

		#endregion // Methods

		#region AddRemoveButtonAccessibleObject

		/// <summary>
		/// Accessible leaf for the add/remove buttons entry. It has no children, no focus and no
		/// selection, and its bounds are the tool's UI element rectangle on screen.
		/// </summary>
		private class AddRemoveButtonAccessibleObject : AccessibleObjectWrapper
		{
			private QuickCustomizeTool tool;

			public AddRemoveButtonAccessibleObject(QuickCustomizeTool tool)
			{
				this.tool = tool;
			}

			#region Bounds

			public override Rectangle Bounds
			{
				get
				{
					// Bounds are empty when the tool has no UI element or when the screen
					// conversion throws.
					UIElement element = this.tool.UIElement;

					if (null == element)
						return Rectangle.Empty;

					try
					{
						return element.Control.RectangleToScreen(element.Rect);
					}
					catch
					{
						return Rectangle.Empty;
					}
				}
			}

			#endregion //Bounds

			#region Description

			public override string Description
			{
				get
				{
					// see note in the MSDN docs on Role or Name about bugs in Narrator with specifying
					// descriptions for elements.
					return null;
				}
			}

			#endregion // Description

			#region Child methods

			// The buttons are just displayed inside a toolbar, and therefore will not have child objects
			public override AccessibleObject GetChild( int index )
			{
				return null;
			}

			public override int GetChildCount()
			{
				return 0;
			}

			#endregion // Child methods

			#region GetFocused

			public override AccessibleObject GetFocused()
			{
				// there are no child objects
				return null;
			}

			#endregion // GetFocused

			#region GetMarshalingControl

			/// <summary>
			/// Accessibility calls are marshalled onto the manager's DockWithinContainer control.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return this.tool.ToolbarsManagerInControl.DockWithinContainer;
			}

			#endregion // GetMarshalingControl	
        
			#region GetSelected

			public override AccessibleObject GetSelected()
			{
				// there are no child objects
				return null;
			}

			#endregion // GetSelected	
    
			#region HitTest

			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest (x, y);
			}

			#endregion // HitTest	
    
			#region KeyboardShortcut

			/// <summary>
			/// Returns the mnemonic character of the add/remove literal as a one-character string,
			/// or null when the utility returns '\0'. object.Equals boxes both chars and compares
			/// their values.
			/// </summary>
			public override string KeyboardShortcut 
			{
				get
				{
					// return the underline char as the accelerator
					char mnemonic = Utilities.GetFirstMnemonicChar( this.tool.ToolbarsManager.AddRemoveButtonsLiteral );

					// to be consistent with the other objects, we'll return the char as a string,
					// but there is nothing we can do about the fact that to access the form the user
					// need to hold the alt key down and hit the char
					if ( object.Equals( mnemonic, '\0' ) )
						return null;

					return new string( mnemonic, 1 );
				}
			}

			#endregion //KeyboardShortcut
    
			#region Name

			public override string Name 
			{ 
				get
				{
					// An explicitly set non-empty name wins; otherwise the add/remove literal is
					// returned with its mnemonic markers removed.
					string retValue = base.Name;

					// if no name was provided, then return the name of the tools
					if (retValue != null && retValue.Length > 0)
						return retValue;

					// remove any any mnemonics
					return Utilities.StripMnemonics( this.tool.ToolbarsManager.AddRemoveButtonsLiteral );
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name	

			#region Navigate

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				// there are no child objects
				return null;
			}

			#endregion // Navigate
    
			#region Parent

			public override AccessibleObject Parent
			{
				get
				{
					// the only logical parent for this object is the tool's accessible object
					return this.tool.AccessibilityObject;
				}
			}

			#endregion // Parent	
    
			#region Role

			public override AccessibleRole Role 
			{ 
				get
				{
					return AccessibleRole.MenuItem;
				}
			}

			#endregion // Role	
    
			#region Select

			public override void Select(AccessibleSelection flags)
			{
				// do nothing - the ui element for the quick customize tool doesn't allow selection
			}

			#endregion // Select

			#region State

			/// <summary>
			/// Always reports Selectable, even though Select performs no action.
			/// </summary>
			public override AccessibleStates State 
			{
				get
				{
					return AccessibleStates.Selectable;
				}
			}

			#endregion //State

		}

		#endregion // AddRemoveButtonAccessibleObject
	}
}
