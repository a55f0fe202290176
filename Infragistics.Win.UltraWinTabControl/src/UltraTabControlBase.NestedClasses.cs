/*
 * Nested helper types for the tab control base. TabControlTabProvider answers the tab manager's
 * questions about state, appearance and metrics font by delegating to the owning control.
 * DesignTimeVerbsHolder creates the designer verbs on first use, runs their actions and refreshes
 * their enabled state when the Tabs or SharedControls properties change. UltraTabControlCollection
 * accepts only UltraTabPageControl children and keeps tabs and pages linked as pages are added or
 * removed. The accessible object lists visible tabs, then base children, then one scroll-button
 * entry, and two comparers order tabs by serialized visible index or by Index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Design;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinTabControl.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;

using System.Security.Permissions;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Base class for UltraTabControl.
	/// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, System.ComponentModel.ISupportInitialize
	{
		#region TabControlTabProvider Class

		// Uses the cached graphics object rather than creating one every time a font is measured.
		//
		private partial class TabControlTabProvider : ITabProvider
		{
			#region CreateMetricsFont

			/// <summary>
			/// Builds up to eight candidate fonts: the control font plus one for each selected,
			/// hot-track and active combination whose appearance carries font data. It then returns
			/// the one whose sample text measures largest. The caller always gets a font it may
			/// dispose, because the control's own Font is cloned rather than returned directly.
			/// </summary>
			Font ITabProvider.CreateMetricsFont( )
			{
				Font baseFont = tabControl.Font;
				// Eight is the largest possible count: the base slot plus seven state
				// combinations, reached when the selected, hot-track and active appearances all
				// set font data (1 + 2 + 2 + 2 + 1).
				const int FONT_CACHING_ARRAY_LENGTH = 8;
				Font[]  fonts = new Font[ FONT_CACHING_ARRAY_LENGTH ];
				int fontCount = 0;

				// Resolve font using tab control's font.
				//
				if ( tabControl.HasAppearance && tabControl.Appearance.HasFontData && 
					tabControl.Appearance.HavePropertiesBeenSet( AppearancePropFlags.FontData | AppearancePropFlags.ForeColor ) )
					fonts[0] = tabControl.Appearance.CreateFont( baseFont );

				// With no appearance font, slot 0 holds the control's Font object itself; later
				// reference checks against baseFont keep it from being disposed or handed out
				// uncloned.
				if ( null == fonts[0] )
					fonts[0] = baseFont;

				fontCount = 1;

				// Hot tracking counts only when HotTrack is on and the hot-track appearance
				// explicitly sets font data; the active and selected tests below apply the same
				// three checks to their own appearances.
				bool applyHotTrackOnSelected = tabControl.HotTrack && tabControl.HasHotTrackAppearance
					&& tabControl.HotTrackAppearance.HasFontData 
					&& tabControl.HotTrackAppearance.HavePropertiesBeenSet( AppearancePropFlags.FontData | AppearancePropFlags.ForeColor );
				bool applyActiveTabAppearance = tabControl.HasActiveTabAppearance
					&& tabControl.ActiveTabAppearance.HasFontData
					&& tabControl.ActiveTabAppearance.HavePropertiesBeenSet( AppearancePropFlags.FontData | AppearancePropFlags.ForeColor );

				if ( tabControl.HasSelectedTabAppearance && tabControl.SelectedTabAppearance.HasFontData && 
					tabControl.SelectedTabAppearance.HavePropertiesBeenSet( AppearancePropFlags.FontData | AppearancePropFlags.ForeColor ) )
				{
					// Both arguments are passed by ref, so each state combination starts from a
					// fresh AppearanceData and a full FontData|ForeColor request mask.
					AppearanceData appData = new AppearanceData( );
					AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
					tabControl.ResolveDefaultStateAppearance( TabState.Selected, 
						ref appData, ref requestedProps );
					fonts[ fontCount ] = appData.CreateFont( baseFont );
					// A null result leaves fontCount unchanged, so the next candidate overwrites
					// the empty slot and the first fontCount entries stay non-null.
					if ( null != fonts[fontCount] )
						fontCount++;

					if ( applyActiveTabAppearance )
					{
						appData = new AppearanceData( );
						requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
						tabControl.ResolveDefaultStateAppearance( TabState.Selected | TabState.Active, 
							ref appData, ref requestedProps );
						fonts[ fontCount ] = appData.CreateFont( baseFont );
						if ( null != fonts[fontCount] )
							fontCount++;
					}

					// Also apply it on hot tracked selected tab
					//
					if ( applyHotTrackOnSelected )
					{
						appData = new AppearanceData( );
						requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
						tabControl.ResolveDefaultStateAppearance( TabState.Selected | TabState.HotTrack, 
							ref appData, ref requestedProps );
						fonts[ fontCount ] = appData.CreateFont( baseFont );
						if ( null != fonts[fontCount] )
							fontCount++;

						if ( applyActiveTabAppearance )
						{
							appData = new AppearanceData( );
							requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
							tabControl.ResolveDefaultStateAppearance( TabState.Selected | TabState.HotTrack  | TabState.Active, 
								ref appData, ref requestedProps );
							fonts[ fontCount ] = appData.CreateFont( baseFont );
							if ( null != fonts[fontCount] )
								fontCount++;
						}
					}
				}

				// Apply the hot track tab appearance
				//
				if ( applyHotTrackOnSelected )
				{
					AppearanceData appData = new AppearanceData( );
					AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
					tabControl.ResolveDefaultStateAppearance( TabState.HotTrack, 
						ref appData, ref requestedProps );
					fonts[ fontCount ] = appData.CreateFont( baseFont );
					if ( null != fonts[fontCount] )
						fontCount++;

					if ( applyActiveTabAppearance )
					{
						appData = new AppearanceData( );
						requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
						tabControl.ResolveDefaultStateAppearance( TabState.HotTrack | TabState.Active, 
							ref appData, ref requestedProps );
						fonts[ fontCount ] = appData.CreateFont( baseFont );
						if ( null != fonts[fontCount] )
							fontCount++;
					}
				}

				// Do the same for active tab
				//
				if ( applyActiveTabAppearance )
				{
					AppearanceData appData = new AppearanceData( );
					AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
					tabControl.ResolveDefaultStateAppearance( TabState.Active, 
						ref appData, ref requestedProps );
					fonts[ fontCount ] = appData.CreateFont( baseFont );
					if ( null != fonts[fontCount] )
						fontCount++;
				}

				// If there is only one custom font created, then there is no need for
				// the below string length measuring stuff.
				//
				if ( 1 == fontCount )
				{
					// If the font is same as what we created above, then there is no need
					// to return a cloned font.
					//
					if ( fonts[0] == baseFont )
						return baseFont.Clone( ) as Font;

					// Here the single font was created from the control appearance, so it is
					// returned as is and the caller owns it.
					return fonts[0];
				}

				// Two or more candidates: each is measured with the same sample string on a shared
				// cached Graphics, which the finally block releases.
				Graphics widthMeasuringGraphics = null;
				string stringToMeasure = "Wg";
				SizeF longestSize = SizeF.Empty;
				Font longestFont = null;

				try 
				{
					widthMeasuringGraphics = DrawUtility.GetCachedGraphics( (System.Windows.Forms.Control)null );

					for ( int i = 0; i < fontCount; i++ )
					{
						SizeF sz = widthMeasuringGraphics.MeasureString( stringToMeasure, fonts[i] );

						// The first font is always taken; a later one replaces it only if it is at
						// least as wide and at least as tall. Example: sizes 20x12 then 24x11 keep
						// the first, because the height dropped; 20x12 then 20x12 keep the second,
						// because ties go to the later font.
						if ( null == longestFont || 
							( sz.Width >= longestSize.Width && sz.Height >= longestSize.Height ) )
						{
							longestFont = fonts[i];
							longestSize = sz;
						}
					}
					
					// Cloning here means the caller never disposes the control's own Font.
					if ( longestFont == baseFont )
						return baseFont.Clone( ) as Font;

					return longestFont;
					
				}
				catch ( Exception )
				{
					// Clearing longestFont makes the finally block dispose every created
					// candidate, since none is being returned.
					longestFont = null;

					// Measuring errors surface in the designer; at run time they fall back to a
					// clone of the control font.
					if ( tabControl.IsDesignMode )
						throw;

					// In case of errors return a clone of the base font. In this case the
					// parent/control will throw more appropriate exceptions.
					//
					return baseFont.Clone( ) as Font;
				}
				finally 
				{
					// Runs on every exit from the try: created fonts are disposed unless they are
					// the control's Font or the one being returned. The single-font path returns
					// before the try and owns nothing extra.
					for ( int i = 0; i < fontCount; i++ )
						if ( fonts[i] != baseFont && fonts[i] != longestFont )
							fonts[i].Dispose( );
					
					if ( null != widthMeasuringGraphics )
						DrawUtility.ReleaseCachedGraphics( widthMeasuringGraphics );
				}
			}

			#endregion // CreateMetricsFont

			#region GetTabItemState

			/// <summary>
			/// A tab can carry several flags at once. For example, the selected tab that also has
			/// focus and is under the mouse with hot tracking on gets HotTrack|Selected|Active.
			/// </summary>
			TabState ITabProvider.GetTabItemState( ITabItem tab )
			{
				TabState state = 0;

				// The hot track appearance should overwrite property settings
				if ( tabControl.HotTrackResolved && ( tabControl.TabManager.HotTrackTabItem == tab ) )
					state |= TabState.HotTrack;

				if ( tab == tabControl.SelectedTab )
					state |= TabState.Selected;

				if ( tab == tabControl.ActiveTab )
					state |= TabState.Active;

				return state;
			}

			#endregion // GetTabItemState

			#region ResolveClientAreaAppearance

			void ITabProvider.ResolveClientAreaAppearance( ref AppearanceData appearance, 
				ref AppearancePropFlags requestedProps )
			{
				tabControl.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
			}

			#endregion // ResolveClientAreaAppearance

			#region ResolveDefaultAppearance

			/// <summary>
			/// The provider's default tab appearance is the control's tab header area appearance.
			/// </summary>
			void ITabProvider.ResolveDefaultAppearance( ref AppearanceData appearance, 
				ref AppearancePropFlags requestedProps )
			{
				tabControl.ResolveTabHeaderAreaAppearance( ref appearance, ref requestedProps );
			}

			#endregion // ResolveDefaultAppearance

			#region ResolveScrollButtonAppearance

			void ITabProvider.ResolveScrollButtonAppearance( ref AppearanceData appearance, 
				ref AppearancePropFlags requestedProps )
			{
				// An explicit scroll button appearance is merged first. Any back colour still
				// requested afterwards is forced to Transparent.
				if ( tabControl.HasScrollButtonAppearance )
					tabControl.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );

				// Make the arrow buttons transparent.
				//
				if ( 0 != ( (AppearancePropFlags.BackColor & requestedProps) ) )
				{
					appearance.BackColor = System.Drawing.Color.Transparent;
					// XOR clears the BackColor bit, which the test above has just shown to be set.
					requestedProps ^= AppearancePropFlags.BackColor;
				}
			}

			#endregion // ResolveScrollButtonAppearance	
	
			#region ResolveScrollTrackAppearance

			void ITabProvider.ResolveScrollTrackAppearance( ref AppearanceData appearance, 
				ref AppearancePropFlags requestedProps )
			{
				if ( tabControl.HasScrollTrackAppearance )
					tabControl.ScrollTrackAppearance.MergeData( ref appearance, ref requestedProps );
			}

			#endregion // ResolveScrollTrackAppearance
	
			#region GetMarshallingControl

			/// <summary>
			/// Marshalling goes through the tab control itself.
			/// </summary>
			Control ITabProvider.GetMarshallingControl( )
			{
				return tabControl;
			}

			#endregion // GetMarshallingControl

			#region GetTabParentAccessibleObject

			AccessibleObject ITabProvider.GetTabParentAccessibleObject( )
			{
				return this.tabControl.AccessibilityObject;
			}

			#endregion // GetTabParentAccessibleObject

		}

		#endregion		// TabControlTabProvider Class
	    
		#region DesignTimeVerbsHolder Class

		/// <summary>
		/// Holds the design-time verbs for one tab control. Each verb is created on first access
		/// and then reused, so setting Enabled affects the same instance already placed in the
		/// designer's verb collection.
		/// </summary>
		internal class DesignTimeVerbsHolder
		{
			#region Private Members

			UltraTabControlBase tabControl;
			DesignerVerb addTabVerb = null;
			DesignerVerb removeTabVerb = null;
			DesignerVerb excludeSharedControlsVerb = null;
			DesignerVerb showSharedControlsVerb = null;
			DesignerVerb convertInboxTabControlVerb = null;

			#endregion // Private Members

			/// <summary>
			/// Subscribes to the control's PropertyChanged so verb states follow changes to tabs
			/// and shared controls.
			/// </summary>
			internal DesignTimeVerbsHolder( UltraTabControlBase tabControl )
			{
				this.tabControl = tabControl;

				// Listen for property change notification, so we can update the verb states.
				//
				this.tabControl.PropertyChanged += new PropertyChangedEventHandler( this.OnTabControlPropertyChanged );
			}

			#region AddTabVerb

			/// <summary>
			/// The add tab verb.
			/// </summary>
			private DesignerVerb AddTabVerb
			{
				get
				{
					if ( this.addTabVerb == null )
					{
						this.addTabVerb = new DesignerVerb( SR.GetString( "DesigntimeVerbAddTab" ),
							new EventHandler( AddTab ) );
					}

					return this.addTabVerb;
				}
			}

			#endregion AddTabVerb

			#region ContainsInboxTabControl

			/// <summary>
			/// Returns false when the control has no parent. Otherwise it climbs to the top-most
			/// ancestor, such as the form, and searches that whole tree.
			/// </summary>
			private bool ContainsInboxTabControl
			{
				get
				{
					Control current = tabControl.Parent;

					if ( null == current )
						return false;

					// Climb up to the top-most parent.
					while ( null != current.Parent )
						current = current.Parent;

					// Recursively search for an inbox tab control.
					return ContainsInboxTabControlHelper( current );
				}
			}

			#endregion // ContainsInboxTabControl	

			#region ConvertInboxTabControlVerb

			// Convert Inbox Controls verb.
			// 
			private DesignerVerb ConvertInboxTabControlVerb
			{
				get
				{
					if ( this.convertInboxTabControlVerb == null )
					{
						this.convertInboxTabControlVerb = new DesignerVerb( 
							SR.GetString( "DesigntimeVerbConvertTabControl" ),
							new EventHandler( ConvertInboxTabControl ) );
					}

					return this.convertInboxTabControlVerb;
				}
			}

			#endregion // ConvertInboxTabControlVerb

			#region ExcludeSharedControlsVerb

			/// <summary>
			/// The exclude shared controls verb.
			/// </summary>
			private DesignerVerb ExcludeSharedControlsVerb
			{
				get
				{
					if ( this.excludeSharedControlsVerb == null )
					{
						this.excludeSharedControlsVerb = new DesignerVerb( SR.GetString( "DesigntimeVerbExcludeSharedControls" ),
							new EventHandler( ExcludeSharedControls ) );
					}

					return this.excludeSharedControlsVerb;
				}
			}

			#endregion ExcludeSharedControlsVerb

			#region RemoveTabVerb

			/// <summary>
			/// The remove tab verb.
			/// </summary>
			private DesignerVerb RemoveTabVerb
			{
				get
				{
					if ( this.removeTabVerb == null )
					{
						this.removeTabVerb = new DesignerVerb( SR.GetString( "DesigntimeVerbRemoveTab" ),
							new EventHandler( RemoveTab ) );
					}

					return this.removeTabVerb;
				}
			}

			#endregion RemoveTabVerb

			#region ShowSharedControlsVerb

			/// <summary>
			/// The show shared controls verb.
			/// </summary>
			private DesignerVerb ShowSharedControlsVerb
			{
				get
				{
					if ( this.showSharedControlsVerb == null )
					{
						this.showSharedControlsVerb = new DesignerVerb( SR.GetString( "DesigntimeVerbShowSharedControls" ),
							new EventHandler( ShowSharedControls ) );
					}

					return this.showSharedControlsVerb;
				}
			}

			#endregion ShowSharedControlsVerb

			#region AddVerbs

			/// <summary>
			/// Adds the verbs to the specified verb collection.
			/// </summary>
			/// <param name="verbs"></param>
			internal void AddVerbs( DesignerVerbCollection verbs )
			{
				if ( verbs != null )
				{
					verbs.Add( this.AddTabVerb );
					verbs.Add( this.RemoveTabVerb );

					// Only UltraTabControl gets the shared-controls and convert verbs; other
					// derived controls get add and remove only.
					if ( this.tabControl is UltraTabControl )
					{
						verbs.Add( this.ShowSharedControlsVerb );
						verbs.Add( this.ExcludeSharedControlsVerb );
						verbs.Add( this.ConvertInboxTabControlVerb );
					}
					
					// Enabled states are set as soon as the verbs are added, so they are correct
					// before any property change fires.
					this.SetVerbsEnabledStatus();
				}
			}

			#endregion AddVerbs

			#region SetVerbsEnabledStatus

			/// <summary>
			/// Sets the verbs enabled status.
			/// </summary>
			internal void SetVerbsEnabledStatus()
			{
				// The field checks update only the verbs that AddVerbs has already created. The
				// add and remove getters would otherwise create their verbs on demand.
				if (excludeSharedControlsVerb != null)
					this.ExcludeSharedControlsVerb.Enabled = this.tabControl.SharedControls.Count > 0;

				this.AddTabVerb.Enabled = !this.tabControl.IsBound;
				this.RemoveTabVerb.Enabled = !this.tabControl.IsBound;
				// This later assignment decides Remove: it needs an unbound control and a selected
				// tab.
				this.RemoveTabVerb.Enabled = !this.tabControl.IsBound && this.tabControl.SelectedTab != null;

				if ( null != this.convertInboxTabControlVerb )
					this.ConvertInboxTabControlVerb.Enabled = this.ContainsInboxTabControl;
			}

			#endregion SetVerbsEnabledStatus

			#region AddTab

			/// <summary>
			/// Called to add a tab to the tab control.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void AddTab( object sender, EventArgs e )
			{
				// The transaction groups the add as one undoable designer action. It may be null,
				// in which case the tab is still added and nothing is committed.
				DesignerTransaction transaction = this.tabControl.CreateTransaction( SR.GetString( "AddTabTransaction" ) );

				UltraTab tab = this.tabControl.Tabs.Add( );

				// force creation of TabPage to prevent null reference issues elsewhere
				if ( null != tab )
				{
					tab.Text = this.tabControl.GetNewTabText( );
					UltraTabPageControl pageControl = tab.TabPage;
					tab.EnsureTabInView( );
				}

				if ( transaction != null )
					transaction.Commit( );
			}

			#endregion AddTab
	
			#region ContainsInboxTabControlHelper

			/// <summary>
			/// Depth-first search that returns on the first System.Windows.Forms.TabControl at any
			/// depth; the container passed in is not itself tested.
			/// </summary>
			private bool ContainsInboxTabControlHelper(Control container)
			{
				foreach(Control control in container.Controls)
				{
					if ( control is System.Windows.Forms.TabControl )
						return true;

					// Search recursively.
					if (this.ContainsInboxTabControlHelper(control))
						return true;
				}

				return false;
			}

			#endregion // ContainsInboxTabControlHelper

			#region ConvertInboxTabControl

			/// <summary>
			/// Relies on the control being sited to obtain the designer host; the dialog is shown
			/// modally and disposed when it closes.
			/// </summary>
			private void ConvertInboxTabControl( object sender, EventArgs e )
			{
				System.ComponentModel.ISite site = this.tabControl.Site;
				IDesignerHost designerHost = site.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

				ConvertTabControlDialog dlg = new ConvertTabControlDialog( this.tabControl as UltraTabControl, designerHost );
				dlg.ShowDialog( );

				dlg.Dispose( );
			}

			#endregion // ConvertInboxTabControl

			#region ExcludeSharedControls

			/// <summary>
			/// Shows the Excluding Shared Controls dialog box.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void ExcludeSharedControls( object sender, EventArgs e )
			{
				ExcludeSharedControlsDialog dlg = new ExcludeSharedControlsDialog( this.tabControl );
				dlg.ShowDialog( );
				dlg.Dispose( );
			}

			#endregion ExcludeSharedControls

			#region OnTabControlPropertyChanged

			private void OnTabControlPropertyChanged( object sender, PropertyChangedEventArgs e )
			{
				// Notifications from other property id types are ignored.
				if ( ! ( e.ChangeInfo.PropId is UltraTabControlPropertyId ) )
					return;

				UltraTabControlPropertyId propId = (UltraTabControlPropertyId)e.ChangeInfo.PropId;

				switch ( propId )
				{
					case UltraTabControlPropertyId.SharedControls:
					case UltraTabControlPropertyId.Tabs:
						// Failures while refreshing verb states are swallowed in design mode and
						// rethrown at run time.
						try
						{
							this.SetVerbsEnabledStatus( );
						}
						catch
						{
							if ( ! tabControl.IsDesignMode )
								throw;
						}
						break;
				}
			}

			#endregion // OnTabControlPropertyChanged

			#region RemoveTab

			/// <summary>
			/// Removes the currently selected tab.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void RemoveTab( object sender, EventArgs e )
			{
				// Without a selected tab this is a no-op; otherwise the design environment is
				// notified before removal, all inside one transaction.
				UltraTab selectedTab = this.tabControl.SelectedTab;
				if ( null != selectedTab )
				{
					DesignerTransaction transaction = this.tabControl.CreateTransaction( SR.GetString( "RemoveTabTransaction" ) );
					this.tabControl.NotifyDesignEnvironmentOfChange( );
					this.tabControl.Tabs.Remove( selectedTab );
					if ( transaction != null )
					{
						transaction.Commit( );
					}
				}
			}
			#endregion RemoveTab

			#region ShowSharedControls

			/// <summary>
			/// Selects the shared controls page of the UltraTabControl.
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void ShowSharedControls( object sender, EventArgs e )
			{
				this.tabControl.ShowSharedControlsPage( );
			}

			#endregion ShowSharedControls
		}

		#endregion // DesignTimeVerbsHolder Class	
    
		#region UltraTabControlCollection

		/// <summary>
		/// Child collection for the tab control. Non-page controls are rejected, and pages added
		/// without a tab get one created and linked.
		/// </summary>
		[ComVisible(false)]
		private class UltraTabControlCollection : Control.ControlCollection
		{
			private UltraTabControlBase owner = null;

			public UltraTabControlCollection(UltraTabControlBase owner)
				: base(owner)
			{
				this.owner = owner;
			}

			public override void Add(Control value)
			{
				UltraTabPageControl tabPage = value as UltraTabPageControl;
				// Any control that is not a tab page is rejected before it reaches the base
				// collection.
				if (tabPage == null)
					throw new ArgumentException(SR.GetString("LE_V2_Exception_11"));

				base.Add(value);

				// When the tab control is sited in a designer and the page is not, the page is
				// added to the same container so it becomes a designable component.
				ISite site = this.owner.Site;
				if (site != null)
				{
					ISite childSite = tabPage.Site;
					if (childSite == null)
						site.Container.Add(value);
				}

				// If tab is null, then create a tab for the added tabpage.
				//
				if ( null == tabPage.Tab && tabPage != this.owner.SharedControlsPage && this.owner.Initialized )
				{
					// This tab is created only after initialization and never for the shared
					// controls page. While an inbox tab control is being converted, the new tab is
					// left without this page and is not selected.
					UltraTab tab = this.owner.Tabs.Add( );

					if ( null != tab && ! this.owner.ConvertingInboxTab )
					{
						tab.TabPage = tabPage;
						this.owner.SelectedTab = tab;
					}
				}
			}

			public override void Remove(Control value)
			{
				// All checks are skipped while the owner or the page is disposed or disposing, but
				// base.Remove always runs.
				if ( ! this.owner.IsDisposed && ! this.owner.Disposing 
					&& ! value.IsDisposed && ! value.Disposing )
				{
					// An UltraTabControl user has no business in removing the shared
					// controls page control.
					//
					if ( value == this.owner.SharedControlsPage 
						&& ! this.owner.IsDesignMode )
					{
						// this mimics what the InBox Tab Control does (currently)... 
						throw new ArgumentException( SR.GetString( "LE_V2_Exception_10" ) );
					}

					// If the control is in design mode then don't remove the associated tab.
					//
					if ( ! this.owner.IsDesignMode )
					{
						// At run time, removing a page also removes its tab; in design mode the
						// tab is kept.
						UltraTabPageControl tabPage = value as UltraTabPageControl;
						if ( null != tabPage && null != tabPage.Tab )
							this.owner.Tabs.Remove( tabPage.Tab );
					}
				}

				base.Remove(value);
			}
		}

		#endregion // UltraTabControlCollection

		#region CachedImageIndex enum

		/// <summary>
		/// NextIndex is 4, one past ArrowRight.
		/// </summary>
		private enum CachedImageIndex
		{
			NotePageEarMarkTopLeft,
			NotePageEarMarkTopRight,
			ArrowLeft,
			ArrowRight,
			NextIndex
		}

		#endregion

		#region TabControlBaseAccessibleObject

		/// <summary>
		/// Provides information about the UltraTabControlBase control.
		/// </summary>
		protected class TabControlBaseAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			private UltraTabControlBase tabControlBase;

			public TabControlBaseAccessibleObject( UltraTabControlBase tabControlBase ) : base(tabControlBase)
			{
				this.tabControlBase = tabControlBase;
			}

			public override Rectangle Bounds
			{
				get
				{
					// Use the base.Bounds (the accessibility object's bounds) instead of the control's rectangle.
					//
					return base.Bounds;
				}
			}

			/// <summary>
			/// Child indices are laid out as visible tabs, then base children, then one
			/// scroll-button slot. Example: 3 visible tabs, 2 base children and scroll buttons give
			/// 6 children; index 4 becomes 4-3=1, the second base child, and index 5 becomes
			/// 5-3-2=0, the scroll button.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				if (index < 0 || index >= this.GetChildCount())
					return null;

				// check the tabs
				if (index < this.TabControlBase.VisibleTabs.Count)
				{
					UltraTab tab = this.TabControlBase.VisibleTabs[index];

					return null == tab ? null : tab.AccessibilityObject;
				}

				index -= this.TabControlBase.VisibleTabs.Count;

				// check the child count
				if (index < base.GetChildCount())
				{
					return base.GetChild(index);
				}

				index -= base.GetChildCount();

				if (index == 0)
				{
					// The scroll-button slot is filled only when the tab manager resolves to some
					// scroll buttons and a TabScrollButtonUIElement is found; otherwise null is
					// returned.
					ScrollButtonTypes scrollButtonTypes = tabControlBase.TabManager.ScrollButtonTypesResolved;

					if (scrollButtonTypes != ScrollButtonTypes.None)
					{
						// find the scroll button
						TabScrollButtonUIElement scrollButt = (TabScrollButtonUIElement)this.TabControlBase.UIElement.GetDescendant(typeof(TabScrollButtonUIElement));

						if (null != scrollButt)
							return scrollButt.AccessibilityInstance;
					}
				}

				return null;
			}

			public override int GetChildCount()
			{
				// Visible tab count does not take into account the header tab (i.e. the fixed tabs) nor does
				// it take into account the scroll buttons that may be present.
				//
				int count = this.TabControlBase.VisibleTabs.Count + base.GetChildCount();

				// The one extra slot for scroll buttons matches the index-0 case that GetChild
				// checks after the base children.
				ScrollButtonTypes scrollButtonTypes = tabControlBase.TabManager.ScrollButtonTypesResolved;

				if (scrollButtonTypes != ScrollButtonTypes.None)
					count++;

				return count;
			}

			/// <summary>
			/// Reports the active tab only while the control has keyboard focus.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				// Use the accessible object of the active tab rather than going
				// through the child accessible elements.
				//
				if ( this.TabControlBase.Focused && null != TabControlBase.ActiveTab )
					return TabControlBase.ActiveTab.AccessibilityObject;

				return null;
			}

			public override AccessibleObject GetSelected()
			{
				// Use the accessible object of the selected tab rather than going
				// through the child accessible elements.
				//
				if ( null != TabControlBase.SelectedTab )
					return TabControlBase.SelectedTab.AccessibilityObject;

				return null;
			}

			/// <summary>
			/// A child found by the base hit test wins. Only when the point lands on this object is
			/// the UI element tree asked, so points on tabs resolve to their own accessible
			/// objects.
			/// </summary>
			public override AccessibleObject HitTest( int x, int y )
			{
				AccessibleObject ret = base.HitTest ( x, y );

				if ( ret != this )
					return ret;

				UIElement main = this.tabControlBase.UIElement;

				if( main == null )
					return null;

				return main.HitTest(x, y);				
			}

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return base.Navigate (navdir);
			}

			/// <summary>
			/// An explicitly set AccessibleRole is honoured through base.Role; the default maps to
			/// PageTabList.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					if ( AccessibleRole.Default != this.tabControlBase.AccessibleRole )
						return base.Role;

					return AccessibleRole.PageTabList;
				}
			}

			/// <summary>
			/// Disabled controls report only Unavailable; enabled and visible report Focusable,
			/// plus Focused with focus; enabled but hidden report Invisible. Offscreen is added
			/// whenever Bounds is empty.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates myState = new AccessibleStates();

					if ( !this.tabControlBase.Enabled )
						myState |= AccessibleStates.Unavailable;
					else
					{
						if ( this.tabControlBase.Visible )
						{
							myState |= AccessibleStates.Focusable;
	
							// Each tab object returns its own selection state; the tab list
							// only reports the focus.
							//
							if ( this.tabControlBase.Focused )
								myState |= AccessibleStates.Focused;
						}
						else
							myState |= AccessibleStates.Invisible;
					}

					if ( this.Bounds.IsEmpty )
						myState |= AccessibleStates.Offscreen;
					
					return myState;
				}
			}

			#region UltraControlBase Overrides


			public UltraTabControlBase TabControlBase 
			{ 
				get
				{
					return this.tabControlBase;
				}
			}

			#endregion UltraControlBase Overrides
		}

		#endregion // TabControlBaseAccessibleObject 

		#region VisibleOrderSortComparer Class

		/// <summary>
		/// Tabs with a visible-order serializer sort first, by VisibleIndex; tabs without one
		/// follow, by CachedVisibleIndex. Example: tab A with VisibleIndex 2 and tab B with no
		/// serializer and cached index 0 sort as A, then B.
		/// </summary>
		private class VisibleOrderSortComparer : IComparer
		{
			#region SortComparer

			int IComparer.Compare( object x, object y )
			{
				UltraTab tab1 = x as UltraTab;
				UltraTab tab2 = y as UltraTab;

				UltraTabVisibleOrderSerializer visibleOrderSerializer1 = tab1.VisibleOrderSerializer;
				UltraTabVisibleOrderSerializer visibleOrderSerializer2 = tab2.VisibleOrderSerializer;

				if ( null != visibleOrderSerializer1 && null != visibleOrderSerializer2 )
				{
					if ( visibleOrderSerializer1.VisibleIndex > visibleOrderSerializer2.VisibleIndex )
						return 1;

					if ( visibleOrderSerializer1.VisibleIndex < visibleOrderSerializer2.VisibleIndex )
						return -1;

					return 0;
				}

				if ( null != visibleOrderSerializer1 )
					return -1;

				if ( null != visibleOrderSerializer2 )
					return 1;

				// Otherwise sort based on cached index.
				//
				int cachedIndex1 = tab1.CachedVisibleIndex;
				int cachedIndex2 = tab2.CachedVisibleIndex;

				if ( cachedIndex1 > cachedIndex2 )
					return 1;

				if ( cachedIndex1 < cachedIndex2 )
					return -1;

				return 0;
			}

			#endregion // SortComparer
		}

		#endregion // VisibleOrderSortComparer Class
	    
		#region RestoreTabOrderSortComparer Class

		/// <summary>
		/// Orders tabs by ascending Index, with equal indices comparing as 0.
		/// </summary>
		private class RestoreTabOrderSortComparer : IComparer
		{
			int IComparer.Compare( object x, object y )
			{
				UltraTab tab1 = x as UltraTab;
				UltraTab tab2 = y as UltraTab;
				int index1 = tab1.Index;
				int index2 = tab2.Index;
				if ( index1 > index2 )
					return 1;
				if ( index1 < index2 )
					return -1;
				return 0;
			}
		}

		#endregion // RestoreTabOrderSortComparer Class
	}
}
