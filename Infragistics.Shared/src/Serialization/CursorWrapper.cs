/*
 * Makes a WinForms Cursor serializable by storing, in its single serialized field, either a
 * SystemCursors value naming one of the standard cursors or, for any other cursor, the cursor
 * object itself. The constructor fills that field through GetObjectValue, and serialization skips
 * the cursor field. After deserialization the formatter calls GetRealObject through
 * IObjectReference, which returns the Cursor property. That property rebuilds the cursor on first
 * use through GetSerializedCursor, which maps the stored value back to the shared standard cursor,
 * so the two static methods must stay exact inverses over the SystemCursors enumeration.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;


namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Structure used to serialize the <see cref="System.Windows.Forms.Cursor"/> object. The cursor stores a <see cref="System.Windows.Forms.Cursor.Handle"/>
	/// which can not be used by an off-line storage.
	/// </summary>
	[ Serializable ]
	[ System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public struct CursorWrapper : IObjectReference
	{
		/// <summary>
		/// Holds a boxed SystemCursors value for a standard cursor, or the Cursor itself for any
		/// other; a wrapper made by the constructor never has it null.
		/// </summary>
		public object objectValue;
		/// <summary>
		/// Left null by deserialization and filled lazily by the Cursor property.
		/// </summary>
		[ NonSerialized ]
		private System.Windows.Forms.Cursor cursor;

		/// <summary>
		/// Initializes a new <see cref="CursorWrapper"/> instance
		/// </summary>
		/// <param name="cursor">The cursor to be serialized.</param>
		public CursorWrapper(System.Windows.Forms.Cursor cursor)
		{
			// Rejecting null means objectValue is always set for a wrapper built here; a
			// default-constructed struct still has both fields null.
			if (cursor == (System.Windows.Forms.Cursor)null)
				throw new ArgumentNullException("cursor", "A valid cursor must be specified");

			// For example, Cursors.Hand is stored as SystemCursors.Hand (4), while a cursor loaded
			// from a file is stored as itself.
			this.objectValue = CursorWrapper.GetObjectValue( cursor );
			this.cursor = cursor;
		}

		#region IObjectReference Members

		/// <summary>
		/// The formatter puts the returned Cursor in place of this wrapper in the deserialized
		/// object graph.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return this.Cursor;
		}

		#endregion

		/// <summary>
		/// Returns the inner Cursor object.
		/// </summary>
		public System.Windows.Forms.Cursor Cursor 
		{
			// Returns null when both fields are null, as for a default struct.
			get 
			{
				// if the cursor is null and we have saved the system cursor id then 
				// use that to get the cursor
				//
				if (null == this.cursor && null != this.objectValue )
					this.cursor = GetSerializedCursor(this.objectValue);

				return this.cursor;
			}
		}

		/// <summary>
		/// The explicit numbers are what gets stored in the stream, so existing members must keep
		/// their values for older data to read back correctly.
		/// </summary>
		private enum SystemCursors
		{
			AppStarting = 0,
			Arrow = 1,
			Cross = 2,
			Default = 3,
			Hand = 4,
			Help = 5,
			HSplit = 6,
			IBeam = 7,
			No = 8,
			NoMove2D = 9,
			NoMoveHoriz = 10,
			NoMoveVert = 11,
			PanEast = 12,
			PanNE = 13,
			PanNorth = 14,
			PanNW = 15,
			PanSE = 16,
			PanSouth = 17,
			PanSW = 18,
			PanWest = 19,
			SizeAll = 20,
			SizeNESW = 21,
			SizeNS = 22,
			SizeNWSE = 23,
			SizeWE = 24,
			UpArrow = 25,
			VSplit = 26,
			WaitCursor = 27,
		}

		#region Private Static Methods
		/// <summary>
		/// Tests the standard cursors one by one and returns the first match; a cursor matching
		/// none of them falls through unchanged.
		/// </summary>
		private static object GetObjectValue(System.Windows.Forms.Cursor cursor)
		{
			// Compare the reference of the standard cursor objects to determine what
			// standard cursor as we want to save the system cursor that matches.
			if (Cursors.AppStarting == cursor) return SystemCursors.AppStarting;
			if (Cursors.Arrow == cursor) return SystemCursors.Arrow;
			if (Cursors.Cross == cursor) return SystemCursors.Cross;
			if (Cursors.Default == cursor) return SystemCursors.Default;
			if (Cursors.Hand == cursor) return SystemCursors.Hand;
			if (Cursors.Help == cursor) return SystemCursors.Help;
			if (Cursors.HSplit == cursor) return SystemCursors.HSplit;
			if (Cursors.IBeam == cursor) return SystemCursors.IBeam;
			if (Cursors.No == cursor) return SystemCursors.No;
			if (Cursors.NoMove2D == cursor) return SystemCursors.NoMove2D;
			if (Cursors.NoMoveHoriz == cursor ) return SystemCursors.NoMoveHoriz;
			if (Cursors.NoMoveVert == cursor) return SystemCursors.NoMoveVert;
			if (Cursors.PanEast == cursor) return SystemCursors.PanEast;
			if (Cursors.PanNE == cursor) return SystemCursors.PanNE;
			if (Cursors.PanNorth == cursor) return SystemCursors.PanNorth;
			if (Cursors.PanNW == cursor) return SystemCursors.PanNW;
			if (Cursors.PanSE == cursor) return SystemCursors.PanSE;
			if (Cursors.PanSouth == cursor) return SystemCursors.PanSouth;
			if (Cursors.PanSW == cursor) return SystemCursors.PanSW;
			if (Cursors.PanWest == cursor) return SystemCursors.PanWest;
			if (Cursors.SizeAll == cursor) return SystemCursors.SizeAll;
			if (Cursors.SizeNESW == cursor) return SystemCursors.SizeNESW;
			if (Cursors.SizeNS == cursor) return SystemCursors.SizeNS;
			if (Cursors.SizeNWSE == cursor) return SystemCursors.SizeNWSE;
			if (Cursors.SizeWE == cursor) return SystemCursors.SizeWE;
			if (Cursors.UpArrow == cursor) return SystemCursors.UpArrow;
			if (Cursors.VSplit == cursor) return SystemCursors.VSplit;
			if (Cursors.WaitCursor == cursor) return SystemCursors.WaitCursor;

			return cursor;
		}

		private static Cursor GetSerializedCursor(object objectValue)
		{
			if (null == objectValue)
				return null;

			if (objectValue is System.Windows.Forms.Cursor)
				return objectValue as System.Windows.Forms.Cursor;

			// Anything that is not a Cursor is turned into a SystemCursors value through
			// Utils.ConvertEnum before the lookup.
			SystemCursors systemCursor = (SystemCursors)Utils.ConvertEnum(objectValue, SystemCursors.Default);

			// For example, a stored SystemCursors.WaitCursor (27) comes back as the shared
			// Cursors.WaitCursor instance.
			switch (systemCursor)
			{	
				case SystemCursors.AppStarting:	  return Cursors.AppStarting;
				case SystemCursors.Arrow:	  return Cursors.Arrow;
				case SystemCursors.Cross:	  return Cursors.Cross;
				case SystemCursors.Default:	  return Cursors.Default;
				case SystemCursors.Hand:	  return Cursors.Hand;
				case SystemCursors.Help:	  return Cursors.Help;
				case SystemCursors.HSplit:	  return Cursors.HSplit;
				case SystemCursors.IBeam:	  return Cursors.IBeam;
				case SystemCursors.No:	  return Cursors.No;
				case SystemCursors.NoMove2D:	  return Cursors.NoMove2D;
				case SystemCursors.NoMoveHoriz:	  return Cursors.NoMoveHoriz;
				case SystemCursors.NoMoveVert:	  return Cursors.NoMoveVert;
				case SystemCursors.PanEast:	  return Cursors.PanEast;
				case SystemCursors.PanNE:	  return Cursors.PanNE;
				case SystemCursors.PanNorth:	  return Cursors.PanNorth;
				case SystemCursors.PanNW:	  return Cursors.PanNW;
				case SystemCursors.PanSE:	  return Cursors.PanSE;
				case SystemCursors.PanSouth:	  return Cursors.PanSouth;
				case SystemCursors.PanSW:	  return Cursors.PanSW;
				case SystemCursors.PanWest:	  return Cursors.PanWest;
				case SystemCursors.SizeAll:	  return Cursors.SizeAll;
				case SystemCursors.SizeNESW:	  return Cursors.SizeNESW;
				case SystemCursors.SizeNS:	  return Cursors.SizeNS;
				case SystemCursors.SizeNWSE:	  return Cursors.SizeNWSE;
				case SystemCursors.SizeWE:	  return Cursors.SizeWE;
				case SystemCursors.UpArrow:	  return Cursors.UpArrow;
				case SystemCursors.VSplit:	  return Cursors.VSplit;
				case SystemCursors.WaitCursor: return Cursors.WaitCursor;
				default: 
					break;
			}
			// A value outside the enumeration yields null, so the Cursor property returns null and
			// repeats the lookup on each later call.
			return null;
		}
		#endregion //Private Static Methods
	}
}
