using System;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule {
	#region UltraDayView Class
    public partial class UltraDayView : UltraScheduleControlBase, IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner {

		#region Properties

			#region EditAppearance

		/// <summary>
		/// Specifies the appearance for editing calendar items.
		/// </summary>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			LocalizedDescription("LD_UltraDayView_P_EditAppearance"),
			LocalizedCategory("LC_Appearance")
		]
		public AppearanceBase EditAppearance 
		{
			get 
			{
				// The holder is made lazily and hooked to SubObjectPropChangeHandler once, so
				// changes to its properties reach the control.
				if ( null == this.editAppearanceHolder ) 
				{
					this.editAppearanceHolder = new AppearanceHolder();
					this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Make sure that the subobject has a valid list reference
				this.editAppearanceHolder.Collection = this.Appearances;

				return  this.editAppearanceHolder.Appearance;
			}

			set 
			{
				// Also goes ahead when no appearance is held yet, so assigning the default
				// appearance still records it and raises a notification.
				if ( null == this.editAppearanceHolder || !this.editAppearanceHolder.HasAppearance || value != this.editAppearanceHolder.Appearance ) 
				{
					if ( null == this.editAppearanceHolder ) 
					{
						this.editAppearanceHolder = new AppearanceHolder();
						this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// Make sure that the subobject has a valid list reference
					this.editAppearanceHolder.Collection = this.Appearances;

					this.editAppearanceHolder.Appearance = value;
					this.Invalidate();
					this.NotifyPropChange( PropertyIds.EditAppearance );
				}
			}        
		}

		/// <summary>
		/// Determines if an object <see cref="Infragistics.Win.Appearance"/> has been assigned to the <see cref="EditAppearance" />.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns true if the an appearance object has been assigned to the <see cref="EditAppearance" />.
		/// Returns false if the <see cref="EditAppearance" /> object is working from an appearance object contained in its control's <see cref="Infragistics.Win.AppearanceCollection"/>.</p>
		/// </remarks>
		[
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		[ Browsable(false) ]
		public bool HasEditAppearance
		{
			get 
			{
				return null != this.editAppearanceHolder && this.editAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the Appearances collection needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the properties of the collection have been changed.</returns>
		protected bool ShouldSerializeEditAppearance()
		{
			// Serialized only when an appearance is assigned and the holder itself reports that it
			// has something to save.
			return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to be an empty appearance object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEditAppearance()
		{
			if ( this.HasEditAppearance )
				this.editAppearanceHolder.Reset( );
		}

			#endregion EditAppearance

			#region EventManager

		/// <summary>
		/// Returns the object that manages the events of the control.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public DayViewEventManager EventManager
		{
			get
			{
				// Made lazily on first access and then reused for the life of the control.
				if ( null == this.eventManager )
					this.eventManager = new DayViewEventManager( this );

				return this.eventManager;
			}
		}

			#endregion EventManager
		
			#region Indexers

		/// <summary>
		/// Returns or sets the first visible TimeSlot.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public TimeSlot FirstVisibleTimeSlot
		{
			get
			{
				// Assumes FirstVisibleTimeSlotIndex is a valid index in TimeSlots.
				return this.TimeSlots[ this.FirstVisibleTimeSlotIndex ];
			}
			set
			{
				// Nothing happens when the index is unchanged, so the scroll metrics are not reset
				// for nothing.
				if ( value.Index != this.FirstVisibleTimeSlotIndex )
				{
					// Reset the calculations related to the time slot scroll bar.
					//
					this.ResetTimeSlotScrollbarMetrics( );

					this.FirstVisibleTimeSlotIndex = value.Index;

					this.NotifyPropChange( PropertyIds.FirstVisibleTimeSlot );
				}
			}
		}

			#endregion Indexers

			#region Font

		/// <summary>
		/// Not supported for UltraDayView.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

			#endregion Font

			#region ForeColor

		/// <summary>
		/// Not supported for UltraDayView.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

			#endregion ForeColor

			#region GroupingStyle

		/// <summary>
		/// Determines whether time slots are grouped by owners, resources or neither. Default value is NoGrouping.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_GroupingStyle"),
			LocalizedCategory("LC_Behavior")
		]
		public DayViewGroupingStyle GroupingStyle
		{
			get
			{
				return this.groupingStyle;
			}
			set
			{
				if ( value != this.groupingStyle )
				{
					// Checked only after the equality test, so setting the current value never
					// throws, even an undefined one.
					if ( !System.Enum.IsDefined( typeof(DayViewGroupingStyle), value ) )
						throw new ArgumentOutOfRangeException( "DayViewGroupingStyle" );

					this.groupingStyle = value;

					this.NotifyPropChange( PropertyIds.GroupingStyle );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializeGroupingStyle( ) 
		{
			return DayViewGroupingStyle.NoGrouping != this.groupingStyle;
		}

		/// <summary>
		/// Resets the property to its default value which is NoGrouping.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetGroupingStyle ( )
		{
			this.GroupingStyle = DayViewGroupingStyle.NoGrouping;
		}

			#endregion GroupingStyle

			#region ScrollbarVisible

		/// <summary>
		/// Determines whether vertical scrollbar is displayed when there is not enough space to fit all the visible time slots. Default value is true.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_ScrollbarVisible"),
			LocalizedCategory("LC_Appearance")
		]
		public bool ScrollbarVisible 
		{
			get
			{
				return this.scrollbarVisible;
			}
			set
			{
				if ( value != this.scrollbarVisible )
				{
					this.scrollbarVisible = value;

					// Dirty the child elements only.
					//
					this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( PropertyIds.ScrollbarVisible );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializeScrollbarVisible( ) 
		{
			bool defaultVal = true;

			return defaultVal != this.scrollbarVisible;
		}

		/// <summary>
		/// Resets the property to its default value which is true.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollbarVisible ( )
		{
			// Sets the field directly, which does not dirty child elements or raise a change
			// notification, unlike the property setter.
			this.scrollbarVisible = true;
		}

			#endregion ScrollbarVisible

			#region HideTimeSlotDescriptorArea

		/// <summary>
		/// Determines whether time slot descriptor area is not shown. Default value is false.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_HideTimeSlotDescriptorArea"),
			LocalizedCategory("LC_Appearance")
		]
		public bool HideTimeSlotDescriptorArea 
		{
			get
			{
				return this.hideTimeSlotDescriptorArea;
			}
			set
			{
				if ( value != this.hideTimeSlotDescriptorArea )
				{
					this.hideTimeSlotDescriptorArea = value;

					// Dirty the width metrics rather than calling ResetMetrics().
					//
					this.TimeSlotDescriptorAreaMetrics.WidthDirty = true;

					// The current time indicator depends on whether the descriptor area is shown,
					// so it is checked again here.
					this.VerifyCurrentTimeIndicatorVisibility( );

					// Dirty the child elements only.
					//
					this.ControlUIElement.DirtyChildElements( );
					
					this.NotifyPropChange( PropertyIds.HideTimeSlotDescriptorArea );
				}
			}
		}

		/// <summary>
		/// Resets the property to its default value which is false.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHideTimeSlotDescriptorArea( )
		{
			// Sets the field directly with no metric reset or notification, unlike the setter.
			this.hideTimeSlotDescriptorArea = false;
		}

			#endregion HideTimeSlotDescriptorArea

			#region IdleTimeBarColor

		/// <summary>
		/// Determines the color of the lines in the time slot descriptor element that get displayed to the left of time slot background that occurs during hours when the owner is idle. Default value is Color.White.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_IdleTimeBarColor"),
			LocalizedCategory("LC_Appearance")
		]
		public System.Drawing.Color IdleTimeBarColor 
		{
			get
			{
				return this.idleTimeBarColor;
			}
			set
			{
				if ( value != this.idleTimeBarColor )
				{
					this.idleTimeBarColor = value;

					// Only a repaint is needed; the color does not affect layout.
					this.Invalidate( );
					
					this.NotifyPropChange( PropertyIds.IdleTimeBarColor );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializeIdleTimeBarColor( ) 
		{
			return System.Drawing.Color.White != this.idleTimeBarColor;
		}

		/// <summary>
		/// Resets the property to its default value which is Color.White.
		/// </summary>
		[ EditorBrowsableAttribute( EditorBrowsableState.Advanced ) ]
		public void ResetIdleTimeBarColor( )
		{
			this.IdleTimeBarColor = System.Drawing.Color.White;
		}

			#endregion IdleTimeBarColor

			#region InViewColumns

		/// <summary>
		/// Collection of in-view columns.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public InViewColumnsCollection InViewColumns
		{
			get
			{
				if ( null == this.inViewColumns )
					this.inViewColumns = new InViewColumnsCollection( this );

				return this.inViewColumns;
			}
		}

			#endregion InViewColumns

			#region InViewColumnCount

		/// <summary>
		/// The # of in-view columns.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public int InViewColumnCount
		{
			get
			{
				// Uses the stored preferred width; GetInViewColumnCount is also called with other
				// widths.
				return this.GetInViewColumnCount( this.preferredColumnWidth );
			}
		}

		/// <summary>
		/// Works out how many columns fit on screen. Order of limits: preferred width (or
		/// PreferredInViewColumnCount when no width applies), then MinimumColumnWidth, then whole
		/// groups. Example: day area 600, PreferredColumnWidth 100, 10 logical columns gives 6;
		/// with MinimumColumnWidth 55 the cap is 600/55 = 10, so 6 stays.
		/// </summary>
		internal int GetInViewColumnCount( int preferredColWidth )
		{
			// Days times owners, so 3 days and 2 owners give 6 logical columns.
			int logicalColumnCount = this.LogicalColumnCount;

			int inViewColumnCount = logicalColumnCount;

			// Stays 0 before the handle exists or while initializing, which makes every
			// width-based branch below fall through to the count-based rules.
			int dayAreaWidth = 0;

			// The result is not used until the initialization process is complete.
			//
			if ( !this.initializing && this.IsHandleCreated )
				dayAreaWidth = this.DayAreaWidth;

			if ( preferredColWidth > 0 && dayAreaWidth > 0 )
			{
				// At least one column even when the preferred width is wider than the whole day
				// area, then no more than exist.
				inViewColumnCount = Math.Max( 1, dayAreaWidth / preferredColWidth );
				inViewColumnCount = Math.Min( inViewColumnCount, logicalColumnCount );
			}
			else if ( this.preferredInViewColumnCount > 0 )
				inViewColumnCount = Math.Min( this.preferredInViewColumnCount, logicalColumnCount );
			else
				inViewColumnCount = logicalColumnCount;

			if ( dayAreaWidth > 0 )
			{
				// The minimum width caps the count even when PreferredInViewColumnCount asks for
				// more. Example: width 200 and minimum 55 allow at most 3 columns.
				int maxInViewCount = dayAreaWidth / this.MinimumColumnWidth;
				maxInViewCount = Math.Max( 1, maxInViewCount );

				inViewColumnCount = Math.Min( maxInViewCount, inViewColumnCount );
			}

			// This check follows the width limits, which can raise the count to 1 on their own, so
			// an empty view must still report 0 here.
			if ( 0 == logicalColumnCount )
                return 0;

			// When columns do not scroll across groups, the count is trimmed to whole groups with
			// the same number of columns in each group.
			if ( ColumnScrollingResolved != DayViewColumnScrolling.ColumnsAcrossGroups &&
				DayViewGroupingStyle.NoGrouping != this.groupingStyle )
			{
				int logicalGroupCount = this.LogicalGroupCount;

				// the # of columns per owner
				//
				int columnsPerGroup = logicalColumnCount / logicalGroupCount;

				int inViewGroupCount;

				if ( this.preferredInViewGroupCount > 0 )
					inViewGroupCount = Math.Min( this.preferredInViewGroupCount, logicalGroupCount );
				else if ( preferredColWidth == 0 || dayAreaWidth == 0 )
				{
					if ( this.preferredInViewColumnCount > 0 )
					{
						// Rounds up so a partly requested group still counts. Example: 5 columns
						// with 2 per group gives 1 + 4/2 = 3 groups.
						inViewGroupCount = 1 + ( inViewColumnCount - 1 ) / columnsPerGroup;

						inViewGroupCount = Math.Min( inViewGroupCount, logicalGroupCount );
					}
					else
					{
						// Rounds down but keeps at least one group, so 3 columns with 2 per group
						// gives 1 group.
						inViewGroupCount = Math.Max( 1, inViewColumnCount / columnsPerGroup );
					}
				}
				else    // a standard case where PreferredColumnWidth is set
				{
					inViewGroupCount = Math.Max( 1, inViewColumnCount / columnsPerGroup );
				}

				// There can never be more groups than columns, because each group needs at least
				// one column.
				inViewGroupCount = Math.Min( inViewGroupCount, inViewColumnCount );

				if ( inViewGroupCount > 0 )
				{
					// Cuts the count back to what the groups can hold, then rounds down to a
					// multiple of the group count so each group shows the same number of columns.
					// Example: 7 columns, 3 groups of 4 gives min(7, 12) = 7, then 7/3*3 = 6, so 2
					// per group.
					inViewColumnCount = Math.Min( inViewColumnCount, columnsPerGroup * inViewGroupCount );

					inViewColumnCount = inViewColumnCount / inViewGroupCount;
					inViewColumnCount *= inViewGroupCount;
				}
			}

			return inViewColumnCount;
		}

			#endregion InViewColumnCount

			#region InViewGroupCount

		/// <summary>
		/// The # of in-view groups.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public int InViewGroupCount
		{
			get
			{
				if ( DayViewGroupingStyle.NoGrouping == this.groupingStyle )
					return 1;

				int logicalGroupCount = this.LogicalGroupCount;

				// A single owner is always one group.
				if ( logicalGroupCount < 2  )
					return 1;

				int logicalColumnCount = this.LogicalColumnCount;

				// the # of columns per owner
				//
				int columnsPerGroup = logicalColumnCount / logicalGroupCount;

				// This count is already trimmed by the width rules, so the group count below
				// follows the on-screen width.
				int inViewColumnCount = this.InViewColumnCount;

				if ( DayViewColumnScrolling.ColumnsAcrossGroups == this.ColumnScrollingResolved )
				{
					// Rounds up, so a group that is only partly in view still counts. Example: 5
					// columns with 2 per group gives 3 groups.
					int groupDivisor = Math.Max( 1, columnsPerGroup );
					return ( inViewColumnCount + groupDivisor - 1 ) / groupDivisor;
				}
				else
				{
					int inViewGroupCount;

					// Without a preferred count, every logical group is a candidate.
					if ( this.preferredInViewGroupCount > 0 )
						inViewGroupCount = Math.Min( this.preferredInViewGroupCount, logicalGroupCount );
					else
						inViewGroupCount = logicalGroupCount;

					// With one column per group, each in-view column is its own group.
					if ( columnsPerGroup < 2 )
						return inViewColumnCount;
					
					// A preferred group count is honoured only up to the number of in-view
					// columns.
					if ( this.preferredInViewGroupCount > 0 )
						return Math.Min( inViewGroupCount, inViewColumnCount );
					else
						return 1 + ( inViewColumnCount - 1 ) / columnsPerGroup;
				}
			}
		}

			#endregion InViewGroupCount

			#region KeyActionMappings

		/// <summary>
		/// Specifies the mapping between keystrokes and key actions. Use this property to customize behaviour of keys on UltraDayView.
		/// </summary>        
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraDayViewKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new UltraDayViewKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

			#endregion KeyActionMappings

			#region LogicalColumnCount

		/// <summary>
		/// The # of logical columns.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public int LogicalColumnCount
		{
			get
			{
				// Gives 0 when there are no visible days or no logical owners;
				// GetInViewColumnCount then returns 0.
				return this.VisibleDays.Count * this.LogicalOwnerCount;
			}
		}

			#endregion LogicalColumnCount

			#region MaximumVisibleDays

		/// <summary>
		/// Maximum # of visible days. Default value is 0.
		/// </summary>
		[ 			
			LocalizedCategory("LC_Appearance"),
			Description("Returns or sets the maximum # of visible days.")
		]
		public int MaximumVisibleDays 
		{
			get
			{
				return this.maximumVisibleDays;
			}
			set
			{
				if ( value != this.maximumVisibleDays )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					this.maximumVisibleDays = value;

					// The visible day set depends on this limit, so it is reloaded before the
					// column scrollbar is dirtied.
					this.ReloadVisibleDays( true, true );

					this.DirtyColumnGroupScrollbar( );

					this.NotifyPropChange( PropertyIds.MaximumVisibleDays );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializeMaximumVisibleDays( ) 
		{
			return this.maximumVisibleDays > 0;
		}

		/// <summary>
		/// Resets the property to its default value which is 0.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaximumVisibleDays ( )
		{
			// Goes through the setter, so the days reload and a notification is raised.
			this.MaximumVisibleDays = 0;
		}

			#endregion MaximumVisibleDays

			#region MaximumVisibleDaysResolved

		/// <summary>
		/// Resolved value of MaximumVisibleDays.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public int MaximumVisibleDaysResolved
		{
			get
			{
				// An explicit value always wins. Without one, grouping means no limit (0) and the
				// ungrouped default is 14 days.
				if ( this.maximumVisibleDays > 0 ) 
					return this.maximumVisibleDays;

				if ( DayViewGroupingStyle.NoGrouping != this.groupingStyle )
					return 0;

				const int defMaxVisibleDays = 14;
				return defMaxVisibleDays;
			}
		}
	
			#endregion MaximumVisibleDaysResolved

			#region MinimumColumnWidth

		/// <summary>
		/// Minimum column width. It's used when calculating # of in-view columns. Default value is 55.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_MinimumColumnWidth"),
			LocalizedCategory("LC_Appearance")
		]
		public int MinimumColumnWidth 
		{
			get
			{
				// Make sure that minimum column width includes the color bar of the time slot.
				//
				return Math.Max( this.minimumColumnWidth, TimeSlotUIElement.COLOR_BAR_WIDTH + 2 );
			}
			set
			{
				if ( value != this.minimumColumnWidth )
				{
					// Zero is rejected because GetInViewColumnCount divides the day area width by
					// this value.
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( );

					this.minimumColumnWidth = value;
					
					this.DirtyColumnGroupScrollbar( );

					this.NotifyPropChange( PropertyIds.MinimumColumnWidth );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializeMinimumColumnWidth( ) 
		{
			return this.minimumColumnWidth != DefaultMinimumColumnWidth;
		}

		/// <summary>
		/// Resets the property to its default value which is DefaultMinimumColumnWidth.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinimumColumnWidth( )
		{
			this.MinimumColumnWidth = DefaultMinimumColumnWidth;
		}

			#endregion MinimumColumnWidth

			#region MinimumVisibleTimeSlots

		/// <summary>
		/// The minimum number of visible items. Default value is 0.
		/// </summary>
		[ 			
			LocalizedDescription("LD_UltraDayView_P_MinimumVisibleTimeSlots"),
			LocalizedCategory("LC_Appearance"),
			DefaultValue( 0 )
		]
		public int MinimumVisibleTimeSlots
		{
			get
			{
				return this.minimumVisibleTimeSlots;
			}
			set
			{
				if ( this.minimumVisibleTimeSlots == value )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, "Value must be at least '0'" );

				// Skipped during component initialization, because TotalVisibleTimeSlots and the
				// area heights may not be valid yet; the value is still stored.
				if ( !this.isInitializingComponent )
				{
					// Number of minumum visible time slots should always be less than the total number
					// of time slots
					//
					if ( value > this.TotalVisibleTimeSlots ||
						 ( value < this.minimumVisibleTimeSlots &&
						   this.AllDayEventManager.AllDayEventAreaHeight > this.DayAreaHeight ) )
					{
						// Reset the calculations related to the time slot scroll bar.
						//
						this.ResetTimeSlotScrollbarMetrics( );
						this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
						this.dayHeaderHeightDirty = true;
						this.timeSlotHeightDirty = true;
						
						this.ControlUIElement.DirtyChildElements( );
					}
				}

				// Stored after the layout reset, so the heights are recomputed from this value on
				// the next layout pass.
				this.minimumVisibleTimeSlots = value;

				this.NotifyPropChange( PropertyIds.MinimumVisibleTimeSlots );
			}
		}

		private int MinimumVisibleTimeSlotsResolved
		{
			get
			{
				// The minimum visible time slots may be more than the total time slots.
				//
				if ( this.MinimumVisibleTimeSlots > this.TotalTimeSlots )
					return this.TotalTimeSlots;

				return this.MinimumVisibleTimeSlots;
			}
		}

			#endregion MinimumVisibleTimeSlots

			#region NonWorkingHourTimeSlotAppearance

		/// <summary>
		/// Provides access to the Appearance object for time slots that occur during non-working hours. Provides ability to set different.
		/// </summary>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			LocalizedDescription("LD_UltraDayView_P_NonWorkingHourTimeSlotAppearance"),
			LocalizedCategory("LC_Appearance")
		]
		public AppearanceBase NonWorkingHourTimeSlotAppearance 
		{
			get 
			{
				if ( null == this.nonWorkingHourTimeSlotAppearanceHolder ) 
				{
					this.nonWorkingHourTimeSlotAppearanceHolder = new AppearanceHolder();
					this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Make sure that the subobject has a valid list reference
				this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.Appearances;

				return  this.nonWorkingHourTimeSlotAppearanceHolder.Appearance;
			}
			set 
			{
				if ( null == this.nonWorkingHourTimeSlotAppearanceHolder || !this.nonWorkingHourTimeSlotAppearanceHolder.HasAppearance || value != this.nonWorkingHourTimeSlotAppearanceHolder.Appearance ) 
				{
					if ( null == this.nonWorkingHourTimeSlotAppearanceHolder )
					{
						this.nonWorkingHourTimeSlotAppearanceHolder = new AppearanceHolder();
						this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// Make sure that the subobject has a valid list reference
					this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.Appearances;

					this.nonWorkingHourTimeSlotAppearanceHolder.Appearance = value;
					this.Invalidate();
					this.NotifyPropChange( PropertyIds.NonWorkingHourTimeSlotAppearance );
				}
			}        
		}

		/// <summary>
		/// Determines if an object <see cref="Infragistics.Win.Appearance"/> has been assigned to the <see cref="NonWorkingHourTimeSlotAppearance" />.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns true if the an appearance object has been assigned to the <see cref="NonWorkingHourTimeSlotAppearance" />.
		/// Returns false if the <see cref="NonWorkingHourTimeSlotAppearance" /> object is working from an appearance object contained in its control's <see cref="Infragistics.Win.AppearanceCollection"/>.</p>
		/// </remarks>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		[ Browsable( false ) ]
		public bool HasNonWorkingHourTimeSlotAppearance
		{
			get 
			{
				return null != this.nonWorkingHourTimeSlotAppearanceHolder && this.nonWorkingHourTimeSlotAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the Appearances collection needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the properties of the collection have been changed.</returns>
		protected bool ShouldSerializeNonWorkingHourTimeSlotAppearance()
		{
			return this.HasNonWorkingHourTimeSlotAppearance && this.nonWorkingHourTimeSlotAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to be an empty appearance object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNonWorkingHourTimeSlotAppearance()
		{
			if ( this.HasNonWorkingHourTimeSlotAppearance )
				this.nonWorkingHourTimeSlotAppearanceHolder.Reset( );
		}

			#endregion NonWorkingHourTimeSlotAppearance

			#region PreferredColumnWidth

		/// <summary>
		/// The preferred width of the column. 0 to calculate automatically based on the client area width and in-view column count. Default value is 0.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_PreferredColumnWidth"),
			LocalizedCategory("LC_Behavior")
		]
		public int PreferredColumnWidth
		{
			get
			{
				return this.preferredColumnWidth;
			}
			set
			{
				if ( value != this.preferredColumnWidth )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					this.preferredColumnWidth = value;

					// Column count and width feed the column and group scrollbar, so it is dirtied
					// for the next layout.
					this.DirtyColumnGroupScrollbar( );

					this.NotifyPropChange( PropertyIds.PreferredColumnWidth );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializePreferredColumnWidth( ) 
		{
			return this.preferredColumnWidth != 0;
		}

		/// <summary>
		/// Resets the property to its default value which is 0.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPreferredColumnWidth( )
		{
			this.PreferredColumnWidth = 0;
		}

			#endregion PreferredColumnWidth
			
			#region PreferredInViewColumnCount

		/// <summary>
		/// The preferred number of in-view columns. Specific value should be put for this setting as it's ignored when PreferredColumnWidth is set. Default value is 0.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_PreferredInViewColumnCount"),
			LocalizedCategory("LC_Behavior")
		]
		public int PreferredInViewColumnCount
		{
			get
			{
				return this.preferredInViewColumnCount;
			}
			set
			{
				if ( value != this.preferredInViewColumnCount )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					this.preferredInViewColumnCount = value;

					this.DirtyColumnGroupScrollbar( );

					this.NotifyPropChange( PropertyIds.PreferredInViewColumnCount );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializePreferredInViewColumnCount() 
		{
			return this.preferredInViewColumnCount != 0;
		}

		/// <summary>
		/// Resets the property to its default value which is 0.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPreferredInViewColumnCount() 
		{
			this.PreferredInViewColumnCount = 0;
		}
		
			#endregion PreferredInViewColumnCount
			
			#region PreferredInViewGroupCount

		/// <summary>
		/// The preferred number of in-view groups. This doesn't apply when GroupingStyle is NoGrouping. Default value is 0.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_PreferredInViewGroupCount"),
			LocalizedCategory("LC_Behavior")
		]
		public int PreferredInViewGroupCount
		{
			get
			{
				return this.preferredInViewGroupCount;
			}
			set
			{
				if ( value != this.preferredInViewGroupCount )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					this.preferredInViewGroupCount = value;

					this.DirtyColumnGroupScrollbar( );

					this.NotifyPropChange( PropertyIds.PreferredInViewGroupCount );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializePreferredInViewGroupCount() 
		{
			return this.preferredInViewGroupCount != 0;
		}

		/// <summary>
		/// Resets the property to its default value which is 0.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPreferredInViewGroupCount() 
		{
			this.PreferredInViewGroupCount = 0;
		}
		
			#endregion PreferredInViewGroupCount

			#region SelectedVisibleDayAppearance

		/// <summary>
		/// Provides access to the Appearance object for time slots that belong to selected days.
		/// </summary>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			LocalizedDescription("LD_UltraDayView_P_SelectedVisibleDayAppearance"),
			LocalizedCategory("LC_Appearance")
		]
		public AppearanceBase SelectedVisibleDayAppearance 
		{
			get 
			{
				if ( null == this.selectedVisibleDayAppearanceHolder ) 
				{
					this.selectedVisibleDayAppearanceHolder = new AppearanceHolder();
					this.selectedVisibleDayAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Make sure that the subobject has a valid list reference
				this.selectedVisibleDayAppearanceHolder.Collection = this.Appearances;

				return  this.selectedVisibleDayAppearanceHolder.Appearance;
			}
			set 
			{
				if ( null == this.selectedVisibleDayAppearanceHolder || !this.selectedVisibleDayAppearanceHolder.HasAppearance || value != this.selectedVisibleDayAppearanceHolder.Appearance ) 
				{

					if ( null == this.selectedVisibleDayAppearanceHolder )
					{
						this.selectedVisibleDayAppearanceHolder = new AppearanceHolder();
						this.selectedVisibleDayAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// Make sure that the subobject has a valid list reference
					this.selectedVisibleDayAppearanceHolder.Collection = this.Appearances;


					this.selectedVisibleDayAppearanceHolder.Appearance = value;
					this.Invalidate();
					this.NotifyPropChange( PropertyIds.SelectedVisibleDayAppearance );
				}
			}        
		}

		/// <summary>
		/// Determines if an object <see cref="Infragistics.Win.Appearance"/> has been assigned to the <see cref="SelectedVisibleDayAppearance" />.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns true if the an appearance object has been assigned to the <see cref="SelectedVisibleDayAppearance" />.
		/// Returns false if the <see cref="SelectedVisibleDayAppearance" /> object is working from an appearance object contained in its control's <see cref="Infragistics.Win.AppearanceCollection"/>.</p>
		/// </remarks>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		[ Browsable( false ) ]
		public bool HasSelectedVisibleDayAppearance
		{
			get 
			{
				return null != this.selectedVisibleDayAppearanceHolder && this.selectedVisibleDayAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the Appearances collection needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the properties of the collection have been changed.</returns>
		protected bool ShouldSerializeSelectedVisibleDayAppearance()
		{
			return this.HasSelectedVisibleDayAppearance && this.selectedVisibleDayAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to be an empty appearance object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedVisibleDayAppearance()
		{
			if ( this.HasSelectedVisibleDayAppearance )
				this.selectedVisibleDayAppearanceHolder.Reset( );
		}

			#endregion SelectedVisibleDayAppearance

			#region SelectedTimeSlotAppearance

		/// <summary>
		/// Provides access to the Appearance object for time slots that are selected. Provides ability to set different.
		/// </summary>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			LocalizedDescription("LD_UltraDayView_P_SelectedTimeSlotAppearance"),
			LocalizedCategory("LC_Appearance")
		]
		public AppearanceBase SelectedTimeSlotAppearance 
		{
			get 
			{
				if ( null == this.selectedTimeSlotAppearanceHolder ) 
				{
					this.selectedTimeSlotAppearanceHolder = new AppearanceHolder();
					this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Make sure that the subobject has a valid list reference
				this.selectedTimeSlotAppearanceHolder.Collection = this.Appearances;

				return  this.selectedTimeSlotAppearanceHolder.Appearance;
			}
			set 
			{
				if ( null == this.selectedTimeSlotAppearanceHolder || !this.selectedTimeSlotAppearanceHolder.HasAppearance || value != this.selectedTimeSlotAppearanceHolder.Appearance ) 
				{

					if ( null == this.selectedTimeSlotAppearanceHolder ) 
					{
						this.selectedTimeSlotAppearanceHolder = new AppearanceHolder();
						this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// Make sure that the subobject has a valid list reference
					this.selectedTimeSlotAppearanceHolder.Collection = this.Appearances;

					this.selectedTimeSlotAppearanceHolder.Appearance = value;

					this.Invalidate();
					this.NotifyPropChange( PropertyIds.SelectedTimeSlotAppearance );
				}
			}        
		}

		/// <summary>
		/// Determines if an object <see cref="Infragistics.Win.Appearance"/> has been assigned to the <see cref="SelectedTimeSlotAppearance" />.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns true if the an appearance object has been assigned to the <see cref="SelectedTimeSlotAppearance" />.
		/// Returns false if the <see cref="SelectedTimeSlotAppearance" /> object is working from an appearance object contained in its control's <see cref="Infragistics.Win.AppearanceCollection"/>.</p>
		/// </remarks>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		[ Browsable( false ) ]
		public bool HasSelectedTimeSlotAppearance
		{
			get 
			{
				return null != this.selectedTimeSlotAppearanceHolder && this.selectedTimeSlotAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the Appearances collection needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the properties of the collection have been changed.</returns>
		protected bool ShouldSerializeSelectedTimeSlotAppearance()
		{
			return this.HasSelectedTimeSlotAppearance && this.selectedTimeSlotAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to be an empty appearance object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedTimeSlotAppearance()
		{
			if ( this.HasSelectedTimeSlotAppearance )
				this.selectedTimeSlotAppearanceHolder.Reset( );
		}

			#endregion SelectedTimeSlotAppearance

			#region SelectedTimeSlotRange

		/// <summary>
		/// Returns a SelectedTimeSlotRange object that represents the current range of time slots selected.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public SelectedTimeSlotRange SelectedTimeSlotRange
		{
			get
			{
				// generate a default SelectedTimeSlotRange
				// the default is the first time slot of the first visible day
				// to the last time slot of the last visible day
				if ( null == this.selectedTimeSlotRange )
					this.SetDefaultSelectedTimeSlotRange( );

				return this.selectedTimeSlotRange;
			}
		}

			#endregion SelectedTimeSlotRange

			#region SelectedVisibleDays

		/// <summary>
		/// Specifies the collection of the currently selected days.
		/// </summary>
		[ 
			LocalizedDescription("LD_UltraDayView_P_SelectedVisibleDays"),
			LocalizedCategory("LC_Misc")
		]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public VisibleDaysCollection SelectedVisibleDays
		{
			get
			{
				if ( null == this.selectedVisibleDays )
					this.selectedVisibleDays = new VisibleDaysCollection( this );

				return this.selectedVisibleDays;
			}
		}

			#endregion SelectedVisibleDays

			#region ShowOwnerHeader

		/// <summary>
		/// Determines whether the header with owner caption is shown for the grouping styles. Default value is 'Default'.
		/// </summary>
		[ 
			LocalizedDescription("LD_P_ShowOwnerHeader"),
			LocalizedCategory("LC_Appearance")
		]
		public DefaultableBoolean ShowOwnerHeader 
		{
			get
			{
				return this.showOwnerHeader;
			}
			set
			{
				if ( value != this.showOwnerHeader )
				{
					// Verify the enum value
					//
					if ( !System.Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new ArgumentOutOfRangeException( "ShowOwnerHeader" );

					this.showOwnerHeader = value;

					// Dirty the child elements.
					//
					this.ControlUIElement.DirtyChildElements( );
					
					this.NotifyPropChange( PropertyIds.ShowOwnerHeader );
				}
			}
		}

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the property has been changed.</returns>
		protected bool ShouldSerializeShowOwnerHeader( ) 
		{
			return this.showOwnerHeader != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value which is DefaultableBoolean.Default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowOwnerHeader( )
		{
			this.ShowOwnerHeader = DefaultableBoolean.Default;
		}

			#endregion ShowOwnerHeader

			#region ShowOwnerHeaderResolved

		/// <summary>
		/// Resolved value for ShowOwnerHeader. The ShowOwnerHeader property can be set to 
		/// DefaultableBoolean.Default in which case based on the context the appropriate value
		/// to use will be resolved and returned when this property is queried.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool ShowOwnerHeaderResolved
		{
			get
			{
				// With no grouping there are no owners to caption, so the header is hidden
				// whatever is set.
				if ( DayViewGroupingStyle.NoGrouping == this.groupingStyle )
					return false;

				switch ( this.showOwnerHeader )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					// Default resolves to shown when grouping is on.
					default:
						return true;
				}
			}
		}

			#endregion ShowOwnerHeaderResolved

			#region TimeSlotDescriptorAppearance

		/// <summary>
		/// Provides access to the Appearance object for the time slot descriptors. Provides ability to set different.
		/// </summary>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraDayView_P_TimeSlotDescriptorAppearance")
		]
		public AppearanceBase TimeSlotDescriptorAppearance 
		{
			get 
			{
				if ( null == this.timeSlotDescriptorAppearanceHolder ) 
				{
					this.timeSlotDescriptorAppearanceHolder = new AppearanceHolder();
					this.timeSlotDescriptorAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Make sure that the subobject has a valid list reference
				this.timeSlotDescriptorAppearanceHolder.Collection = this.Appearances;

				return  this.timeSlotDescriptorAppearanceHolder.Appearance;
			}
			set 
			{
				if ( null == this.timeSlotDescriptorAppearanceHolder || !this.timeSlotDescriptorAppearanceHolder.HasAppearance || value != this.timeSlotDescriptorAppearanceHolder.Appearance ) 
				{

					if ( null == this.timeSlotDescriptorAppearanceHolder ) 
					{
						this.timeSlotDescriptorAppearanceHolder = new AppearanceHolder();
						this.timeSlotDescriptorAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// Make sure that the subobject has a valid list reference
					this.timeSlotDescriptorAppearanceHolder.Collection = this.Appearances;

					this.timeSlotDescriptorAppearanceHolder.Appearance = value;
					this.Invalidate();
					this.NotifyPropChange( PropertyIds.TimeSlotDescriptorAppearance );
				}
			}        
		}

		/// <summary>
		/// Determines if an object <see cref="Infragistics.Win.Appearance"/> has been assigned to the <see cref="TimeSlotDescriptorAppearance" />.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns true if the an appearance object has been assigned to the <see cref="TimeSlotDescriptorAppearance" />.
		/// Returns false if the <see cref="TimeSlotDescriptorAppearance" /> object is working from an appearance object contained in its control's <see cref="Infragistics.Win.AppearanceCollection"/>.</p>
		/// </remarks>
		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		[ Browsable( false ) ]
		public bool HasTimeSlotDescriptorAppearance
		{
			get 
			{
				return null != this.timeSlotDescriptorAppearanceHolder && this.timeSlotDescriptorAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the Appearances collection needs to be serialized.
		/// </summary>
		/// <returns>Returns true if the properties of the collection have been changed.</returns>
		protected bool ShouldSerializeTimeSlotDescriptorAppearance()
		{
			return this.HasTimeSlotDescriptorAppearance && this.timeSlotDescriptorAppearanceHolder.ShouldSerialize();
		}

			#endregion TimeSlotDescriptorAppearance

		#endregion Properties			
    } 
	#endregion UltraDayView Class
}
