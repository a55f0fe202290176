/*
 * TabForm builds an UltraTabControl of three keyed tabs, each with its own page, between BeginInit
 * and EndInit, and records the key of every SelectedTabChanged event. It drives the control
 * through its UI elements: Click finds a tab's element and sends a mouse down and up at its
 * centre, and Key sends a key down to the control's element. xUnit creates the test class anew for
 * each test, so each test gets a fresh, shown form that Dispose removes, and each test clears
 * Changed before acting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Xunit;

namespace Tabs.Tests
{
	// A form with a tab control of three tabs and their pages, set up as a designer's
	// InitializeComponent sets it up (as the grid designer's dialogs do).
	class TabForm : Form
	{
		public readonly UltraTabControl Tabs = new UltraTabControl( );
		/// <summary>
		/// Keys arrive in event order; any selection made while the form is set up also lands here,
		/// hence the clears.
		/// </summary>
		public readonly List<string> Changed = new List<string>( );

		public TabForm( )
		{
			UltraTabSharedControlsPage shared = new UltraTabSharedControlsPage( );
			((ISupportInitialize)this.Tabs).BeginInit( );
			this.Tabs.Controls.Add( shared );
			string[] keys = { "general", "address", "notes" };
			UltraTab[] tabs = new UltraTab[keys.Length];
			for ( int i = 0; i < keys.Length; i++ )
			{
				UltraTabPageControl page = new UltraTabPageControl( );
				page.Controls.Add( new Label( ) );
				this.Tabs.Controls.Add( page );
				tabs[i] = new UltraTab( );
				tabs[i].Key = keys[i];
				// The tab text is the key with its first letter made upper case, for example
				// "general" becomes "General".
				tabs[i].Text = char.ToUpper( keys[i][0] ) + keys[i].Substring( 1 );
				tabs[i].TabPage = page;
			}
			this.Tabs.SharedControlsPage = shared;
			this.Tabs.Location = new Point( 0, 0 );
			this.Tabs.Size = new Size( 300, 150 );
			// The tabs are added after the loop, when each one already has its page.
			this.Tabs.Tabs.AddRange( tabs );
			this.Tabs.SelectedTabChanged += ( s, e ) => this.Changed.Add( e.Tab.Key );
			this.Controls.Add( this.Tabs );
			((ISupportInitialize)this.Tabs).EndInit( );
			this.ClientSize = new Size( 320, 170 );
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point( 0, 0 );
		}

		public ControlUIElementBase Element { get { return (ControlUIElementBase)this.Tabs.UIElement; } }

		public UIElement TabElement( UltraTab tab )
		{
			// The child elements are verified first, so their rectangles follow the latest change
			// to tabs, size or layout style.
			this.Element.VerifyChildElements( );
			// Returns null when no element exists for the tab, as for a hidden tab.
			return this.Element.GetDescendant( typeof( TabItemUIElement ), tab );
		}

		public void Click( UltraTab tab )
		{
			Rectangle r = this.TabElement( tab ).Rect;
			// Aims at the centre: a tab at X 10 and 60 wide is hit at X 40.
			MouseEventArgs e = new MouseEventArgs( MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0 );
			this.Element.ProcessMouseDown( e );
			this.Element.ProcessMouseUp( e );
			// DoEvents lets any work posted by the click run before the test checks.
			Application.DoEvents( );
		}

		public void Key( Keys key )
		{
			// Only a key down is sent.
			this.Element.ProcessKeyDown( new KeyEventArgs( key ) );
			Application.DoEvents( );
		}
	}

	public class TabControlTests : IDisposable
	{
		readonly TabForm form = new TabForm( );

		public TabControlTests( )
		{
			this.form.Show( );
			Application.DoEvents( );
		}

		public void Dispose( )
		{
			this.form.Dispose( );
		}

		[Fact]
		public void ClickingATabSelectsItAndShowsItsPageInPlaceOfTheOldOne( )
		{
			UltraTabControl tabs = this.form.Tabs;
			UltraTab general = tabs.Tabs["general"];
			UltraTab notes = tabs.Tabs["notes"];
			// The first tab is selected when the form is built.
			Assert.Same( general, tabs.SelectedTab );
			this.form.Changed.Clear( );

			this.form.Click( notes );

			Assert.Same( notes, tabs.SelectedTab );
			Assert.Equal( new[] { "notes" }, this.form.Changed );
			Assert.True( notes.TabPage.Visible );
			Assert.False( general.TabPage.Visible );
			// The page fills the area below the tabs.
			Assert.True( notes.TabPage.Top >= this.form.TabElement( notes ).Rect.Bottom - 2 && notes.TabPage.Width > 250 );
		}

		[Fact]
		public void ArrowKeysSelectTheNeighbouringSelectableTabAndStopAtTheEnds( )
		{
			UltraTabControl tabs = this.form.Tabs;
			// With address disabled, Right goes from general to notes, and a second Right does
			// nothing at the end; Left then comes back to general, and a second Left does nothing,
			// which gives "notes", "general".
			tabs.Tabs["address"].Enabled = false;
			this.form.Changed.Clear( );

			this.form.Key( Keys.Right );
			this.form.Key( Keys.Right );
			this.form.Key( Keys.Left );
			this.form.Key( Keys.Left );

			// The disabled tab is passed over; at either end the key does nothing.
			Assert.Equal( new[] { "notes", "general" }, this.form.Changed );
			Assert.True( tabs.Tabs["general"].TabPage.Visible );
		}

		[Fact]
		public void ACancelledSelectionKeepsTheSelectedTabAndItsPage( )
		{
			UltraTabControl tabs = this.form.Tabs;
			// Only a selection of address is cancelled, so the click changes nothing and raises no
			// SelectedTabChanged.
			tabs.SelectedTabChanging += ( s, e ) => e.Cancel = e.Tab.Key == "address";
			this.form.Changed.Clear( );

			this.form.Click( tabs.Tabs["address"] );

			Assert.Equal( "general", tabs.SelectedTab.Key );
			Assert.Empty( this.form.Changed );
			Assert.False( tabs.Tabs["address"].TabPage.Visible );
			Assert.True( tabs.Tabs["general"].TabPage.Visible );
		}

		[Fact]
		public void TabsAreDrawnInVisibleOrderAndHiddenTabsAreNeitherDrawnNorReachedByKeys( )
		{
			UltraTabControl tabs = this.form.Tabs;

			// Moving general to index 2 shifts the others down: address takes 0 and notes takes 1.
			tabs.Tabs["general"].VisibleIndex = 2;
			Assert.Equal( new[] { "address", "notes", "general" }, KeysOf( tabs.VisibleTabs ) );
			Assert.Equal( 0, tabs.Tabs["address"].VisibleIndex );
			// Any tab's Left is at least 0, so the first one passes; after the loop, left holds
			// general's position, the last one in the row.
			int left = -1;
			foreach ( UltraTab tab in tabs.VisibleTabs )
			{
				Rectangle r = this.form.TabElement( tab ).Rect;
				Assert.True( r.Left > left );
				left = r.Left;
			}

			// With notes hidden, general moves into its place, left of where general was drawn
			// before.
			tabs.Tabs["notes"].Visible = false;
			Assert.Null( this.form.TabElement( tabs.Tabs["notes"] ) );
			Assert.True( this.form.TabElement( tabs.Tabs["general"] ).Rect.Left < left );
			tabs.SelectedTab = tabs.Tabs["address"];
			this.form.Changed.Clear( );
			// From address, Right passes over hidden notes to general.
			this.form.Key( Keys.Right );
			Assert.Equal( new[] { "general" }, this.form.Changed );
		}

		[Fact]
		public void TabsThatDoNotFitWrapIntoRowsOrScrollInOneRow( )
		{
			UltraTabControl tabs = this.form.Tabs;
			// At 120 pixels wide the three tabs do not fit in one row.
			tabs.Size = new Size( 120, 150 );

			tabs.TabLayoutStyle = TabLayoutStyle.MultiRowAutoSize;
			Assert.True( tabs.IsMultiRow );
			// Row numbers start at 1, with general in the first row.
			Assert.Equal( 1, tabs.Tabs["general"].RowNumber );
			Assert.True( tabs.Tabs["notes"].RowNumber > 1 );

			tabs.TabLayoutStyle = TabLayoutStyle.SingleRowAutoSize;
			// In one row, notes falls out of view and scroll buttons are drawn.
			Assert.False( tabs.Tabs["notes"].IsInView );
			this.form.Element.VerifyChildElements( );
			Assert.NotNull( this.form.Element.GetDescendant( typeof( TabScrollButtonUIElement ) ) );

			this.form.Tabs.SelectedTab = tabs.Tabs["notes"];

			// Selecting a tab out of view scrolls the row to it.
			Assert.True( tabs.Tabs["notes"].IsInView );
			Assert.False( tabs.Tabs["general"].IsInView );
		}

		static List<string> KeysOf( VisibleTabsCollection tabs )
		{
			// Keys are collected in the visible order, not the collection order.
			List<string> keys = new List<string>( );
			foreach ( UltraTab tab in tabs )
				keys.Add( tab.Key );
			return keys;
		}
	}
}
