/*
 * Reads list bar groups, items and their settings through reflection, so no compile-time reference
 * to that library is needed. A lazily created singleton finds each type by full name among the
 * assemblies loaded in the current AppDomain. It also caches the Type and PropertyInfo objects on
 * first access. The internal static getters call PropertyInfo.GetValue on the object passed in and
 * cast the result to the expected type.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Gets type and attrubite information from the UltraListbar assembly, when it is present.
    /// </summary>
	internal class UltraListbarTypeInfo
    {
		/// <summary>
		/// Singleton holding the cached reflection data, filled in by TypeInfo on first use.
		/// </summary>
		static UltraListbarTypeInfo typeInfo = null;

		/// <summary>
		/// A type that isn't found stays null, so each access runs the assembly search again until
		/// one is found.
		/// </summary>
		private Type listbarType = null;
		private Type groupType = null;
		private Type itemType = null;
	    
		/// <summary>
		/// Each PropertyInfo is looked up once from its declaring type and then reused for every
		/// GetValue call.
		/// </summary>
		PropertyInfo listbarNameProperty = null;
		PropertyInfo listbarLargeImageListProperty = null;
		PropertyInfo listbarSmallImageListProperty = null;
		PropertyInfo groupsProperty = null;
		PropertyInfo itemsProperty = null;
		PropertyInfo groupIndexProperty = null;
		PropertyInfo groupKeyProperty = null;
		PropertyInfo groupTextProperty = null;
		PropertyInfo groupStyleProperty = null;
		PropertyInfo itemAppearanceProperty = null;
		PropertyInfo itemIndexProperty = null;
		PropertyInfo itemKeyProperty = null;
		PropertyInfo itemLargeImageIndexProperty = null;
		PropertyInfo itemSmallImageIndexProperty = null;
		PropertyInfo itemTextProperty = null;
		PropertyInfo orientationProperty = null;

		/// <summary>
		/// Private, so instances come only from the TypeInfo property.
		/// </summary>
		private UltraListbarTypeInfo() { }
		
		/// <summary>
		/// Created on the first call of any static getter and kept for the life of the AppDomain.
		/// </summary>
		private static UltraListbarTypeInfo TypeInfo
		{ 
			get
			{
				if ( null == typeInfo )
					typeInfo = new UltraListbarTypeInfo();
				return typeInfo;
			}
		}

		/// <summary>
		/// The type name is matched exactly against Type.FullName in GetType below.
		/// </summary>
		private Type ListbarType
		{ 
			get
			{
				if ( null == listbarType )
					listbarType = GetType( "Infragistics.Win.UltraWinListBar.UltraListBar" );
				return listbarType;
			}
		}

		private Type GroupType
		{ 
			get
			{
				if ( null == groupType )
					groupType = GetType( "Infragistics.Win.UltraWinListBar.Group" );
				return groupType;
			}
		}

		private Type ItemType
		{ 
			get
			{
                if (null == itemType)
					itemType = GetType( "Infragistics.Win.UltraWinListBar.Item" );
				return itemType;
			}
		}

		/// <summary>
		/// Each property getter below follows the same pattern: it resolves the declaring type,
		/// calls GetProperty by name, and caches the result on the first non-null lookup.
		/// </summary>
		private PropertyInfo GroupIndexProperty
		{ 
			get
			{
				if ( null == groupIndexProperty )
                    groupIndexProperty = GroupType.GetProperty( "Index" );
				return groupIndexProperty;
			}
		}

		private PropertyInfo GroupKeyProperty
		{ 
			get
			{
				if ( null == groupKeyProperty )
                    groupKeyProperty = GroupType.GetProperty( "Key" );
				return groupKeyProperty;
			}
		}

		private PropertyInfo GroupsProperty
		{ 
			get
			{
				if ( null == groupsProperty )
                    groupsProperty = ListbarType.GetProperty( "Groups" );
				return groupsProperty;
			}
		}

		/// <summary>
		/// The group's style is read here as a boxed value and converted to an int by
		/// GetGroupStyle.
		/// </summary>
		private PropertyInfo GroupStyleProperty
		{
			get
			{
				if (null == groupStyleProperty )
                    groupStyleProperty = GroupType.GetProperty( "Style" );
				return groupStyleProperty;
			}
		}

		private PropertyInfo GroupTextProperty
		{ 
			get
			{
				if ( null == groupTextProperty )
                    groupTextProperty = GroupType.GetProperty( "Text" );
				return groupTextProperty;
			}
		}

		private PropertyInfo ItemAppearanceProperty
		{ 
			get
			{
				if ( null == itemAppearanceProperty )
					itemAppearanceProperty = ItemType.GetProperty( "Appearance" );
				return itemAppearanceProperty;
			}
		}

		private PropertyInfo ItemIndexProperty
		{ 
			get
			{
				if ( null == itemIndexProperty )
                    itemIndexProperty = ItemType.GetProperty( "Index" );
				return itemIndexProperty;
			}
		}

		private PropertyInfo ItemLargeImageIndexProperty
		{ 
			get
			{
				if ( null == itemLargeImageIndexProperty )
                    itemLargeImageIndexProperty = ItemType.GetProperty( "LargeImageIndex" );
				return itemLargeImageIndexProperty;
			}
		}

		private PropertyInfo ItemSmallImageIndexProperty
		{ 
			get
			{
				if ( null == itemSmallImageIndexProperty )
                    itemSmallImageIndexProperty = ItemType.GetProperty( "SmallImageIndex" );
				return itemSmallImageIndexProperty;
			}
		}

		private PropertyInfo ItemsProperty
		{ 
			get
			{
				if ( null == itemsProperty )
                    itemsProperty = GroupType.GetProperty( "Items" );
				return itemsProperty;
			}
		}

		private PropertyInfo ItemTextProperty
		{ 
			get
			{
				if ( null == itemTextProperty )
                    itemTextProperty = ItemType.GetProperty( "Text" );
				return itemTextProperty;
			}
		}

		private PropertyInfo ItemKeyProperty
		{ 
			get
			{
				if ( null == itemKeyProperty )
                    itemKeyProperty = ItemType.GetProperty( "Key" );
				return itemKeyProperty;
			}
		}

		private PropertyInfo ListbarLargeImageListProperty
		{ 
			get
			{
				if ( null == listbarLargeImageListProperty )
                    listbarLargeImageListProperty = ListbarType.GetProperty( "LargeImageList" );
				return listbarLargeImageListProperty;
			}
		}

		private PropertyInfo ListbarNameProperty
		{ 
			get
			{
				if ( null == listbarNameProperty )
                    listbarNameProperty = ListbarType.GetProperty( "Name" );
				return listbarNameProperty;
			}
		}

		private PropertyInfo ListbarSmallImageListProperty
		{ 
			get
			{
				if ( null == listbarSmallImageListProperty )
                    listbarSmallImageListProperty = ListbarType.GetProperty( "SmallImageList" );
				return listbarSmallImageListProperty;
			}
		}

		private PropertyInfo OrientationProperty
		{ 
			get
			{
				if (null == orientationProperty)
                    orientationProperty = ListbarType.GetProperty( "Orientation" );
				return orientationProperty;
			}
		}		

		/// <summary>
		/// GetValue is passed null index arguments because all these properties are non-indexed;
		/// the cast unboxes the result, so a null value would throw.
		/// </summary>
		internal static int GetGroupIndex( object group )
		{
			return (int) TypeInfo.GroupIndexProperty.GetValue( group, null );
		}

		internal static string GetGroupKey( object group )
		{
			return (string) TypeInfo.GroupKeyProperty.GetValue( group, null );
		}

		internal static ICollection GetGroups( object listbar )
		{
			return (ICollection) TypeInfo.GroupsProperty.GetValue( listbar, null );
		}

		internal static string GetGroupText( object group )
		{
			return (string) TypeInfo.GroupTextProperty.GetValue( group, null );
		}

		/// <summary>
		/// Unboxing to int works for an enum whose underlying type is int, so this returns the
		/// style's numeric value rather than the enum.
		/// </summary>
		internal static int GetGroupStyle( object group )
		{
			return (int) TypeInfo.GroupStyleProperty.GetValue( group, null );
		}

		/// <summary>
		/// A cast to AppearanceBase, so it also accepts derived appearance types.
		/// </summary>
		internal static AppearanceBase GetItemAppearance( object item )
		{
			return (AppearanceBase) TypeInfo.ItemAppearanceProperty.GetValue( item, null );
		}

		internal static int GetItemIndex( object item )
		{
			return (int) TypeInfo.ItemIndexProperty.GetValue( item, null );
		}

		internal static int GetItemLargeImageIndex( object item )
		{
			return (int) TypeInfo.ItemLargeImageIndexProperty.GetValue( item, null );
		}

		internal static string GetItemKey( object item )
		{
			return (string) TypeInfo.ItemKeyProperty.GetValue( item, null );
		}

		/// <summary>
		/// The items collection is handed back as a plain ICollection, so callers can only count
		/// and enumerate it.
		/// </summary>
		internal static ICollection GetItems( object group )
		{
			return (ICollection) TypeInfo.ItemsProperty.GetValue( group, null );
		}

		internal static int GetItemSmallImageIndex( object item )
		{
			return (int) TypeInfo.ItemSmallImageIndexProperty.GetValue( item, null );
		}

		internal static string GetItemText( object item )
		{
			return (string) TypeInfo.ItemTextProperty.GetValue( item, null );
		}

		internal static ImageList GetListbarLargeImageList( object listbar )
		{
			return (ImageList) TypeInfo.ListbarLargeImageListProperty.GetValue( listbar, null );
		}

		internal static string GetListbarName( object listbar )
		{
			return (string) TypeInfo.ListbarNameProperty.GetValue( listbar, null );
		}

		internal static ImageList GetListbarSmallImageList( object listbar )
		{
			return (ImageList) TypeInfo.ListbarSmallImageListProperty.GetValue( listbar, null );
		}

		/// <summary>
		/// Like GetGroupStyle, this returns the numeric value of the orientation enum.
		/// </summary>
		internal static int GetOrientation( object listbar )
		{
            return (int) TypeInfo.OrientationProperty.GetValue( listbar, null );
		}
		
		/// <summary>
		/// Overloads object.GetType() with a string parameter; the type properties above call this
		/// overload.
		/// </summary>
		private Type GetType( string typename )
		{
			// search all referenced assemblies for a type of the same name
			// If we find one, go no further.
			// If we don't find one return null;
			//
			Assembly[] assemblies = System.AppDomain.CurrentDomain.GetAssemblies();
			// Assemblies are checked in the order GetAssemblies returns them, and the first
			// exported type with a matching full name wins.
			foreach (Assembly assembly in assemblies)
			{
                try
                {
                    // Only public types are seen, so a non-public type with the same name is never
                    // matched.
                    Type[] types = assembly.GetExportedTypes();
                    foreach (Type type in types)
                    {
                        if (type.FullName == typename)
                        {
                            return type;
                        }
                    }
                }
                // GetExportedTypes can throw NotSupportedException.
                //
                catch ( NotSupportedException ex )
                {
                    // Only references the caught exception; the failing assembly, for example a
                    // dynamic one, is skipped and the search continues.
                    GC.KeepAlive( ex );
                }
			}
			// Reached when no loaded assembly exports the type; the caller caches nothing and will
			// search again.
			return null;
		}
	}
}
