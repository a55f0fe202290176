using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Serialization;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	#region ImagesCollection

	/// <summary>
	/// A collection of Images objects contained within the Tree
	/// </summary>
	[ Serializable( ), System.ComponentModel.ListBindable( false ), Editor(typeof(ImagesCollectionEditor), typeof(UITypeEditor)) ]
	public class ImagesCollection : DisposableObjectCollectionBase,
		System.Collections.IList,
		ISerializable
	{
		private int							initialCapacity = 5;

		internal ImagesCollection( int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
		}

		#region ISerializable implementation
		
		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected ImagesCollection( SerializationInfo info, StreamingContext context )
		{
			// Entries whose type derives from Image are handled first, whatever their name.
			foreach ( SerializationEntry entry in info ) 
			{
				if ( entry.ObjectType.IsSubclassOf( typeof( Image ) ) )
				{
					Image image = (Image)Utils.DeserializeProperty( entry, typeof( Image ), null );
					if ( null != image )
						this.AddImageHelper( image );
					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						// The saved count can only raise the initial capacity, never lower it
						// below its current value.
						this.initialCapacity = Math.Max( this.initialCapacity, (int)(Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity )) );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					default:
						// Non-image items are stored under their index as the name, so only names
						// that start with a digit are read back as items.
						if ( null != entry.Name && entry.Name.Length > 0 && char.IsNumber( entry.Name, 0 ) )
						{
							object obj = Utils.DeserializeObjectProperty( entry );
							this.AddImageHelper( obj);
						}
						break;
				}
			}
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Count is written first, but reading does not depend on entry order.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				object obj = this[i];
				if ( obj is Image )
					Utils.SerializeProperty( info, i.ToString(), this[i] );
				else
					Utils.SerializeObjectProperty( info, i.ToString(), obj );
			}

			this.SerializeTag( info );
		}

		#endregion // ISerializable implementation

		#region IList Implementation

		object System.Collections.IList.this[int index] 
		{
			get 
			{
				return this.GetItem(index); 
			}
			// A set is a remove followed by an insert, so subscribers get two change
			// notifications.
			set
			{
				// Make sure to call our own removeat so the TreeControl knows that the
				// the Item is being removed.
				// We didn't have to worry about this for Add because the Add calls
				// insert which takes care of firing the event.
				this.RemoveAt( index );
				this.InsertImageHelper(index, value);
			}
		}

		/// <summary>
		/// Returns false, so users can call RemoveAt and Remove.
		/// </summary>
		public bool IsFixedSize 
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Adds the specified image to the collection.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(object value)
		{
			return this.AddImageHelper(value);
		}

		void System.Collections.IList.Remove(object value)
		{
			// Hook this up to Remove so the control gets notified.
			//
			this.Remove( value );
		}

		/// <summary>
		/// Removes the image at the specified index.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			// Hook this up to Remove so the control gets notified.
			//
			this.Remove( this[index] );
		}

		private Image GetImageFromObject(object value )
		{
			Image img = value as Image;

			if (img == null)
				throw new System.ArgumentException(SR.GetString("LE_ArgumentException_0"));

			return img;
		}


		void System.Collections.IList.Insert(int index, object value)
		{
			this.InsertImageHelper(index, value);
		}

		/// <summary>
		/// Retrieves a copy of the Image object as specified by its ordinal
		/// position within the collection.
		/// <p class="body">Returns the Image object if index is a valid index into the collection otherwise an ArgumentOutOfRangeException is thrown.</p>
		/// </summary>
		public object this[int index] 
		{
			get 
			{
				return this.GetItem(index); 
			}
			set
			{
				this.RemoveAt( index );
				this.InsertImageHelper(index, value);
			}
		}
		#endregion IList Implementation

		#region ToString
		/// <summary>
		/// Overridden. Returns an empty string.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return string.Empty;
		}
		#endregion // ToString

		#region InitialCapacity
		/// <summary>
		/// Specifies a fixed initial size of the collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity 
		{ 
			get { return this.initialCapacity; }
		}

		#endregion //InitialCapacity

		#region AddImageHelper
		internal int AddImageHelper( object image)
		{
			int index = this.InternalAdd(image);

			// Notify all the subscribers of the change.
			//
			this.NotifyPropChange( PropertyIds.LeftImages );

			return index;
		}
		#endregion AddImageHelper

		#region InternalAdd
		/// <summary>
		/// Added only to be accessible by the designer.
		/// </summary>
		/// <param name="image"></param>
		/// <returns></returns>
		protected int InternalAdd(object image)
		{
			// Allow Icons to be added to the collection.
			//
			if ( null == image )
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_1"));

			return this.List.Add( image );
		}
		#endregion InternalAdd

		#region InternalInsert

		/// <summary>
		/// Internal insert - only accessible by the designer (needed for serialization)
		/// </summary>
		/// <param name="index"></param>
		/// <param name="image"></param>
		protected void InternalInsert(int index, object image)
		{
			// Allow Icons to be added to the collection.
			//
			if ( null == image )
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_2"));

			this.List.Insert(index, image);
		}

		#endregion //InternalInsert

		#region InternalClear
		/// <summary>
		/// Only accessible by the designer since it's needed for serialization.
		/// </summary>
		protected void InternalClear()
		{
			this.List.Clear();
		}
		#endregion InternalClear

		#region InternalRemove
		/// <summary>
		/// Internal remove - needed to remove the image (shared method)
		/// </summary>
		/// <param name="image"></param>
		protected void InternalRemove(object image)
		{
			this.List.Remove( image );
		}

		#endregion //InternalRemove

		#region InsertImageHelper
		private void InsertImageHelper( int index, object image )
		{
			this.InternalInsert( index, image );

			// Notify all the subscribers of the change.
			//
			this.NotifyPropChange( PropertyIds.LeftImages );
		}
		#endregion InsertImageHelper

		#region Clear
		/// <summary>
		/// Removes all the images.
		/// </summary>
		public void Clear()
		{
			this.InternalClear();

			// Notify all the subscribers of the change.
			//
			this.NotifyPropChange( PropertyIds.LeftImages );
		}
		#endregion Clear

		#region Remove
		/// <summary>
		/// Removes the specified image object.
		/// </summary>
		/// <param name="value"></param>
		public void Remove( object value )
		{
			this.InternalRemove( value );
			// Forces invalidation of the control area. Otherwise the item is not
			// removed from the area.
			// 
			this.NotifyPropChange( PropertyIds.LeftImages, null );
		}
		#endregion Remove

		#region GetEnumerator
		/// <summary>
		/// Returns an enumeration of the collection.
		/// </summary>
		/// <returns>Returns an instance of an ImageEnumerator object.</returns>
		public ImageEnumerator GetEnumerator()
		{
			return new ImageEnumerator(this);
		}

		#endregion GetEnumerator

		#region OnSubObjectPropChanged
		/// <summary>
		/// Lets derived classes know that a property in a contained object has changed.
		/// This method will be called if a contained object notifies the control via
		/// a call to NotifyPropChange().
		/// </summary>
		/// <param name="propChangeInfo">Provides information about the object that raised the PropChange notification, the type of property, as well as other context information.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo)
		{
			// Notify all the subscribers of the change.
			//
			this.NotifyPropChange( PropertyIds.LeftImages, propChangeInfo );
		}
		#endregion OnSubObjectPropChanged

		#region ReadOnly
		/// <summary>
		/// Specifies whether or not this collection has been marked as read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion ReadOnly

		#region CloneFrom
		/// <summary>
		/// Items are added without change notifications, so apart from the Clear above, subscribers
		/// are not told about the copied items.
		/// </summary>
		internal void CloneFrom(ImagesCollection imagesClone)
		{
			// If this collection already contains some images, then just remove them.
			//
			if ( this.Count > 0 )
				this.Clear( );

			// If there are no items in the collection being cloned then just return here.
			//
			if ( 0 == imagesClone.Count )
				return;

			// Images are cloned so the two collections do not share Image instances; other objects
			// are shared by reference.
			for (int i = 0; i < imagesClone.Count; i++)
			{
				if ( !(imagesClone[i] is Image ) )
					this.InternalAdd(imagesClone[i]);
				else
					this.InternalAdd(((Image)imagesClone[i]).Clone());

			}
		}
		#endregion CloneFrom

		bool IList.Contains(object value)
		{
			return this.Contains( value );
		}

	}
	#endregion //ImagesCollection

	#region ImageEnumerator
	/// <summary>
	/// Enumerator used to enumerate images.
	/// </summary>
	public class ImageEnumerator : DisposableObjectEnumeratorBase
	{
		internal ImageEnumerator(ImagesCollection images) : base(images)
		{
		}

		/// <summary>
		/// Returns the current image.
		/// </summary>
		public object Current
		{
			get
			{
				return ((System.Collections.IEnumerator)this).Current;
			}
		}

	}
	#endregion //ImageEnumerator
}
