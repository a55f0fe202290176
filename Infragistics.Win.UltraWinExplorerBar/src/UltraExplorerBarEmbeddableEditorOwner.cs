using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{

	/// <summary>
	/// Embeddable editor owner for an UltraExplorerBar.
	/// </summary>
	public class UltraExplorerBarEmbeddableEditorOwner : EmbeddableEditorOwnerBase
	{
		private UltraExplorerBar explorerBar = null;

		/// <summary>
		/// Creates an embeddable editor owner for the specified explorer bar.
		/// </summary>
		/// <param name="explorerBar">The explorer bar that will be the owner.</param>
		public UltraExplorerBarEmbeddableEditorOwner( UltraExplorerBar explorerBar )
		{
			// A null bar is rejected here because GetControl, GetImageTransparentColor, DesignMode
			// and OnLeaveEditor all dereference it without checking.
			if ( explorerBar == null )
				throw new System.ArgumentException( SR.GetString( "LE_V2_Exception_0" ) );

			this.explorerBar = explorerBar;
		}
		#region Overrides from EmbeddableEditorOwnerBase
		/// <summary>
		/// Allows overridding of the control to which the embeddable editor is being
		/// owned.
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		public override Control GetControl( object ownerContext )
		{
			// Every item and group edits inside the one explorer bar control, so the context is
			// not consulted.
			return this.explorerBar;
		}

		/// <summary>
		/// Allows overriding of the DataType.
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		public override Type GetDataType( object ownerContext )
		{
			// Captions are the only thing edited, so the editor always works with plain strings.
			return typeof( string );
		}

		/// <summary>
		/// Allows overriding of the value being edited.
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		public override object GetValue( object ownerContext )
		{
			// Items and groups are the only contexts with editable text; anything else, including
			// a null context, yields an empty string.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
				return item.Text;
			}
			else if ( ownerContext is UltraExplorerBarGroup )
			{
				UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
				return group.Text;
			}
			else
				return String.Empty;
		}

		/// <summary>
		/// Allows overriding of the enabled state.
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		public override bool IsEnabled( object ownerContext )
		{
			// Unknown contexts count as enabled so the editor does not grey them out on its own.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
				return item.SettingsResolved.Enabled;
			}
			else if ( ownerContext is UltraExplorerBarGroup )
			{
				UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
				return group.EnabledResolved;
			}
			else
				return true;
		}

		/// <summary>
		/// Allows overriding of the nullable state.
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		public override bool IsNullable( object ownerContext )
		{
			// Captions cannot be null, so the editor must not offer a null value.
			return false;
		}

		/// <summary>
		/// Allows overriding of subobject appearance resolution.
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		/// <param name="appearance">The resolved appearance. Only set the property if it will override the resolved appearance.</param>
		/// <param name="requestedProps">The appearance properties that the embeddable element will use.</param>
		/// <param name="area">The area to resolve the appearance for.</param>
		/// <param name="hotTracking">True if resolving for hottracking, in which case area will contain UIRole info.</param>
		/// <param name="customArea">The custom area specified for this embeddable element.</param>
		/// <returns>True if appearance was resolved, otherwise false to let the editor element try tor resolve it.</returns>
		public override bool ResolveAppearance( 
			object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea )
		{
			// resolve the appearance for the item now so we can then tell the editor to
			// use its internal appearances. Note: requestedProps will only return properties
			// the editor can use so we need to keep track ourselves of what properties we
			// have already set
			//
			if ( area == EmbeddableEditorArea.Default ||
				area == EmbeddableEditorArea.Text )
			{
				// Records whether the context is being edited, which decides below whether the
				// background stays opaque.
				bool editing = false;

				if ( ownerContext is UltraExplorerBarItem )
				{
					UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;

					// The item's own appearance is resolved first so the flags it clears are not
					// overwritten by the editor's defaults.
					item.ResolveAppearance( ref appearance, ref requestedProps );
					editing = item.IsInEditMode;
				}
				else if ( ownerContext is UltraExplorerBarGroup )
				{
					UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;

					// if we are selected then [outlook] then we need to pass true for the 
					// active appearance so it looks like we are really editing on top of the button
					//
					bool isActive = this.explorerBar != null && this.explorerBar.IsOutlookNavigationPaneStyle && group != null && group.Selected == true;

					// The last argument makes a selected group in the Outlook navigation pane
					// style draw with the active look, so the edit box matches its button.
					group.ResolveHeaderAppearance( ref appearance, ref requestedProps, group.IsInEditMode, group.IsHeaderHotTracking, group.Active, group.Selected, group.IsDisplayingLargeHeaderImages, isActive );
					editing = group.IsInEditMode;

				}
				else
					return false;

				// ensure that the editor's images are turned off.
				//
				appearance.Image = null;
				// Each property set here is also removed from requestedProps, otherwise the editor
				// would resolve it again over our value.
				requestedProps &= ~AppearancePropFlags.Image;
				appearance.ImageBackground = null;
				requestedProps &= ~AppearancePropFlags.ImageBackground;
				// Outside edit mode the text is drawn over the item or header, so a transparent
				// back color lets the owner's background show through.
				if ( !editing )
				{
					appearance.BackColorAlpha = Alpha.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColorAlpha;
				}
				// True tells the editor the appearance is already resolved; other areas fall
				// through to false and the editor resolves them itself.
				return true;
			}
			return false;
		}

		/// <summary>
		/// Allows overriding of focus display.
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			// The owner draws its own focus, so the editor never draws a focus rectangle.
			return false;
		}

		/// <summary>
		/// Allows overriding of multiline behavior (note, if supported and false, newline chars will be removed).
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		public override bool IsMultiLine( object ownerContext )
		{
			// Text is multiline only when more than one line may show; with one line the editor
			// strips newline characters.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
				return item.SettingsResolved.MaxLines > 1;
			}
			else if ( ownerContext is UltraExplorerBarGroup )
			{
				UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
				return group.SettingsResolved.MaxLines > 1;
			}
			else
				return false;
		}

		/// <summary>
		/// Allows overriding of the read only state.
		/// </summary>
		/// <param name="ownerContext">The context associated with the element being edited.</param>
		public override bool IsReadOnly( object ownerContext )
		{
			// The header element itself is never editable; only the group or item context is.
			if ( ownerContext is UltraExplorerBarGroupHeaderUIElement )
				return true;
			else
				return false;
		}

		/// <summary>
		/// Returns the border style for the element that is being edited. Return false to let the editor element determine the element from its resolved appearance.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="borderStyle"></param>
		/// <returns></returns>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			// The out parameter is set before any branch because every path, including the false
			// return, must assign it.
			borderStyle = UIElementBorderStyle.None;
			
			// Only an item in edit mode gets a dashed border; out of edit mode it keeps None.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
				if ( item.IsInEditMode )
					borderStyle = UIElementBorderStyle.Dashed;
			}
			else if ( ownerContext is UltraExplorerBarGroup ||
				ownerContext is UltraExplorerBarGroupHeaderUIElement )
				borderStyle = UIElementBorderStyle.None;
			else
				return false;

			// True means the border style above is final and the editor must not take one from the
			// appearance.
			return true;
		}
		
		/// <summary>
		/// Returns the display style of the element.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			return EmbeddableElementDisplayStyle.Default;
		}

		/// <summary>
		/// Returns the image list to be used for images stored in the appearance's Image properties.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override ImageList GetImageList( object ownerContext )
		{
			return null;
		}

		/// <summary>
		/// returns the context menu.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override ContextMenu GetContextMenu( object ownerContext )
		{
			return null;
		}

		/// <summary>
		/// Returns transparent color to use for images from appearance's Image property.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Color GetImageTransparentColor( object ownerContext )
		{
			// Unlike the other overrides, this one depends on the bar passed to the constructor.
			return this.explorerBar.ImageTransparentColor;
		}

		/// <summary>
		/// Determines whether to use the default owner's editor cursor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool UseDefaultEditorCursor( object ownerContext )
		{
			return false;
		}

		/// <summary>
		/// Determines whether clicking outside the element should terminate editing or activate the cell.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool EnterEditModeOnClick( object ownerContext )
		{
			return false;
		}
		#endregion //Overrides from EmbeddableEditorOwnerBase

		#region OnLeaveEditor
		/// <summary>
		/// Notification to the element owner that it's editor has been deactivated.
		/// </summary>
		/// <param name="editor"></param>
		public override void OnLeaveEditor( EmbeddableEditorBase editor )
		{
			// The bar sets this flag when it ends editing itself, so the notification does not
			// trigger a second exit.
			if ( explorerBar.dontProcessOnLeaveEditor )
				return;

			// The active group is checked before the active item; only one of them is taken out of
			// edit mode per call.
			if ( this.explorerBar.ActiveGroup != null && this.explorerBar.ActiveGroup.IsInEditMode )
			{
				// exit the edit mode
				//
				this.explorerBar.ActiveGroup.SettingsResolved.Editor.ExitEditMode( false, true );
			}
			else if ( this.explorerBar.ActiveItem != null && this.explorerBar.ActiveItem.IsInEditMode )
			{
				// exit the edit mode 
				//
				this.explorerBar.ActiveItem.SettingsResolved.Editor.ExitEditMode( false, true );
			}
		}
		#endregion // OnLeaveEditor

		#region OnEditorMouseDown
		/// <summary>
		/// Notification to the element owner that the editor element has received a mouse down event from Windows.
		/// </summary>
		/// <param name="embeddableElem"></param>
		/// <param name="e"></param>
		public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
		{
			// A null element or a header context is ignored so the header keeps its own mouse
			// handling.
			if ( embeddableElem == null )
				return;

			if ( embeddableElem.OwnerContext  is UltraExplorerBarGroupHeaderUIElement )
				return;

			UltraExplorerBarGroup group = embeddableElem.OwnerContext as UltraExplorerBarGroup;

			// be sure to do these cast checks outside of the check for embedded mouse down so
			// that the header can set the last mouse button down to the left.
			//
			UltraExplorerBarItem item = embeddableElem.OwnerContext as UltraExplorerBarItem;
			
			// The button is recorded for every button, not only the left one, so the group knows
			// which button went down on its header.
			if ( group != null )
				group.lastMouseButtonDownOnHeader = e.MouseArgs.Button;

			// Masking allows the left button to be detected even when other buttons are held at
			// the same time.
			if ( ((int)e.MouseArgs.Button & (int)MouseButtons.Left) == (int)MouseButtons.Left )
			{
				if ( item != null )
					item.DoMouseDown( e.MouseArgs );
				else if ( group != null )
				{
					// activate the group if necessary
					//
					if ( group.IsActivateable )
						this.explorerBar.ActiveGroup = group;

					// The header may not have an element yet; when it does, its button state is
					// synced and its children are redrawn.
					if ( group.UltraExplorerBarGroupHeaderUIElement != null )
					{
						group.UltraExplorerBarGroupHeaderUIElement.ButtonState = group.UltraExplorerBarGroupHeaderUIElement.HeaderState;
						group.UltraExplorerBarGroupHeaderUIElement.DirtyChildElements( true );
					}
				}
			}
		}
		#endregion // OnEditorMouseDown

		#region OnEditorMouseUp
		/// <summary>
		/// Notification to the element owner that the editor element has received a mouse up event from Windows.
		/// </summary>
		/// <param name="embeddableElem"></param>
		/// <param name="e"></param>
		public override void OnEditorMouseUp( EmbeddableUIElementBase embeddableElem, EmbeddableMouseEventArgs e )
		{
			if ( embeddableElem == null )
				return;

			if ( embeddableElem.OwnerContext  is UltraExplorerBarGroupHeaderUIElement )
				return;

			UltraExplorerBarItem item = embeddableElem.OwnerContext as UltraExplorerBarItem;

			// Only a left release on an item repaints it; groups and other buttons need no redraw
			// here.
			if ( item != null )
			{
				if ( e.MouseArgs.Button == MouseButtons.Left )
				{
					ItemUIElementBase itemElement = item.UIElement;

					if ( itemElement != null )
						itemElement.DirtyChildElements( true );
				}
			}
		}
		#endregion // OnEditorMouseUp

		#region ShowHotkeyPrefix
		/// <summary>
		/// Returns a boolean value indicating if the element's hotkey prefix indicator should be displayed.
		/// </summary>
		/// <param name="ownerContext">The object associated with the element.</param>
		/// <returns>A boolean value indicating if the element's hotkey prefix indicator should be displayed.</returns>
		public override bool ShowHotkeyPrefix( object ownerContext )
		{
			// Don't show the hotkey if the owner context is null.
			//
			UltraExplorerBarGroup ownerGroup = ownerContext as UltraExplorerBarGroup;
			// A context that is neither a group nor an item, including null, never shows the
			// hotkey prefix.
			UltraExplorerBarItem ownerItem = ownerContext as UltraExplorerBarItem;

			if ( null != ownerGroup )
				return ownerGroup.SettingsResolved.UseMnemonics;
			else if ( null != ownerItem )
				return ownerItem.SettingsResolved.UseMnemonics;

			return false;
		}
		#endregion //ShowHotkeyPrefix

		#region DesignMode
		/// <summary>
		/// Used to fake the designmode, 
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				// The editor reports design mode from the bar because it is not itself a sited
				// component.
				return this.explorerBar.IsDesignMode;
			}
		}
		#endregion //DesignMode

		#region GetEditor
		/// <summary>
		/// Returns the editor associated with a specific item.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Infragistics.Win.EmbeddableEditorBase GetEditor( object ownerContext )
		{
			// Items and groups have their editor set in their resolved settings; the header
			// element and unknown contexts have none.
			if ( ownerContext is UltraExplorerBarItem )
			{
				UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
				return item.SettingsResolved.Editor;
			}
			else if ( ownerContext is UltraExplorerBarGroup )
			{
				UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
				return group.SettingsResolved.Editor;
			}
			else if ( ownerContext is UltraExplorerBarGroupHeaderUIElement )
			{
				return null;
			}
			else
				return null;
		}
		#endregion // GetEditor

		#region GetEditorElement
		/// <summary>
		/// Resets the editor element retrieved. Can be used if dynamic editor element creation is required.
		/// </summary>
		/// <param name="ownerContext">The element owner context.</param>
		/// <returns>The editor element for this owner context</returns>
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			// get the embeddable editor element from the item's ui element

			UIElement element = null;

			// A group's editor element sits under its header element, while an item's sits under
			// the item element.
			if ( ownerContext is UltraExplorerBarItem )
				element = ((UltraExplorerBarItem)ownerContext).UIElement;
			else if ( ownerContext is UltraExplorerBarGroup )
				element = ((UltraExplorerBarGroup)ownerContext).UltraExplorerBarGroupHeaderUIElement;

			// The element is null when the context is not displayed, so no editor element can be
			// found.
			if ( element == null )
				return null;

			// Takes the first embeddable descendant; the result is null if the element holds none.
			return element.GetDescendant( typeof(EmbeddableUIElementBase) ) as EmbeddableUIElementBase;
		}
		#endregion // GetEditorElement
	}
}
