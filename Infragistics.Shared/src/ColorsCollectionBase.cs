using System;
using System.Drawing;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Classes that inherit from this base class can be used by a color drop down control
	/// to display the contents of the collection.
	/// </summary>
	[ System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public abstract class ColorsCollectionBase : System.Collections.CollectionBase
	{
		/// <summary>
		/// Derived classes must override this to fill the collection with the desired colors.
		/// </summary>
		protected abstract void FillColors();

		/// <summary>
		/// Constructor. Calls the <see cref="FillColors"/> method to fill the collection with the
		/// colors which generally come from some pre-defined set such as the system colors
		/// or the web colors.
		/// </summary>
		protected ColorsCollectionBase() : base()
		{
			// Called from the base constructor, so a derived FillColors runs before the derived
			// class's own constructor body and field initializers set in it.
			this.FillColors();
		}

		/// <summary>
		/// Adds the specified color.
		/// <seealso cref="Insert"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="Contains"/>
		/// <seealso cref="CopyTo"/>
		/// <seealso cref="IndexOf"/>
		/// </summary>
		/// <param name="color">Color to add.</param>
		protected void Add( System.Drawing.Color color )
		{
			// Add, Insert and Remove are protected, so only derived classes can change the
			// contents; callers get read access only.
			this.InnerList.Add( color );
		}

		/// <summary>
		/// Inserts a color at the specified index
		/// <seealso cref="Add"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="Contains"/>
		/// <seealso cref="CopyTo"/>
		/// <seealso cref="IndexOf"/>
		/// </summary>
		/// <param name="index">Index at which Color should be inserted.</param>
		/// <param name="color">Color to insert.</param>
		protected void Insert( int index, System.Drawing.Color color )
		{
			this.InnerList.Insert( index, color );
		}

		/// <summary>
		/// Removes a color.
		/// <seealso cref="Add"/>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Contains"/>
		/// <seealso cref="CopyTo"/>
		/// <seealso cref="IndexOf"/>
		/// </summary>
		/// <param name="color">Color to remove.</param>
		protected void Remove( System.Drawing.Color color )
		{
			// Removes the first equal color; if none is equal nothing happens.
			this.InnerList.Remove( color );
		}
		
		
		/// <summary>
		/// Determines whether a color is present in the collection.
		/// <seealso cref="Add"/>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="CopyTo"/>
		/// <seealso cref="IndexOf"/>
		/// </summary>
		/// <param name="color">Color to check.</param>
		/// <returns>Boolean indicating if color is present.</returns>
		public bool Contains( System.Drawing.Color color )
		{
			// Color equality compares value and name, so a named color and an equal ARGB value
			// made with FromArgb are not equal.
			return this.InnerList.Contains( color );
		}

		
		/// <summary>
		/// Copies items of this collection to the specified array
		/// <seealso cref="Add"/>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="Contains"/>
		/// <seealso cref="IndexOf"/>
		/// </summary>
		/// <param name="array">Array the colors are copied to.</param>
		/// <param name="index">Index in the array at which copying begins.</param>
		public void CopyTo( System.Drawing.Color[] array, int index )
		{
			this.InnerList.CopyTo( array, index );
		}

		
		/// <summary>
		/// Indicates index Color is present at or a -1 if color is not present.
		/// <seealso cref="Add"/>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="Contains"/>
		/// <seealso cref="CopyTo"/>
		/// </summary>
		/// <param name="color">Color to look for.</param>
		public int IndexOf( System.Drawing.Color color )
		{
			return this.InnerList.IndexOf( color );
		}

		/// <summary>
		/// Gets the color at the specified index.
		/// </summary>
		public System.Drawing.Color this[int index]
		{
			get 
			{
				// Throws ArgumentOutOfRangeException for an index outside 0 to Count - 1.
				return ( System.Drawing.Color )this.InnerList[index];
			}
		}
	}
}
