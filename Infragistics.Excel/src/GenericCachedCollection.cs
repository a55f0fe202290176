/*
 * Keeps one shared instance per distinct value: each element is both key and value in a locked
 * hashtable, so Find returns the stored instance equal to a probe element. The constructor gives
 * the default element its parent and a reference but does not store it, so Values leaves it out.
 */
namespace Infragistics.Excel
{
	using System;
	using System.Collections;

	/// <summary>
	/// Cache of shared elements, keyed by their values.
	/// </summary>
	internal class GenericCachedCollection
	{
		#region Member Variables

		private GenericCacheElement defaultElement;
		private Hashtable			cache;
		private int					currentIndex;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public GenericCachedCollection(GenericCacheElement defaultElement)
		{
			cache = new Hashtable();
			currentIndex = 0;

			this.defaultElement = defaultElement;
			this.defaultElement.ParentCollection = this;
			this.defaultElement.AddRef();
		}

		#endregion

		#region Public 

		public GenericCacheElement DefaultElement
		{
			get
			{
				return this.defaultElement;
			}
		}

		public ICollection Values
		{
			get
			{
				return cache.Values;
			}
		}

		public void Remove(GenericCacheElement el)
		{
			lock ( cache )
			{
				cache.Remove( el );
			}
		}

		public GenericCacheElement Find(GenericCacheElement el)
		{
			lock ( cache )
			{
				return (GenericCacheElement)cache[el];
			}
		}

		public void Add(GenericCacheElement el)
		{
			lock ( cache )
			{
				// Indexes run 0, 1, 2 in add order, and Remove does not lower currentIndex, so an
				// index is not handed out twice.
				el.Index = currentIndex;
				currentIndex++;

				// Hashtable.Add throws if an equal element is already stored.
				cache.Add(el, el);
			}
		}

		#endregion
	}
}
