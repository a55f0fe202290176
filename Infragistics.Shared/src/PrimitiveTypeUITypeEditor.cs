using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Shared
{
    /// <summary>
    /// Provides a type editor for dropdown selection of simple types in a property grid
    /// </summary>
	[ComVisible(false)]
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// Order here is the order shown in the drop-down; the null entry maps to a null value and
		/// the DBNull entry to DBNull.Value in EditValue.
		/// </summary>
		private static TypeListBoxEntry[] s_primitiveTypes = new TypeListBoxEntry[] {
            new TypeListBoxEntry( null, "TypeDesc_Null" ),
            new TypeListBoxEntry( typeof( DBNull ), "TypeDesc_DBNull" ),
            new TypeListBoxEntry( typeof( short ), "TypeDesc_I16" ),
            new TypeListBoxEntry( typeof( ushort ), "TypeDesc_U16" ),
            new TypeListBoxEntry( typeof( int ), "TypeDesc_I32" ),
            new TypeListBoxEntry( typeof( uint ), "TypeDesc_U32" ),
            new TypeListBoxEntry( typeof( long ), "TypeDesc_I64" ),
            new TypeListBoxEntry( typeof( ulong ), "TypeDesc_U64" ),
            new TypeListBoxEntry( typeof( bool ), "TypeDesc_Boolean" ),
            new TypeListBoxEntry( typeof( byte ), "TypeDesc_Byte" ),
            new TypeListBoxEntry( typeof( sbyte ), "TypeDesc_SByte" ),
            new TypeListBoxEntry( typeof( char ), "TypeDesc_Char" ),
            new TypeListBoxEntry( typeof( decimal ), "TypeDesc_Decimal" ),
            new TypeListBoxEntry( typeof( DateTime ), "TypeDesc_DateTime" ),
            new TypeListBoxEntry( typeof( double ), "TypeDesc_Double" ),
            new TypeListBoxEntry( typeof( float ), "TypeDesc_Single" ),
            new TypeListBoxEntry( typeof( string ), "TypeDesc_String" ),
       };

		/// <summary>
		/// Kept between EditValue and OnListClick so a click can close the drop-down opened by the
		/// current edit.
		/// </summary>
		private IWindowsFormsEditorService		edSvc = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PrimitiveTypeUITypeEditor()
            : base( )
        { 
        }

		#region TypeListBoxEntry

		private class TypeListBoxEntry
		{
			private Type type = null;
			private string description = null;
			private string descriptionResourceName = null;
			private Image image = null;

			internal TypeListBoxEntry( Type type, string descriptionResourceName )
			{
				this.type = type;
				this.descriptionResourceName = descriptionResourceName;
			}

			internal Type Type
			{
				get{ return this.type;}
			}

			internal Image Image
			{
				get
				{
					if ( this.image == null && this.type != null )
					{
						// Icon is looked up as a resource named after the type's short name plus
						// ".bmp" in this class's namespace; a missing resource leaves the image
						// null and is retried on each access.
						Stream iconStream = typeof( TypeListBoxEntry ).Module.Assembly.GetManifestResourceStream( typeof( TypeListBoxEntry ), this.type.Name + ".bmp" );						
						if ( iconStream != null )
							this.image = Image.FromStream( iconStream );
					}
					return this.image;
				}
			}

			public override string ToString()
			{
				if ( this.description == null )
				{
					try
					{
						// Resource lookup failures are swallowed so the fallback below always
						// supplies text.
						this.description = SR.GetString( this.descriptionResourceName );
					}
					catch { }

					// Falls back to the type name, or "(null)" for the null entry; the result is
					// cached so the lookup runs once.
					if ( this.description == null || this.description.Length == 0 )
						if ( this.type != null )
							this.description = this.type.Name;
						else
							this.description = "(null)";
				}
				return this.description;
			}
		}

		#endregion // TypeListBoxEntry

		private Win.DropDownListBox CreateListBox( object value, ref TypeListBoxEntry currentEntry )
		{
			Win.DropDownListBox box = null;
			object[] items = this.GetListItems( value, ref currentEntry );

			box = new Win.DropDownListBox( items, currentEntry, false );

			box.Click += new EventHandler( this.OnListClick );
			box.DrawItem += new DrawItemEventHandler( this.OnDrawItem );
			box.DrawMode = DrawMode.OwnerDrawFixed;
			this.InitializeListBox( box );

			return box;
		}

		/// <summary>
		/// Edits the specified property value.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );
				if ( this.edSvc != null )
				{
					TypeListBoxEntry currentEntry = null;

					DropDownListBox box = this.CreateListBox( value, ref currentEntry );
					// Only shrinks the list to fit its items, never grows it.
					if ( box.PreferredHeight < box.Height )
						box.Height = box.PreferredHeight;

					this.edSvc.DropDownControl( box );
				
					// WasItemClicked guards against a selection left by keyboard movement or
					// closing without a click, which keeps the old value.
					if ( box.SelectedItem != null && box.WasItemClicked )
					{
						TypeListBoxEntry box2 = box.SelectedItem as TypeListBoxEntry;
						if ( box2 != null )
						{
							if ( box2.Type == null )
							{
								value = null;
							}
							else if ( box2.Type == typeof(DBNull) )
							{
								value = DBNull.Value;
							}
							else if ( value == null || box2.Type != value.GetType( ) )
							{
								bool changeType = true;
								// Conversion to char is never tried; switching to char always
								// gives the default value.
								if ( value != null && box2.Type != typeof( char ) )
								{
                                    try
                                    {
										// For backward compatibility, don't convert some types since the conversion
										// may result in loss of precision.
										//
										if ( typeof(double) == box2.Type && typeof(float) == value.GetType( ) )
											value = Utils.ConvertValue( value, typeof( string ), true );

										value = Utils.ConvertValue( value, box2.Type, true );

                                        // Conversion that returns null or another type counts as
                                        // failure and falls back to the type's default.
                                        if ( null != value && value.GetType( ) == box2.Type )
											changeType = false;
                                    }
                                    catch { }
                                }

								if ( changeType )
									value = GetDefaultValueForType( box2.Type );
							}
						}
					}
				}
			}

			return value;
		}

		/// <summary>
		/// Returns null for any type not listed, including a null type.
		/// </summary>
		internal static object GetDefaultValueForType( Type type )
		{
			object value = null;

			if ( type == typeof( System.DBNull ) )
				value = DBNull.Value;
			else if ( type == typeof( Int16 ) )
				value = (Int16)0;
			else if ( type == typeof( Int32 ) )
				value = (Int32)0;
			else if ( type == typeof( Int64 ) )
				value = (Int64)0;
			else if ( type == typeof( UInt16 ) )
				value = (UInt16)0;
			else if ( type == typeof( UInt32 ) )
				value = (UInt32)0;
			else if ( type == typeof( UInt64 ) )
				value = (UInt64)0;
			else if ( type == typeof( Boolean ) )
				value = (Boolean)false;
			else if ( type == typeof( Byte ) )
				value = (Byte)0;
			else if ( type == typeof( SByte ) )
				value = (SByte)0;
			else if ( type == typeof( Char ) )
				value = (Char)'a';
			else if ( type == typeof( Decimal ) )
				value = (Decimal)0;
			else if ( type == typeof( DateTime ) )
				value = (DateTime)DateTime.MinValue;
			else if ( type == typeof( Double ) )
				value = (Double)0;
			else if ( type == typeof( Single ) )
				value = (Single)0;
			else if ( type == typeof( String ) )
				value = (String)String.Empty;

			return value;
		}

		private object[] GetListItems( object value, ref TypeListBoxEntry currentEntry )
		{
			Type currentType = null;
			if ( value != null )
				currentType = value.GetType( );

			ArrayList items = new ArrayList( s_primitiveTypes.Length );
			foreach ( TypeListBoxEntry entry in s_primitiveTypes )
			{
				if ( this.IsTypeSupported( entry.Type ) )
				{
					items.Add( entry );

					// currentEntry stays null when the value's type is filtered out or not listed,
					// so nothing is preselected.
					if ( entry.Type == currentType )
						currentEntry = entry;
				}
			}

			return items.ToArray( typeof( object ) ) as object[];
		}

		/// <summary>
		/// Invoked before the dropdown box is displayed to perform any additional listbox initialization.
		/// </summary>
		protected virtual void InitializeListBox( ListBox listbox  )
		{
			// 18 pixels leaves room for the 20 by 16 icon cell drawn in OnDrawItem with its 1
			// pixel inset.
			listbox.ItemHeight = 18;
		}

		/// <summary>
		/// Indicates whether a particular type is supported for editing. Default returns true.
		/// </summary>
		protected virtual bool IsTypeSupported( Type type )
		{
			return true;
		}

		/// <summary>
		/// Called from the OnDrawItem event to draw an individual dropdown item.
		/// Note that it is not necessary to call the event's DrawBackground method first.
		/// </summary>
		protected virtual void OnDrawItem( object sender, DrawItemEventArgs e )
		{
			ListBox lbSender = sender as ListBox;
			if ( lbSender == null )
				return;

			// 3/6/05 BF 02081
			e.DrawBackground( );

			// Items are always TypeListBoxEntry because GetListItems builds the list from them.
			TypeListBoxEntry entry = (TypeListBoxEntry)lbSender.Items[e.Index];

			// Icon cell is 20 wide and 2 shorter than the row, offset by 1 so it sits inside the
			// row; with height 18 it is 20 by 16 at (1,1).
			Size indSize = new Size( 20, e.Bounds.Height - 2 );
			Rectangle indRect = new Rectangle( e.Bounds.Location, indSize );
			indRect.Offset( 1, 1 );

			this.PaintIndicator( entry, indRect, e.Graphics );

			StringFormat sFormat = new StringFormat( StringFormatFlags.NoWrap );
			sFormat.LineAlignment = StringAlignment.Center;
			sFormat.Alignment = StringAlignment.Near;

			string entryDesc = entry.ToString();	
			Brush fBrush = new SolidBrush( e.ForeColor );
			// Text starts 1 pixel right of the icon cell and takes the rest of the row width.
			Rectangle stringRect = new Rectangle( indRect.Right + 1, e.Bounds.Top, e.Bounds.Width - indRect.Right - 1, e.Bounds.Height );		
			e.Graphics.DrawString( entryDesc, e.Font, fBrush, stringRect, sFormat );

			fBrush.Dispose();
			sFormat.Dispose();

			// 3/6/05 BF 2082
			if( ( e.State & DrawItemState.Focus ) == DrawItemState.Focus )
				e.DrawFocusRectangle();
		}

		private void OnListClick( object sender, EventArgs e )
		{
			if ( this.edSvc != null )
				this.edSvc.CloseDropDown();
		}

		private void PaintIndicator( TypeListBoxEntry entry, Rectangle rect, Graphics g )
		{
			Image img = entry.Image;

			if ( img == null )
				return;

			GraphicsPath path = new GraphicsPath();
			Rectangle bounds = rect;
			// The gradient path is larger than the filled rectangle, so the fill shows only its
			// lighter middle.
			bounds.Inflate( 10, 7 );
			path.AddRectangle( bounds );

			PathGradientBrush pgb = new PathGradientBrush( path );
			pgb.CenterColor = SystemColors.ControlLight;
			pgb.SurroundColors = new Color[]{SystemColors.ControlDark};
			pgb.CenterPoint = new Point( rect.Left + rect.Width/2, rect.Top + rect.Height/2);
			g.FillRectangle( pgb, rect );
			pgb.Dispose();		
			path.Dispose();

			// Magenta in the bitmap becomes transparent and black takes the system text colour.
			ColorMap[] cm = new ColorMap[2];
			cm[0] = new ColorMap();
			cm[0].NewColor= Color.Transparent;
			cm[0].OldColor= Color.Magenta;
			cm[1] = new ColorMap();
			cm[1].NewColor= SystemColors.ControlText;
			cm[1].OldColor= Color.Black;

			ImageAttributes ia = new ImageAttributes();
			ia.SetRemapTable(cm);

			Rectangle imageRect = new Rectangle( rect.Location, img.Size );

			// Centres the image in the cell; a 16 pixel image in a 20 pixel cell moves right by 2.
			if ( rect.Width != imageRect.Width )
				imageRect.X += ( rect.Width - imageRect.Width ) / 2;

			if ( rect.Height != imageRect.Height )
				imageRect.Y += ( rect.Height - imageRect.Height ) / 2;
	
			g.DrawImage( img, imageRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, ia );
		}
		
		/// <summary>
		/// Enables support for painting the representation of objects when hosted on valid designer surface.
		/// </summary>
		public override bool GetPaintValueSupported( ITypeDescriptorContext context )
		{
			return ( context != null );
		}	

		/// <summary>
		/// Invoked when the value should be painted in the properties pane.
		/// </summary>
		public override void PaintValue( PaintValueEventArgs e )
		{
			if ( e.Value == null )
				return;
 			
			// Values whose type is not in the list paint nothing.
			TypeListBoxEntry curEntry = e.Value as TypeListBoxEntry;
			if ( curEntry == null )
			{
				Type objType = e.Value.GetType();

				foreach ( TypeListBoxEntry entry in s_primitiveTypes )
				{
					if ( objType == entry.Type )
					{
						curEntry = entry;
						break;
					}
				}
				if ( curEntry == null )
					return;
			}

			this.PaintIndicator( curEntry, e.Bounds, e.Graphics );
		}

		/// <summary>
		/// Retrieves the editing style of the Edit method. If the method is not supported, this will return None.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;		
		}
	}

	/// <summary>
	/// Provides type conversion for simple types in a property grid
	/// </summary>
	public sealed class PrimitiveTypeConverter : TypeConverter
	{
		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
		/// </summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			// AS - 11/8/01
			// Allow the simple type converter to
			// convert strings into a simple type.
			//
			if (sourceType == typeof(string))
				return true;

			return base.CanConvertFrom( context, sourceType );
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			// AS - 11/8/01
			// Allow the simple type converter to
			// convert a simple type into a string.
			//
			if (destinationType == typeof(string))
				return true;

			return base.CanConvertTo( context, destinationType );
		}

		/// <summary>
		/// Converts the given value to the type of this converter, using the specified context and culture information.
		/// </summary>
		public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
		{
			// Without a property to read the current value from, the input is returned
			// unconverted.
			if ( context == null || context.Instance == null || context.PropertyDescriptor == null )
				return value;

			object curVal = context.PropertyDescriptor.GetValue( context.Instance );

			// If the value was null, then just return the null
			// value
			//
			if (curVal == null)
			{
				if (value == null)
					return value;

				// NOTE: For simple types, they should never be null and
				// if we just have a blank string the user can continue
				// to edit the value. However, if we had some special
				// type converter that dealt with simple types then
				// we could have gotten a null value. In that case,
				// we shouldn't assume that a string was passed but
				// instead we should return the null value
				//
				if (value != null && value is string)
				{
					// if the string is empty, go ahead and return
					// the null value - otherwise, attempt to convert
					//
					if (((string)value).Length < 1)
						return curVal; // null value
					else
						return value;
				}
			}

			// in anticipation of this type converter being
			// applied to other members (such as key members)
			// check to see if it is a null value and if so
			// and if the new value is DBNull, return that.
			// otherwise, return the null value
			if (curVal == System.DBNull.Value)
			{
				if (value == null || (value == System.DBNull.Value))
					return value;
				
				return curVal;
			}

			// AS 4/28/05 BR03523
			// We should handle the case where the user is clearing the
			// text of the item (since the value won't convert back to
			// a simple type.
			//
			if (value is string && ((string)value).Length < 1)
				return PrimitiveTypeUITypeEditor.GetDefaultValueForType(curVal.GetType( ) );

			try
			{
				return Infragistics.Shared.Serialization.Utils.ConvertValue( value, curVal.GetType(), culture);
			}
			catch
			{
				// if the conversion fails, reset the value to its last good
				return curVal;
			}
		}

		/// <summary>
		/// Converts the specified value to the specified type using the specified context.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_173" ) );
			object cVal;
	
			if ( destinationType == typeof( string ) )
			{
				// Null shows as empty text, so the DBNull literal is only reached for
				// DBNull.Value.
				if ( value == null )
					return string.Empty;
				if ( value == null || value == System.DBNull.Value )
					return SR.GetString( "DBNullLiteral" );

				try
				{
					cVal = Utils.ConvertValue( value, destinationType, culture );
				}
				catch
				{
					// If conversion throws, the value's own ToString is used as the display text.
					cVal = value.ToString( );
				}

				return cVal;
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}    
}
