using System;
using System.Drawing;
using System.Drawing.Imaging; 
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

using Infragistics.Win;				// SetRedraw
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl.Design;

namespace Infragistics.Win.UltraWinTabControl
{
	// class UltraTabControlBase
	//
	#region UltraTabControlBase class
	/// <summary>
	/// Abstract base class for the tab controls.
	/// </summary>
	//===============================================================================================
	[
	DefaultProperty("Tabs"),
	Designer(typeof(UltraTabControlBaseDesigner)),
	DefaultEvent("SelectedTabChanged")
	]   
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, ISupportInitialize
	{
		/// <summary>
		/// Default maximum number of visible tab rows
		/// </summary>
		private const int DefaultMaxVisibleTabRows 				= 3;
		/// <summary>
		/// Default minimum width for a Tab
		/// </summary>
		private const int DefaultMinTabWidth					= 40;
		/// <summary>
		/// Default number of tabs per row
		/// </summary>
		private const int DefaultTabsPerRow						= 3;
		/// <summary>
		/// Default auto-select delay
		/// </summary>
		private const int DefaultAutoSelectDelay				= 250; 
		/// <summary>
		/// the default navigation style
		/// </summary>
		private const NavigationStyle DefaultNavigationStyle	= NavigationStyle.Default;
		/// <summary>
		/// the default multi row style
		/// </summary>
		private const MultiRowSelectionStyle DefaultMultiRowSelectionStyle = MultiRowSelectionStyle.NoSelection;
		/// <summary>
		/// the default image scaling style
		/// </summary>
		private const ScaleImage DefaultScaleImages				= ScaleImage.OnlyWhenNeeded; 
		/// <summary>
		/// the default scroll button setting
		/// </summary>
		private const TabScrollButtons DefaultScrollButtons		= TabScrollButtons.Both; 
		/// <summary>
		/// the default scroll button style
		/// </summary>
		private const UIElementButtonStyle DefaultScrollButtonStyle	= UIElementButtonStyle.Default;
		/// <summary>
		/// the default scroll arrow button style
		/// </summary>
		private const ScrollArrowStyle DefaultScrollArrowStyle  = ScrollArrowStyle.Standard;
		/// <summary>
		/// the default scroll button type
		/// </summary>
		private const ScrollButtonTypes DefaultScrollButtonTypes = ScrollButtonTypes.NextPrevious;
		/// <summary>
		/// the default style
		/// </summary>
		private const UltraTabControlStyle DefaultStyle			= UltraTabControlStyle.PropertyPage;
		/// <summary>
		/// the default tab button style
		/// </summary>
		private const UIElementButtonStyle DefaultTabButtonStyle = UIElementButtonStyle.Default;
		/// <summary>
		/// the default tab layout
		/// </summary>
		private const TabLayoutStyle DefaultTabLayoutStyle		= TabLayoutStyle.SingleRowAutoSize;
		/// <summary>
		/// the default tab orientation
		/// </summary>
		private const TabOrientation DefaultTabOrientation		= TabOrientation.TopLeft;
		/// <summary>
		/// the default text orientation
		/// </summary>
		private const TextOrientation DefaultTextOrientation	= TextOrientation.HorizontalLeftToRight;

		/// <summary>
		/// X of X height used for design-time
		/// </summary>
		internal const int X_of_X_LiteralHeight					= 15;
		/// <summary>
		/// TabPageNumberUIElement height
		/// </summary>
		internal const int TabPageNumberUIElementHeight			= 15;   
		/// <summary>
		/// TabPageNumberUIElement width
		/// </summary>
		internal const int TabPageNumberUIElementWidth			= 84;
		/// <summary>
		/// Wizard button Width
		/// </summary>
		internal const int WizardButtonUIElementWidth			= 15;
		/// <summary>
		/// default image size
		/// </summary>
		private static Size DefaultImageSize					= new Size( 16, 16 );
		/// <summary>
		/// default tab padding
		/// </summary>
		private static Size DefaultTabPadding					= new Size( 6, 3 );

		/// <summary>
		/// True after BeginInit has been called but before EndInit is called. False
		/// before BeginInit is called and after EndInit is called.
		/// </summary>
		private bool initializing								= false;
		/// <summary>
		/// True until the control has been drawn for the first time.
		/// </summary>
		private bool firstDraw									= true;
		/// <summary>
		/// get and set.
		/// </summary>
		private bool convertingInboxTab							= false;
		/// <summary>
		/// The shared control that is currently being reparented.
		/// </summary>
		private Control sharedControlBeingReparented			= null;
		/// <summary>
		/// A string used for the TabPageNumberElement.
		/// </summary>
		private string pageNumberFormatString					= null;
		/// <summary>
		/// Cache images to help with performance
		/// </summary>
		private Image[] cachedImages							= new Image[4];	   

		/// <summary>
		/// Cache images stream to help with performance
		/// </summary>
		private Stream[] cachedImageStreams						= new Stream[4];

		/// <summary>
		/// appearances for the UltraTabControlBase
		/// </summary>
		private AppearancesCollection appearances				= null;
		/// <summary>
		/// The general appearance object
		/// </summary>
		private AppearanceHolder appearanceHolder				= null;
		/// <summary>
		/// TabHeaderAreaAppearance holder object
		/// </summary>
		private AppearanceHolder tabHeaderAreaAppearanceHolder	= null;
		/// <summary>
		/// TabHotTrackAppearance holder object
		/// </summary>
		private AppearanceHolder hotTrackAppearanceHolder		= null;
		/// <summary>
		/// SelectedTabAppearance holder object
		/// </summary>
		private AppearanceHolder selectedTabAppearanceHolder	= null;
		/// <summary>
		/// ActiveTabAppearance holder object
		/// </summary>
		private AppearanceHolder activeTabAppearanceHolder		= null;
		/// <summary>
		/// ClientAreaAppearance holder object
		/// </summary>
		private AppearanceHolder clientAreaAppearanceHolder		= null;
		/// <summary>
		/// TabScrollButtonAppearance holder object
		/// </summary>
		private AppearanceHolder scrollButtonAppearanceHolder   = null;
		/// <summary>
		/// TabScrollTrackAppearance holder object
		/// </summary>
		private AppearanceHolder scrollTrackAppearanceHolder	= null;      

		private bool allowTabMoving								= false;
		private bool autoSelect									= false;
		private int autoSelectDelay								= DefaultAutoSelectDelay;
		private UltraTabControlEventManager eventManager		= null;
		private bool hotTrack									= false;
		private Size imageSize									= DefaultImageSize;
		private ImageList imageList								= null;
		private Color imageTransparentColor						= Color.Transparent;
		private UltraTabControlKeyActionMappingsCollection keyActionMappings = null;
		private int maxTabWidth									= 0;
		private int minTabWidth									= DefaultMinTabWidth;
		private int maxVisibleTabRows							= DefaultMaxVisibleTabRows;
		private int tabsPerRow									= DefaultTabsPerRow;
		private int scrollTrackExtent							= 0;
		private NavigationStyle navigationStyle					= DefaultNavigationStyle;
		private MultiRowSelectionStyle multiRowSelectionStyle	= DefaultMultiRowSelectionStyle;
		private ScaleImage scaleImages							= DefaultScaleImages;
		private TabScrollButtons scrollButtons					= DefaultScrollButtons;
		private UIElementButtonStyle scrollButtonStyle			= DefaultScrollButtonStyle;
		private ScrollArrowStyle scrollArrowStyle				= DefaultScrollArrowStyle;
		private ScrollButtonTypes scrollButtonTypes				= DefaultScrollButtonTypes;
		private UltraTab initialSelectedTab						= null;
		private UltraTab persistedSelectedTab					= null;
		private UltraTab activeTab								= null;
		private SharedControlsCollection sharedControls			= null;
		private UltraTabSharedControlsPage sharedControlsPage	= null;
		private bool showButtonSeparators						= false;
		private bool showToolTips								= true;
		private UltraTabControlStyle style						= DefaultStyle;
		private UIElementButtonStyle tabButtonStyle				= DefaultTabButtonStyle;
		private TabLayoutStyle tabLayoutStyle					= DefaultTabLayoutStyle;
		private TabOrientation tabOrientation					= DefaultTabOrientation;
		private Size tabPadding									= DefaultTabPadding;
		private UltraTabsCollection tabs						= null;
		private TabManager tabManager							= null;
		private TabControlTabProvider tabProvider				= null;
		private Size tabSize									= Size.Empty;
		private TextOrientation textOrientation					= DefaultTextOrientation;
		private UltraTabControlUIElement mainElement			= null;
		private Margins tabPageMargins							= null;
		private DefaultableInteger interRowSpacing				= null;
		private DefaultableInteger interTabSpacing				= null;
		private DesignTimeVerbsHolder designTimeVerbs           = null;
		private VisibleTabsCollectionWrapper visibleTabsWrapper	= null;
		
		private DefaultableBoolean useMnemonics					= DefaultableBoolean.Default;
		private bool delayedInitializePending                   = true;
		/// <summary>
		/// The default text of the tab pages that are created by the control to represent the tab content.
		/// </summary>
		private string defaultTabText                           = null;

		/// <summary>
		/// Holds value denoting the literal font height
		/// </summary>
		private int designTimeLiteralFontHeight;
		/// <summary>
		/// Holds value denoting the literal font
		/// </summary>
		private Font designTimeLiteralFont						= null;
		/// <summary>
		/// Indicates whether the ComponentChangeService is hooked.
		/// </summary>
		private bool hookedIntoComponentChangeService			= false;

		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		private static readonly object EVENT_ACTIVETABCHANGING = new object();
		private static readonly object EVENT_ACTIVETABCHANGED  = new object();
		private static readonly object EVENT_SELECTEDTABCHANGING = new object();
		private static readonly object EVENT_SELECTEDTABCHANGED = new object();
		private static readonly object EVENT_TABMOVING = new object();
		private static readonly object EVENT_TABMOVED = new object();
		private static readonly object EVENT_TABPAGERESIZED = new object();
		private static readonly object EVENT_TABSCROLLING = new object();
		private static readonly object EVENT_TABSCROLLED = new object();

		private static readonly object EVENT_PERFORMINGACTION = new object();
		private static readonly object EVENT_PERFORMEDACTION = new object();

		/// <summary>
		/// Initializes a new instance of UltraTabControlBase
		/// </summary>
		//===========================================================================================
		internal UltraTabControlBase()
		{
			// The main UI element is created before any style is set so that ControlUIElement
			// never returns null once the base class begins asking for it.
			this.mainElement = new UltraTabControlUIElement( this );

			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			// Pages are resized whenever the control changes size, so a resize forces a full
			// repaint instead of an invalidate of only the newly exposed strip.
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// Double buffering is left off here; AllPaintingInWmPaint with UserPaint means
			// background erase and paint both happen in WM_PAINT.
			this.SetStyle( ControlStyles.DoubleBuffer, false );
			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.StandardDoubleClick, true );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}

