using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An internal class that is used for storing the index of the tool type and the type it
	/// self.
	/// </summary>
	internal sealed class ToolTypeID
	{
		private int index;
		private string typeAsString = null;
		private Type type = null;

		private ToolTypeID( Type type, int index )
		{
			this.type  = type;
			this.index = index;
		}

		private ToolTypeID( string typeAsString, int index )
		{
			this.typeAsString  = typeAsString;
			this.index = index;
		}

		/// <summary>
		/// Given the type as a string will return a unique instance of ToolTypeID object.
		/// </summary>
		/// <param name="typeAsString"></param>
		/// <returns></returns>
		internal static ToolTypeID GetToolTypeIDFromString( string typeAsString )
		{
			// The shared list is locked on the type so concurrent lookups cannot append duplicate
			// IDs; each ID's index equals its list position.
			lock ( typeof( ToolTypeID ) )
			{
				for ( int i = 0; i < ToolTypes.Count; i++ )
				{
					if ( typeAsString.Equals( ToolTypes[i].ToString( ) ) )
						return ToolTypes[i] as ToolTypeID;
				}

				// If it isn't yet in our internal arraylist, add it and return it.
				ToolTypeID newTypeID = new ToolTypeID( typeAsString, ToolTypes.Count );
				ToolTypes.Add( newTypeID );

				return newTypeID;
			}
		}

		/// <summary>
		/// given the type as a string will return a unique instance of ToolTypeID object.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		internal static ToolTypeID GetToolTypeIDFromType( Type type )
		{
			// Types can't be null
			if ( null == type )
				return null;

			lock ( typeof( ToolTypeID ) )
			{
				int i;
				ToolTypeID toolTypeID;
				bool toolTypeExists = false;

				for ( i = 0; i < ToolTypes.Count; i++ )
				{
					// Match by type object.
					// 
					toolTypeID = ToolTypes[i] as ToolTypeID;
					// A prior match by Type object wins; IDs created from a string only have no
					// Type yet.
					if ( toolTypeID.Type == type )
						return toolTypeID;

					// Take note if any of the tool objects in our collection
					// don't have a valid type. We'll use it later on down below
					// if we need to.
					// 
					if ( null == toolTypeID.Type )
						toolTypeExists = true;
				}

				string typeAsString = null;

				// If we found one that didn't have a valid type, try matching it
				// by type string and if you find it, just set the type.
				// 
				if ( toolTypeExists )
				{
					typeAsString = type.ToString( );
					for ( i = 0; i < ToolTypes.Count; i++ )
					{
						toolTypeID = ToolTypes[i] as ToolTypeID;

						// Match it by the type string.
						// 
						if ( null == toolTypeID.Type
							&& typeAsString.Equals( toolTypeID.ToString() ) )
						{
							// A string-only ID gets its Type attached once the real type is seen,
							// so both routes then share one instance and index.
							toolTypeID.InternalSetType( type );

							return toolTypeID;
						}
					}
				}

				// At this point, we didn't find anything in our existing tool type list.
				// Add a new one to it.
				//
				toolTypeID = new ToolTypeID( type, ToolTypes.Count );
				
				// Also set the type as string, if we got a valie one above.
				//
				if ( null != typeAsString )
					toolTypeID.InternalSetTypeAsString( typeAsString );

				ToolTypes.Add( toolTypeID );

				return toolTypeID;
			}
		}

		private static ArrayList ToolTypes
		{
			get
			{
				// The built-in tool types are seeded in a fixed order, so their indexes stay the
				// same on every run.
				if ( null == toolTypes )
				{
					toolTypes = new ArrayList( 20 );
					int index = 0;
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.ButtonTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.ComboBoxTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.ControlContainerTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.FontListTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.LabelTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.ListTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.MdiWindowListTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.PopupColorPickerTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.PopupControlContainerTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.PopupMenuTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.StateButtonTool), index++ ) );
					toolTypes.Add( new ToolTypeID( typeof(Infragistics.Win.UltraWinToolbars.TextBoxTool), index++ ) );
				}

				return toolTypes;
			}
		}

		private static ArrayList toolTypes = null;

		internal int Index
		{
			get
			{
				return this.index;
			}
		}

		internal Type Type
		{
			get
			{
				return this.type;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void InternalSetType( Type type )
		{
			this.type = type;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void InternalSetTypeAsString( string typeAsString )
		{
			this.typeAsString = typeAsString;
		}

		/// <summary>
		/// Returns the content of this ToolTypeID object as a string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Return the cached string if we have it.
			// 
			if ( null != this.typeAsString )
				return this.typeAsString;
			
			// Otherwise return the type of the tool.
			// 
			return this.type.ToString( );
		}
	}
}
