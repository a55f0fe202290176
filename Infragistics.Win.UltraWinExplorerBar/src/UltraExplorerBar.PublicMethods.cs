/*
 * Maps keyboard actions onto activation, scrolling, clicking, renaming and edit-mode changes in
 * the explorer bar; it also saves settings to files or streams, supplies default colors when
 * resolving appearances for the control and its navigation areas, and advances two item version
 * counters. PerformKeyAction is the central dispatcher: it first asks KeyActionMappings whether
 * the action is allowed in CurrentState, then runs one switch branch that changes ActiveGroup,
 * ActiveItem, ScrollPosition or a group's listbar scroll and brings the result into view. Every
 * appearance resolver follows the same order: merge the explicitly set appearance first, then fill
 * in defaults for the current view style. A default is applied only while its flag is still
 * requested and unset, and its bit is then cleared from requestedProps.
 */
using System;
using Infragistics.Shared;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region UltraExplorerBar

    /// <summary>
    /// Hosts a collection of groups (each of which can contain items). It also contains the settings that affect the control's appearance and behavior.
    /// </summary>
    public partial class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, ISelectionManager
        {

		#region PerformKeyAction
		/// <summary>
		/// Allows the performing of an action on the control as a key action.
		/// </summary>
		/// <param name="actionCode">The key action to perform</param>
		/// <param name="shift">Indicates whether the Shift key is pressed</param>
		/// <param name="control">Indicates whether the Ctrl key is pressed</param>
		/// <remarks>
		/// <para class="body">
		/// Actions that cause the active group or item to change may also cause the control to scroll in order to bring the newly activated object into view.<br />	
		/// </para>
		/// </remarks>
		/// <returns>Always false.</returns>
		public virtual bool PerformKeyAction(UltraExplorerBarAction actionCode, bool shift, bool control)
		{
			// If the action is not allowed then we should not perform the key action.
			//
			if (false == this.KeyActionMappings.IsActionAllowed(actionCode, (long)this.CurrentState))
				return false;

			// At this point the action is allowed. Nearly every branch calls ExitEditMode first,
			// so a rename in progress ends before the selection moves. EditActiveGroup,
			// EditActiveItem and DoNothing are the exceptions. Groups are brought into view with
			// InternalEnsureGroupHeaderInView(true) and items with EnsureItemInView(false).
			switch (actionCode)
			{
				// Moves to the first group that can be activated, then scrolls its header into
				// view. If no group qualifies, nothing changes.
				case UltraExplorerBarAction.ActivateFirstGroup:
					this.ExitEditMode();
					UltraExplorerBarGroup firstActivateableGroup = this.FirstActivateableGroup;
					if (firstActivateableGroup != null)
					{
						// Assigning ActiveGroup comes first, because the next line works on the
						// ActiveGroup property and not on the local variable.
						this.ActiveGroup = firstActivateableGroup;
                        ActiveGroup.InternalEnsureGroupHeaderInView(true);
					}
					break;
				// The Count > 0 check keeps the [0] index in range when the active group has no
				// activateable items.
				case UltraExplorerBarAction.ActivateFirstItemInActiveGroup:
					this.ExitEditMode();
					if (this.ActiveGroup != null && this.ActiveGroup.ActivateableItems.Count > 0)
					{
						this.ActiveItem = this.ActiveGroup.ActivateableItems[0];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// The target group is FirstVisibleGroup, not FirstActivateableGroup. Only its
				// first activateable item becomes active, and only when that group has at least
				// one.
				case UltraExplorerBarAction.ActivateFirstItemInFirstGroup:
					this.ExitEditMode();
					UltraExplorerBarGroup fvg = this.FirstVisibleGroup;
					if (fvg != null && fvg.ActivateableItems.Count > 0)
					{
						this.ActiveItem = fvg.ActivateableItems[0];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// The group comes from NextVisibleGroup. If that group has no activateable items,
				// nothing is activated; the search does not continue to later groups.
				case UltraExplorerBarAction.ActivateFirstItemInNextGroup:
					this.ExitEditMode();
					UltraExplorerBarGroup nvgi = this.NextVisibleGroup;
					if (nvgi != null && nvgi.ActivateableItems.Count > 0)
					{
						this.ActiveItem = nvgi.ActivateableItems[0];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// Same pattern as the next-group case, but PreviousVisibleGroup supplies the
				// group.
				case UltraExplorerBarAction.ActivateFirstItemInPreviousGroup:
					this.ExitEditMode();
					UltraExplorerBarGroup pvg = this.PreviousVisibleGroup;
					if (pvg != null && pvg.ActivateableItems.Count > 0)
					{
						this.ActiveItem = pvg.ActivateableItems[0];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// Only works from an active item. It jumps to index 0 of that item's own group's
				// activateable list. If the active item is already first, it is simply activated
				// again.
				case UltraExplorerBarAction.ActivateFirstItemInSameGroup:
					this.ExitEditMode();
					if (this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group.ActivateableItems.Count > 0)
					{
						this.ActiveItem = this.ActiveItem.Group.ActivateableItems[0];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// Activates the owning group of the active item, but only when that group reports
				// IsActivateable. Otherwise the active item stays as it is.
				case UltraExplorerBarAction.ActivateGroupContainingActiveItem:
					this.ExitEditMode();
					if (this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group.IsActivateable)
					{
						this.ActiveGroup = this.ActiveItem.Group;
                        ActiveGroup.InternalEnsureGroupHeaderInView(true);
					}
					break;
				// Counts ActivateableGroups before reading LastActivateableGroup, so the header
				// scroll below always has a group to work on.
				case UltraExplorerBarAction.ActivateLastGroup:
					this.ExitEditMode();
					if (this.ActivateableGroups.Count > 0)
					{
						this.ActiveGroup = this.LastActivateableGroup;
                        ActiveGroup.InternalEnsureGroupHeaderInView(true);
					}
					break;
				// The last index is Count - 1. For example, with 4 activateable items the item at
				// index 3 becomes active.
				case UltraExplorerBarAction.ActivateLastItemInActiveGroup:
					this.ExitEditMode();
					if (this.ActiveGroup != null && this.ActiveGroup.ActivateableItems.Count > 0)
					{
						this.ActiveItem = this.ActiveGroup.ActivateableItems[this.ActiveGroup.ActivateableItems.Count - 1];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// Uses LastVisibleGroup and activates the final entry of its activateable items.
				case UltraExplorerBarAction.ActivateLastItemInLastGroup:
					this.ExitEditMode();
					UltraExplorerBarGroup lvg = this.LastVisibleGroup;
					if (lvg != null && lvg.ActivateableItems.Count > 0)
					{
						this.ActiveItem = lvg.ActivateableItems[lvg.ActivateableItems.Count - 1];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// Unlike the first-item variant, the group here comes from NextActivateableGroup
				// rather than NextVisibleGroup.
				case UltraExplorerBarAction.ActivateLastItemInNextGroup:
					this.ExitEditMode();
					UltraExplorerBarGroup nvg = this.NextActivateableGroup;
					if (nvg != null && nvg.ActivateableItems.Count > 0)
					{
						this.ActiveItem = nvg.ActivateableItems[nvg.ActivateableItems.Count - 1];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// Uses PreviousVisibleGroup and picks its last activateable item.
				case UltraExplorerBarAction.ActivateLastItemInPreviousGroup:
					this.ExitEditMode();
					UltraExplorerBarGroup pvg2 = this.PreviousVisibleGroup;
					if (pvg2 != null && pvg2.ActivateableItems.Count > 0)
					{
						this.ActiveItem = pvg2.ActivateableItems[pvg2.ActivateableItems.Count - 1];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// ActiveGroup takes priority. The active item's group is used only when there is
				// no active group or it has no activateable items.
				case UltraExplorerBarAction.ActivateLastItemInSameGroup:
					this.ExitEditMode();
					if (this.ActiveGroup != null && this.ActiveGroup.ActivateableItems.Count > 0)
					{
						this.ActiveItem = this.ActiveGroup.ActivateableItems[this.ActiveGroup.ActivateableItems.Count - 1];
						this.ActiveItem.EnsureItemInView(false);
					}
					else if (this.ActiveItem != null && this.ActiveItem.Group != null && this.ActiveItem.Group.ActivateableItems.Count > 0)
					{
						this.ActiveItem = this.ActiveItem.Group.ActivateableItems[this.ActiveItem.Group.ActivateableItems.Count - 1];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// Moves to NextActivateableGroup and scrolls its header into view. If there is no
				// next group, nothing happens.
				case UltraExplorerBarAction.ActivateNextGroup:
					this.ExitEditMode();
					UltraExplorerBarGroup nag = this.NextActivateableGroup;
					if (nag != null)
					{
						this.ActiveGroup = nag;
                        ActiveGroup.InternalEnsureGroupHeaderInView(true);
					}
					break;
				// Steps through one flattened list, ActivateableGroupsAndItems, in which groups
				// and items are interleaved. Example: with [G1, I1, I2, G2] and I2 active, I2 is
				// at index 2, so index 3 (G2) becomes the active group.
				case UltraExplorerBarAction.ActivateNextGroupOrItem:
					this.ExitEditMode();
					if (this.ActiveGroup != null || this.ActiveItem != null)
					{
						// -1 stands for "not found". The range check below turns that into no
						// action.
						int nextIndex = -1;

						// Find active group or active item.
						//
						if (this.ActiveGroup != null)
						{
							// The active group takes precedence over the active item when both are
							// set.
							nextIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveGroup);
						}
						else
						{
							nextIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveItem);
						}

						// Activate next group or item.
						//
						if (nextIndex > -1 && nextIndex < this.ActivateableGroupsAndItems.Count - 1)
						{
							// The entry's runtime type decides which property receives it, and
							// therefore which scroll-into-view call follows.
							if (this.ActivateableGroupsAndItems[nextIndex + 1] is UltraExplorerBarGroup)
							{
								this.ActiveGroup = this.ActivateableGroupsAndItems[nextIndex + 1] as UltraExplorerBarGroup;
                                ActiveGroup.InternalEnsureGroupHeaderInView(true);
							}
							else if (this.ActivateableGroupsAndItems[nextIndex + 1] is UltraExplorerBarItem)
							{
								this.ActiveItem = this.ActivateableGroupsAndItems[nextIndex + 1] as UltraExplorerBarItem;
								this.ActiveItem.EnsureItemInView(false);
							}
						}
					}
					break;
				// Uses the active item's ActivateableIndex within its own group's activateable
				// list. Example: with 3 activateable items and the active one at index 2, 2 < 2 is
				// false and nothing moves. The move never crosses into another group.
				case UltraExplorerBarAction.ActivateNextItem:
					this.ExitEditMode();
					if (this.ActiveItem != null && this.ActiveItem.ActivateableIndex < (this.ActiveItem.Group.ActivateableItems.Count - 1))
					{
						this.ActiveItem = this.ActiveItem.Group.ActivateableItems[this.ActiveItem.ActivateableIndex + 1];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// In the Outlook navigation pane style, when the quick customize button is active,
				// a previous-group key goes to LastActivateableGroup. That branch makes no scroll
				// call.
				case UltraExplorerBarAction.ActivatePreviousGroup:
					this.ExitEditMode();
					if (this.IsOutlookNavigationPaneStyle && this.IsQuickCustomizeButtonActive)
					{
						this.ActiveGroup = this.LastActivateableGroup;
					}
					else
					{
						// In all other cases it steps back to PreviousActivateableGroup. Nothing
						// changes when there is none.
						UltraExplorerBarGroup pag = this.PreviousActivateableGroup;
						if (pag != null)
						{
							this.ActiveGroup = pag;
							this.ActiveGroup.InternalEnsureGroupHeaderInView(true);
						}
					}
					break;
				// Mirror of ActivateNextGroupOrItem. With [G1, I1, I2, G2] and G2 active at index
				// 3, index 2 (I2) becomes the active item.
				case UltraExplorerBarAction.ActivatePreviousGroupOrItem:
					this.ExitEditMode();
					if (this.ActiveGroup != null || this.ActiveItem != null)
					{
						int nextIndex = -1;

						// Find active group or active item.
						//
						if (this.ActiveGroup != null)
						{
							nextIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveGroup);
						}
						else
						{
							nextIndex = this.ActivateableGroupsAndItems.IndexOf(this.ActiveItem);
						}

						// Activate previous group or item.
						//
						if (nextIndex > -1 && nextIndex > 0)
						{
							if (this.ActivateableGroupsAndItems[nextIndex - 1] is UltraExplorerBarGroup)
							{
								this.ActiveGroup = this.ActivateableGroupsAndItems[nextIndex - 1] as UltraExplorerBarGroup;
								this.ActiveGroup.InternalEnsureGroupHeaderInView(true);
							}
							else if (this.ActivateableGroupsAndItems[nextIndex - 1] is UltraExplorerBarItem)
							{
								this.ActiveItem = this.ActivateableGroupsAndItems[nextIndex - 1] as UltraExplorerBarItem;
								this.ActiveItem.EnsureItemInView(false);
							}
						}
					}
					break;
				// Steps back within the active item's group by ActivateableIndex. At index 0 it
				// stops and does not move to the previous group.
				case UltraExplorerBarAction.ActivatePreviousItem:
					this.ExitEditMode();
					if (this.ActiveItem != null && this.ActiveItem.ActivateableIndex > 0)
					{
						this.ActiveItem = this.ActiveItem.Group.ActivateableItems[this.ActiveItem.ActivateableIndex - 1];
						this.ActiveItem.EnsureItemInView(false);
					}
					break;
				// Only sets the flag. The ActivatePreviousGroup branch reads this flag to decide
				// its special case.
				case UltraExplorerBarAction.ActivateQuickCustomizeButton:
					this.ExitEditMode();
					this.IsQuickCustomizeButtonActive = true;
                    break;
                // Takes entry 0 of the flattened list. Any entry that is not a group is cast to an
                // item.
                case UltraExplorerBarAction.ActivateFirstGroupOrItem:
                    this.ExitEditMode();
                    if (this.ActivateableGroupsAndItems.Count > 0)
                    {
                        if (this.ActivateableGroupsAndItems[0] is UltraExplorerBarGroup)
                        {
                            this.ActiveGroup = this.ActivateableGroupsAndItems[0] as UltraExplorerBarGroup;
                            this.ActiveGroup.InternalEnsureGroupHeaderInView(true);
                        }
                        else
                        {
                            this.ActiveItem = this.ActivateableGroupsAndItems[0] as UltraExplorerBarItem;
                            this.ActiveItem.EnsureItemInView(false);
                        }
                    }
                    break;
                // The last entry comes from the collection's LastActivateableGroupOrItem property,
                // not from indexing Count - 1.
                case UltraExplorerBarAction.ActivateLastGroupOrItem:
                    this.ExitEditMode();
                    if (this.ActivateableGroupsAndItems.Count > 0)
                    {
                        // This result is tested against both types; if it is neither, nothing is
                        // activated.
                        object obj = this.ActivateableGroupsAndItems.LastActivateableGroupOrItem;

                        UltraExplorerBarGroup grp = obj as UltraExplorerBarGroup;
                        UltraExplorerBarItem item = obj as UltraExplorerBarItem;

                        if (grp != null)
                        {
                            this.ActiveGroup = grp;
                            this.ActiveGroup.InternalEnsureGroupHeaderInView(true);
                        }
                        else if (item != null)
                        {
                            this.ActiveItem = item;
                            this.ActiveItem.EnsureItemInView(false);
                        }
                    }
                    break;
                // Activates whatever FirstCurrentlyVisibleGroupOrItem reports. No scroll-into-view
                // call follows in this branch.
                case UltraExplorerBarAction.ActivateFirstCurrentlyVisibleGroupOrItem:
                    this.ExitEditMode();
                    object firstGroupOrItem = this.FirstCurrentlyVisibleGroupOrItem;
                    if (firstGroupOrItem != null)
                    {
                        if (firstGroupOrItem is UltraExplorerBarGroup)
                        {
                            this.ActiveGroup = firstGroupOrItem as UltraExplorerBarGroup;
                        }
                        else
                        {
                            this.ActiveItem = firstGroupOrItem as UltraExplorerBarItem;
                        }
                    }
                    break;
                // Counterpart using LastCurrentlyVisibleGroupOrItem, again without a scroll call.
                case UltraExplorerBarAction.ActivateLastCurrentlyVisibleGroupOrItem:
                    this.ExitEditMode();
                    object lastGroupOrItem = this.LastCurrentlyVisibleGroupOrItem;
                    if (lastGroupOrItem != null)
                    {
                        if (lastGroupOrItem is UltraExplorerBarGroup)
                        {
                            this.ActiveGroup = lastGroupOrItem as UltraExplorerBarGroup;
                        }
                        else
                        {
                            this.ActiveItem = lastGroupOrItem as UltraExplorerBarItem;
                        }
                    }
                    break;
                // GetTargetForTabNextFromActiveGroupOrItem chooses the target. The extra braces
                // give the local variables their own scope inside the switch section.
                case UltraExplorerBarAction.TabNextFromActiveGroupOrItem:
                    this.ExitEditMode();
                    {
                        object nextTab = this.GetTargetForTabNextFromActiveGroupOrItem();

                        if (nextTab != null)
                        {
                            if (nextTab is UltraExplorerBarGroup)
                            {
                                UltraExplorerBarGroup nextGrp = nextTab as UltraExplorerBarGroup;

                                if (nextGrp != null)
                                {
                                    this.ActiveGroup = nextGrp;
                                    this.ActiveGroup.InternalEnsureGroupHeaderInView(true);
                                    // This break leaves the switch, not a loop, so the item check
                                    // below is skipped once a group has been activated.
                                    break;
                                }
                            }
                            if (nextTab is UltraExplorerBarItem)
                            {
                                UltraExplorerBarItem nextItem = nextTab as UltraExplorerBarItem;

                                if (nextItem != null)
                                {
                                    this.ActiveItem = nextItem;
                                    this.ActiveItem.EnsureItemInView(false);
                                }
                            }
                        }
                    }
                    break;
                // Same structure as the tab-next branch, using
                // GetTargetForTabPreviousFromActiveGroupOrItem.
                case UltraExplorerBarAction.TabPreviousFromActiveGroupOrItem:
                    this.ExitEditMode();
                    {
                        object prevTab = this.GetTargetForTabPreviousFromActiveGroupOrItem();

                        if (prevTab != null)
                        {
                            if (prevTab is UltraExplorerBarGroup)
                            {
                                UltraExplorerBarGroup prevGrp = prevTab as UltraExplorerBarGroup;

                                if (prevGrp != null)
                                {
                                    this.ActiveGroup = prevGrp;
                                    this.ActiveGroup.InternalEnsureGroupHeaderInView(true);
                                    // Leaves the switch after a group is activated, skipping the
                                    // item check.
                                    break;
                                }
                            }
                            if (prevTab is UltraExplorerBarItem)
                            {
                                UltraExplorerBarItem prevItem = prevTab as UltraExplorerBarItem;

                                if (prevItem != null)
                                {
                                    this.ActiveItem = prevItem;
                                    this.ActiveItem.EnsureItemInView(false);
                                }
                            }
                        }
                    }
                    break;
				// In explorer bar style a click toggles the group's Expanded state. In other
				// styles it selects the group, and only assigns Selected when the group is not
				// already selected. GroupClick fires in both cases whenever there is an active
				// group.
				case UltraExplorerBarAction.ClickActiveGroup:
					this.ExitEditMode();
					if (this.ActiveGroup != null)
					{
						if (this.IsExplorerBarStyle)
						{
							this.ActiveGroup.Expanded = !this.ActiveGroup.Expanded;
						}
						else
						{
							if (!this.ActiveGroup.Selected)
								this.ActiveGroup.Selected = true;
						}
						this.FireEvent(UltraExplorerBarEventIds.GroupClick, new GroupEventArgs(this.ActiveGroup));
					}
					break;
				// A StateButton item is only ever checked here, never unchecked, so pressing the
				// key twice leaves it checked. ItemClick fires for any item style.
				case UltraExplorerBarAction.ClickActiveItem:
					this.ExitEditMode();
					if (this.ActiveItem != null)
					{
						if (this.ActiveItem.SettingsResolved.Style == ItemStyle.StateButton)
						{
							if (false == this.ActiveItem.Checked)
								this.ActiveItem.Checked = true;
						}

						this.FireEvent(UltraExplorerBarEventIds.ItemClick, new ItemEventArgs(this.ActiveItem));
					}
					break;
				// ExitEditMode is not called in this branch. The header is scrolled into view
				// before Rename starts editing it.
				case UltraExplorerBarAction.EditActiveGroup:
					if (this.ActiveGroup != null)
					{
						this.ActiveGroup.InternalEnsureGroupHeaderInView(true);
						this.ActiveGroup.Rename();
					}
					break;
				// Same order for items: EnsureItemInView first, then Rename.
				case UltraExplorerBarAction.EditActiveItem:
					if (this.ActiveItem != null)
					{
						this.ActiveItem.EnsureItemInView(false);
						this.ActiveItem.Rename();
					}
					break;
				// Ends editing without changing the active group or item.
				case UltraExplorerBarAction.ExitEditMode:
					this.ExitEditMode();
					break;
				// Two paths. In explorer bar style with group scrolling required, it scrolls the
				// whole group area by one visible height and then activates the bottom-most fully
				// visible target. Otherwise it asks the owning group to scroll its listbar by a
				// large increment.
				case UltraExplorerBarAction.ScrollPageDown:
					this.ExitEditMode();
					if (this.IsExplorerBarStyle && this.IsGroupScrollingRequired)
					{
						if (this.UIElement != null)
						{
							// The group area element is looked up in the control's element tree.
							// Without a UIElement or a GroupAreaUIElement, this branch does
							// nothing at all, not even scroll.
							GroupAreaUIElement groupArea = this.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

							if (groupArea != null)
							{
								// The scrollbar metrics are reset before ScrollPosition changes.
								// The step size is the group area's height inside its borders, for
								// example 300 pixels.
								this.ResetScrollbarMetrics();
								this.ScrollPosition += groupArea.RectInsideBorders.Height;
								// Update is called before the element rectangles below are
								// examined after the scroll.
								this.Update();

								GroupUIElement groupElem = null;
								ItemUIElement itemElem = null;
								// Walks the group elements from last to first, so the first match
								// found is the lowest one on screen.
								for (int i = groupArea.ChildElements.Count - 1; i > -1; i--)
								{
									groupElem = groupArea.ChildElements[i] as GroupUIElement;
									itemElem = null;

									if (groupElem != null)
									{
										ItemAreaInnerUIElement itemArea = groupElem.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;

										if (itemArea != null)
										{
											// Within a group, items are also scanned from the
											// bottom up. The first activateable item whose bottom
											// edge is at or above the area's bottom edge is taken.
											// Example: area bottom 400, item bottom 395 qualifies,
											// item bottom 410 does not.
											for (int j = itemArea.ChildElements.Count - 1; j > -1; j--)
											{
												if (itemArea.ChildElements[j] is ItemUIElement)
												{
													ItemUIElement candidate = itemArea.ChildElements[j] as ItemUIElement;

													if (candidate != null && candidate.Item.IsActivateable)
													{
														if (candidate.Rect.Bottom <= groupArea.Rect.Bottom)
														{
															// Found bottom item.
															itemElem = candidate;
															break;
														}
													}
												}
											}
										}
									}

									// No qualifying item in this group, so the group itself is
									// considered instead.
									if (itemElem == null)
									{
                                        // The group is skipped when the child is not a group
                                        // element, when the group is not activateable, or when its
                                        // header would end at or below the area bottom. Example:
                                        // top 380 plus header height 30 gives 410, which is at
                                        // least 400, so the scan moves to the previous group.
                                        if (groupElem == null || !groupElem.Group.IsActivateable ||
                                            groupElem.Rect.Top + groupElem.Group.HeaderHeight >= groupArea.Rect.Bottom)
                                        {
                                            continue;
                                        }

										this.ActiveGroup = groupElem.Group;
									}
									else
									{
										this.ActiveItem = itemElem.Item;
									}

									// Reached only after something has been activated. The scan
									// stops at the first match.
									break;
								}
							}
						}
					}
					else
					{
						// Non-explorer-bar path: the scroll goes to ActiveGroup, or failing that
						// to the active item's group. With neither set, nothing scrolls.
						UltraExplorerBarGroup owningGroup = this.ActiveGroup;
						if (owningGroup == null && this.ActiveItem != null)
						{
							owningGroup = this.ActiveItem.Group;
						}

						if (owningGroup != null)
						{
							owningGroup.DoVerticalScroll_Listbar(System.Windows.Forms.ScrollEventType.LargeIncrement);
						}
					}
					break;
				// Mirror of ScrollPageDown. It scrolls up by one visible height, then scans from
				// the top for the first target whose top edge lies strictly below the area's top
				// edge.
				case UltraExplorerBarAction.ScrollPageUp:
					this.ExitEditMode();
					if (this.IsExplorerBarStyle && this.IsGroupScrollingRequired)
					{
						if (this.UIElement != null)
						{
							GroupAreaUIElement groupArea = this.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

							if (groupArea != null)
							{
								this.ResetScrollbarMetrics();
								this.ScrollPosition -= groupArea.RectInsideBorders.Height;
								this.Update();

								GroupUIElement groupElem = null;
								ItemUIElement itemElem = null;
								// Groups are scanned top-down. Within each group, the group itself
								// is tested before its items.
								for (int i = 0; i < groupArea.ChildElements.Count; i++)
								{
									groupElem = groupArea.ChildElements[i] as GroupUIElement;
									itemElem = null;

									if (groupElem != null)
									{
										if (groupElem.Group.IsActivateable)
										{
											// The comparison is strict, so a group whose top sits
											// exactly on the area top, or above it, is not chosen.
											// Its items are examined instead.
											if (groupElem.Rect.Top > groupArea.Rect.Top)
											{
												// Found first group.
												this.ActiveGroup = groupElem.Group;
												break;
											}
										}

										ItemAreaInnerUIElement itemArea = groupElem.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;

										if (itemArea != null)
										{
											for (int j = 0; j < itemArea.ChildElements.Count; j++)
											{
												if (itemArea.ChildElements[j] is ItemUIElement)
												{
													ItemUIElement candidate = itemArea.ChildElements[j] as ItemUIElement;

													if (candidate != null && candidate.Item.IsActivateable)
													{
														// Same strict test for items. The first activateable
														// item starting below the area top is taken.
														if (candidate.Rect.Top > groupArea.Rect.Top)
														{
															// Found first item.
															itemElem = candidate;
															break;
														}
													}
												}
											}
										}
									}

									// When this group yields neither a qualifying group header nor
									// an item, the loop continues with the next group element.
									if (itemElem != null)
									{
										this.ActiveItem = itemElem.Item;
										break;
									}
								}
							}
						}
					}
					else
					{
						// Listbar path: scroll the owning group by a large decrement.
						UltraExplorerBarGroup owningGroup = this.ActiveGroup;
						if (owningGroup == null && this.ActiveItem != null)
						{
							owningGroup = this.ActiveItem.Group;
						}

						if (owningGroup != null)
						{
							owningGroup.DoVerticalScroll_Listbar(System.Windows.Forms.ScrollEventType.LargeDecrement);
						}
					}
					break;
				// In explorer bar style with group scrolling, ScrollPosition is assigned the
				// literal 999999 after the metrics reset. Neither this nor ScrollToTop changes the
				// active group or item.
				case UltraExplorerBarAction.ScrollToBottom:
					this.ExitEditMode();
					if (this.IsExplorerBarStyle && this.IsGroupScrollingRequired)
					{
						this.ResetScrollbarMetrics();
						this.ScrollPosition = 999999;
					}
					else
					{
						UltraExplorerBarGroup owningGroup = this.ActiveGroup;
						if (owningGroup == null && this.ActiveItem != null)
						{
							owningGroup = this.ActiveItem.Group;
						}

						if (owningGroup != null)
						{
							// ScrollEventType.Last asks the owning group's listbar to scroll to
							// its end.
							owningGroup.DoVerticalScroll_Listbar(ScrollEventType.Last);
						}
					}
					break;
				case UltraExplorerBarAction.ScrollToTop:
					this.ExitEditMode();
					if (this.IsExplorerBarStyle && this.IsGroupScrollingRequired)
					{
						this.ResetScrollbarMetrics();
						// Zero puts the group area back at its starting scroll position.
						this.ScrollPosition = 0;
					}
					else
					{
						UltraExplorerBarGroup owningGroup = this.ActiveGroup;
						if (owningGroup == null && this.ActiveItem != null)
						{
							owningGroup = this.ActiveItem.Group;
						}

						if (owningGroup != null)
						{
							// ScrollEventType.First scrolls the owning group's listbar to its
							// beginning.
							owningGroup.DoVerticalScroll_Listbar(ScrollEventType.First);
						}
					}
					break;
				// Applies only when the control is not in explorer bar style. The target group is
				// taken from the active item.
				case UltraExplorerBarAction.ActivateFirstCurrentlyVisibleItem:
					this.ExitEditMode();
					if (!this.IsExplorerBarStyle)
					{
						// FirstVisibleItem of that group becomes the active item.
						this.ActiveItem = this.ActiveItem.Group.FirstVisibleItem;
					}
					break;
				case UltraExplorerBarAction.ActivateLastCurrentlyVisibleItem:
					this.ExitEditMode();
					// Uses LastFullyVisibleItem, so an item that is only partly shown at the
					// bottom is not chosen.
					if (!this.IsExplorerBarStyle)
					{
						this.ActiveItem = this.ActiveItem.Group.LastFullyVisibleItem;
					}
					break;
				// Ends edit mode and then opens the quick customize menu of the navigation
				// overflow button area.
				case UltraExplorerBarAction.DisplayQuickCustomizeMenu:
					this.ExitEditMode();
					this.ShowNavigationOverflowButtonAreaQuickCustomizeMenu();
					break;
				// The only branch that leaves edit mode untouched besides the two rename actions.
				case UltraExplorerBarAction.DoNothing:
					break;
			}

			// Every path returns false, whether or not an action ran, and the disallowed-action
			// exit above also returns false. The return value cannot tell callers whether anything
			// happened.
			return false;
		}
		#endregion //PerformKeyAction	

		#region ResetGroupHeaderContextMenu

		/// <summary>
		/// Resets the GroupHeaderContextMenu to its default value.
		/// </summary>
		public void ResetGroupHeaderContextMenu()
		{
			// Setting the field to null is how the default state is represented for this context
			// menu.
			this.groupHeaderContextMenu = null;
		}

		#endregion // ResetGroupHeaderContextMenu

        #region ResetGroupItemAreaContextMenu

        /// <summary>
        /// Resets the GroupItemAreaContextMenu to its default value.
        /// </summary>
        public void ResetGroupItemAreaContextMenu()
        {
            // Null in this field stands for the default group item area context menu.
            this.groupItemAreaContextMenu = null;
        }

        #endregion // ResetGroupItemAreaContextMenu

        #region ResetItemContextMenu

        /// <summary>
        /// Resets the ItemContextMenu to its default value.
        /// </summary>
        public void ResetItemContextMenu()
        {
            // Null in this field stands for the default item context menu.
            this.itemContextMenu = null;
        }

        #endregion // ResetItemContextMenu

        #region ResetNavigationContextMenu

        /// <summary>
        /// Resets the NavigationContextMenu to its default value.
        /// </summary>
        public void ResetNavigationContextMenu()
        {
            // Null in this field stands for the default navigation context menu.
            this.navigationContextMenu = null;
        }

        #endregion // ResetNavigationContextMenu  

        #region ResetOtherContextMenu

        /// <summary>
        /// Resets the OtherContextMenu to its default value.
        /// </summary>
        public void ResetOtherContextMenu()
        {
            // Null in this field stands for the default context menu for other areas.
            this.otherContextMenu = null;
        }

        #endregion // ResetOtherContextMenu

        #region SaveAsBinary

		/// <summary>
		/// Saves the current settings to a stream.
		/// </summary>
		/// <param name="stream">Stream to save current state of the control.</param>
		/// <seealso cref="SaveAsXml(string)" />
		public void SaveAsBinary( System.IO.Stream stream )
		{
			// The second argument of SaveHelper selects the format: true here for binary, false in
			// the SaveAsXml overloads. The stream is not disposed here, so the caller keeps
			// ownership of it.
			this.SaveHelper( stream, true );
		}

		/// <summary>
		/// Saves the current settings to a file.
		/// </summary>
		/// <param name="filename">File to save current state to.</param>
		/// <seealso cref="SaveAsXml(string)" />
		/// <example>
		/// <para class="code">[Visual Basic]</para>
		/// <para class="body">
		/// <code>
		/// Dim sFileName As String 
		/// sFileName = "CurrentTree.dat"
		/// SaveAsBinary sFileName
		/// </code>
		/// </para>
		/// <para class="code">[C#]</para>
		/// <para class="body">
		/// <code>
		/// string sFileName = "CurrentTree.dat"; 
		/// SaveAsBinary( sFileName ); 
		/// </code>
		/// </para>
		/// </example>
		public void SaveAsBinary( string filename )
		{
			// FileMode.Create replaces an existing file or creates a new one. The using block
			// closes the file even if SaveHelper throws.
			using( System.IO.Stream stream = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write ) )
				this.SaveHelper( stream, true );
		}
		#endregion //SaveAsBinary

        #region SaveAsXml
		/// <summary>
		/// Saves the current settings to a stream.
		/// </summary>
		/// <param name="stream">Stream to save current state of the control.</param>
		/// <seealso cref="SaveAsBinary(string)" />
		public void SaveAsXml( System.IO.Stream stream )
		{
			// Same path as the binary save, with false selecting XML. The caller still owns and
			// closes the stream.
			this.SaveHelper( stream, false ); 
		}

		/// <summary>
		/// Saves the current settings to a file.
		/// </summary>
		/// <param name="filename">File to save current state to.</param>
		/// <seealso cref="SaveAsBinary(string)" />
		/// <example>
		/// <para class="code">[Visual Basic]</para>
		/// <para class="body">
		/// <code>
		/// Dim sFileName As String 
		/// sFileName = "CurrentTree.xml"
		/// SaveAsXml(sFileName)
		/// </code>
		/// </para>
		/// <para class="code">[C#]</para>
		/// <para class="body">
		/// <code>
		/// string sFileName = "CurrentTree.xml"; 
		/// SaveAsXml(sFileName); 
		/// </code>
		/// </para>
		/// </example>
		public void SaveAsXml( string filename )
		{
			// Creates or replaces the file, writes XML through SaveHelper, and closes the file
			// when done or on failure.
			using( System.IO.Stream stream = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write ) )
				this.SaveHelper( stream, false );
		}
		#endregion //SaveAsXml

        #region ResolveAppearance

        /// <summary>
        /// Resolves the AppearanceData structure used in resolving the UltraExplorerBar appearance.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure to resolve.</param>
        /// <param name="requestedProps">properties requested to be resolved.</param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The control's own Appearance is merged first, so its set values take precedence over
            // every default assigned below.
            this.Appearance.MergeData(ref appearance, ref requestedProps);

            // Explorer bar view style gets theme-derived gradient colors and a vertical gradient
            // by default.
            if (IsViewStyleExplorerBar)
            {
                // Set backcolor and backcolor2.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor,
                                                           UltraExplorerBarUtility.GetThemedBackgroundGradient(this));

                // BackColor2 comes from GetThemedBackgroundGradient2, the second theme color for
                // the gradient.
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor2,
                                                           UltraExplorerBarUtility.GetThemedBackgroundGradient2(this));

                // This pattern repeats throughout: act only when the property is still requested
                // and not already set, then clear its bit so later resolution does not overwrite
                // it.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false)
                {
                    // Vertical is the explorer bar default whenever no gradient style was set
                    // explicitly.
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
            else if (this.IsViewStyleXP)
            {
                // Set backcolor and backcolor2.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor,
                                                           SystemColors.ControlLightLight);

                // XP view style runs from ControlLightLight to Control.
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor2,
                                                           SystemColors.Control);

                // Set the disabled backcolors.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColorDisabled,
                                                           SystemColors.ControlLightLight);

                // The disabled colors repeat the XP enabled pair, so a disabled control shows the
                // same gradient.
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColorDisabled2,
                                                           SystemColors.Control);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false)
                {
                    // XP defaults to a horizontal gradient, unlike the vertical explorer bar
                    // default.
                    appearance.BackGradientStyle = GradientStyle.Horizontal;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }

            // Set the BackColor.
            //
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false)
            {
                // Fallback for every style: if BackColor is still requested and unset after the
                // style branch, the control's BackColor property fills it.
                appearance.BackColor = this.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // Set the ForeColor.
            //
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) == false)
            {
                // ForeColor falls back to the control's ForeColor when nothing earlier provided
                // it.
                appearance.ForeColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            // Set the BorderColor.
            //
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false)
            {
                // The default border color depends on the style: XP uses the utility highlight
                // color, Office2003 uses the navigation pane border color, and every other style
                // uses WindowText.
                if (this.IsViewStyleXP)
                {
                    appearance.BorderColor = UltraExplorerBarUtility.XPHighlightLightColor;
                }
                else if (this.IsViewStyleOffice2003)
                {
                    appearance.BorderColor = Office2003Colors.OutlookNavPaneBorder;
                }
                else
                {
                    appearance.BorderColor = SystemColors.WindowText;
                }

                // Cleared after whichever of the three colors was assigned.
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            // Set the BorderColor3DBase.
            //
            if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) == false)
            {
                // The 3D border base color defaults to SystemColors.Control for all styles.
                appearance.BorderColor3DBase = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
            }

            // Set the BorderAlpha.
            //
            if ((requestedProps & AppearancePropFlags.BorderAlpha) != 0 &&
                appearance.HasPropertyBeenSet(AppearancePropFlags.BorderAlpha) == false)
            {
                // Borders default to fully opaque.
                appearance.BorderAlpha = Infragistics.Win.Alpha.Opaque;
                requestedProps &= ~AppearancePropFlags.BorderAlpha;
            }
        }

        #endregion // ResolveAppearance

        #region ResolveNavigationOverflowButtonAreaAppearance

        /// <summary>
        /// Resolves the AppearanceData structure used in resolving the navigation overflow button area appearance.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure used to resolve navigation overflow button area appearance.</param>
        /// <param name="requestedProps">properties requested to be resolved.</param>
        public void ResolveNavigationOverflowButtonAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The overflow button area's own appearance is merged first, so its explicit values
            // win over the defaults below.
            this.NavigationOverflowButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);

            // Explorer bar and Office2003 styles share the Office2003 navigation pane header
            // gradient colors.
            if (IsViewStyleExplorerBar || IsViewStyleOffice2003)
            {
                // Set backcolor and backcolor2.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor,
                                                           Office2003Colors.OutlookNavPaneGroupHeaderGradientLight);

                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor2,
                                                           Office2003Colors.OutlookNavPaneGroupHeaderGradientDark);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false)
                {
                    // The two styles differ only in gradient direction: horizontal for explorer
                    // bar, vertical for Office2003.
                    if (this.IsViewStyleExplorerBar)
                    {
                        appearance.BackGradientStyle = GradientStyle.Horizontal;
                    }
                    else
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                    }

                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                // Only Office2003 gets a default border color in this branch.
                if (IsViewStyleOffice2003)
                {
                    // Set the BorderColor.
                    //
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                               ref requestedProps,
                                                               AppearancePropFlags.BorderColor,
                                                               Office2003Colors.OutlookNavPaneBorder);
                }
            }
            else if (this.IsViewStyleXP)
            {
                // Set backcolor and backcolor2.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor,
                                                           SystemColors.ControlLightLight);

                // XP runs from ControlLightLight to Control with a vertical gradient.
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor2,
                                                           SystemColors.Control);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false)
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
            else if (this.IsViewStyleOffice2000)
            {
                // Set backcolor.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor,
                                                           SystemColors.Control);

                // Set the BorderColor.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BorderColor,
                                                           SystemColors.ControlDarkDark);
            }
        }

        #endregion // ResolveNavigationOverflowButtonAreaAppearance

        #region ResolveNavigationOverflowQuickCustomizeButtonAppearance

        /// <summary>
        /// Resolves the AppearanceData structure used in resolving the navigation overflow quick customize button appearance.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure to resolve.</param>
        /// <param name="requestedProps">properties requested to be resolved.</param>
        /// <param name="isHotTracking">Indicates whether the navigation overflow button appearance is being resolved for hot tracking state.</param>
        public void ResolveNavigationOverflowQuickCustomizeButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking)
        {
            // Delegates to the shared static helper that groups use. No group is passed, and
            // checked, mouse-down and preview are all false, so hot tracking is the only state
            // that varies. The explorer bar itself is passed as the owner.
            UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearanceHelper(ref appearance,
                                                                                  ref requestedProps,
                                                                                  null, // group
                                                                                  isHotTracking,
                                                                                  false, // isChecked
                                                                                  false, // isMouseDown
                                                                                  false, // isPreview
                                                                                  this, // owningExplorerBar
                                                                                  null); // owningExplorerBarGroup
        }

        #endregion // ResolveNavigationOverflowQuickCustomizeButtonAppearance

        #region ResolveNavigationSplitterAppearance

        /// <summary>
        /// Resolves the AppearanceData structure used in resolving the navigation splitter appearance.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure to resolve.</param>
        /// <param name="requestedProps">properties requested to be resolved.</param>
        public void ResolveNavigationSplitterAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The splitter's own appearance is merged first, so its explicit values take
            // precedence.
            this.NavigationSplitterAppearance.MergeData(ref appearance, ref requestedProps);

            // Explorer bar and Office2003 styles use the navigation pane splitter gradient with a
            // vertical default direction.
            if (this.IsViewStyleExplorerBar || this.IsViewStyleOffice2003)
            {
                // Set backcolor and backcolor2.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor,
                                                           Office2003Colors.OutlookNavPaneSplitterGradientLight);

                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor2,
                                                           Office2003Colors.OutlookNavPaneSplitterGradientDark);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false)
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                // As with the overflow button area, only Office2003 receives the navigation pane
                // border color.
                if (this.IsViewStyleOffice2003)
                {
                    // Set the BorderColor.
                    //
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                               ref requestedProps,
                                                               AppearancePropFlags.BorderColor,
                                                               Office2003Colors.OutlookNavPaneBorder);
                }
            }
            else if (IsViewStyleXP)
            {
                // Set backcolor and backcolor2.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor,
                                                           SystemColors.Control);

                // XP gradient runs from Control to ControlDarkDark, which is darker than the
                // overflow button area's XP pair.
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor2,
                                                           SystemColors.ControlDarkDark);

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                    appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) == false)
                {
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }
            else if (this.IsViewStyleOffice2000)
            {
                // Set backcolor.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BackColor,
                                                           SystemColors.Control);

                // Set the BorderColor.
                //
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance,
                                                           ref requestedProps,
                                                           AppearancePropFlags.BorderColor,
                                                           SystemColors.ControlDarkDark);
            }
        }

        #endregion // ResolveNavigationSplitterAppearance

        #region BumpItemHeightVersion
        /// <summary>
        /// Advances the item height version counter by one. Any value read before the call no
        /// longer matches the field afterwards.
        /// </summary>
        internal void BumpItemHeightVersion()
        {
            ++this.itemHeightVersion;
        }
        #endregion BumpItemHeightVersion

        #region BumpItemPositionsVersion
        /// <summary>
        /// Advances the item positions version counter by one, independently of the height counter.
        /// A caller that changes both must call both methods.
        /// </summary>
        internal void BumpItemPositionsVersion()
        {
            ++this.itemPositionsVersion;
        }
        #endregion BumpItemPositionsVersion
    }

	#endregion	// UltraExplorerBar
}
