namespace Infragistics.Win.UltraWinToolbars
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Drawing;

    #endregion Using Directives

    #region DockRow Class

    /// <summary>
    /// Helper class used to store information about toolbars arranged within a single row.
    /// </summary>
    internal class DockRow
    {
        #region Private Members

        /// <summary>
        /// Holds UltraToolbar items; other entries are skipped by the width and height sums below.
        /// </summary>
        private ArrayList toolbars = new ArrayList(5);

        // The DockRow knows its DockArea.
        private UltraToolbarsDockArea ultraToolbarsDockArea = null;


        #endregion Private Members

        #region Constructor

        internal DockRow( UltraToolbarsDockArea ultraToolbarsDockArea )
        {
            this.ultraToolbarsDockArea = ultraToolbarsDockArea;
        }

        #endregion Constructor

        #region LogicalHeight

        /// <summary>
        /// Conceptual!!! (not actual) height of the row based on the maximum of
        /// the heights of all the toolbars in the row.
        /// </summary>
        internal int LogicalHeight
        {
            get
            {
                int height = 0;

                // Invisible toolbars add nothing, so a row of only hidden toolbars reports 0.
                foreach( object o in toolbars )
                {
                    UltraToolbar toolbar = o as UltraToolbar;

                    if ( toolbar != null && toolbar.VisibleResolved )
                        height = Math.Max(height, toolbar.Height);
                }

                return height;
            }
		}

        #endregion LogicalHeight
        #region Padding

        // Padding is computed off of the docked border style.
        //
        internal int Padding
        {
            get
            {
				ToolbarSettings toolbarSettings = this.ultraToolbarsDockArea.ToolbarsManager.ToolbarSettings;
                // Soft and floating border styles get no padding; Solid and Default with XP or
                // Office2003 style get 2; Default otherwise 0; any other style 1.
                if ( toolbarSettings.BorderStyleDocked == UIElementBorderStyle.RaisedSoft ||
                     toolbarSettings.BorderStyleDocked == UIElementBorderStyle.FloatingSoft ||
                     toolbarSettings.BorderStyleDocked == UIElementBorderStyle.FloatingOffice2003 ||
					 toolbarSettings.BorderStyleDocked == UIElementBorderStyle.FloatingVS2005 )
                    return 0;

                // When the the indent for the toolbars borders is set to BorderStyle.Solid,
                // make the padding 2.
                //
                if ( toolbarSettings.BorderStyleDocked == UIElementBorderStyle.Solid )
                    return 2;

                // If in Office2003Style docking, return 2 pixels padding. This is a bit hacky, since it 
                // is assuming that the only reason we are in Xp or 2003 style is if the custom element 
                // draws the borders and the element has no border style set or it is the same as the toolbar settings 
                // docked border style. A better solution would be to make a new Style so the element could set one
                // of it's PaddingStyles to be the 2 pixels of space here.
                if ( toolbarSettings.BorderStyleDocked == UIElementBorderStyle.Default &&
					this.ultraToolbarsDockArea.ToolbarsManager.IsXpOr2003Style )
					return 2;

                if ( toolbarSettings.BorderStyleDocked == UIElementBorderStyle.Default )
                    return 0;

                return 1;
            }
        }

        #endregion Padding


        #region Toolbars

        /// <summary>
        /// Returns an ArrayList of UltraToolbar objects contained in this row.
        /// </summary>
        internal ArrayList Toolbars
        {
            get { return this.toolbars ; }
        }

        #endregion Toolbars


        #region TotalToolbarWidth

        /// <summary>
        /// Returns the total width of all the toolbars.
        /// </summary>
        internal int TotalToolbarWidth
        {
            get
            {
                int totalWidth = 0;

                foreach( object o in toolbars )
                {
                    UltraToolbar toolbar = o as UltraToolbar;
                    if ( toolbar != null && toolbar.VisibleResolved )
                        totalWidth += toolbar.Width;
                }

                return totalWidth;
            }
        }

        #endregion TotalToolbarWidth

        #region GetToolbarLogicalPositions

        /// <summary>
        /// Lays the row's toolbars out one after another along the dock area and returns their
        /// boundaries: toolbars.Count + 1 entries, toolbar i spanning positions[i] to positions[i + 1].
        /// Hidden toolbars take no room. When the row is longer than the dock area, the toolbars are
        /// shortened from the last one back, and each toolbar then lays its tools out in its span.
        /// </summary>
        internal int[] GetToolbarLogicalPositions()
        {
            int count = this.toolbars.Count;
            int[] widths = new int[ count ];
            int total = 0;

            for ( int i = 0; i < count; i++ )
            {
                UltraToolbar toolbar = this.toolbars[i] as UltraToolbar;
                if ( toolbar != null && toolbar.VisibleResolved )
                    widths[i] = toolbar.Width;
                total += widths[i];
            }

            int available = this.ultraToolbarsDockArea.IsVertical
                ? this.ultraToolbarsDockArea.ClientSize.Height
                : this.ultraToolbarsDockArea.ClientSize.Width;

            for ( int i = count - 1; i >= 0 && total > available && available > 0; i-- )
            {
                int cut = Math.Min( widths[i], total - available );
                widths[i] -= cut;
                total -= cut;
            }

            int[] positions = new int[ count + 1 ];
            for ( int i = 0; i < count; i++ )
                positions[i + 1] = positions[i] + widths[i];

            this.AdjustToolbarsBasedOnNewPositions( positions );
            return positions;
        }

        #endregion GetToolbarLogicalPositions

        #region AdjustToolbarsBasedOnNewPositions

        /// <summary>
        /// This will adjust all our toolar widths/heights to fit within the positions specified.  This allows
        /// us to take up the full width of the docked area.
        /// </summary>
        /// <param name="positions">Int array containing the logical left/top position of each toolbar.  Must
        /// contain one more than the total number of toolbars since the first value of 0 is the left
        /// boundary, all subsequent entries are the left positions of each toolbar, and the last one
        /// is the right boundary.</param>
        private void AdjustToolbarsBasedOnNewPositions( int[] positions )
        {
            // positions must have toolbars.Count + 1 entries; each toolbar gets the span to the
            // next entry, e.g. {0, 80, 200} gives widths 80 and 120.
            for(int i=0; i< toolbars.Count; i++)
            {
                UltraToolbar toolbar = toolbars[i] as UltraToolbar;

                if( toolbar != null )
                    toolbar.AdjustToolWidths( positions[i+1] - positions[i] );
            }
        }

        #endregion AdjustToolbarsBasedOnNewPositions
    }

    #endregion DockRow Class

    #region RowCol Structure

    /// <summary>
    /// Row and column of a docked toolbar.
    /// </summary>
    internal struct RowCol
    {
        private int row;
        private int col;

        internal RowCol(int row, int col)
        {
            this.row = row;
            this.col = col;
        }

        /// <summary>
        /// Row index of the toolbar.
        /// </summary>
        internal int Row
        { get { return row; } }

        /// <summary>
        /// Column index of the toolbar.
        /// </summary>
        internal int Col
        { get { return col; } }
    }

    #endregion RowCol Structure

    #region ToolbarLocation Class

    /// <summary>
    /// Location of a toolbar in the docking area before/after change in 
    /// docking position.
    /// </summary>
    internal class ToolbarLocation
    {
        private int row;
        private int col;
        private UltraToolbar toolbar;
        private Rectangle originalRect;

        internal ToolbarLocation(int row, int col, UltraToolbar toolbar,
                                Rectangle originalRect)
        {
            this.row = row;
            this.col = col;
            this.toolbar = toolbar;
            this.originalRect = originalRect;
        }

        /// <summary>
        /// For docked toolbars the row the toolbar is in.
        /// </summary>
        internal int Row
        { get { return row; } }

        /// <summary>
        /// For docked toolbars the column in the row at which the 
        /// toolbar starts.
        /// </summary>
        internal int Col
        { get { return col; } }

        /// <summary>
        /// Reference to the toolbar itself.
        /// </summary>
        internal UltraToolbar Toolbar
        { get { return toolbar; } }

        /// <summary>
        /// Location of the toolbar. If the toolbar is docked and its 
        /// docked orientation is vertical, then the rect.X is toolbar's 
        /// horizontal location and rect.Y is its vertical location. If the toolbar 
        /// is floating, then it's the overall location of the floating toolbar. 
        /// </summary>
        internal Rectangle OriginalRect
        { get { return originalRect; } }
    }

    #endregion ToolbarLocation Class

    #region DockedRowColSortComparer

    /// <summary>
    /// Helper class for sorting toolbars based on their row and columns.
    /// </summary>
    internal class DockedRowColSortComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Orders by DockedRow, then by DockedColumn; non-toolbar or null arguments throw.
        /// </summary>
        int System.Collections.IComparer.Compare(object x, object y) 
        {
            UltraToolbar toolbar1 = x as UltraToolbar;
            UltraToolbar toolbar2 = y as UltraToolbar;
			
            if ( toolbar1.DockedRow > toolbar2.DockedRow )
            {
                return 1;
            }
            else if( toolbar1.DockedRow < toolbar2.DockedRow )
            {
                return -1;
            }
            else if ( toolbar1.DockedColumn > toolbar2.DockedColumn )
            {
                return 1;
            }
            else if ( toolbar1.DockedColumn < toolbar2.DockedColumn )
            {
                return -1;
            }
            return 0;
		}
    }

    #endregion DockedRowColSortComparer
}
