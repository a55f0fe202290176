/*
 * Builds the explorer bar the way the main window's designer does, then drives it with mouse
 * events and mnemonic presses sent through Control's non-public handlers by reflection. The form
 * records the key of each GroupClick and ItemClick in lists, and the tests compare those lists as
 * whole sequences, so one click must raise exactly one event. ShowAndLayOut has to run before a
 * test reads element rectangles or headers, because the element tree is built there. Other tests
 * cover key lookup, hidden and overflowing headers, saving a layout as XML, and cloning group
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Xunit;

namespace ExplorerBar.Tests
{
	// A form with the navigation pane of MainForm.Designer.cs: an Office 2003 Outlook navigation pane
	// docked left, one container control per group, GroupClick and ItemClick hooked.
	class ExplorerBarForm : Form
	{
		public readonly UltraExplorerBar Bar = new UltraExplorerBar( );
		/// <summary>
		/// Filled only in the OutlookNavigationPane style and keyed by group key. In the explorer
		/// bar style it stays empty and the groups hold items instead.
		/// </summary>
		public readonly Dictionary<string, UltraExplorerBarContainerControl> Containers = new Dictionary<string, UltraExplorerBarContainerControl>( );
		/// <summary>
		/// Group keys in the order the events arrive. A click that raised the event twice would
		/// show up here as a duplicate entry.
		/// </summary>
		public readonly List<string> GroupClicks = new List<string>( );
		public readonly List<string> ItemClicks = new List<string>( );

		public ExplorerBarForm( UltraExplorerBarStyle style, params string[] keys )
		{
			this.ClientSize = new Size( 400, 500 );
			( (ISupportInitialize)this.Bar ).BeginInit( );
			// Groups are added between BeginInit and EndInit, the same way designer code sets the
			// control up.
			foreach ( string key in keys )
			{
				UltraExplorerBarGroup group = new UltraExplorerBarGroup( );
				group.Key = key;
				group.Text = key;
				// Only the navigation pane style gives each group a container control; the item
				// tests use the explorer bar style and add items instead.
				if ( style == UltraExplorerBarStyle.OutlookNavigationPane )
				{
					UltraExplorerBarContainerControl container = new UltraExplorerBarContainerControl( );
					this.Bar.Controls.Add( container );
					this.Containers[key] = container;
					group.Container = container;
					group.Settings.Style = GroupStyle.ControlContainer;
				}
				this.Bar.Groups.Add( group );
			}
			this.Bar.BorderStyle = UIElementBorderStyle.None;
			this.Bar.Dock = DockStyle.Left;
			this.Bar.Margins.Left = 3;
			this.Bar.Margins.Top = 3;
			this.Bar.Margins.Bottom = 3;
			this.Bar.Size = new Size( 170, 500 );
			this.Bar.Style = style;
			this.Bar.UseLargeGroupHeaderImages = DefaultableBoolean.True;
			this.Bar.ViewStyle = UltraExplorerBarViewStyle.Office2003;
			// The handlers keep only the key, so the asserts compare key lists rather than event
			// arguments.
			this.Bar.GroupClick += delegate( object sender, GroupEventArgs e ) { this.GroupClicks.Add( e.Group.Key ); };
			this.Bar.ItemClick += delegate( object sender, ItemEventArgs e ) { this.ItemClicks.Add( e.Item.Key ); };
			this.Controls.Add( this.Bar );
			( (ISupportInitialize)this.Bar ).EndInit( );
		}

		// Shows the form and lays the bar out as a paint would.
		public void ShowAndLayOut( )
		{
			this.Show( );
			// Lets the shown form process its pending messages before Refresh paints the bar.
			Application.DoEvents( );
			this.Bar.Refresh( );
			// Builds the element tree now, so group headers, item elements and their Rects exist
			// without waiting for a real paint.
			this.Bar.UIElement.VerifyChildElements( true );
		}
	}

	public class ExplorerBarTests
	{
		/// <summary>
		/// The first key, "Scheduling", is the selection the bar starts with, which the click test
		/// checks before it clicks.
		/// </summary>
		static readonly string[] NavigationKeys = { "Scheduling", "Clients", "Projects" };

		// A left click as the control gets it from its window: move, press, release.
		static void Click( Control control, Rectangle rect )
		{
			// Aims at the centre of the rect; a rect at (0, 40) of size 170 by 30 gives the point
			// (85, 55), and odd sizes round down.
			Point point = new Point( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );
			// The move comes before the press, as it does from a real window, so the control sees
			// the pointer over the element when the button goes down.
			Raise( control, "OnMouseMove", new MouseEventArgs( MouseButtons.None, 0, point.X, point.Y, 0 ) );
			Raise( control, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 ) );
			Raise( control, "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 ) );
		}

		static void Raise( Control control, string method, MouseEventArgs e )
		{
			// The On-handlers are protected on Control, so they are looked up by name with
			// NonPublic flags; calling them directly bypasses the message loop. A misspelt name
			// makes GetMethod return null and the call fail.
			typeof( Control ).GetMethod( method, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( control, new object[] { e } );
		}

		static bool PressMnemonic( Control control, char key )
		{
			// The returned bool tells whether the control acted on the character.
			return (bool)typeof( Control ).GetMethod( "ProcessMnemonic", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( control, new object[] { key } );
		}

		static UIElement HeaderOf( UltraExplorerBarGroup group )
		{
			// Gives null when the group has no element at all, such as a hidden group; otherwise
			// it searches the group's descendants for its header element.
			return group.UIElement == null ? null : group.UIElement.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) );
		}

		[Fact]
		public void ClickingAGroupHeaderSelectsItShowsItsContainerAndRaisesGroupClickWithItsKey( )
		{
			using ( ExplorerBarForm form = new ExplorerBarForm( UltraExplorerBarStyle.OutlookNavigationPane, NavigationKeys ) )
			{
				form.ShowAndLayOut( );
				Assert.Equal( "Scheduling", form.Bar.SelectedGroup.Key );

				UltraExplorerBarGroup clients = form.Bar.Groups["Clients"];
				Click( form.Bar, HeaderOf( clients ).Rect );
				// The tree is rebuilt after the click so the asserts see the layout of the new
				// selection.
				form.Bar.UIElement.VerifyChildElements( true );

				Assert.Same( clients, form.Bar.SelectedGroup );
				Assert.Equal( new[] { "Clients" }, form.GroupClicks );
				Assert.True( form.Containers["Clients"].Visible );
				// The container of the group that was selected before is hidden again.
				Assert.False( form.Containers["Scheduling"].Visible );
			}
		}

		[Fact]
		public void ClickingAnAddedItemRaisesItemClickWithItsKey( )
		{
			using ( ExplorerBarForm form = new ExplorerBarForm( UltraExplorerBarStyle.ExplorerBar, "Tasks" ) )
			{
				UltraExplorerBarGroup tasks = form.Bar.Groups["Tasks"];
				// The first item sits above the clicked one, so a click that landed on the wrong
				// item would record "newClient". Both items are added before layout, so each gets
				// its element.
				tasks.Items.Add( "newClient", "New client" );
				UltraExplorerBarItem newProject = tasks.Items.Add( "newProject", "New project" );
				form.ShowAndLayOut( );

				Click( form.Bar, newProject.UIElement.Rect );

				Assert.Equal( new[] { "newProject" }, form.ItemClicks );
			}
		}

		[Fact]
		public void GroupKeysAreLookedUpIgnoringCaseAndSelectingByKeyRaisesNoClick( )
		{
			using ( ExplorerBarForm form = new ExplorerBarForm( UltraExplorerBarStyle.OutlookNavigationPane, NavigationKeys ) )
			{
				form.ShowAndLayOut( );

				// MainForm's SelectExplorerBarGroup: Groups[key].Selected = true.
				form.Bar.Groups["projects"].Selected = true;

				// The key was given in lower case but matched "Projects", so group lookup ignores
				// case; selecting the group from code raises no GroupClick.
				Assert.Equal( "Projects", form.Bar.SelectedGroup.Key );
				Assert.Empty( form.GroupClicks );
				Assert.False( form.Bar.Groups.Exists( "Billing" ) );
				// The indexer throws for a missing key, so callers check Exists first.
				Assert.Throws<ArgumentException>( delegate { UltraExplorerBarGroup missing = form.Bar.Groups["Billing"]; } );
			}
		}

		[Fact]
		public void HiddenGroupsGetNoHeaderAndGroupsPastTheHeaderLimitGetOverflowButtons( )
		{
			using ( ExplorerBarForm form = new ExplorerBarForm( UltraExplorerBarStyle.OutlookNavigationPane, "Scheduling", "Clients", "Projects", "Resources" ) )
			{
				// The hidden group takes no header slot. With a limit of 2, the visible Scheduling
				// and Projects get headers, and Resources, the third visible group, gets only an
				// overflow button.
				form.Bar.Groups["Clients"].Visible = false;
				form.Bar.NavigationMaxGroupHeaders = 2;
				form.ShowAndLayOut( );

				Assert.Null( form.Bar.Groups["Clients"].UIElement );
				Assert.NotNull( HeaderOf( form.Bar.Groups["Scheduling"] ) );
				Assert.NotNull( HeaderOf( form.Bar.Groups["Projects"] ) );
				Assert.Null( HeaderOf( form.Bar.Groups["Resources"] ) );
				Assert.NotNull( form.Bar.Groups["Resources"].NavigationOverflowButtonUIElement );
				Assert.Null( form.Bar.Groups["Projects"].NavigationOverflowButtonUIElement );
			}
		}

		[Fact]
		public void AMnemonicActsOnTheFirstMatchingGroupOrItemOnly( )
		{
			using ( ExplorerBarForm form = new ExplorerBarForm( UltraExplorerBarStyle.OutlookNavigationPane, NavigationKeys ) )
			{
				form.Bar.AcceptsFocus = DefaultableBoolean.True;
				// Clients is disabled, and P is marked as a mnemonic only by "&Projects"; pressing
				// p selects that group, and ProcessMnemonic returns true.
				form.Bar.Groups["Clients"].Enabled = false;
				form.Bar.Groups["Projects"].Text = "&Projects";
				form.ShowAndLayOut( );

				Assert.True( PressMnemonic( form.Bar, 'p' ) );
				Assert.Equal( "Projects", form.Bar.SelectedGroup.Key );
			}
			using ( ExplorerBarForm form = new ExplorerBarForm( UltraExplorerBarStyle.ExplorerBar, "Tasks" ) )
			{
				// Both items carry N as their mnemonic; pressing n clicks only the first, so
				// ItemClicks holds the single key "newClient".
				form.Bar.Groups["Tasks"].Items.Add( "newClient", "&New client" );
				form.Bar.Groups["Tasks"].Items.Add( "notes", "&Notes" );
				form.ShowAndLayOut( );

				Assert.True( PressMnemonic( form.Bar, 'n' ) );
				Assert.Equal( new[] { "newClient" }, form.ItemClicks );
			}
		}

		[Fact]
		public void ALayoutSavedOverALongerOneLoadsBack( )
		{
			// GetTempFileName creates an empty file, and the finally block deletes it even when an
			// assert fails.
			string path = Path.GetTempFileName( );
			try
			{
				using ( ExplorerBarForm wide = new ExplorerBarForm( UltraExplorerBarStyle.ExplorerBar, "Scheduling", "Clients", "Projects", "Resources", "Reports" ) )
				using ( ExplorerBarForm narrow = new ExplorerBarForm( UltraExplorerBarStyle.ExplorerBar, "Tasks" ) )
				using ( UltraExplorerBar loaded = new UltraExplorerBar( ) )
				{
					// The five-group layout is written first and the one-group layout over it in
					// the same file. The load must give one group, so nothing of the longer
					// content may be left past the end of the shorter one.
					wide.Bar.SaveAsXml( path );
					narrow.Bar.SaveAsXml( path );
					loaded.LoadFromXml( path );

					Assert.Equal( "Tasks", loaded.Groups[0].Key );
					Assert.Equal( 1, loaded.Groups.Count );
				}
			}
			finally
			{
				File.Delete( path );
			}
		}

		[Fact]
		public void ACopiedGroupHasItsOwnItemAreaMarginsWithTheSameSides( )
		{
			UltraExplorerBarGroup group = new UltraExplorerBarGroup( "Tasks" );
			Margins margins = group.Settings.ItemAreaOuterMargins;
			margins.Left = 1;
			margins.Right = 2;
			margins.Top = 3;
			margins.Bottom = 4;

			// The clone has its own Margins object with the same four sides: setting its Left to 5
			// leaves the original's Left at 1.
			Margins copied = group.Clone( ).Settings.ItemAreaOuterMargins;
			copied.Left = 5;

			Assert.Equal( new[] { 5, 2, 3, 4 }, new[] { copied.Left, copied.Right, copied.Top, copied.Bottom } );
			Assert.Equal( 1, margins.Left );
		}
	}
}
