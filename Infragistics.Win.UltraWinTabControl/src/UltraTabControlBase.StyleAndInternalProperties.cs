using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl.Design;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlBase Class

	/// <summary>
	/// UltraTabControlBase
	/// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, ISupportInitialize
	{
		#region Properties

		#region ShowButtonSeparators

		/// <summary>
		/// Resets ShowButtonSeparators to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowButtonSeparators()
		{
			this.ShowButtonSeparators = false;
		}
		#endregion

		#region ShowToolTips
		
		/// <summary>
		/// Returns or sets whether tool tips are displayed for tabs.
		/// </summary>		
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_ShowToolTips" ) ]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}

			set
			{
				if ( value != this.showToolTips )
				{
					this.showToolTips = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ShowToolTips );
				}
			}
		}
		
		/// <summary>
		/// Used by the property serializer to determine whether the ShowToolTips property needs to be persisted
		/// </summary>
		/// <returns>True if ShowToolTips needs to be persisted</returns>
		protected bool ShouldSerializeShowToolTips()
		{
			// The default is true, so only a false value is persisted.
			return ! this.showToolTips;
		}

		/// <summary>
		/// Resets ShowToolTips to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = true;
		}

		#endregion

		#region Style
		/// <summary>
		/// Returns/sets the style of the UltraTabControl
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_Style" ) ]
		public UltraTabControlStyle Style
		{
			get
			{	
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					// The check happens only when the value changes, and an undefined enum value
					// throws before any state is touched.
					if ( !Enum.IsDefined( typeof( UltraTabControlStyle ), value ) )
						throw new ArgumentException( );

					this.style = value;
					this.NotifyPropChange( UltraTabControlPropertyId.Style );
				}
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the Style property needs to be persisted
		/// </summary>
		/// <returns>True if Style needs to be persisted</returns>
		protected bool ShouldSerializeStyle()
		{
			return ( this.style != UltraTabControlStyle.PropertyPage );
		}
		/// <summary>
		/// Resets Style to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetStyle()
		{
			this.Style = UltraTabControlStyle.PropertyPage;
		}
		#endregion

		#region TabButtonStyle

		/// <summary>
		/// Determines the appearance of tab buttons.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabButtonStyle" ) ]
		public UIElementButtonStyle TabButtonStyle
		{
			get
			{
				return this.tabButtonStyle;
			}
			set
			{
				if ( value != this.tabButtonStyle )
				{
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new ArgumentException( );

					this.tabButtonStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabButtonStyle );
				}
			}
		}

		/// <summary>
		/// Used by the property serializer to determine whether the TabButtonStyle property needs to be persisted
		/// </summary>
		/// <returns>True if TabButtonStyle needs to be persisted</returns>
		protected bool ShouldSerializeTabButtonStyle()
		{
			return ( this.tabButtonStyle != UIElementButtonStyle.Default );
		}

		/// <summary>
		/// Resets TabButtonStyle to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabButtonStyle()
		{
			this.TabButtonStyle = UIElementButtonStyle.Default;
		}
		#endregion

		#region TabHeaderAreaAppearance

		/// <summary>
		/// The appearance for the tab header area.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabHeaderAreaAppearance" ) ]
		public AppearanceBase TabHeaderAreaAppearance
		{
			get 
			{ 
				if ( this.tabHeaderAreaAppearanceHolder == null )
				{
					this.tabHeaderAreaAppearanceHolder = new AppearanceHolder();
					this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every read so the holder always resolves against
				// the current Appearances collection.
				this.tabHeaderAreaAppearanceHolder.Collection = this.Appearances;				
				return this.tabHeaderAreaAppearanceHolder.Appearance; 
			}
			set
			{ 
				// Assigning also proceeds when no appearance is held yet, even if the value
				// matches what the holder returns.
				if ( this.tabHeaderAreaAppearanceHolder == null ||
					 !this.tabHeaderAreaAppearanceHolder.HasAppearance ||
					 value != this.tabHeaderAreaAppearanceHolder.Appearance )
				{
					if ( this.tabHeaderAreaAppearanceHolder == null )
					{
						this.tabHeaderAreaAppearanceHolder = new AppearanceHolder();
						this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				
					this.tabHeaderAreaAppearanceHolder.Collection = this.Appearances;
					this.tabHeaderAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabHeaderAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Determines if an appearance for the tab header area exists.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasTabHeaderAreaAppearance
		{
			get 
			{ 
				return this.tabHeaderAreaAppearanceHolder != null && 
					   this.tabHeaderAreaAppearanceHolder.HasAppearance; 
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the TabHeaderAreaAppearance property needs to be persisted
		/// </summary>
		/// <returns>True if TabHeaderAreaAppearance needs to be persisted</returns>
		protected bool ShouldSerializeTabHeaderAreaAppearance()
		{
			return this.HasTabHeaderAreaAppearance && 
				   this.tabHeaderAreaAppearanceHolder.ShouldSerialize();
		}
		/// <summary>
		/// Resets TabHeaderAreaAppearance to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabHeaderAreaAppearance()
		{
			if ( this.HasTabHeaderAreaAppearance )
			{
				this.tabHeaderAreaAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.TabHeaderAreaAppearance );
			}
		}

		#endregion TabHeaderAreaAppearance

		#region TabLayoutStyle
		/// <summary>
		/// Determines how the tabs will be laid out and displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The TabLayoutStyle property determines how many tabs are visible and how tabs will be laid out and displayed.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabLayoutStyle" ) ]
		public TabLayoutStyle TabLayoutStyle
		{
			get
			{
				return this.tabLayoutStyle;
			}
			set
			{
				if ( value != this.tabLayoutStyle )
				{
					if ( !Enum.IsDefined( typeof( TabLayoutStyle ), value ) )
						throw new ArgumentException( );

					this.tabLayoutStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabLayoutStyle );
				}
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the TabLayoutStyle property needs to be persisted
		/// </summary>
		/// <returns>True if TabLayoutStyle needs to be persisted</returns>
		protected bool ShouldSerializeTabLayoutStyle()
		{
			return ( this.tabLayoutStyle != TabLayoutStyle.SingleRowAutoSize );
		}
		/// <summary>
		/// Resets TabLayoutStyle to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabLayoutStyle()
		{
			this.TabLayoutStyle = TabLayoutStyle.SingleRowAutoSize;
		}
		#endregion

		#region TabOrientation
		/// <summary>
		/// Determines the orientation of the tab headers
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabOrientation" ) ]
		public TabOrientation TabOrientation
		{
			get
			{
				return this.tabOrientation;
			}
			set
			{
				if ( value != this.tabOrientation )
				{
					if ( !Enum.IsDefined( typeof( TabOrientation ), value ) )
						throw new ArgumentException( );

					this.tabOrientation = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabOrientation );
				}
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the TabOrientation property needs to be persisted
		/// </summary>
		/// <returns>True if TabOrientation needs to be persisted</returns>
		protected bool ShouldSerializeTabOrientation()
		{
			return ( this.tabOrientation != TabOrientation.Default );
		}
		/// <summary>
		/// Resets TabOrientation to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabOrientation()
		{
			this.TabOrientation = TabOrientation.Default;
		}
		#endregion

		#region TabPadding
		/// <summary>
		/// Determines the amount of  whitespace between buttons in the tab heading
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabPadding" ) ]
		public Size TabPadding
		{
			get
			{
				return this.tabPadding;
			}
			set
			{
				if ( value != this.tabPadding )
				{
					this.tabPadding = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabPadding );
				}
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the TabPadding property needs to be persisted
		/// </summary>
		/// <returns>True if TabPadding needs to be persisted</returns>
		protected bool ShouldSerializeTabPadding()
		{
			return ( this.tabPadding != UltraTabControlBase.DefaultTabPadding );
		}
		/// <summary>
		/// Resets TabPadding to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabPadding()
		{
			this.TabPadding = UltraTabControlBase.DefaultTabPadding;
		}
		#endregion

		#region TabPageMargins

		/// <summary>
		/// The margins for a tab page.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabPageMargins" ) ]
		public Margins TabPageMargins
		{
			get 
			{
				if ( this.tabPageMargins == null )
				{
					// All sides start at -1, which TabPageRect treats as unset.
					this.tabPageMargins = new Margins( -1, -1, -1, -1, false );	
					this.tabPageMargins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabPageMargins; 
			}
		}
		
		/// <summary>
		/// Used by the property serializer to determine whether the TabPageMargins property needs to be persisted
		/// </summary>
		/// <returns>True if TabPageMargins needs to be persisted</returns>
		protected bool ShouldSerializeTabPageMargins()
		{
			return this.tabPageMargins != null && this.tabPageMargins.ShouldSerialize();
		}

		/// <summary>
		/// Resets TabPageMargins to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabPageMargins()
		{
			if ( this.tabPageMargins != null )
			{
				this.tabPageMargins.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.TabPageMargins );
			}
		}

		#endregion TabPageMargins

		#region TabPageSize
		/// <summary>
		/// Determines the size of the <see cref="UltraTabPageControl"/>s in the control
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedCategory( "LC_Layout" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabPageSize" ) ]
		public Size TabPageSize
		{
			get
			{
				return this.TabPageRect.Size;
			}
			set
			{	
				// The control is resized by the difference between the requested and current page
				// size, so borders, header strip and margins keep their present extent. For
				// example, a 300x200 control with a 280x150 page set to 300x180 becomes 320x230.
				Size currentTabPageSize = this.TabPageRect.Size;

				if ( currentTabPageSize != value )
				{
					Size controlSize = this.Size;
					controlSize.Width += value.Width - currentTabPageSize.Width;
					controlSize.Height += value.Height - currentTabPageSize.Height;
					this.Size = controlSize;
				}
			}
		}
		#endregion

		#region Tabs
		/// <summary>
		/// Returns a reference to the collection of tabs.
		/// </summary>
		[ LocalizedCategory( "LC_Misc" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_Tabs" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public UltraTabsCollection Tabs
		{
			get
			{
				if ( this.tabs == null )
				{
					this.tabs = new UltraTabsCollection( this );
					this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabs;
			}
		}

		/// <summary>
		/// Used to evaluate if the Tabs collection should be serialized.
		/// </summary>
		/// <returns>True if the Tabs collection needs to be serialized.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeTabs()
		{
			// A bound tab strip gets its tabs from its data source, so they are never persisted.
			if ( ( this.tabs == null || this.IsBound ) )
				return false;

			return this.Tabs.Count > 0;
		}

		/// <summary>
		/// Resets the Tabs collection to its default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabs()
		{
			if ( this.tabs != null )
			{
				this.tabs.Clear();
				this.NotifyPropChange( UltraTabControlPropertyId.Tabs );
			}
		}
		#endregion

		#region TabSize
		/// <summary>
		/// Determines the size of the individual tabs in the tab header
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabSize" ) ]
		public Size TabSize
		{
			get
			{
				return this.tabSize;
			}
			set
			{
				if ( value != this.tabSize )
				{
					this.tabSize = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabSize );
				}
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the TabSize property needs to be persisted
		/// </summary>
		/// <returns>True if TabSize needs to be persisted</returns>
		protected bool ShouldSerializeTabSize()
		{
			return !this.tabSize.IsEmpty;
		}
		/// <summary>
		/// Resets TabSize to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabSize()
		{
			this.TabSize = Size.Empty;
		}
		#endregion

		#region TabsPerRow
		/// <summary>
		/// Determines the maximum number of tabs per row in the tab header
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TabsPerRow" ) ]
		public int TabsPerRow
		{
			get
			{
				return this.tabsPerRow;
			}
			set
			{
				if ( value != this.tabsPerRow )
				{
					// Values below 1 are rejected, since a row needs at least one tab.
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( );

					this.tabsPerRow = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabsPerRow );
				}
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the TabsPerRow property needs to be persisted
		/// </summary>
		/// <returns>True if TabsPerRow needs to be persisted</returns>
		protected bool ShouldSerializeTabsPerRow()
		{
			return ( this.tabsPerRow != 3 );
		}
		/// <summary>
		/// Resets TabsPerRow to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabsPerRow()
		{
			this.TabsPerRow = 3;
		}
		#endregion

		#region TextOrientation
		/// <summary>
		/// Determines the orientation of any text displayed.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_TextOrientation" ) ]
		public TextOrientation TextOrientation
		{
			get
			{
				return this.textOrientation;
			}
			set
			{
				if ( value != this.textOrientation )
				{
					if ( !Enum.IsDefined( typeof( TextOrientation ), value ) )
						throw new ArgumentException( );

					this.textOrientation = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TextOrientation );
				}
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the TextOrientation property needs to be persisted
		/// </summary>
		/// <returns>True if TextOrientation needs to be persisted</returns>
		protected bool ShouldSerializeTextOrientation()
		{
			return ( this.textOrientation != TextOrientation.Default );
		}
		/// <summary>
		/// Resets TextOrientation to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTextOrientation()
		{
			this.TextOrientation = TextOrientation.Default;
		}
		#endregion

		#region UIElement
		/// <summary>
		/// Returns the uielement associated with the control
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraTabControlUIElement UIElement
		{
			get
			{
				return this.mainElement;
			}
		}
		#endregion

		#region UseAmpersands
		/// <summary>
		/// Determines whether ampersands in the tab text are treated as mnemonics.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraTabControlBase_P_UseMnemonics" ) ]
		public DefaultableBoolean UseMnemonics
		{
			get
			{
				return this.useMnemonics;
			}
			set
			{
				if ( value != this.useMnemonics )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new ArgumentException( );
					
					this.useMnemonics = value;
					this.NotifyPropChange( UltraTabControlPropertyId.UseMnemonics );
				}
			}
		}
		/// <summary>
		/// Used by the property serializer to determine whether the UseMnemonics property needs to be persisted
		/// </summary>
		/// <returns>True if UseMnemonics needs to be persisted</returns>
		protected bool ShouldSerializeUseMnemonics()
		{
			return ( this.useMnemonics != DefaultableBoolean.Default );
		}
		/// <summary>
		/// Resets UseMnemonics to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = DefaultableBoolean.Default;
		}
		#endregion

		#region VisibleTabs
		/// <summary>
		/// Returns a reference to the collection of visible tabs.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public VisibleTabsCollection VisibleTabs
		{
			get
			{
				return this.VisibleTabsWrapper.VisibleTabsCollection;
			}
		}
		#endregion

		#endregion Properties

		#region Internal Properties

		#region AreTabsDisplayed
		internal bool AreTabsDisplayed
		{
			get
			{
				switch ( this.style )
				{
					case UltraTabControlStyle.Wizard:
					case UltraTabControlStyle.NotePage:
					case UltraTabControlStyle.NotePageFlat:
						return false;

					default:
					// Excel and any style not listed show the tab header.
					case UltraTabControlStyle.Excel:
						return true;
				}
			}
		}
		#endregion // AreTabsDisplayed

		#region ArrowLeftImage
		internal Image ArrowLeftImage
		{
			get
			{
				return this.GetCachedImage( CachedImageIndex.ArrowLeft );
			}
		}
		#endregion // ArrowLeftImage

		#region ArrowRightImage
		internal Image ArrowRightImage
		{
			get
			{
				return this.GetCachedImage( CachedImageIndex.ArrowRight );
			}
		}
		#endregion // ArrowRightImage

		#region BorderSides
		internal Border3DSide BorderSides
		{
			get
			{
				// NotePage always draws all sides, even with a None border style or no visible
				// tabs.
				if ( this.style == UltraTabControlStyle.NotePage )
					return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle;

				UIElementBorderStyle borderStyle = this.TabManager.TabPageBorderStyle;

				if ( borderStyle == UIElementBorderStyle.None )
					return (Border3DSide)0;

				// With no visible tabs there is no header to leave open, so every side is drawn.
				if ( this.Tabs.VisibleTabsCount < 1 )
					return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle;

				// The side that faces the tab header is removed so the page border joins the tabs;
				// unknown orientations fall back to the top.
				Border3DSide border = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle;

				switch ( this.TabOrientation )
				{
					case TabOrientation.BottomLeft :
					case TabOrientation.BottomRight :
						border &= ~Border3DSide.Bottom;
						break;

					case TabOrientation.LeftTop :
					case TabOrientation.LeftBottom :
						border &= ~Border3DSide.Left;
						break;

					case TabOrientation.RightTop :
					case TabOrientation.RightBottom :
						border &= ~Border3DSide.Right;
						break;

					case TabOrientation.TopLeft :
					case TabOrientation.TopRight :
					default:
						border &= ~Border3DSide.Top;
						break;
				}

				return border;
			}
		}
		#endregion // BorderSides

		#region BorderWidth
		internal int BorderWidth
		{
			get
			{
				int borderWidth = 0;

				switch ( this.Style )
				{
					// Border width in pixels: 1 for these thin styles, 0 for borderless ones and 2
					// for all others.
					case UltraTabControlStyle.VisualStudio :
					case UltraTabControlStyle.Flat :
					case UltraTabControlStyle.Excel :
						borderWidth = 1;
						break;

					case UltraTabControlStyle.StateButtons :
					case UltraTabControlStyle.Wizard :
					case UltraTabControlStyle.NotePageFlat:
						break;

					default :
						borderWidth = 2;
						break;
				}

				return borderWidth;
			}
		}
		#endregion // BorderWidth

		#region ConvertingInboxTab
		/// <summary>
		/// Specifies if a derived control is currently converting inbox tabs.
		/// </summary>
		internal bool ConvertingInboxTab
		{
			get
			{
				return this.convertingInboxTab;
			}
			set
			{
				this.convertingInboxTab = value;
			}
		}
		#endregion // ConvertingInboxTab

		#region DesignTimeLiteralFont
		internal Font DesignTimeLiteralFont
		{
			get
			{
				if ( this.designTimeLiteralFont == null )
				{
					this.designTimeLiteralFont = new Font( FontFamily.GenericSansSerif.Name, 10 );
				}
				return this.designTimeLiteralFont;
			}
		}
		#endregion //DesignTimeLiteralFont

		#region DesignTimeLiteralFontHeight
		internal int DesignTimeLiteralFontHeight
		{
			get
			{
				// The measured height is cached; a value below 1 means it has not been measured
				// yet.
				if ( this.designTimeLiteralFontHeight < 1 )
				{
					Graphics g = null;
					try
					{
						g = DrawUtility.GetCachedGraphics( (System.Windows.Forms.Control)null );
					}
					catch (Exception)
					{
						// Outside design mode a failure to get a graphics object is swallowed and
						// a fixed height is used; in design mode the exception propagates.
						if (this.IsDesignMode)
						{
							throw;
						}
					}

					// With no graphics available, 20 is returned without caching, so the
					// measurement is tried again on the next call.
					if ( g == null )
						return 20;

					// Two pixels are added to the measured height of a sample string with a
					// capital and a descender.
					Size textSize = Size.Ceiling( g.MeasureString( "Wy", this.DesignTimeLiteralFont ) );
					DrawUtility.ReleaseCachedGraphics( g );

					this.designTimeLiteralFontHeight = textSize.Height + 2;
				}
				
				return this.designTimeLiteralFontHeight;
			}
	}
		#endregion //DesignTimeLiteralFontHeight

		#region DesignTimeVerbs
		internal DesignTimeVerbsHolder DesignTimeVerbs
		{
			get
			{
				if ( this.designTimeVerbs == null )	
				{
					this.designTimeVerbs = new DesignTimeVerbsHolder( this );
				}

				return this.designTimeVerbs;
			}
		}
		#endregion //DesignTimeVerbs

		#region HotTrackResolved
		internal bool HotTrackResolved
		{
			get
			{
				// Hot tracking is switched off in design mode whatever the setting.
				return this.hotTrack && ! this.DesignMode;
			}
		}
		#endregion // HotTrackResolved

		#region Initialized
		internal bool Initialized
		{
			get
			{
				return ! this.initializing;
			}
		}
		#endregion //Initialized

		#region Initializing
		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}
		#endregion //Initializing

		#region IsBound
		internal bool IsBound
		{
			get
			{
				UltraTabStripControl tabStrip = this as UltraTabStripControl;

				if ( tabStrip != null && tabStrip.DataSource != null )
				{
					return true;
				}

				return false;
			}
		}
		#endregion //IsBound

		#region IsDesignMode
		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}
		#endregion //IsDesignMode

		#region IsVerticalTabOrientation
		internal bool IsVerticalTabOrientation
		{
			get
			{
				switch ( this.tabOrientation )
				{
					case TabOrientation.LeftTop :
					case TabOrientation.LeftBottom :
					case TabOrientation.RightTop :
					case TabOrientation.RightBottom :
						return true;

					default :
						return false;
				}
			}
		}
		#endregion // IsVerticalTabOrientation

		#region NavigationStyleResolved
		internal NavigationStyle NavigationStyleResolved
		{
			get
			{
				// An explicit navigation style wins; otherwise multi-row activation and the
				// StateButtons style both resolve to Activate, and anything else resolves to
				// AutoSelect.
				if ( NavigationStyle.Default != this.navigationStyle )
					return this.navigationStyle;

				if ( this.IsMultiRow && MultiRowSelectionStyle.Activate == TabManager.MultiRowSelectionStyleResolved )
					return NavigationStyle.Activate;

				if ( this.Style == UltraTabControlStyle.StateButtons )
					return NavigationStyle.Activate;

				return NavigationStyle.AutoSelect;
			}
		}
		#endregion // NavigationStyleResolved

		#region NotePageEarMarkTopLeft
		internal Image NotePageEarMarkTopLeft
		{
			get
			{
				return GetCachedImage( CachedImageIndex.NotePageEarMarkTopLeft );
			}
		}
		#endregion // NotePageEarMarkTopLeft

		#region NotePageEarMarkTopRight
		internal Image NotePageEarMarkTopRight
		{
			get
			{
				return GetCachedImage( CachedImageIndex.NotePageEarMarkTopRight );
			}
		}
		#endregion // NotePageEarMarkTopRight

		#region Page_X_of_X_Text
		internal string Page_X_of_X_Text
		{
			get
			{
				UltraTab tab = this.SelectedTab;

				// With no selected tab the text is empty, except that a designer-hosted
				// UltraTabControl shows the shared-page text.
				if ( tab == null )
				{
					if ( this.DesignMode && this is UltraTabControl )
					{
						return SR.GetString( "SharedPageText" );
					}
					return string.Empty;
				}

				// The format string is loaded once and cached; it receives the one-based index of
				// the selected tab and the total tab count, so the third of five tabs gives 3 and
				// 5.
				if ( this.pageNumberFormatString == null )
				{
					this.pageNumberFormatString = SR.GetString( "PageNumberText" );
				}

				return string.Format( this.pageNumberFormatString, 
												tab.Index + 1,
												this.Tabs.Count );
			}
		}
		#endregion // Page_X_of_X_Text

		#region SharedControlBeingReparented
		internal Control SharedControlBeingReparented
		{
			get
			{
				return this.sharedControlBeingReparented;
			}
			set
			{
				this.sharedControlBeingReparented = value;
			}
		}
		#endregion

		#region TabHeaderAreaExtent
		internal int TabHeaderAreaExtent
		{
			get
			{
				int tabHeaderAreaExtent = 0;

				switch ( this.Style )
				{
					case UltraTabControlStyle.Wizard :
					case UltraTabControlStyle.NotePage :
					case UltraTabControlStyle.NotePageFlat :
						break;

					default :
						// At design time with no tabs, the header strip reserves one line of the
						// design-time literal font so the empty area stays visible.
						if ( this.IsDesignMode && this.Tabs.Count < 1 )
						{
							tabHeaderAreaExtent = this.DesignTimeLiteralFontHeight;
						}
						else
						{
							Size tabAreaSize = this.TabManager.TabAreaSize;

							// For vertical orientations the header extent is a width; otherwise it
							// is a height.
							if ( this.IsVerticalTabOrientation )
								tabHeaderAreaExtent = tabAreaSize.Width;
							else
								tabHeaderAreaExtent = tabAreaSize.Height;
						}
						break;
				}

				return tabHeaderAreaExtent;
			}
		}
		#endregion // TabHeaderAreaExtent

		#region TabHeaderAreaRect
		internal Rectangle TabHeaderAreaRect
		{
			get
			{
				int tabHeaderAreaExtent = this.TabHeaderAreaExtent;

				// Styles without a header strip, and a zero extent, yield an empty rectangle, so
				// callers need to check for it before using it as an area.
				if ( tabHeaderAreaExtent < 1 )
				{
					return Rectangle.Empty;
				}

				Rectangle clientRect;
				Size clientSize = this.ClientSize;

				switch ( this.tabOrientation )
				{
					case TabOrientation.TopLeft :
					case TabOrientation.TopRight :
					default :
						clientRect = new Rectangle( 0, 0, clientSize.Width, tabHeaderAreaExtent );
						break;

					case TabOrientation.BottomLeft :
					case TabOrientation.BottomRight :
						// The top is clamped at zero so a client area shorter than the header
						// strip does not give a negative Y.
						clientRect = new Rectangle( 0,
																				Math.Max( 0, clientSize.Height - tabHeaderAreaExtent ),
																				clientSize.Width,
																				tabHeaderAreaExtent );
						break;

					case TabOrientation.LeftTop :
					case TabOrientation.LeftBottom :
						clientRect = new Rectangle( 0, 0, tabHeaderAreaExtent, clientSize.Height );
						break;

					case TabOrientation.RightTop :
					case TabOrientation.RightBottom :
						// The left edge is clamped at zero for the same reason when the client
						// area is narrower than the header strip.
						clientRect = new Rectangle( Math.Max( 0, clientSize.Width - tabHeaderAreaExtent ),
																				0,
																				tabHeaderAreaExtent,
																				clientSize.Height );
						break;
				}

				return clientRect;
			}
		}
		#endregion // TabHeaderAreaRect

		#region TabManager
		internal TabManager TabManager
		{
			get
			{
				if ( null == this.tabManager )
				{
					// The provider is created first, since the manager may need it while it is
					// being set up.
					ITabProvider provider = this.TabProvider;					

					this.tabManager = new UltraTabControlBase.TabControlTabManager( this );

					this.tabManager.SelectedTabItemChanged 
						+= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventHandler( this.OnManagerSelectedTabItemChanged );
					this.tabManager.SelectedTabItemChanging 
						+= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventHandler( this.OnManagerSelectedTabItemChanging );
					this.tabManager.TabItemMoved
						+= new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventHandler( this.OnManagerTabItemMoved );
					this.tabManager.TabItemMoving
						+= new Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventHandler( this.OnManagerTabItemMoving );
					this.tabManager.TabScrolled
						+= new Infragistics.Win.UltraWinTabs.TabScrolledEventHandler( this.OnManagerTabScrolled );
					this.tabManager.TabScrolling
						+= new Infragistics.Win.UltraWinTabs.TabScrollingEventHandler( this.OnManagerTabScrolling );
				}

				return this.tabManager;
			}
		}
		#endregion // TabManager

		#region TabPageRect
		/// <summary>
		/// Returns the client rectangle modified to give the rect of the current tab page.
		/// </summary>
		internal Rectangle TabPageRect
		{
			get
			{
				// The page rectangle is only computed once a window handle exists; before that it
				// is empty, so TabPageSize reads as an empty size and a TabPageSize set before
				// handle creation grows the control by the full requested size rather than by the
				// difference.
				if ( ! this.IsHandleCreated )
					return Rectangle.Empty;

				Rectangle clientRect = this.ClientRectangle;

				if ( clientRect.IsEmpty )
					return Rectangle.Empty;

				// Gets the extent of the tab heading area
				//
				int tabHeaderAreaExtent = this.TabHeaderAreaExtent;

				// Inset by border
				//
				int borderWidth = this.BorderWidth;

				if ( borderWidth > 0 )
				{
					Border3DSide borderSides = this.BorderSides;

					// When all five sides are present the border is removed evenly from every
					// edge; otherwise each edge is handled separately so the side facing the tab
					// header keeps its pixels. For example, a 2-pixel border with Top removed on a
					// 200x100 client takes Y from 0 to 0, height from 100 to 98, X from 0 to 2,
					// width from 200 to 196.
					if ( borderSides == ( Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle ) )
					{
						clientRect.Inflate( -borderWidth, -borderWidth );
					}
					else
					{
						if ( ( borderSides & Border3DSide.Top ) != 0 )
						{
							clientRect.Y += borderWidth;
							clientRect.Height -= borderWidth;
						}

						if ( ( borderSides & Border3DSide.Bottom ) != 0 )
						{
							clientRect.Height -= borderWidth;
						}

						if ( ( borderSides & Border3DSide.Left ) != 0 )
						{
							clientRect.X += borderWidth;
							clientRect.Width -= borderWidth;
						}

						if ( ( borderSides & Border3DSide.Right ) != 0 )
						{
							clientRect.Width -= borderWidth;
						}
					}
				}

				// Remove heading area from clientRect
				//
				if ( tabHeaderAreaExtent > 0 )
				{
					switch ( this.tabOrientation )
					{
						case TabOrientation.TopLeft :
						case TabOrientation.TopRight :
						default :
							clientRect.Y += tabHeaderAreaExtent;
							clientRect.Height -= tabHeaderAreaExtent;
							break;

						case TabOrientation.BottomLeft :
						case TabOrientation.BottomRight :
							clientRect.Height -= tabHeaderAreaExtent;
							break;

						case TabOrientation.LeftTop :
						case TabOrientation.LeftBottom :
							clientRect.X += tabHeaderAreaExtent;
							clientRect.Width -= tabHeaderAreaExtent;
							break;

						case TabOrientation.RightTop :
						case TabOrientation.RightBottom :
							clientRect.Width -= tabHeaderAreaExtent;
							break;
					}
				}

				// Remove tab page margins.
				//
				if ( this.tabPageMargins != null )
				{
					if ( this.tabPageMargins.Top > 0 )
					{
						clientRect.Y += tabPageMargins.Top;
						clientRect.Height -= tabPageMargins.Top;
					}

					if ( this.tabPageMargins.Bottom > 0 )
					{
						clientRect.Height -= tabPageMargins.Bottom;
					}

					if ( this.tabPageMargins.Left > 0 )
					{
						clientRect.X += tabPageMargins.Left;
						clientRect.Width -= tabPageMargins.Left;
					}

					if ( this.tabPageMargins.Right > 0 )
					{
						clientRect.Width -= tabPageMargins.Right;
					}
				}

				// Remove the offset of 1,1 for XP themed PropertyPage style so the enhaned
				// XP look is enabled
				//
				switch ( this.style )
				{
					case UltraTabControlStyle.PropertyPage:
					case UltraTabControlStyle.PropertyPageSelected:
						if ( this.SupportThemes && XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed )
						{
							AppearanceData appData = new AppearanceData();
							AppearancePropFlags flags = AppearancePropFlags.ThemedElementAlpha;

							this.ResolveClientAreaAppearance( ref appData, ref flags );

							// if the ThemedElementAlpha is not Transparent because we are theming the
							// client area, do not do shrink.
							//
							if ( appData.ThemedElementAlpha != Alpha.Transparent )
								clientRect.Offset( -1, -1 );
						}
						break;

					case UltraTabControlStyle.NotePage :
					case UltraTabControlStyle.NotePageFlat:
						// The ear-mark height is reserved only when the top margin is unset
						// (negative) or the margins object was never created; an explicit top
						// margin of zero or more suppresses it.
						if ( null == this.tabPageMargins || this.tabPageMargins.Top < 0 )
						{
							clientRect.Y += this.NotePageEarMarkTopLeft.Height;
							clientRect.Height -= this.NotePageEarMarkTopLeft.Height;
						}
						break;
				}


				return clientRect;
			}

		}

		#endregion // TabPageRect

		#region TabProvider
		internal ITabProvider TabProvider
		{
			get
			{
				if ( null == this.tabProvider )
				{
					this.tabProvider = new UltraTabControlBase.TabControlTabProvider( this );
				}

				return this.tabProvider;
			}
		}

		#endregion // TabProvider

		#region UseMnemonicsResolved
		internal bool UseMnemonicsResolved
		{
			get
			{

				// By default mnemonics are used unless the UltraTabStripControl control is
				// bound.
				//
				switch ( this.useMnemonics )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					default:
						// With no explicit setting, mnemonics are on unless this is a data-bound
						// tab strip.
						if ( this is UltraTabStripControl && ( (UltraTabStripControl)this ).IsBound )
							return false;
						else
							return true;
				}
	
			}
		}
		#endregion

		#region VisibleTabsWrapper
		internal VisibleTabsCollectionWrapper VisibleTabsWrapper
		{
			get
			{
				if ( null == this.visibleTabsWrapper )
				{
					this.visibleTabsWrapper = new VisibleTabsCollectionWrapper( this );
				}

				return this.visibleTabsWrapper;
			}
		}
		#endregion

		#endregion Internal Properties
	}
	#endregion UltraTabControlBase Class
}
