using System;
using System.ComponentModel;

// Disable missing xml doc comment warnings
#pragma warning disable 1591

// Suppress warnings about deprecated members
#pragma warning disable 618

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Provides information about the state of the progress bar.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ProgressBarInfo : SubObjectBase, IProgressBarInfo
	{
		/// <summary>
		/// Default value of the <see cref="Minimum"/> property.
		/// </summary>
		private const int MinimumDefault = 0;
		
		/// <summary>
		/// Default value of the <see cref="Maximum"/> property.
		/// </summary>
		private const int MaximumDefault = 100;
		
		/// <summary>
		/// Default value of the <see cref="Value"/> property.
		/// </summary>
		private const int ValueDefault = 0;
		
		/// <summary>
		/// Default value of the <see cref="Style"/> property.
		/// </summary>
		private const ProgressBarStyle StyleDefault = ProgressBarStyle.Standard;
		
		/// <summary>
		/// Default value of the <see cref="ShowLabel"/> property.
		/// </summary>
		private const bool ShowLabelDefault = true;

		#region Private Vars

		private int minimum = MinimumDefault;
		private int maximum = MaximumDefault;
		private AppearanceHolder appearanceHolder = null;
		private AppearanceHolder fillAppearanceHolder = null;
		private int progressValue = ValueDefault;
		private ProgressBarStyle style = ProgressBarStyle.Standard;
		private AppearancesCollection appearances = null;
		/// <summary>
		/// The literal "[Formatted]" is the default label. ShouldSerialize and Reset compare
		/// against the same literal, so all three must change together.
		/// </summary>
		private string label = "[Formatted]";
		/// <summary>
		/// "P0" is the standard .NET percent format with no decimals. For example, 0.5 shows as "50
		/// %" in the current culture's form.
		/// </summary>
		private string percentFormat = "P0";
		private bool showLabel = true;
        
		// A value of -1 indicates that the segment width of the appearance is used
		private int segmentWidth = -1;

		private IFormatProvider formatInfo	= null;
		
		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Constructor for ProgressBarInfo class.
		/// </summary>
		public ProgressBarInfo()
		{
		}
		#endregion //Constructor

		#region Minimum

		/// <summary>
		/// Gets or sets the lowest value the progress bar can display. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the smallest value that the <see cref="Value"/> property can be. It is used in conjunction with the <see cref="Maximum"/> property to determine the <see cref="UltraProgressBar.Value"/> of the <see cref="UltraProgressBar"/>. For example, if the <b>Maximum</b> is 100 and the <b>Minimum</b> is 0, and the speed of your computer connection is 50, then 50% of the progress bar would be filled with the <see cref="FillAppearance"/>.</p>
		/// <seealso cref="PercentFormat"/> <seealso cref="Label"/>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Minimum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( MinimumDefault )]
		public int Minimum
		{
			get	{ return this.minimum;}
			set	
			{
				if ( this.minimum == value )
					return;

				// This keeps Minimum <= Value <= Maximum. Minimum is stored before Value is
				// raised, so the Value setter's range check passes. The Value change is notified
				// before the Minimum change.
				if ( value > this.maximum )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_21") );

				this.minimum = value;

				if ( this.progressValue < value )
					this.Value = value;

				this.NotifyPropChange( ProgressBarPropertyIds.Minimum );
			}
		}
		#endregion //Minimum

		#region Maximum

		/// <summary>
		/// Gets or sets the highest value the progress bar can diplay.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the largest value that the <see cref="Value"/> property can be. It is used in conjunction with the <see cref="Minimum"/> property to determine the <see cref="UltraProgressBar.Value"/> of the progress bar. </p>
		/// <seealso cref="PercentFormat"/>  <seealso cref="Label"/>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Maximum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( MaximumDefault )]
		public int Maximum
		{
			get	{ return this.maximum; }
			set	
			{
				if ( this.maximum == value )
					return;

				// This mirrors Minimum. Value is pulled down to the new maximum first, and then
				// Maximum is notified.
				if ( value < this.minimum )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_22") );

				this.maximum = value;

				if ( this.progressValue > value )
					this.Value = value;

				this.NotifyPropChange( ProgressBarPropertyIds.Maximum );
			}
		}
		#endregion //Maximum
	
		#region Appearance
        
		/// <summary>
		/// Determines the appearance of the progress bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to make changes to the color, font and style of the progess bar. Use <see cref="FillAppearance"/> to make changes to the look of the bar that is filled in as the progresss bar progresses.</p>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();

					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is re-pointed at the current appearances collection on every read, so
				// a collection supplied later by InitAppearances is used.
				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}
		
			set
			{
				// Assigning the same appearance that is already set does nothing and sends no
				// notification.
				if ( this.appearanceHolder == null || 
					 this.appearanceHolder.HasAppearance == false ||
					 value != this.appearanceHolder.Appearance )                
				{
					// get the instance
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();

						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
                    
					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( ProgressBarPropertyIds.Appearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if the Appearance property has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder == null? false : this.appearanceHolder.HasAppearance;
			}            
		}

		/// <summary>
		/// Returns true if  contents of .<see cref="Appearance"/> should be persisted
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the Appearance property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetAppearance()
		{
			if ( true == this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ProgressBarPropertyIds.Appearance );
			}
		}

		#endregion //Appearance
		
		#region FillAppearance
        
		/// <summary>
		/// Determines the appearance of the progress bar as it fills in.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to make changes to the look of the progress bar as it fills in according to the <see cref="UltraProgressBar.Value"/>. Use <see cref="Appearance"/> for changes to the progress bar that do not involve the filled in area.</p> 
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_FillAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase FillAppearance
		{
			get
			{
				if ( this.fillAppearanceHolder == null )
				{
					this.fillAppearanceHolder = new AppearanceHolder();

					this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.fillAppearanceHolder.Collection = this.appearances;

				return this.fillAppearanceHolder.Appearance;
			}
		
			set
			{
				if ( this.fillAppearanceHolder == null || 
					this.fillAppearanceHolder.HasAppearance == false ||
					value != this.fillAppearanceHolder.Appearance )                
				{
					// get the instance
					if ( this.fillAppearanceHolder == null )
					{
						this.fillAppearanceHolder = new AppearanceHolder();

						this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
                    
					this.fillAppearanceHolder.Collection = this.appearances;
					this.fillAppearanceHolder.Appearance = value;
					this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if the FillAppearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		public bool HasFillAppearance
		{
			get
			{
				return this.fillAppearanceHolder == null? false : this.fillAppearanceHolder.HasAppearance;
			}            
		}

		/// <summary>
		/// Returns true if  contents of .<see cref="FillAppearance"/> should be persisted
		/// </summary>
		protected bool ShouldSerializeFillAppearance()
		{
			return this.HasFillAppearance && this.fillAppearanceHolder.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the FillAppearance property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetFillAppearance()
		{
			if ( true == this.HasFillAppearance )
			{
				this.fillAppearanceHolder.Reset();
				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
			}
		}
		#endregion //FillAppearance

		#region Value
		/// <summary>
		/// Gets or sets the current position of the progress bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is the current value of the progress bar. It is used in conjunction with <see cref="Minimum"/> and <see cref="Maximum"/> to show the <see cref="FillAppearance"/> at the correct percentage fill level.</p>
		/// </remarks>
		/// <seealso cref="Minimum"/> <seealso cref="Maximum"/> <seealso cref="PercentFormat"/> <seealso cref="Label"/>
		[LocalizedDescription("LD_ProgressBarInfo_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( ValueDefault )]
		public int Value
		{
			get	{ return this.progressValue; }
			set	
			{
				if ( this.progressValue == value )
					return;

				// Out-of-range values throw rather than being clamped. Change Minimum or Maximum
				// first if the value has to move outside the current range.
				if ( value < this.minimum || value > this.maximum )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_23") );

				this.progressValue = value;

				this.NotifyPropChange( ProgressBarPropertyIds.Value );
			}
		}
		#endregion //Value

		#region Style
		/// <summary>
		/// Determines the style of the progress bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this proprty to change the look and feel of the progress bar.</p>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( StyleDefault )]
		public ProgressBarStyle Style
		{
			get	{ return this.style; }
			set	
			{
				if ( value == this.style )
					return;

				// Values cast from integers that are not ProgressBarStyle members are rejected.
				if ( !Enum.IsDefined( typeof( ProgressBarStyle), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( ProgressBarStyle) );

				this.style = value;

				this.NotifyPropChange( ProgressBarPropertyIds.Style );
			}
		}
		#endregion //Style

		#region Label

		/// <summary>
		/// Gets or sets the descriptive text of the progress bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is in addition to and underneath the value that you've set to display as a percentage.</p>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Label")]
		[LocalizedCategory("LC_Appearance")]
		[Localizable(true)]
		[DefaultValue( "[Formatted]" )]
		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				if ( this.label == value )
					return;

				// A null label is stored as an empty string, so the getter never returns null.
				if ( value == null ) 
					this.label = string.Empty;
				else			
					this.label = value;

				this.NotifyPropChange( ProgressBarPropertyIds.Label );
			}
		}
		#endregion //Label

		#region PercentFormat

		/// <summary>
		/// Defines the format that is used to display the percentage of completion for the progress bar.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_PercentFormat")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( "P0" )]
		[Localizable(true)]
		public string PercentFormat
		{
			get
			{
				return this.percentFormat;
			}
			set
			{
				if ( this.percentFormat == value ) 
					return;

				// No check is made here. A null or empty format is stored as given.
				this.percentFormat = value;

				this.NotifyPropChange( ProgressBarPropertyIds.PercentFormat );
			}
		}
		#endregion // PercentFormat
		
		#region ShowLabel

		/// <summary>
		/// Indicates whether the descriptive <see cref="Label"/> text should be displayed.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_ShowLabel")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( true )]
		public bool ShowLabel
		{
			get	{ return this.showLabel; }
			set	
			{
				if ( this.showLabel == value )
					return;

				this.showLabel = value;

				this.NotifyPropChange( ProgressBarPropertyIds.ShowLabel );
			}
		}

		#endregion // ShowLabel
        
		#region SegmentWidth

		/// <summary>
		/// Gets or sets how many pixels wide each segment should be when using a Segmented progress bar
		/// </summary>
		/// <remarks>
		/// <p class="body">Whether the progress bar is horizontal or vertical determines how many pixels wide or tall each segment will be.</p>
		/// <p class="body">If the <b>SegmentWidth</b> is set to a negative number, the progress bar's appearance's <see cref="AppearanceBase.DefaultableIntegerNonNegative.Value">SegmentWidth value</see> will be used instead.</p>
		/// </remarks>
		/// <seealso cref="Style"/>
		/// <seealso cref="ProgressBarStyle"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="AppearanceBase.SegmentWidth"/>
		[DefaultValue( -1 )]
		[Description("Determines the width of the segments in a Segmented style progress bar.")]
		[Category("Appearance")]
		public int SegmentWidth
		{
			get { return this.segmentWidth; }

			set
			{
				if (this.segmentWidth == value)
					return;

				this.segmentWidth = value;

				this.NotifyPropChange(ProgressBarPropertyIds.SegmentWidth);
			}
		}

		#endregion // SegmentWidth

		#region FormatInfo

		// IMPORTANT! This property is exposed via the IUltraProgressBarInfo interface.
		// RunTime Only. 
		internal IFormatProvider FormatInfo
		{
			get { return this.formatInfo; }
			set { this.formatInfo = value; }
		}

		#endregion //FormatInfo

		#region ProgressBarInfo protoected/internal Methods
		
		// IMPORTANT! This method is called by UltraProgressBar control.
		//
		internal protected void InitAppearances( AppearancesCollection appearances )
		{
			// Existing holders are re-pointed at once. Holders created later pick the collection
			// up in the Appearance and FillAppearance getters.
			this.appearances = appearances;

			if ( null != this.fillAppearanceHolder )
				this.fillAppearanceHolder.Collection = appearances;

			if ( null != this.appearanceHolder )
				this.appearanceHolder.Collection = appearances;
		}

		#endregion //ProgressBarInfo protoected/internal Methods

		#region OnDispose
		/// <summary>
		/// Called when subobject is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.HasFillAppearance )
			{
				this.fillAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.fillAppearanceHolder = null;
			}

			base.OnDispose ();
		}
		#endregion //OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a notification is received from a sub object that one of its properties has changed.
		/// </summary>
		/// <param name="propChangeInfo">Object containing information what was changed and who changed it.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Changes from either appearance are passed on under that property's id, with the
			// original change info attached. Other sources go only to the base handler.
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( ProgressBarPropertyIds.Appearance, propChangeInfo );
			else if ( this.HasFillAppearance && propChangeInfo.Source == this.fillAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance, propChangeInfo );

			base.OnSubObjectPropChanged( propChangeInfo );
		}
		#endregion //OnSubObjectPropChanged

		#region ShouldSerialize

		/// <summary>
		/// returns true if this object needs to be serialized.
		/// </summary>
		/// <returns>returns true if anything needs to be serialized.</returns>
		public bool ShouldSerialize()
		{
			// Every property is compared with its default. One difference is enough to serialize
			// the object. The trailing false only ends the chain.
			return this.Minimum != MinimumDefault ||
						this.Maximum != MaximumDefault ||
						this.ShouldSerializeAppearance()  ||
						this.ShouldSerializeFillAppearance()  ||
						this.Value != ValueDefault ||
						this.Style != StyleDefault  ||
						"[Formatted]" != this.Label  ||
						"P0" != this.PercentFormat  ||
						this.ShowLabel != ShowLabelDefault ||
						this.SegmentWidth != -1 ||
						false;
		}

		#endregion //ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all of the values to defaults.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void Reset()
		{
			// Minimum is reset before Maximum and Value, because each setter checks against the
			// current bounds.
			this.Minimum = ProgressBarInfo.MinimumDefault;
			this.Maximum = ProgressBarInfo.MaximumDefault;
			this.ResetAppearance();
			this.ResetFillAppearance();
			this.Value = ProgressBarInfo.ValueDefault;
			this.Style = ProgressBarInfo.StyleDefault;
			this.Label = "[Formatted]";
			this.PercentFormat = "P0";
			this.ShowLabel = ProgressBarInfo.ShowLabelDefault;
			this.SegmentWidth = -1;
		}

		#endregion //Reset

		#region ToString

		/// <summary>
		/// Returns a string description of the object.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "ProgressBarInfo [{0}], Min = {1}, Max = {2}", this.Style, this.Minimum, this.Maximum	);
		}
		#endregion //ToString
        
		/// <summary>
		/// Within the status bar the progress bar is always horizontal and draws no border of its
		/// own.
		/// </summary>
		System.Windows.Forms.Orientation IProgressBarInfo.Orientation { get { return System.Windows.Forms.Orientation.Horizontal; } }

		UIElementBorderStyle IProgressBarInfo.BorderStyle { get { return UIElementBorderStyle.None; } }

		void IProgressBarInfo.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The appearance is resolved by the shared progress bar logic, using this object as
			// the info source.
			UltraProgressBarBase.ResolveAppearance( this as IProgressBarInfo, ref appearance, ref requestedProps );
		}

		void IProgressBarInfo.ResolveFillAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraProgressBarBase.ResolveFillAppearance( this as IProgressBarInfo, ref appearance, ref requestedProps );
		}

		IFormatProvider IProgressBarInfo.FormatInfo { get { return this.FormatInfo; } }

		int IProgressBarInfo.SegmentWidth { get { return this.SegmentWidth; } }

		AppearanceBase IProgressBarInfo.Appearance { get { return this.Appearance; } }
		AppearanceBase IProgressBarInfo.FillAppearance { get { return this.FillAppearance; } }
		string IProgressBarInfo.Label { get { return this.Label; } }
		int IProgressBarInfo.Maximum { get { return this.Maximum; } }
		int IProgressBarInfo.Minimum { get { return this.Minimum; } }
		string IProgressBarInfo.PercentFormat { get { return this.PercentFormat; } }
		bool IProgressBarInfo.ShowLabel { get { return this.ShowLabel; } }
		ProgressBarStyle IProgressBarInfo.Style { get { return this.Style; } }
		int IProgressBarInfo.Value { get { return this.Value; } }
	}
}
