/*
 * Builds the customize dialog in code, with a Toolbars page and a Commands page. On the Toolbars
 * page, checking a row sets that toolbar's Visible. On the Commands page, picking a category fills
 * the commands list, and picking a command shows a CustomizeToolSurrogate of its tool in the
 * property grid. While customizing, the manager calls in to select a tool or toolbar, close the
 * tool menu on drag start, reload the toolbars after a drag, and show a tool's context menu. Menu
 * clicks change the tool, dirty all elements and raise OnToolContextMenuClicked. The static list
 * helpers, with CategoryWrapper and ToolWrapper as the list items, are shared with
 * CustomizeDialogAddCommand.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The dialog shown by <see cref="UltraToolbarsManager.Customize"/>: lists the toolbars (checked = visible)
	/// and the commands by category, shows the customize context menu of a tool, and opens the
	/// rename, keyboard and rearrange dialogs. Its static helpers fill and draw the lists of those dialogs.
	/// </summary>
	public class CustomizeDialog : Form
	{
		#region Member Vars

		internal const string REG_KEY = @"Software\UltraWinToolbars\Customize";

		private UltraToolbarsManager toolbarsManager;
		private bool designMode;
		private CheckedListBox lstToolbars = new CheckedListBox();
		private ListBox lstCategories = new ListBox();
		private ListBox lstCommands = new ListBox();
		private PropertyGrid toolProperties = new PropertyGrid();
		/// <summary>
		/// The last menu built by DisplayToolContextMenu. It is kept after it closes, so
		/// IsToolContextMenuOpen checks Visible as well as null.
		/// </summary>
		private ContextMenuStrip toolContextMenu;
		/// <summary>
		/// The tool that the menu's click handlers act on. It must be set before the style items
		/// are created, because CreateStyleItem reads it to place the check mark.
		/// </summary>
		private ToolBase contextMenuTool;
		/// <summary>
		/// The modal sub-dialog while ShowSubForm is running, otherwise null.
		/// </summary>
		private Form currentSubForm;
		/// <summary>
		/// True while LoadToolbarsList refills the list, so that any ItemCheck raised by adding
		/// checked rows is ignored rather than written back to each toolbar's Visible.
		/// </summary>
		private bool loadingToolbars;

		/// <summary>Raised when the tool context menu closes.</summary>
		internal event EventHandler OnToolContextMenuClosed;

		/// <summary>Raised when an item of the tool context menu is clicked.</summary>
		internal event EventHandler OnToolContextMenuClicked;

		#endregion //Member Vars

		#region Constructor

		internal CustomizeDialog( UltraToolbarsManager toolbarsManager, bool designMode )
		{
			this.toolbarsManager = toolbarsManager;
			this.designMode = designMode;

			this.Text = "Customize";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size( 560, 330 );

			TabControl tabs = new TabControl();
			tabs.SetBounds( 8, 8, 544, 282 );
			TabPage pageToolbars = new TabPage( "Toolbars" );
			TabPage pageCommands = new TabPage( "Commands" );
			tabs.TabPages.Add( pageToolbars );
			tabs.TabPages.Add( pageCommands );

			this.lstToolbars.SetBounds( 8, 8, 380, 240 );
			// With CheckOnClick, the first click already toggles the check, so one click shows or
			// hides a toolbar through OnToolbarItemCheck.
			this.lstToolbars.CheckOnClick = true;
			this.lstToolbars.ItemCheck += new ItemCheckEventHandler( this.OnToolbarItemCheck );
			pageToolbars.Controls.Add( this.lstToolbars );
			pageToolbars.Controls.Add( this.CreateButton( "Rename...", 396, 8, new EventHandler( this.OnRenameClick ) ) );
			pageToolbars.Controls.Add( this.CreateButton( "Keyboard...", 396, 40, new EventHandler( this.OnKeyboardClick ) ) );
			pageToolbars.Controls.Add( this.CreateButton( "Rearrange...", 396, 72, new EventHandler( this.OnRearrangeClick ) ) );

			this.lstCategories.SetBounds( 8, 8, 140, 240 );
			this.lstCategories.SelectedIndexChanged += new EventHandler( this.OnCategoryChanged );
			this.lstCommands.SetBounds( 156, 8, 180, 240 );
			// With variable owner draw, the list raises MeasureItem for each row and DrawItem for
			// each row it paints. Both go to the static helpers that the add-command dialog also
			// uses.
			this.lstCommands.DrawMode = DrawMode.OwnerDrawVariable;
			this.lstCommands.MeasureItem += new MeasureItemEventHandler( this.OnCommandsMeasureItem );
			this.lstCommands.DrawItem += new DrawItemEventHandler( this.OnCommandsDrawItem );
			this.lstCommands.SelectedIndexChanged += new EventHandler( this.OnCommandChanged );
			this.toolProperties.SetBounds( 344, 8, 184, 240 );
			this.toolProperties.ToolbarVisible = false;
			this.toolProperties.HelpVisible = false;
			pageCommands.Controls.AddRange( new Control[] { this.lstCategories, this.lstCommands, this.toolProperties } );

			// A null handler adds no Click handler. The OK result closes the modal dialog, and
			// because the button is both AcceptButton and CancelButton, Enter and Esc close it
			// too.
			Button cmdClose = this.CreateButton( "Close", 472, 298, null );
			cmdClose.DialogResult = DialogResult.OK;
			this.AcceptButton = cmdClose;
			this.CancelButton = cmdClose;
			this.Controls.Add( tabs );
			this.Controls.Add( cmdClose );

			this.LoadToolbarsList();
			LoadCategoriesIntoControl( toolbarsManager, this.lstCategories, true, true );
			// Setting SelectedIndex raises SelectedIndexChanged, which fills the commands list.
			// FindCategoryInListControl returns -1 when there is no All Commands row, and Math.Max
			// then falls back to the first row.
			if ( this.lstCategories.Items.Count > 0 )
				this.lstCategories.SelectedIndex = Math.Max( 0, FindCategoryInListControl( CategoryType.AllCommands, string.Empty, this.lstCategories ) );
		}

		private Button CreateButton( string text, int x, int y, EventHandler click )
		{
			Button button = new Button();
			button.Text = text;
			// Every button is 80 by 24 pixels at the given position.
			button.SetBounds( x, y, 80, 24 );
			if ( click != null )
				button.Click += click;
			return button;
		}

		#endregion //Constructor

		#region Toolbars page

		private void LoadToolbarsList()
		{
			this.loadingToolbars = true;
			// The try/finally clears the flag even when enumerating the toolbars throws, so later
			// checks are not ignored for good.
			try
			{
				this.lstToolbars.Items.Clear();
				foreach ( UltraToolbar toolbar in this.toolbarsManager.Toolbars )
					this.lstToolbars.Items.Add( toolbar, toolbar.Visible );
			}
			finally
			{
				this.loadingToolbars = false;
			}
		}

		private void OnToolbarItemCheck( object sender, ItemCheckEventArgs e )
		{
			// Checks raised by the refill are ignored so that loading does not change any toolbar.
			if ( this.loadingToolbars )
				return;

			UltraToolbar toolbar = this.lstToolbars.Items[ e.Index ] as UltraToolbar;
			// ItemCheck fires before the check state changes, so the new visibility comes from
			// NewValue rather than from the list.
			if ( toolbar != null )
				toolbar.Visible = e.NewValue == CheckState.Checked;
		}

		private UltraToolbar SelectedToolbar
		{
			get { return this.lstToolbars.SelectedItem as UltraToolbar; }
		}

		private void OnRenameClick( object sender, EventArgs e )
		{
			if ( this.SelectedToolbar == null )
				return;

			this.ShowSubForm( new CustomizeDialogRenameToolbar( this.toolbarsManager, this.SelectedToolbar ) );
			// The list is refilled so that the row shows the toolbar's text after the rename
			// dialog closes.
			this.LoadToolbarsList();
		}

		private void OnKeyboardClick( object sender, EventArgs e )
		{
			this.ShowSubForm( new CustomizeDialogKeyboard( this.toolbarsManager, this.designMode ) );
		}

		private void OnRearrangeClick( object sender, EventArgs e )
		{
			this.ShowSubForm( new CustomizeDialogRearrangeCommands( this.toolbarsManager, this ) );
		}

		private void ShowSubForm( Form form )
		{
			// The field is set only for the duration of ShowDialog, so IsPointInCurrentOpenSubForm
			// answers true only while the sub-dialog is open.
			this.currentSubForm = form;
			try
			{
				form.ShowDialog( this );
			}
			finally
			{
				this.currentSubForm = null;
				// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
				// disposed here whatever the outcome.
				form.Dispose();
			}
		}

		#endregion //Toolbars page

		#region Commands page

		private void OnCategoryChanged( object sender, EventArgs e )
		{
			// Clearing first makes a new category replace the rows instead of adding to them; with
			// no category selected the list stays empty.
			this.lstCommands.Items.Clear();
			CategoryWrapper category = this.lstCategories.SelectedItem as CategoryWrapper;
			if ( category != null )
				LoadToolsList( this.toolbarsManager, this.lstCommands, category, this.designMode );
		}

		private void OnCommandChanged( object sender, EventArgs e )
		{
			ToolWrapper wrapper = this.lstCommands.SelectedItem as ToolWrapper;
			// The grid edits a surrogate built around the tool, not the tool itself; no selection
			// clears the grid.
			this.toolProperties.SelectedObject = wrapper == null ? null : new CustomizeToolSurrogate( wrapper.Tool );
		}

		private void OnCommandsMeasureItem( object sender, MeasureItemEventArgs e )
		{
			ProcessMeasureItem( this.toolbarsManager, this, sender, e );
		}

		private void OnCommandsDrawItem( object sender, DrawItemEventArgs e )
		{
			ProcessDrawItem( this.toolbarsManager, this, sender, e );
		}

		#endregion //Commands page

		#region Called by the manager

		/// <summary>Shows the properties of the tool selected on a toolbar or menu while customizing.</summary>
		internal void OnNewCustomizeToolSelected( ToolBase tool, Point mousePosition )
		{
			// This matches OnCommandChanged, so the grid shows the tool clicked on a toolbar just
			// as it shows one picked from the list.
			this.toolProperties.SelectedObject = tool == null ? null : new CustomizeToolSurrogate( tool );
		}

		/// <summary>Selects the toolbar clicked while customizing in the toolbars list.</summary>
		internal void OnToolbarClicked( UltraToolbar toolbar )
		{
			// IndexOf returns -1 for a toolbar that is not in the list, and the selection then
			// stays as it was.
			int index = this.lstToolbars.Items.IndexOf( toolbar );
			if ( index >= 0 )
				this.lstToolbars.SelectedIndex = index;
		}

		internal void DragToolStart()
		{
			this.CloseToolContextMenu();
		}

		internal void DragToolEnd()
		{
			// A drag may have emptied, created or hidden toolbars.
			this.LoadToolbarsList();
		}

		internal bool IsPointInCurrentOpenSubForm( Point point )
		{
			// A top-level form's Bounds are in screen coordinates, so the point is tested as a
			// screen point.
			return this.currentSubForm != null && this.currentSubForm.Bounds.Contains( point );
		}

		#endregion //Called by the manager

		#region Tool context menu

		internal bool IsToolContextMenuOpen
		{
			get { return this.toolContextMenu != null && this.toolContextMenu.Visible; }
		}

		internal Control ToolContextMenuPopupControl
		{
			// Null when the menu is closed, so callers get a popup control only while it is shown.
			get { return this.IsToolContextMenuOpen ? this.toolContextMenu : null; }
		}

		internal void CloseToolContextMenu()
		{
			if ( this.IsToolContextMenuOpen )
				this.toolContextMenu.Close();
		}

		internal void DisplayToolContextMenu( ToolBase tool, Point screenPoint )
		{
			this.DisplayToolContextMenu( tool, screenPoint, Rectangle.Empty, DropDownPosition.BelowExclusionRect );
		}

		/// <summary>
		/// Shows the customize menu of a tool at the screen point: delete it, start a group with it,
		/// or set its display style.
		/// </summary>
		internal void DisplayToolContextMenu( ToolBase tool, Point screenPoint, Rectangle exclusionRect, DropDownPosition position )
		{
			if ( tool == null )
				return;

			// Closing the old menu first keeps at most one open. The tool is stored before the
			// items are built because CreateStyleItem reads it.
			this.CloseToolContextMenu();
			this.contextMenuTool = tool;

			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add( "Delete", null, new EventHandler( this.OnDeleteToolClick ) );
			ToolStripMenuItem beginGroup = new ToolStripMenuItem( "Begin a Group", null, new EventHandler( this.OnBeginGroupClick ) );
			// The check reflects the resolved value, so a tool that begins a group by default also
			// shows as checked.
			beginGroup.Checked = tool.IsFirstInGroupResolved;
			menu.Items.Add( new ToolStripSeparator() );
			menu.Items.Add( this.CreateStyleItem( "Default Style", ToolDisplayStyle.Default ) );
			menu.Items.Add( this.CreateStyleItem( "Text Only (Always)", ToolDisplayStyle.TextOnlyAlways ) );
			menu.Items.Add( this.CreateStyleItem( "Text Only (in Menus)", ToolDisplayStyle.TextOnlyInMenus ) );
			menu.Items.Add( this.CreateStyleItem( "Image and Text", ToolDisplayStyle.ImageAndText ) );
			menu.Items.Add( new ToolStripSeparator() );
			menu.Items.Add( beginGroup );
			// Closed fires however the menu closes: after an item click, on a click outside it, or
			// through CloseToolContextMenu.
			menu.Closed += new ToolStripDropDownClosedEventHandler( this.OnContextMenuClosed );
			this.toolContextMenu = menu;
			menu.Show( screenPoint );
		}

		private ToolStripMenuItem CreateStyleItem( string text, ToolDisplayStyle style )
		{
			ToolStripMenuItem item = new ToolStripMenuItem( text, null, new EventHandler( this.OnDisplayStyleClick ) );
			// The Tag carries the style back to OnDisplayStyleClick. The check compares with the
			// customized style: a tool whose CustomizedDisplayStyle is Default shows "Default
			// Style" checked.
			item.Tag = style;
			item.Checked = this.contextMenuTool.CustomizedDisplayStyle == style;
			return item;
		}

		private void OnDeleteToolClick( object sender, EventArgs e )
		{
			// A tool without a parent collection is left in place, but the elements are still
			// dirtied and the clicked event still fires.
			if ( this.contextMenuTool.ParentCollection != null )
				this.contextMenuTool.ParentCollection.Remove( this.contextMenuTool );
			this.OnContextMenuItemClicked();
		}

		private void OnBeginGroupClick( object sender, EventArgs e )
		{
			// The toggle works against the resolved value. A tool that currently begins a group
			// gets False, any other gets True, and Default is never set back.
			this.contextMenuTool.CustomizedIsFirstInGroup = this.contextMenuTool.IsFirstInGroupResolved ? DefaultableBoolean.False : DefaultableBoolean.True;
			this.OnContextMenuItemClicked();
		}

		private void OnDisplayStyleClick( object sender, EventArgs e )
		{
			this.contextMenuTool.CustomizedDisplayStyle = (ToolDisplayStyle)( (ToolStripItem)sender ).Tag;
			this.OnContextMenuItemClicked();
		}

		private void OnContextMenuItemClicked()
		{
			// The elements are dirtied before listeners are told, so the toolbars redraw with the
			// change.
			this.toolbarsManager.DirtyAllElements();
			if ( this.OnToolContextMenuClicked != null )
				this.OnToolContextMenuClicked( this, EventArgs.Empty );
		}

		private void OnContextMenuClosed( object sender, ToolStripDropDownClosedEventArgs e )
		{
			if ( this.OnToolContextMenuClosed != null )
				this.OnToolContextMenuClosed( this, EventArgs.Empty );
		}

		#endregion //Tool context menu

		#region Static list helpers

		private static IList ItemsOf( ListControl control )
		{
			// Any ListControl that is not a ComboBox is cast to ListBox; anything else fails with
			// InvalidCastException.
			return control is ComboBox ? (IList)( (ComboBox)control ).Items : ( (ListBox)control ).Items;
		}

		/// <summary>
		/// Fills the list or combo with a category per distinct tool category, then 'Unassigned commands'
		/// when a tool has none and, if asked, 'All Commands'.
		/// </summary>
		internal static void LoadCategoriesIntoControl( UltraToolbarsManager manager, ListControl control, bool sorted, bool includeAllCommands )
		{
			IList items = ItemsOf( control );
			string[] categories = manager.GetCategories();
			// Sorting is case-insensitive in the current culture, for example "edit", "File",
			// "help".
			if ( sorted )
				Array.Sort( categories, StringComparer.CurrentCultureIgnoreCase );

			foreach ( string category in categories )
				items.Add( new CategoryWrapper( category, CategoryType.UserDefined ) );

			foreach ( ToolBase tool in manager.Tools )
			{
				// The loop stops at the first visible tool without a category, so "Unassigned
				// commands" is added at most once, after the user categories.
				if ( !tool.IsHiddenByMdiMerge && tool.CategoryResolved == string.Empty )
				{
					items.Add( new CategoryWrapper( "Unassigned commands", CategoryType.UnassignedCommands ) );
					break;
				}
			}

			if ( includeAllCommands )
				items.Add( new CategoryWrapper( SR.GetString( "CustomizeCategoryAllCommands" ), CategoryType.AllCommands ) );
		}

		/// <summary>
		/// Returns the index of the category of that type (and, for user categories, that name) in
		/// the list or combo, or -1.
		/// </summary>
		internal static int FindCategoryInListControl( CategoryType type, string name, ListControl control )
		{
			IList items = ItemsOf( control );
			for ( int i = 0; i < items.Count; i++ )
			{
				CategoryWrapper category = items[ i ] as CategoryWrapper;
				// Non-user types match on type alone. User categories also need a case-insensitive
				// name match, the same rule that CategoryWrapper.Contains uses.
				if ( category != null && category.Type == type
					&& ( type != CategoryType.UserDefined || string.Compare( category.Name, name, true, System.Globalization.CultureInfo.CurrentCulture ) == 0 ) )
					return i;
			}
			return -1;
		}

		/// <summary>Fills the list with the manager's tools that belong to the category.</summary>
		internal static void LoadToolsList( UltraToolbarsManager manager, ListBox list, CategoryWrapper category, bool designMode )
		{
			foreach ( ToolBase tool in manager.Tools )
			{
				// Tools hidden by MDI merging are left out, as they are when categories are built.
				if ( tool.IsHiddenByMdiMerge || !category.Contains( tool ) )
					continue;

				// Control container tools need a control that only exists at design time.
				if ( !designMode && tool is ControlContainerTool )
					continue;

				list.Items.Add( new ToolWrapper( tool ) );
			}
		}

		/// <summary>
		/// Adds the tools of a toolbar or menu that belong to the category, in collection order unless
		/// sorted; with separators, a separator row goes before each tool that begins a group.
		/// </summary>
		internal static void AddCollectionToolsToList( ToolsCollection tools, ListBox list, CategoryWrapper category, bool sorted, bool includeSeparators )
		{
			ArrayList wrappers = new ArrayList();
			foreach ( ToolBase tool in tools )
			{
				if ( !category.Contains( tool ) )
					continue;

				// A separator row goes only before a kept tool that begins a group and is not the
				// first kept, and never when sorting, since sorting would scatter the groups. For
				// example, A, B (first in group), C gives A, separator, B, C; if the category
				// drops A, B comes first and gets no separator.
				if ( includeSeparators && !sorted && wrappers.Count > 0 && tool.IsFirstInGroupResolved )
					wrappers.Add( new ToolWrapper( tool, true ) );
				wrappers.Add( new ToolWrapper( tool ) );
			}

			// The sort compares the displayed text, so it only ever meets tool rows, never
			// separators.
			if ( sorted )
				wrappers.Sort( new ToolWrapperComparer() );

			list.Items.AddRange( wrappers.ToArray() );
		}

		internal static void ProcessMeasureItem( UltraToolbarsManager manager, Form form, object sender, MeasureItemEventArgs e )
		{
			// Row height is the larger of the form's font height and the small image height, plus
			// 4 pixels. For example, a 13-pixel font and 16-pixel images give 20.
			e.ItemHeight = Math.Max( form.Font.Height, manager.ImageSizeSmall.Height ) + 4;
		}

		/// <summary>Draws a tool's list row: its caption, or a line for a separator row.</summary>
		internal static void ProcessDrawItem( UltraToolbarsManager manager, Form form, object sender, DrawItemEventArgs e )
		{
			ListBox list = sender as ListBox;
			// The index can be -1, for example when an empty list draws its focus, so invalid
			// indexes draw nothing.
			if ( list == null || e.Index < 0 || e.Index >= list.Items.Count )
				return;

			e.DrawBackground();
			object item = list.Items[ e.Index ];
			ToolWrapper wrapper = item as ToolWrapper;
			if ( wrapper != null && wrapper.IsSeparator )
			{
				// A separator row is a line across the middle of the row, inset 4 pixels at each
				// end.
				int y = e.Bounds.Top + e.Bounds.Height / 2;
				e.Graphics.DrawLine( SystemPens.ControlDark, e.Bounds.Left + 4, y, e.Bounds.Right - 4, y );
				e.DrawFocusRectangle();
				return;
			}

			// The text starts after the width of a small image plus 4 pixels, so captions line up
			// whether or not a tool has an image.
			Rectangle textRect = new Rectangle( e.Bounds.X + manager.ImageSizeSmall.Width + 4, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height );
			TextRenderer.DrawText( e.Graphics, item.ToString(), e.Font, textRect, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left );

			e.DrawFocusRectangle();
		}

		private class ToolWrapperComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				// This compares the displayed text, case-insensitively in the current culture, as
				// the category sort does.
				return string.Compare( x.ToString(), y.ToString(), true, System.Globalization.CultureInfo.CurrentCulture );
			}
		}

		#endregion //Static list helpers
	}

	/// <summary>
	/// The customize dialog used when the assembly has full trust.
	/// </summary>
	public class CustomizeDialogEx : CustomizeDialog
	{
		internal CustomizeDialogEx( UltraToolbarsManager toolbarsManager, bool designMode ) : base( toolbarsManager, designMode )
		{
		}
	}

	/// <summary>A category in the customize lists.</summary>
	internal class CategoryWrapper
	{
		private string name;
		private CategoryType type;

		internal CategoryWrapper( string name, CategoryType type )
		{
			this.name = name;
			this.type = type;
		}

		internal string Name { get { return this.name; } }

		internal CategoryType Type { get { return this.type; } }

		/// <summary>Whether the tool belongs to this category.</summary>
		internal bool Contains( ToolBase tool )
		{
			switch ( this.type )
			{
				case CategoryType.AllCommands:
					return true;
				case CategoryType.UnassignedCommands:
					// Unassigned means a resolved category equal to the empty string. User
					// categories match case-insensitively, so a "file" row contains a tool in
					// "File".
					return tool.CategoryResolved == string.Empty;
				default:
					return string.Compare( tool.CategoryResolved, this.name, true, System.Globalization.CultureInfo.CurrentCulture ) == 0;
			}
		}

		public override string ToString()
		{
			return this.name;
		}
	}

	/// <summary>
	/// A tool in the customize lists, shown by its customizer caption; or the separator row before a
	/// tool that begins a group, which shares that tool.
	/// </summary>
	internal class ToolWrapper
	{
		private ToolBase tool;
		/// <summary>
		/// A separator row holds the tool that it precedes, so it still has a Tool while it draws
		/// and reads as empty.
		/// </summary>
		private bool isSeparator;
		/// <summary>
		/// When set, ToString appends the key, so caption "Open" with key "FileOpen" reads "Open
		/// (FileOpen)".
		/// </summary>
		private bool includeKeyInToString;

		internal ToolWrapper( ToolBase tool ) : this( tool, false )
		{
		}

		internal ToolWrapper( ToolBase tool, bool isSeparator )
		{
			this.tool = tool;
			this.isSeparator = isSeparator;
		}

		internal ToolBase Tool { get { return this.tool; } }

		internal bool IsSeparator { get { return this.isSeparator; } }

		internal bool IncludeKeyInToString
		{
			get { return this.includeKeyInToString; }
			set { this.includeKeyInToString = value; }
		}

		public override string ToString()
		{
			if ( this.isSeparator )
				return string.Empty;
			string caption = this.tool.CustomizerCaptionResolved;
			return this.includeKeyInToString ? caption + " (" + this.tool.Key + ")" : caption;
		}
	}

	/// <summary>
	/// Lets the user pick one of the manager's tools, by category, to add to a toolbar or menu.
	/// </summary>
	internal class CustomizeDialogAddCommand : Form
	{
		private UltraToolbarsManager toolbarsManager;
		private ListBox lstCategories = new ListBox();
		private ListBox lstCommands = new ListBox();

		internal CustomizeDialogAddCommand( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
			this.Text = "Add Command";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size( 360, 260 );

			this.lstCategories.SetBounds( 8, 8, 140, 210 );
			this.lstCategories.SelectedIndexChanged += new EventHandler( this.OnCategoryChanged );
			this.lstCommands.SetBounds( 156, 8, 196, 210 );
			this.lstCommands.DrawMode = DrawMode.OwnerDrawVariable;
			this.lstCommands.MeasureItem += new MeasureItemEventHandler( this.OnCommandsMeasureItem );
			this.lstCommands.DrawItem += new DrawItemEventHandler( this.OnCommandsDrawItem );
			this.lstCommands.DoubleClick += new EventHandler( this.OnCommandsDoubleClick );

			Button cmdOK = new Button();
			cmdOK.Text = "OK";
			cmdOK.SetBounds( 188, 228, 80, 24 );
			cmdOK.DialogResult = DialogResult.OK;
			Button cmdCancel = new Button();
			cmdCancel.Text = "Cancel";
			cmdCancel.SetBounds( 272, 228, 80, 24 );
			cmdCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = cmdOK;
			this.CancelButton = cmdCancel;
			this.Controls.AddRange( new Control[] { this.lstCategories, this.lstCommands, cmdOK, cmdCancel } );

			// The tools are loaded with designMode false, so control container tools never appear
			// in this dialog.
			CustomizeDialog.LoadCategoriesIntoControl( toolbarsManager, this.lstCategories, true, true );
			if ( this.lstCategories.Items.Count > 0 )
				this.lstCategories.SelectedIndex = 0;
		}

		/// <summary>The tool picked, or null.</summary>
		internal ToolBase SelectedTool
		{
			get
			{
				ToolWrapper wrapper = this.lstCommands.SelectedItem as ToolWrapper;
				// LoadToolsList adds no separator rows, so any selected wrapper here holds a real
				// tool.
				return wrapper == null ? null : wrapper.Tool;
			}
		}

		private void OnCategoryChanged( object sender, EventArgs e )
		{
			this.lstCommands.Items.Clear();
			CategoryWrapper category = this.lstCategories.SelectedItem as CategoryWrapper;
			if ( category != null )
				CustomizeDialog.LoadToolsList( this.toolbarsManager, this.lstCommands, category, false );
		}

		private void OnCommandsDoubleClick( object sender, EventArgs e )
		{
			// A double-click on a tool closes the modal dialog with OK; with nothing selected it
			// does nothing.
			if ( this.SelectedTool != null )
				this.DialogResult = DialogResult.OK;
		}

		private void OnCommandsMeasureItem( object sender, MeasureItemEventArgs e )
		{
			CustomizeDialog.ProcessMeasureItem( this.toolbarsManager, this, sender, e );
		}

		private void OnCommandsDrawItem( object sender, DrawItemEventArgs e )
		{
			CustomizeDialog.ProcessDrawItem( this.toolbarsManager, this, sender, e );
		}
	}
}