		/// <summary>
		/// Accessor for the ImageList
		/// </summary>
		/// <value> The currently assisgned ImageList.</value>
		//===========================================================================================
		ImageList IImageListProvider.ImageList { get { return this.imageList; } }
	
		#region BeginInit

		//===========================================================================================
		void ISupportInitialize.BeginInit()
		{
			this.initializing				= true;
			// Each BeginInit re-arms the delayed initialization, so a control that is initialized
			// twice runs PerformDelayedInitialize again after the second EndInit.
			this.delayedInitializePending	= true;

			// Clear the persisted index.
			//
			this.persistedSelectedTab			= null;
			
			// Derived controls get their hook only after the flags are set and the persisted
			// selection is cleared, so they see a consistent initializing state.
			this.OnBeginInit();
		}

		#endregion  // BeginInit

		#region EndInit

		//===========================================================================================
		void ISupportInitialize.EndInit()
		{
			// The flag is cleared before anything else so that code run from EndInit, including
			// OnEndInit overrides, no longer treats the control as initializing.
			this.initializing = false;

			// This is null for every control that is not a tab strip; the strip-only binding step
			// at the end checks for that.
			UltraTabStripControl strip = this as UltraTabStripControl;
			
			// Only the design surface needs component change notifications, so the hook is skipped
			// at run time.
			if ( this.DesignMode )
				this.HookComponentChangeService();

			// Delay the initialization so that all ControlUIElements have their size set first.
			// BeginInvoke posts this message to the message pump.
			//
			if ( this.IsHandleCreated )
				this.BeginInvoke( new MethodInvoker( PerformDelayedInitialize ) );

			// Under the designer an inherited tab control must always write TabPageMargins,
			// because the designer keeps the existing value and uses the associated one only when
			// no value exists.
			if ( this.DesignMode )
			{
				// Need to check whether TabPageMargins should be forced serialized by checking 
				// whether this tab control has been sited within an inheriting container and has
				// been inherited from. We need to do this because the designer merges component 
				// tray's components with the form's components and when a component is inherited 
				// from, it gets association with an existing component (TabPageMargins presumably)
				// and the current property value is always used while the associated property is 
				// used only if the value doesn't exist.
				// 
				System.ComponentModel.InheritanceAttribute  ia = Utilities.GetInheritanceAttribute( this );
				// The flag is set to false, not merely left alone, when the control is not
				// inherited, so a prior true value does not persist.
				this.TabPageMargins.ForceSerialization = null != ia && ia.InheritanceLevel == System.ComponentModel.InheritanceLevel.Inherited;
			}

			this.OnEndInit();

			// Binding is verified only when a strip is bound and has a handle; BeginInvoke needs
			// the handle, and posting it lets the delayed initialization queued above run first.
			if ( null != strip && ! this.DesignMode && this.IsBound && this.IsHandleCreated )
				strip.BeginInvoke( new MethodInvoker( strip.VerifyBindingManagerInitialized ) );
		}

