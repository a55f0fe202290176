using System;
using System.Threading;

namespace Infragistics.Excel
{
	/// <summary>
	/// Reference-counted element stored in a GenericCachedCollection.
	/// </summary>
	internal class GenericCacheElement : ICloneable
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentCollection">The collection that holds this element.</param>
		public GenericCacheElement(GenericCachedCollection parentCollection)
		{
			this.parentCollection = parentCollection;
			this.referenceCounter = 0;
		}

		#region Clone

		/// <summary>
		/// Clone method that derived classes must override.
		/// </summary>
		public virtual Object Clone()
		{
			// Every cached element type must override Clone, because proxies clone before each
			// change.
			throw new Exception("Internal: Must override Clone() in derived class");
		}

		#endregion // Clone

		#region ParentCollection

		public GenericCachedCollection ParentCollection
		{
			get{ return this.parentCollection; }
			set{ parentCollection = value; }
		}

		#endregion // ParentCollection

		#region Index

		/// <summary>
		/// Index of the element.
		/// </summary>
		internal int Index
		{
			get{ return this.index; }
			set{ index = value; }
		}

		#endregion //Index

		#region referenceCounter functions

		public void AddRef()
		{
			
			// One lock on the type serializes reference counts for all elements across all
			// collections.
			Monitor.Enter(typeof(GenericCacheElement));
			try
			{
				referenceCounter++;
			}
			finally
			{
				Monitor.Exit(typeof(GenericCacheElement));
			}
		}

		public void Release()
		{
			Monitor.Enter(typeof(GenericCacheElement));
			try
			{
				referenceCounter--;
				// Removal happens only on the exact transition to zero. A further Release makes
				// the count negative and does not remove the element again.
				if( referenceCounter == 0 )
				{
					parentCollection.Remove(this);
				}
			}
			finally
			{
				Monitor.Exit(typeof(GenericCacheElement));
			}
		}

		#endregion //referenceCounter functions

		/// <summary>
		/// This method will return the item with the same value that this element has if it exists in the cache, otherwise
		/// it will add this element to the cache and return a reference to itself.
		/// </summary>
		/// <returns>The cached element equal to this one.</returns>
		public GenericCacheElement FindExistingOrAddToCache()
		{
			// Find depends on the derived Equals and GetHashCode. An equal element already cached
			// is returned, so callers must AddRef the result.
			GenericCacheElement existingElement = parentCollection.Find(this);

			if(existingElement != null)
				return existingElement;
			else
			{
				parentCollection.Add(this);
				return this;
			}
		}

		// GetHashCode and Equals methods will need to be overrided in each derived class according to the information stored.
		#region GetHashCode

		public override int GetHashCode()
		{
			// Base hash and equality throw, so only derived types with value semantics can be
			// cached.
			throw new Exception("Internal: Must override GetHashCode() in derived class");
		}
		#endregion //GetHashCode

		#region Equals
		public override bool Equals(object obj)
		{
			throw new Exception("Internal: Must override Equals(object) in derived class");
		}
		#endregion //Equals

		private int index;
		private GenericCachedCollection parentCollection;
		private int referenceCounter;
	} // GenericCacheElement
}
