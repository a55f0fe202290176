using System;
using Infragistics.Shared;
using Xunit;

namespace Shared.Tests
{
	class Item : KeyedSubObjectBase
	{
		public Item( string key ) : base( key ) { }
	}

	class Items : KeyedSubObjectsCollectionBase
	{
		public override bool IsReadOnly { get { return false; } }
		protected override int InitialCapacity { get { return 4; } }
		public int Add( Item item ) { return InternalAdd( item ); }
		public void Remove( Item item ) { InternalRemove( item ); }
		public Item this[ string key ] { get { return (Item)GetItem( key ); } }
	}

	public class KeyedCollectionTests
	{
		[Fact]
		public void KeysAreFoundIgnoringCaseAndDuplicatesAreRefused( )
		{
			Items items = new Items( );
			Item first = new Item( "First" );
			Item second = new Item( "Second" );
			items.Add( first );
			items.Add( second );

			Assert.Same( second, items[ "SECOND" ] );
			Assert.Throws<ArgumentException>( ( ) => items.Add( new Item( "first" ) ) );
			Assert.Equal( 2, items.Count );

			// Renaming into a taken key is refused; renaming an item to its own key in another
			// case is not.
			Assert.Throws<ArgumentException>( ( ) => second.Key = "FIRST" );
			first.Key = "FIRST";
			Assert.Same( first, items[ "first" ] );

			// Once removed, an item no longer checks its key against the collection.
			items.Remove( second );
			second.Key = "first";
			Assert.False( items.Exists( "Second" ) );

			// Assigning All drops the old items too, so they may take a key it now holds.
			items.All = new object[] { new Item( "Third" ) };
			first.Key = "Third";
		}
	}
}
