/*
 * Tests an UltraTabStripControl bound to lists. Each test gets a new instance of the class, so
 * each builds its own form and strip, shows it, and disposes the form afterwards. The tests bind a
 * list, then check the tab texts, how selecting a tab moves the list's position, and how disabling
 * a tab affects the shared page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace Tabs.Tests
{
	public class Person
	{
		public string Name { get; set; }
	}

	public class TabStripTests : IDisposable
	{
		readonly Form form = new Form( );
		readonly UltraTabStripControl strip = new UltraTabStripControl( );

		/// <summary>
		/// BeginInit and EndInit wrap the setup of the strip. Showing the form and pumping messages
		/// puts the strip on screen before any test binds data to it.
		/// </summary>
		public TabStripTests( )
		{
			((ISupportInitialize)this.strip).BeginInit( );
			this.strip.Size = new Size( 280, 150 );
			this.form.Controls.Add( this.strip );
			((ISupportInitialize)this.strip).EndInit( );
			this.form.Show( );
			Application.DoEvents( );
		}

		public void Dispose( )
		{
			this.form.Dispose( );
		}

		/// <summary>
		/// Collects the tab texts in tab order, so a test can compare them directly with an
		/// expected array.
		/// </summary>
		static List<string> Texts( UltraTabStripControl strip )
		{
			List<string> texts = new List<string>( );
			foreach ( UltraTab tab in strip.Tabs )
				texts.Add( tab.Text );
			return texts;
		}

		[Fact]
		public void ABoundStripHasATabPerItemAndSelectingOneMovesTheListPosition( )
		{
			List<Person> people = new List<Person> { new Person { Name = "Alice" }, new Person { Name = "Bob" } };
			this.strip.TabTextMember = "Name";
			this.strip.SetDataBinding( people, null );

			Assert.Equal( new[] { "Alice", "Bob" }, Texts( this.strip ) );

			this.strip.SelectedTab = this.strip.Tabs[1];
			// The form's BindingContext gives the currency manager for this same list. Position 1
			// means selecting the second tab moved the list to Bob.
			Assert.Equal( 1, this.form.BindingContext[people].Position );
		}

		[Fact]
		public void DisablingAnUnselectedTabLeavesTheSharedPageOfTheSelectedTabEnabled( )
		{
			this.strip.SetDataBinding( new List<string> { "x", "y" }, null );
			this.strip.SelectedTab = this.strip.Tabs[0];

			this.strip.Tabs[1].Enabled = false;

			Assert.False( this.strip.Tabs[1].Enabled );
			Assert.True( this.strip.SharedControlsPage.Enabled );
		}

		[Fact]
		public void AListOfPlainValuesShowsTheValuesThemselves( )
		{
			// No TabTextMember is set, so each tab's text comes from the string item itself.
			this.strip.SetDataBinding( new List<string> { "x", "y" }, null );

			Assert.Equal( new[] { "x", "y" }, Texts( this.strip ) );
		}
	}
}
