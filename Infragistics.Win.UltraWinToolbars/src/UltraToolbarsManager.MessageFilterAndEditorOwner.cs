using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IToolsCollectionOwner, System.ComponentModel.IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider
	{	
		// IMessageFilter for handling keyboard input. Keyboard input is applicable to
		// our tools such as combos, state buttons etc... and is not dependent on their
		// focus or visibity, only on whether the container they dock within can be seen.
		//
		bool IMessageFilter.PreFilterMessage( ref Message msg )
		{
			// Do not handle the keyboard input if we are in the customize mode, nor while the
			// toolbars can't be seen: the container is hidden, or a control in front of it covers
			// it whole (such as a view behind another one).
			//
			if ( this.Customizing || !this.dockWithinContainer.Visible )
				return false;			
			for ( Control c = this.dockWithinContainer; null != c.Parent; c = c.Parent )
				for ( int i = c.Parent.Controls.GetChildIndex( c ) - 1; i >= 0; i-- )
					if ( c.Parent.Controls[ i ].Visible && c.Parent.Controls[ i ].Bounds.Contains( c.Bounds ) )
						return false;

			switch ( msg.Msg )
			{
				// Mouse button downs are only inspected here and always passed on; this method
				// returns false for them.
				case NativeWindowMethods.WM_LBUTTONDOWN:
				case NativeWindowMethods.WM_RBUTTONDOWN:
				case NativeWindowMethods.WM_MBUTTONDOWN:

					// Before Windows dispatches mouse message, check if the hwnd to which the
					// message is being dispatched is a toolbar and if so make the toolbar
					// activated.
					this.ProcessPreMouseDown( ref msg );

					break;

				case	NativeWindowMethods.WM_KEYDOWN:
				case	NativeWindowMethods.WM_SYSKEYDOWN:
					
					// The Alt-pending flag is cleared on every key down so that only an Alt
					// pressed and released with no other key in between toggles the menu focus on
					// key up; the previous value is kept to tell that case apart below.
					bool prevAltKeyPending = this.altKeyPending;
					this.altKeyPending = false;

					// WParam holds the virtual key code for both key down and system key down
					// messages, so one switch serves both.
					switch ( (int)msg.WParam )
					{
						// Navigation keys go to the keyboard navigation logic, which also decides
						// whether the message is eaten.
						case (int)Keys.Tab:
						case (int)Keys.Enter:
						case (int)Keys.Left:
						case (int)Keys.Up:
						case (int)Keys.Right:
						case (int)Keys.Down:
							
							return this.ProcessNavigationKey( (Keys)(int)msg.WParam, true );

						case (int)Keys.ShiftKey:
							break;

						case (int)Keys.ControlKey:
							// Pressing Control while dragging a docked toolbar re-runs the drag
							// move so the new modifier state takes effect at once instead of on
							// the next mouse move.
							if ( null != this.toolbarBeingDragged && DockedPosition.Floating != this.toolbarBeingDragged.DockedPosition )
								this.OnDragToolbarMove( );
							break;

						case (int)Keys.Menu:

							// Alt is tracked only when the owning form is active, so Alt presses
							// in other forms of the application never toggle this form's menu.
							if ( !this.IsFormActive )
								break;

							// Shift+Alt or Ctrl+Alt is not a plain menu activation, so the pending
							// flag stays cleared.
							if ( 0 != ( Control.ModifierKeys & ( Keys.Shift | Keys.Control ) ) )
								break;

							// If there is an active popup tool and alt is being pressed then
							// close down all the popups. This is what VC++ 6.0 does. Otherwise
							// it would activate the toolbar which would have been undesirable.
							// We don't want to activate anything when alt is pressed while there
							// is another popup up.
							//
							if ( null != this.CurrentPopupControl )
							{
								// Popups are closed and the active tool and toolbar capture
								// cleared together, so no tool keeps a hot or captured state after
								// its popup is gone.
								this.PopupManager.CloseAllPopups( );
								this.ActiveTool = null;
								this.ToolbarWithCapture = null;
							}
							else
								this.altKeyPending = true;
							break;
						case (int)Keys.Escape:
							return this.ProcessEscapeKey( true );
							
						// Backspace and the function keys are checked for tool shortcuts before
						// anything else so that a shortcut assigned to them wins over default
						// handling such as F10 menu focus.
						case (int)Keys.Back:
						case (int)Keys.F1:
						case (int)Keys.F2:
						case (int)Keys.F3:
						case (int)Keys.F4:
						case (int)Keys.F5:
						case (int)Keys.F6:
						case (int)Keys.F7:
						case (int)Keys.F8:
						case (int)Keys.F9:
						case (int)Keys.F10:
						case (int)Keys.F11:
						case (int)Keys.F12:
							if ( this.IsFormActive )
							{
								// The modifier state is read live rather than from the message,
								// because shortcuts are matched on the key code plus the modifiers
								// held at this moment.
								Keys modKeys = Control.ModifierKeys;

								// First check to see if any of our tools have keyboard shortucts
								// and if so then call the tool's OnShortcutKeyPressed and return.
								//
								ToolBase tool = this.Tools.GetToolWithShortcut( (int)msg.WParam, modKeys );

								// If the above didn't locate the tool with the keyboard shortcut
								// then check the merged tools collection.
								//
								if ( null == tool && null != this.mergedTools )
									tool = this.mergedTools.GetToolWithShortcut( (int)msg.WParam, modKeys );

								// Alt+F10 (SystemMenu's default keyboard shortcut) should invoke the system
								// menu regardless of whether the form is in MDI or not.
								//
								if ( null == tool )
								{
									// The system menu is searched last here, so a tool in this
									// manager's own or merged collections that uses the same
									// shortcut takes precedence.
									SystemMenuTool systemMenu = this.SystemMenu;
									if ( null != systemMenu )
										tool = systemMenu.Tools.GetToolWithShortcut( (int)msg.WParam, modKeys );
								}

								if ( null != tool )
								{
									// Handlers of BeforeShortcutKeyProcessed can cancel the
									// shortcut; when cancelled, the key falls through to the F10
									// and eat logic below instead of being swallowed.
									BeforeShortcutKeyProcessedEventArgs e = new BeforeShortcutKeyProcessedEventArgs( tool );
									this.FireEvent( ToolbarEventIds.BeforeShortcutKeyProcessed, e );
									if ( !e.Cancel )
									{
										tool.OnShortcutKeyPressed( );
										return true;
									}
								}

								// F10 alone toggles the focus of the first menu item.
								//
								if ( !prevAltKeyPending && Keys.None == modKeys && (int)Keys.F10 == (int)msg.WParam )
								{
									return this.ToggleFirstMenuItemFocus( );
								}
								else if ( !prevAltKeyPending && ( Keys.Shift == modKeys ) && (int)Keys.F10 == (int)msg.WParam )
								{
									// Set the context menu pending flag to true so we can eat the
									// wm_syskeydown message if the next message we get is a keyup
									// message corrosponding to the shift+f10 key.
									//
									this.contextMenuShiftF10KeyPending = true;
								}
								
								// Any other key reaching here while the form is active is eaten or
								// passed on as the current toolbar and popup state decides.
								return this.ShouldKeyMessageBeEaten();
							}
							break;
						default:
						{	
							if ( this.IsFormActive )
							{
								// Mnemonics are tried only while a toolbar holds capture or a
								// popup is open, since only then is a bare character key meant as
								// a menu access key.
								if ( null != this.ToolbarWithCapture || null != this.CurrentPopupControl )
								{
									// If the toolbar has capture then the alt key state may not 
									// match the keystate of the virtual key code in the msg passed
									// in. For example if the user is holding alt key and pressing X, 
									// then alt key wont be down at this point, in which case we
									// need to convert the virtual key code untranslated to translated
									// one. Otherwise the toolbar capture may not get exited which
									// will cause it to not to respond to any mouse clicks.
									//
									char translatedCharCode = NativeWindowMethods.MapVirtualKeyApi( (char)(int)msg.WParam );

									// A zero result means the virtual key has no character
									// mapping, so mnemonic processing is skipped.
									if ( 0 != translatedCharCode && this.ProcessMnemonic( translatedCharCode ) )
										return true;
								}

								Keys modKeys = Control.ModifierKeys;

								ToolBase tool = null;

								// Check the system menu tools for a shortcut.
								// 
								if ( null != this.SystemMenu )
									tool = this.SystemMenu.Tools.GetToolWithShortcut( (int)msg.WParam, modKeys );

								// First check to see if any of our tools have keyboard shortucts
								// and if so then call the tool's OnShortcutKeyPressed and return.
								//
								if ( null == tool )
									tool = this.Tools.GetToolWithShortcut( (int)msg.WParam, modKeys );

								// If the above didn't locate the tool with the keyboard shortcut
								// then check the merged tools collection.
								//
								if ( null == tool && null != this.mergedTools )
									tool = this.mergedTools.GetToolWithShortcut( (int)msg.WParam, modKeys );
								
								// If we did locate a tool then call it's OnShortcutKeyPressed method
								// and return true which causes the KeyDown|KeyUp message to get swallowed.
								//
								if ( null != tool )
								{
									BeforeShortcutKeyProcessedEventArgs e = new BeforeShortcutKeyProcessedEventArgs( tool );
									this.FireEvent( ToolbarEventIds.BeforeShortcutKeyProcessed, e );
									if ( !e.Cancel )
									{
										tool.OnShortcutKeyPressed( );
										return true;
									}
								}

								// If the alt key was pending then don't eat the message.
								if ( prevAltKeyPending )
									return false;

								// If shift+F10 key is hit then set a flag so which we can track 
								// in wm_keyup and wm_syskeyup and if it was shift+F10 then don't
								// eat those messages. Before reseting that flag eat the wm_syskeydown
								// messages.
								//
								if ( (int)Keys.F10 == (int)msg.WParam && ( Keys.Shift == modKeys ) )
								{
									// Set the context menu pending flag to true so we can eat the
									// wm_syskeydown message if the next message we get is a keyup
									// message corrosponding to the shift+f10 key.
									//
									this.contextMenuShiftF10KeyPending = true;
									// Leaving the switch lets the Shift+F10 key down pass
									// unhandled, so the context menu request is still delivered;
									// only the matching key up is eaten.
									break;
								}

								return this.ShouldKeyMessageBeEaten();
							}
							break;
						}
					}					

					break;

				case	NativeWindowMethods.WM_SYSKEYUP:
				case	NativeWindowMethods.WM_KEYUP:
					// Shift+F10 sets the pending flag on key down; the matching F10 key up is
					// eaten here and the flag cleared, so the up message never reaches the focused
					// control.
					if ( this.contextMenuShiftF10KeyPending && (int)Keys.F10 == (int)msg.WParam )
					{
						this.contextMenuShiftF10KeyPending = false;
						return true;
					}

					// Alt pressed alone sets this flag on key down and any other key down clears
					// it, so reaching here with Keys.Menu means Alt was pressed and released by
					// itself, which toggles focus onto the first menu item.
					if ( this.altKeyPending )
					{
						this.altKeyPending = false;

						if ( ( (int)msg.WParam == (int)Keys.Menu ) 
							&& this.ToggleFirstMenuItemFocus( ) )
							return true;
					}

					// Releasing Control while a floating toolbar is being dragged re-runs the drag
					// move so the drop position is recalculated; the key down case does the same
					// only for docked toolbars.
					if ( (int)Keys.ControlKey == (int)msg.WParam && null != this.toolbarBeingDragged 
						&& DockedPosition.Floating == this.toolbarBeingDragged.DockedPosition )
						this.OnDragToolbarMove( );
					break;					
			}

			return false;
			
		}

		internal string AddRemoveButtonsLiteral
		{
			get
			{
				return Infragistics.Shared.SR.GetString( "AddRemoveButtons" );
			}
		}

		internal string ResetToolbarLiteral
		{
			get
			{
				return Infragistics.Shared.SR.GetString( "ResetToolbar" );
			}
		}

		internal string CustomizeLiteral
		{
			get
			{
				return Infragistics.Shared.SR.GetString( "Customize" );
			}
		}

		internal string LockToolbarsLiteral
		{
			get
			{
				return Infragistics.Shared.SR.GetString( "LockToolbars" );
			}
		}

		private class EditorOwner : EmbeddableEditorOwnerBase
		{
			private UltraToolbarsManager toolbarsManager = null;

			internal EditorOwner( UltraToolbarsManager toolbarsManager )
			{
				this.toolbarsManager = toolbarsManager;
			}

			/// <summary>
			/// Called when some accessibility relevant notification needs to be sent.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <param name="eventId">The accessible event to notify the clients about.</param>
			public override void AccessibilityNotifyClients( object ownerContext, AccessibleEvents eventId )
			{
				this.toolbarsManager.NotifyAccessibilityClients( eventId );
			}

			/// <summary>
			/// Design mode flag
			/// </summary>
			public override bool DesignMode
			{
				get
				{
					return this.toolbarsManager.DesignMode;
				}
			}

			/// <summary>
			/// Whether the hot tracking and active states of the element should be reflected.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked. For example in grids, owner context is the column for which this is invoked.</param>
			/// <returns>A DefaultableBoolean value indicating whether the hot track and active states of the element whould be reflected.</returns>
			public override DefaultableBoolean DrawAsActive( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;
				
				if ( null != tool )
				{
					if ( tool == this.toolbarsManager.ActiveTool )
						return DefaultableBoolean.True;
					else
						return DefaultableBoolean.False;
				}
				
				return base.DrawAsActive( ownerContext );
			}

			/// <summary>
			/// Determines whether the editor should auto complete. If this flag is set to true and 
			/// the data type of the editor is of type string then when user starts typing into
			/// the editor, the editor automatically completes the item by using the data in the
			/// value list. For example if you start typing in the editor "Ap" (with auto edit on) then the
			/// editor would automatically set it to "Apple" if there is an item in the list
			/// that's "Apple", because the editor auto completes the item and selects the second
			/// part of the text automatically.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <returns>True if auto complete is enabled.</returns>
			public override bool GetAutoEdit( object ownerContext )
			{
				if ( this.toolbarsManager.Customizing )
					return false;

				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
				{
					ComboBoxTool comboTool = tool.UnderlyingTool as ComboBoxTool;

					if ( null != comboTool )
						return comboTool.AutoComplete;
				}

				return base.GetAutoEdit( ownerContext );
			}

			/// <summary>
			/// Returns the character casing to use for the editor. 
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <returns>The character casing to be used by the editor.</returns>
			public override CharacterCasing GetCharacterCasing( object ownerContext )
			{
				TextBoxTool tool = ownerContext is ToolBase ? ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool : null;

				if ( null != tool )
					return tool.CharacterCasing;

				return base.GetCharacterCasing( ownerContext );
			}

			/// <summary>
			/// Gets the control to be used as the owner of the editor in case a popup is shown.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			public override System.Windows.Forms.Control GetControl( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
				{
					UIElement toolElement = null;

					if ( tool.OwnerIsToolbar )
						toolElement = this.toolbarsManager.GetUIElement( typeof( ToolbarUIElement ), tool.OwningToolbar );
					else if ( tool.OwnerIsMenu )
						toolElement = this.toolbarsManager.GetUIElement( typeof( PopupMenuItemUIElement ), tool );
					else if ( tool.OwnerIsToolbarsManager && this.toolbarsManager.dockAreas[ 0 ] != null )
						toolElement = this.toolbarsManager.dockAreas[ 0 ].ControlElement;
					else
						return null;

					if ( null != toolElement )
						return toolElement.Control;
				}

				// When no element is found, or the context is not a tool, the first dock area
				// serves as the owner control and may be null.
				return this.toolbarsManager.dockAreas[0];
			}

			/// <summary>
			/// Returns the data type of the editor
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <returns>The data type of the editor</returns>
			public override System.Type GetDataType( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
					return tool.EditType;

				return base.GetDataType( ownerContext );
			}

			/// <summary>
			/// Determines how the editor should be displayed.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <returns>An EmbeddableElementDisplayStyle enumeration indicating the style of the editor.</returns>
			public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
			{
				// Use the XP display style for the office xp toolbar style.
				//
				if ( ToolbarStyle.OfficeXP == toolbarsManager.Style )
					return EmbeddableElementDisplayStyle.WindowsXP;

				// If the style is office 2003 then return the Office2003 display style.
				// Otherwise return a standard display style by default.
				// 
				if ( toolbarsManager.Style == ToolbarStyle.Office2003 )
					return EmbeddableElementDisplayStyle.Office2003;
				else
					return EmbeddableElementDisplayStyle.Standard;
			}

			/// <summary>
			/// Returns the editor to use when edit mode is activated.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
					return tool.Editor;
            
				return null;
			}

			/// <summary>
			/// Returns the editor context. Editor context can be used to specify additional parameters to the editor.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <returns>Some object that editors can use to determine additional parameters to the editor.</returns>
			public override Object GetEditorContext( object ownerContext )
			{
				TextBoxTool tool = ownerContext is ToolBase ? ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool : null;

				if ( null != tool )
					return tool.EditorContext;

				return null;
			}

			/// <summary>
			/// Returns the editor element associated with the editor owner.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <returns>Returns the editor element.</returns>
			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
				{
					UIElement toolElement = tool.UIElement;

					if ( null != toolElement )
						return toolElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
				}

				return null;
			}

			/// <summary>
			/// Gets the formatting string and the format provider to use in the
			/// editor.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <param name="format">String representing formatting to be used</param>
			/// <param name="provider">Format provider to use in the editor.</param>
			public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
			{
				format = string.Empty;
				provider = null;

				// The empty defaults only satisfy the out parameters; the base class sets the
				// values that are returned.
				base.GetFormatInfo( ownerContext, out format, out provider );
			}

			/// <summary>
			/// Returns an ImageList from which glyphs for the "properties" should be picked from.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <returns>An ImageList from which glyphs for the "properties" should be picked from</returns>
			public override ImageList GetImageList( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;
				// Images come from the manager that owns the underlying tool, which may differ
				// from this manager when tools are merged; with no tool or no underlying tool this
				// manager's list is used.
				return null == tool || null == tool.UnderlyingTool ? this.toolbarsManager.ImageListToolbarResolved : tool.UnderlyingTool.ToolbarsManager.ImageListToolbarResolved;
			}

			/// <summary>
			/// Returns the transparent color of the embeddable element.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <returns>The color that is treated as transparent in the images.</returns>
			public override Color GetImageTransparentColor( object ownerContext )
			{
				if ( null != this.toolbarsManager )
					return this.toolbarsManager.ImageTransparentColor;

				return base.GetImageTransparentColor( ownerContext );
			}

			/// <summary>
			/// Returns the maximum length of the text that can entered in the editor. 0 means
			/// that there is no restriction.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <param name="maxLength">Integer that indicates the maximum length of the text that can be entered in an editor.</param>
			/// <returns>True if the owner does return a valid max length value otherwise false</returns>
			public override bool GetMaxLength( object ownerContext, out int maxLength )
			{
				TextBoxTool tool = ownerContext is ToolBase ? ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool : null;

				if ( null != tool )
				{
					maxLength = tool.MaxLength;
					// A MaxLength of zero or less means no limit, so false tells the editor not to
					// restrict the length.
					return maxLength > 0;
				}

				return base.GetMaxLength( ownerContext, out maxLength );
			}

			/// <summary>
			/// Returns the password character to use if the owner of the editor specifies that the value
			/// is of a sensitive nature and should be concealed from being displayed as plain text.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <param name="passwordChar">Password character to use to conceal sensitive string.</param>
			/// <returns>True if the owner specifies a password character otherwise false</returns>
			public override bool GetPasswordChar( object ownerContext, out char passwordChar )
			{
				TextBoxTool tool = ownerContext is ToolBase ? ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool : null;

				if ( null != tool )
				{
					string ch = tool.PasswordChar;
					// Only the first character of the PasswordChar string is used; a null or empty
					// string falls back to the base behaviour.
					if ( null != ch && ch.Length > 0 )
					{
						passwordChar = ch[0];
						return true;
					}
				}

				return base.GetPasswordChar( ownerContext, out passwordChar );
			}

			/// <summary>
			/// Gets the size of the image whether it be used in a toolbar or in a menu
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <param name="sizeOfImages">Size of the image used and retrieved based on a selection.</param>
			/// <returns>Always returns true indicating that the size of image is being returned.</returns>
			public override bool GetSizeOfImages( object ownerContext, out Size sizeOfImages )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
				{
					if ( tool.OwnerIsToolbar )
						sizeOfImages = this.toolbarsManager.ImageSizeToolbarResolved;
					else
						sizeOfImages = this.toolbarsManager.ImageSizeMenuResolved;
				}
				else
					sizeOfImages = Size.Empty;

				// Always returns true; without a tool the size is Size.Empty, otherwise the
				// toolbar or menu image size is chosen by where the tool is sited.
				return true;
			}

			/// <summary>
			/// This delegate is invoked to get the value from the editor owner.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <returns>The value of the tool.</returns>
			public override Object GetValue( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null == tool )
					return null;

				Object value = tool.EditValue;

				// With no edit value, a combo shows its current text and a plain TextBoxTool shows
				// an empty string instead of null; the exact type check keeps subclasses of
				// TextBoxTool out of this fallback.
				if ( null == value && null != tool.UnderlyingTool )
				{
					if ( tool.UnderlyingTool is ComboBoxTool )
					{
						value = ( (ComboBoxTool)tool.UnderlyingTool ).Text;
					}
					else if ( tool.UnderlyingTool.GetType() == typeof( TextBoxTool ) )
					{
						value = String.Empty;
					}
				}

				return value;
			}

			/// <summary>
			/// Returns the IValueList to use with the editor owner.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			public override IValueList GetValueList( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool && tool.UnderlyingTool is ComboBoxTool )
					return ( (ComboBoxTool)tool.UnderlyingTool ).ValueList;

				return base.GetValueList( ownerContext );
			}

			/// <summary>
			/// Gets whether the editor should be enabled.Always called in design mode to determine 
			/// if the component is enabled or not
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			public override bool IsEnabled( object ownerContext )
			{
				if ( this.toolbarsManager.Customizing )
					return false;

				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
					return this.toolbarsManager.Enabled && tool.EnabledResolved;

				return this.toolbarsManager.Enabled;
			}

			/// <summary>
			/// Whether to show hot tracking.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <returns>True if hot tracking is enabled. Otherwise false.</returns>
			public override bool IsHotTrackingEnabled( object ownerContext )
			{
				if ( this.toolbarsManager.Customizing )
					return false;

				ToolBase tool = ownerContext as ToolBase;

				if ( null != this.toolbarsManager.ToolbarWithCapture )
				{
					// While a toolbar holds capture, only tools on that toolbar hot track.
					if ( null == tool || !tool.OwnerIsToolbar || tool.OwningToolbar != this.toolbarsManager.ToolbarWithCapture )
						return false;
				}

				// Disable hot tracking if another tool is being edited.
				//
				if ( null != this.toolbarsManager.ToolBeingEdited && this.toolbarsManager.ToolBeingEdited != tool )
					return false;

				return true;
			}

			/// <summary>
			/// Determines whether the owner supports null as value
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <returns>True if owner supports null as value otherwise false</returns>
			public override bool IsNullable( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
					return tool.IsEditValueNullable;

				return base.IsNullable( ownerContext );
			}

			/// <summary>
			/// The Locked property of the TextBoxTool is connected to the IsReadOnly of the embeddable editor.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <returns>True if editor doesn't allow the user to modify the text.</returns>
			public override bool IsReadOnly( object ownerContext )
			{
				TextBoxTool tool = ownerContext is ToolBase ? ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool : null;

				if ( null != tool )
					return tool.Locked;

				return base.IsReadOnly( ownerContext );
			}

			/// <summary>
			/// Determines if must select the value from the list. If this is set to true and 
			/// the embeddable editor provides a value list and the data type of the editor is
			/// string, the editor's dropdown list style becomes DropDownList which means that
			/// the user must select an item from the value list and is not able to type.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <returns>System.Boolean</returns>
			public override bool MustSelectFromList( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				// Use the drop down style of the combo to determine if the user must
				// select from the list.
				//
				if ( null != tool && tool.UnderlyingTool is ComboBoxTool )
				{
					ComboBoxTool comboTool = tool.UnderlyingTool as ComboBoxTool;

					if ( null != comboTool && DropDownStyle.DropDownList == comboTool.DropDownStyle )
						return true;
				}

				return base.MustSelectFromList( ownerContext );
			}

			/// <summary>
			/// Resolves appearance of the dropdown button or editor area.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			/// <param name="appearance">The appearance structure to update.</param>
			/// <param name="requestedProps">The appearance properties that are being requested. This is here for optimization purposes. This can be a combination of AppearancePropFlags values.</param>
			/// <param name="area">The area of the editor whose appearance is being resolved.</param>
			/// <param name="hotTracking">True if the hot tracking appearance is being resolved.</param>
			/// <param name="customArea">Name of a custom area of the editor.</param>
			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				ToolBase tool = ownerContext as ToolBase;

				switch ( area )
				{
					case Infragistics.Win.EmbeddableEditorArea.Text:
					case Infragistics.Win.EmbeddableEditorArea.Button:
						if ( null != tool )
						{
							// The first argument tells the tool whether the drop-down button or
							// the edit area is being resolved; returning true stops the base
							// resolution from overriding it.
							tool.ResolveAppearance( area == EmbeddableEditorArea.Button, 
								ref appearance, ref requestedProps, tool.IsActiveTool, false );
							return true;
						}
						break;
				}

				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}

			/// <summary>
			/// Sets the editor context. Editor context can be used to specify additional parameters to the editor.
			/// </summary>
			/// <param name="ownerContext">The owner context of the editor element for which this method is being invoked. For example in grids, owner context is the cell for which this is invoked.</param>
			/// <param name="editorContext">Some object that editors can use to determine additional
			/// parameters to the editor.</param>
			public override void SetEditorContext( object ownerContext, object editorContext )
			{
				TextBoxTool tool = ownerContext is ToolBase ? ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool : null;

				if ( null != tool )
					tool.EditorContext = editorContext;
			}

			/// <summary>
			/// Called to determine whether the embeddable element should draw a focus rectangle around itself.
			/// </summary>
			/// <param name="ownerContext">The owner context of the element for which this method is being invoked.</param>
			public override bool ShouldDrawFocus( object ownerContext )
			{
				// Don't show the focus rectangle.
				// 
				return false;
			}

			/// <summary>
			/// Called when the edit mode is exited. Restores the state of the owner back to
			/// what it was before edit mode was entered.
			/// </summary>
			/// <param name="editor">The editor that's being exited.</param>
			public override void OnLeaveEditor( EmbeddableEditorBase editor )
			{
				this.toolbarsManager.ForceExitEditMode( );
			}
		}

		#region HelperClasses

		#region MouseHookEventArgs private class

		internal sealed class MouseHookEventArgs : EventArgs
		{
			private int		hookCode, messageId;
			private Point	point;
			private IntPtr	hwnd;
			private int		hitTestCode;

			private bool eatMessage = false;

			public MouseHookEventArgs( 
									  int hookCode, int messageId, Point point, IntPtr hwnd,
									  int hitTestCode )
			{
				this.hookCode = hookCode;
				this.messageId = messageId;
				this.point = point;
				this.hwnd = hwnd;
				this.hitTestCode = hitTestCode;
			}

			public int HookCode
			{ 
				get
				{
					return this.hookCode;
				}
			}
			public int MessageId
			{
				get
				{
					return this.messageId;
				}
			}
			public IntPtr Hwnd
			{
				get
				{
					return this.hwnd;
				}
				
			}
			public Point Point
			{
				get
				{
					return this.point;
				}
			}

			public int HitTestCode
			{
				get
				{
					return this.hitTestCode;
				}
			}
		
			public bool EatMessage
			{
				get
				{
					return this.eatMessage;
				}
		
				set
				{					
					this.eatMessage = value;
				}
			}
		}

		#endregion // MouseHookEventArgs private class

		#region ToolListComparer class

		private class ToolListComparer : System.Collections.IComparer
		{

			int System.Collections.IComparer.Compare( object x, object y )
			{
				ToolBase tool1 = x as ToolBase;
				ToolBase tool2 = y as ToolBase;

				// Keys are compared by reference because they are lowercased and interned, so
				// equal keys share one instance; ties are then ordered by tool type index, with a
				// null type first.
				if ( (object)( (IKeyedSubObjectEx)tool1 ).KeyLowercaseInterned == (object)( (IKeyedSubObjectEx)tool2 ).KeyLowercaseInterned )
				{
					ToolTypeID tool1ID = tool1.UnderlyingToolTypeID;
					ToolTypeID tool2ID = tool2.UnderlyingToolTypeID;

					if ( (object)tool1ID == (object)tool2ID )
						return 0;

					if ( null == tool1ID )
						return null == tool2ID ? 0 : -1;

					if ( null == tool2ID )
						return 1;

					if ( tool1ID.Index < tool2ID.Index )
						return -1;
					else if ( tool1ID.Index > tool2ID.Index )
						return 1;

					return 0;
				}

				// Different keys are ordered by culture-aware, case-sensitive comparison of the
				// lowercased keys.
				return string.Compare( ( (IKeyedSubObjectEx)tool1 ).KeyLowercaseInterned, ( (IKeyedSubObjectEx)tool2 ).KeyLowercaseInterned, false, System.Globalization.CultureInfo.CurrentCulture );
			}
		}

		#endregion // ToolListComparer class

		#region ContextMenuUltraData
		/// <summary>
		/// Simple helper class for passing along context menu related data.
		/// </summary>
		private class ContextMenuUltraData
		{
			private string key;

			private ContextMenu menu;

			internal ContextMenuUltraData( string key, ContextMenu menu )
			{
				this.key = key;
				this.menu = menu;
			}

			internal string Key
			{
				get
				{
					return this.key;
				}
				set
				{
					this.key = value;
				}
			}

			internal ContextMenu Menu
			{
				get
				{
					return this.menu;
				}
			}
		}
		#endregion //ContextMenuUltraData

		#region MouseHookManager class
		private class MouseHookManager
		{
			private NativeWindowMethods.HookProc hookProc;
			private bool hookfailed = false;
			private IntPtr  hookHandle = IntPtr.Zero;

			internal MouseHookManager()
			{
				this.hookProc = new NativeWindowMethods.HookProc(this.HookProc);
			}

			internal void SetHook()
			{
				// A hook is installed at most once, and never again after a failed attempt.
				if( this.hookfailed || this.hookHandle != IntPtr.Zero)
					return;

				try
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					perm.Assert();

					// The hook covers only the current thread, so only mouse messages for this UI
					// thread are seen.
					this.hookHandle = NativeWindowMethods.SetWindowsHookExApi( NativeWindowMethods.WH_MOUSE, this.hookProc, 0, AppDomain.GetCurrentThreadId());
					CodeAccessPermission.RevertAssert();
				}
				catch
				{
					// A failed install is remembered so later calls do not retry; the component
					// then runs without the mouse hook.
					this.hookfailed = true;
				}
			}

			internal void ReleaseHook()
			{
				if( this.hookfailed || this.hookHandle == IntPtr.Zero)
					return;

				try
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					perm.Assert();

					NativeWindowMethods.UnhookWindowsHookExApi(this.hookHandle);
					this.hookHandle = IntPtr.Zero;
					CodeAccessPermission.RevertAssert();
				}
				catch
				{

				}
			}
				
			private int  HookProc(int ncode, IntPtr wparam, IntPtr lparam)
			{
				NativeWindowMethods.MOUSEHOOKSTRUCT mhs = 
					(NativeWindowMethods.MOUSEHOOKSTRUCT)Marshal.PtrToStructure(lparam,
					typeof(NativeWindowMethods.MOUSEHOOKSTRUCT));
				
				
				MouseHookEventArgs e = new MouseHookEventArgs(ncode,wparam.ToInt32(), mhs.pt.Point, mhs.hwnd, mhs.hitTestCode);
				UltraToolbarsManager.RaiseMouseHookEvent(e);
				
				
				// A message is swallowed only when a handler asked for it and the hook code is
				// non-negative; negative codes must be passed on to the next hook unprocessed, as
				// Windows requires.
				if(e.EatMessage && ncode >= 0)
					return 1;

				
				return NativeWindowMethods.CallNextHookExApi(this.hookHandle, ncode, wparam, lparam);
			}
		}
		#endregion //MouseHookManager

		#region MdiClientSubClasser

		// Suppressed because this class contains a native window.
		[SuppressUnmanagedCodeSecurity]
		[ComVisible(false)]
		private class MdiClientSubClasser : NativeWindow
		{
			private UltraToolbarsManager toolbarsManager;

			private bool active;

			internal MdiClientSubClasser(UltraToolbarsManager toolbarsManager, IntPtr handle)
			{
				this.toolbarsManager = toolbarsManager;
				base.AssignHandle(handle);
				active = true;
			}

			internal void Deactivate()
			{
				active = false;
			}

			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				if (active)
				{
					switch (m.Msg)
					{
						case NativeWindowMethods.WM_WINDOWPOSCHANGED:
						case NativeWindowMethods.WM_WINDOWPOSCHANGING:
							if (toolbarsManager.ProcessingSysCommand || this.toolbarsManager.systemMenu == null || this.toolbarsManager.dockWithinContainer == null)
								break;

							try
							{
								SecurityPermission perm	= new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
								perm.Assert();				
				
								IntPtr hwndParent = NativeWindowMethods.GetParentApi( m.HWnd );

								// A position change that concerns the active MDI child itself is
								// left alone, so its menus are not restored again.
								if ( NativeWindowMethods.WM_WINDOWPOSCHANGED == m.Msg && null != this.toolbarsManager.ActiveMdiChildForm
									&& this.toolbarsManager.ActiveMdiChildForm.Handle == m.WParam )
								{
									CodeAccessPermission.RevertAssert( );
									break;
								}
				
								// The flag is raised before restoring the menus and running
								// default processing so that nested position messages and the
								// parent's redraw suppression see that this work is in progress.
								this.toolbarsManager.ProcessingSysCommand = true;

								this.toolbarsManager.RestoreMenus();
								CodeAccessPermission.RevertAssert();
								// The original window procedure runs here, inside the flagged
								// section; the method then returns so it does not run a second
								// time at the end.
								base.WndProc( ref m );

								perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
								perm.Assert();

								this.toolbarsManager.ProcessingSysCommand = false;

								// Sending a non-client activate to the parent, then a full redraw,
								// repaints its caption and frame once the flag is cleared, because
								// painting was suppressed while it was set.
								NativeWindowMethods.SendMessageApi( hwndParent, NativeWindowMethods.WM_NCACTIVATE, 
									new IntPtr( 1 ), IntPtr.Zero );
							
								// Redraw the parent.
								//
								NativeWindowMethods.RedrawWindowApi( hwndParent,
									IntPtr.Zero, IntPtr.Zero, NativeWindowMethods.RDW_INVALIDATE |
									NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_FRAME | NativeWindowMethods.RDW_ERASENOW |
									NativeWindowMethods.RDW_UPDATENOW | NativeWindowMethods.RDW_ALLCHILDREN );
								return;
							}
							catch {}
							finally
							{
								// The flag is always cleared, even when menu restore or default
								// processing throws, so later messages are not treated as part of
								// this change.
								this.toolbarsManager.ProcessingSysCommand = false;
							}
							break;
						case NativeWindowMethods.WM_MDISETMENU:
							// With a main menu bar present, the native menu handed in by an MDI
							// set-menu message is destroyed; the message itself is still passed on
							// below.
							if (m.WParam != IntPtr.Zero && this.toolbarsManager.MainMenuBar != null && this.toolbarsManager.dockWithinContainer != null)
							{
								NativeWindowMethods.DestroyMenuApi(m.WParam);
							}
					
							break;
					}
				}
				
				base.WndProc (ref m);
			}
		}
		#endregion //MdiClientSubClasser

		#region MdiParentSubClasser

		// Suppressed because this class contains a native window.
		[ComVisible(false)]
		[SuppressUnmanagedCodeSecurity]
		private class MdiParentSubClasser : NativeWindow
		{
			private UltraToolbarsManager toolbarsManager;
			private bool active;

			internal MdiParentSubClasser(UltraToolbarsManager toolbarsManager, IntPtr handle)
			{
				this.toolbarsManager = toolbarsManager;
				base.AssignHandle(handle);
				active = true;
			}

			internal void Deactivate()
			{
				active = false;
			}

			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				if (active)
				{
					switch (m.Msg)
					{
						case NativeWindowMethods.WM_ERASEBKGND:
						case NativeWindowMethods.WM_SETTEXT:
						case NativeWindowMethods.WM_NCPAINT:
							// While a redraw is pending, an MDI child is being activated or a
							// system command is being processed, erase, text and non-client paint
							// messages are not handed to default processing; the frame is
							// invalidated instead and the message marked handled.
							if (toolbarsManager.setRedrawPending || toolbarsManager.isInMdiChildActivate || toolbarsManager.processingSysCommand)
							{
								if (m.Msg != NativeWindowMethods.WM_ERASEBKGND)
								{
									uint flags = NativeWindowMethods.RDW_INVALIDATE | NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_FRAME | NativeWindowMethods.RDW_ERASENOW;

									if (m.Msg == NativeWindowMethods.WM_NCPAINT)
										flags |= NativeWindowMethods.RDW_UPDATENOW;
									else if (m.Msg == NativeWindowMethods.WM_SETTEXT)
										flags |= NativeWindowMethods.RDW_FRAME;

									// Redraw the window so the non-client area caption gets redrawn.
									//
									NativeWindowMethods.RedrawWindowApi(m.HWnd, IntPtr.Zero, IntPtr.Zero, flags );
								}
								m.Result = (IntPtr)0;
								return;
							}
							break;
					}
				}
				
				base.WndProc (ref m);
			}
		}
		#endregion //MdiParentSubClasser

		#region NotifyIconOwnerForm Class
		private class NotifyIconOwnerForm : Form
		{
			private PopupToolBase tool;
			internal NotifyIconOwnerForm(PopupToolBase tool)
			{
				this.tool = tool;
				tool.AfterToolCloseup += new ToolDropdownEventHandler(this.OnToolCloseUp);
			}

			private void OnToolCloseUp(Object sender, ToolDropdownEventArgs e)
			{
				// The handler unhooks itself before closing so the tool keeps no reference to the
				// closed form and a later close-up cannot close it again.
				this.tool.AfterToolCloseup -=new ToolDropdownEventHandler(this.OnToolCloseUp);
				this.Close();
			}

		}
		#endregion  //NotifyIconOwnerForm Class

		#endregion // HelperClasses

		#region ToolProvider

		/// <summary>
		/// Simple provider class for the ootb registered tools.
		/// </summary>
		partial class ToolProvider : IToolProvider
		{
			internal ToolProvider()
			{
				// Registration failures are swallowed, so a tool type whose registration throws is
				// just left out while the types registered before it stay available.
				try
				{
					// Register all the tool classes with the IToolCreationFactory.
					//
					RegisterToolType( this, BUTTON_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeButton" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeButtonInstanceName" ), false );
					RegisterToolType( this, COMBOBOX_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeCombobox" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeComboboxInstanceName" ), false );
					RegisterToolType( this, CONTROLCONTAINER_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeControlContainer" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeControlContainerInstanceName" ), false );
					RegisterToolType( this, FONTLIST_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeFontList" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeFontListInstanceName" ), false );
					RegisterToolType( this, LABEL_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeLabel" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeLabelInstanceName" ), false );
					RegisterToolType( this, LIST_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeList" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeListInstanceName" ), false );
					RegisterToolType( this, MDIWINDOWLIST_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeMDIWindowList" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeMDIWindowListInstanceName" ), false );
					RegisterToolType( this, POPUPCOLORLIST_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypePopupColorList" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypePopupColorListInstanceName" ), false );
					RegisterToolType( this, POPUPCONTROLCONTAINER_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypePopupControlContainer" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypePopupControlContainerInstanceName" ), false );
					RegisterToolType( this, POPUPMENU_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypePopupMenu" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypePopupMenuInstanceName" ), false );
					RegisterToolType( this, STATEBUTTON_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeStateButton" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeStateButtonInstanceName" ), false );
					RegisterToolType( this, TEXTBOX_TOOLID, 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeTextbox" ), 
						Infragistics.Shared.SR.GetString( "CustomizeToolTypeTextboxInstanceName" ), false );
				}
				catch ( System.Exception )
				{
				}
			}
		}

		#endregion // ToolProvider
	}
}
