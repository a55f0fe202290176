using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Item element for an UltraExplorerBarItem.
    /// </summary>
    public class ItemUIElementBase : UIElement, IToolTipItem
    {
        #region Constructor
        /// <summary>
        /// Initializes a new ItemUIElementBase.
        /// </summary>
        /// <param name="parent">Parent ItemAreaInnerUIElement</param>
        /// <param name="item">UltraExplorerBarItem associated with this element.</param>
        public ItemUIElementBase(ItemAreaInnerUIElement parent, UltraExplorerBarItem item) :
            base( parent )
        {
            // This sets PrimaryContext, which Item reads, so no code may use Item before this
            // call.
            this.InitializeElement(item);
        }
        #endregion //Constructor

        #region Methods

        #region IsValidDropLocation
        /// <summary>
        /// Checks if valid item drop location for current mouse position.
        /// </summary>
        /// <param name="point">Mouse cursor position.</param>
        /// <returns>True if the drop location is valid</returns>
        internal bool IsValidDropLocation(Point point)
        {
            // Allow top droppings in the first item
            //
            if ( this.Item.VisibleIndex == 0 )
            {
                // allow dropping in the top 1/2 also
                if ( this.IsPointInDropArea( true, point ) )
                    return true;

                // if mouse not in 1st half allow drops on bottom 1/2
                if ( this.IsPointInDropArea( false, point ) )
                    return true;
            }
            else
            {
                // Only the first visible item accepts drops in its top half, while every other
                // item accepts them only in its bottom half.
                if ( this.IsPointInDropArea( false, point ) )
                    return true;
            }

            return false;
        }
        #endregion //IsValidDropLocation

        #region IsPointInDropArea
        /// <summary>
        /// Checks if the passed in point is in the dropping area.
        /// </summary>
        /// <param name="top">True if top drop area</param>
        /// <param name="point">Client point in question</param>
        /// <returns>True if the point is in the drop area</returns>
        internal bool IsPointInDropArea(bool top, Point point)
        {
            Rectangle rectHalf;
            // Integer division means that when the height is odd, the middle row belongs to
            // neither half. For example, a height of 21 gives halfHeight 10, so the top half
            // covers rows 0 to 9, the bottom half covers rows 11 to 20, and row 10 is in neither.
            int halfHeight = this.Rect.Height / 2;

            if (top)
            {
                rectHalf = new Rectangle( 
                    this.Rect.Left,
                    this.Rect.Top,
                    this.Rect.Width,
                    halfHeight );

            }
            else
            {
                rectHalf = new Rectangle( 
                    this.Rect.Left,
                    this.Rect.Bottom - halfHeight,
                    this.Rect.Width,
                    halfHeight );
            }

            // Rectangle.Contains excludes the right and bottom edges.
            if ( rectHalf.Contains( point ) )
                return true;

            return false;
        }
		#endregion //IsPointInDropArea

		#region InitializeElement
		/// <summary>
		/// Perform initialization
		/// </summary>
		/// <param name="item"> The item to use this element for</param>
		internal void InitializeElement(UltraExplorerBarItem item)
		{
			// cache the item in the context 
			//
			this.PrimaryContext = item;

			// A separator without its own tip text gets no tooltip item, and the ShowToolTips
			// check below is skipped.
			if ( this.Item.IsSeparatorStyle && ! this.IsToolTipTextExplicitlySet )
			{
				// There is no need to implement IToolTipItem for Separator items unless
				// they have an explicit tool tip text set.
				//
				this.ToolTipItem = null;
				return;
			}

			// Cache a flag indicating whether to show tool tips
			//
			if ( this.Item.SettingsResolved.ShowToolTips )
				this.ToolTipItem = this;
			else
				this.ToolTipItem = null;
		}
		#endregion //InitializeElement

		#endregion //Methods
		
		#region Properties

		#region Item

		/// <summary>
		/// Return the UltraExplorerBarItem associated with this element.
		/// </summary>
		public UltraExplorerBarItem Item
		{
			get
			{
				return this.PrimaryContext as UltraExplorerBarItem;
			}
		}
		#endregion //Item

		#region IsToolTipTextExplicitlySet

		internal bool IsToolTipTextExplicitlySet
		{
			get
			{
				// An empty string counts as not set, the same as null.
				return this.Item.ToolTipText != null && this.Item.ToolTipText.Length > 0;
			}
		}

		#endregion // IsToolTipTextExplicitlySet

		#region ToolTipLocation

		internal Point ToolTipLocation
		{
			get
			{
				// Since the mouse cursor can get in the way of the tool tip if the tooltip appears
				// below the mouse, use an offset of 20 instead of zero.
				//
				
				Point point = Cursor.Position;

				// Cursor.Position is in screen coordinates, so the tip appears 20 pixels below the
				// cursor on the screen.
				point.Offset( 0, 20 );

				return point;
			}
		}
			
		#endregion // ToolTipLocation

		#region ToolTipMaxWidth
		
		internal int ToolTipMaxWidth
		{
			get
			{
				// The width is taken from the text element first, then from an editor element, and
				// 120 is used only when neither exists.
				int maxWidth = 120;
				TextUIElement textElement = this.GetDescendant( typeof( TextUIElement ) ) as TextUIElement;

				if ( null == textElement )
				{
					EmbeddableUIElementBase editorElement = this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

					if ( null != editorElement )
						maxWidth = editorElement.Rect.Width;
				}
				else
					maxWidth = textElement.Rect.Width;

				return maxWidth;
			}
		}

		#endregion // ToolTipMaxWidth
		
		#region IsTextFullyVisible

		/// <summary>
		/// Returns a boolean indicating whether the item text is fully visible.
		/// </summary>
		internal bool IsTextFullyVisible
		{
			get
			{
				// If text is null then return true.
				//
				if ( null == this.Item.Text )
					return true;

				EmbeddableUIElementBase editorElement = this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				// When there is no editor element, the text is treated as fully visible.
				return null == editorElement || editorElement.IsDataFullyVisible;
			}
		}
		
		#endregion // IsTextFullyVisible

		#endregion // Properties

		#region IToolTipItem Implementation

		/// <summary>
		/// When no tip is needed the passed object is returned unchanged, and otherwise that same
		/// object is filled in. Explicit tip text shows even when the caption fits, but a resolved
		/// caption tip shows only when the caption is truncated.
		/// </summary>
		ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
		{
			// If the item is disabled or if tool tip is disabled, return the same ToolTipInfo object.
			// 
			if ( ! this.Item.SettingsResolved.Enabled || ! this.Item.SettingsResolved.ShowToolTips )
				return toolTipInfo;

			// If the tool tip text hasn't been explicitly set and the text is fully visible, then
			// return the same tool tip info
			// 
			if ( ! this.IsToolTipTextExplicitlySet && this.IsTextFullyVisible )
				return toolTipInfo;

			// Set the tooltip text in the info object
            toolTipInfo.ToolTipText = this.Item.ToolTipTextResolved;

            // Only the text and location are always set here, while MaxWidth is set just for
            // multi-line items.
            toolTipInfo.Location = this.ToolTipLocation;

            // Set the max width of the tool tip only for multi-line items.
            // 
            if ( this.Item.SettingsResolved.MaxLines > 1 )
                toolTipInfo.MaxWidth = this.ToolTipMaxWidth;

			return toolTipInfo;
		}

		#endregion // IToolTipItem Implementation

		/// <summary>
		/// Specifies if this element is an accessible element.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns the AccessibilityObject.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				return this.Item.AccessibilityObject;
			}
		}
	}
}
