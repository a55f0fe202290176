using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a component that can display multiple toolbars.
	/// </summary>
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, 
        IUltraLicensedComponent,
		ISupportInitialize,
		IToolsCollectionOwner,
		System.ComponentModel.IExtenderProvider,
		IMessageFilter,
		IImageListProvider,
		IPopupItemProvider
	{
		#region mouse hooking

		/// <summary>
		/// Raises the Mouse Hook Event
		/// </summary>
		/// <param name="e">MouseHookEventArgs</param>
		internal static void RaiseMouseHookEvent(MouseHookEventArgs e)
		{
			if (mouseHookDelegate != null)
			{
				mouseHookDelegate(null, e);
			}
		}


		#endregion // mouse hooking

		#region OutputDockedRowState


        [Conditional("DEBUG")]
        private void OutputDockedRowState(string message)
        {
            if (this.dockAreas == null)
                return;

            foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
            {
                int tbcount = 0;
                ToolbarsCollection.ToolbarEnumerator enumer = this.Toolbars.GetEnumerator();
                while (enumer.MoveNext())
                {
                    UltraToolbar tb = enumer.Current;
                    if (tb.DockedPosition == dockArea.DockedPosition)
                        tbcount++;
                }

                for (int j = 0; j < dockArea.DockRows.Count; j++)
                {
                    DockRow dockRow = dockArea.DockRows[j] as DockRow;

                    foreach (UltraToolbar dockRowTool in dockRow.Toolbars)
                    {
                    }

                    int[] testart = dockRow.GetToolbarLogicalPositions();
                    for (int rowloc = 0; rowloc < testart.Length - 1; rowloc++)
                    {
                    }
                }
            }
        }
		#endregion OutputDockedRowState

        #region OnDragToolbarMoveHelper

        /// <summary>
        /// Helper method for handling OnDragToolbarMove
        /// </summary>
        private void OnDragToolbarMoveHelper()
        {
			if (this.toolbarBeingDragged == null)
                return;

			Point pos = Control.MousePosition;

			bool controlKeyDown = (Control.ModifierKeys & Keys.Control) != 0;
			bool toolbarIsFloating = this.toolbarBeingDragged.DockedPosition == DockedPosition.Floating;

			// With Ctrl held the early-exit checks apply only to a floating toolbar; without Ctrl
			// only to a docked one. In the other case every call runs through, even when the mouse
			// has not moved.
			if (controlKeyDown ? toolbarIsFloating : !toolbarIsFloating)
			{
				// if the mouse hasn't moved anywhere, don't do anything
				if (pos == this.toolbarCapturePoint)
					return;

				// don't do anything if we've already been here
				if (pos == this.toolbarLastDragPoint)
					return;
			}

			this.toolbarLastDragPoint = pos;

            if (this.toolbarDragTypePending)
            {
                // AS 6/8/04 UWT043
                // Delay drag type selection until we've moved a bit with the mouse.
                Size dragSize = SystemInformation.DoubleClickSize;

                // The pending box is 8 double-click sizes wide and tall, centred on the original
                // capture point. With a 4x4 double-click size, the mouse must leave a 32x32 square
                // around the capture point before the drag type is decided.
                Rectangle pendingRect = new Rectangle
                    (
                    this.originalCapturePoint.X - 4 * dragSize.Width, this.originalCapturePoint.Y - 4 * dragSize.Height,
                    8 * dragSize.Width, 8 * dragSize.Height
                    );

                if (!pendingRect.Contains(pos))
                {
                    this.toolbarDragTypePending = false;

                    // we need to check if we should still be dealing with the multi-row scenario
                    // which will enable either horizontal or vertical resizing
                    bool multirow = false;

                    UltraToolbarsDockArea da = this.toolbarBeingDragged.UIElement.Control as UltraToolbarsDockArea;

                    // DockedRow can be past the end of DockRows, so the index is checked before
                    // the row is fetched.
                    if (da != null && this.toolbarBeingDragged.DockedRow < da.DockRows.Count)
                    {
                        DockRow dr = da.DockRows[this.toolbarBeingDragged.DockedRow] as DockRow;

                        if (dr.Toolbars.Count > 1)
                        {
                            for (int i = 0; i < dr.Toolbars.Count; i++)
                            {
                                UltraToolbar t = dr.Toolbars[i] as UltraToolbar;

                                if (t != null && t.ToolsHaveBeenBumped)
                                {
                                    multirow = true;
                                    break;
                                }
                            }
                        }
                    }

                    // if the Tools have been bumped then the user can switch dimensions
                    // upon moving a substantial distance from the drag capture
                    // point.
                    //
                    if (multirow)
                    {
                        if (this.toolbarBeingDragged.IsVertical)
                        {
                            // if the x-position hasn't moved far enough, then we can't 
                            // switch to horizontal dragging
                            //
                            if (Math.Abs(this.originalCapturePoint.X - pos.X) <= (dragSize.Width + 1))
                            {
                                Cursor.Current = Cursors.SizeNS;
                                this.toolbarDragTypeFourWay = false;
                            }
                        }
                        else
                        {
                            // if the y-position hasn't moved far enough, then we can't 
                            // switch to vertical dragging
                            //
                            if (Math.Abs(this.originalCapturePoint.Y - pos.Y) <= (dragSize.Height + 1))
                            {
                                Cursor.Current = Cursors.SizeWE;
                                this.toolbarDragTypeFourWay = false;
                            }
                        }
                    }
                }
            }

            // fire the StartDrag event once we've moved a little bit with the toolbar
            //
            if (!this.toolbarDragStartDragEventFired)
            {
                // any movement beyond a single pixel from the capture point
                // starts the drag
                Size dragSize = new Size(1, 1);

                // This is a 2x2 box around the capture point, so a move of two pixels on either
                // axis fires StartDrag. The flag makes sure it fires only once per drag.
                Rectangle dragRect = new Rectangle
                    (
                    this.originalCapturePoint.X - dragSize.Width, this.originalCapturePoint.Y - dragSize.Height,
                    2*dragSize.Width, 2*dragSize.Height
                    );

                if (!dragRect.Contains(pos))
                {
                    this.FireEvent(ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs(this.toolbarBeingDragged, ToolbarChangeType.StartDrag));
                    this.toolbarDragStartDragEventFired = true;
                }
            }

			UltraToolbarsDockArea dockArea; 

			// AS 6/7/04 UWT043
			// Use either the given dockarea or the one applicable to the toolbars dock area.
			// 
            if (((Control.ModifierKeys & Keys.Control) != 0))
            {
                dockArea = null;
            }
            else if (this.toolbarDragTypeFourWay)
                dockArea = this.DockAreaFromDragPoint(pos);
			else
				dockArea = this.GetToolbarDockArea(this.toolbarBeingDragged);

			int rowIndex	= 0;
			int colIndex	= 0;
			bool allowDock	= false;
			bool createdNewRow = false;

			if (dockArea != null)
			{
				if (dockArea.DockedPosition == this.toolbarBeingDragged.DockedPosition)
				{
					allowDock = true;
				}
				else
				{
					// if the tool can't be dopped in the new dock area then go
					// floating
					//
					this.toolbarDragTypePending = false;

                    // This is the same Ctrl test again. dockArea is already null whenever Ctrl was
                    // down above, so in practice this test sees the state at a later moment.
                    if ((Control.ModifierKeys & Keys.Control) != 0)
                        allowDock = false;
					else switch (dockArea.DockedPosition)
					{
						case DockedPosition.Left:
                            allowDock = this.toolbarBeingDragged.SettingsResolved.AllowDockLeftResolved;
							break;
						case DockedPosition.Top:
                            allowDock = this.toolbarBeingDragged.SettingsResolved.AllowDockTopResolved;
							break;
						case DockedPosition.Right:
                            allowDock = this.toolbarBeingDragged.SettingsResolved.AllowDockRightResolved;
							break;
						case DockedPosition.Bottom:
                            allowDock = this.toolbarBeingDragged.SettingsResolved.AllowDockBottomResolved;
							break;
					}
				}
			}

			DockedPosition dockedPosition;

			if (dockArea != null && allowDock == true)
			{
				// ptStart is in dock-area client coordinates and is used for the position within
				// the row. ptLocation stays in screen coordinates and is used for the column
				// lookup. Both are shifted by the grab offset, so the toolbar's edge is placed
				// where it was grabbed, not at the cursor.
				Point ptStart = dockArea.PointToClient(pos);
				Point ptLocation = pos;

				// adjust the location to shift the dock area since the 
				// toolbar drag offset is based on the real location
				ptStart.Offset(-this.toolbarDragOffset.X, -this.toolbarDragOffset.Y);
				ptLocation.Offset(-this.toolbarDragOffset.X, -this.toolbarDragOffset.Y);

				// AS 6/14/04 UWT045
				// Use the toolbar dragType four way boolean to determine if we
				// should do 2-way (resizing) or 1-way (docking only) drag operations.
				//
				if (this.toolbarDragTypeFourWay)
				{
					// find the dock row targeted for the drop operation
					// AS 6/9/04 UWT043
					// Pass the original number in so that if the mouse is in the
					// vicinity of the toolbar, we will take that into account and
					// use the toolbar's current rowindex.
					//
					rowIndex = dockArea.DockRowIndexFromDragPoint(pos, this.toolbarBeingDragged, this.toolbarBeingDragged.DockedRow);

					// A row index of -1 means a new row above the first one. A column has no
					// meaning there, so it is forced to 0.
					if (rowIndex == -1)
						colIndex = 0;
					else
					{
						// find the dock column targeted for the drop operation
						// AS 6/9/04 UWT043
						// Pass the original insert row/col in return true based on that position.
						//
						colIndex = dockArea.DockColumnIndexFromDragPoint(this.toolbarBeingDragged, ptLocation, rowIndex, this.toolbarBeingDragged.DockedRow, this.toolbarBeingDragged.DockedColumn);
					}

					// AS 6/9/04 UWT043
					// If we cause a change in the location, fall out of the pending state
					// since the user has made an obvious move. Also we cannot return true
					// from the above message now because it's not necessarily possible to 
					// drop into the original row/col.
					//
					if (rowIndex != this.toolbarBeingDragged.DockedRow || colIndex != this.toolbarBeingDragged.DockedColumn)
					{
						this.toolbarDragTypePending = false;
						dockArea.ClearLocationSnaphot();
					}

					// index of -1 = at the top
					//				 0 = at the start
					//		     count-1 =last row
					//		       count = new row

					if (rowIndex == -1)
					{
						// AS 6/9/04 UWT043
						// Force a re-evaluation when creating a new row at the start
						// if not done already.
						//
						if (this.CreateNewDockRowAtTopHelper(dockArea))
							createdNewRow = true;
						else
							createdNewRow = false;
	
						rowIndex = 0;
					}
					else if (rowIndex == 1)
					{
						if (this.CheckForEmptyRowAtTopHelper(dockArea, colIndex))
						{
							rowIndex = 0;
							createdNewRow = true;
						}
					}
				}
				else
				{
					// In one-way mode the row and column stay fixed. Only the position along the
					// row changes.
					rowIndex = this.toolbarBeingDragged.DockedRow;
					colIndex = this.toolbarBeingDragged.DockedColumn;
				}

				// determine the snap location within the dock area
				dockedPosition = dockArea.DockedPosition;

				// The row's long axis decides which coordinate becomes the position within the
				// row.
				if (this.toolbarBeingDragged.IsVertical)
					this.toolbarBeingDragged.TargetPositionInDockedRow = ptStart.Y;
				else
					this.toolbarBeingDragged.TargetPositionInDockedRow = ptStart.X;
			}
			else
			{
				// A toolbar that is already floating may keep moving even when floating is not
				// allowed. Only docked toolbars are blocked from leaving a dock area.
				if (this.toolbarBeingDragged.DockedPosition != DockedPosition.Floating)
				{
					// once we move outside of an area where a toolbar can be docked
					// then not only do we go floating but we don't allow pending operations
					// to continue for the duration of the dragging relative to the capture 
					// location
					toolbarDragTypePending = false;

					// if floating isn't allowed either then, don't allow the operation
					if (!this.toolbarBeingDragged.SettingsResolved.AllowFloatingResolved)
						return;
				}

				dockedPosition = DockedPosition.Floating;
			}

			DockedPosition originalDockedPosition = this.toolbarBeingDragged.DockedPosition;

            if (this.toolbarBeingDragged != null &&
                this.toolbarBeingDragged.DockedPosition != DockedPosition.Floating &&
                this.toolbarBeingDragged.InitialDockPending)
            {
                this.toolbarBeingDragged.InitialDockPending = false;
            }

			// When a new row was created, the helper has already placed the toolbar. Calling
			// Reposition again would move it a second time.
			if (createdNewRow == false)
			{
				this.toolbarBeingDragged.Reposition(dockedPosition, rowIndex, colIndex);
			
				if (this.IsDesignMode)
					base.NotifyDesignEnvironmentOfChange();
			}

			// if after setting the location, the tool is floating (as opposed to docked)
			// then adjust the mouse capture location to reflect the relationship between
			// the mouse and the floating window so that it can be moved with the mouse
			if (this.toolbarBeingDragged != null && 
				this.toolbarBeingDragged.DockedPosition == DockedPosition.Floating &&
				this.floatingWindowBeingDragged != null)
			{
				// temporarily allow the toolbar to be visible so we can move it
				floatingWindowBeingDragged.OnFloatingToolbarFadeTimer();

				// The window is moved by the mouse delta, and the capture point advances by the
				// same delta. If the mouse moves 10 px right, the window moves 10 px right and the
				// next delta is measured from the new point.
				Point newTopLeft = this.floatingWindowBeingDragged.Location;
				newTopLeft.Offset(pos.X - this.toolbarCapturePoint.X, pos.Y - this.toolbarCapturePoint.Y);
				this.toolbarCapturePoint.Offset(pos.X - this.toolbarCapturePoint.X, pos.Y - this.toolbarCapturePoint.Y);
				this.floatingWindowBeingDragged.Location = newTopLeft;
			}

			// Docked or Undocked fires only when the side actually changed during this move. Moves
			// within the same area fire nothing here.
			if (this.toolbarBeingDragged != null &&
				originalDockedPosition != this.toolbarBeingDragged.DockedPosition)
			{
				ToolbarModifiedEventArgs args;

				if (this.toolbarBeingDragged.DockedPosition == DockedPosition.Floating)
					args = new ToolbarModifiedEventArgs(this.toolbarBeingDragged, ToolbarChangeType.Undocked);
				else
					args = new ToolbarModifiedEventArgs(this.toolbarBeingDragged, ToolbarChangeType.Docked);

				this.FireEvent(ToolbarEventIds.ToolbarModified, args);
			}
        }

        #endregion OnDragToolbarMoveHelper

        #region OnDragToolbarEnd

        internal void OnDragToolbarEnd()
        {
            // let each dock area note that the drag operation has ended so it can
            // remove any residual visual snapping information
            if (this.dockAreas != null)
            {
                for (int i = 0; i < this.dockAreas.Length; i++)
                {
                    if (this.dockAreas[i] != null)
                        this.dockAreas[i].ClearLocationSnaphot();
                }
            }

			// clear the drag variables
			if (this.toolbarBeingDragged != null)
			{
				// The window is kept aside so that, if the toolbar stays floating, its final
				// location can be read after the EndDrag event.
				FloatingToolbarWindowBase savedFloatingWindow = this.floatingWindowBeingDragged;

				// if the toolbar remained floating, then we need to remove the
				// window from the floating window collection (but not yet dispose it
				if (this.floatingWindowBeingDragged != null)
				{
					// If the toolbar was docked during the drag, its temporary floating window is
					// taken apart now and not reused.
					if (this.toolbarBeingDragged.DockedPosition != DockedPosition.Floating)
					{
						this.floatingWindowBeingDragged.DockArea.RemoveToolbar(this.toolbarBeingDragged);
						this.floatingWindowBeingDragged.Close();
						this.floatingWindowBeingDragged.Dispose();
						savedFloatingWindow = null;
					}

					this.floatingWindowBeingDragged = null;
				}


                // If the drag never left the pending box, the docked position is not saved and
                // EndDrag fires only if StartDrag did. The toolbar only stops being dragged.
                if (this.toolbarDragTypePending)
                {
                    UltraToolbar pendingToolbar = this.toolbarBeingDragged;
                    this.toolbarBeingDragged = null;
                    // AS 6/8/04 UWT043
                    // We need to temporarily show back the toolbar if we hid it because
                    // we went floating.
                    // 
                    if (savedFloatingWindow != null)
                        savedFloatingWindow.OnFloatingToolbarFadeTimer();

                    if (this.toolbarDragStartDragEventFired)
                        this.FireEvent(ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs(pendingToolbar, ToolbarChangeType.EndDrag));

                    return;
                }

                UltraToolbar draggedToolbar = this.toolbarBeingDragged;

				// A floating toolbar gets back the in-row position it held before floating, so
				// that re-docking restores it. A value of -1 means nothing was held.
				if (draggedToolbar.DockedPosition == DockedPosition.Floating && this.holdToolbarTargetPositionInDockRow > -1)
				{
					draggedToolbar.TargetPositionInDockedRow = this.holdToolbarTargetPositionInDockRow;
				}

				// The field is cleared before the event is raised, so handlers see no drag in
				// progress.
				this.toolbarBeingDragged = null;

				UltraToolbarsDockArea dockArea = this.GetToolbarDockArea(draggedToolbar);

				// restore the controls into this toolbar's floating caption area where appropriate
				if (dockArea != null)
					dockArea.ReparentContainedControls(draggedToolbar, true);
			

                if (this.toolbarDragStartDragEventFired)
                {
                    this.FireEvent(ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs(draggedToolbar, ToolbarChangeType.EndDrag));
                }
		
				// save the current docked position so it can be restored if the
				// user undocks the toolbar later. we must save this regardless
				// of the event fired flag because if we aren't dragging, we don't
				// really care about the event
				draggedToolbar.SaveDockedPosition();

				// if this was a floating window, then get the floating window's 
				// location and set it into the toolbar. note that we do this 
				// after the EndDrag operation so we can change any window properties
				// during UltraToolbarsManager_EndDrag
				if (savedFloatingWindow != null)
				{
					// OnFloatingToolbarFadeTimer runs before the location is read, which makes
					// sure the window is shown again after fading.
					savedFloatingWindow.OnFloatingToolbarFadeTimer();
					draggedToolbar.InternalSetFloatingLocation(savedFloatingWindow.Location);
				}
			}
		}

        #endregion OnDragToolbarEnd

        #region OnDrawToolResizeRect

        internal void OnDrawToolResizeRect(Control control, ref UIElementDrawParams drawParams)
        {
            // A last rect of Empty marks that no resize is in progress, even while a tool is still
            // referenced.
            if (this.toolBeingResized == null || this.toolResizeLastRect == Rectangle.Empty)
                return;

            if (control == null || control.IsDisposed || control.Disposing)
                return;

            Rectangle rect;

			// Drawing happens only if the whole outline lies inside this control's screen area.
			// Controls that show just part of it draw nothing.
			if (control.RectangleToScreen(control.DisplayRectangle).Contains(this.toolResizeLastRect))
            {
                // shrink the last rect so the selection is drawn inside the resize frame
                rect = control.RectangleToClient(this.toolResizeLastRect);
                rect.Offset(1, 1);
                rect.Width -= 2;
                rect.Height -= 2;

                DrawToolSelectionRect(rect, ref drawParams);
			}
        }

        #endregion OnDrawToolResizeRect

        #region OnResizeToolBegin

        internal void OnResizeToolBegin(ToolBase tool, ToolResizeEdges toolResizeInitialEdge)
        {
            // this is already being handled
            if (toolResizeInitialEdge == ToolResizeEdges.Undefined)
                return;

            // the customize dialog manages all tool resizing 
            if (this.customizeDialog == null)
                return;

            // get mouse capture for the customize dialog so that it can monitor and disallow everting
            // that might occur as a result of Mouse Hooking
            this.SetCustomizeDialogCapture(true);

            this.toolBeingResized = tool;
            // Both rects are in screen coordinates, because DrawReversibleFrame draws on the
            // screen.
            this.toolResizeLastRect = this.toolResizeInitialRect = tool.UIElement.Control.RectangleToScreen(tool.UIElement.Rect);
            this.toolResizeInitialEdge = toolResizeInitialEdge;

            this.toolBeingResized.UIElement.Invalidate(true);

            Rectangle rc = Rectangle.Empty;

            // Offset the rect so that it draws using the edge
            // of the tool instead of into the control
            // 
            if (this.toolResizeInitialEdge == ToolResizeEdges.Left || this.toolResizeInitialEdge == ToolResizeEdges.Right)
                rc = new Rectangle(this.toolResizeInitialRect.X + 1, this.toolResizeInitialRect.Y + 1,
                    this.toolResizeInitialRect.Width - 1, this.toolResizeInitialRect.Height - 1);
            else
                rc = new Rectangle(this.toolResizeInitialRect.X + 1, this.toolResizeInitialRect.Y + 1,
                        this.toolResizeInitialRect.Width - 1, this.toolResizeInitialRect.Height - 1);

            // This first reversible frame is erased later by drawing the same rectangle again.
            // Every later frame must match the one drawn before it exactly.
            ControlPaint.DrawReversibleFrame(rc, SystemColors.Control, FrameStyle.Thick);
        }

        #endregion OnResizeToolBegin

        #region OnResizeToolMove

        internal void OnResizeToolMove()
        {
            if (this.toolBeingResized == null)
                return;

            Point pos = Control.MousePosition;
            Rectangle rectOriginal = this.toolResizeLastRect;
            Rectangle rect = this.toolResizeLastRect;

            int newWidthHeight = 0;

            // determine the original width or height of the tool based on the edge being dragged
            if (this.toolResizeInitialEdge == ToolResizeEdges.Left)
                newWidthHeight = this.toolResizeLastRect.Right - pos.X;

            if (this.toolResizeInitialEdge == ToolResizeEdges.Right)
                newWidthHeight = pos.X - this.toolResizeLastRect.Left;

            if (this.toolResizeInitialEdge == ToolResizeEdges.Top)
                newWidthHeight = this.toolResizeLastRect.Bottom - pos.Y;

            if (this.toolResizeInitialEdge == ToolResizeEdges.Bottom)
                newWidthHeight = pos.Y - this.toolResizeLastRect.Top;

            // For a menu tool, moving the left edge past its starting X snaps back to the initial
            // rect, so a menu item cannot be narrowed from the left.
            if (this.toolBeingResized.OwnerIsMenu &&
                this.toolResizeInitialEdge == ToolResizeEdges.Left &&
                pos.X > this.toolResizeInitialRect.X)
            {
                rect = this.toolResizeInitialRect;
            }
            else if (newWidthHeight < this.toolBeingResized.MinWidthResolved)
            {
                // base the new width/height on the minimum width/height
                if (this.toolResizeInitialEdge == ToolResizeEdges.Left)
                {
                    rect.X = rect.Right - this.toolBeingResized.MinWidthResolved;
                    rect.Width = this.toolBeingResized.MinWidthResolved;
                }
                else if (this.toolResizeInitialEdge == ToolResizeEdges.Right)
                {
                    rect.Width = this.toolBeingResized.MinWidthResolved;
                }
                else if (this.toolResizeInitialEdge == ToolResizeEdges.Top)
                {
                    rect.Y = rect.Bottom - this.toolBeingResized.MinWidthResolved;
                    rect.Height = this.toolBeingResized.MinWidthResolved;
                }
                else
                {
                    rect.Height = this.toolBeingResized.MinWidthResolved;
                }
            }
            else 
            {
                if (this.toolBeingResized.OwnerIsToolbar)
                {
                    Rectangle rcToolControl = this.toolBeingResized.UIElement.Control.RectangleToScreen(this.toolBeingResized.UIElement.Control.DisplayRectangle);


                    // if the dragging operation would extend the tool beyond the
                    // control then we'll just clip the rectangle to the control.
                    //
                    if (this.toolResizeInitialEdge == ToolResizeEdges.Left && pos.X < rcToolControl.Left)
                    {
                        rect.X = rcToolControl.Left;
                        rect.Width = this.toolResizeInitialRect.Right - rcToolControl.Left;
                    }
                    else if (this.toolResizeInitialEdge == ToolResizeEdges.Right && pos.X > rcToolControl.Right)
                    {
                        rect.Width = rcToolControl.Right - rect.Left;
                    }
                    else if (this.toolResizeInitialEdge == ToolResizeEdges.Top && pos.Y < rcToolControl.Top)
                    {
                        rect.Y = rcToolControl.Top;
                        rect.Height = this.toolResizeInitialRect.Bottom - rcToolControl.Top;
                    }
                    else if (this.toolResizeInitialEdge == ToolResizeEdges.Bottom && pos.Y > rcToolControl.Bottom)
                    {
                        rect.Height = rcToolControl.Bottom - rect.Top;
                    }
                    else
                    {
                        // moving one edge is equivalent to deltaX on the other edge since both
                        // edges are moving respective to the dock area and not the screen
                        //
                        if (this.toolResizeInitialEdge == ToolResizeEdges.Left)
                        {
                            rect.X = rect.Right - newWidthHeight;
                            rect.Width = newWidthHeight;
                        }
                        else if (this.toolResizeInitialEdge == ToolResizeEdges.Right)
                        {
                            rect.Width = newWidthHeight;
                        }
                        else if (this.toolResizeInitialEdge == ToolResizeEdges.Top)
                        {
                            rect.Y = rect.Bottom - newWidthHeight;
                            rect.Height = newWidthHeight;
                        }
                        else
                        {
                            rect.Height = newWidthHeight;
                        }
                    }
                }
                else
                {
                    // moving one edge is equivalent to deltaX on the other edge since both
                    // edges are moving respective to the dock area and not the screen
                    //
                    if (this.toolResizeInitialEdge == ToolResizeEdges.Left)
                    {
                        rect.X = rect.Right - newWidthHeight;
                        rect.Width = newWidthHeight;
                    }
                    else if (this.toolResizeInitialEdge == ToolResizeEdges.Right)
                    {
                        rect.Width = newWidthHeight;
                    }
                    else if (this.toolResizeInitialEdge == ToolResizeEdges.Top)
                    {
                        rect.Y = rect.Bottom - newWidthHeight;
                        rect.Height = newWidthHeight;
                    }
                    else
                    {
                        rect.Height = newWidthHeight;
                    }
                }
            }
            
            // Nothing is redrawn when the rect is unchanged. Redrawing the same frame would erase
            // it instead.
            if (rect.Equals(rectOriginal) == false)
            {
                Rectangle rc = Rectangle.Empty;

                // Offset the rect so that it draws using the edge
                // of the tool instead of into the control
                // 
                if (this.toolResizeInitialEdge == ToolResizeEdges.Left)
                    rc = new Rectangle(rectOriginal.X + 1, rectOriginal.Y + 1,
                        rectOriginal.Width - 1, rectOriginal.Height - 1);
                else if (this.toolResizeInitialEdge == ToolResizeEdges.Right)
                    rc = new Rectangle(rectOriginal.X, rectOriginal.Y + 1,
                        rectOriginal.Width, rectOriginal.Height - 1);
                else if (this.toolResizeInitialEdge == ToolResizeEdges.Top)
                    rc = new Rectangle(rectOriginal.X + 1, rectOriginal.Y + 1,
                        rectOriginal.Width - 1, rectOriginal.Height - 1);
                else
                    rc = new Rectangle(rectOriginal.X + 1, rectOriginal.Y,
                        rectOriginal.Width - 1, rectOriginal.Height);

                ControlPaint.DrawReversibleFrame(rc, SystemColors.Control, FrameStyle.Thick);


                Rectangle rcNew = Rectangle.Empty;

                if (this.toolResizeInitialEdge == ToolResizeEdges.Left)
                    rcNew = new Rectangle(rect.X + 1, rect.Y + 1,
                        rect.Width - 1, rect.Height - 1);
                else if (this.toolResizeInitialEdge == ToolResizeEdges.Right)
                    rcNew = new Rectangle(rect.X, rect.Y + 1,
                        rect.Width, rect.Height - 1);
                else if (this.toolResizeInitialEdge == ToolResizeEdges.Top)
                    rcNew = new Rectangle(rect.X + 1, rect.Y + 1,
                        rect.Width - 1, rect.Height - 1);
                else
                    rcNew = new Rectangle(rect.X + 1, rect.Y + 1,
                        rect.Width - 1, rect.Height - 1);
                
                ControlPaint.DrawReversibleFrame(rcNew, SystemColors.Control, FrameStyle.Thick);

                this.toolResizeLastRect = rect;
            }
        }

        #endregion OnResizeToolMove

        #region OnResizeToolEnd

        internal void OnResizeToolEnd()
        {
            Cursor.Current = Cursors.Default;

            // restore the resize rect
            Rectangle rc = Rectangle.Empty;

            // Offset the rect so that it draws using the edge
            // of the tool instead of into the control
            // 
            if (this.toolResizeInitialEdge == ToolResizeEdges.Left)
                rc = new Rectangle(this.toolResizeLastRect.X + 1, this.toolResizeLastRect.Y + 1,
                    this.toolResizeLastRect.Width - 1, this.toolResizeLastRect.Height - 1);
            else if (this.toolResizeInitialEdge == ToolResizeEdges.Right)
                rc = new Rectangle(this.toolResizeLastRect.X, this.toolResizeLastRect.Y + 1,
                    this.toolResizeLastRect.Width, this.toolResizeLastRect.Height - 1);
            else if (this.toolResizeInitialEdge == ToolResizeEdges.Top)
                rc = new Rectangle(this.toolResizeLastRect.X + 1, this.toolResizeLastRect.Y + 1,
                    this.toolResizeLastRect.Width - 1, this.toolResizeLastRect.Height - 1);
            else
                rc = new Rectangle(this.toolResizeLastRect.X + 1, this.toolResizeLastRect.Y,
                    this.toolResizeLastRect.Width - 1, this.toolResizeLastRect.Height);

            ControlPaint.DrawReversibleFrame(rc, SystemColors.Control, FrameStyle.Thick);

            // AS 10/4/04 WTB1264
            // If a vertical edge was used to resize the tool then the
            // width is adjusted by the horizontal change. Otherwise it
            // is adjusted by the vertical change.
            if (this.toolResizeInitialEdge == ToolResizeEdges.Left ||
                this.toolResizeInitialEdge == ToolResizeEdges.Right)
            {
                // The new width is the tool's current resolved width plus how much the outline
                // grew. Growing from 80 to 100 adds 20.
                int widthDelta = 0;

                if (this.toolBeingResized.OwnerIsToolbar)
                {
                    // in toolbar mode, we want to use the matching width which will
                    // avoid compensating for menu images and the like that 
                    // could result in the tool being smaller by the combined
                    // offsets of the image area and checkbox area
                    //
                    widthDelta = this.toolResizeLastRect.Width - this.toolResizeInitialRect.Width;
                }
                else
                {
                    // For menu items, the menu agent adds its own delta on top of the outline
                    // change.
                    MenuItemBase itemBase = this.toolBeingResized.UIElement.GetContext(typeof(MenuItemBase), true) as MenuItemBase;

                    if (itemBase != null)
                    {
                        widthDelta = this.toolResizeLastRect.Width - this.toolResizeInitialRect.Width
                            + itemBase.MenuAgent.GetMenuItemWidthDelta(itemBase);
                    }
                    else
                        widthDelta = this.toolResizeLastRect.Width - this.toolResizeInitialRect.Width;
                }

                this.toolBeingResized.UnderlyingTool.InstanceProps.Width = this.toolBeingResized.WidthResolved + widthDelta;
            }
            else
            {
                // For a vertical edge the height change is stored in Width. The tool is assumed to
                // run vertically, so its width is measured along Y.
                this.toolBeingResized.UnderlyingTool.InstanceProps.Width = this.toolBeingResized.WidthResolved
                    + (this.toolResizeLastRect.Height - this.toolResizeInitialRect.Height);
            }

            if (this.toolBeingResized.OwnerIsMenu)
                this.toolBeingResized.OwningMenu.MenuAgent.RecalculateDropdownSize();

            // Clearing the last rect tells OnDrawToolResizeRect to stop drawing the selection.
            this.toolBeingResized = null;
            this.toolResizeLastRect = Rectangle.Empty;

            // release control of the mouse capture with the customize dialog
            this.SetCustomizeDialogCapture(false);
            
            // dirty the tools
            this.DirtyChildElements();
        }

        #endregion OnResizeToolEnd

        #region PerformExitEditModeTasks

        internal void PerformExitEditModeTasks()
        {
            if (this.ToolBeingEdited != null)
            {
                // store the mru items back into the tool if it is a fontlisttool
                FontListTool fLTool = this.ToolBeingEdited.UnderlyingTool as FontListTool;
                FontNameEditor fontNameEditor = this.ToolBeingEdited.Editor as FontNameEditor;

                if (fLTool != null && fontNameEditor != null)
                    fLTool.MruItems.All = fontNameEditor.MRUList;
            }
        }

        #endregion PerformExitEditModeTasks

        #region PointInToolResizeArea

        /// <summary>
        /// resizeArea is a set of flags. The point counts if it falls within 5 px inside any edge
        /// that is allowed.
        /// </summary>
        internal static bool PointInToolResizeArea(ToolResizeEdges resizeArea, Rectangle toolRect, Point point)
        {
            if (resizeArea == ToolResizeEdges.Undefined)
                return false;

            // the thickness of the area along each edge that can be used for resizing
            const int resizeAreaThickness = 5;

            ToolResizeEdges[] edges = new ToolResizeEdges[] 
                {
                    ToolResizeEdges.Top,
                    ToolResizeEdges.Bottom,
                    ToolResizeEdges.Left,
                    ToolResizeEdges.Right
                };

            foreach (ToolResizeEdges edge in edges)
            {
                // This test needs all bits of the edge to be present, not just some overlap.
                if ((resizeArea & edge) != edge)
                    continue;

                Rectangle edgeRect = toolRect;

                switch (edge)
                {
                    case ToolResizeEdges.Top:
                        edgeRect.Height = resizeAreaThickness;
                        break;
                    case ToolResizeEdges.Bottom:
                        edgeRect.Y = edgeRect.Bottom - resizeAreaThickness;
                        edgeRect.Height = resizeAreaThickness;
                        break;
                    case ToolResizeEdges.Left:
                        edgeRect.Width = resizeAreaThickness;
                        break;
                    case ToolResizeEdges.Right:
                        edgeRect.X = edgeRect.Right - resizeAreaThickness;
                        edgeRect.Width = resizeAreaThickness;
                        break;
                }

                if (edgeRect.Contains(point))
                    return true;
            }

            return false;
        }

		#endregion PointInToolResizeArea

        #region ProcessMenuMouseDownWhileCustomizing

        internal void ProcessMenuMouseDownWhileCustomizing(ControlUIElementBase controlElement, MouseEventArgs e)
        {
            if (controlElement == null || !this.Customizing)
                return;

            Control control = controlElement.Control;

            if (control == null || control.IsDisposed || control.Disposing)
                return;

            Point pt = new Point(e.X, e.Y);
            UIElement element = controlElement.ElementFromPoint(pt);

            if (element == null)
                return;

            MenuItemBase menuItemBase = null;

            // find the associated itembase so we know what item to set into customizing mode
            while (element != controlElement)
            {
                menuItemBase = element.GetContext(typeof(MenuItemBase), false) as MenuItemBase;

                if (menuItemBase != null)
                    break;

                element = element.Parent;
            }

            if (menuItemBase == null || menuItemBase.Tool == null || menuItemBase.ParentCollection == null || menuItemBase.Tool.IsSpecialTool)
                return;

            // reset the customizing flag on the last element to be set into
            // customizing mode
            if (this.menuItemBeingCustomized != null && 
                !this.menuItemBeingCustomized.Disposed && this.menuItemBeingCustomized.ParentCollection != null)
            {
                this.menuItemBeingCustomized.IsBeingCustomized = false;
            }

            menuItemBase.IsBeingCustomized = true;
            this.menuItemBeingCustomized = menuItemBase;
            menuItemBase.MenuAgent.CloseOpenSubmenuTools(null, false);

            element.Parent.Invalidate();

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Point ptScreen = control.PointToScreen(new Point(e.X, e.Y));
                menuItemBase.DisplayCustomizeContextMenu(ptScreen);
            }

            if (menuItemBase.Tool != null)
            {
                if (menuItemBase.Tool.UnderlyingTool is PopupMenuTool)
                {
                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        if (menuItemBase.IsOpen)
                        {
                            menuItemBase.CloseDropDown(false);
                        }
                        else
                        {
                            Rectangle rect;

                            // In XP and 2003 styles the drop-down lines up with the whole popup's
                            // right edge, inset by 1, instead of the item's edge.
                            if (this.IsXpOr2003Style)
                            {
                                PopupMenuControlUIElement popupElement = 
                                    element.GetAncestor(typeof(PopupMenuControlUIElement)) as PopupMenuControlUIElement;

                                if (popupElement != null)
                                {
                                    rect = popupElement.Rect;
                                    rect.Inflate(-1, -1);
                                }
                                else
                                    rect = element.Rect;
                            }
                            else
                                rect = element.Rect;

                            Point pt2 = new Point(rect.Right, element.Rect.Top);
                            // The last argument is false while customizing, since the method
                            // returns early unless Customizing is true.
                            menuItemBase.DropDown(menuItemBase.MenuAgent.PopupControl, control.PointToScreen(pt2), control.RectangleToScreen(rect), DropDownPosition.RightOrLeft, false, false, false, !this.Customizing);
                        }
                    }
                }
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // the user may have mousedown in the resize area, in which case we
                // need to start resizing operation
                if (element.PointInAdjustableArea(pt))
                {
                    // determine the resizing edge that is to be used
                    //
                    this.OnResizeToolBegin(menuItemBase.Tool, UltraToolbarsManager.ElementEdgeContainingPoint(element, pt));
                }
                else
                {
                    this.OnDragToolBegin(menuItemBase.Tool);
                }
            }
        }

        #endregion ProcessMenuMouseDownWhileCustomizing

        #region ProcessToolbarMouseDownWhileCustomizing

        internal bool ProcessToolbarMouseDownWhileCustomizing(ControlUIElementBase controlElement, MouseEventArgs e)
        {
            if (controlElement == null || !this.Customizing)
                return false;

            Control control = controlElement.Control;

            if (control == null || control.IsDisposed || control.Disposing)
                return false;

            Point pt = new Point(e.X, e.Y);
            UIElement element = controlElement.ElementFromPoint(pt);

			if (element == null)
				return false;

            UltraToolbar dragToolbar = null;

            // if the user mousedown's on the caption, then we need to take the whole
            // floating window with us.
            //
            if (control is FloatingToolbarWindow)
            {
                // BUT -- only if we're doing a left mousebutton down, 
                // otherwise a context menu will be displayed inconsistently when
                // you right click in the caption area.
                //
                if (e.Button != MouseButtons.Left)
                    return false;

                // MBS 8/23/07 - BR25954
                // Check the element types directly so that this also works for
                // derived classes.
                
                if (element is TextUIElement)
                    element = element.Parent;

                if (!(element is FloatingToolbarCaptionAreaUIElement))
                    return false;

                dragToolbar = ((FloatingToolbarWindow)control).Toolbar;       
            }
                

            // AS 5/3/04 - UWT023
            // Allow a toolbar to be dragged by the entire grab edge.
            //
            if (element is GrabHandleUIElement && e.Button == MouseButtons.Left)
            {
                dragToolbar = ((GrabHandleUIElement)element).Toolbar;
            }

            if (dragToolbar != null)
            {
				// MD 6/8/07 - BR23342
				// Inherited toolbars cannot be dragged at design time
				if (dragToolbar.Inherited && base.DesignMode)
					return false;
                
				// AS 6/14/04
                // Determine where we "really" clicked within the toolbar.
                //
                Point dragOffset = ToolbarUIElement.GetToolbarDragOffset(dragToolbar, (ToolbarUIElement)dragToolbar.UIElement, pt);

                this.OnDragToolbarBegin(dragToolbar, dragOffset);

                return true;
            }

            ToolBase tool = null;

            // find the tool on which the user moused down
            //
            while (element != controlElement)
            {
                tool = element.GetContext(typeof(ToolBase), false) as ToolBase;

                if (tool != null)
                    break;

                element = element.Parent;
            }

            if (tool == null)
                return false;

            if (tool.IsSpecialTool)
                return false;

            // AS 9/9/04
            // We need to honor the tool's AllowCustomize setting.
			//
            if (tool.OwnerIsToolbar && !tool.OwningToolbar.SettingsResolved.AllowCustomizeResolved)
                return true;

            this.ToolBeingCustomized = tool;

            if (tool is PopupMenuTool)
            {
                PopupMenuTool popupTool = tool as PopupMenuTool;

                // if the user right clicks on a drop down tool while in customize mode
                // then we need to display the special customize context menu containing
                // the Add/Remove toolstrip button commands
                //
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // AS 5/3/04 - UWT023
                    // When in customize mode, close all toolbars so the context menus can
                    // still be invoked (otherwise a toolbar will prevent the invocation
                    // of the popup with the customize commands).
                    //
                    if (popupTool.OwningToolbar.ToolbarType == ToolbarType.Standard)
                        this.CloseAllOpenToolbarSubmenus();

                    Point pos = control.PointToScreen( new Point(e.X, e.Y) );

                    if (this.CustomizeDialog != null)
                        this.CustomizeDialog.DisplayToolContextMenu(popupTool, pos);
                }
                
                // if the user left clicks on a drop down tool while in customize mode
                // then toggle it just as we would normally
                // 
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (popupTool.IsOpen)
                    {
                        popupTool.CloseDropDown(false);
                    }
                    else
                    {
                        // AS 5/3/04 - UWT023
                        // Close any open popups if we're about to invoke a new one
                        //
                        if (popupTool.OwningToolbar != null && popupTool.OwningToolbar.ToolbarType == ToolbarType.Standard)
                            this.CloseAllOpenToolbarSubmenus();

                        Control preferredParent = null;

                        // AS 4/29/05 -- BR03720
                        // Use the container as specified by the user.
                        //
                        if (popupTool.OwningToolbar.ToolbarType == ToolbarType.Standard)
                            preferredParent = this.DockWithinContainer;
                        else
                            preferredParent = control;

                        Point pt2 = Point.Empty;

                        if (popupTool.OwningToolbar.IsVertical)
                            pt2 = control.PointToScreen(new Point(element.Rect.X, element.Rect.Top));
                        else
                            pt2 = control.PointToScreen(new Point(element.Rect.X, element.Rect.Bottom));

                        // Vertical toolbars open drop-downs from the top of the element toward the
                        // right. Horizontal ones open from the bottom toward the left.
                        DropDownPosition dropPosition = popupTool.OwningToolbar.IsVertical ? DropDownPosition.BottomOrRight : DropDownPosition.BottomOrLeft;

                        popupTool.DropDown(preferredParent, pt2, control.RectangleToScreen(element.Rect), dropPosition, false, true, false, !this.Customizing, null);
                    }
                }

                // AS 5/3/04 - UWT023
                // Start a drag operation on the popup tool
                //
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // A left press both toggles the drop-down and starts a tool drag.
                    this.OnDragToolBegin(popupTool);
                }
            }
            else
            {
                if (tool.OwningToolbar.ToolbarType == ToolbarType.Standard)
                    this.CloseAllOpenToolbarSubmenus();

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    Point pos = element.Control.PointToScreen( new Point(e.X, e.Y) );

                    if (this.CustomizeDialog != null)
                        this.CustomizeDialog.DisplayToolContextMenu(tool, pos);
                }

                // the user may have mousedown in the resize area, in which case we
                // need to start resizing operation
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (element.PointInAdjustableArea(pt))
                    {
                        // determine the resizing edge that is to be used
                        //
                        this.OnResizeToolBegin(tool, UltraToolbarsManager.ElementEdgeContainingPoint(element, pt));
                    }
                    else
                    {
                        this.OnDragToolBegin(tool);
                    }
                }
            }

            return true;
        }

        #endregion ProcessToolbarMouseDownWhileCustomizing
    }
}
