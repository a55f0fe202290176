using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared.Serialization;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{

	/// <summary>
	/// Form control that resembles the Windows Explorer pane containing a collapsible list of linked items.
	/// </summary>
	public partial class UltraExplorerBar :UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager
	{
		#region ExplorerBarAccessibleObject

		/// <summary>
		/// The accessible object for the UltraExplorerBar.
		/// </summary>
		protected partial class ExplorerBarAccessibleObject:UltraControlAccessibleObject
		{
			#region GetChild

			/// <summary>
			/// Retrieves the specified child.
			/// </summary>
			/// <param name="index">The zero-based index of the child to retrieve.</param>
			/// <returns>The specified child.</returns>
			public override AccessibleObject GetChild(int index) 
			{

				// Out-of-range indexes, negative ones included, yield null instead of throwing, so
				// callers probing past the end get nothing back.
				if ( index < 0 || index >= this.GetChildCount() )
					return null;

				// First check for child elements
				if ( this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane )
				{
					// Navigation pane order is selected group header, its visible items, splitter
					// bar, one entry per visible group, and then the quick customize button.
					if ( index == 0 )
						return this.ExplorerBar.SelectedGroup.NavigationPaneHeaderAccesibleObject;

					index--;

					if ( index < this.ExplorerBar.SelectedGroup.VisibleItems.Count )
						return this.ExplorerBar.SelectedGroup.VisibleItems[ index ].AccessibilityObject;

					// Rebasing the index after each block keeps it relative to the next block. For
					// example, with 4 items, index 6 becomes 5 after the header, 1 after the
					// items, and so maps to the first group slot.
					index -= this.ExplorerBar.SelectedGroup.VisibleItems.Count;

					if ( index == 0 )
						return this.ExplorerBar.SplitterBarAccessibleObject;

					index--;

					if ( index < this.ExplorerBar.VisibleGroups.Count )
					{
						// Groups past the last one that still shows a header appear only as
						// overflow buttons, so they are exposed through their overflow button
						// object. When no group has a header, every group index falls to the
						// overflow button.
						UltraExplorerBarGroup lastNavigationGroupWithHeader = this.ExplorerBar.GetLastNavigationGroupWithHeader();
						int lastGroupVisibleIndexWithHeader = lastNavigationGroupWithHeader == null ? -1 : lastNavigationGroupWithHeader.VisibleIndex;

						// If the specified item is one of the visible groups (even if it will be
						// placed in the overflow area), then return it.
						if ( index <= lastGroupVisibleIndexWithHeader )
							return this.ExplorerBar.VisibleGroups[ index ].AccessibilityObject;

						// Otherwise, return the overflow button.
						return this.ExplorerBar.VisibleGroups[ index ].OverflowButtonAccesibleObject;
					}

					index -= this.ExplorerBar.VisibleGroups.Count;

					if ( index == 0 )
						return this.ExplorerBar.QuickCustomizeButtonAccessibleObject;

					index--;
				}
				else
				{
					// First check for child elements					
					UltraExplorerBarGroup group = null;
					// The group and item walk below assumes the index lies within the visible
					// group and item count. Otherwise the whole block is skipped in one
					// subtraction.
					if ( index < this.GetVisibleGroupAndItemCount() )
					{
						int i = 0;
						for (; i < this.ExplorerBar.VisibleGroups.Count; i++)
						{
							group = this.ExplorerBar.VisibleGroups[ i ];

							if ( index == 0 )
								return group.AccessibilityObject;

							// Decrement index to account for just the group accessibleobject.
							//
							index--;

							// Add number of visible items in current group if group expanded.
							//
							if ( group.ExpandedResolved )
							{
								// Items of collapsed groups are neither counted nor reachable.
								// GetVisibleGroupAndItemCount also skips the items of control
								// container groups, but this walk does not, so the two can
								// disagree for such groups.
								if ( index < group.VisibleItems.Count )
									return group.VisibleItems[ index ].AccessibilityObject;

								index -= group.VisibleItems.Count;
							}
						}
					}
					else 
						index -= this.GetVisibleGroupAndItemCount();
				}

				// Base children come after the groups and items and before the style-specific
				// scroll elements, and GetChildCount adds them in the same order.
				if ( index < base.GetChildCount() )
					return base.GetChild( index );

				index -= base.GetChildCount();

				// We are determining the "element" that will serve as the parent
				//(through the 'element.accessibilityInstance' property) for the scrollbar and the
				//scroll buttons on each explorer bar's group. The accessible object for the scrollbar and buttons will
				//start the Y traversal from the 'element', so we need to grab the appropriate 'element' 
				//and return its AccessibilityInstance.
				//
				int count = 0;
				switch( this.ExplorerBar.style )
				{
					case UltraExplorerBarStyle.ExplorerBar:
						ScrollBarUIElement scrollBarElement = this.ExplorerBar.UIElement.GetDescendant(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)) as ScrollBarUIElement;

						if ( scrollBarElement != null )
						{
							if ( index == 0 )
								return this.ExplorerBar.ScrollBarAccessibleObject;

							index--;
						}
						break;

					case UltraExplorerBarStyle.Listbar:
					{
						// This count comes from the listbar scroll button elements that currently
						// exist in the selected group's item area. Only the buttons that are
						// actually present get an index.
						count = this.GetListBarStyleScrollButtonCount();

						if ( index < count )
						{
							// Walk the selected group and look for the up and down scrollbar buttons.
							//
							ItemAreaInnerUIElement itemAreaInnerUIElement = (ItemAreaInnerUIElement)this.ExplorerBar.SelectedGroup.UIElement.GetDescendant( typeof ( ItemAreaInnerUIElement ) );
							ListbarScrollButtonUIElement scrollButtonElementToReturn = null;

							switch ( index )
							{
								case 0:
								{
									// Scroll up button.  Since we dont create it unless its visible,
									// assume that a count result of 1 means that there is a scroll
									// up button and no scroll down button (was checked above)
									//
									if ( count == 1 )
									{
										// With only one button present, the first descendant found
										// is taken to be the up button without checking its type.
										scrollButtonElementToReturn = (ListbarScrollButtonUIElement)itemAreaInnerUIElement.GetDescendant( typeof ( ListbarScrollButtonUIElement ) );
									}
									else
									{
										// Search for up scroll button
										//
										foreach ( UIElement cUIElement in itemAreaInnerUIElement.ChildElements )
										{
											if ( cUIElement is ListbarScrollButtonUIElement )
											{
												scrollButtonElementToReturn = cUIElement as ListbarScrollButtonUIElement;

												// If no up button is found, the variable still holds
												// the last scroll button seen, so some button is
												// returned anyway.
												if ( scrollButtonElementToReturn.ScrollButtonType == ScrollButton.Up )
													break;
											}
										}
									}
								}
								break;
								case 1:
								{
									// scroll down button.  Search for it.  It will only occur if we didnt
									// find and return the scroll up button above.
									//
									foreach ( UIElement cUIElement in itemAreaInnerUIElement.ChildElements )
									{
										if ( cUIElement is ListbarScrollButtonUIElement )
										{
											scrollButtonElementToReturn = cUIElement as ListbarScrollButtonUIElement;

											if ( scrollButtonElementToReturn.ScrollButtonType == ScrollButton.Down )
												break;
										}
									}
								}
								break;
							}

							// Need to return the AccessibilityInstance property of whichever button we are returning.
							//
							if ( scrollButtonElementToReturn != null )
								return scrollButtonElementToReturn.AccessibilityInstance;

							return null;
						}
						index -= count;
					}					
					break;

					case UltraExplorerBarStyle.Toolbox:
						// If we dont have any groups, we dont create scroll button
						// accessibilityobjects.
						//
						if ( this.ExplorerBar.Groups.Count > 0 )
							count = 2;

						if ( index < count )
						{
							ListbarScrollButtonUIElement scrollButtonElementToReturn = null;

							switch ( index )
							{
								case 0:

									// This is nonull if we have at least one group. If we dont,
									// we dont bother making the top scroll accessibleobject.
									//
									if (this.ExplorerBar.SelectedGroup.UIElement != null)
										scrollButtonElementToReturn = (ListbarScrollButtonUIElement)this.ExplorerBar.SelectedGroup.UIElement.GetDescendant( typeof ( ListbarScrollButtonUIElement ) );
									
									break;
								case 1:
						
									// This is nonnull as long as the last group is not expanded.
									//
									if ( !this.ExplorerBar.IsLastVisibleGroup( this.ExplorerBar.SelectedGroup ) )
									{
										// When the selected group is not the last visible one, the
										// second button is searched for under the following
										// group's element, found by its visible index plus one.
										UltraExplorerBarGroup nextGroup = this.ExplorerBar.VisibleGroups[ this.ExplorerBar.SelectedGroup.VisibleIndex + 1 ];
										scrollButtonElementToReturn = (ListbarScrollButtonUIElement)nextGroup.UIElement.GetDescendant( typeof ( ListbarScrollButtonUIElement ) );
									}
									else
									{
										// Look to see if we have a View More Buttons/View Fewer Buttons toggle button. If so,
										// set the 'scrollButtonElementToReturn'.
										//
										foreach ( UIElement cUIElement in this.ExplorerBar.UIElement.ChildElements )
										{
											// The last matching child wins, so when there are
											// several, the one returned is the last in child
											// order.
											if ( cUIElement is ListbarScrollButtonUIElement)
												scrollButtonElementToReturn = cUIElement as ListbarScrollButtonUIElement;
										}
									}
										
									break;
							}
							
							// Need to return the AccessibilityInstance property of whichever button we are returning.
							//
							if ( scrollButtonElementToReturn != null )
								return scrollButtonElementToReturn.AccessibilityInstance;

							return null;
						}

						index -= count;
						break;
				}

				return null;
			}
			#endregion	//GetChild

			#region	GetChildCount

			/// <summary>
			/// Retrieves the number of children.
			/// </summary>
			/// <returns>The number of children.</returns>
			public override int GetChildCount() 
			{

				// The three extra slots in navigation pane style are the selected group's header,
				// the splitter bar and the quick customize button, matching the fixed positions
				// that GetChild hands out.
				int extraCount = (this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane ? 3 : 0);

				int buttonCount = 0;
				switch ( this.ExplorerBar.Style )
				{
					case UltraExplorerBarStyle.ExplorerBar:
						Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement scrollBarElement = this.ExplorerBar.UIElement.GetDescendant(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)) as ScrollBarUIElement;

						if ( scrollBarElement != null )
							buttonCount = 1;

						break;

					case UltraExplorerBarStyle.Listbar:
						buttonCount = this.GetListBarStyleScrollButtonCount();						
						break;

					case UltraExplorerBarStyle.Toolbox:
						// Toolbox style always reports two scroll button slots here, while
						// GetChild only serves them when there is at least one group. With no
						// groups, the last two indexes return null.
						buttonCount = 2;
						break;
				}

				// This sum must stay in step with the order GetChild walks: styled children first,
				// then base children, then scroll buttons. For example, 2 visible groups with one
				// expanded holding 3 items, 1 base child and a listbar with 2 scroll buttons give
				// 0 + 5 + 1 + 2 = 8.
				return extraCount + GetVisibleGroupAndItemCount() + base.GetChildCount() + buttonCount;
				
			}
			#endregion	//GetChildCount

			#region GetFocused

			/// <summary>
			/// Retrieves the child that currently has the input focus.
			/// </summary>
			/// <returns>The child with the keyboard focus.</returns>
			public override AccessibleObject GetFocused()
			{ 
				// When the control does not have focus, focus is sought among child controls
				// instead. Precedence is active item, then active group, then the quick customize
				// button.
				if ( this.explorerBar.Focused )
				{
					if ( this.explorerBar.ActiveItem != null )
						return this.explorerBar.ActiveItem.AccessibilityObject.GetFocused();

					if ( this.explorerBar.ActiveGroup != null )
						return this.explorerBar.ActiveGroup.AccessibilityObject.GetFocused();

					if ( this.explorerBar.IsQuickCustomizeButtonActive )
						return this.explorerBar.QuickCustomizeButtonAccessibleObject;

					return this;
				}
				else
					return this.GetFocusedChildControl();
			}
			#endregion	//GetFocused

			#region	GetSelected

			/// <summary>
			/// Retrieves the selected child.
			/// </summary>
			/// <returns>Always null.</returns>
			public override AccessibleObject GetSelected()
			{ 
				return null;
			}
			#endregion	//GetSelected

			#region HitTest
			/// <summary>
			/// Retrieves the accessible object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <returns>The accessible object at the specified location.</returns>
			public override AccessibleObject HitTest(int x, int y) 
			{
				// We need this extra logic, since container controls check for embedded controls
				// first and thus return the scrollbar for the toolbox layout before we have a
				// chance to return the UIElement's accessibility object. We require special checks
				// for scroll buttons, since the scroll buttons are also brought into the embedded control
				// check below (as they are currently defined as TextUIElements).
				//
				Point clientPoint = this.ExplorerBar.PointToClient(new Point(x, y));
				// Scroll buttons are checked first, because base.HitTest could otherwise report
				// the embedded control found under the point.
				UIElement p = this.ExplorerBar.UIElement.ElementFromPoint(clientPoint, false);

				// If we are over a listbar scroll button, return its accessibilityobject.
				//
				ListbarScrollButtonUIElement scrollButton = null;
				if ( p != null )
				{
					if ( p is ListbarScrollButtonUIElement )
						scrollButton = p as ListbarScrollButtonUIElement;
					else
						scrollButton = (ListbarScrollButtonUIElement)p.GetAncestor(typeof( ListbarScrollButtonUIElement));
		
					if ( scrollButton != null )
						return scrollButton.AccessibilityInstance;
				}

				AccessibleObject accessibleObjectUnderPoint = base.HitTest(x, y);
				// Only when the base result is this object does the hit test fall through to the
				// control's UI element tree.
				if (accessibleObjectUnderPoint != this)
					return accessibleObjectUnderPoint;

				UIElement viewUIElement = this.ExplorerBar.UIElement;

				if (viewUIElement == null)
					return null;

				return viewUIElement.HitTest(x, y);
			}
			#endregion	//HitTest
			
			#region Navigate

			/// <summary>
			/// Navigates forward and backward through the accessible siblings at the same logical level.
			/// </summary>
			/// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
			/// <returns>The object for navigation.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir) 
			{
				return base.Navigate(navdir);
			}
			#endregion	//Navigate

			#region Role
			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role 
			{
				get
				{
					// An AccessibleRole set explicitly on the control takes precedence. Otherwise
					// the control reports itself as an outline.
					if ( this.ExplorerBar.AccessibleRole != AccessibleRole.Default )
						return base.Role;
					else
						return AccessibleRole.Outline;
				}
			}
			#endregion	//Role

			#region State

			/// <summary>
			/// Retrieves the state of this object.
			/// </summary>
			public override AccessibleStates State 
			{
				get { 
					
					AccessibleStates state = 0;

					// A disabled control reports only Unavailable and Offscreen, never Focusable
					// or Focused, even while visible.
					if ( ! this.ExplorerBar.Enabled )
						state |= AccessibleStates.Unavailable;
					else if ( this.ExplorerBar.Visible )
					{                     
						if ( this.ExplorerBar.AcceptsFocusResolved )
							state |= AccessibleStates.Focusable;

						if ( this.ExplorerBar.Focused )
							state |= AccessibleStates.Focused;
					}						
					else
						state |= AccessibleStates.Invisible;

					if ( this.Bounds.IsEmpty) state |= AccessibleStates.Offscreen;

					return state;
				}
			}
			#endregion	//State

			#region ExplorerBar

			/// <summary>
			/// Returns the <see cref="UltraExplorerBar"/> instance for this control.
			/// </summary>
			public UltraExplorerBar ExplorerBar
			{
				get { return this.explorerBar; }
			}
			#endregion	//ExplorerBar

			#region GetVisibleGroupAndItemCount

			private int GetVisibleGroupAndItemCount()
			{
				int count = 0;

				UltraExplorerBarGroup group = null;

				for (int i = 0; i < this.ExplorerBar.VisibleGroups.Count; i++)
				{
					group = this.ExplorerBar.VisibleGroups[ i ];

					count++;

					// Items inside control container groups are left out, because the hosted
					// control supplies its own accessibility.
					if ( group.ExpandedResolved && 
						 group.SettingsResolved.Style != GroupStyle.ControlContainer )
						count += group.VisibleItems.Count;
				}

				return count;
			}
			#endregion	//GetVisibleGroupAndItemCount

			#region GetListBarStyleScrollButtonCount

			private int GetListBarStyleScrollButtonCount()
			{
				// Only listbar style has these item area scroll buttons, so every other style
				// contributes zero.
				if ( this.ExplorerBar.Style != UltraExplorerBarStyle.Listbar )
					return 0;

				int count = 0;

				// To determine how many scrollbutton accessibility objects to create,
				// we walk the selected group and determine how many scroll buttons were
				// created in its item area.

				GroupUIElement groupUIElement = this.ExplorerBar.SelectedGroup.UIElement;

				// The group element can be null, for instance before layout. In that case zero
				// buttons are counted.
				if ( groupUIElement != null )
				{
					ItemAreaInnerUIElement itemAreaInnerUIElement = groupUIElement.GetDescendant( typeof ( ItemAreaInnerUIElement ) ) as ItemAreaInnerUIElement;

					if ( itemAreaInnerUIElement != null )
					{
						foreach ( UIElement cUIElement in itemAreaInnerUIElement.ChildElements )
						{
							if ( cUIElement is ListbarScrollButtonUIElement )
								count++;
						}
					}
				}

				return count;
			}
			#endregion	//GetListBarStyleScrollButtonCount
		}
		#endregion	//ExplorerBarAccessibleObject

		#region NavigationQuickCustomizeButtonAccessibleObject
		/// <summary>
		/// Represents the accessibility object for the Quick Customize Button within
		/// Navigation style.
		/// </summary>
		protected class NavigationQuickCustomizeButtonAccessibleObject:UIElementAccessibleObject
		{
			private UIElement element = null;

			/// <summary>
			/// Initializes a new instance for the specified element.
			/// </summary>
			/// <param name="element">The quick customize button element.</param>
			public NavigationQuickCustomizeButtonAccessibleObject( UIElement element ):
				base ( element, AccessibleRole.PushButton, "Configure Buttons" )
			{
				this.element = element;
			}

			/// <summary>
			/// Returns the action usually performed on this button.
			/// </summary>
			public override string DefaultAction 
			{
				get 
				{
					return SR.GetString("DefaultAction_Press");
				}
			}

			/// <summary>
			/// Performs the default action associated with this object, in this case 'Press'.
			/// </summary>
			public override void DoDefaultAction()
			{
				((UltraExplorerBar)this.element.Control).ShowNavigationOverflowButtonAreaQuickCustomizeMenu();
			}			

			/// <summary>
			/// Navigates from this object to its sibling, sibling, parent or child according
			/// to navdir
			/// </summary>
			/// <param name="navdir">Specifies between which object to navigate between starting
			/// with this one</param>
			/// <returns>AccessibilityObject in navdir's place</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				AccessibleObject accessibleObject = null;

				switch ( navdir )
				{
					case AccessibleNavigation.Up:
						// Up always jumps to whatever lies above the overflow area. Previous goes
						// left first and uses that same object only when nothing lies to the left.
						accessibleObject = ((UltraExplorerBar)this.element.Control).GetAccessibleObjectAboveOverflowArea();
						break;

					case AccessibleNavigation.Previous:
						accessibleObject = base.Navigate(AccessibleNavigation.Left);

						if ( null == accessibleObject )
							accessibleObject = ((UltraExplorerBar)this.element.Control).GetAccessibleObjectAboveOverflowArea();
						break;

					default:
						accessibleObject = base.Navigate (navdir);
						break;
				}
				return accessibleObject;
			}

			/// <summary>
			/// State of the object.
			/// </summary>
			public override AccessibleStates State 
			{
				get 
				{
					AccessibleStates state = 0;

					UltraExplorerBar explorerBar = this.element.Control as UltraExplorerBar;

					if ( null == explorerBar )
						return state;

					// Indicate that we support focus on this button.
					if ( explorerBar.AcceptsFocusResolved )
						state |= AccessibleStates.Focusable;

					// Check to see if the mouse is over this button and indicate it if so.
					if ( ((NavigationOverflowQuickCustomizeButtonUIElement)this.element).IsMouseOver )
						state |= AccessibleStates.HotTracked;

					// To tell whether it is focused or not we must first check if the containing
					// control has focus as well as the button itself.
					//
					if ( explorerBar.Focused && explorerBar.IsQuickCustomizeButtonActive )
						state |= AccessibleStates.Focused;

					if ( this.Bounds.IsEmpty) state |= AccessibleStates.Offscreen;

					return state;
				}
			}
		}
		#endregion	//NavigationQuickCustomizeButtonAccessibleObject

		#region NavigationSplitterBarAccessibleObject
		/// <summary>
		/// Represnets the accessibility object for the Splitter Bar within Navigation
		/// style.
		/// </summary>
		protected class NavigationSplitterBarAccessibleObject:UIElementAccessibleObject
		{
			private UIElement element = null;

			/// <summary>
			/// Initializes a new instance for the specified element.
			/// </summary>
			/// <param name="element">The splitter bar element.</param>
			public NavigationSplitterBarAccessibleObject( UIElement element ): 
				base( element, AccessibleRole.PushButton, "Splitter Bar")
			{
				this.element = element;
			}

			/// <summary>
			/// Returns the action usually performed when this object is 'pressed'.  In this 
			/// case there is no action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Navigates from this object to its sibling, sibling, parent or child according
			/// to navdir
			/// </summary>
			/// <param name="navdir">Specifies between which object to navigate between starting
			/// with this one</param>
			/// <returns>AccessibilityObject in navdir's place</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				AccessibleObject accessibleObject = null;

				UltraExplorerBar explorerBar = (UltraExplorerBar)this.element.Control;

				switch ( navdir )
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Previous:
						// Moving up or back from the splitter lands on the selected group's last
						// visible item. With no selected group or no visible items, the result is
						// null.
						if ( null != explorerBar.SelectedGroup && explorerBar.SelectedGroup.VisibleItems.Count > 0 )
							accessibleObject = explorerBar.SelectedGroup.VisibleItems[explorerBar.SelectedGroup.VisibleItems.Count - 1].AccessibilityObject;
						break;
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Next:
						if ( explorerBar.VisibleGroups.Count > 0 )
						{
							// When no group headers are shown, every group sits in the overflow
							// area, so the first group's overflow button is returned in place of
							// its header.
							if ( explorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount > 0 )
								accessibleObject = explorerBar.VisibleGroups[0].AccessibilityObject;
							else
								accessibleObject = explorerBar.VisibleGroups[0].OverflowButtonAccesibleObject;
						}
						break;

					default:
						accessibleObject = base.Navigate (navdir);
						break;
				}
				return accessibleObject;
			}
		}

		#endregion	//NavigationSplitterBarAccessibleObject

		#region Animation

		internal enum AnimationTypes
		{
			None,
			ListbarSlideUp,
			ListbarSlideDown,
			ExplorerBarExpand,
			ExplorerBarCollapse
		}
		#endregion	//Animation
	}
}