		#endregion  // EndInit

		#region Events

		#region RaiseEvent

		//===========================================================================================
		internal void RaiseEvent(UltraTabControlEventId id, EventArgs e)
		{
			// An event the event manager has disabled is dropped before anything else, including
			// the in-progress count.
			if (!this.EventManager.CanFireEvent(id))
				return;

			// Undefined ids are rejected so the in-progress counter is never touched for a value
			// no case handles.
			if (!Enum.IsDefined(typeof(UltraTabControlEventId), id))
				return;

			// The in-progress count is raised before the handler runs and lowered in finally, so
			// it stays balanced even when a handler throws.
			this.EventManager.IncrementInProgress(id);
			
			try
			{
				switch (id)
				{
					case UltraTabControlEventId.ActiveTabChanged:
						OnActiveTabChanged(e as ActiveTabChangedEventArgs);
						break;

					case UltraTabControlEventId.ActiveTabChanging:
						OnActiveTabChanging(e as ActiveTabChangingEventArgs);
						break;

					case UltraTabControlEventId.PerformingAction:
						this.OnPerformingAction( e as PerformingActionEventArgs );
						break;

					case UltraTabControlEventId.PerformedAction:
						this.OnPerformedAction( e as PerformedActionEventArgs );
						break;

					case UltraTabControlEventId.SelectedTabChanged:
						OnSelectedTabChanged(e as SelectedTabChangedEventArgs);
						break;

					case UltraTabControlEventId.SelectedTabChanging:
						OnSelectedTabChanging(e as SelectedTabChangingEventArgs);
						break;
					
					case UltraTabControlEventId.TabDataInitialized:
						// Only the tab strip exposes TabDataInitialized; for other controls this
						// id is accepted but raises nothing.
						if (this is UltraTabStripControl)
							((UltraTabStripControl)this).RaiseTabDataInitialized(e as TabDataInitializedEventArgs);
						break;

					case UltraTabControlEventId.TabMoved:
						OnTabMoved(e as TabMovedEventArgs);
						break;

					case UltraTabControlEventId.TabMoving:
						OnTabMoving(e as TabMovingEventArgs);
						break;

					case UltraTabControlEventId.TabPageResized:
						OnTabPageResized(e as TabPageResizedEventArgs);
						break;

					case UltraTabControlEventId.TabScrolled:
						OnTabScrolled(e as TabScrolledEventArgs);
						break;

					case UltraTabControlEventId.TabScrolling:
						OnTabScrolling(e as TabScrollingEventArgs);
						break;
					
					case UltraTabControlEventId.MouseEnterElement:
						// Mouse element notifications go to the base implementation, so they still
						// honour the event manager's enable and in-progress rules.
						base.OnMouseEnterElement(e as UIElementEventArgs);
						break;

					case UltraTabControlEventId.MouseLeaveElement:
						base.OnMouseLeaveElement(e as UIElementEventArgs);
						break;

				}
			}
			finally
			{
				this.EventManager.DecrementInProgress(id);
			}
		}

