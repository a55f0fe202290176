/*
 * Carries UltraToolbarsManager settings through .NET runtime serialization in both directions. An
 * instance built by the internal constructor around a manager hands the SerializationInfo to the
 * manager's SerializationHelper in GetObjectData. An instance built by the runtime through the
 * private constructor reads each entry by name into its internal fields, and any field whose entry
 * is absent keeps its fixed default. Such an instance has no manager, so it writes nothing if
 * serialized again. The name-to-code lookup table is static and is built during the first
 * deserialization.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Shared;

using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{

	/// <summary>
	/// This is necessary to make sure that serialization is handled when 
	/// the parent has a custom non-serializable Surrogate that takes precedence over
	/// the 'Surrogate' that is the UltraToolbarsManager itself.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Advanced), Serializable]
	public sealed class UltraToolbarsStreamer : ISerializable
	{
		/// <summary>
		/// In-memory codes used only to dispatch entries in the switch below. Entries are matched
		/// by their name strings, and this class never writes these numbers out.
		/// </summary>
		private enum PropertyCode
		{
			Appearance = 0,
			Appearances = 1,
			AlwaysShowFullMenus = 2,
			DockAreaAppearance = 3,
			DockAreaVerticalAppearance = 4,
			FloatingToolbarFadeDelay = 5,
			ImageTransparentColor = 6,
			LockToolbars = 7,
			MdiMergeable = 8,
			MenuAnimationStyle = 9,
			MenuSettings = 10,
			MergedTools = 11,
			OptionSets = 12,
			RightAlignedMenus = 13,
			ShowFontNamesInFont = 14,
			ShowFullMenusDelay = 15,
			ShowMenuShadows = 16,
			ShowQuickCustomizeButton = 17,
			ShowShortcutsInToolTips = 18,
			ShowToolTips = 19,
			Style = 20,
			Toolbars = 21,
			Tools = 22,
			UseLargeImagesOnMenu = 23,
			UseLargeImagesOnToolbar = 24
		}

		/// <summary>
		/// Shared by every deserializing instance. It maps an entry name to its PropertyCode, and
		/// the match is case-sensitive.
		/// </summary>
		private static Hashtable propertyIdsHashTable = null;

		/// <summary>
		/// Set only by the internal constructor, so it is null on deserialized instances.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;

		/// <summary>
		/// The fields from here down hold deserialized values. Reference-typed fields stay null and
		/// value-typed fields keep their initializers when the stream lacks their entry.
		/// </summary>
		internal AppearanceHolder appearanceHolder = null;

		internal AppearanceHolder dockAreaAppearanceHolder = null;
		internal AppearanceHolder dockAreaVerticalAppearanceHolder = null;
		internal AppearancesCollection appearances = null;
		internal bool alwaysShowFullMenus = false;
		internal int floatingToolbarFadeDelay = 0;
		internal Color imageTransparentColor = Color.Transparent;
		internal bool lockToolbars = false; 
		internal bool mdiMergeable = true;
		internal MenuAnimationStyle menuAnimationStyle = MenuAnimationStyle.None;
		internal MenuSettings menuSettings = null;		
		internal MergedToolsCollection mergedTools = null;
		internal OptionSetsCollection optionSets = null;
		internal DefaultableBoolean rightAlignedMenus = DefaultableBoolean.Default;
		internal bool showFontNamesInFont = true;
		internal int showFullMenusDelay = 5000;
		internal DefaultableBoolean showMenuShadows = DefaultableBoolean.Default;
		internal bool showQuickCustomizeButton = true;
		internal bool showShortcutsInToolTips = false;
		internal bool showToolTips = true;
		internal ToolbarStyle style = ToolbarStyle.OfficeXP;
		internal ToolbarsCollection toolbars = null;
		internal RootToolsCollection tools = null;
		internal bool useLargeImagesOnMenu = false;
		internal bool useLargeImagesOnToolbar = false;
		

		/// <summary>
		/// Used for writing: the manager supplies the data, so none of the value fields are filled.
		/// </summary>
		internal UltraToolbarsStreamer( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}	

		/// <summary>
		/// Called by the serialization runtime with the stream's name/value entries.
		/// </summary>
		private UltraToolbarsStreamer( SerializationInfo info, StreamingContext context )
		{
			#region HashTableInit
			// Built only while the static field is null, so later deserializations reuse the
			// table.
			if ( propertyIdsHashTable == null )
			{
				// A capacity of 52 at load factor 0.5 holds the 25 names below without growing.
				System.Collections.Hashtable	hashTable = new System.Collections.Hashtable( 52, 0.5f );
				hashTable.Add("Appearance", PropertyCode.Appearance);
				hashTable.Add("Appearances", PropertyCode.Appearances);
				hashTable.Add("AlwaysShowFullMenus", PropertyCode.AlwaysShowFullMenus);
				hashTable.Add("DockAreaAppearance", PropertyCode.DockAreaAppearance);
				hashTable.Add("DockAreaVerticalAppearance", PropertyCode.DockAreaVerticalAppearance);
				hashTable.Add("FloatingToolbarFadeDelay", PropertyCode.FloatingToolbarFadeDelay);
				hashTable.Add("ImageTransparentColor", PropertyCode.ImageTransparentColor);
				hashTable.Add("LockToolbars", PropertyCode.LockToolbars);
				hashTable.Add("MdiMergeable", PropertyCode.MdiMergeable);
				hashTable.Add("MenuAnimationStyle", PropertyCode.MenuAnimationStyle);
				hashTable.Add("MenuSettings", PropertyCode.MenuSettings);
				hashTable.Add("MergedTools", PropertyCode.MergedTools);
				hashTable.Add("OptionSets", PropertyCode.OptionSets);
				hashTable.Add("RightAlignedMenus", PropertyCode.RightAlignedMenus);
				hashTable.Add("ShowFontNamesInFont", PropertyCode.ShowFontNamesInFont);
				hashTable.Add("ShowFullMenusDelay", PropertyCode.ShowFullMenusDelay);
				hashTable.Add("ShowMenuShadows", PropertyCode.ShowMenuShadows);
				hashTable.Add("ShowQuickCustomizeButton", PropertyCode.ShowQuickCustomizeButton);
				hashTable.Add("ShowShortcutsInToolTips", PropertyCode.ShowShortcutsInToolTips);
				hashTable.Add("ShowToolTips", PropertyCode.ShowToolTips);
				hashTable.Add("Style", PropertyCode.Style);
				hashTable.Add("Toolbars", PropertyCode.Toolbars);
				hashTable.Add("Tools", PropertyCode.Tools);
				hashTable.Add("UseLargeImagesOnMenu", PropertyCode.UseLargeImagesOnMenu);
				hashTable.Add("UseLargeImagesOnToolbar", PropertyCode.UseLargeImagesOnToolbar);
				// The table is filled in a local and stored only when complete, so the static
				// field never refers to a partly filled table.
				propertyIdsHashTable = hashTable;
			}
			#endregion HashTableInit
			// Restates each field initializer, so every property the stream omits ends with
			// exactly these values.
			this.toolbarsManager = null;
			this.appearanceHolder = null;
			this.dockAreaAppearanceHolder = null; 
			this.dockAreaVerticalAppearanceHolder = null; 
			this.appearances = null; 
			this.alwaysShowFullMenus = false; 
			this.floatingToolbarFadeDelay = 0; 
			this.imageTransparentColor = Color.Transparent;
			this.lockToolbars = false; 
			this.mdiMergeable = true;
			this.menuAnimationStyle = MenuAnimationStyle.None;
			this.menuSettings = null; 		
			this.mergedTools = null; 
			this.optionSets = null;
			this.rightAlignedMenus = DefaultableBoolean.Default;
			this.showFontNamesInFont = true; 
			this.showFullMenusDelay = 5000;
			this.showMenuShadows = DefaultableBoolean.Default;
			this.showQuickCustomizeButton = true; 
			this.showShortcutsInToolTips = false; 
			this.showToolTips = true; 
			this.style = ToolbarStyle.OfficeXP; 
			this.toolbars = null; 
			this.tools = null; 
			this.useLargeImagesOnMenu = false; 
			this.useLargeImagesOnToolbar = false; 
		
			// SerializationInfo - Enumerate through serialized entries
			SerializationInfoEnumerator	enumerator = info.GetEnumerator();
			// Walks the entries in stream order. If a name appears twice, the later value
			// overwrites the earlier one.
			while( enumerator.MoveNext() )
			{
				SerializationEntry	serializationEntry = enumerator.Current;

				if ( serializationEntry.Name == null )
					continue;

				// A name missing from the table yields null and the entry is skipped. Example:
				// entries ShowFullMenusDelay = 3000 and an unlisted name leave showFullMenusDelay
				// at 3000 and ignore the other entry, and showToolTips keeps true.
				object propertyCode = propertyIdsHashTable[serializationEntry.Name];

				if ( propertyCode == null )
					continue;

				// The boxed code from the table is unboxed to PropertyCode. Each case casts the
				// result of DeserializeProperty to its field's type.
				switch ( (PropertyCode)propertyCode )
				{
					case PropertyCode.Appearance:
						// Reference-typed properties pass null as the third argument, while
						// value-typed ones pass the field's current default value.
						appearanceHolder= (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( AppearanceHolder ), null ) ;
						break;
					case PropertyCode.Appearances:
						appearances= (AppearancesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( AppearancesCollection ), null ) ;
						break;
					case PropertyCode.AlwaysShowFullMenus:
						alwaysShowFullMenus= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), alwaysShowFullMenus ) ;
						break;
					case PropertyCode.DockAreaAppearance:
						dockAreaAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( AppearanceHolder ), null ) ;
						break;
					case PropertyCode.DockAreaVerticalAppearance:
						dockAreaVerticalAppearanceHolder= (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( AppearanceHolder ), null ) ;
						break;
					case PropertyCode.FloatingToolbarFadeDelay:
						floatingToolbarFadeDelay= (System.Int32)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Int32 ), floatingToolbarFadeDelay ) ;
						break;
					case PropertyCode.ImageTransparentColor:
						imageTransparentColor= (System.Drawing.Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Drawing.Color ), imageTransparentColor ) ;
						break;
					case PropertyCode.LockToolbars:
						lockToolbars= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), lockToolbars ) ;
						break;
					case PropertyCode.MdiMergeable:
						mdiMergeable= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), mdiMergeable ) ;
						break;
					case PropertyCode.MenuAnimationStyle:
						menuAnimationStyle= (Infragistics.Win.UltraWinToolbars.MenuAnimationStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( Infragistics.Win.UltraWinToolbars.MenuAnimationStyle ), menuAnimationStyle ) ;
						break;
					case PropertyCode.MenuSettings:
						menuSettings= (MenuSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( MenuSettings ), null ) ;
						break;
					case PropertyCode.MergedTools:
						mergedTools= (MergedToolsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( MergedToolsCollection ), null ) ;
						break;
					case PropertyCode.OptionSets:
						optionSets= (OptionSetsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( OptionSetsCollection ), null ) ;
						break;
					case PropertyCode.RightAlignedMenus:
						rightAlignedMenus= (Infragistics.Win.DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( Infragistics.Win.DefaultableBoolean ), rightAlignedMenus ) ;
						break;
					case PropertyCode.ShowFontNamesInFont:
						showFontNamesInFont= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), showFontNamesInFont ) ;
						break;
					case PropertyCode.ShowFullMenusDelay:
						showFullMenusDelay= (System.Int32)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Int32 ), showFullMenusDelay ) ;
						break;
					case PropertyCode.ShowMenuShadows:
						showMenuShadows= (Infragistics.Win.DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( Infragistics.Win.DefaultableBoolean ), showMenuShadows ) ;
						break;
					case PropertyCode.ShowQuickCustomizeButton:
						showQuickCustomizeButton= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), showQuickCustomizeButton ) ;
						break;
					case PropertyCode.ShowShortcutsInToolTips:
						showShortcutsInToolTips= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), showShortcutsInToolTips ) ;
						break;
					case PropertyCode.ShowToolTips:
						showToolTips= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), showToolTips ) ;
						break;
					case PropertyCode.Style:
						style= (Infragistics.Win.UltraWinToolbars.ToolbarStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( Infragistics.Win.UltraWinToolbars.ToolbarStyle ), style ) ;
						break;
					case PropertyCode.Toolbars:
						toolbars= (ToolbarsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( ToolbarsCollection ), null ) ;
						break;
					case PropertyCode.Tools:
						tools= (RootToolsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( RootToolsCollection ), null ) ;
						break;
					case PropertyCode.UseLargeImagesOnMenu:
						useLargeImagesOnMenu= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), useLargeImagesOnMenu ) ;
						break;
					case PropertyCode.UseLargeImagesOnToolbar:
						useLargeImagesOnToolbar= (System.Boolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry,  typeof( System.Boolean ), useLargeImagesOnToolbar ) ;
						break;
					// Each of the table's 25 codes has a case above, so this branch runs only for
					// a code added to the table without one.
					default:
						break;
				}
			}
		}	

		/// <summary>
		/// Implemented explicitly, so it is reached only through the ISerializable interface, which
		/// the runtime uses when writing.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// A deserialized instance has no manager and adds no entries to info.
			if ( this.toolbarsManager == null )
				return;

			// The manager chooses which entries to write. The private constructor reads back only
			// the names listed in its table.
			this.toolbarsManager.SerializationHelper( info, context );
		}
	}
}
