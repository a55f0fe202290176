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
		internal	UltraExplorerBarGroupsCollection	groups;
		internal	UltraExplorerBarGroupSettings		groupSettings;
		internal	int									groupSpacing;
		internal	System.Drawing.Size					imageSizeLarge;
		internal	System.Drawing.Size					imageSizeSmall;
		internal	System.Drawing.Color				imageTransparentColor;		
		internal	UltraExplorerBarItemSettings		itemSettings;
		internal	Margins								margins;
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
		internal	int									maxNavigationGroupHeaders;		
		internal	int									navigationCurrentGroupAreaMinHeight;
		internal	bool								navigationCurrentGroupAreaHeaderVisible;
		internal	DefaultableBoolean					acceptsFocus;
		internal	bool								navigationAllowGroupReorder;
		internal	Infragistics.Win.UltraWinScrollBar.ScrollBarLook					scrollBarLook;
		internal	bool								useLargeNavigationOverflowButtonImages;
				
		#endregion // Member Variables
			
		#region Constructor

		internal UltraExplorerBarStreamer( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}

		#endregion // Constructor

		#region Methods

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			if ( null == this.explorerBar )
				return;

			this.explorerBar.SerializationHelper (info, context);
		}		

		#endregion // Methods

	}	
}
