using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabControl.Serialization;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl.Design;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// UltraTabControl - used as the base class for both UltraTabControl and UltraTabStripControl.
	/// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, ISupportInitialize
	{
		/// <summary>
        /// Protected inner class used to provide an abstract tab manager
        /// </summary>
		protected class TabControlTabManager : TabManager
		{
			UltraTabControlBase tabControl;

			internal TabControlTabManager( UltraTabControlBase tabControl )
				: base( tabControl.TabProvider )
			{
				this.tabControl = tabControl;
			}

			protected override Infragistics.Win.UltraWinTabs.TabGroupUIElement CreateNewTabAreaElement( UIElement parentElement )
			{
				// The tab area element is created with a reference to this control, not only to
				// the provider.
				return new TabHeaderAreaUIElement( parentElement, this.tabControl );
			}
		}

        /// <summary>
        /// Private inner class used to provide an abstract tab provider
        /// </summary>
		private partial class TabControlTabProvider : ITabProvider
		{
			UltraTabControlBase tabControl;

			internal TabControlTabProvider( UltraTabControlBase tabControl )
			{
				this.tabControl = tabControl;
			}

			bool ITabProvider.AllowTabMoving
			{
				get 
				{ 
					// Tabs can always be moved at design time, whatever AllowTabMoving is set to.
					if( this.tabControl.IsDesignMode )
						return true;

					return tabControl.AllowTabMoving; 
				}
			}

			bool ITabProvider.AutoSelect
			{
				get { return tabControl.AutoSelect; }
			}

			int ITabProvider.AutoSelectDelay
			{
				get { return tabControl.AutoSelectDelay; }
			}

			System.Drawing.Text.HotkeyPrefix ITabProvider.HotkeyPrefix
			{
				get 
				{
					// Mnemonic prefixes are either drawn or stripped entirely. Hidden-prefix mode
					// is never returned.
					if ( !this.tabControl.UseMnemonicsResolved )
						return System.Drawing.Text.HotkeyPrefix.None;

					return System.Drawing.Text.HotkeyPrefix.Show;
				}
			}

			bool ITabProvider.HotTrack
			{
				get { return tabControl.HotTrackResolved; }
			}

			ImageList ITabProvider.ImageList
			{
				get { return tabControl.ImageList; }
			}

			Size ITabProvider.ImageSize
			{
				get { return tabControl.ImageSize; }
			}

			Color ITabProvider.ImageTransparentColor
			{
				get { return tabControl.ImageTransparentColor; }
			}

			DefaultableInteger ITabProvider.InterRowSpacing
			{
				get { return tabControl.InterRowSpacing; }
			}

			DefaultableInteger ITabProvider.InterTabSpacing
			{
				get { return tabControl.InterTabSpacing; }
			}

			Size ITabProvider.MaxAvailableTabAreaSize
			{
				// The whole client area is offered as the space available for the tab area.
				get { return tabControl.ClientSize; } 
			}

			int ITabProvider.MaxTabWidth
			{
				get { return tabControl.MaxTabWidth; }
			}

			int ITabProvider.MinTabWidth
			{
				get { return tabControl.MinTabWidth; }
			}

			int ITabProvider.MaxVisibleTabRows
			{
				get { return tabControl.MaxVisibleTabRows; }
			}

			MultiRowSelectionStyle ITabProvider.MultiRowSelectionStyle
			{
				get { return tabControl.MultiRowSelectionStyle;	}
			}

			ScaleImage ITabProvider.ScaleImages
			{
				get { return tabControl.ScaleImages; }
			}

			ScrollArrowStyle ITabProvider.ScrollArrowStyle
			{
				get { return tabControl.ScrollArrowStyle; }
			}

			TabScrollButtons ITabProvider.ScrollButtons
			{
				get { return tabControl.ScrollButtons; }
			}

			ScrollButtonTypes ITabProvider.ScrollButtonTypes
			{
				get 
				{  
					// This is a bit test, so any value that includes the Default flag resolves to
					// the computed default, and the other flags set alongside it are ignored.
					// Bound controls also get first/last buttons.
					if ( ( tabControl.ScrollButtonTypes & ScrollButtonTypes.Default ) == ScrollButtonTypes.Default )
					{
						if (this.tabControl.IsBound)
							return ScrollButtonTypes.NextPrevious | ScrollButtonTypes.FirstLast;
						else
							return ScrollButtonTypes.NextPrevious;
					}

					return tabControl.ScrollButtonTypes; 
				}
			}

			UIElementButtonStyle ITabProvider.ScrollButtonStyle 
			{ 
				get { return tabControl.ScrollButtonStyle; } 
			}

			bool ITabProvider.ShowButtonSeparators
			{
				get { return tabControl.ShowButtonSeparators; }
			}

			int ITabProvider.ScrollTrackExtent 
			{
				get { return this.tabControl.ScrollTrackExtent; }
			}

			bool ITabProvider.ShowCloseButton 
			{
				// Close buttons are never shown on these tabs.
				get { return false; }
			}

			bool ITabProvider.ShowFocus 
			{ 
				get 
				{
					// A focus indicator is shown only when the control is a tab stop.
					if (this.tabControl.TabStop)
						return true;

					return false;
				} 
			}

			bool ITabProvider.ShowToolTips
			{
				get { return tabControl.ShowToolTips; }
			}

			TabStyle ITabProvider.Style
			{
				get 
				{ 
					switch ( this.tabControl.style )
					{
						case UltraTabControlStyle.PropertyPageSelected:
							return TabStyle.PropertyPageSelected;

						case UltraTabControlStyle.StateButtons:
							return TabStyle.StateButtons;

						case UltraTabControlStyle.Flat:
							return TabStyle.Flat;
					
						case UltraTabControlStyle.VisualStudio:
							return TabStyle.VisualStudio;

						// Wizard, NotePage and NotePageFlat all draw with the Wizard tab style.
						// Styles not listed fall back to PropertyPage.
						case UltraTabControlStyle.Wizard:
						case UltraTabControlStyle.NotePage:
						case UltraTabControlStyle.NotePageFlat:
							return TabStyle.Wizard;

						case UltraTabControlStyle.Excel:
							return TabStyle.Excel;

						case UltraTabControlStyle.PropertyPage2003:
							return TabStyle.PropertyPage2003;
						
						case UltraTabControlStyle.PropertyPageFlat:
							return TabStyle.PropertyPageFlat;
					}

					return TabStyle.PropertyPage;					
				}
			}

			UIElementButtonStyle ITabProvider.TabButtonStyle 
			{
				get { return tabControl.TabButtonStyle; } 
			}

			TabLayoutStyle ITabProvider.TabLayoutStyle
			{
				get { return tabControl.TabLayoutStyle;	}
			}

			TabOrientation ITabProvider.TabOrientation
			{
				get 
				{
					// Default resolves to TopLeft, so the tab manager never receives Default.
					if ( tabControl.TabOrientation == Infragistics.Win.UltraWinTabs.TabOrientation.Default )
						return Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;

					return tabControl.TabOrientation; 
				}
			}

			Size ITabProvider.TabPadding
			{
				get { return tabControl.TabPadding;	}
			}

			IList ITabProvider.Tabs
			{
				// Only visible tabs are exposed to the tab manager for layout.
				get { return this.tabControl.VisibleTabsWrapper; }
			}

			Size ITabProvider.TabSize
			{
				get { return tabControl.TabSize; }
			}

			int ITabProvider.TabsPerRow
			{
				get { return tabControl.TabsPerRow; }
			}

			TextOrientation ITabProvider.TextOrientation
			{
				get { return tabControl.TextOrientation; }
			}

			int ITabProvider.VisibleTabsCount 
			{ 
				get
				{
					return this.tabControl.Tabs.VisibleTabsCount;
				}
			}
		}

		#region Methods

		#region Internal/Private

		private void Load( Stream stream,bool xml )
		{
			// A null stream is rejected before a formatter is created.
			if (stream == null)
			{
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_7"),SR.GetString("LE_V2_Exception_8"));
			}

			IFormatter formatter = this.CreateFormatter(xml);
			// The binder must be set before Deserialize runs, because that call resolves the types
			// it names.
			formatter.Binder = new Infragistics.Win.UltraWinTabControl.Serialization.Binder();

			ObjectStreamer state	= formatter.Deserialize(stream) as ObjectStreamer;

			// Only streams whose recorded assembly name contains the tab control assembly name are
			// accepted; anything else is rejected as an invalid cast before any tab is touched.
			if ( state.AssemblyName == null || state.AssemblyName.IndexOf("Infragistics.Win.UltraWinTabControl") < 0)
				throw new System.InvalidCastException(SR.GetString("LE_V2_Exception_9"));

			// Clear the list in case we're reloading
			this.Tabs.ClearVisibleOrderSerializers();

			// The count is taken once, before the loop, and used as the upper bound for every
			// index check.
			int tabCount = this.Tabs.Count;

			// Load the dictionary entries
			foreach (DictionaryEntry entry in state.Dictionary)
			{
				// This might bve a list we loaded which contains the headers
				if (entry.Value is SerializationEntry)
				{
					SerializationEntry serializationEntry = (SerializationEntry)(entry.Value);

					UltraTabVisibleOrderSerializer tabData = Utils.DeserializeProperty(serializationEntry, typeof( UltraTabVisibleOrderSerializer), null) as UltraTabVisibleOrderSerializer;
					// Entries whose index falls outside 0..tabCount-1 are dropped silently, so a
					// stream saved with more tabs than the control now has still loads. For
					// example, with 3 tabs, an entry for index 5 is ignored.
					if ( tabData != null && tabData.Index >= 0 && tabData.Index < tabCount ) 
					{
						this.Tabs[ tabData.Index].VisibleOrderSerializer = tabData;
					}


				}
			}

			// After the data has been loaded, reapply it by processing in order of 
			// visible order, etc.
			//
			this.Tabs.CacheVisibleIndices( );

			#region TabManager.TabsCollection.VisibleTabsCollection.Sort

			// Reapply Z-Order to created headers
			this.VisibleTabs.Sort(new VisibleOrderSortComparer());

			#endregion //TabManager.TabsCollection.VisibleTabsCollection.Sort

			// Clear the serializers
			this.Tabs.ClearVisibleOrderSerializers();
		}

		private ObjectStreamer CreateObjectStreamer() 
		{
			ObjectStreamer state = new ObjectStreamer("Infragistics.Win.UltraWinTabControl", 0x19);

			// Add the headers to the dictionary
			// Rather than storing the tab index in the dictionary (which would require us to re-sort
			// the tabs when we serialized) store a UltraTabVisibleOrderSerializer object in the dictionary as
			// they werre, and then simply sort the serializers after we deserialize them.

			IDictionary d = state.Dictionary;

			foreach (UltraTab tab in this.Tabs)
			{
				// The key is the tab's index as a string, and it must be unique for
				// IDictionary.Add. Load never reads the key; it uses only the Index stored inside
				// the serializer.
				d.Add(tab.Index.ToString(), tab.CreateVisibleOrderSerializer() );
			}

			return state;
		}

		private void HookComponentChangeService() 
		{
			// It is possible for our designer to be disposed before us and so
			// the component removed events will not have been unhooked.
			if( this.hookedIntoComponentChangeService )
				return;

			IComponentChangeService iccs = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

			if ( iccs != null )
			{
				// The flag is set only when the service exists, so a call made before the service
				// is available can hook on a later call.
				this.hookedIntoComponentChangeService = true;
				iccs.ComponentRemoving += new ComponentEventHandler( this.OnComponentRemoving );
				iccs.ComponentRemoved += new ComponentEventHandler( this.OnComponentRemoved );
			}
		}

		/// <summary>
		/// Performs processing when the font for the control has changed in some way.
		/// </summary>
		private void InternalFontChanged()
		{
			// The tab manager may not exist yet. Page positions are recomputed either way.
			if( this.tabManager != null )
				this.tabManager.DirtyFont();

			this.PositionTabPages( false );
		}

		private void OnComponentRemoved( object sender, ComponentEventArgs e )
		{
			if ( this.Disposing || this.IsDisposed || this.Initializing )
				return;

			UltraTabPageControl tabPageControl = e.Component as UltraTabPageControl;

			if ( tabPageControl != null && 
				tabPageControl.TabControl == this &&
				tabPageControl.Tab != null &&
				!tabPageControl.Disposing && !tabPageControl.IsDisposed ) 
			{
				this.Tabs.Remove( tabPageControl.Tab );

				// This is needed since we don't remove the 
				// control at the design will in the currect situation
				// and so we would be left holding on to the control since this
				// collection changed event would never get called.
				//
				this.BeginInvoke( new MethodInvoker(this.SelectTabPageAtDesignTime) );
			}
		}

		private void OnComponentRemoving( object sender, ComponentEventArgs e )
		{
			// When this control itself is being removed, the handlers are detached so they stop
			// receiving designer events for it.
			if ( e.Component == this )
			{
				this.UnhookComponentChangeService();
			}
			else
			{
				if ( this.Disposing || this.IsDisposed || this.Initializing )
					return;

				UltraTabPageControl tabPageControl = e.Component as UltraTabPageControl;

				if ( tabPageControl != null && 
					tabPageControl.TabControl == this &&
					!tabPageControl.Disposing && !tabPageControl.IsDisposed )
				{
					// This code assumes that if they are deleting the shared controls page
					// then they want to delete everything. This is fairly major decision,
					// so I think it is better to throw an exception letting the user know
					// that this isn't the correct action.
					//
					if ( e.Component is UltraTabSharedControlsPage  )
						throw new ArgumentException( SR.GetString( "LE_V2_Exception_10" ) );

					// We need this notification because without it if you remove
					// a tabpagecontrol from the control in the design env. and
					// its tab is selected, the property pages won't update until
					// you refresh because the removal of the tabpagecontrol from
					// you doesn't change the TabControl or anything internal.
					//
					if( tabPageControl.Tab != null )
						this.NotifyDesignEnvironmentOfChange( );
				}
			}
		}

		private void OnTabControlAddedAfterLoad()
		{
			// Removal events are hooked only at design time. At runtime the handlers are never
			// attached.
			if ( DesignMode )
			{
				// Hook the IComponentChangeService so we know when tabpages are removed
				//
				this.HookComponentChangeService(); 			
			}
		}

		private void PerformDelayedInitialize()
		{
			// We delay this sometimes until the BeginInit completes b/c removing a tab
			// within a transaction (beginninit) causes problems (ie. no controls vertical/horizontal
			// scrollbar display)
			//
			if (this.delayedInitializePending)
			{
				// The flag is cleared first, so the rest of this body runs at most once per
				// pending request.
				this.delayedInitializePending = false;

				// Position all of the tabs collection initially
				//
				// Note: We don't have to do this for the strip b/c the tab strip doesn't
				// have tabpages
				//
				if ( !( this is UltraTabStripControl ) )
				{
					if (this.DesignMode)
					{
						this.PositionTabPages( false );
					}
						// Else, only position the selected tab at runtime
						//
					else
					{
						// At runtime only the persisted selected tab's page is made visible. If
						// persistedSelectedTab is null, the shared page and every tab page are
						// hidden until a tab is selected below.
						this.SharedControlsPage.Visible = false;

						UltraTab selectedTab = this.persistedSelectedTab;

						foreach (UltraTab tab in this.Tabs)
						{
							tab.TabPage.Visible = selectedTab == tab;
						}
					}
				}

				if (this.persistedSelectedTab != null)
					this.TabManager.SelectedTabItem = this.persistedSelectedTab;

				// It doesn't make sense to not select any tabs even at design time.
				// If there are any tabs in the tab control, select the first one.
				//
				if ( null == this.SelectedTab )
					this.PerformAction( UltraTabControlAction.SelectFirstTab );
			}
		}

		private void SelectTabPageAtDesignTime()
		{
			if ( this.DesignMode && !(this is UltraTabStripControl) )
			{
				ISelectionService iselectionService = this.GetService( typeof( ISelectionService ) ) as ISelectionService;

				if ( null != iselectionService )
				{
					ICollection selection = iselectionService.GetSelectedComponents();
					UltraTabPageControl tabPageControl = null;

					UltraTab selectedTab = this.SelectedTab;

					if ( null != selectedTab )
						tabPageControl = selectedTab.TabPage;
					else
						tabPageControl = this.SharedControlsPage;

					// When there is neither a selected tab page nor a shared controls page, the
					// designer selection is left unchanged.
					if ( tabPageControl == null )
						return;

					// If the current selection is exactly that one page, the selection is left
					// alone, avoiding a redundant selection change.
					if ( 1 == selection.Count )
					{
						foreach ( Component comp in selection )
						{
							if ( comp == tabPageControl )
								return;
						}
					}

					ArrayList array = new ArrayList(1);
					array.Add( tabPageControl );

					iselectionService.SetSelectedComponents( array, SelectionTypes.Replace );
				}
			}
		}

		private void SetRedraw( bool setRedrawOn, Control control )
		{
			try 
			{
				// Although unlikely, it's possible that the control has been disposed.
				//
				if ( control.Disposing || control.IsDisposed || ! control.IsHandleCreated || this.Disposing || this.IsDisposed )
					return;

				// Don't proceed if still initializing as we just waste time. WM_SETREDRAW is needed
				// mainly for inserting large number of rows at once.
				//
				if ( ! this.Initialized || ! this.IsHandleCreated )
					return;

				// We don't want to call SetRedraw unless the control is visible, but we make an exception
				// for design time because there's not really much of any downside to doing that at DT.
				if (!this.Visible && !this.DesignMode) return;

				// Sending the message needs unmanaged code permission. If the assert fails, the
				// SecurityException is caught below and the redraw state is simply not changed.
				System.Security.Permissions.SecurityPermission perm = new System.Security.Permissions.SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				perm.Assert();
					
				NativeWindowMethods.SendMessageApi( control.Handle, 0x000B /* WM_SETREDRAW */, setRedrawOn ? NativeWindowMethods.TRUE : NativeWindowMethods.FALSE, System.IntPtr.Zero );

				// Painting was suppressed while redraw was off, so the control and its children
				// are invalidated once redraw is turned back on.
				if ( setRedrawOn && control.Visible )
					control.Invalidate( true );
			}
			catch ( SecurityException )
			{
			}
		}

		private UltraTabControlAction TranslateNavigationAction( UltraTabControlAction actionCode )
		{
			// When the user hits one of the arrow keys, we want to select the
			// tab in that direction
			bool requireInvert = false;

			switch ( actionCode )
			{
				case UltraTabControlAction.NavigateNextTab:
					actionCode = UltraTabControlAction.ActivateNextTab;
					break;

				case UltraTabControlAction.NavigatePreviousTab:
					actionCode = UltraTabControlAction.ActivatePreviousTab;
					break;

				case UltraTabControlAction.NavigateNextRow:
					actionCode = UltraTabControlAction.ActivateTabNextRow;
					break;

				case UltraTabControlAction.NavigatePreviousRow:
					actionCode = UltraTabControlAction.ActivateTabPreviousRow;
					break;

				case UltraTabControlAction.NavigateToFirstTab:
					actionCode = UltraTabControlAction.ActivateFirstTab;
					break;

				case UltraTabControlAction.NavigateToLastTab:
					actionCode = UltraTabControlAction.ActivateLastTab;
					break;

				#region Scroll keys -> navigation actions

				case UltraTabControlAction.NavigateUp:
				case UltraTabControlAction.NavigateDown:
				{
					// up is handled as an inverted down
					requireInvert = actionCode == UltraTabControlAction.NavigateUp;

					// translate to "next row" or "next" based on orientation
					switch ( tabOrientation )
					{
						case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
						case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
							actionCode = UltraTabControlAction.ActivateTabNextRow;
							break;
						
						case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
						case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
							actionCode = UltraTabControlAction.ActivateNextTab;
							break;

						case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
						case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
							actionCode = UltraTabControlAction.ActivatePreviousTab;
							break;

						case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
						case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
						default:
							actionCode = UltraTabControlAction.ActivateTabPreviousRow;
							break;
					}
				}
					break;

				case UltraTabControlAction.NavigateRight:
				case UltraTabControlAction.NavigateLeft:
				{
					// right is handled as an inverted left
					requireInvert = actionCode == UltraTabControlAction.NavigateRight;

					// translate to "next tab" or "previous tab" based on orientation
					switch ( tabOrientation )
					{
						case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
						case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
							actionCode = UltraTabControlAction.ActivateNextTab;
							break;
						
						case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
						case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
							actionCode = UltraTabControlAction.ActivateTabNextRow;
							break;
						
						case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
						case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
							actionCode = UltraTabControlAction.ActivateTabPreviousRow;
							break;

						case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
						case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
						default:
							actionCode = UltraTabControlAction.ActivatePreviousTab;
							break;
					}
				}
					break;

				#endregion // Scroll keys -> navigation actions

				#region Page up/page down keys

				case UltraTabControlAction.NavigatePageUp:
				case UltraTabControlAction.NavigatePageDown:
				{
					// page up is handled as an inverted page down
					requireInvert = actionCode == UltraTabControlAction.NavigatePageUp;

					// The page mapping differs between multi-row and single-row layouts for the
					// same orientation. For example, page down on a TopLeft control gives
					// ActivateTabPreviousPage when multi-row and ActivateTabNextPage when
					// single-row.
					if ( this.IsMultiRow )
					{
						switch ( tabOrientation )
						{
							case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
							case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
							case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
							case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
								actionCode = UltraTabControlAction.ActivateTabNextPage;
								break;

							case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
							case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
							case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
							case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
							default:
								actionCode = UltraTabControlAction.ActivateTabPreviousPage;
								break;
						}
					}
					else
					{
						switch ( tabOrientation )
						{
							case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
							case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
							case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
							case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
								actionCode = UltraTabControlAction.ActivateTabPreviousPage;
								break;

							case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
							case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
							case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
							case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
							default:
								actionCode = UltraTabControlAction.ActivateTabNextPage;
								break;
						}
					}
				}
					break;

				#endregion // Page up/page down keys

				// Actions not listed above are returned unchanged here, so they also skip the
				// invert step and the AutoSelect conversion below.
				default:
					return actionCode;
			}

			// Only the grouped arrow and page cases set requireInvert. For example, NavigateUp
			// with TopLeft tabs first maps like NavigateDown to ActivateTabPreviousRow, and this
			// step turns it into ActivateTabNextRow.
			if ( requireInvert )
			{
				switch ( actionCode )
				{
					case UltraTabControlAction.ActivateNextTab:
						actionCode = UltraTabControlAction.ActivatePreviousTab;
						break;
					case UltraTabControlAction.ActivatePreviousTab:
						actionCode = UltraTabControlAction.ActivateNextTab;
						break;
					case UltraTabControlAction.ActivateTabPreviousPage:
						actionCode = UltraTabControlAction.ActivateTabNextPage;
						break;
					case UltraTabControlAction.ActivateTabNextPage:
						actionCode = UltraTabControlAction.ActivateTabPreviousPage;
						break;
					case UltraTabControlAction.ActivateTabNextRow:
						actionCode = UltraTabControlAction.ActivateTabPreviousRow;
						break;
					case UltraTabControlAction.ActivateTabPreviousRow:
						actionCode = UltraTabControlAction.ActivateTabNextRow;
						break;
				}
			}

			// If auto select is true, convert activate to select
			if ( this.NavigationStyleResolved == Infragistics.Win.UltraWinTabControl.NavigationStyle.AutoSelect )
			{
				switch ( actionCode )
				{
					case UltraTabControlAction.ActivateFirstTab :		// fall through
					case UltraTabControlAction.SelectFirstTab :
						actionCode = UltraTabControlAction.SelectFirstTab;
						break;

					case UltraTabControlAction.ActivateLastTab :		// fall through
					case UltraTabControlAction.SelectLastTab :
						actionCode = UltraTabControlAction.SelectLastTab;
						break;

					case UltraTabControlAction.ActivateNextTab :		// fall through
					case UltraTabControlAction.SelectNextTab :
						actionCode = UltraTabControlAction.SelectNextTab;
						break;

					case UltraTabControlAction.ActivatePreviousTab :	// fall through
					case UltraTabControlAction.SelectPreviousTab :
						actionCode = UltraTabControlAction.SelectPreviousTab;
						break;

					case UltraTabControlAction.ActivateTabNextPage :	// fall through
					case UltraTabControlAction.SelectTabNextPage :
						actionCode = UltraTabControlAction.SelectTabNextPage;
						break;
						
					case UltraTabControlAction.ActivateTabNextRow :		// fall through
					case UltraTabControlAction.SelectTabNextRow :
						actionCode = UltraTabControlAction.SelectTabNextRow;
						break;

					case UltraTabControlAction.ActivateTabPreviousPage :// fall through
					case UltraTabControlAction.SelectTabPreviousPage :
						actionCode = UltraTabControlAction.SelectTabPreviousPage;
						break;
					
					case UltraTabControlAction.ActivateTabPreviousRow :	// fall through
					case UltraTabControlAction.SelectTabPreviousRow :
						actionCode = UltraTabControlAction.SelectTabPreviousRow;
						break;
				}
			}

			return actionCode;
		}

		private void UnhookComponentChangeService() 
		{
			if( !this.hookedIntoComponentChangeService )
				return;

			IComponentChangeService iccs = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

			if ( iccs != null )
			{
				// The flag is cleared only when the service is found. If the service is gone, the
				// flag stays true and the handlers stay attached.
				this.hookedIntoComponentChangeService = false;
				iccs.ComponentRemoving -= new ComponentEventHandler( this.OnComponentRemoving );
				iccs.ComponentRemoved -= new ComponentEventHandler( this.OnComponentRemoved );
			}
		}

		#endregion // Internal/Private

		#region Protected/Public

		#region CreateTabAccessibilityInstance 

		/// <summary>
		/// Creates the System.Windows.Forms.AccessibleObject for the tab item used by  UltraTabControlBase.TabControlTabManager.
		/// </summary>
		/// <param name="tab">UltraTab item</param>
		/// <returns>Returns the AccessibleObject for the specified tab</returns>
		protected internal virtual AccessibleObject CreateTabAccessibilityInstance(UltraTab tab)
		{
			return new TabManager.TabItemAccessibleObject( tab, this.TabManager ).AccessibleObject;
		}

		#endregion //CreateTabAccessibilityInstance

		/// <summary>
		/// Creates the object that is returned when the CreateAccessibilityInstance method is called.
		/// </summary>
		/// <returns>Accessibility object for this control.</returns>
		protected override AccessibleObject CreateAccessibilityInstance() 
		{
			return new TabControlBaseAccessibleObject(this);
		}

		// Relay accessibility notifications for the child controls.
		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID) 
		{
			// && binds tighter than ||, so this returns when the control is disposed, is
			// disposing, or has no handle.
			if( this.IsDisposed || this.IsDisposed == false && this.Disposing || ! this.IsHandleCreated )
				return;

			// Focus events are relayed only while the control itself has focus. Other event types
			// are relayed regardless.
			if ( accEvent == AccessibleEvents.Focus 
				
					// Generate this event only if the control has focus.
					//
					&& ! this.Focused )
			{	
				return;
			}
			
			this.AccessibilityNotifyClients( accEvent, childID );			
		}

		#endregion // Protected/Public
		#endregion // Methods
	}
}
