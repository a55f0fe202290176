using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.IGControls;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public partial class UltraExplorerBar : Infragistics.Win.UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, ISelectionManager
    {
        #region private methods that were not decorated with doc tags




        #endregion //private methods that were not decorated with doc tags

        #region internal methods that were not decorated with doc tags





        internal bool IsPointInDragScrollArea(System.Drawing.Point point, out bool top, out int distance)
        {
            top = false;
            distance = 0;
            if (this.Groups.Count == 0)
                return false;

            // check drag scroll area along the entire bar if it's explorerbarstyle. the area for listbarstyle will
            // be determined and adjusted on the fly depending on scrolling position etc.
            if (this.IsExplorerBarStyle)
            {
                if (UIElement == null)
                    return false;

                System.Drawing.Point pt = this.PointToClient(point);

                // make sure that within control horizontal bounds
                if (pt.X < UIElement.Rect.Left || pt.X > UIElement.Rect.Right)
                    return false;

                if (pt.Y < UIElement.Rect.Top + Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT)
                {
                    distance = (UIElement.Rect.Top + Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT) - pt.Y;
                    top = true;
                    return true;
                }
                else if (pt.Y > UIElement.Rect.Bottom - Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT)
                {
                    distance = pt.Y - UIElement.Rect.Bottom - Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT;
                    top = false;
                    return true;
                }

                return false;
            }
            else if (this.SelectedGroup == null)
            {
                return false;
            }
            else
            {
                UIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement(this.SelectedGroup);
                if (groupUIElement == null)
                    return false;

                // get the iteminner element of the active group
                ItemAreaInnerUIElement itemAreaInnerElement = groupUIElement.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;
                if (itemAreaInnerElement == null)
                    return false;

                // does the point lie in the top drag scroll area of the iteminner element
                // or closer to its top?
                if (itemAreaInnerElement.IsPointInDragScrollArea(true, point, out distance))
                {
                    top = true;
                    return true;
                }
                else if (itemAreaInnerElement.IsPointInDragScrollArea(false, point, out distance))
                {
                    top = false;
                    return true;
                }

                return false;
            }
        }





        internal void InternalClearSelectedGroup()
        {
            this.selectedGroup = null;
        }




        internal void TerminateDragDropOperation()
        {
            this.KillDragHoverTimer();
            this.KillDragScrollTimer();

            this.objectBeingDragged = null;

            this.ItemDragDropInfo.Reset();
            this.GroupDragDropInfo.Reset();

            this.isInDragOperation = false;

            Cursor.Current = Cursors.Default;

            // force element redraw so no drop indicators are displayed
            this.UIElement.DirtyChildElements(true);
        }




        internal void StartDragHoverTimer()
        {
            this.DragHoverTimer.Enabled = true;
        }




        internal void KillDragHoverTimer()
        {
            if (null == this.dragHoverTimer)
                return;

            this.DragHoverTimer.Enabled = false;
        }





        internal void StartDragScrollTimer()
        {
            this.DragScrollTimer.Interval = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.DRAG_SCROLL_TIMER_INTERVAL;
            this.DragScrollTimer.Enabled = true;
        }




        internal void KillDragScrollTimer()
        {
            if (null == this.dragScrollTimer)
                return;

            this.DragScrollTimer.Enabled = false;
        }

        internal void OnDragHover(object sender, System.EventArgs e)
        {
            // is there actually a drag operation occuring
            // it's possible there are buffered timer messages around
            if (this.isInDragOperation == false)
                return;

            // dragging groups does not cause automatic expansion or selection
            // of the group under the cursor
            if (this.objectBeingDragged is UltraExplorerBarGroup)
                return;

            if (null == this.dragHoverTimer)
                return;

            if (null == this.UIElement)
                return;

            if (this.Groups.Count == 0)
                return;

            System.Drawing.Point cursorPos = this.PointToClient(Cursor.Position);

            UltraExplorerBarGroup curGroup = this.GroupFromPoint(cursorPos);
            if (curGroup == null)
                return;

            UltraExplorerBarGroupHeaderUIElement hdrElement = curGroup.UltraExplorerBarGroupHeaderUIElement;
            if (hdrElement == null || !hdrElement.Rect.Contains(cursorPos))
                return;

            if (this.IsExplorerBarStyle)
            {
                if (curGroup.Expanded)
                    return;

                // toggle group into expand and let the restorebar determine whether
                // it will be forced into expand or just toggled
                curGroup.Expanded = true;
            }
            else
            {
                if (curGroup.Selected)
                    return;

                curGroup.Selected = true;
            }

        }

        internal void OnDragScroll(object sender, System.EventArgs e)
        {
            System.Drawing.Point cursorPos = System.Windows.Forms.Cursor.Position;

            this.DoDragScroll(cursorPos);

            this.Update();

            Cursor displayCursor = Cursor.Current;

            // refresh the Groupdragdropinfo depending on where the cursor is and
            // what has been dragged
            System.Drawing.Point clientPos = this.PointToClient(cursorPos);
            this.RefreshDragDropInfo(clientPos, ref displayCursor);

            // force redraw so that the indicators are placed
            this.UIElement.DirtyChildElements(true);

            Cursor.Current = displayCursor;

            this.Update();
        }

        internal void DoDragScroll()
        {
            this.DoDragScroll(Cursor.Position);
        }

        internal void DoDragScroll(System.Drawing.Point curPos)
        {
            if (this.IsExplorerBarStyle && this.IsGroupScrollingRequired == false)
                return;

            bool top;
            System.Drawing.Point cursorPos = curPos;
            int distance = 0;

            if (this.IsPointInDragScrollArea(cursorPos, out top, out distance))
            {
                if (this.IsExplorerBarStyle)
                {
                    if (top)
                        this.ScrollPosition -= Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.SCROLLBAR_SMALL_CHANGE;
                    else
                        this.ScrollPosition += Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.SCROLLBAR_SMALL_CHANGE;
                }
                else
                {
                    if (this.SelectedGroup != null)
                    {
                        if (top)
                            this.SelectedGroup.DoVerticalScroll_Listbar(ScrollEventType.SmallDecrement);
                        else
                            this.SelectedGroup.DoVerticalScroll_Listbar(ScrollEventType.SmallIncrement);
                    }
                }
            }
        }

        private int GetVerticalDragScrollTimerInterval(int distanceFromEdge)
        {
            if (this.UIElement == null)
                return 0;

            int maxMilliseconds = 500;
            int minMilliseconds = 5;
            int bracketHeight = Screen.PrimaryScreen.Bounds.Height;
            bracketHeight = (int)(bracketHeight * 0.400f);  // bounds defined at 40 percent of screen height

            // use logarithmic function to calculate the interval. the closer the cursor gets to the border the faster the
            // item will scroll
            double log = Math.Log(maxMilliseconds / minMilliseconds);

            double dist = (double)distanceFromEdge / (double)bracketHeight;
            dist = Math.Abs(dist * log);
            int interval = (int)(maxMilliseconds / Math.Pow(Math.E, dist));
            if (interval < 1)
                interval = 1;

            return interval;

        }



        /// <summary>
        /// Ensures that the default context menus respond to the object's style.
        /// </summary>
        internal void VerifyDefaultContextMenusStyle()
        {
            MenuStyle style;
            switch (this.ViewStyleResolved)
            {
                case UltraExplorerBarViewStyle.Office2000:
                    style = MenuStyle.Office2000;
                    break;
                case UltraExplorerBarViewStyle.Office2003:
                    style = MenuStyle.Office2003;
                    break;
                default:
                    style = MenuStyle.OfficeXP;
                    break;
            }

            this.OtherContextMenu.Style = style;
            this.GroupHeaderContextMenu.Style = style;
            this.GroupItemAreaContextMenu.Style = style;
            this.ItemContextMenu.Style = style;
            this.NavigationContextMenu.Style = style;
        }





        private bool RefreshDragDropInfo(System.Drawing.Point curPos, ref Cursor displayCursor)
        {
            if (this.isInDragOperation == false)
                return false;

            // casting to a UltraExplorerBarItem will be false when dragging a group
            // an they are mutually exclusive
            UltraExplorerBarItem itemDragged = this.objectBeingDragged as UltraExplorerBarItem;
            UltraExplorerBarGroup groupDragged = this.objectBeingDragged as UltraExplorerBarGroup;
            UltraExplorerBarGroup groupFromPt = this.GroupFromPoint(curPos);

            UltraExplorerBarItem itemAtPt = this.ItemFromPoint(curPos);

            if (itemDragged != null)
            {
                bool valid = true;

                // confirm that the drop operation is allowed
                if (this.ItemDragDropInfo.DragAction == ItemDragAction.Move &&
                    this.ItemDragDropInfo.DragItem.SettingsResolved.AllowDragMove != ItemDragStyle.WithinAndAcrossGroups &&
                    groupFromPt != this.ItemDragDropInfo.DragItem.Group)
                {
                    valid = false;
                }

                if (this.ItemDragDropInfo.DragAction == ItemDragAction.Copy &&
                    this.ItemDragDropInfo.DragItem.SettingsResolved.AllowDragCopy != ItemDragStyle.WithinAndAcrossGroups &&
                    groupFromPt != this.ItemDragDropInfo.DragItem.Group)
                {
                    valid = false;
                }

                if (groupFromPt == null || !groupFromPt.SettingsResolved.AllowItemDrop)
                    valid = false;

                if (!valid)
                {
                    displayCursor = Cursors.No;
                    this.ItemDragDropInfo.DropItem = null;
                    this.ItemDragDropInfo.DropGroup = null;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }

                // the current GroupUIElement will be use to determine the drop position
                GroupUIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement(groupFromPt);
                if (null == groupUIElement)
                {
                    Cursor.Current = Cursors.No;
                    this.ItemDragDropInfo.DropItem = null;
                    this.ItemDragDropInfo.DropGroup = null;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }

                ItemAreaInnerUIElement itemAreaInnerUIElement = groupUIElement.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;

                this.ItemDragDropInfo.DropGroup = groupFromPt;
                this.ItemDragDropInfo.DropPosition = ItemPosition.Last;

                if (this.ItemDragDropInfo.DragItem.DragOperationType == ItemDragOperation.Move)
                    displayCursor = this.DragCursor;
                else
                    displayCursor = this.DragPlusCursor;

                ItemUIElementBase itemElementAtPt = null;

                if (itemAreaInnerUIElement != null)
                {
                    // try to reduce the overall number of itemelements by checking the itemelement at the current drag position
                    itemElementAtPt = itemAreaInnerUIElement.GetItemUIElementAtPoint(curPos);

                    // if the cursor is over an ItemUIElement then verify if the Item of the UIElement can function as the drop item
                    // for the current drag item and that the resulting drop position is valid (for example you might not be allowed to 
                    // turn the last item into the first item)
                    if (itemElementAtPt != null)
                    {
                        if (itemElementAtPt.IsPointInDropArea(true, curPos))
                        {
                            if (itemElementAtPt.Item.VisibleIndex == 0)
                                this.ItemDragDropInfo.DropPosition = ItemPosition.First;
                            else
                                this.ItemDragDropInfo.DropPosition = ItemPosition.Previous;
                        }
                        else if (itemElementAtPt.IsPointInDropArea(false, curPos))
                        {
                            if (itemElementAtPt.Item.VisibleIndex == groupFromPt.VisibleItems.Count - 1)
                                this.ItemDragDropInfo.DropPosition = ItemPosition.Last;
                            else
                                this.ItemDragDropInfo.DropPosition = ItemPosition.Next;
                        }
                    }
                }

                // if the cursor is over an ItemUIElement then verify if the Item of the UIElement can function as the drop item
                // for the current drag item and that the resulting drop position is valid (for example you might not be allowed to 
                // turn the last item into the first item)
                if (itemElementAtPt != null)
                {
                    this.ItemDragDropInfo.DropItem = itemElementAtPt.Item;

                    if (this.ItemDragDropInfo.IsCurrentDropPositionValid == false)
                    {
                        this.ItemDragDropInfo.DropItem = null;
                        this.ItemDragDropInfo.DropGroup = null;
                        displayCursor = Cursors.No;
                        this.UIElement.DirtyChildElements(true);
                        return false;
                    }

                    ItemDragOperation dragAction = this.ItemDragDropInfo.DragItem.DragOperationType;

                    // special case, you may not drag a "move" item onto itself that would be a move
                    // of position zero which would simply be rejected
                    if (this.ItemDragDropInfo.DropItem == this.ItemDragDropInfo.DragItem && dragAction == ItemDragOperation.Move)
                    {
                        this.ItemDragDropInfo.DropItem = null;
                        this.ItemDragDropInfo.DropGroup = null;
                        displayCursor = Cursors.No;
                        this.UIElement.DirtyChildElements(true);
                        return false;
                    }

                    if (dragAction == ItemDragOperation.Copy)
                        displayCursor = this.DragPlusCursor;
                    else if (dragAction == ItemDragOperation.Move)
                        displayCursor = this.DragCursor;

                }
                else // the cursor is not over an itemelement but it might be over a groups elementbackground
                {
                    if (this.ItemDragDropInfo.DragItem.Group == groupFromPt)
                    {
                        this.ItemDragDropInfo.DropItem = null;
                        this.ItemDragDropInfo.DropGroup = null;
                        displayCursor = Cursors.No;
                        this.UIElement.DirtyChildElements(true);
                        return false;
                    }

                    this.ItemDragDropInfo.DropItem = null;
                }

                return true;
            }
            else if (groupDragged != null)
            {
                GroupUIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement(groupFromPt);
                if (null == groupFromPt || null == groupUIElement)
                {
                    this.GroupDragDropInfo.DropGroup = null;
                    displayCursor = Cursors.No;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }

                this.GroupDragDropInfo.DropGroup = groupFromPt;

                // cannot drop onto the dragged group itself
                if (this.GroupDragDropInfo.DropGroup == this.GroupDragDropInfo.DragGroup)
                {
                    this.GroupDragDropInfo.DropGroup = null;
                    displayCursor = Cursors.No;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }

                // drop position depends on the total number of groups, the visible index of the "drop into" group and
                // where the mouse has been dropped
                if (this.GroupDragDropInfo.DropGroup.VisibleIndex == 0)
                {
                    if (groupUIElement.IsPointInDropArea(true, curPos))
                        this.GroupDragDropInfo.DropPosition = ItemPosition.First;
                    else
                        this.GroupDragDropInfo.DropPosition = ItemPosition.Next;
                }
                else if (this.GroupDragDropInfo.DropGroup.VisibleIndex == this.VisibleGroups.Count - 1)
                    this.GroupDragDropInfo.DropPosition = ItemPosition.Last;
                else
                {
                    if (groupUIElement.IsPointInDropArea(true, curPos))
                        this.GroupDragDropInfo.DropPosition = ItemPosition.Previous;
                    else
                        this.GroupDragDropInfo.DropPosition = ItemPosition.Next;
                }

                if (this.GroupDragDropInfo.IsCurrentDropPositionValid == false)
                {
                    this.GroupDragDropInfo.DropGroup = null;
                    displayCursor = Cursors.No;
                    this.UIElement.DirtyChildElements(true);
                    return false;
                }

                return true;
            }

            return false;
        }


        #endregion //internal methods that were not decorated with doc tags

        #region public methods that were not decorated with doc tags





        /// <summary>
        /// Returns the defaultvisible item image. This method is used by items
        /// if assigned images are empty or null and default images are wanted
        /// </summary>
        /// <param name="item">The item whose image to retrieve</param>
        internal System.Drawing.Image GetDefaultItemImage(UltraExplorerBarItem item)
        {
            bool largeImage = item.IsDisplayingLargeImages;

            if (largeImage)
            {
                if (null == defaultItemImageLarge)
                {
                    Type thisType = typeof(UltraExplorerBar);
                    defaultItemImageStreamLarge = thisType.Module.Assembly.GetManifestResourceStream(thisType, "DefaultLarge.ico");
                    defaultItemImageLarge = Image.FromStream(defaultItemImageStreamLarge);
                }
                return defaultItemImageLarge;
            }
            else
            {
                if (null == defaultItemImageSmall)
                {
                    Type thisType = typeof(UltraExplorerBar);
                    defaultItemImageStreamSmall = thisType.Module.Assembly.GetManifestResourceStream(thisType, "DefaultSmall.ico");
                    defaultItemImageSmall = Image.FromStream(defaultItemImageStreamSmall);
                }
                return defaultItemImageSmall;
            }
        }















        /// <summary>
        /// Called when the initialization of the control begins.
        /// </summary>
        protected virtual void OnBeginInit()
        {
            // do nothing for now
        }




        /// <summary>
        /// Called when the initialization of the control ends.
        /// </summary>
        protected virtual void OnEndInit()
        {
            // do nothing for now
        }





        /// <summary>
        /// Called when an object is dragged into the bounds of the control.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            if (this.IsDragging)
                this.TerminateDragDropOperation();

            base.OnDragEnter(e);
        }

        private object GetTargetForTabNextFromActiveGroupOrItem()
        {
            if (this.ActiveItem == null && this.ActiveGroup == null)
                return null;

            UltraExplorerBarGroup tempGroup = null;

            if (this.ActiveItem != null)
                tempGroup = this.ActiveItem.Group;
            else
                tempGroup = this.ActiveGroup;

            UltraExplorerBarGroup activeGroup = null;

            if (this.ActiveGroup != null)
                activeGroup = this.ActiveGroup;
            else
                activeGroup = this.ActiveItem.Group;

            while (tempGroup != null)
            {
                if (tempGroup != activeGroup)
                {
                    if (tempGroup.IsActivateable)
                        return tempGroup;
                }

                if (this.ActiveGroup != null || (this.ActiveItem != null && this.ActiveItem.Group != tempGroup))
                {
                    if (tempGroup.ActivateableItems.Count > 0)
                        return tempGroup.ActivateableItems[0];
                }

                if (tempGroup.VisibleIndex < this.VisibleGroups.Count - 1)
                    tempGroup = this.VisibleGroups[tempGroup.VisibleIndex + 1];
                else
                    tempGroup = null;
            }

            return null;
        }

        private object GetTargetForTabPreviousFromActiveGroupOrItem()
        {
            if (this.ActiveItem == null && this.ActiveGroup == null)
                return null;

            UltraExplorerBarGroup tempGroup = null;

            if (this.ActiveItem != null)
                tempGroup = this.ActiveItem.Group;
            else
                tempGroup = this.ActiveGroup;

            UltraExplorerBarGroup activeGroup = null;

            if (this.ActiveGroup != null)
                activeGroup = this.ActiveGroup;
            else
                activeGroup = this.ActiveItem.Group;

            while (tempGroup != null)
            {
                if ((this.ActiveGroup != null && this.ActiveGroup != tempGroup) ||
                    (this.ActiveItem != null && this.ActiveItem.Group != tempGroup))
                {
                    if (tempGroup.ActivateableItems.Count > 0)
                        return tempGroup.ActivateableItems[tempGroup.ActivateableItems.Count - 1];
                }

                if ((tempGroup == activeGroup && this.ActiveGroup == null) ||
                    (tempGroup != activeGroup))
                {
                    if (tempGroup.IsActivateable)
                        return tempGroup;
                }

                if (tempGroup.VisibleIndex > 0)
                    tempGroup = this.VisibleGroups[tempGroup.VisibleIndex - 1];
                else
                    tempGroup = null;
            }

            return null;
        }











        /// <summary>
        /// Hooks up deserialized sub-objects to us and to our parent.
        /// </summary>
        private void HookupDeserializedObjects()
        {
            // deserialization does not cause constructors to be called
            // so ResetXXXX methods need to be called for all sub-objects
            // that support a parent. we should also check for null just
            // to be safe.
            //

            // tell our appearance holder it has a new collection to work with
            if (this.appearanceHolder != null)
                this.appearanceHolder.Collection = this.Appearances;

            // tell the groups we are the new owner
            if (this.groups != null)
                this.groups.Initialize(this);

            // tell our group settings holder we are the new owner
            if (this.groupSettings != null)
                this.groupSettings.Initialize(this);

            // tell our item settings holder we are the new owner
            if (this.itemSettings != null)
                this.itemSettings.Initialize(this);

            // hook up the container controls
            this.ProcessOrphanedContainerControls();
        }



        /// <summary>
        /// Initializes the properties of the control based on the information in the specified <see cref="UltraExplorerBarStreamer"/> object.
        /// </summary>
        /// <param name="streamer">The <see cref="UltraExplorerBarStreamer"/> instance containing the information used to initialize the properties of the control.</param>
        private void InitializeFrom(UltraExplorerBarStreamer streamer)
        {
            // FIRST, copy simple values.
            //
            this.acceptsFocus = streamer.acceptsFocus;
            this.animationEnabled = streamer.animationEnabled;
            this.animationSpeed = streamer.animationSpeed;

            // unhook from old object
            // WE DON'T GET UNHOOKED FROM ENMESHED OBJECTS
            // WE LET THEM GET GARBAGE COLLECTED
            // THIS ALLOWS US TO SWAP OUT ENMESHED OBJECTS
            //
            if (this.appearances != null)
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.appearances = streamer.appearances;

            // hook newly restored object
            //
            if (streamer.appearances != null)
            {
                // supply the appearance collection with the image list provider
                //
                this.appearances.Initialize((IImageListProvider)this);

                this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }


            //----

            // unhook from old object
            // WE DON'T GET UNHOOKED FROM ENMESHED OBJECTS
            // WE LET THEM GET GARBAGE COLLECTED
            // THIS ALLOWS US TO SWAP OUT ENMESHED OBJECTS
            //
            if (this.appearanceHolder != null)
                this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.appearanceHolder = streamer.appearanceHolder;

            // hook newly restored object
            //
            if (streamer.appearanceHolder != null)
                this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;


            //----

            this.borderStyle = streamer.borderStyle;
            this.columnCount = streamer.columnCount;
            this.columnSpacing = streamer.columnSpacing;

            // unhook from old object
            // WE DON'T GET UNHOOKED FROM ENMESHED OBJECTS
            // WE LET THEM GET GARBAGE COLLECTED
            // THIS ALLOWS US TO SWAP OUT ENMESHED OBJECTS
            //
            if (this.groups != null)
                this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.groups = streamer.groups;

            // hook newly restored object
            //
            if (streamer.groups != null)
                this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;


            //----

            // unhook from old object
            // WE DON'T GET UNHOOKED FROM ENMESHED OBJECTS
            // WE LET THEM GET GARBAGE COLLECTED
            // THIS ALLOWS US TO SWAP OUT ENMESHED OBJECTS
            //
            if (this.groupSettings != null)
                this.groupSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.groupSettings = streamer.groupSettings;

            // hook newly restored object
            //
            if (streamer.groupSettings != null)
                this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;


            //----

            this.groupSpacing = streamer.groupSpacing;
            this.imageSizeLarge = streamer.imageSizeLarge;
            this.imageSizeSmall = streamer.imageSizeSmall;
            this.imageTransparentColor = streamer.imageTransparentColor;


            //----

            // unhook from old object
            // WE DON'T GET UNHOOKED FROM ENMESHED OBJECTS
            // WE LET THEM GET GARBAGE COLLECTED
            // THIS ALLOWS US TO SWAP OUT ENMESHED OBJECTS
            //
            if (this.itemSettings != null)
                this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.itemSettings = streamer.itemSettings;

            // hook newly restored object
            //
            if (streamer.itemSettings != null)
                this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;


            //----



            // unhook from old object
            // WE DON'T GET UNHOOKED FROM ENMESHED OBJECTS
            // WE LET THEM GET GARBAGE COLLECTED
            // THIS ALLOWS US TO SWAP OUT ENMESHED OBJECTS
            //
            if (this.margins != null)
                this.margins.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.margins = streamer.margins;

            // hook newly restored object
            //
            if (streamer.margins != null)
                this.margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;


            //----

            // unhook from old object
            // WE DON'T GET UNHOOKED FROM ENMESHED OBJECTS
            // WE LET THEM GET GARBAGE COLLECTED
            // THIS ALLOWS US TO SWAP OUT ENMESHED OBJECTS
            //
            if (this.navigationSplitterAppearanceHolder != null)
                this.navigationSplitterAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.navigationSplitterAppearanceHolder = streamer.navigationSplitterAppearanceHolder;

            // hook newly restored object
            //
            if (streamer.navigationSplitterAppearanceHolder != null)
                this.navigationSplitterAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;


            //----

            // unhook from old object
            // WE DON'T GET UNHOOKED FROM ENMESHED OBJECTS
            // WE LET THEM GET GARBAGE COLLECTED
            // THIS ALLOWS US TO SWAP OUT ENMESHED OBJECTS
            //
            if (this.navigationOverflowButtonAreaAppearanceHolder != null)
                this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.navigationOverflowButtonAreaAppearanceHolder = streamer.navigationOverflowButtonAreaAppearanceHolder;

            // hook newly restored object
            //
            if (streamer.navigationOverflowButtonAreaAppearanceHolder != null)
                this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;


            //----

            this.navigationMaxGroupHeaders = streamer.maxNavigationGroupHeaders;
            this.navigationAllowGroupReorder = streamer.navigationAllowGroupReorder;
            this.navigationCurrentGroupAreaHeaderVisible = streamer.navigationCurrentGroupAreaHeaderVisible;
            this.navigationCurrentGroupAreaMinHeight = streamer.navigationCurrentGroupAreaMinHeight;
            this.scrollbars = streamer.scrollbars;
            this.showDefaultContextMenu = streamer.showDefaultContextMenu;
            this.stateButtonCheckStyle = streamer.stateButtonCheckStyle;
            this.style = streamer.style;
            this.useLargeGroupHeaderImages = streamer.useLargeGroupHeaderImages;
            this.viewStyle = streamer.viewStyle;

            this.VerifySelectableControlStyleSetting();
        }

        private void LoadHelper(Stream stream, bool loadAsBinary)
        {
            UltraExplorerBarStreamer streamer = null;

            IFormatter serializer = null;

            try
            {

                this.isDeserializing = true;

                // try to create the proper serializer
                // try/catch won't trap missing/unknown elements
                if (loadAsBinary)
                {
                    BinaryFormatter binSerializer = new BinaryFormatter();
                    binSerializer.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                    serializer = binSerializer;
                }
                else
                {
                    SoapFormatter soapSerializer = new SoapFormatter();
                    soapSerializer.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                    serializer = soapSerializer;
                }

                // attach our construct binder
                serializer.Binder = new Infragistics.Win.UltraWinExplorerBar.Serialization.Binder();

                try
                {
                    streamer = serializer.Deserialize(stream) as UltraExplorerBarStreamer;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(Infragistics.Shared.SR.GetString("LE_V2_Exception_42"), ex);
                }

                // make sure we got a data streamer
                //
                if (streamer != null)
                {
                    // ensure the datamap is reset
                    this.Reset(false);

                    // copy values from our streamer
                    InitializeFrom(streamer);
                }

                // perform any post-deserializing object hookup
                // 
                HookupDeserializedObjects();

                // Dirty the layout and visible group changed indicators
                // so the elements will be recreated
                //
                this.marginsResolvedDirty = true;
                this.VisibleGroupsManager.VisibleGroupsDirty = true;
                this.marginsResolvedDirty = true;
                this.AllContainerControlsNeedRefresh = true;


                // Force a validataion of the scrollbars since resolves
                // don't occur during serialization
                this.ControlUIElement.DirtyChildElements(true);
            }
            finally
            {
                this.isDeserializing = false;
            }
        }


        /// <summary>
        /// Removes any pending container control controls out of user created objects in the
        /// current selection.
        /// </summary>
        private void RemoveContainerControlsFromSelection()
        {
            // no selectionmanager and we're not in design mode so get out
            if (this.DesignMode == false)
                return;

            // get a reference to the selectionmanager
            System.ComponentModel.Design.ISelectionService selManager = this.GetService(typeof(System.ComponentModel.Design.ISelectionService)) as System.ComponentModel.Design.ISelectionService;
            if (selManager == null)
                return;

            // get the current selection
            ICollection selectedComponents = selManager.GetSelectedComponents();

            if (selectedComponents == null)
                return;

            // iterate over the components in the current selection
            // and see if at least one container control is in it
            bool anyContainerControls = false;

            foreach (object component in selectedComponents)
            {
                if (component is UltraExplorerBarContainerControl)
                {
                    anyContainerControls = true;
                    break;
                }
            }

            // if no container controls in the selection jump out
            if (anyContainerControls == false)
                return;

            ArrayList removeComponents = new ArrayList(selectedComponents);

            // iterate over the components in the current selection and
            // remove all container controls
            for (int i = removeComponents.Count - 1; i >= 0; i--)
            {
                if (removeComponents[i] is UltraExplorerBarContainerControl)
                    removeComponents.RemoveAt(i);
            }

            // if the selection only contained container controls the selection will now
            // be empty. in that case replace it by this barcontrol
            if (removeComponents.Count == 0)
                removeComponents.Add(this);

            selManager.SetSelectedComponents(removeComponents, System.ComponentModel.Design.SelectionTypes.Replace);
        }




        private void SaveHelper(Stream stream, bool saveAsBinary)
        {
            UltraExplorerBarStreamer streamer = new UltraExplorerBarStreamer(this);

            if (saveAsBinary)
            {
                BinaryFormatter serializer = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Persistence));
                serializer.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                
                try
                {
                    serializer.Serialize(stream, streamer);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(Infragistics.Shared.SR.GetString("LE_V2_Exception_43"), ex);
                }
            }
            else
            {
                // Serialize out value objects
                SoapFormatter serializer = new SoapFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Persistence));
                serializer.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                
                try
                {
                    serializer.Serialize(stream, streamer);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(Infragistics.Shared.SR.GetString("LE_V2_Exception_43"), ex);
                }
            }
        }



        /// <summary>
        /// Sets the SelectableControlStyle to on or off.
        /// </summary>
        private void VerifySelectableControlStyleSetting()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, this.AcceptsFocusResolved);
        }




        #endregion //public methods that were not decorated with doc tags

        #region internal properties that were not decorated with doc tags

        /// <summary>
        /// Returns the current expanded height in pixels of the current animation group.
        /// </summary>
        internal int AnimatedExplorerBarStyleGroupHeight
        {
            get
            {
                int currentAnimatedHeight = 0;

                if (this.animationStepCurrent == this.animationStepsTotal)
                    currentAnimatedHeight = this.animationRect.Height;
                else
                {
                    int incHeight = System.Math.Max(this.animationRect.Height / this.animationStepsTotal, 1);
                    currentAnimatedHeight = System.Math.Min(this.animationStepCurrent * incHeight, this.animationRect.Height);
                }

                if (this.AnimationType == AnimationTypes.ExplorerBarCollapse)
                    return this.animationRect.Height - currentAnimatedHeight;
                else
                    return currentAnimatedHeight;
            }
        }





        /// <summary>
        /// Animates the currently selected group.
        /// </summary>
        /// <param name="newSelectedGroup">The UltraExplorerBarGroup that has to become the new selectedGroup.</param>
        internal void AnimateGroupSelection(UltraExplorerBarGroup newSelectedGroup)
        {
            if (this.IsExplorerBarStyle)
                return;

            if (null == this.UIElement)
                return;

            if (!AnimationEnabled)
            {
                this.PerformListbarPreAnimationTasks(newSelectedGroup);
                PerformListbarPostAnimationTasks();
                return;
            }

            if (this.ControlUIElement == null)
            {
                this.PerformListbarPreAnimationTasks(newSelectedGroup);
                PerformListbarPostAnimationTasks();
                return;
            }

            if (this.IsOutlookNavigationPaneStyle)
            {
                this.PerformListbarPreAnimationTasks(newSelectedGroup);

                this.ControlUIElement.Invalidate(true);

                // we are not animating so WM_PAINT will not occur, so just update the image.
                //
                PerformListbarPostAnimationTasks();
                return;
            }

            DrawUtility.BeginGraphicsCaching();

            try
            {
                this.animationPending = true;

                // FIRST, we need to determine the type of animation we
                // are going to use.
                if (newSelectedGroup.VisibleIndex > this.SelectedGroup.VisibleIndex)
                    this.animationType = AnimationTypes.ListbarSlideUp;
                else
                    this.animationType = AnimationTypes.ListbarSlideDown;

                // SECOND, specify the animation group
                //
                this.animationGroup = newSelectedGroup;


                // THIRD, capture the current bits of the control as a bitmap
                //
                this.animationImageBefore = new Bitmap(this.Width, this.Height);

                Graphics graphics = Graphics.FromImage(this.animationImageBefore);

                GetControlAsBitmap(graphics);

                SetAnimationRect(newSelectedGroup);

                PerformListbarPreAnimationTasks(newSelectedGroup);

                // then grab the after image
                this.animationImageAfter = new Bitmap(this.Width, this.Height);

                graphics = Graphics.FromImage(this.animationImageAfter);
                GetControlAsBitmap(graphics);

                // dispose off the graphics context
                graphics.Dispose();

                this.animationGroup.SetContainerControlVisibleStatus(false);


                // FIFTH, initialize the animation variables
                //
                InitializeAnimationVariables();

                // SIXTH, specify the bitmaps for showing/hiding
                //
                if (this.animationType == AnimationTypes.ListbarSlideDown)
                {
                    this.animationStageBefore = new AnimationStage(this.animationImageAfter);
                    this.animationStageAfter = new AnimationStage(this.animationImageBefore);
                }
                else if (this.animationType == AnimationTypes.ListbarSlideUp)
                {
                    this.animationStageBefore = new AnimationStage(this.animationImageBefore);
                    this.animationStageAfter = new AnimationStage(this.animationImageAfter);
                }

            }
            finally
            {
                this.animationPending = false;
            }

            // and off we go
            this.AnimationTimer.Interval = this.animationIntervalInitial;
            this.AnimationTimer.Enabled = true;

        }

        #endregion //internal properties that were not decorated

    }
}
