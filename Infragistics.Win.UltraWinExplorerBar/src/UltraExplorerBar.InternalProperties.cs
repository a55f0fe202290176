/*
 * Holds the explorer bar's internal state accessors along with its public hit-testing, lookup and
 * layout-loading helpers. The Style and ViewStyleResolved predicates decide the layout. In
 * ExplorerBar style the scroll bar decision feeds ScrollBarWidth, which in turn shrinks
 * GroupAreaRect. Managers, editors, images, cursors and timers are created on first access and
 * cached in fields, so repeated reads share one instance. Hit testing walks the UI element tree
 * from the control element to the group area, then the group element, then the inner item area.
 * Keyboard navigation helpers locate neighbouring groups by index within VisibleGroups or
 * ActivateableGroups, starting from the active group or, failing that, the active item's group.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.SupportDialogs.NavigationPaneOptionsDialog;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager
	{
		#region Group Navigation and Selection

		internal bool DraggingSplitterBar
		{
			get
			{
				return this.draggingSplitterBar;
			}
		}

		internal bool IsOutlookNavigationPaneStyle
		{
			get
			{
				return this.Style == UltraExplorerBarStyle.OutlookNavigationPane;
			}
		}

		internal bool IsQuickCustomizeButtonActive
		{
			get
			{
				return this.isQuickCustomizeButtonActive;
			}
			// Turning the quick customize button on clears the active group and item so that only
			// the button holds the active state; turning it off does not restore them. Child
			// elements are then dirtied so the UI is rebuilt. The accessibility focus notification
			// is raised on every assignment, including false and repeated values.
			set
			{
				this.isQuickCustomizeButtonActive = value;

				if ( value )
				{
					this.activeGroup	= null;
					this.activeItem		= null;
				}

				this.ControlUIElement.DirtyChildElements();

				this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus, this.GetQuickCustomizeAccessibleIndex());
			}
		}

		#endregion // Group Navigation and Selection

		#region Scrolling

		/// <summary>
		/// Only ExplorerBar style can scroll its groups. The total scroll height of the visible
		/// groups is compared with the inner rect minus margins; for example, a scroll height of
		/// 500 against an area 400 high gives true. It deliberately avoids GroupAreaRect: that
		/// property consults NeedScrollBar, which consults this property in Automatic mode, so
		/// using it here would recurse.
		/// </summary>
		internal bool IsGroupScrollingRequired
		{
			get
			{
				if ( this.IsExplorerBarStyle )
				{
					Rectangle groupAreaRect = UltraExplorerBarUtility.RectMinusMargins( this.ControlUIElement.RectInsideBorders,  this.MarginsResolved );					
					return this.VisibleGroupsManager.ScrollHeight > groupAreaRect.Height;
				}
				else
					return false;
			}
		}

		/// <summary>
		/// The scroll bar width is removed before the margins. For example, an inner width of 200
		/// with a 17-pixel system scroll bar leaves 183, and the margins are then subtracted from
		/// that.
		/// </summary>
		internal Rectangle GroupAreaRect
		{
			get
			{
				Rectangle boundingRect = this.ControlUIElement.RectInsideBorders;

				if ( this.NeedScrollBar )
					boundingRect.Width -= this.ScrollBarWidth;

				return UltraExplorerBarUtility.RectMinusMargins( boundingRect, this.MarginsResolved );
			}
		}

		/// <summary>
		/// Each read recomputes the answer and stores it in needScrollBar, which ScrollBarWidth
		/// later reads directly. Styles other than ExplorerBar never get a scroll bar. Automatic
		/// defers to IsGroupScrollingRequired, and any unrecognised enum value is treated as no
		/// scroll bar.
		/// </summary>
		internal bool NeedScrollBar
		{
			get
			{
				if ( this.IsExplorerBarStyle )
				{
					switch ( this.Scrollbars )
					{
						case ScrollbarStyle.Always:
							this.needScrollBar = true;
							break;
						case ScrollbarStyle.Never:
							this.needScrollBar = false;
							break;
						case ScrollbarStyle.Automatic:
							this.needScrollBar = this.IsGroupScrollingRequired;
							break;
						default:
							this.needScrollBar = false;
							break;
					}
				}
				else
					this.needScrollBar = false;

				return this.needScrollBar;
			}
		}

		/// <summary>
		/// ConfigureScrollBar runs first. The width is then taken from the needScrollBar field
		/// rather than the NeedScrollBar property, so the result reflects the flag's most recent
		/// assignment: the system vertical scroll bar width when set, 0 otherwise.
		/// </summary>
		internal int ScrollBarWidth
		{
			get
			{
				this.ConfigureScrollBar( );

				if ( this.needScrollBar )
					return SystemInformation.VerticalScrollBarWidth;
				else
					return 0;
			}
		}

		internal ScrollBarInfo ScrollBar
		{
			get
			{
				// Configuring before returning means callers always receive a scroll bar whose
				// settings have just been applied.
				this.ConfigureScrollBar( );
				return this.scrollBar;
			}
		}

		internal int ScrollPosition
		{
			get
			{
				return scrollPosition;
			}

			// Unchanged values and non-ExplorerBar styles are ignored. Otherwise the value passes
			// through VerifyScrollPosition before it is stored. The scroll bar is updated only
			// when its Value differs, then child elements are dirtied and both the window (once
			// its handle exists) and the control element are invalidated so the new offset is
			// repainted.
			set
			{
				if ( value != this.scrollPosition && this.IsExplorerBarStyle )
				{
					int	verifiedValue	= this.VerifyScrollPosition( value );

					this.scrollPosition = verifiedValue;

					if ( this.ScrollBar != null && this.ScrollBar.Value != this.scrollPosition )
						this.ScrollBar.Value = this.scrollPosition;

					this.ControlUIElement.DirtyChildElements( false );

					if ( this.IsHandleCreated )
						this.Invalidate( true );
					
					this.ControlUIElement.Invalidate( true );
				}
			}
		}

		#endregion // Scrolling

		#region View Styles

		internal bool IsViewStyleExplorerBar
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.XPExplorerBar;
			}
		}

		internal bool IsViewStyleOffice2000
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2000;
			}
		}

		internal bool IsViewStyleOffice2003
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.Office2003;
			}
		}

		internal bool IsViewStyleXP
		{
			get
			{
				return this.ViewStyleResolved == UltraExplorerBarViewStyle.XP;
			}
		}
		
		internal bool ThemesActive
		{
			get
			{
				// All four conditions must hold. The control's own SupportThemes setting is
				// checked first, then whether the system supports themes, has one active, and
				// applies it to application controls.
				return (
						this.SupportThemes
						&& XPThemes.ThemesSupported
						&& XPThemes.IsThemeActive 
						&& XPThemes.AppControlsThemeThemed
						);				
			}
		}

		#endregion View Styles

		internal GroupArrayList VisibleGroups
		{
			get
			{
				return this.VisibleGroupsManager.VisibleGroupsArray;
			}
		}

		internal VisibleGroupsManager VisibleGroupsManager
		{
			get
			{
				// The manager is created on first use and bound to this control; VisibleGroups
				// reads its array.
				if ( this.visibleGroupsManager == null )
					this.visibleGroupsManager = new VisibleGroupsManager( this );

				return this.visibleGroupsManager;
			}
		}

		internal int VisibleItemsVersion
		{
			get
			{
				return this.visibleItemsVersion;
			}

			set
			{
				this.visibleItemsVersion = value;
			}
		}

		#region Non-overridden UltraControlBase Properties…

		/// <summary>
		/// An explicit setting always wins. Default resolves to ExclusiveWithinGroup in Toolbox
		/// style and to ExclusiveWithinControl in every other style.
		/// </summary>
		internal StateButtonCheckStyle StateButtonCheckStyleResolved
		{
			get
			{
				if ( this.StateButtonCheckStyle != StateButtonCheckStyle.Default )
					return this.StateButtonCheckStyle;

				if ( this.IsToolboxStyle )
					return StateButtonCheckStyle.ExclusiveWithinGroup;
				else
					return StateButtonCheckStyle.ExclusiveWithinControl;
			}
		}

		#endregion // Non-overridden UltraControlBase Properties…

		#region UltraExplorerBar Specific Properties…

		internal bool IsExplorerBarStyle
		{
			get
			{
				return this.Style == UltraExplorerBarStyle.ExplorerBar;
			}
		}

		internal bool IsMultiColumn
		{
			get
			{
				// Multiple columns apply only to ExplorerBar style. A columnCount of 2 in Listbar
				// style therefore still reports false.
				return ( this.IsExplorerBarStyle && this.columnCount > 1 );
			}
		}

		internal bool IsToolboxStyle
		{
			get
			{
				return this.Style == UltraExplorerBarStyle.Toolbox;
			}
		}

		internal bool IsListbarStyle
		{
			get
			{
				return this.Style == UltraExplorerBarStyle.Listbar;
			}
		}

		internal NavigationAreaUIElement NavigationAreaUIElement
		{
			get
			{
				// The search is two-step, first for the group area and then within it. The result
				// is null when no group area element exists in the current element tree.
				GroupAreaUIElement groupAreaUIElement =  this.ControlUIElement.GetDescendant( typeof( GroupAreaUIElement )) as GroupAreaUIElement;
					
				if ( groupAreaUIElement != null )
					return groupAreaUIElement.GetDescendant( typeof( NavigationAreaUIElement )) as NavigationAreaUIElement;
					
				return null;
			}
		}

		internal NavigationSplitterBarUIElement NavigationSplitterBarUIElement
		{
			get
			{
				// Uses the same two-step descendant search as NavigationAreaUIElement, and also
				// returns null without a group area.
				GroupAreaUIElement groupAreaUIElement =  this.ControlUIElement.GetDescendant( typeof( GroupAreaUIElement )) as GroupAreaUIElement;
					
				if ( groupAreaUIElement != null )
					return groupAreaUIElement.GetDescendant( typeof( NavigationSplitterBarUIElement )) as NavigationSplitterBarUIElement;
					
				return null;
			}
		}

		internal EmbeddableEditorBase DefaultEditor
		{
			get
			{
				// A single EditorWithText is created lazily and reused for every request.
				if ( this.defaultEmbeddableEditor == null )
					this.defaultEmbeddableEditor = new EditorWithText();

				return this.defaultEmbeddableEditor;
			}
		}

		internal IDesignerHost DesignerHost
		{
			get
			{
				// Returns null whenever no site supplies an IDesignerHost, as is normal at run
				// time.
				return GetService( typeof( IDesignerHost )) as IDesignerHost;
			}
		}

		internal Image DefaultNavigationOverflowButtonImage
		{
			get
			{
				// The image is loaded from an embedded resource. If the resource stream is
				// missing, the field stays null and the load is retried on the next access.
				if ( this.defaultNavigationOverflowButtonImage == null )
				{
					Stream stream = typeof( UltraExplorerBar ).Module.Assembly.GetManifestResourceStream( typeof( UltraExplorerBar ), "DefaultNavigationOverflowButtonImage.ico" );

					if( stream != null )
						this.defaultNavigationOverflowButtonImage = Image.FromStream( stream );
				}

				return this.defaultNavigationOverflowButtonImage;
			}
		}

		internal bool ShouldDisplayDefaultContextMenu
		{
			get
			{
				// A ContextMenu assigned by the user suppresses the default menu. One assigned
				// under the dummyContextMenuIsSet flag does not, so in that case the decision
				// falls back to ShowDefaultContextMenu.
				if ( this.ContextMenu != null && this.dummyContextMenuIsSet == false )
					return false;

				return this.ShowDefaultContextMenu;
			}
		}

		internal Image NavigationOverflowQuickCustomizeImage
		{
			get
			{
				// Loaded lazily from an embedded icon resource; stays null, and is retried on
				// later reads, when the resource is absent.
				if ( this.navigationOverflowQuickCustomizeImage == null )
				{
					Stream stream = typeof( UltraExplorerBar ).Module.Assembly.GetManifestResourceStream( typeof( UltraExplorerBar ), "NavigationOverflowQuickCustomize.ico" );

					if( stream != null )
						this.navigationOverflowQuickCustomizeImage = Image.FromStream( stream );
				}

				return this.navigationOverflowQuickCustomizeImage;
			}
		}

		internal Image QuickCustomizeMenuShowMoreButtonsImage
		{
			get
			{
				// Same lazy resource loading as the other menu images; a missing resource leaves
				// null.
				if ( this.showMoreButtonsImage == null )
				{
					Stream stream = typeof( UltraExplorerBar ).Module.Assembly.GetManifestResourceStream( typeof( UltraExplorerBar ), "ShowMoreButtons.ico" );

					if( stream != null )
						this.showMoreButtonsImage = Image.FromStream( stream );
				}

				return this.showMoreButtonsImage;
			}
		}

		internal Image QuickCustomizeMenuShowFewerButtonsImage
		{
			get
			{
				// Same lazy resource loading; the fewer-buttons icon comes from its own embedded
				// resource.
				if ( this.showFewerButtonsImage == null )
				{
					Stream stream = typeof( UltraExplorerBar ).Module.Assembly.GetManifestResourceStream( typeof( UltraExplorerBar ), "ShowFewerButtons.ico" );

					if( stream != null )
						this.showFewerButtonsImage = Image.FromStream( stream );
				}

				return this.showFewerButtonsImage;
			}
		}

		internal Image ExpansionButtonImage
		{
			get
			{
				// Unlike the icon-based images, this one is loaded from an embedded bitmap
				// resource, again only on first access.
				if ( this.expansionButtonImage == null )
				{
					Stream stream = typeof( UltraExplorerBar ).Module.Assembly.GetManifestResourceStream( typeof( UltraExplorerBar ), "ExpansionButton.bmp" );

					if ( stream != null )
						this.expansionButtonImage = Image.FromStream( stream );
				}

				return this.expansionButtonImage;
			}
		}

		internal Image ExpansionButtonImageRotated
		{
			get
			{
				// Built once by copying ExpansionButtonImage into a new Bitmap and rotating the
				// copy 180 degrees. The cached source image is not modified. If the source is
				// null, this stays null and is retried later.
				if ( this.expansionButtonImageRotated == null )
				{
					Image oldImage = this.ExpansionButtonImage;

					if ( oldImage != null )
					{
						Bitmap newImage = new Bitmap( oldImage );
						newImage.RotateFlip( RotateFlipType.Rotate180FlipNone );
						this.expansionButtonImageRotated = newImage;
					}
				}

				return this.expansionButtonImageRotated;
			}
		}

		internal uint ItemHeightVersion
		{
			get
			{
				return this.itemHeightVersion;
			}
		}

		internal int ItemPositionsVersion
		{
			get
			{
				return this.itemPositionsVersion;
			}

			set
			{
				this.itemPositionsVersion = value;
			}
		}

		internal int ItemSortVersion
		{
			get
			{
				return this.itemSortVersion;
			}
		}

		internal bool IgnoreContainerControlRemoval
		{
			get
			{
				return this.ignoreContainerControlRemoval;
			}

			set
			{
				this.ignoreContainerControlRemoval = value;
			}
		}

		internal ContextMenuManager ContextMenuManager
		{
			get
			{
				// Created lazily and bound to this control, so every caller shares one manager.
				if ( this.contextMenuManager == null )
					this.contextMenuManager = new ContextMenuManager( this );

				return this.contextMenuManager;
			}
		}

		internal Metrics Metrics
		{
			get
			{
				// One Metrics instance per control, created on first request.
				if ( this.metrics == null )
					this.metrics = new Metrics( this );

				return this.metrics;
			}
		}

		internal bool IsInEditMode
		{
			get
			{
				// The active group is checked before the active item; if either is editing, the
				// control counts as in edit mode.
				if ( this.ActiveGroup != null )
					if ( this.ActiveGroup.IsInEditMode )
						return true;

				if ( this.ActiveItem != null )
					if ( this.ActiveItem.IsInEditMode )
						return true;

				return false;
			}
		}

		internal bool IsInitializing
		{
			get
			{
				return this.isInitializing;
			}
		}

		internal bool IsDeserializing
		{
			get
			{
				return this.isDeserializing;
			}
		}

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		internal bool IsDisplayingDesignerDialog
		{
			get
			{
				return this.isDisplayingDesignerDialog;
			}
		}

		internal bool IsActiveItemInEditMode
		{
			get
			{
				return this.ActiveItem != null && this.ActiveItem.IsInEditMode;
			}
		}

		internal bool IsActiveGroupInEditMode
		{
			get
			{
				return this.ActiveGroup != null && this.ActiveGroup.IsInEditMode;
			}
		}

		internal EmbeddableUIElementBase ElementBeingEdited
		{
			get
			{
				// Item editing takes precedence over group editing. The editor's element is read
				// only when the item's UIElement, or the group's UI element, currently exists;
				// otherwise, or when nothing is editing, the result is null.
				EmbeddableUIElementBase elementBeingEdited = null;

				if ( this.IsActiveItemInEditMode )
				{
					if ( this.ActiveItem.UIElement != null )
						elementBeingEdited = this.ActiveItem.SettingsResolved.Editor.ElementBeingEdited;
				}
				else if ( this.IsActiveGroupInEditMode )
				{
					UIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement( this.ActiveGroup );

					if ( groupUIElement != null )
						elementBeingEdited = this.ActiveGroup.SettingsResolved.Editor.ElementBeingEdited;
				}

				return elementBeingEdited;
			}
		}

		internal bool HasControlUIElementBeenCreated
		{
			get
			{
				// Reads the backing field directly, so it reports whether the element exists
				// without going through the ControlUIElement property.
				return this.controlUIElement != null;
			}
		}

		internal bool HasPainted
		{
			get
			{
				return this.hasPainted;
			}
		}

		#endregion // UltraExplorerBar Specific Properties…

		#region CodeDomSerialized Properties…

		internal EmbeddableEditorOwnerBase EditorOwner
		{
			get
			{
				// The embeddable editor owner is created once and tied to this control.
				if ( this.editorOwner == null )
					this.editorOwner = new UltraExplorerBarEmbeddableEditorOwner( this );

				return this.editorOwner;
			}
		}

		#endregion // CodeDomSerialized Properties…

		#region Hit Testing

		/// <summary>
		/// Returns the Group at the specified point
		/// </summary>
		/// <param name="x">The x-coordinate of the point to test</param>
		/// <param name="y">The y-coordinate of the point to test</param>
		public UltraExplorerBarGroup GroupFromPoint(int x, int y)
		{
			// Wraps the coordinates in a Point and defers to the Point overload.
			return this.GroupFromPoint(new Point(x,y));
		}

		/// <summary>
		/// Returns the Group at the specified point
		/// </summary>
		/// <param name="point">The point to test</param>
		public UltraExplorerBarGroup GroupFromPoint(Point point)
		{
			// deal with a possibly null UIElement
			if (this.UIElement == null)
				return null;

			// point not within control
			if (!this.UIElement.Rect.Contains(point))
				return null;

			// get the group area
			GroupAreaUIElement groupArea = (GroupAreaUIElement)this.UIElement.GetDescendant(typeof(GroupAreaUIElement));

			// this should not be null, but handle it just in case
			if (groupArea == null)
				return null;

			// found it; return its group
			GroupUIElement groupUIElement = groupArea.GetGroupUIElementAtPoint(point);
			// No group element lies under the point, for example in empty space inside the group
			// area.
			if (groupUIElement == null)
				return null;
			return groupUIElement.Group;
		}

		/// <summary>
		/// Returns the Item at the specified point
		/// </summary>
		/// <param name="x">The x-coordinate of the point to test</param>
		/// <param name="y">The y-coordinate of the point to test</param>
		public UltraExplorerBarItem ItemFromPoint(int x, int y)
		{
			return this.ItemFromPoint(new Point(x,y));
		}

		/// <summary>
		/// Returns the Item at the specified point
		/// </summary>
		/// <param name="point">The point to test</param>
		public UltraExplorerBarItem ItemFromPoint(Point point)
		{
			// deal with a possibly null UIElement
			if (this.UIElement == null)
				return null;

			// point not within control
			if (!this.UIElement.Rect.Contains(point))
				return null;

			// get the group
			UltraExplorerBarGroup group = this.GroupFromPoint(point);

			// invalid, null or okay
			if (null == group)
				return null;

			// An item is found only inside the group under the point. A group with no UI element,
			// or without an inner item area (such as a point over a header region that lacks one),
			// yields null.
			UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( group );

			if ( groupElement == null )
				return null;
				
			ItemAreaInnerUIElement itemInnerContainer = null;

			// search descendents for this type
			itemInnerContainer = (ItemAreaInnerUIElement)groupElement.GetDescendant( typeof(ItemAreaInnerUIElement) );

			// null or invalid
			if (null == itemInnerContainer)
				return null;

			// return it
			ItemUIElementBase uiElement = itemInnerContainer.GetItemUIElementAtPoint( point );

			if ( uiElement == null )
				return null;
			else
				return uiElement.Item;
		}

		#endregion // Hit Testing

		#region UltraExplorerBar Specific Methods…

		/// <summary>
		/// Allows for loading of an UltraWinExplorerBar layout from an Xml file
		/// </summary>
		/// <param name="filename">The name of the file that the stream should be created from</param>
		public void LoadFromXml(string filename)
		{
			// The file is opened read-only and closed in the finally block even if LoadHelper
			// throws. The stream overload leaves closing to its caller. The false argument selects
			// XML, as opposed to the true used by the binary loaders.
			FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);

			try
			{
				this.LoadHelper(stream, false);
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Allows for loading of an UltraWinExplorerBar layout from an Xml stream
		/// </summary>
		/// <param name="stream">The stream to load the UltraWinExplorerBar from.</param>
		public void LoadFromXml(Stream stream)
		{
			this.LoadHelper(stream, false);
		}


		/// <summary>
		/// Allows for loading of an UltraWinExplorerBar layout from a binary file
		/// </summary>
		/// <param name="filename">The name of the file that the stream should be created from</param>
		public void LoadFromBinary(string filename)
		{
			// Same file handling as the XML overload, but passes true so LoadHelper reads the
			// binary format.
			FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);

			try
			{
				this.LoadHelper(stream, true);
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Allows for loading of an UltraWinExplorerBar layout from a binary stream
		/// </summary>
		/// <param name="stream">The stream to load the UltraWinExplorerBar from.</param>
		public void LoadFromBinary(Stream stream)
		{
			this.LoadHelper(stream, true);
		}

		#region PerformAction

		/// <summary>
		/// Performs the specified action
		/// </summary>
		/// <remarks>Returns true if operations succeeds and false if not.</remarks>
		public virtual bool PerformAction(UltraExplorerBarAction actionCode)
		{
			// Delegates to PerformKeyAction, passing false for both of its flags.
			return this.PerformKeyAction(actionCode, false, false);
		}

		#endregion PerformAction

		/// <summary>
		/// Returns the first Item with the given Key, or null if Key doesn't exist.
		/// </summary>
		public UltraExplorerBarItem GetItemByKey(string key)
		{
			// Groups are searched in collection order and items within each group in order, and
			// the first match is returned. String equality is ordinal and case-sensitive, and a
			// null key matches items whose Key is null.
			foreach (UltraExplorerBarGroup g in this.Groups)
				foreach (UltraExplorerBarItem i in g.Items)
					if (i.Key == key)
						return i;

			return null;
		}

		/// <summary>
		/// Returns all Items matching Key, or null if no Items matched.
		/// </summary>
		public UltraExplorerBarItem[] GetItemsByKey(string key)
		{
			// The initial capacity assumes roughly five items per group. When nothing matches, the
			// method returns null rather than an empty array, so callers must null-check.
			ArrayList foundItems = new ArrayList(Groups.Count * 5);

			foreach (UltraExplorerBarGroup g in this.Groups)
				foreach (UltraExplorerBarItem i in g.Items)
					if (i.Key == key)
						foundItems.Add(i);

			if (foundItems.Count > 0)
			{
				foundItems.TrimToSize();
				return foundItems.ToArray(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem[];
			}
			else
				return null;
		}

		/// <summary>
		/// Displays the navigation pane options dialog when the control uses the Outlook navigation pane style.
		/// </summary>
		public void DisplayNavigationPaneOptionsDialog()
		{
			// Does nothing unless the style is OutlookNavigationPane.
			if ( this.IsOutlookNavigationPaneStyle == false )
				return;

			NavigationPaneOptionsDialog optionsDialog = new NavigationPaneOptionsDialog( this );
			
			bool cancel = false;
			// The args start uncancelled. A handler of NavigationOptionsDialogDisplaying can set
			// Cancel to stop the dialog from being shown, and the dialog is disposed either way.
			CancelableNavigationOptionsDialogDisplayingEventArgs displayingArgs = new CancelableNavigationOptionsDialogDisplayingEventArgs( optionsDialog, cancel );
			this.FireEvent( UltraExplorerBarEventIds.NavigationOptionsDialogDisplaying, displayingArgs );

			if ( displayingArgs.Cancel == false )
				optionsDialog.ShowDialog( this );

			optionsDialog.Dispose( );
		}

		internal void ShowNavigationOverflowButtonAreaQuickCustomizeMenu()
		{
			if ( this.IsOutlookNavigationPaneStyle == false )
				return;

			// The mouse position in client coordinates is the fallback location. It is used when
			// the quick customize button element cannot be found.
			Point showPoint = this.PointToClient( Control.MousePosition );

			NavigationOverflowButtonAreaUIElement overflowButtonAreaUIElement = this.NavigationOverflowButtonAreaUIElement;

			if ( overflowButtonAreaUIElement != null )
			{
				NavigationOverflowQuickCustomizeButtonUIElement quickCustomizeButtonUIElement = overflowButtonAreaUIElement.GetDescendant(typeof(NavigationOverflowQuickCustomizeButtonUIElement)) as NavigationOverflowQuickCustomizeButtonUIElement;

				if ( quickCustomizeButtonUIElement != null )
					showPoint = new Point( quickCustomizeButtonUIElement.Rect.Right, quickCustomizeButtonUIElement.Rect.Top + quickCustomizeButtonUIElement.Rect.Height / 2 );
			}			

			this.NavigationOverflowAreaQuickCustomizeMenu.Show( this, showPoint );
		}

		#endregion // UltraExplorerBar Specific Methods…

		#region Computed Properties

		private UltraExplorerBarGroup FirstVisibleGroup
		{
			get
			{
				if (this.VisibleGroups.Count > 0)
					return this.VisibleGroups[0];
				else
					return null;
			}
		}

		private UltraExplorerBarGroup PreviousVisibleGroup
		{
			get
			{
				UltraExplorerBarGroup group = null;

				// The active group is used when it is not already first. Otherwise the active
				// item's group is used, again only if it is not first. For example, a group at
				// VisibleIndex 3 yields VisibleGroups[2]; at index 0 the result is null.
				if ( this.ActiveGroup != null && this.ActiveGroup.VisibleIndex > 0 )
					group = this.ActiveGroup;
				else
					if ( this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group.VisibleIndex > 0 )
					group = this.ActiveItem.Group;

				if ( group != null )
					return this.VisibleGroups[ group.VisibleIndex - 1 ];
				else
					return null;
			}
		}

		private UltraExplorerBarGroup NextVisibleGroup
		{
			get
			{
				UltraExplorerBarGroup group = null;

				// Mirrors PreviousVisibleGroup, requiring the chosen group to sit before the last
				// visible index and returning the group after it.
				if ( this.ActiveGroup != null && this.ActiveGroup.VisibleIndex < this.VisibleGroups.Count - 1 )
					group = this.ActiveGroup;
				else
					if ( this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group.VisibleIndex < this.VisibleGroups.Count - 1 )
					group = this.ActiveItem.Group;

				if ( group != null )
					return this.VisibleGroups[ group.VisibleIndex + 1 ];
				else
					return null;
			}
		}

		private UltraExplorerBarGroup LastVisibleGroup
		{
			get
			{
				if (this.VisibleGroups.Count > 0)
					return this.VisibleGroups[ this.VisibleGroups.Count - 1 ];
				else
					return null;
			}
		}

		private UltraExplorerBarGroup FirstActivateableGroup
		{
			get
			{
				if ( this.ActivateableGroups.Count > 0 )
					return this.ActivateableGroups[ 0 ];
				else
					return null;
			}
		}

		private UltraExplorerBarGroup PreviousActivateableGroup
		{
			get
			{
				// With an active group, the method steps back one place in ActivateableGroups
				// using its ActivateableIndex, returning null at index 0.
				if ( this.ActiveGroup != null )
				{
					if (this.ActiveGroup.ActivateableIndex > 0)
						return this.ActivateableGroups[ this.ActiveGroup.ActivateableIndex - 1 ];
				}
				else if ( this.ActiveItem != null && this.ActiveItem.Group != null )
				{
					// When the active item's group cannot itself be activated, it has no useful
					// ActivateableIndex. VisibleGroups is therefore scanned backwards from that
					// group's visible position for the nearest activateable group, returning null
					// if none exists.
					if ( this.ActiveItem.Group.IsActivateable == false )
					{
						for( int nextVisibleGroupIndex = this.ActiveItem.Group.VisibleIndex - 1; nextVisibleGroupIndex > -1; nextVisibleGroupIndex-- )
						{
							if ( this.VisibleGroups[ nextVisibleGroupIndex ].IsActivateable )
								return this.VisibleGroups[ nextVisibleGroupIndex ];
						} 
						
						return null;
					}
					else if ( this.ActiveItem.Group.ActivateableIndex > 0 )
						return this.ActivateableGroups[ this.ActiveItem.Group.ActivateableIndex - 1 ];
				}

				return null;
			}
		}

		private UltraExplorerBarGroup NextActivateableGroup
		{
			get
			{
				// Mirrors PreviousActivateableGroup, stepping forward. It returns null when the
				// active group is already last in ActivateableGroups.
				if ( this.ActiveGroup != null )
				{
					if (this.ActiveGroup.ActivateableIndex < this.ActivateableGroups.Count - 1)
						return this.ActivateableGroups[ this.ActiveGroup.ActivateableIndex + 1 ];
				}
				else if ( this.ActiveItem != null && this.ActiveItem.Group != null )
				{
					if ( this.ActiveItem.Group.IsActivateable == false )
					{
						// Scans forward through VisibleGroups from a non-activateable item group,
						// returning the first activateable group found or null.
						for( int nextVisibleGroupIndex = this.ActiveItem.Group.VisibleIndex + 1; nextVisibleGroupIndex < this.VisibleGroups.Count; nextVisibleGroupIndex++ )
						{
							if ( this.VisibleGroups[ nextVisibleGroupIndex ].IsActivateable )
								return this.VisibleGroups[ nextVisibleGroupIndex ];
						} 
						
						return null;
					}
					else if ( this.ActiveItem.Group.ActivateableIndex < this.ActivateableGroups.Count - 1 )
						return this.ActivateableGroups[ this.ActiveItem.Group.ActivateableIndex + 1 ];
				}

				return null;
			}
		}

		private UltraExplorerBarGroup LastActivateableGroup
		{
			get
			{
				if (this.ActivateableGroups.Count > 0)
					return this.ActivateableGroups[ this.ActivateableGroups.Count - 1 ];
				else
					return null;
			}
		}

		private object FirstCurrentlyVisibleGroupOrItem
		{
			// determines the first group or item in the UIElements that is currently visible to user
			//
			get
			{
				// Styles other than ExplorerBar do not scroll, so the first visible group is
				// always on screen.
				if ( this.IsExplorerBarStyle == false )
				{
					if (this.VisibleGroups.Count > 0)
						return this.VisibleGroups[ 0 ];
					else
						return null;
				}

				object result = null;

				for (int i = 0; i < this.VisibleGroups.Count; i++)
				{
					UltraExplorerBarGroup group = this.VisibleGroups[ i ];

					UIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement( group );

					if ( groupUIElement != null )
					{
						GroupAreaUIElement groupAreaUIElement =  this.ControlUIElement.GetDescendant( typeof( GroupAreaUIElement )) as GroupAreaUIElement;

						if ( groupAreaUIElement != null && group.SettingsResolved.HeaderVisible )
						{
							// Only top edges are compared. A group whose visible header starts at
							// or below the group area's top wins at once; otherwise the first
							// visible item starting inside is chosen. For example, with a header
							// at -30 and items at -10 and 15 against an area top of 0, the item at
							// 15 is returned.
							if ( groupUIElement.Rect.Top >= groupAreaUIElement.Rect.Top )
							{
								result = group;
								break;
							}
						}

						if ( result == null && group.Items.Count > 0 )
						{
							for ( int j = 0; j < group.VisibleItems.Count; j++ )
							{
								UltraExplorerBarItem currentItem = group.VisibleItems[ j ];
								
								if ( currentItem.UIElement != null )
								{
									if ( currentItem.UIElement.Rect.Top >= groupAreaUIElement.Rect.Top )
									{
										result = currentItem;
										break;
									}
								}
							}
						}

						// The result is either a group or an item, so callers must test its type.
						// Groups without a UI element are skipped entirely.
						if ( result != null )
							break;
					}
				}

				return result;
			}
		}

		private object LastCurrentlyVisibleGroupOrItem
		{
			// determines the last group or item in the UIElements that is currently visible to user
			//
			get
			{
				// Without scrolling, the last visible group is taken to be fully in view.
				if ( this.IsExplorerBarStyle == false )
				{
					if (this.VisibleGroups.Count > 0)
						return this.VisibleGroups[ this.VisibleGroups.Count - 1 ];
					else
						return null;
				}

				object result = null;

				GroupAreaUIElement groupAreaUIElement =  this.ControlUIElement.GetDescendant( typeof( GroupAreaUIElement )) as GroupAreaUIElement;

				// Groups are walked from last to first, checking items bottom-up before the
				// header, and the first element whose bottom edge is at or above the group area's
				// bottom is returned. Within a group, an item is therefore preferred over its
				// header.
				for (int i = this.VisibleGroups.Count - 1; i > -1; i--)
				{
					UltraExplorerBarGroup group = this.VisibleGroups[ i ];

					UIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement( group );

					if ( groupUIElement != null )
					{
						if ( group.Items.Count > 0 )
						{
							for ( int j = group.VisibleItems.Count - 1; j > -1; j-- )
							{
								UltraExplorerBarItem currentItem = group.VisibleItems[ j ];
								
								if ( currentItem.UIElement != null )
								{
									if ( currentItem.UIElement.Rect.Bottom <= groupAreaUIElement.Rect.Bottom )
									{
										result = currentItem;
										break;
									}
								}
							}
						}

						if ( result == null && group.SettingsResolved.HeaderVisible )
						{
							UltraExplorerBarGroupHeaderUIElement headerUIElement =  groupUIElement.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement )) as UltraExplorerBarGroupHeaderUIElement;

							if ( groupAreaUIElement != null && headerUIElement != null )
							{
								if ( headerUIElement.Rect.Bottom <= groupAreaUIElement.Rect.Bottom )
								{
									result = group;
									break;
								}
							}
						}

						if ( result != null )
							break;
					}
				}

				return result;
			}
		}

		private int TotalGroupsThatAllowHiding
		{
			get
			{
				int totalGroupsThatAllowHiding = 0;

				// Counts over the whole Groups collection, hidden groups included, using each
				// group's resolved NavigationAllowHide setting.
				for ( int i = 0; i < this.Groups.Count; i++ )
				{
					if ( this.Groups[ i ].SettingsResolved.NavigationAllowHide )
						totalGroupsThatAllowHiding++;
				}

				return totalGroupsThatAllowHiding;
			}
		}

		#endregion // Computed Properties

		#region ISelectionManager Members

		internal SelectionStrategySingle SelectionStrategySingle
		{
			get
			{
				// The single-selection strategy is created on first use and bound to this control.
				if ( this.selectionStrategySingle == null )
					this.selectionStrategySingle = new SelectionStrategySingle( this );

				return this.selectionStrategySingle;
			}
		}

		#endregion ISelectionManager Members

		internal ItemDragDropInfo ItemDragDropInfo
		{
			get
			{
				// Created lazily; one instance holds item drag state for the control.
				if ( this.itemDragDropInfo == null )
					this.itemDragDropInfo = new ItemDragDropInfo( );

				return this.itemDragDropInfo;
			}
		}

		internal GroupDragDropInfo GroupDragDropInfo
		{
			get
			{
				// Created lazily; group drag state is kept separately from item drag state.
				if ( this.groupDragDropInfo == null )
					this.groupDragDropInfo = new GroupDragDropInfo( );

				return this.groupDragDropInfo;
			}
		}

		internal Timer DragHoverTimer
		{
			get
			{
				if ( this.dragHoverTimer == null )
				{
					// Each timer is created once, disabled, with its Tick handler attached at
					// creation, so the handler is never attached twice. Callers start it by
					// enabling it.
					this.dragHoverTimer = Utilities.CreateTimer( );
					this.dragHoverTimer.Interval = UltraExplorerBar.DRAG_HOVER_TIMER_INTERVAL;
					this.dragHoverTimer.Enabled = false;
					this.dragHoverTimer.Tick += new EventHandler( this.OnDragHover );
				}					

				return this.dragHoverTimer;
			}
		}

		internal Timer DragScrollTimer
		{
			get
			{
				if ( this.dragScrollTimer == null )
				{
					// Same lazy creation as DragHoverTimer, but using the scroll interval and the
					// OnDragScroll handler.
					this.dragScrollTimer = Utilities.CreateTimer( );
					this.dragScrollTimer.Interval = UltraExplorerBar.DRAG_SCROLL_TIMER_INTERVAL;
					this.dragScrollTimer.Enabled = false;
					this.dragScrollTimer.Tick += new EventHandler( this.OnDragScroll );
				}					

				return this.dragScrollTimer;
			}
		}
		
		#region New D & D Stuff

		internal bool IsDragging
		{
			get
			{
				return this.isInDragOperation;
			}
		}

		internal bool IsItemDragging
		{
			get
			{
				// Requires both an active drag operation and an item as the dragged object; a
				// group drag reports false.
				return this.isInDragOperation && this.objectBeingDragged is UltraExplorerBarItem;
			}
		}

		internal bool IsGroupDragging
		{
			get
			{
				return this.isInDragOperation && this.objectBeingDragged is UltraExplorerBarGroup;
			}
		}

		#endregion //New D & D Stuff

		internal int GroupSpacingResolved
		{
			get
			{
				// A spacing adjustment applies only in ExplorerBar style with the XPExplorerBar
				// view style and large header images. In every other case GroupSpacing is returned
				// unchanged.
				if ( this.IsExplorerBarStyle && this.IsViewStyleExplorerBar && this.UseLargeGroupHeaderImagesResolved )
				{
					int minimumHeaderHeight = int.MaxValue;
					UltraExplorerBarGroup currentGroup = null;
					bool atLeastOneVisibleHeader = false;

					// Takes the smallest header height among visible groups whose headers are
					// shown.
					for ( int i = 0; i < this.VisibleGroupsManager.VisibleGroups.Count; i++ )
					{
						currentGroup = this.VisibleGroupsManager.VisibleGroups[ i ] as UltraExplorerBarGroup;

						// Headerless groups are excluded.
						// 
						if ( currentGroup.SettingsResolved.HeaderVisible )
						{
							minimumHeaderHeight = Math.Min( minimumHeaderHeight, currentGroup.HeaderHeight );
							atLeastOneVisibleHeader = true;
						}
					}

					// If there are no group headers then there won't be any images either,
					// so the minimum image height stays zero.
					//
					int minimumImageHeight = 0;
					if ( atLeastOneVisibleHeader )
						minimumImageHeight = this.UseLargeGroupHeaderImagesResolved ? this.ImageSizeLarge.Height : this.ImageSizeSmall.Height;

					// The adjustment is the image height plus the bottom padding, minus the
					// shortest header, plus 1. For example, 32 + 4 - 30 + 1 = 7, which beats a
					// GroupSpacing of 5. With no visible headers the minimum stays int.MaxValue,
					// so the adjustment is hugely negative and GroupSpacing wins.
					int adjustmentAmountForDefaultHeader = minimumImageHeight + this.Metrics.Header.ImagePadding.Bottom - minimumHeaderHeight + 1;
					
					return Math.Max( adjustmentAmountForDefaultHeader, this.GroupSpacing );
				}
				else
					return this.GroupSpacing;
			}
		}

		#region Edit Mode

		internal bool IsGroupInEditMode
		{
			get
			{
				return this.ActiveGroup != null && this.ActiveGroup.IsInEditMode;
			}
		}

		internal bool IsItemInEditMode
		{
			get
			{
				return this.ActiveItem != null && this.ActiveItem.IsInEditMode;
			}
		}

		#endregion // Edit Mode

		#region Drag Ghost Image

        internal Cursor DragCursor
		{
			get
			{
				if ( this.dragCursor == null )
				{
					Type type = typeof(UltraExplorerBar);
					// The cursor is built once from an embedded cursor resource, and the stream is
					// closed after the Cursor has been constructed from it.
					Stream stream = type.Module.Assembly.GetManifestResourceStream( type, "DRAGMOVE.CUR" );
					this.dragCursor = new Cursor( stream );
					stream.Close( );
				}
				return this.dragCursor;
			}
		}

		internal Cursor DragPlusCursor
		{
			get
			{
				if ( this.dragPlusCursor == null )
				{
					Type type = typeof(UltraExplorerBar);
					// Same one-time resource loading as DragCursor, using the plus variant of the
					// drag cursor.
					Stream stream = type.Module.Assembly.GetManifestResourceStream( type, "DragMovePlus.cur" );
					this.dragPlusCursor = new Cursor( stream );
					stream.Close( );
				}
				return this.dragPlusCursor;
			}
		}

		#endregion // Drag Ghost Image
	}
}
