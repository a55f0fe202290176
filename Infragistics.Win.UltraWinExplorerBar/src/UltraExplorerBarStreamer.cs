/*
 * Carries an UltraExplorerBar's property values through .NET serialization. When saving, a
 * streamer built around a bar passes the SerializationInfo to that bar's SerializationHelper,
 * which writes the entries. When loading, the private constructor sets starting values and then
 * walks the entries by name, storing each one in a matching internal field. Nothing in this class
 * copies those fields back onto a bar, and a streamer built by deserializing has no bar of its
 * own.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using System.ComponentModel;

#endregion // Using Directives

namespace Infragistics.Win.UltraWinExplorerBar 
{
	/// <summary>
	/// A serializer component that provides serialization support for <see cref="UltraExplorerBar"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>UltraExplorerBarStreamer</b> component is used to provide serialization support for an <see cref="UltraExplorerBar"/>'s properties.</p>
	/// <para class="note"><b>Note:</b> UltraExplorerBar's state information is retrieved using the available <see cref="UltraExplorerBar"/> properties.</para>	
	/// <seealso cref="ISerializable"/>
	/// </remarks>
	[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
	[ Serializable( ) ]
	public sealed class UltraExplorerBarStreamer : ISerializable 
	{

		#region Member Variables

		/// <summary>
		/// Only GetObjectData touches this class. When explorerBar is null it writes nothing, and
		/// otherwise the bar's SerializationHelper fills the info.
		/// </summary>
		private UltraExplorerBar explorerBar;

		// Public Properties which need to be serialized
		internal	bool								animationEnabled;
		internal	AnimationSpeed						animationSpeed;
		internal	AppearanceHolder					appearanceHolder;
		internal	AppearancesCollection				appearances;		
		internal	UIElementBorderStyle				borderStyle;
		internal	int									columnCount;
		internal	int									columnSpacing;
		/// <summary>
		/// Holds the object read from the "Groups" entry, or null when no such entry was written.
		/// </summary>
		internal	UltraExplorerBarGroupsCollection	groups;
		internal	UltraExplorerBarGroupSettings		groupSettings;
		internal	int									groupSpacing;
		internal	System.Drawing.Size					imageSizeLarge;
		internal	System.Drawing.Size					imageSizeSmall;
		internal	System.Drawing.Color				imageTransparentColor;		
		internal	UltraExplorerBarItemSettings		itemSettings;
		internal	Margins								margins;
		/// <summary>
		/// Filled from the "Scrollbars" entry. The similarly named "ScrollBarLook" entry is a
		/// separate key and goes to scrollBarLook.
		/// </summary>
		internal	ScrollbarStyle						scrollbars;
		internal	bool								showDefaultContextMenu;
		internal	StateButtonCheckStyle				stateButtonCheckStyle;
		internal	UltraExplorerBarStyle				style;
		internal	DefaultableBoolean					useLargeGroupHeaderImages;
		internal	UltraExplorerBarViewStyle			viewStyle;

		// Added for changes to Explorer Bar Style.
		//
		internal	AppearanceHolder					navigationSplitterAppearanceHolder;
		internal	AppearanceHolder					navigationOverflowButtonAreaAppearanceHolder;
		/// <summary>
		/// Filled from the "NavigationMaxGroupHeaders" entry, whose name differs from this field's.
		/// It starts at -1 when that entry is absent.
		/// </summary>
		internal	int									maxNavigationGroupHeaders;		
		internal	int									navigationCurrentGroupAreaMinHeight;
		internal	bool								navigationCurrentGroupAreaHeaderVisible;
		internal	DefaultableBoolean					acceptsFocus;
		internal	bool								navigationAllowGroupReorder;
		internal	Infragistics.Win.UltraWinScrollBar.ScrollBarLook					scrollBarLook;
		internal	bool								useLargeNavigationOverflowButtonImages;
				
		#endregion // Member Variables
			
		#region Constructor

		/// <summary>
		/// The only place explorerBar is assigned. The deserializing constructor leaves it null, so
		/// if a deserialized streamer is serialized again, GetObjectData writes nothing.
		/// </summary>
		internal UltraExplorerBarStreamer( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}

		/// <summary>
		/// Reads what the control's SerializationHelper wrote. Entries that were not written (because
		/// they held their defaults) keep the defaults the control starts with.
		/// </summary>
		private UltraExplorerBarStreamer( SerializationInfo info, StreamingContext context )
		{
			// Starting values come first, so a missing entry leaves its field at that value. For
			// example, with no "ColumnCount" entry, columnCount stays 1. Fields not set here, such
			// as acceptsFocus, borderStyle and style, keep the language default: zero, false or
			// null.
			this.animationEnabled = true;
			this.animationSpeed = AnimationSpeed.Medium;
			this.columnCount = 1;
			this.columnSpacing = 5;
			this.groupSpacing = 15;
			this.imageSizeLarge = new Size( 32, 32 );
			this.imageSizeSmall = new Size( 16, 16 );
			this.imageTransparentColor = Color.Transparent;
			this.showDefaultContextMenu = true;
			this.stateButtonCheckStyle = StateButtonCheckStyle.DefaultForControlStyle;
			this.navigationAllowGroupReorder = true;
			// Starts at -1 unless a "NavigationMaxGroupHeaders" entry replaces it.
			this.maxNavigationGroupHeaders = -1;
			// Takes the control's own constant, so this default follows the control's default.
			this.navigationCurrentGroupAreaMinHeight = UltraExplorerBar.DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT;
			this.navigationCurrentGroupAreaHeaderVisible = true;

			// Every entry is visited. Each case writes only its own field, so the order of entries
			// does not matter. If a name appears twice, the later entry overwrites the earlier
			// one.
			foreach ( SerializationEntry e in info )
			{
				// Names are matched with ordinary case-sensitive string comparison. There is no
				// default case, so entries with unlisted names are skipped without error.
				switch ( e.Name )
				{
					case "AcceptsFocus" :
						// Each call receives the entry, the expected type and the field's current
						// value. The result is cast straight to the field's type, so a returned
						// object of another type throws InvalidCastException and stops the whole
						// constructor.
						this.acceptsFocus = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( DefaultableBoolean ), this.acceptsFocus );
						break;
					case "AnimationEnabled" :
						this.animationEnabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ), this.animationEnabled );
						break;
					case "AnimationSpeed" :
						this.animationSpeed = (AnimationSpeed)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( AnimationSpeed ), this.animationSpeed );
						break;
					case "Appearance" :
						// "Appearance" goes to appearanceHolder. The two navigation appearance
						// entries further down go to their own holders.
						this.appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( AppearanceHolder ), this.appearanceHolder );
						break;
					case "Appearances" :
						this.appearances = (AppearancesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( AppearancesCollection ), this.appearances );
						break;
					case "BorderStyle" :
						this.borderStyle = (UIElementBorderStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UIElementBorderStyle ), this.borderStyle );
						break;
					case "ColumnCount" :
						// The stored int is not range-checked here. Any value in the entry,
						// including zero or a negative number, is kept as is.
						this.columnCount = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( int ), this.columnCount );
						break;
					case "ColumnSpacing" :
						this.columnSpacing = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( int ), this.columnSpacing );
						break;
					case "Groups" :
						this.groups = (UltraExplorerBarGroupsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UltraExplorerBarGroupsCollection ), this.groups );
						break;
					case "GroupSettings" :
						this.groupSettings = (UltraExplorerBarGroupSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UltraExplorerBarGroupSettings ), this.groupSettings );
						break;
					case "GroupSpacing" :
						this.groupSpacing = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( int ), this.groupSpacing );
						break;
					case "ImageSizeLarge" :
						// Overwrites the 32 by 32 starting size only when an "ImageSizeLarge"
						// entry exists. "ImageSizeSmall" below does the same for the 16 by 16
						// size.
						this.imageSizeLarge = (System.Drawing.Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( System.Drawing.Size ), this.imageSizeLarge );
						break;
					case "ImageSizeSmall" :
						this.imageSizeSmall = (System.Drawing.Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( System.Drawing.Size ), this.imageSizeSmall );
						break;
					case "ImageTransparentColor" :
						this.imageTransparentColor = (System.Drawing.Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( System.Drawing.Color ), this.imageTransparentColor );
						break;
					case "ItemSettings" :
						this.itemSettings = (UltraExplorerBarItemSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UltraExplorerBarItemSettings ), this.itemSettings );
						break;
					case "Margins" :
						this.margins = (Margins)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( Margins ), this.margins );
						break;
					case "NavigationAllowGroupReorder" :
						this.navigationAllowGroupReorder = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ), this.navigationAllowGroupReorder );
						break;
					case "NavigationMaxGroupHeaders" :
						// The key here is "NavigationMaxGroupHeaders", not the field name.
						// Renaming the case string would make saved values stop loading, leaving
						// the field at -1.
						this.maxNavigationGroupHeaders = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( int ), this.maxNavigationGroupHeaders );
						break;
					case "NavigationCurrentGroupAreaMinHeight" :
						this.navigationCurrentGroupAreaMinHeight = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( int ), this.navigationCurrentGroupAreaMinHeight );
						break;
					case "NavigationCurrentGroupAreaHeaderVisible" :
						this.navigationCurrentGroupAreaHeaderVisible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ), this.navigationCurrentGroupAreaHeaderVisible );
						break;
					case "ScrollBarLook" :
						// "ScrollBarLook" and "Scrollbars" are distinct keys, so each entry
						// reaches only its own field.
						this.scrollBarLook = (Infragistics.Win.UltraWinScrollBar.ScrollBarLook)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarLook ), this.scrollBarLook );
						break;
					case "Scrollbars" :
						this.scrollbars = (ScrollbarStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( ScrollbarStyle ), this.scrollbars );
						break;
					case "ShowDefaultContextMenu" :
						this.showDefaultContextMenu = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ), this.showDefaultContextMenu );
						break;
					case "StateButtonCheckStyle" :
						this.stateButtonCheckStyle = (StateButtonCheckStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( StateButtonCheckStyle ), this.stateButtonCheckStyle );
						break;
					case "Style" :
						// Style has no starting value above, so when this entry is missing it
						// stays at the enum's zero value.
						this.style = (UltraExplorerBarStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UltraExplorerBarStyle ), this.style );
						break;
					case "UseLargeGroupHeaderImages" :
						this.useLargeGroupHeaderImages = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( DefaultableBoolean ), this.useLargeGroupHeaderImages );
						break;
					case "UseLargeNavigationOverflowButtonImages" :
						this.useLargeNavigationOverflowButtonImages = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ), this.useLargeNavigationOverflowButtonImages );
						break;
					case "ViewStyle" :
						this.viewStyle = (UltraExplorerBarViewStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UltraExplorerBarViewStyle ), this.viewStyle );
						break;
					case "NavigationSplitterAppearance" :
						// Uses the same AppearanceHolder path as "Appearance" but stores into a
						// separate field, so the three appearance entries never overwrite each
						// other.
						this.navigationSplitterAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( AppearanceHolder ), this.navigationSplitterAppearanceHolder );
						break;
					case "NavigationOverflowButtonAreaAppearance" :
						this.navigationOverflowButtonAreaAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( AppearanceHolder ), this.navigationOverflowButtonAreaAppearanceHolder );
						break;
				}
			}
		}

		#endregion // Constructor

		#region Methods

		/// <summary>
		/// Implemented explicitly, so it can be called only through the ISerializable interface, as
		/// the serialization machinery does.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// True for a streamer made by the deserializing constructor. In that case the info is
			// left empty rather than filled from a bar.
			if ( null == this.explorerBar )
				return;

			// All entry names and values written here come from the bar's helper. The case strings
			// in the deserializing constructor must match those names for the values to be read
			// back.
			this.explorerBar.SerializationHelper (info, context);
		}		

		#endregion // Methods

	}	
}
