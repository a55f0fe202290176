using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The UltraTabControlBase class is the base class for all UltraTabControls.
	/// It provides properties and methods common to the various flavors of UltraTabControls
	/// descending from it.
	/// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, ISupportInitialize
	{
		#region accessors

		#region FirstDisplayedTab (get only)
		/// <summary>
		/// Returns the UltraTab object that's displayed first.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTab FirstDisplayedTab
		{
			// Null when nothing is displayed or the first item is not an UltraTab.
			get {return this.TabManager.FirstDisplayedTabItem as UltraTab;}
		}
		#endregion FirstDisplayedTab (get only)
		#region HotTrack

		/// <summary>
		/// Indicates whether tabs will be highlighted as the mouse rolls over them.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_HotTrack")]
		[LocalizedCategory("LC_Appearance")]
		public bool HotTrack
		{
			get {return this.hotTrack;}
			set
			{
				if ( value != this.hotTrack )
				{
					this.hotTrack = value;

					this.NotifyPropChange( UltraTabControlPropertyId.HotTrack );
				}
			}
		}

		#region ShouldSerialize/ResetHotTrack

		/// <summary>
		/// Indicates whether to serialize the property.
		/// IMPORTANT: Changing the name of this method will break
		/// the funcitonality.
		/// </summary>
		protected bool ShouldSerializeHotTrack()
		{
			// False is the default, so only true is written to designer code.
			return this.hotTrack;
		}

		/// <summary>
		/// Resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHotTrack()
		{
			this.HotTrack = false;
		}
		#endregion ShouldSerialize/ResetHotTrack
		
		#endregion HotTrack
		#region HotTrackAppearance

		/// <summary>
		/// Returns or sets the appearance used for a tab that is hot tracked, i.e. the tab the mouse is passing over.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceBase HotTrackAppearance
		{
			get 
			{
				// Created on first read so a control that never touches this appearance carries no
				// holder and reports HasHotTrackAppearance as false.
				if (this.hotTrackAppearanceHolder == null)
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder( );
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				// The collection is reassigned on every read so the holder resolves its appearance
				// against the current Appearances collection even if that collection has changed
				// since the holder was created.
				this.hotTrackAppearanceHolder.Collection = this.Appearances;
				return this.hotTrackAppearanceHolder.Appearance;
			}
			set 
			{
				// The setter goes ahead when the holder is missing or has no appearance even if
				// the value is the same, so assigning the current value still creates the holder
				// and raises a notification.
				if (null == this.hotTrackAppearanceHolder || !this.hotTrackAppearanceHolder.HasAppearance || value != this.hotTrackAppearanceHolder.Appearance)
				{
					if (null == this.hotTrackAppearanceHolder)
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder( );
						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.hotTrackAppearanceHolder.Collection = this.Appearances;
					this.hotTrackAppearanceHolder.Appearance = value;

					// notify the control's element that the appearance object has been changed
					//
					this.NotifyPropChange( UltraTabControlPropertyId.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the property has been set.
		/// </summary>
		[Browsable( false )][DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		public bool HasHotTrackAppearance { get { return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance; } }

		/// <summary>
		/// Indicates whether to serialize the property.
		/// IMPORTANT: Changing the name of this method will break
		/// the funcitonality.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance() {	return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize( ); }

		/// <summary>
		/// Resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHotTrackAppearance() 
		{
			// Resetting something never set is a no-op and raises no notification.
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.HotTrackAppearance );
			}
		}

        #endregion HotTrackAppearance

        #region HotTrackedTab (get only)

        /// <summary>
        /// Returns the UltraTab object that's currently being hottracked (i.e.,
        /// that has the mouse directly over it).
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]        
        [Browsable( false )]
        public UltraTab HotTrackedTab
		{
			get {return this.TabManager.HotTrackTabItem as UltraTab;}
		}
		#endregion HotTrackedTab

		#region ImageList

		/// <summary>
		/// Returns or sets the ImageList to be used for images displayed on tabs. To specify that a given tab should use any image from the ImageList you must set an UltraTab's <B>ImageIndex</B> property.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set 
			{
				if ( value != this.imageList )
				{
					this.imageList = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ImageList );					
				}
			}			
		}

		#region ShouldSerialize/ResetImageList

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeImageList() 
		{
			// Serialized only while an ImageList is assigned.
			return false == (null == this.imageList);
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageList()
		{
			if ( this.imageList != null )
			{
				this.imageList = null;
				this.NotifyPropChange( UltraTabControlPropertyId.ImageList );										
			}
		}
		#endregion ShouldSerialize/ResetImageList

		#endregion ImageList
		#region ImageSize

		/// <summary>
		/// Returns or sets the size of the images to be displayed on tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ImageSize")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				if ( value != this.imageSize )
				{
					this.imageSize = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ImageSize );
				}
			}
		}

		#region ShouldSerialize/ResetImageSize

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeImageSize() 
		{
			// Must match the value that ResetImageSize assigns, or a reset value would still be
			// serialized.
			return this.imageSize != UltraTabControlBase.DefaultImageSize;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageSize()
		{
			this.ImageSize = UltraTabControlBase.DefaultImageSize;
		}
		#endregion ShouldSerialize/ResetImageSize
		
		#endregion ImageSize
		#region ImageTransparentColor

		/// <summary>
		/// Returns or sets the color value that represents transparent in item images. The color is expressed as an RGB Color.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_ImageTransparentColor")]
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				if ( value != this.imageTransparentColor )
				{
					this.imageTransparentColor = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ImageTransparentColor );
				}
			}			
		}

		#region ShouldSerialize/ResetImageTransparentColor

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor() 
		{
			return this.imageTransparentColor != Color.Transparent;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}
		#endregion ShouldSerialize/ResetImageTransparentColor
		
		#endregion ImageTransparentColor
		#region InitialSelectedTab
		/// <summary>
		/// Returns or sets the tab that is initially selected. It can only be set at design time.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
        [DesignOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[EditorAttribute(typeof(Infragistics.Win.UltraWinTabControl.Design.SelectedTabUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraTabControlBase_P_InitialSelectedTab")]
		[DefaultValue(null)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTab InitialSelectedTab
		{
			get
			{
                // A bound control has no design-time initial tab, so any stored value is dropped
                // on read and null is returned from then on.
                if (this.IsBound)
                    this.initialSelectedTab = null;

				return this.initialSelectedTab;
			}
			set
			{
                // Throws at run time, so only the designer can assign this property; reading it is
                // allowed anywhere.
                if (!this.DesignMode)
                    throw new ArgumentException(SR.GetString("LE_V2_Exception_4"));

				this.initialSelectedTab  = value;
			}
		}
		#endregion // InitialSelectedTab
		#region InterRowSpacing
		/// <summary>
		/// Returns or sets the vertical distance between tab rows.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_InterRowSpacing")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableInteger InterRowSpacing
		{
			get 
			{ 
				return this.interRowSpacing; 
			}
			set
			{
				if ( value != this.interRowSpacing )
				{
					this.interRowSpacing = value;
					this.NotifyPropChange( UltraTabControlPropertyId.InterRowSpacing );
				}
			}
		}

		#region ShouldSerialize/ResetInterRowSpacing

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeInterRowSpacing() 
		{
			// A DefaultableInteger left at Default is not serialized, so the control's computed
			// spacing is used.
			return false == this.interRowSpacing.IsDefault;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInterRowSpacing()
		{
			this.InterRowSpacing = DefaultableInteger.Default;
		}
		#endregion ShouldSerialize/ResetInterRowSpacing
		
		#endregion InterRowSpacing
		#region InterTabSpacing

		/// <summary>
		/// Returns or sets the horizontal distance between tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_InterTabSpacing")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableInteger InterTabSpacing
		{
			get { return this.interTabSpacing; }
			set
			{
				if ( value != this.interTabSpacing )
				{
					this.interTabSpacing = value;
					this.NotifyPropChange( UltraTabControlPropertyId.InterTabSpacing );					
				}
			}			
		}

		#region ShouldSerialize/ResetInterTabSpacing

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeInterTabSpacing() 
		{
			return false == this.interTabSpacing.IsDefault;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInterTabSpacing()
		{
			this.InterTabSpacing = DefaultableInteger.Default;
		}
		#endregion ShouldSerialize/ResetInterTabSpacing
		
		#endregion InterTabSpacing
		#region IsMultiRow
		/// <summary>
		/// Indicates whether the tabs are displayed using a multi-row layout style.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsMultiRow
		{
			get
			{
				// Whatever the layout style, the control counts as multi-row only while tabs are
				// actually displayed.
				if ( !this.AreTabsDisplayed )
					return false;

				// Only the four MultiRow layout styles count; every other style, including any
				// added later, is single-row.
				switch( this.tabLayoutStyle )
				{
					case TabLayoutStyle.MultiRowAutoSize :
					case TabLayoutStyle.MultiRowFixed :
					case TabLayoutStyle.MultiRowTabsPerRow :
					case TabLayoutStyle.MultiRowSizeToFit :
						return true;
					default :
						return false;
				}

			}
		}
		#endregion IsMultiRow
		#region KeyActionMappings(Get only)

		/// <summary>
		/// A collection containing the KeyboardManager's current mappings between keystrokes and actions and values.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraTabControlKeyActionMappingsCollection KeyActionMappings
		{
			get 
			{
				// Created on first access and kept for the control's lifetime.
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new UltraTabControlKeyActionMappingsCollection();
				
				return this.keyActionMappings;
			}
		}

		#endregion // KeyActionMappings Property
		#region MaxTabWidth
		/// <summary>
		/// Returns or sets the maximum width of each tab. The value may not be negative.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_MaxTabWidth")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(0)]
		public int MaxTabWidth
		{
			get { return this.maxTabWidth; }
			set
			{
				if ( value != this.maxTabWidth )
				{
					// The range check runs only when the value changes, so assigning the current
					// value never throws; zero is accepted.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.maxTabWidth = value;
					this.NotifyPropChange( UltraTabControlPropertyId.MaxTabWidth );					
				}
			}			
		}
		#endregion MaxTabWidth
		#region MaxVisibleTabRows

		/// <summary>
		/// Returns or sets the maximum number of tab rows that should be displayed. The value must be at least 1.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_MaxVisibleTabRows")]
		[LocalizedCategory("LC_Appearance")]
		public int MaxVisibleTabRows
		{
			get { return this.maxVisibleTabRows; }
			set
			{
				if ( value != this.maxVisibleTabRows )
				{
					// At least one row must stay visible; zero or negative throws. The serialized
					// default is 3, matching ResetMaxVisibleTabRows.
					if ( value < 1 )
						throw new System.ArgumentOutOfRangeException();

					this.maxVisibleTabRows = value;
					this.NotifyPropChange( UltraTabControlPropertyId.MaxVisibleTabRows );					
				}
			}			
		}

		#region ShouldSerialize/ResetMaxVisibleTabRows

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeMaxVisibleTabRows() 
		{
			// The default of 3 here must stay in step with ResetMaxVisibleTabRows, or a reset
			// value would still be written to designer code.
			return this.maxVisibleTabRows != 3;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMaxVisibleTabRows()
		{
			this.MaxVisibleTabRows = 3;
		}
		#endregion ShouldSerialize/ResetMaxVisibleTabRows
		
		#endregion MaxVisibleTabRows
		#region MinTabWidth
		/// <summary>
		/// Returns or sets the minimum width of each tab. The value may not be negative.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_MinTabWidth")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(40)]
		public int MinTabWidth
		{
			get { return this.minTabWidth; }
			set
			{
				if ( value != this.minTabWidth )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.minTabWidth = value;
					this.NotifyPropChange( UltraTabControlPropertyId.MinTabWidth );					
				}
			}			
		}
		#endregion MinTabWidth
		#region NavigationStyle

		/// <summary>
		/// Returns or sets how the user navigates between the tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_NavigationStyle")]
		[LocalizedCategory("LC_Behavior")]
		public NavigationStyle NavigationStyle
		{
			get { return this.navigationStyle; }
			set
			{
				if ( value != this.navigationStyle )
				{
					// Rejects numeric casts that are not named members of the enum, such as
					// (NavigationStyle)99.
					if ( !System.Enum.IsDefined( typeof( NavigationStyle ), value ) )
						throw new System.ArgumentException( );

					this.navigationStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.NavigationStyle );					
				}
			}			
		}


		#region ShouldSerialize/ResetNavigationStyle

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeNavigationStyle() 
		{
			return this.navigationStyle != NavigationStyle.Default;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNavigationStyle()
		{
			this.NavigationStyle = NavigationStyle.Default;
		}
		#endregion ShouldSerialize/ResetNavigationStyle
		
		#endregion NavigationStyle
		#region MultiRowSelectionStyle
		/// <summary>
		/// Returns or sets a value indicating how the tab rows are arranged when a tab is selected in a multi-row layout.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_MultiRowSelectionStyle")]
		[LocalizedCategory("LC_Behavior")]
		public MultiRowSelectionStyle MultiRowSelectionStyle
		{
			get { return this.multiRowSelectionStyle; }
			set
			{
				if ( value != this.multiRowSelectionStyle )
				{					
					if ( !System.Enum.IsDefined( typeof( MultiRowSelectionStyle ), value ) )
						throw new System.ArgumentException(  );
					
					this.multiRowSelectionStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.MultiRowSelectionStyle );					
				}
			}			
		}


		#region ShouldSerialize/ResetMultiRowSelectionStyle

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeMultiRowSelectionStyle() 
		{
			// The default is the enum's zero value, so reordering its members would change what
			// counts as the default.
			return this.multiRowSelectionStyle != default(Win.UltraWinTabs.MultiRowSelectionStyle);
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMultiRowSelectionStyle()
		{
			this.MultiRowSelectionStyle = default(Win.UltraWinTabs.MultiRowSelectionStyle);
		}
		#endregion ShouldSerialize/ResetMultiRowSelectionStyle
		
		#endregion MultiRowSelectionStyle
		#region ScaleImages

		/// <summary>
		/// Returns or sets a value indicating when tab images are scaled to the size specified by <B>ImageSize</B>.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScaleImages")]
		[LocalizedCategory("LC_Behavior")]
		public ScaleImage ScaleImages
		{
			get { return this.scaleImages; }
			set
			{
				if ( value != this.scaleImages )
				{					
					if ( !System.Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new System.ArgumentException();
					
					this.scaleImages = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScaleImages );					
					
				}
			}			
		}

		#region ShouldSerialize/ResetScaleImages

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeScaleImages() 
		{
			return this.scaleImages != ScaleImage.OnlyWhenNeeded;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScaleImages()
		{
			this.ScaleImages = ScaleImage.OnlyWhenNeeded;
		}
		#endregion ShouldSerialize/ResetScaleImages
		
		#endregion ScaleImages
		#region ScrollArrowStyle
		/// <summary>
		/// Returns or sets a value determining how the scroll arrows appear.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollArrowStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ScrollArrowStyle ScrollArrowStyle
		{
			get { return this.scrollArrowStyle; }
			set 
			{
				if ( value != this.scrollArrowStyle )
				{					
					if ( !System.Enum.IsDefined( typeof( ScrollArrowStyle ), value ) )
						throw new System.ArgumentException();
					
					this.scrollArrowStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollArrowStyle );					
				}
			}			
		}

		#region ShouldSerialize/ResetScrollArrowStyle

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeScrollArrowStyle() 
		{
			return this.scrollArrowStyle != default(Win.UltraWinTabs.ScrollArrowStyle);
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollArrowStyle()
		{
			this.ScrollArrowStyle = default(Win.UltraWinTabs.ScrollArrowStyle);
		}
		#endregion ShouldSerialize/ResetScrollArrowStyle
		
		#endregion ScrollArrowStyle
		#region ScrollButtonAppearance

		/// <summary>
		/// <p class="body">
		/// Returns or sets an instance of a structure that will determine the appearance of the navigation buttons.    
        /// </p>
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceBase ScrollButtonAppearance
		{
			get 
			{
				if (this.scrollButtonAppearanceHolder == null)
				{
					this.scrollButtonAppearanceHolder = new AppearanceHolder( );
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.scrollButtonAppearanceHolder.Collection = this.Appearances;
				return this.scrollButtonAppearanceHolder.Appearance;
			}
			set 
			{
				if (null == this.scrollButtonAppearanceHolder || !this.scrollButtonAppearanceHolder.HasAppearance || value != this.scrollButtonAppearanceHolder.Appearance)
				{
					if (null == this.scrollButtonAppearanceHolder)
					{
						this.scrollButtonAppearanceHolder = new AppearanceHolder( );
						this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.scrollButtonAppearanceHolder.Collection = this.Appearances;
					this.scrollButtonAppearanceHolder.Appearance = value;

					// notify the control's element that the appearance object has been changed
					//
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the property has been set.
		/// </summary>
		[Browsable( false )][DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		public bool HasScrollButtonAppearance { get { return null != this.scrollButtonAppearanceHolder && this.scrollButtonAppearanceHolder.HasAppearance; } }

		/// <summary>
		/// Indicates whether to serialize the property.
		/// IMPORTANT: Changing the name of this method will break
		/// the funcitonality.
		/// </summary>
		protected bool ShouldSerializeScrollButtonAppearance() {	return this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.ShouldSerialize( ); }

		/// <summary>
		/// Resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollButtonAppearance() 
		{
			if ( this.HasScrollButtonAppearance )
			{
				this.scrollButtonAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonAppearance );
			}
		}

		#endregion ScrollButtonAppearance
		#region ScrollButtons
		/// <summary>
		/// Returns or sets when the scroll buttons used to navigate through the tabs are displayed.
		/// </summary>		
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtons")]
		[LocalizedCategory("LC_Behavior")]
		public TabScrollButtons ScrollButtons
		{
			get { return this.scrollButtons; }
			set
			{
				if ( value != this.scrollButtons )
				{					
					if ( !System.Enum.IsDefined( typeof( TabScrollButtons ), value ) )
						throw new System.ArgumentException();
					
					this.scrollButtons = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtons );					
				}
			}			
		}


		#region ShouldSerialize/ResetScrollButtons

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeScrollButtons() 
		{
			return this.scrollButtons != Win.UltraWinTabs.TabScrollButtons.Automatic;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollButtons()
		{
			this.ScrollButtons = Win.UltraWinTabs.TabScrollButtons.Automatic;
		}
		#endregion ShouldSerialize/ResetScrollButtons
		
		#endregion ScrollButtons
		#region ScrollButtonStyle
        /// <summary>
        /// Returns or sets the button style of the scroll buttons.
        /// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ScrollButtonStyle
		{
		    get { return this.scrollButtonStyle; }
		    set
		    {
		        if (value != this.scrollButtonStyle)
		        {
		            if (!Enum.IsDefined(typeof (UIElementButtonStyle), value))
		                throw new ArgumentException();
	        
		            this.scrollButtonStyle = value;
		            this.NotifyPropChange(UltraTabControlPropertyId.ScrollButtonStyle);
		        }
		    }
		}

        #region ShouldSerialize/ResetScrollButtonStyle

        /// <summary>
        /// Method used by designers to determine whether the property should be saved in code. 
        /// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
        /// will prevent it from being called.
        /// </summary>
        protected Boolean ShouldSerializeScrollButtonStyle()
        {
            return this.scrollButtonStyle != default(UIElementButtonStyle);
        }

        /// <summary>
        /// Method used by designers to return a particular property to its default value. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetScrollButtonStyle()
        {
            this.ScrollButtonStyle = default(UIElementButtonStyle);
        }
        #endregion ShouldSerialize/ResetScrollButtonStyle

        #endregion ScrollButtonStyle
		#region ScrollButtonTypes
		/// <summary>
		/// Returns or sets which types of scroll buttons are used for navigating through the tabs.
		/// </summary>		
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonTypes")]
		[LocalizedCategory("LC_Behavior")]
		public Win.UltraWinTabs.ScrollButtonTypes ScrollButtonTypes
		{						
			get { return this.scrollButtonTypes; }
			set
			{
				// No IsDefined check here, unlike the other enum setters, so combined or unnamed
				// values are stored as given.
				if ( value != this.scrollButtonTypes )
				{										
					this.scrollButtonTypes = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollButtonTypes );					
				}
			}			
		}

		#region ShouldSerialize/ResetScrollButtonTypes

		/// <summary>
		/// Method used by designers to determine whether the property should be saved in code. 
		/// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
		/// will prevent it from being called.
		/// </summary>
		protected bool ShouldSerializeScrollButtonTypes() 
		{
			return this.scrollButtonTypes != Win.UltraWinTabs.ScrollButtonTypes.NextPrevious;
		}

		/// <summary>
		/// Method used by designers to return a particular property to its default value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollButtonTypes()
		{
			this.ScrollButtonTypes = Win.UltraWinTabs.ScrollButtonTypes.NextPrevious;
		}
		#endregion ShouldSerialize/ResetScrollButtonTypes
		
		#endregion ScrollButtonTypes
		#region ScrollTrackAppearance
		/// <summary>
		/// Returns or sets the appearance used when drawing the scroll track.
		/// </summary> 
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceBase ScrollTrackAppearance
		{
			get 
			{
				if (this.scrollTrackAppearanceHolder == null)
				{
					this.scrollTrackAppearanceHolder = new AppearanceHolder( );
					this.scrollTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.scrollTrackAppearanceHolder.Collection = this.Appearances;
				return this.scrollTrackAppearanceHolder.Appearance;
			}
			set 
			{
				if (null == this.scrollTrackAppearanceHolder || !this.scrollTrackAppearanceHolder.HasAppearance || value != this.scrollTrackAppearanceHolder.Appearance)
				{
					if (null == this.scrollTrackAppearanceHolder)
					{
						this.scrollTrackAppearanceHolder = new AppearanceHolder( );
						this.scrollTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.scrollTrackAppearanceHolder.Collection = this.Appearances;
					this.scrollTrackAppearanceHolder.Appearance = value;

					// notify the control's element that the appearance object has been changed
					//
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the property has been set.
		/// </summary>
		[Browsable( false )][DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		public bool HasScrollTrackAppearance { get { return null != this.scrollTrackAppearanceHolder && this.scrollTrackAppearanceHolder.HasAppearance; } }

		/// <summary>
		/// Indicates whether to serialize the property.
		/// IMPORTANT: Changing the name of this method will break
		/// the funcitonality.
		/// </summary>
		protected bool ShouldSerializeScrollTrackAppearance() {	return this.HasScrollTrackAppearance && this.scrollTrackAppearanceHolder.ShouldSerialize( ); }

		/// <summary>
		/// Resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollTrackAppearance() 
		{
			if ( this.HasScrollTrackAppearance )
			{
				this.scrollTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackAppearance );
			}
		}

        #endregion ScrollTrackAppearance
        #region ScrollTrackExtent

        /// <summary>
		/// Returns or sets the extent of the scroll track. The value may not be negative.
		/// </summary> 
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollTrackExtent")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(0)]
		public int ScrollTrackExtent
		{
			get { return this.scrollTrackExtent; }
			set
			{
				if ( value != this.scrollTrackExtent )
				{
					// Zero is allowed; only negative extents throw.
					if ( value < 0 )
						throw new System.ArgumentOutOfRangeException();

					this.scrollTrackExtent = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ScrollTrackExtent );					
				}
			}			
		}
		#endregion ScrollTrackExtent
		#region SelectedTab

		/// <summary>
		/// <p class="body">Returns or sets the selected <see cref="UltraTab"/>.</p>
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorAttribute(typeof(Infragistics.Win.UltraWinTabControl.Design.SelectedTabUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraTabControlBase_P_SelectedTab")]
		[LocalizedCategory("LC_Misc")]
		public UltraTab SelectedTab
		{
			get 
			{ 
				// Before initialization finishes, or while a delayed initialize is still pending,
				// the tab manager may not hold the real selection yet, so the value persisted by
				// the designer is returned instead.
				if ( !this.Initialized || this.delayedInitializePending )
					return this.persistedSelectedTab;

				// In design mode a bound control has its tabs driven by the data source, so any
				// selection on the tab manager is cleared and null is reported; this getter
				// therefore has the side effect of changing the tab manager's state.
				if ( this.DesignMode && this.IsBound )
				{
					// only if setting the tab from this side do we want to update the
					// selectedtab. if it is being done via binding then we will just
					// return null and it will get sorted out later
					//
					if ( null != this.TabManager.SelectedTabItem )
					{
						this.TabManager.SelectedTabItem = null;
					}
					return null;
				}

				// Yields null when nothing is selected or when the selected item is not an
				// UltraTab.
				return this.TabManager.SelectedTabItem as UltraTab;
			}
			set {this.SetSelectedTab( value );}
		}
		#endregion SelectedTab
		#region SelectedTabAppearance
		/// <summary>
		/// Returns or sets the appearance used for the selected tab.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_SelectedTabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearanceBase SelectedTabAppearance
		{
			get 
			{
				if (this.selectedTabAppearanceHolder == null)
				{
					this.selectedTabAppearanceHolder = new AppearanceHolder( );
					this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.selectedTabAppearanceHolder.Collection = this.Appearances;
				return this.selectedTabAppearanceHolder.Appearance;
			}
			set 
			{
				if (null == this.selectedTabAppearanceHolder || !this.selectedTabAppearanceHolder.HasAppearance || value != this.selectedTabAppearanceHolder.Appearance)
				{
					if (null == this.selectedTabAppearanceHolder)
					{
						this.selectedTabAppearanceHolder = new AppearanceHolder( );
						this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.selectedTabAppearanceHolder.Collection = this.Appearances;
					this.selectedTabAppearanceHolder.Appearance = value;

					// notify the control's element that the appearance object has been changed
					//
					this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the property has been set.
		/// </summary>
		[Browsable( false )][DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		public bool HasSelectedTabAppearance { get { return null != this.selectedTabAppearanceHolder && this.selectedTabAppearanceHolder.HasAppearance; } }

		/// <summary>
		/// Indicates whether to serialize the property.
		/// IMPORTANT: Changing the name of this method will break
		/// the funcitonality.
		/// </summary>
		protected bool ShouldSerializeSelectedTabAppearance() {	return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize( ); }

		/// <summary>
		/// Resets the associated property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSelectedTabAppearance() 
		{
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset( );
				this.NotifyPropChange( UltraTabControlPropertyId.SelectedTabAppearance );
			}
		}
		#endregion SelectedTabAppearance
		#region SharedControls

		/// <summary>
		/// Returns the collection of controls that are shared by the tabs.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.Win.UltraWinTabControl.SharedControlsCollection SharedControls
		{
			get 
			{
				if ( null == this.sharedControls )
				{	
					// Created lazily with no owning tab; the change handler is hooked once so
					// edits to the collection raise this control's property notifications.
					this.sharedControls = new Infragistics.Win.UltraWinTabControl.SharedControlsCollection( this, null );				
					((SubObjectBase) this.sharedControls).SubObjectPropChanged += this.SubObjectPropChangeHandler;					
				}
				return this.sharedControls;
			}
		}
		#region SharedControls

		/// <summary>
		/// Designer helper
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSharedControls()
		{
			// Only a non-empty collection is serialized, so reading SharedControls alone does not
			// add designer code.
			if ( this.sharedControls != null && this.sharedControls.Count > 0 )
				return true;

			return false;
		}
		#endregion Sharedcontrols

        #endregion SharedControls

        #region SharedControlsPage

        /// <summary>
        /// Returns or sets the UltraTabSharedControlsPage that is used to display the shared controls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get
            {
                if (this.sharedControlsPage == null)
                {
                    // Created on first access; if CreateTabPage returns something other than an
                    // UltraTabSharedControlsPage the field stays null and the next access tries
                    // again.
                    this.sharedControlsPage = this.CreateTabPage(null) as UltraTabSharedControlsPage;

                    if (null != this.sharedControlsPage)
                    {
                        try
                        {
                            // Adding to Controls throws InvalidOperationException when the
                            // collection is read-only; the page is then kept without a parent and
                            // the getter still returns it.
                            this.Controls.Add(this.sharedControlsPage);
                        }
                        catch (System.InvalidOperationException)
                        {
                            // this control is readonly so we can't set it here
                            //
                        }
                    }
                }
                return this.sharedControlsPage;
            }
            set
            {
                if (value != this.sharedControlsPage)
                {
                    // The page can be assigned only once; replacing an existing page throws, and
                    // assigning the same instance again is a no-op.
                    if (null != this.sharedControlsPage)
                        throw new System.InvalidOperationException(SR.GetString("LE_V2_Exception_6"));

                    this.sharedControlsPage = value;
                    // The new page is bound to this control before it is resized, so the resize
                    // works on a page that already knows its owner.
                    this.sharedControlsPage.InitializeTabControl(this);

                    // During ISupportInitialize the page rectangle may not be final, so resizing
                    // waits until initialization ends.
                    if (!this.Initializing)
                    {
                        this.ResizeTabPage(this.sharedControlsPage, this.TabPageRect);
                    }

                    if (null != this.sharedControlsPage)
                    {
                        this.sharedControlsPage.InitializeTabControl(this);
                    }
                }
            }
        }
        #endregion // SharedControlsPage

        #region ShowButtonSeparators
        /// <summary>
        /// <p class="body">Determines whether a separator is drawn between the scroll buttons.</p>
        /// </summary>
        [LocalizedDescription("LD_UltraTabControlBase_P_ShowButtonSeparators")]
        [LocalizedCategory("LC_Behavior")]
        public bool ShowButtonSeparators
        {
            get { return showButtonSeparators; }
            set
            {
                if (value != showButtonSeparators)
                {
                    showButtonSeparators = value;
                    NotifyPropChange(UltraTabControlPropertyId.ShowButtonSeparators);
                }
            }
        }

        #region ShouldSerialize/ResetShowButtonSeparators

        /// <summary>
        /// Method used by designers to determine whether the property should be saved in code. 
        /// Note: Changing the name of this method to anything other than "ShouldSerializePropertyName"
        /// will prevent it from being called.
        /// </summary>
        protected bool ShouldSerializeShowButtonSeparators()
        {
            // False is the default, so only true is serialized; there is no matching Reset method.
            return showButtonSeparators;
        }
        #endregion ShouldSerialize/ResetShowButtonSeparators

        #endregion ShowButtonSeparators
        #endregion accessors methods
    }
}
