/*
 * Tests of the toolbar library, run against real forms. ToolbarForm builds a manager whose two
 * toolbars and File popup hold tool instances, and whose root tools carry the captions. Every test
 * creates a fresh form inside a using block and changes tools through their properties. Some tests
 * show the form and feed mouse input through Click, which calls the controls' protected mouse
 * handlers by reflection. The tests then check the tool state or the keys that the ToolClick
 * handler appended to Clicked, in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Toolbars.Tests
{
	// A form laid out as MainForm.Designer.cs lays out its toolbars: a menu bar with a File popup,
	// a toolbar of state buttons in an option set, the four dock areas, ToolClick hooked.
	class ToolbarForm : Form
	{
		/// <summary>
		/// The tests reach every toolbar, tool and setting through this manager; it is created into
		/// a local container during construction.
		/// </summary>
		public readonly UltraToolbarsManager Manager;
		/// <summary>
		/// ToolClick keys in the order they were raised. Tests compare the whole list, so a missing
		/// raise or an extra one fails them.
		/// </summary>
		public readonly List<string> Clicked = new List<string>( );

		public ToolbarForm( )
		{
			IContainer components = new Container( );
			OptionSet optionSet = new OptionSet( "NavigationOption" );
			// Each key is created twice: the plain-named tools go onto toolbars and the File
			// popup, and the ones suffixed 2 become the manager's root tools.
			UltraToolbar menuBar = new UltraToolbar( "MainMenu" );
			PopupMenuTool file = new PopupMenuTool( "File" );
			UltraToolbar navigation = new UltraToolbar( "Navigation" );
			StateButtonTool scheduling = new StateButtonTool( "goScheduling", "NavigationOption" );
			StateButtonTool projects = new StateButtonTool( "goProjects", "NavigationOption" );
			PopupMenuTool file2 = new PopupMenuTool( "File" );
			ButtonTool fileNew = new ButtonTool( "fileNew" );
			ButtonTool fileExit = new ButtonTool( "fileExit" );
			ButtonTool fileNew2 = new ButtonTool( "fileNew" );
			ButtonTool fileExit2 = new ButtonTool( "fileExit" );
			StateButtonTool scheduling2 = new StateButtonTool( "goScheduling", "NavigationOption" );
			StateButtonTool projects2 = new StateButtonTool( "goProjects", "NavigationOption" );

			this.Manager = new UltraToolbarsManager( components );
			UltraToolbarsDockArea left = new UltraToolbarsDockArea( ), right = new UltraToolbarsDockArea( );
			UltraToolbarsDockArea top = new UltraToolbarsDockArea( ), bottom = new UltraToolbarsDockArea( );
			( (ISupportInitialize)this.Manager ).BeginInit( );
			// Holds back layout while the four dock areas are added; ResumeLayout(false) below
			// ends it without forcing an immediate layout.
			this.SuspendLayout( );

			this.Manager.DockWithinContainer = this;
			this.Manager.MdiMergeable = false;
			// With AllowAllUp off, the checked button of the set cannot be unchecked, as the
			// option-set test asserts.
			optionSet.AllowAllUp = false;
			this.Manager.OptionSets.Add( optionSet );
			// Row 0 puts the menu bar above the navigation toolbar, which sits in row 1.
			menuBar.DockedColumn = 0;
			menuBar.DockedRow = 0;
			menuBar.IsMainMenuBar = true;
			menuBar.Text = "Menu Bar";
			menuBar.Tools.AddRange( new ToolBase[] { file } );
			navigation.DockedColumn = 0;
			navigation.DockedRow = 1;
			navigation.Text = "Navigation";
			scheduling.Checked = true;
			navigation.Tools.AddRange( new ToolBase[] { scheduling, projects } );
			this.Manager.Toolbars.AddRange( new UltraToolbar[] { menuBar, navigation } );
			// Captions are set only on the root tools; the instances show them through the
			// SharedProps they share with the root tool.
			file2.SharedProps.Caption = "&File";
			file2.Tools.AddRange( new ToolBase[] { fileNew, fileExit } );
			fileNew2.SharedProps.Caption = "&New";
			fileExit2.SharedProps.Caption = "E&xit";
			scheduling2.Checked = true;
			scheduling2.SharedProps.Caption = "Scheduling";
			projects2.SharedProps.Caption = "Projects";
			this.Manager.Tools.AddRange( new ToolBase[] { file2, fileNew2, fileExit2, scheduling2, projects2 } );
			// Records only the key, so the tests can tell which tool fired but not which instance.
			this.Manager.ToolClick += delegate( object sender, ToolClickEventArgs e ) { this.Clicked.Add( e.Tool.Key ); };

			// Each dock area covers one side and is bound to the manager, which places toolbars
			// into them according to their docked position.
			left.DockedPosition = DockedPosition.Left;
			left.ToolbarsManager = this.Manager;
			right.DockedPosition = DockedPosition.Right;
			right.ToolbarsManager = this.Manager;
			top.DockedPosition = DockedPosition.Top;
			top.ToolbarsManager = this.Manager;
			bottom.DockedPosition = DockedPosition.Bottom;
			bottom.ToolbarsManager = this.Manager;
			this.ClientSize = new System.Drawing.Size( 400, 200 );
			this.Controls.Add( left );
			this.Controls.Add( right );
			this.Controls.Add( top );
			this.Controls.Add( bottom );
			( (ISupportInitialize)this.Manager ).EndInit( );
			this.ResumeLayout( false );
		}
	}

	public class ToolbarsTests
	{
		// A left click as the control receives it from the window: move, press, release.
		static void Click( Control control, Point point )
		{
			// The move comes first so the element under the point becomes the hot one before the
			// press, as it would with a real mouse.
			Raise( control, "OnMouseMove", new MouseEventArgs( MouseButtons.None, 0, point.X, point.Y, 0 ) );
			Raise( control, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 ) );
			Raise( control, "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 ) );
			// Lets posted work, such as a dropdown opening or closing, run before the caller
			// asserts.
			Application.DoEvents( );
		}

		static void Raise( Control control, string method, MouseEventArgs e )
		{
			// The MethodInfo belongs to Control, but invoking a virtual method through reflection
			// dispatches to the library control's override.
			typeof( Control ).GetMethod( method, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( control, new object[] { e } );
		}

		static Point Center( Rectangle rect )
		{
			// Integer division rounds down: Rectangle(10, 4, 21, 9) gives (10 + 10, 4 + 4) = (20,
			// 8).
			return new Point( rect.X + rect.Width / 2, rect.Y + rect.Height / 2 );
		}

		[Fact]
		public void ClickingAnItemOfADroppedDownMenuRaisesToolClickWithItsKey( )
		{
			using ( ToolbarForm form = new ToolbarForm( ) )
			{
				// Tools get UIElements with rects only once the form is shown and its pending
				// messages have run.
				form.Show( );
				Application.DoEvents( );
				PopupMenuTool file = (PopupMenuTool)form.Manager.Toolbars[ "MainMenu" ].Tools[ "File" ];

				Click( file.UIElement.Control, Center( file.UIElement.Rect ) );
				Assert.True( file.IsOpen );

				UIElement fileNew = file.Tools[ "fileNew" ].UIElement;
				// The item's element lives in the dropdown's own control, so the click goes to
				// that control and not to the form.
				Click( fileNew.Control, Center( fileNew.Rect ) );

				Assert.Equal( new[] { "fileNew" }, form.Clicked );
				// Clicking an item closes the menu.
				Assert.False( file.IsOpen );

				// A disabled item, as MainForm disables the menus it doesn't offer, raises nothing.
				form.Manager.Tools[ "fileExit" ].SharedProps.Enabled = false;
				// The menu closed after the first click, so it is opened again before clicking the
				// disabled item.
				Click( file.UIElement.Control, Center( file.UIElement.Rect ) );
				UIElement fileExit = file.Tools[ "fileExit" ].UIElement;
				Click( fileExit.Control, Center( fileExit.Rect ) );
				Assert.Equal( new[] { "fileNew" }, form.Clicked );
			}
		}

		[Fact]
		public void OptionSetChecksOneStateButtonAndUnchecksTheOthers( )
		{
			using ( ToolbarForm form = new ToolbarForm( ) )
			{
				form.Show( );
				UltraToolbar navigation = form.Manager.Toolbars[ "Navigation" ];
				StateButtonTool scheduling = (StateButtonTool)navigation.Tools[ "goScheduling" ];
				StateButtonTool projects = (StateButtonTool)navigation.Tools[ "goProjects" ];
				Assert.True( scheduling.Checked );

				// Checked is set in code, not by a click, yet the test asserts below that it still
				// raises ToolClick.
				projects.Checked = true;

				Assert.True( projects.Checked );
				Assert.False( scheduling.Checked );
				// Checked is shared by the tool's instances, the root tool included.
				Assert.True( ( (StateButtonTool)form.Manager.Tools[ "goProjects" ] ).Checked );
				// Contains rather than Equal, because the test does not pin down how many keys the
				// switch records.
				Assert.Contains( "goProjects", form.Clicked );

				// Without AllowAllUp the checked button of the set stays down.
				projects.Checked = false;
				Assert.True( projects.Checked );
			}
		}

		[Fact]
		public void ToolsAreLookedUpByKey( )
		{
			using ( ToolbarForm form = new ToolbarForm( ) )
			{
				// The tools are never shown; lookup works on a form that was only constructed.
				RootToolsCollection tools = form.Manager.Tools;
				ToolBase root = tools[ "fileExit" ];
				ToolBase instance = ( (PopupMenuTool)form.Manager.Toolbars[ "MainMenu" ].Tools[ "File" ] ).Tools[ "fileExit" ];

				Assert.Equal( "fileExit", root.Key );
				// The instance in the popup is a distinct object from the root tool, yet both hold
				// the same SharedProps.
				Assert.NotSame( root, instance );
				Assert.Same( root.SharedProps, instance.SharedProps );
				// Key lookup ignores case: "FILEEXIT" finds "fileExit".
				Assert.True( tools.Exists( "FILEEXIT" ) );
				Assert.False( tools.Exists( "fileOpen" ) );
			}
		}

		[Fact]
		public void AToolWithAnImageAndACaptionIsLaidOutWithRoomForBothSideBySide( )
		{
			using ( ToolbarForm form = new ToolbarForm( ) )
			{
				ImageList images = new ImageList( );
				images.Images.Add( new Bitmap( 16, 16 ) );
				form.Manager.ImageListSmall = images;
				SharedProps shared = form.Manager.Tools[ "goScheduling" ].SharedProps;
				shared.AppearancesSmall.Appearance.Image = 0;
				ToolBase scheduling = form.Manager.Toolbars[ "Navigation" ].Tools[ "goScheduling" ];
				shared.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
				// Width is measured with text only, before the form is shown, as the baseline.
				int textOnly = scheduling.WidthResolved;

				shared.DisplayStyle = ToolDisplayStyle.ImageAndText;
				form.Show( );
				Application.DoEvents( );

				// The caption goes right of the image by default, so the image's width is added.
				Assert.True( scheduling.WidthResolved >= textOnly + 16 );
				UIElement image = scheduling.UIElement.GetDescendant( typeof( ImageUIElement ) );
				UIElement text = scheduling.UIElement.GetDescendant( typeof( TextUIElement ) );
				Assert.True( image.Rect.Right <= text.Rect.Left );
				// The widened tool must also push the next tool over rather than overlap it.
				Assert.True( scheduling.UIElement.Rect.Right <= form.Manager.Toolbars[ "Navigation" ].Tools[ "goProjects" ].UIElement.Rect.Left );
			}
		}

		[Fact]
		public void AWidenedLabelWithItsCaptionLeftOfTheImageKeepsTheCaptionAgainstTheImage( )
		{
			using ( ToolbarForm form = new ToolbarForm( ) )
			{
				ImageList images = new ImageList( );
				images.Images.Add( new Bitmap( 16, 16 ) );
				form.Manager.ImageListSmall = images;
				LabelTool root = new LabelTool( "status" );
				root.SharedProps.Caption = "Status";
				root.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
				root.SharedProps.AppearancesSmall.Appearance.Image = 0;
				// A width of 200 is more than the caption and image need, which leaves spare room
				// inside the label.
				root.SharedProps.Width = 200;
				form.Manager.Tools.Add( root );
				UltraToolbar navigation = form.Manager.Toolbars[ "Navigation" ];
				navigation.Tools.AddTool( "status" );
				navigation.Settings.CaptionPlacement = TextPlacement.Left;
				form.Show( );
				Application.DoEvents( );

				UIElement label = navigation.Tools[ "status" ].UIElement;
				UIElement image = label.GetDescendant( typeof( ImageUIElement ) );
				UIElement text = label.GetDescendant( typeof( TextUIElement ) );
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags requested = AppearancePropFlags.TextHAlign;
				// Only the TextHAlign flag is requested, so only the horizontal alignment is
				// resolved into appearance.
				text.ResolveAppearance( ref appearance, ref requested );

				// The image sits at the right end, so the caption is drawn at the right of its room.
				Assert.True( image.Rect.Left > Center( text.Rect ).X );
				Assert.Equal( HAlign.Right, appearance.TextHAlign );
			}
		}

		[Fact]
		public void PressingTheArrowOfASegmentedPopupOpensItsMenu( )
		{
			using ( ToolbarForm form = new ToolbarForm( ) )
			{
				// As MainForm's "New" tool: a popup on a toolbar, its arrow a segment of its own.
				PopupMenuTool root = new PopupMenuTool( "newDefault" );
				root.DropDownArrowStyle = DropDownArrowStyle.Segmented;
				root.SharedProps.Caption = "&New";
				form.Manager.Tools.Add( root );
				root.Tools.AddTool( "fileNew" );
				form.Manager.Toolbars[ "Navigation" ].Tools.AddTool( "newDefault" );
				form.Show( );
				Application.DoEvents( );
				PopupMenuTool popup = (PopupMenuTool)form.Manager.Toolbars[ "Navigation" ].Tools[ "newDefault" ];

				// The drop-down arrow is a separate descendant element, so the click lands on the
				// arrow segment and not on the button part.
				UIElement arrow = popup.UIElement.GetDescendant( typeof( PopupToolDropDownButtonUIElement ) );
				Click( arrow.Control, Center( arrow.Rect ) );

				Assert.True( popup.IsOpen );
			}
		}

		[Fact]
		public void OneClickOnAStateButtonOutsideAnOptionSetRaisesToolClickOnceAndTogglesIt( )
		{
			using ( ToolbarForm form = new ToolbarForm( ) )
			{
				// As SchedulingControl's "viewLastYear" toggle: a state button in no option set.
				form.Manager.Tools.Add( new StateButtonTool( "viewLastYear", "" ) );
				form.Manager.Toolbars[ "Navigation" ].Tools.AddTool( "viewLastYear" );
				form.Show( );
				Application.DoEvents( );
				StateButtonTool lastYear = (StateButtonTool)form.Manager.Toolbars[ "Navigation" ].Tools[ "viewLastYear" ];

				Click( lastYear.UIElement.Control, Center( lastYear.UIElement.Rect ) );

				// Exactly one key: a single click must not raise ToolClick twice.
				Assert.Equal( new[] { "viewLastYear" }, form.Clicked );
				Assert.True( lastYear.Checked );
			}
		}

		[Fact]
		public void ALayoutSavedOverALongerFileLoadsBackWithItsPriorities( )
		{
			using ( ToolbarForm form = new ToolbarForm( ) )
			{
				string file = System.IO.Path.GetTempFileName( );
				// 1 << 20 writes 1,048,576 characters, longer than the saved layout. Loading must
				// ignore whatever is left of the old content past the end of the XML.
				System.IO.File.WriteAllText( file, new string( 'x', 1 << 20 ) );
				form.Manager.Tools[ "fileExit" ].SharedProps.Priority = 3;

				form.Manager.SaveAsXml( file, true );
				// Resetting to 0 shows that the asserted 3 can only have come from the file.
				form.Manager.Tools[ "fileExit" ].SharedProps.Priority = 0;
				form.Manager.LoadFromXml( file );
				// The file is deleted before the assertion, so a failing assertion does not leave
				// it behind.
				System.IO.File.Delete( file );

				Assert.Equal( 3, form.Manager.Tools[ "fileExit" ].SharedProps.Priority );
			}
		}
	}
}