		#endregion // RaiseEvent

		#region OnActiveTabChanging

		/// <summary>
		/// Raises the <see cref="ActiveTabChanging"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnActiveTabChanging(ActiveTabChangingEventArgs e)
		{
			// The argument is passed through an 'as' cast in RaiseEvent, so an args object of the
			// wrong type arrives here as null and is rejected.
			if (null == e)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));

			// Raise event
			//
			ActiveTabChangingEventHandler eventHandler = (ActiveTabChangingEventHandler)this.Events[EVENT_ACTIVETABCHANGING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnActiveTabChanging

		#region OnActiveTabChanged

		/// <summary>
		/// Raises the <see cref="ActiveTabChanged"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnActiveTabChanged(ActiveTabChangedEventArgs e)
		{
			if (null == e)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));

			// Raise event
			//
			ActiveTabChangedEventHandler eventHandler = (ActiveTabChangedEventHandler)this.Events[EVENT_ACTIVETABCHANGED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnActiveTabChanged

		#region OnPerformingAction

		/// <summary>
		/// Raises the <see cref="PerformingAction"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnPerformingAction( PerformingActionEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_3" ) );

			// Raise event
			//
			PerformingActionEventHandler eventHandler = (PerformingActionEventHandler)this.Events[EVENT_PERFORMINGACTION];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion  // OnPerformingAction

		#region OnPerformedAction

		/// <summary>
		/// Raises the <see cref="PerformedAction"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnPerformedAction( PerformedActionEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_3" ) );

			// Raise event
			//
			PerformedActionEventHandler eventHandler = (PerformedActionEventHandler)this.Events[EVENT_PERFORMEDACTION];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion  // OnPerformedAction

		#region OnSelectedTabChanging

		/// <summary>
		/// Raises the <see cref="SelectedTabChanging"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnSelectedTabChanging(SelectedTabChangingEventArgs e)
		{
			if (null == e)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));

			// Raise event
			//
			SelectedTabChangingEventHandler eventHandler = (SelectedTabChangingEventHandler)this.Events[EVENT_SELECTEDTABCHANGING];
			if (null != eventHandler)
				eventHandler(this, e);
		}
		#endregion // OnSelectedTabChanging
		
		#region OnSelectedTabChanged
		/// <summary>
		/// Raises the <see cref="SelectedTabChanged"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnSelectedTabChanged(SelectedTabChangedEventArgs e)
		{
			if (null == e)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));
			
			// Raise event
			//
			SelectedTabChangedEventHandler eventHandler = (SelectedTabChangedEventHandler)this.Events[EVENT_SELECTEDTABCHANGED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnSelectedTabChanged

		#region OnTabMoving

		/// <summary>
		/// Raises the <see cref="TabMoving"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnTabMoving(TabMovingEventArgs e)
		{
			if (null == e)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));

			// Raise event
			//
			TabMovingEventHandler eventHandler = (TabMovingEventHandler)this.Events[EVENT_TABMOVING];
			if (null != eventHandler)
				eventHandler(this, e);
		}

		#endregion // OnTabMoving

		#region OnTabMoved
		/// <summary>
		/// Raises the <see cref="TabMoved"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnTabMoved(TabMovedEventArgs e)
		{
			if (null == e)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));

			// Raise event
			//
			TabMovedEventHandler eventHandler = (TabMovedEventHandler)this.Events[EVENT_TABMOVED];
			if (null != eventHandler)
				eventHandler(this, e);
		}

		#endregion // OnTabMoved

		#region OnTabPageResized

		/// <summary>
		/// Raises the <see cref="TabPageResized"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnTabPageResized(TabPageResizedEventArgs e)
		{
			if (null == e)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));

			// Raise event
			//
			TabPageResizedEventHandler eventHandler = (TabPageResizedEventHandler)this.Events[EVENT_TABPAGERESIZED];
			if (null != eventHandler)
				eventHandler(this, e);
		}

		#endregion // OnTabPageResized

		#region OnTabScrolling

		/// <summary>
		/// Raises the <see cref="TabScrolling"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnTabScrolling(TabScrollingEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_3" ) );

			// Raise event
			//
			TabScrollingEventHandler eventHandler = (TabScrollingEventHandler)this.Events[EVENT_TABSCROLLING];
			if ( null != eventHandler )
				eventHandler( this, e );
		}

		#endregion // OnTabScrolling

		#region OnTabScrolled

		/// <summary>
		/// Raises the <see cref="TabScrolled"/> event
		/// </summary>
		/// <param name="e">The event arguments</param>
		//===========================================================================================
		protected virtual void OnTabScrolled( TabScrolledEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_3" ) );

			// Raise event
			//
			TabScrolledEventHandler eventHandler = (TabScrolledEventHandler)this.Events[EVENT_TABSCROLLED];
			if ( null != eventHandler )
				eventHandler( this, e );
		}

		#endregion // OnTabScrolled

		#region OnManagerSelectedTabItemChanging

		//===========================================================================================
		private void OnManagerSelectedTabItemChanging(object sender, TabManager.SelectedTabItemChangingEventArgs e)
		{
			// When the ActiveTab is changing, raise the ActiveTabChanging event and if it
			// is not cancelled, pass the TabItem to be raised in the SelectedTabChanging event.
			//
			if ( e.TabItem != null )
			{
				// Setting ActiveTab raises ActiveTabChanging; if a handler cancels, ActiveTab
				// keeps its old value and the selection change is cancelled too.
				this.ActiveTab = e.TabItem as UltraTab;

				if ( this.ActiveTab != e.TabItem )
				{
					e.Cancel = true;
					return;
				}
			}

			// By default a cancelled SelectedTabChanging cancels the change.
			bool shouldCancel = true;

			// Make sure that the UltraTabStrip doesn't update its BindingList
			// if we're coming from a position change
			UltraTabStripControl strip;
			if ( this.IsBound )
			{
				strip = this as UltraTabStripControl;
				// When the change comes from the bound position moving, the position has already
				// changed, so a cancel here must not undo it.
				if ( strip != null && strip.InPositionChanged )
					shouldCancel = false;
			}

			SelectedTabChangingEventArgs selectedTabChangingArgs = new SelectedTabChangingEventArgs( e.TabItem as UltraTab );
			this.RaiseEvent( UltraTabControlEventId.SelectedTabChanging, selectedTabChangingArgs );

			// For example, cancelling while the strip is in a position change yields e.Cancel =
			// false, and the selection follows the bound position.
			e.Cancel = selectedTabChangingArgs.Cancel ? shouldCancel : false;
		}

		#endregion // OnManagerSelectedTabItemChanging

		#region OnManagerSelectedTabItemChanged

		//===========================================================================================
		private void OnManagerSelectedTabItemChanged(object sender, TabManager.SelectedTabItemChangedEventArgs e)
		{
			// Either tab can be null; a null new tab means no tab is selected, and the shared
			// controls page is shown instead.
			UltraTab oldSelectedTab = e.PreviousSelectedTabItem as UltraTab;
			UltraTabPageControl oldPage = null;
			UltraTabPageControl newPage = null;

			SelectedTabChangedEventArgs selectedTabChangedEventArgs = null;

			// The focused control is captured before the pages are swapped so that focus can be
			// restored afterwards.
			Control activeControl = this.GetActiveControl();

			try
			{
				UltraTab newSelectedTab     = e.TabItem as UltraTab;

				// Since the TabManager takes care of tracking the selected tab,
				// all we need to do here is set the ActiveTab property.
				//
				this.activeTab = newSelectedTab;
				// We always need to resize if there is a selected tab. Since this resizes
				// the selected tab's tab page as well. If the tab page is hidden
				// for the inactive tab, then we can optimize it but we need to resize the
				// active tab's tab page because the client area is the clipped tab page's
				// surface area and it would clip the client area to 0 since the tab page
				// will have width of 0.
				//
				Rectangle pageRect = this.TabPageRect;
				// The shared controls page is resized first, whatever the new tab; its clipped
				// surface is the client area, and a zero-width page would clip that area to
				// nothing.
				this.ResizeTabPage( this.sharedControlsPage, pageRect );

				#region Strip

				// At this point, JUST before we reposition the tabs in the UltraTabStripControl, Position is validated. So sync.
				//
				if (this is UltraTabStripControl)
				{
					// A bound strip syncs its binding position here, just before the tabs are
					// repositioned, which is when Position has been validated.
					if (this.IsBound)
					{
						UltraTabStripControl stripControl = this as UltraTabStripControl;
						if (stripControl != null)
							stripControl.SyncPositionWithSelectedTab();
					}
				}
                #endregion // Strip

                #region Base
                else
				{

					// Temporarily turn reflow of UltraTabControlUIElement off at all levels.
					//
					this.SetRedraw(false, this);

					// Set vars so we can use them later.
					//
					if ( oldSelectedTab != null )
						oldPage = oldSelectedTab.TabPage;
					// Tab pages are resolved before redraw is turned off so that the same page
					// references are used in the finally block.
					if ( newSelectedTab != null )
						newPage = newSelectedTab.TabPage;

					// Turn reflow of the tab pages on and off.
					//
					if ( oldPage != null )
						this.SetRedraw(false, oldPage);
					if ( newPage != null )
						this.SetRedraw(false, newPage);

					if ( oldSelectedTab != null )
						// Resize Old Tab Page
						this.ResizeTabPage( oldSelectedTab.TabPage, pageRect );
					if ( newSelectedTab != null )
						ResizeTabPage( newSelectedTab.TabPage, pageRect );
					
					
					// Clear the flag JIC it wasn't done during reparenting of shared controls.
					//
					if ( oldPage != null )
						oldPage.HasReparentedSharedControls = false;

					// Reparent the shared controls Aslo turns on reflow for Ancestors of controls if
					// TabPages are not reparented - ShowTabPageNumbers or when controls are already placed
					//
					this.ReparentSharedControls();
				}

				#endregion // Base

				#region Events, ActiveControl

				// At design time page visibility is not changed and no SelectedTabChanged event is
				// prepared.
				if (!base.DesignMode)
				{
					// Show the new tab page and hide the old one.
					//
					if ( newPage != null )
						newPage.Visible = true;
				
					// On a strip the shared controls page takes the enabled state of the new tab,
					// so a disabled tab disables the controls shown with it.
					if ( this is UltraTabStripControl && newSelectedTab != null )
					{
						// The shared control can be disabled by the newSelectedTab's page
						//
						this.SharedControlsPage.Enabled = newSelectedTab.Enabled;
					}

					// The new page is shown before the old one is hidden, so at no time is neither
					// page visible.
					if ( null != oldPage )
						oldPage.Visible = false;
					
					// Prepare event args (fires at the end)
					//
					selectedTabChangedEventArgs =  new SelectedTabChangedEventArgs(e.TabItem as UltraTab, e.PreviousSelectedTabItem as UltraTab);
				} // end if !base.DesignMode
				#endregion // Events, ActiveControl
			}
			finally
			{
				// Dirty all layout since changing the selected tab can stuff up the ui elements
				this.UIElement.DirtyChildElements(true);
				// Always turn redraw back on.
				//

				if ( !(this is UltraTabStripControl) )
				{
					// but if DesignMode we have to turn it back on earlier or there is a global drawing problem
					// 
					if ( base.DesignMode && null != oldPage )
						this.SetRedraw(true, oldPage);

					// Redraw is turned back on for the control before the pages, and under the
					// designer the old page is turned on earlier still, since otherwise drawing
					// fails globally.
					this.SetRedraw(true, this);
					
					// At run time the shared controls page is visible only when no tab page is
					// selected.
					if ( sharedControlsPage != null && !base.DesignMode )
						sharedControlsPage.Visible = newPage == null;
					if ( null != newPage )
						this.SetRedraw(true, newPage);
					else if ( null != this.SharedControlsPage )
						this.SetRedraw(true, this.SharedControlsPage);
				}
				// If new selected tab is not different, dont do anything
				// 
				if ( selectedTabChangedEventArgs != null )
				{
					// New tab will now be active, so dont need to acivate old one.
					//
					if ( activeControl != null && newPage != null)
						this.ReactivateControlIfVisible( activeControl );

					// Notify listeners.
					//
					this.RaiseEvent(UltraTabControlEventId.SelectedTabChanged, selectedTabChangedEventArgs);
				}

				// Setting the tab page region needs the control's handle, so only
				// post it once the handle has been created.
				//
				if ( this.IsHandleCreated )
					this.BeginInvoke( new MethodInvoker( this.SetTabPageRegion ) );

				// Accessibility clients receive -1 when no tab is selected, and the visible index
				// otherwise.
				this.AccessibilityNotifyClientsInternal(AccessibleEvents.Selection, this.SelectedTab != null ? this.SelectedTab.VisibleIndex : -1);
			}
		}

		#endregion // OnManagerSelectedTabItemChanged

		#region OnManagerTabItemMoving

		//===========================================================================================
		private void OnManagerTabItemMoving(object sender, TabManager.TabItemMovingEventArgs e)
		{
			// Both the moved tab and the relative tab are passed through 'as' casts and may be
			// null if the tab manager holds items that are not UltraTabs.
			TabMovingEventArgs args = new TabMovingEventArgs(e.TabItem as UltraTab, e.RelativeTab as UltraTab, e.RelativePosition);
			this.RaiseEvent(UltraTabControlEventId.TabMoving, args);

			// Cancel the action if indicated.
			//
			e.Cancel = args.Cancel;
		}

		#endregion // OnManagerTabItemMoving

		#region OnManagerTabItemMoved

		//===========================================================================================
		private void OnManagerTabItemMoved(object sender, TabManager.TabItemMovedEventArgs e)
		{
			// At design time the move is wrapped in a designer transaction so that it can be
			// undone as one step.
			DesignerTransaction transaction = null;
			if (this.DesignMode)
			{
				try
				{
					transaction = CreateTransaction(SR.GetString("MoveTabTransaction"));

					// The design environment is told of the change before the tab is repositioned,
					// so the change is recorded for undo.
					this.NotifyDesignEnvironmentOfChange();
			
					// Since TabManager has already moved it, we need to reposition the tab with the new coords.
					
					( e.TabItem as UltraTab ).Reposition( e.RelativeTab as UltraTab, e.RelativePosition );

					if (null != transaction)
						transaction.Commit();
				}
				catch
				{
					// On failure the transaction is cancelled and the exception rethrown, so
					// TabMoved is not raised for a move that failed.
					if (null != transaction)
						transaction.Cancel();
					throw;
				}
			}

			// TabMoved is raised at run time and after a successful design-time move.
			TabMovedEventArgs args = new TabMovedEventArgs(e.TabItem as UltraTab, e.RelativeTab as UltraTab, e.RelativePosition);
			this.RaiseEvent(UltraTabControlEventId.TabMoved, args);
		}

		#endregion // OnManagerTabItemMoved

		//	SCROLLING
		#region OnManagerTabScrolling

		//===========================================================================================
		private void OnManagerTabScrolling(object sender, TabScrollingEventArgs e)
		{
			// Raise event
			//
			
			RaiseEvent(UltraTabControlEventId.TabScrolling, e);
 
		}

		#endregion // OnManagerTabScrolling

		#region OnManagerTabScrolled

		//===========================================================================================
		private void OnManagerTabScrolled(object sender, TabScrolledEventArgs e)
		{
			// Raise event
			//
			RaiseEvent(UltraTabControlEventId.TabScrolled, e);
		}

		#endregion // OnManagerTabScrolled

		#region ActiveTabChanging
		/// <summary>
		/// Occurs before the active tab changes.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_ActiveTabChanging") ]
		public event ActiveTabChangingEventHandler ActiveTabChanging
		{
			add    { this.Events.AddHandler( EVENT_ACTIVETABCHANGING, value ); }
			remove { this.Events.RemoveHandler( EVENT_ACTIVETABCHANGING, value ); }
		}

		#endregion // ActiveTabChanging

		#region ActiveTabChanged
		/// <summary>
		/// Occurs after the active tab has changed.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_ActiveTabChanged") ]
		public event ActiveTabChangedEventHandler ActiveTabChanged
		{
			add    { this.Events.AddHandler( EVENT_ACTIVETABCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_ACTIVETABCHANGED, value ); }
		}

		#endregion  // ActiveTabChanged

		#region PerformingAction

		/// <summary>
		/// Occurs when an action is about to be performed, allowing for the action to be cancelled.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_PerformingAction") ] 
		public event PerformingActionEventHandler PerformingAction
		{
			add { this.Events.AddHandler( EVENT_PERFORMINGACTION, value ); }
			remove { this.Events.RemoveHandler( EVENT_PERFORMINGACTION, value ); }
		}

		#endregion  // PerformingAction

		#region PerformedAction

		/// <summary>
		/// Occurs when an action is is performed.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_PerformedAction") ] 
		public event PerformedActionEventHandler PerformedAction
		{
			add { this.Events.AddHandler( EVENT_PERFORMEDACTION, value ); }
			remove { this.Events.RemoveHandler( EVENT_PERFORMEDACTION, value ); }
		}

		#endregion  // PerformedAction

		#region SelectedTabChanging
		/// <summary>
		/// Occurs when the selected tab is about to change
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_SelectedTabChanging") ]
		public event SelectedTabChangingEventHandler SelectedTabChanging
		{
			add    { this.Events.AddHandler( EVENT_SELECTEDTABCHANGING, value ); }
			remove { this.Events.RemoveHandler( EVENT_SELECTEDTABCHANGING, value ); }
		}

		#endregion // SelectedTabChanging
		
		#region SelectedTabChanged
		/// <summary>
		/// Occurs after the selected tab has changed
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_SelectedTabChanged") ]
		public event SelectedTabChangedEventHandler SelectedTabChanged
		{
			add    { this.Events.AddHandler( EVENT_SELECTEDTABCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_SELECTEDTABCHANGED, value ); }
		}
		
		#endregion // SelectedTabChanged

		#region TabMoving
		/// <summary>
		/// Occurs before a tab is moved to another location.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_TabMoving") ]
		public event TabMovingEventHandler TabMoving
		{
			add    { this.Events.AddHandler( EVENT_TABMOVING, value ); }
			remove { this.Events.RemoveHandler( EVENT_TABMOVING, value ); }
		}

		#endregion // TabMoving

		#region TabMoved
		
		/// <summary>
		/// Occurs after a tab is moved to another location.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_TabMoved") ]
		public event TabMovedEventHandler TabMoved
		{
			add    { this.Events.AddHandler( EVENT_TABMOVED, value ); }
			remove { this.Events.RemoveHandler( EVENT_TABMOVED, value ); }
		}

		#endregion // TabMoved

		#region TabPageResized
		/// <summary>
		/// Occurs after a tab page has been resized.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_TabPageResized") ]
		public event TabPageResizedEventHandler TabPageResized
		{
			add    { this.Events.AddHandler( EVENT_TABPAGERESIZED, value ); }
			remove { this.Events.RemoveHandler( EVENT_TABPAGERESIZED, value ); }
		}

		#endregion // TabPageResized

		#region TabScrolling
		/// <summary>
		/// Occurs when the tab row is about to scroll, usually occurring when a new selection has changed, the control is resized, or a scroll button is pressed.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_TabScrolling") ]
		public event TabScrollingEventHandler TabScrolling
		{
			add    { this.Events.AddHandler( EVENT_TABSCROLLING, value ); }
			remove { this.Events.RemoveHandler( EVENT_TABSCROLLING, value ); }
		}

		#endregion // TabScrolling

		#region TabScrolled
		/// <summary>
		/// Occurs after the tab row has scrolled, usually occurring when a new selection has changed, the control is resized, or a scroll button is pressed.
		/// </summary>
		[ LocalizedDescription("LD_UltraTabControlBase_E_TabScrolled") ]
		public event TabScrolledEventHandler TabScrolled
		{
			add    { this.Events.AddHandler( EVENT_TABSCROLLED, value ); }
			remove { this.Events.RemoveHandler( EVENT_TABSCROLLED, value ); }
		}

		#endregion // TabScrolled

		#endregion // Events

		#region Not Used

		/// <summary>
		/// Not used - use the Tabs collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never),
			Browsable(false) ]
		public override Image BackgroundImage { get { return base.BackgroundImage; } set { base.BackgroundImage = value; } }
		#endregion // Not Used

		#region Base class overrides

		#region ControlUIElement

		//===========================================================================================
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.mainElement; }
		}

		#endregion // ControlUIElement

		#region CreateControlsInstance

		//===========================================================================================
		protected override ControlCollection CreateControlsInstance()
		{
			// Child controls go into a custom collection, so adding and removing tab pages can be
			// handled by the control itself.
			return new UltraTabControlCollection(this);
		}

		#endregion // CreateControlsInstance
	
		#region DefaultSize

		/// <summary>
		/// Returns the default size for the control.
		/// </summary>
		//===========================================================================================
		protected override System.Drawing.Size DefaultSize
		{
			// A new control starts 200 by 100 pixels when no size is given.
			get { return new System.Drawing.Size( 200, 100 ); }
		}

		#endregion // DefaultSize

		#endregion // Base class overrides
    }

	#endregion // UltraTabControlBase class
}
