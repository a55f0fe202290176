#region Using directives

using System;
using System.ComponentModel;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The dock within container converter class.
	/// </summary>
	public class DockWithinContainerConverter : ReferenceConverter
	{
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="type">The type.</param>
		public DockWithinContainerConverter( Type type ) : base( type ) 
		{
		}
		
		/// <summary>
		/// The is value allowed method.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="value">The value.</param>
		/// <returns>A value indicating whether the specified value is allowed or not.</returns>
		protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
		{
			// context.Instance is only read as the manager; a null context would throw here.
			UltraToolbarsManager mgr = context.Instance as UltraToolbarsManager;
			
			// When the instance is not a toolbars manager, only null counts as allowed.
			if ( null != mgr )
				return mgr.CanControlBeDockWithinContainer( value, true );
			else
				return null == value;
		}
	}
}
