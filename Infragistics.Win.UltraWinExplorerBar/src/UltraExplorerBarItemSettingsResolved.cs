using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>An object used to return settings from an UltraExplorerBarItem.</summary> 
        public class UltraExplorerBarItemSettingsResolved
        {

            #region Private Vars

            /// <summary>
            /// Every getter dereferences this without a null check, so the constructor argument
            /// must be non-null.
            /// </summary>
            private UltraExplorerBarItem		item			= null;


            #endregion //Private Vars

            #region Constructor

            /// <summary>Initializes a new instance of the UltraExplorerBarItemSettingsResolved class.</summary>
            public UltraExplorerBarItemSettingsResolved( UltraExplorerBarItem item )
            {
                // Nothing is cached. Each property reads the item, group and bar settings at the
                // moment it is called, so changes to any level show up on the next read.
                this.item = item;
            }

            #endregion //Constructor

            #region Properties

                #region AllowDragCopy

            /// <summary>Returns a value indicating whether the item allows drag copying.</summary>  
            /// <remarks>
            ///		<p class="body">The AllowDragCopy property returns whether the item allows drag copying.</p> 
            ///		<p class="body">This property should be used to check the AllowDragCopy value because it will return a value based on the value of the item's AllowDragCopy setting or the group's ItemSettings.AllowDragCopy setting or the control's ItemSettings.AllowDragCopy setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public ItemDragStyle AllowDragCopy
            {
                get
                {
                    // At design time dragging is always allowed, before any setting is read, so no
                    // level of settings can restrict it in the designer.
                    if ( this.item.ExplorerBar != null &&
                        this.item.ExplorerBar.IsDesignMode )
                        return ItemDragStyle.WithinAndAcrossGroups;

                    ItemDragStyle setting = this.item.Settings.AllowDragCopy;

                    // Without a bar, the group and bar levels are skipped, and the Label and
                    // Separator default below does not apply either.
                    if ( this.item.ExplorerBar == null )
                    {
                        if ( setting != ItemDragStyle.Default )
                            return setting;

                        return ItemDragStyle.WithinAndAcrossGroups;
                    }

                    // Resolution order is item, then group, then bar, and the first value that is
                    // not Default wins. For example, item Default, group None and bar
                    // WithinAndAcrossGroups gives None.
                    if ( setting != ItemDragStyle.Default ) 
                        return setting;
				
                    // This level assumes Group is non-null whenever ExplorerBar is.
                    setting = this.item.Group.ItemSettings.AllowDragCopy;

                    if ( setting != ItemDragStyle.Default )
                        return setting;

                    setting = this.item.ExplorerBar.ItemSettings.AllowDragCopy;

                    if ( setting != ItemDragStyle.Default )
                        return setting;

                    // default depends on the item's style
                    if ( this.Style == ItemStyle.Label || this.Style == ItemStyle.Separator )
                        return ItemDragStyle.None;

                    // Every style other than Label and Separator can be dragged by default.
                    return ItemDragStyle.WithinAndAcrossGroups;
                }
            }

                #endregion //AllowDragCopy
				
                #region AllowDragMove

            /// <summary>Returns a value indicating whether the item allows drag moving.</summary>
            /// <remarks>
            ///		<p class="body">The AllowDragMove property returns whether the item allows drag moving.</p> 
            ///		<p class="body">This property should be used to check the AllowDragMove value because it will return a value based on the value of the item's AllowDragMove setting or the group's ItemSettings.AllowDragMove setting or the control's ItemSettings.AllowDragMove setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public ItemDragStyle AllowDragMove
            {
                get
                {
                    // This follows the same design-time rule and resolution order as
                    // AllowDragCopy.
                    if ( this.item.ExplorerBar != null &&
                        this.item.ExplorerBar.IsDesignMode )
                        return ItemDragStyle.WithinAndAcrossGroups;

                    ItemDragStyle setting = this.item.Settings.AllowDragMove;

                    // Without a bar, only the item's own value counts, and Default falls back to
                    // WithinAndAcrossGroups.
                    if ( this.item.ExplorerBar == null )
                    {
                        if ( setting != ItemDragStyle.Default )
                            return setting;

                        return	ItemDragStyle.WithinAndAcrossGroups;
                    }

                    if ( setting != ItemDragStyle.Default )
                        return setting;
				
                    setting = this.item.Group.ItemSettings.AllowDragMove;

                    if ( setting != ItemDragStyle.Default )
                        return setting;

                    setting = this.item.ExplorerBar.ItemSettings.AllowDragMove;

                    if ( setting != ItemDragStyle.Default )
                        return setting;

                    // default depends on the item's style
                    if ( this.Style == ItemStyle.Label || this.Style == ItemStyle.Separator )
                        return ItemDragStyle.None;

                    // Only Label and Separator styles default to no dragging.
                    return ItemDragStyle.WithinAndAcrossGroups;
                }
            }

                #endregion //AllowDragMove			
		
                #region Enabled

            /// <summary>Returns a value indicating whether the item is enabled.</summary>  
            /// <remarks>
            ///		<p class="body">The Enabled property returns whether the item is enabled for user interaction.</p> 
            ///		<p class="body">This property should be used to check the Enabled value because it will return a value based on the value of the item's Enabled setting or the group's ItemSettings.Enabled setting or the control's ItemSettings.Enabled setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            /// <seealso cref="UltraExplorerBarBase.Enabled"/>
            /// <seealso cref="UltraExplorerBarGroup.Enabled"/>
                [ LocalizedDescription("LD_UltraExplorerBarItem_P_Enabled") ]
                public bool Enabled
                {
                    get
                    {
                        DefaultableBoolean setting = this.item.Settings.Enabled;
				
                        // Without a bar, anything but an explicit False counts as enabled. This
                        // check runs before the design-mode check, so it also applies at design
                        // time.
                        if ( this.item.ExplorerBar == null )
                            return setting != DefaultableBoolean.False;

                        if ( this.item.ExplorerBar.IsDesignMode )
                            return true;

                        // If the group is not enabled, then items in that group can't be enabled.
                        //
                        if ( null != this.item.Group && ! this.item.Group.EnabledResolved )
                            return false;

                        // A disabled group has already returned false above, so an item set to
                        // True cannot override it.
                        switch ( setting )
                        {
                            case DefaultableBoolean.True: return true;
                            case DefaultableBoolean.False: return false;
                            default: 
                                // The group setting and then the bar setting are passed, with true
                                // as the last fallback.
                                return UltraExplorerBarUtility.ResolveDefaultableBoolean( 
                                    this.item.Group.ItemSettings.Enabled, 
                                    this.item.ExplorerBar.ItemSettings.Enabled,
                                    true );
                        }
                    }
                }

                #endregion //Enabled

                #region Height

            /// <summary>Returns the height of the item given its display characteristics.</summary>
            /// <remarks>
            ///		<p class="body">The Height property returns an integer value which indicates the height of the item given its display characteristics.  The height is affected by the font and borders of the item.</p> 
            ///		<p class="body">This property should be used to check the Height value because it will return a value based on the value of the item's Height setting if it's set or the group's ItemSettings.Height setting, or the control's ItemSettings.Height setting or by getting the default height for the item given the display characteristics of the item. The item uses the parent's settings if its own setting hasn't been set.</p> 
            /// </remarks>
            public int Height
            {
                get
                {
                    // Because && binds tighter than ||, the separator case applies only to
                    // vertical separators. For image-only buttons, state buttons and vertical
                    // separators, the metric height is used and explicit heights at every level
                    // are ignored.
                    if ( item.IsDisplayingImagesOnly &&
                        ( item.SettingsResolved.Style == ItemStyle.Button
                        ||
                          item.SettingsResolved.Style == ItemStyle.StateButton ||
                          item.SettingsResolved.Style == ItemStyle.Separator && item.SettingsResolved.SeparatorStyle == SeparatorStyle.Vertical))
                        return item.ExplorerBar.Metrics.Item.GetHeight( item );

                    if ( this.item.ExplorerBar == null )
                        return 0;

                    int setting = this.item.Settings.Height;
                    // The value -1 marks that no level has supplied a height yet, and 0 at any
                    // level means unset. An explicit height of -1 looks the same as this marker,
                    // so it falls through to the next level.
                    int height = -1;

                    if ( setting != 0 )
                        height = setting;

                    setting = this.item.Group.ItemSettings.Height;

                    if ( height == -1 && setting != 0 )
                        height = setting;

                    setting = this.item.ExplorerBar.ItemSettings.Height;
				
                    if ( height == -1 && setting != 0 )
                        height = setting;
				
                    if ( height == -1 )	// just get the default item height
                        return item.ExplorerBar.Metrics.Item.GetHeight( item );
				
                    // This is the height the item's metrics would give, and it sets the lower
                    // bound in the multi-line case below.
                    int defaultHeight = item.ExplorerBar.Metrics.Item.GetHeight( item );

                    // An explicit height is raised to the metric height only when wrapped text
                    // needs more room. For example, Height 16, MaxLines 2, wrapping text and a
                    // metric height of 34 give 34. With MaxLines 1 the result is 16, and explicit
                    // heights above the metric height are always kept.
                    if ( this.MaxLines > 1 &&
                        this.item.TextRequiresMultipleLines &&
                        height < defaultHeight )
                        return defaultHeight;
				
                    return height;
                }
            }

                #endregion //Height

                #region HotTrackBorderStyle
				
            /// <summary>Returns the border style to use when drawing the item when the mouse is over it.</summary>  
            /// <remarks>
            ///		<p class="body">The HotTrackBorderStyle returns the border style to use when drawing the item when the mouse is over it.</p> 
            ///		<p class="body">This property should be used to check the HotTrackBorderStyle value because it will return a value based on the value of the item's HotTrackBorderStyle setting or the group's ItemSettings.HotTrackBorderStyle setting or the control's ItemSettings.HotTrackBorderStyle setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public UIElementBorderStyle HotTrackBorderStyle
            {
                get
                {
                    // Passing false means a disabled item gets None here.
                    return this.GetHotTrackBorderStyle( false );
                }
            }
			
                #endregion //HotTrackBorderStyle

                #region HotTrackStyle

            /// <summary>Returns the style to use for highlighting the item if HotTracking is true for the item and the mouse is over it.</summary>  
            /// <remarks>
            ///		<p class="body">The HotTrackStyle property returns the style to use for highlighting the item if HotTracking is true for the item and the mouse is over it.</p>
            ///		<p class="body">This property should be used to check the HotTrackStyle value because it will return a value based on the value of the item's HotTrackStyle setting or the group's ItemSettings.HotTrackStyle setting or the control's ItemSettings.HotTrackStyle setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public ItemHotTrackStyle HotTrackStyle
            {
                get
                {
                    ItemHotTrackStyle setting = this.item.Settings.HotTrackStyle;

                    // Without a bar, Default resolves to NoHighlight.
                    if ( this.item.ExplorerBar == null )
                    {
                        if ( setting != ItemHotTrackStyle.Default )
                            return setting;

                        return ItemHotTrackStyle.NoHighlight;
                    }

                    if ( setting != ItemHotTrackStyle.Default ) 
                        return setting;
				
                    setting = this.item.Group.ItemSettings.HotTrackStyle;

                    if ( setting != ItemHotTrackStyle.Default )
                        return setting;

                    setting = this.item.ExplorerBar.ItemSettings.HotTrackStyle;

                    if ( setting != ItemHotTrackStyle.Default )
                        return setting;

                    // When no level sets a value, the style comes from the item itself.
                    return UltraExplorerBarUtility.GetDefaultItemHotTrackStyle( item );
                }
            }

                #endregion //HotTrackStyle

                #region Indent

            /// <summary>Returns the amount by which the item's reserved space should be offset horizontally.</summary>
            /// <remarks>
            ///		<p class="body">The Indent property returns an integer value which indicates how much the item should be offset horizontally from its reserved space.  The indent relative to the left edge of the client area.</p> 
            ///		<p class="body">This property should be used to check the Indent value because it will return a value based on the value of the item's Indent setting or the group's ItemSettings.Indent setting or the control's ItemSettings.Indent setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public int Indent
            {
                get
                {
                    int setting = this.item.Settings.Indent;

                    // Without a bar the indent is always 0, even when the item's own Indent is
                    // set.
                    if ( this.item.ExplorerBar == null )
                        return 0;

                    // Here -1 means unset, so an explicit 0 is a real indent. This differs from
                    // Height and MaxLines, where 0 means unset.
                    if ( setting != -1 )
                        return setting;

                    setting = this.item.Group.ItemSettings.Indent;

                    if ( setting != -1 )
                        return setting;

                    setting = this.item.ExplorerBar.ItemSettings.Indent;

                    if ( setting != -1 )
                        return setting;

                    return item.ExplorerBar.Metrics.Item.GetDefaultIndentation( item );
                }
            }

                #endregion //Indent

                #region Style
				
            /// <summary>Returns the item's style.</summary>
            /// <remarks>
            ///		<p class="body">The Style property returns the items style.</p> 
            ///		<p class="body">This property should be used to check the Style value because it will return a value based on the value of the item's Style setting or the group's ItemSettings.Style setting or the control's ItemSettings.Style if the item's style hasn't been set.</p> 
            /// </remarks>
            public ItemStyle Style
            {
                get
                {
                    // AllowDragCopy, AllowDragMove, AllowEdit and HotTracking base their defaults
                    // on this resolved Style.
                    ItemStyle setting = this.item.Settings.Style;

                    if ( this.item.ExplorerBar == null )
                    {
                        if ( setting != ItemStyle.Default )
                            return setting;

                        return UltraExplorerBarUtility.GetDefaultItemStyle( item );
                    }

                    if ( setting != ItemStyle.Default ) 
                        return setting;
				
                    setting = this.item.Group.ItemSettings.Style;

                    if ( setting != ItemStyle.Default )
                        return setting;

                    setting = this.item.ExplorerBar.ItemSettings.Style;

                    if ( setting != ItemStyle.Default )
                        return setting;

                    // When no level sets a style, the default comes from the item.
                    return UltraExplorerBarUtility.GetDefaultItemStyle( item );
                }
            }
			
                #endregion //Style

                #region UseDefaultImage

            /// <summary>Returns whether default item image is used.</summary>
            /// <remarks>
            ///		<p class="body">The UseDefaultImage returns a value indicating whether the default image is used for displaying the item's image.</p> 
            ///		<p class="body">This property should be used to check the UseDefaultImage value because it will return a value based on the value of the item's UseDefaultImage setting or the group's ItemSettings.UseDefaultImage setting or the control's ItemSettings.UseDefaultImage setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public bool UseDefaultImage
            {
                get
                {
                    // Without a bar, anything but an explicit False counts as true.
                    if ( this.item.ExplorerBar == null )
                        return this.item.Settings.UseDefaultImage != DefaultableBoolean.False;

                    DefaultableBoolean setting = this.item.Settings.UseDefaultImage;

                    switch ( setting )
                    {
                        case DefaultableBoolean.True: return true;
                        case DefaultableBoolean.False: return false;
                        default: 
                            // Default to false for labels with the Outlook navigation pane style.
                            //
                            bool defVal = !this.item.ExplorerBar.IsOutlookNavigationPaneStyle || !this.item.IsLabel;
                            // The default is false only for a label in the Outlook navigation pane
                            // style. A label in any other bar style, or a non-label in the
                            // navigation pane, gets true.
                            return UltraExplorerBarUtility.ResolveDefaultableBoolean( 
                                this.item.Group.ItemSettings.UseDefaultImage, 
                                this.item.ExplorerBar.ItemSettings.UseDefaultImage,
                                defVal );
                    }
                }
            }

                #endregion //UseDefaultImage

                #region SeparatorStyle

            /// <summary>Returns the type of separator to display when an item has a style of Separator.</summary>  
            /// <remarks>
            ///		<p class="body">The SeparatorStyle property returns whether the formatting of the separator is horizontal or vertical.</p> 
            ///		<p class="body">This property should be used to check the Style value because it will return a value based on the value of the item's Style setting or the group's ItemSettings.Style if the item's style setting hasn't been set.</p> 
            /// </remarks>
            public SeparatorStyle SeparatorStyle
            {
                get
                {
                    SeparatorStyle setting = this.item.Settings.SeparatorStyle;

                    if ( this.item.ExplorerBar == null )
                    {
                        // Without a bar, Default resolves to Horizontal.
                        if ( setting == SeparatorStyle.Default )
                            return SeparatorStyle.Horizontal;

                        return setting;
                    }

                    if ( setting != SeparatorStyle.Default )
                        return setting;
				
                    setting = this.item.Group.ItemSettings.SeparatorStyle;

                    if ( setting != SeparatorStyle.Default )
                        return setting;

                    setting = this.item.ExplorerBar.ItemSettings.SeparatorStyle;

                    if ( setting != SeparatorStyle.Default )
                        return setting;

                    // Image group styles default separators to Vertical, which then selects the
                    // metric-height case in Height.
                    if ( this.item.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
                        this.item.Group.SettingsResolved.Style == GroupStyle.SmallImages )
                        return SeparatorStyle.Vertical;

                    return SeparatorStyle.Horizontal;
                }
            }

                #endregion //SeparatorStyle

                #region ReserveImageSpace
				
            /// <summary>Returns whether space will be reserved in the item so that its image and text are aligned no matter if the item has an image or not.</summary>
            /// <remarks>
            ///		<p class="body">The ReserveImageSpace returns a value indicating whether space will be reserved in the item so that its image and text are aligned no matter if the item has an image or not.</p> 
            ///		<p class="body">This property should be used to check the ReserveImageSpace value because it will return a value based on the value of the item's ReserveImageSpace setting or the group's ItemSettings.ReserveImageSpace setting or the control's ItemSettings.ReserveImageSpace setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public bool ReserveImageSpace
            {
                get
                {
                    // Without a bar, anything but an explicit False counts as true.
                    if ( this.item.ExplorerBar == null )
                        return this.item.Settings.ReserveImageSpace != DefaultableBoolean.False;

                    DefaultableBoolean setting = this.item.Settings.ReserveImageSpace;

                    switch ( setting )
                    {
                        case DefaultableBoolean.True: return true;
                        case DefaultableBoolean.False: return false;
                        default: 
                            // Default to false for labels with the Outlook navigation pane style.
                            //
                            bool defVal = !this.item.ExplorerBar.IsOutlookNavigationPaneStyle || !this.item.IsLabel;
                            // The default is false only when the item is a label and the bar uses
                            // the Outlook navigation pane style.
                            return UltraExplorerBarUtility.ResolveDefaultableBoolean( 
                                this.item.Group.ItemSettings.ReserveImageSpace, 
                                this.item.ExplorerBar.ItemSettings.ReserveImageSpace,
                                defVal );
                    }
                }
            }
			
                #endregion //ReserveImageSpace

                #region AllowEdit
				
            /// <summary>Returns whether item caption editing is allowed.</summary>  
            /// <remarks>
            ///		<p class="body">The AllowEdit returns a value indicating whether item caption editing is allowed.</p> 
            ///		<p class="body">This property should be used to check the AllowEdit value because it will return a value based on the value of the item's AllowEdit setting or the group's ItemSettings.AllowEdit setting or the control's ItemSettings.AllowEdit setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public bool AllowEdit
            {
                get
                {
                    if ( this.item.ExplorerBar == null )
                        return this.item.Settings.AllowEdit != DefaultableBoolean.False;

                    DefaultableBoolean setting = this.item.Settings.AllowEdit;

                    // This is the same item, group, bar order written out as nested switches,
                    // because the final default depends on the bar style and the resolved Style.
                    switch ( setting )
                    {
                        case DefaultableBoolean.True: return true;
                        case DefaultableBoolean.False: return false;
                        default: 
                            setting = this.item.Group.ItemSettings.AllowEdit;
                            switch ( setting )
                            {
                                case DefaultableBoolean.True: return true;
                                case DefaultableBoolean.False: return false;
                                default: 
                                    setting = this.item.ExplorerBar.ItemSettings.AllowEdit;
                                    switch ( setting )
                                    {
                                        case DefaultableBoolean.True: return true;
                                        case DefaultableBoolean.False: return false;
                                        default: 
                                            // Editing defaults to off for the explorer bar style
                                            // and for separators and labels, and to on otherwise.
                                            if ( this.item.ExplorerBar.IsExplorerBarStyle ||
                                                this.Style == ItemStyle.Separator ||
                                                this.Style == ItemStyle.Label )
                                                return false;

                                            return true;
                                    }
                            }
                    }
                }
            }
			
                #endregion //AllowEdit

                #region Editor

            /// <summary>Returns or sets the editor to use for item editing.</summary>  
            /// <remarks>
            ///		<p class="body">The Editor property returns or sets the editor to use when allowing the user to edit the items captions.</p> 
            ///		<p class="body">This property should be used to check the Editor value because it will return a value based on the value of the item's Editor or EditorControl properties or the group's ItemSettings.Editor or ItemSettings.EditorControl properties or the control's ItemSettings.Editor or ItemSettings.EditorControl properties since the the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public EmbeddableEditorBase Editor
            {
                get
                {
                    EmbeddableEditorBase setting = this.item.Settings.Editor;

                    // Without a bar only the item's Editor is returned, which may be null, and
                    // EditorControl is ignored.
                    if ( this.item.ExplorerBar == null )
                        return setting;

                    if ( null != setting )
                        return setting;
				
                    // At each level Editor takes precedence over EditorControl. EditorControl
                    // counts only when it implements IProvidesEmbeddableEditor, and otherwise that
                    // level is skipped.
                    IProvidesEmbeddableEditor itemSettingsEditorProvider = 
                        this.item.Settings.EditorControl as IProvidesEmbeddableEditor;

                    if ( null != itemSettingsEditorProvider )
                        return itemSettingsEditorProvider.Editor;

					
                    // Here setting is always null, because a non-null item Editor returned above.
                    // An item with no group therefore gets null, and neither the bar's settings
                    // nor DefaultEditor are consulted.
                    if ( null == this.item.Group )
                        return setting;

				
                    setting = this.item.Group.ItemSettings.Editor;

                    if ( setting != null )
                        return setting;
				
                    IProvidesEmbeddableEditor groupSettingsEditorProvider = 
                        this.item.Group.ItemSettings.EditorControl as IProvidesEmbeddableEditor;

                    if ( null != groupSettingsEditorProvider )
                        return groupSettingsEditorProvider.Editor;

                    setting = this.item.ExplorerBar.ItemSettings.Editor;

                    if ( setting != null )
                        return setting;

                    IProvidesEmbeddableEditor controlSettingsEditorProvider = 
                        this.item.ExplorerBar.ItemSettings.EditorControl as IProvidesEmbeddableEditor;

                    if ( null != controlSettingsEditorProvider )
                        return controlSettingsEditorProvider.Editor;


                    // DefaultEditor is used only when no level supplies an editor.
                    return this.item.ExplorerBar.DefaultEditor;
                }
            }
			
                #endregion //Editor

                #region HotTracking
				
            /// <summary>Returns whether hot tracking is enabled.</summary>
            /// <remarks>
            ///		<p class="body">The HotTracking returns a value indicating whether the item will be highlighted when the mouse moves over it.</p> 
            ///		<p class="body">This property should be used to check the HotTracking value because it will return a value based on the value of the item's HotTracking setting or the group's ItemSettings.HotTracking setting or the control's ItemSettings.HotTracking setting since the the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public bool HotTracking
            {
                get
                {
                    if ( this.item.ExplorerBar == null )
                        return this.item.Settings.HotTracking != DefaultableBoolean.False;

                    DefaultableBoolean setting = this.item.Settings.HotTracking;

                    switch ( setting )
                    {
                        case DefaultableBoolean.True: return true;
                        case DefaultableBoolean.False: return false;
                        default:
                            // Only Button and StateButton styles hot-track by default.
                            bool defVal = this.Style == ItemStyle.Button || this.Style == ItemStyle.StateButton;
                            return UltraExplorerBarUtility.ResolveDefaultableBoolean( 
                                this.item.Group.ItemSettings.HotTracking, 
                                this.item.ExplorerBar.ItemSettings.HotTracking,
                                defVal );
                    }
                }
            }
			
                #endregion //HotTracking

                #region MaxLines
				
            /// <summary>Returns the maximum number of lines of text that can be set for the item.</summary>  
            /// <remarks>
            ///		<p class="body">The MaxLines property returns the maximum number of lines of text that can be set for the item.</p> 
            ///		<p class="body">This property should be used to check the MaxLines value because it will return a value based on the value of the item's MaxLines setting or the group's ItemSettings.MaxLines setting or the control's ItemSettings.MaxLines setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public int MaxLines
            {
                get
                {
                    int setting = this.item.Settings.MaxLines;

                    // Without a bar the raw setting is returned, which may be 0.
                    if ( this.item.ExplorerBar == null )
                        return setting;

                    // Here 0 means unset. Height and the tooltip width depend on whether the
                    // resolved value is above 1.
                    if ( setting != 0 )
                        return setting;
				
                    setting = this.item.Group.ItemSettings.MaxLines;

                    if ( setting != 0 )
                        return setting;

                    setting = this.item.ExplorerBar.ItemSettings.MaxLines;

                    if ( setting != 0 )
                        return setting;

                    // When no level sets a value, the item shows a single line.
                    return 1;
                }
            }
			
                #endregion //MaxLines

                #region ShowToolTips

            /// <summary>Returns whether a tooltip will be displayed for the item when its caption is truncated.</summary>  
            /// <remarks>
            ///		<p class="body">The ShowToolTips returns a value indicating whether a tooltip will be displayed for the item when its caption is truncated.</p> 
            ///		<p class="body">This property should be used to check the ShowToolTips value because it will return a value based on the value of the item's ShowToolTips setting or the group's ItemSettings.ShowToolTips setting or the control's ItemSettings.ShowToolTips setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
            public bool ShowToolTips
            {
                get
                {
                    // Without a bar, anything but an explicit False shows tooltips.
                    if ( this.item.ExplorerBar == null )
                        return this.item.Settings.ShowToolTips != DefaultableBoolean.False;

                    switch ( this.item.Settings.ShowToolTips )
                    {
                        case DefaultableBoolean.True: return true;
                        case DefaultableBoolean.False: return false;
                        default: 
                            return UltraExplorerBarUtility.ResolveDefaultableBoolean( 
                                this.item.Group.ItemSettings.ShowToolTips, 
                                this.item.ExplorerBar.ItemSettings.ShowToolTips,
                                true );
                    }
                }
            }
			
                #endregion //ShowToolTips

                #region UseMnemonics

            /// <summary>Returns whether mnemonics will be used to access an item.</summary>
            /// <remarks>
            ///		<p class="body">The UseMnemonics returns a value indicating whether an ampersand (&amp;) in an item's caption will be used to mark the character as the shortcut key for accessing the item.</p> 
            ///		<p class="body">This property should be used to check the UseMnemonics value because it will return a value based on the value of the item's UseMnemonics setting or the group's ItemSettings.UseMnemonics setting or the control's ItemSettings.UseMnemonics setting since the item uses the parent's settings if it's own setting hasn't been set.</p> 
            /// </remarks>
                [ LocalizedDescription("LD_UltraExplorerBarItem_P_UseMnemonics") ]
                public bool UseMnemonics
                {
                    get
                    {
                        // Without a bar, Default counts as true, but once a bar is attached the
                        // final fallback below is false.
                        if ( this.item.ExplorerBar == null )
                            return this.item.Settings.UseMnemonics != DefaultableBoolean.False;

                        switch ( this.item.Settings.UseMnemonics )
                        {
                            case DefaultableBoolean.True: return true;
                            case DefaultableBoolean.False: return false;
                            default: 
                                return UltraExplorerBarUtility.ResolveDefaultableBoolean( 
                                    this.item.Group.ItemSettings.UseMnemonics, 
                                    this.item.ExplorerBar.ItemSettings.UseMnemonics,
                                    false );
                        }
                    }
                }

                #endregion //UseMnemonics

            #endregion //Properties

            #region Methods

                #region GetHotTrackBorderStyle
				
            /// <summary>Returns the border style to use when drawing the item when the mouse is over it.</summary>
            /// <remarks>
            ///		<p class="note"><b>Note:</b> If the item is disabled then the none style is returned.</p>
            /// </remarks>
            /// <param name="ignoredEnabledState">Whether to return the hottrack border even if the item is disabled.</param>
            internal UIElementBorderStyle GetHotTrackBorderStyle( bool ignoredEnabledState )
            {
                // Enabled is checked first, so a disabled item gets None even when a border style
                // is set explicitly, unless ignoredEnabledState is true.
                if ( !this.Enabled && ! ignoredEnabledState )
                    return UIElementBorderStyle.None;

                UIElementBorderStyle setting = this.item.Settings.HotTrackBorderStyle;

                // Without a bar, Default resolves to Solid.
                if ( this.item.ExplorerBar == null )
                {
                    if ( setting != UIElementBorderStyle.Default )
                        return setting;

                    return UIElementBorderStyle.Solid;
                }

                if ( setting != UIElementBorderStyle.Default ) 
                    return setting;
				
                setting = this.item.Group.ItemSettings.HotTrackBorderStyle;

                if ( setting != UIElementBorderStyle.Default )
                    return setting;

                setting = this.item.ExplorerBar.ItemSettings.HotTrackBorderStyle;

                if ( setting != UIElementBorderStyle.Default )
                    return setting;

                // Separators and labels get no hot-track border unless some level sets one
                // explicitly.
                if ( this.item.IsSeparatorStyle || this.item.IsLabelStyle )
                    return UIElementBorderStyle.None;
			
                // The XP and Office2003 view styles always use a solid border, whatever the mouse
                // state.
                if ( this.item.ExplorerBar.IsViewStyleXP ||
                    this.item.ExplorerBar.IsViewStyleOffice2003 )
                    return UIElementBorderStyle.Solid;

                // This reads the live mouse state, so the result can change between calls as the
                // left button goes down or up.
                bool mouse1Pressed = ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left;

                // When item style is state button, check the Checked flag instead of the mouse key state
                // and return an inset border style which indicates checked state.
                //
                if ( ( this.item.IsStateButtonStyle && this.item.Checked ) || 
                    ( this.item.IsButtonStyle && mouse1Pressed ) )
                    return UIElementBorderStyle.InsetSoft;
			
                // This covers a button that is not pressed, an unchecked state button and any
                // other style.
                return UIElementBorderStyle.RaisedSoft;
            }
				
                #endregion //GetHotTrackBorderStyle

            #endregion //Methods
		}
}
