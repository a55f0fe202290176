#region Using directives

using System;

#endregion
namespace Infragistics.Shared
{
	/// <summary>
	/// Attribute that is applied to a type that supports the IUltraPropertyPage  interface.
	/// </summary>
	/// <remarks>
	/// 	<para class="body">This attribute is primarily used by the UltraPropertyPageExplorer and UltraPropertyPageDialog
	/// to get the <see cref="UltraPropertyControlType"/> that will be displayed. As such, an instance of this attribute should
	/// be specified for the <see cref="UltraPropertyControlType"/>.</para>
	/// 	<para class="body">If specified, as opposed to an actual type, the string specified in the constructor should be the fully qualified type name (ns.class)
	/// of the propertycontrol being used. This type must be participating in an ultra component, either the form triggering the propertydialog
	/// in the case of a component not in an extender provider, or component which has created the ultra extender provider, in the case
	/// of an extender property page.
	/// </para>
	/// </remarks>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true )]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class UltraPropertyPageAttribute : System.Attribute
	{
		#region Member Variables
		private System.Type ultraPropControlType;
		private string propControlTypeName;
		private string tabCaption;
		#endregion

		#region Constructors


		/// <summary>
		/// Create a new <see cref="UltraPropertyPageAttribute"/> initalized with the specified caption for 
		/// the tab page and ultraPropControlType
		/// </summary>
		/// <param name="tabCaption">The property page caption. If this value is null, the empty string "" is used.</param>
		/// <param name="ultraPropControlType">The UltraPropertyControlType whose <see cref="IUltraPropertyPage.ApplyChanges"/> method will
		/// be called on an <see cref="UltraPropertyPageBase.Dirty"/> notification. Must not be null.</param>
		/// <exception cref="System.ArgumentNullException">Throw if the UltraPropertyControlType is null</exception>
		/// <exception cref="System.ArgumentException">Throw if the type does not implement the IUltraPropertyPage interface</exception>
		public UltraPropertyPageAttribute( string tabCaption,
			Type ultraPropControlType) 
		{
			// Only the Type constructor validates its argument. The string constructor accepts any
			// name and keeps a null caption as null.
			if ( ultraPropControlType == null)
				throw new System.ArgumentNullException( );

			// IsSubclassOf excludes UltraPropertyPageBase itself, so the type must be a strict
			// subclass.
			if (!ultraPropControlType.IsSubclassOf(typeof(UltraPropertyPageBase)))
				throw new System.ArgumentException(SR.GetString("LE_ArgumentException_20"));

			this.tabCaption = tabCaption == null ? string.Empty : tabCaption;
			this.ultraPropControlType = ultraPropControlType;
		}
	
		/// <summary>
		/// Create a new <see cref="UltraPropertyPageAttribute"/> initalized with the specified caption for 
		/// the tab page and type name
		/// </summary>
		/// <param name="ultraPropControlType">The UltraPropertyControlType whose <see cref="IUltraPropertyPage.ApplyChanges"/> method will
		/// be called on an <see cref="UltraPropertyPageBase.Dirty"/> notification. Must not be null.</param>
		/// <param name="tabCaption">The property page caption. If this value is null, the empty string "" is used.</param>
		public UltraPropertyPageAttribute( string tabCaption,
			string ultraPropControlType )
		{
			// Only the name is kept here, so UltraPropertyControlType stays null for attributes
			// built this way.
			this.propControlTypeName = ultraPropControlType;
			this.tabCaption = tabCaption;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the type of ultra property control that will be displayed on the page
		/// </summary>
		public System.Type UltraPropertyControlType
		{
			get
			{
				return this.ultraPropControlType;
			}
		}

		/// <summary>
		/// Gets the caption for the property page's tab
		/// </summary>
		public virtual string TabCaption
		{
			get
			{
				return this.tabCaption;
			}
		}

		#endregion // Public Properties	
	
		#region Internal/Private Properties

		internal string PropertyPageTypeName
		{
			get
			{
				// A real type takes precedence. Its FullName has the "Namespace.Class" form that
				// the remarks above ask for in string names.
				if ( this.ultraPropControlType != null )
					return this.ultraPropControlType.FullName;
				
				return this.propControlTypeName;
			}
		}

		#endregion
	
		
	
		
	
	}

	#region LocalizedUltraPropertyPageAttribute
	/// <summary>
	/// Localizes the UltraPropertyPageAttribute
	/// </summary> 
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true )]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		
		/// <summary>
		/// Create a new <see cref="LocalizedUltraPropertyPageAttribute"/> initalized with the specified caption for 
		/// the tab page and ultraPropControlType
		/// </summary>
		/// <param name="tabCaption">The property page caption. If this value is null, the empty string "" is used.</param>
		/// <param name="ultraPropControlType">The UltraPropertyControlType whose <see cref="IUltraPropertyPage.ApplyChanges"/> method will
		/// be called on an <see cref="UltraPropertyPageBase.Dirty"/> notification. Must not be null.</param>
		/// <exception cref="System.ArgumentNullException">Throw if the UltraPropertyControlType is null</exception>
		/// <exception cref="System.ArgumentException">Throw if the type does not implement the IUltraPropertyPage interface</exception>
		public LocalizedUltraPropertyPageAttribute( string tabCaption,
			Type ultraPropControlType) : base ( tabCaption, ultraPropControlType )
		{
		}
	
		/// <summary>
		/// Create a new <see cref="LocalizedUltraPropertyPageAttribute"/> initalized with the specified caption for 
		/// the tab page and type name
		/// </summary>
		/// <param name="ultraPropControlType">The UltraPropertyControlType whose <see cref="IUltraPropertyPage.ApplyChanges"/> method will
		/// be called on an <see cref="UltraPropertyPageBase.Dirty"/> notification. Must not be null.</param>
		/// <param name="tabCaption">The property page caption. If this value is null, the empty string "" is used.</param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption,
			string ultraPropControlType ) : base( tabCaption, ultraPropControlType )
		{
		}


		/// <summary>
		/// Gets the caption for the property page
		/// </summary> 
		public override string TabCaption
		{
			get
			{
				// The stored caption is treated as a resource key and looked up on every read,
				// without caching. A null caption from the string constructor is passed into the
				// lookup.
				return SR.GetUncustomizedString( null, base.TabCaption );
			}
		}
	}
   #endregion //LocalizedUltraPropertyPageAttribute
}
