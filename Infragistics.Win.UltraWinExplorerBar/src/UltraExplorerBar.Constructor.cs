using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar
	{
		/// <summary>
		/// Creates an UltraExplorerBar with every property at the default that its Reset method restores, and
		/// no expand or collapse request waiting for a running animation.
		/// </summary>
		public UltraExplorerBar()
		{
			this.acceptsFocus = DefaultableBoolean.Default;
			this.animationEnabled = true;
			this.animationSpeed = AnimationSpeed.Medium;
			this.borderStyle = UIElementBorderStyle.Default;
			this.columnCount = 1;
			this.columnSpacing = 5;
			this.groupSpacing = 15;
			this.imageSizeLarge = new Size( 32, 32 );
			this.imageSizeSmall = new Size( 16, 16 );
			this.imageTransparentColor = Color.Transparent;
			this.scrollbars = ScrollbarStyle.Automatic;
			this.showDefaultContextMenu = true;
			this.stateButtonCheckStyle = StateButtonCheckStyle.DefaultForControlStyle;
			this.style = UltraExplorerBarStyle.ExplorerBar;
			this.useLargeGroupHeaderImages = DefaultableBoolean.Default;
			this.viewStyle = UltraExplorerBarViewStyle.Default;
			this.navigationAllowGroupReorder = true;
			this.navigationMaxGroupHeaders = -1;
			this.navigationCurrentGroupAreaMinHeight = DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT;
			this.cachedGroupHeaderImageSizeDirty = true;
			this.cachedNavigationOverflowButtonImageSizeDirty = true;
			this.animationQueuedExpandCollapseRequests = new Stack( );
		}
	}
}
