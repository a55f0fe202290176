using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The control's accessible objects and their child indexes, the navigation pane's group neighbours,
	/// the image sizes of group headers and overflow buttons, and the rectangle an animation covers.
	/// </summary>
	public partial class UltraExplorerBar
	{
		private UIElement quickCustomizeButtonAccessibleElement;
		private UIElement splitterBarAccessibleElement;
		private UIElement scrollBarAccessibleElement;

		#region Accessibility

		/// <summary>
		/// Returns the accessible object that represents the control.
		/// </summary>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new ExplorerBarAccessibleObject( this );
		}

		/// <summary>
		/// Returns a new accessible object that represents the specified item.
		/// </summary>
		protected internal virtual AccessibleObject CreateExplorerBarItemAccessibilityInstance( UltraExplorerBarItem item )
		{
			return new UltraExplorerBarItem.ExplorerBarItemAccessibleObject( item ).AccessibleObject;
		}

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			if ( this.IsHandleCreated )
				this.AccessibilityNotifyClients( accEvent, childID );
		}

		internal int GetAccessibleIndex( UltraExplorerBarGroup group )
		{
			return group == null ? -1 : this.GetAccessibleIndex( group.AccessibilityObject );
		}

		internal int GetAccessibleIndex( UltraExplorerBarItem item )
		{
			return item == null ? -1 : this.GetAccessibleIndex( item.AccessibilityObject );
		}

		internal int GetQuickCustomizeAccessibleIndex()
		{
			return this.GetAccessibleIndex( this.QuickCustomizeButtonAccessibleObject );
		}

		// The position of the object among the children of the control's accessible object, or -1.
		private int GetAccessibleIndex( AccessibleObject accessibleObject )
		{
			if ( accessibleObject == null )
				return -1;

			AccessibleObject parent = this.AccessibilityObject;
			int count = parent.GetChildCount();

			for ( int i = 0; i < count; i++ )
			{
				if ( parent.GetChild( i ) == accessibleObject )
					return i;
			}

			return -1;
		}

		internal AccessibleObject QuickCustomizeButtonAccessibleObject
		{
			get
			{
				UIElement element = this.UIElement == null ? null : this.UIElement.GetDescendant( typeof( NavigationOverflowQuickCustomizeButtonUIElement ) );

				if ( element == null )
					return null;

				if ( element != this.quickCustomizeButtonAccessibleElement )
				{
					this.quickCustomizeButtonAccessibleElement = element;
					this.quickCustomizeButtonAccessibleObject = new NavigationQuickCustomizeButtonAccessibleObject( element );
				}

				return this.quickCustomizeButtonAccessibleObject;
			}
		}

		internal AccessibleObject SplitterBarAccessibleObject
		{
			get
			{
				UIElement element = this.UIElement == null ? null : this.UIElement.GetDescendant( typeof( NavigationSplitterBarUIElement ) );

				if ( element == null )
					return null;

				if ( element != this.splitterBarAccessibleElement )
				{
					this.splitterBarAccessibleElement = element;
					this.splitterBarAccessibleObject = new NavigationSplitterBarAccessibleObject( element );
				}

				return this.splitterBarAccessibleObject;
			}
		}

		internal AccessibleObject ScrollBarAccessibleObject
		{
			get
			{
				UIElement element = this.UIElement == null ? null : this.UIElement.GetDescendant( typeof( ScrollBarUIElement ) );

				if ( element == null )
					return null;

				if ( element != this.scrollBarAccessibleElement )
				{
					this.scrollBarAccessibleElement = element;
					this.scrollBarAccessibleObject = element.AccessibilityInstance ?? new UIElementAccessibleObject( element, AccessibleRole.ScrollBar, null );
				}

				return this.scrollBarAccessibleObject;
			}
		}

		// Above the overflow buttons lies the last group that shows a header or, when none does, the
		// splitter bar.
		internal AccessibleObject GetAccessibleObjectAboveOverflowArea()
		{
			UltraExplorerBarGroup lastGroupWithHeader = this.GetLastNavigationGroupWithHeader();

			if ( lastGroupWithHeader != null )
				return lastGroupWithHeader.AccessibilityObject;

			return this.SplitterBarAccessibleObject;
		}

		/// <summary>
		/// The accessible object for the UltraExplorerBar.
		/// </summary>
		protected partial class ExplorerBarAccessibleObject
		{
			private UltraExplorerBar explorerBar;

			/// <summary>
			/// Initializes a new instance for the specified control.
			/// </summary>
			/// <param name="explorerBar">The control that the object represents.</param>
			public ExplorerBarAccessibleObject( UltraExplorerBar explorerBar ) : base( explorerBar )
			{
				this.explorerBar = explorerBar;
			}

			// The accessible object of the contained control that holds the focus, or null.
			private AccessibleObject GetFocusedChildControl()
			{
				foreach ( Control control in this.explorerBar.Controls )
				{
					if ( control.ContainsFocus )
						return control.AccessibilityObject;
				}

				return null;
			}
		}

		#endregion // Accessibility

		#region Group navigation

		internal bool IsLastVisibleGroup( UltraExplorerBarGroup group )
		{
			return group != null && group.VisibleIndex >= 0 && group.VisibleIndex == this.VisibleGroups.Count - 1;
		}

		// The visible group after the specified one, or null after the last.
		internal UltraExplorerBarGroup GetNextVisibleGroup( UltraExplorerBarGroup group )
		{
			if ( group == null || group.VisibleIndex < 0 || group.VisibleIndex + 1 >= this.VisibleGroups.Count )
				return null;

			return this.VisibleGroups[ group.VisibleIndex + 1 ];
		}

		// In navigation pane style the first groups show headers, the rest overflow buttons. This is
		// the last group with a header, or null when no group shows one.
		internal UltraExplorerBarGroup GetLastNavigationGroupWithHeader()
		{
			int headerCount = Math.Min( this.Metrics.NavigationPane.NavigationGroupHeaderCount, this.VisibleGroups.Count );

			if ( headerCount <= 0 )
				return null;

			return this.VisibleGroups[ headerCount - 1 ];
		}

		// The first group shown as an overflow button, or null when there is no overflow button.
		internal UltraExplorerBarGroup GetFirstOverflowGroup()
		{
			if ( this.Metrics.NavigationPane.NavigationOverflowButtonCount == 0 )
				return null;

			int index = Math.Max( this.Metrics.NavigationPane.NavigationGroupHeaderCount, 0 );

			if ( index >= this.VisibleGroups.Count )
				return null;

			return this.VisibleGroups[ index ];
		}

		#endregion // Group navigation

		#region Image sizes

		/// <summary>
		/// The size of the images in group headers: the large image size when large header images are
		/// used, else the small one.
		/// </summary>
		internal Size GroupHeaderImageSize
		{
			get
			{
				if ( this.cachedGroupHeaderImageSizeDirty || this.cachedGroupHeaderImageSize.IsEmpty )
				{
					this.cachedGroupHeaderImageSize = this.UseLargeGroupHeaderImagesResolved ? this.ImageSizeLarge : this.ImageSizeSmall;
					this.cachedGroupHeaderImageSizeDirty = false;
				}

				return this.cachedGroupHeaderImageSize;
			}
		}

		/// <summary>
		/// The size of the images on navigation overflow buttons: the large image size when
		/// UseLargeNavigationOverflowButtonImages is set, else the small one.
		/// </summary>
		internal Size NavigationOverflowButtonImageSize
		{
			get
			{
				if ( this.cachedNavigationOverflowButtonImageSizeDirty || this.cachedNavigationOverflowButtonImageSize.IsEmpty )
				{
					this.cachedNavigationOverflowButtonImageSize = this.UseLargeNavigationOverflowButtonImages ? this.ImageSizeLarge : this.ImageSizeSmall;
					this.cachedNavigationOverflowButtonImageSizeDirty = false;
				}

				return this.cachedNavigationOverflowButtonImageSize;
			}
		}

		/// <summary>
		/// Returns true if the UseLargeNavigationOverflowButtonImages property has been changed.
		/// </summary>
		protected bool ShouldSerializeUseLargeNavigationOverflowButtonImages()
		{
			return this.useLargeNavigationOverflowButtonImages;
		}

		#endregion // Image sizes

		#region SetAnimationRect

		// An explorer bar group animates its item area; a listbar switch animates the area that holds
		// the groups.
		private void SetAnimationRect( UltraExplorerBarGroup group )
		{
			this.animationRect = Rectangle.Empty;

			UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( group );

			if ( this.animationType == AnimationTypes.ExplorerBarExpand || this.animationType == AnimationTypes.ExplorerBarCollapse )
			{
				UIElement itemArea = groupElement == null ? null : groupElement.GetDescendant( typeof( ItemAreaOuterUIElement ) );

				if ( itemArea != null )
					this.animationRect = itemArea.Rect;
			}
			else if ( this.UIElement != null )
			{
				UIElement groupArea = this.UIElement.GetDescendant( typeof( GroupAreaUIElement ) );

				this.animationRect = groupArea != null ? groupArea.Rect : this.UIElement.RectInsideBorders;
			}
		}

		#endregion // SetAnimationRect
	}
}
