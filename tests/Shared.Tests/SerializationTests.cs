/*
 * Writes the Hand cursor as a serialized property, then reads its first entry back and expects
 * that very cursor object.
 */
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Xunit;

namespace Shared.Tests
{
	public class SerializationTests
	{
		[Fact]
		public void CursorPropertyIsReadBackAsTheCursor( )
		{
			SerializationInfo info = new SerializationInfo( typeof( Control ), new FormatterConverter( ) );
			Utils.SerializeProperty( info, "Cursor", Cursors.Hand );

			SerializationInfoEnumerator entries = info.GetEnumerator( );
			Assert.True( entries.MoveNext( ) );
			// Assert.Same checks identity, so an equal but separate Cursor instance would fail.
			Assert.Same( Cursors.Hand, Utils.DeserializeProperty( entries.Current, typeof( Cursor ), null ) );
		}
	}
}
