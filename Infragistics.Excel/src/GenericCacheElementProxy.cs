using System;

namespace Infragistics.Excel
{
	/// <summary>
	/// Base class for proxies that hold a reference to a shared cache element.
	/// </summary>
	internal class GenericCacheElementProxy : IDisposable
	{
		protected GenericCacheElement element;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="element">The element to reference.</param>
		public GenericCacheElementProxy(GenericCacheElement element)
		{
			// Every constructor adds one reference that Dispose or the finalizer must release
			// exactly once.
			element.AddRef();
			this.element = element;
		}
		
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="proxy">The proxy whose element is referenced.</param>
		public GenericCacheElementProxy(GenericCacheElementProxy proxy)
		{
			proxy.element.AddRef();
			this.element = proxy.element;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="cache">The cache whose default element is referenced.</param>
		public GenericCacheElementProxy(GenericCachedCollection cache)
		{
			cache.DefaultElement.AddRef();
			this.element = cache.DefaultElement;
		}

		/// <summary>
		/// Returns true if the element of this proxy is the default element
		/// </summary>
		public bool HasDefaultValue
		{
			// Compared by reference, so a format equal to the default but stored separately would
			// not count. FindExistingOrAddToCache prevents that duplicate.
			get{ return this.element == element.ParentCollection.DefaultElement; }
		}

		#region IDisposable Members

		protected void Dispose(bool suppressFinalize)
		{
			// Release our reference
			element.Release();
			// Nulling the element stops the finalizer from releasing it a second time.
			element = null;
			
			if (suppressFinalize)			
				GC.SuppressFinalize(this);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		#endregion

		~GenericCacheElementProxy()
		{
			if( element != null )
			{
				Dispose( false );
			}
		}

		/// <summary>
		/// Detaches from the shared element before a change. The clone has no references yet, and
		/// AfterSet moves it to an equal cached element or adds it.
		/// </summary>
		protected virtual void BeforeSet()
		{
			this.element.Release();
			this.element = (GenericCacheElement)this.element.Clone();
		}

		protected virtual void AfterSet()
		{
			this.element = this.element.FindExistingOrAddToCache();
			this.element.AddRef();
		}

		public void SetToElement(GenericCacheElement el)
		{
			// Release comes before AddRef, so reassigning the same element can drop its count to
			// zero and remove it from the cache first.
			this.element.Release();
			this.element = el.FindExistingOrAddToCache();
			this.element.AddRef();
		}
	}
}
