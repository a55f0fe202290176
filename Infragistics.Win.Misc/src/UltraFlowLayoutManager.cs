#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc.Design;
using Infragistics.Shared;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Component used to position child controls of an associated container control
	/// using a flow layout algorithm.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>UltraFlowLayoutManager</b> may be used to arrange positioned child controls within the associated parent container 
	/// control. If the <see cref="Orientation"/> property is set to <b>Vertical</b> the the layout manager will arranges 
	/// the controls vertically. If the <see cref="Orientation"/> property is set to <b>Horizontal</b> the controls will be 
	/// arranged horizontally. The <see cref="Alignment"/> property may be used to control how the controls are positioned within 
	/// a line with respect to the <see cref="Orientation"/>. The <see cref="WrapItems"/> property may be used to control whether 
	/// the arranged controls are wrapped to the next line when there is insufficient space.
	/// The <see cref="HorizontalGap"/> and <see cref="VerticalGap"/> properties may be used to specify the number of blank pixels 
	/// between controls.
	/// </para>
	/// </remarks>
	/// <example>
	/// <para class="body">This example demonstrates how to use a UltraFlowLayoutManager as a layout component</para>
    /// <code>
	/// 
	/// UltraFlowLayoutManager theFlowLayoutManager;
	/// public UltraFlowLayoutForm() : base()
	/// {
	/// 	InitializeComponent();
	/// 	this.theFlowLayoutManager = new UltraFlowLayoutManager();
	/// 
	/// 	this.theFlowLayoutManager.ContainerControl = this.panel1;
	/// 	this.theFlowLayoutManager.Orientation = Orientation.Vertical;
	/// 	this.theFlowLayoutManager.Alignment = FlowLayoutAlignment.Far;   
	/// 	this.theFlowLayoutManager.WrapItems = true;
	/// }
	/// </code> 
	/// </example>
    [ToolboxBitmap(typeof(Infragistics.Win.Misc.UltraFlowLayoutManager), "Layout.UltraFlowLayoutManager.bmp")]
	[UltraLicense("UltraFlowLayoutManager")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public class UltraFlowLayoutManager : ControlLayoutManagerBase, IUltraLicensedComponent 
	{
		#region Constants
		/// <summary>
		/// These defaults must match the DefaultValue attributes below. The designer uses those
		/// attributes to decide what to serialize and what Reset restores.
		/// </summary>
		private const int HorizontalGapDefault = 5;
		private const int VerticalGapDefault = 5;
		private const FlowLayoutAlignment AlignmentDefault = FlowLayoutAlignment.Near;
		private const bool WrapItemsDefault = true;
		#endregion //Constants

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraFlowLayoutManager">UltraFlowLayoutManager</see> class.
		/// </summary>
		public UltraFlowLayoutManager() : this(null)
		{
		}

        private UltraLicense license = null;

        /// <summary>
		/// Initializes a new instance of the <see cref="UltraFlowLayoutManager">UltraFlowLayoutManager</see> class.
		/// </summary>
		public UltraFlowLayoutManager(System.ComponentModel.IContainer container) : base(container)
		{
            try
            {
                // A FileNotFoundException during validation is swallowed, which leaves license
                // null rather than failing construction.
                this.license = LicenseManager.Validate(typeof(UltraFlowLayoutManager), this as UltraFlowLayoutManager) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }
	        
		}
		#endregion //Constructors	

		#region Properties

		#region Public
		/// <summary>
		/// This is non-null only because CreateLayoutManager returns a FlowLayoutManager. Changing
		/// that override would break every property below.
		/// </summary>
		private Infragistics.Win.Layout.FlowLayoutManager FlowLayoutManager
		{
			get
			{
				return this.LayoutManager as Infragistics.Win.Layout.FlowLayoutManager;
			}
		}

		/// <summary>
		/// Returns or sets a value indicating how the layout will position the controls contained within the parent
		/// container control.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns or sets the orientation that controls are positioned within the parent container control. If this property is 
		/// set to <b>Vertical</b> then controls are arranged vertically. In this case, the <see cref="Alignment"/> property may be used 
		/// to control how the controls are positioned within a line with respect to the <see cref="Orientation"/>. If this property is 
		/// set to <b>Horizontal</b>, then controls are arranged horizontally. Again, the <see cref="Alignment"/> property may be used 
		/// to control how the controls are positioned within a line with respect to the <see cref="Orientation"/>. Default value is <b>Horizontal</b>.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">This example controls the orientation of the layout and alignment</para>
		/// <code>
		/// UltraFlowLayoutManager theFlowLayoutManager;
		///	this.theFlowLayoutManager.Orientation = Orientation.Vertical;
		///	this.theFlowLayoutManager.Alignment = FlowLayoutAlignment.Far;     
		///	this.theFlowLayoutManager.WrapItems = true;
		/// </code> 
		/// </example>
		[LocalizedDescription("LD_UltraFlowLayoutManager_P_Orientation")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(Orientation.Horizontal)]
		public System.Windows.Forms.Orientation Orientation 
		{
			get
			{
				// The inner manager keeps only a bool, so any value other than Vertical reads back
				// as Horizontal.
				if( this.FlowLayoutManager.Vertical == true)
					return System.Windows.Forms.Orientation.Vertical;
				else
					return System.Windows.Forms.Orientation.Horizontal;
			}
			set
			{	
                // Any value other than Vertical is stored as horizontal. The indented
                // PerformLayout below is not part of the else branch and runs in both cases.
                if (value == Orientation.Vertical)
				    this.FlowLayoutManager.Vertical = true;
                else
                    this.FlowLayoutManager.Vertical = false;

                    // The layout is redone before the change is announced, so listeners see the
                    // control positions that match the new value.
                    this.PerformLayout(true);
				
				// The property change is raised after layout so the designer can record it and
				// serialize the new value.
				this.NotifyPropChange(ControlLayoutManagerPropertyIds.Orientation);
			}
		}

		/// <summary>
		/// Returns or sets a value indicating the gap, in pixels, that will be automatically maintained between items to the left and right.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns or sets the number of unused pixels that will be maintained between controls within the same line along
		/// the horizontal axis. This property is analogous to the left and right margins of a paragraph of text. Default value is <b>5</b>.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">This example controls the horizontal gap of unused space to 10 pixels between positioned controls within a given line</para>
		/// <code>
		/// UltraFlowLayoutManager theFlowLayoutManager;
		///	this.theFlowLayoutManager.HorizontalGap = 10;
		/// </code> 
		/// </example>
		[LocalizedDescription("LD_UltraFlowLayoutManager_P_HorizontalGap")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(HorizontalGapDefault)]
		public int HorizontalGap 
		{
			get
			{
				return this.FlowLayoutManager.HorizontalGap;
			}
			set
			{
                // The value is passed through unchecked. Any range rules are the inner
                // FlowLayoutManager's concern.
                this.FlowLayoutManager.HorizontalGap = value;
				
                this.PerformLayout(true);

				this.NotifyPropChange(ControlLayoutManagerPropertyIds.HorizontalGap);
			}
		}

		/// <summary>
		/// Returns or sets a value indicating the gap, in pixels, that will be automatically maintained between items along the top and bottom.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns or sets the number of unused pixels that will be maintained between controls within the same line along the vertical 
		/// axis. This property is the analogous to the top and bottom margins of a paragraph of text. Default value is <b>5</b>.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">This example sets the vertical gap in pixels between controls in the positioned line of controls</para>
		/// <code>
		/// UltraFlowLayoutManager theFlowLayoutManager;
		///	this.theFlowLayoutManager.VerticalGap = 10;
		/// </code> 
		/// </example>
		[LocalizedDescription("LD_UltraFlowLayoutManager_P_VerticalGap")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(VerticalGapDefault)]
		public int VerticalGap 
		{
			get
			{
				return this.FlowLayoutManager.VerticalGap;
			}
			set
			{
                // The value is passed through unchecked, as with HorizontalGap.
                this.FlowLayoutManager.VerticalGap = value;
				
                this.PerformLayout(true);

				this.NotifyPropChange(ControlLayoutManagerPropertyIds.VerticalGap);
			}
		}

		/// <summary>
		/// Returns or sets a value indicating the alignment of the items within a line with respect to the Orientation.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns or sets how the controls will be aligned within a positioned given line of controls with respect to the <see cref="Orientation"/> 
		/// of the layout manager. For example, if the orientation is set to <b>Vertical</b> the a <b>Near</b> alignment designates the top of the 
		/// line and a <b>Far</b> alignment designates the bottom of the line. Likewise, if the orientation is set to <b>Horizontal</b> the a 
		/// <b>Near</b> alignment designates the left side of the line and a <b>Far</b> alignment designates the right side of the line. Default value 
		/// is <b>Near</b>.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">This example controls the orientation as well as the alignment of items within a given line of controls</para>
		/// <code>
		/// UltraFlowLayoutManager theFlowLayoutManager;
		///	this.theFlowLayoutManager.Orientation = Orientation.Vertical;
		///	this.theFlowLayoutManager.Alignment = FlowLayoutAlignment.Far;     
		///	this.theFlowLayoutManager.WrapItems = true;
		/// </code> 
		/// </example>
		[LocalizedDescription("LD_UltraFlowLayoutManager_P_Alignment")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(AlignmentDefault)]
		public FlowLayoutAlignment Alignment 
		{
			get
			{
				return this.FlowLayoutManager.Alignment;
			}
			set
			{
				// Alignment is measured along the Orientation axis. Near means left when
				// horizontal and top when vertical.
				this.FlowLayoutManager.Alignment = value;
				
                this.PerformLayout(true);

				this.NotifyPropChange(ControlLayoutManagerPropertyIds.Alignment);
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the layout manager will automatically wrap items to the next line when necessary.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns or sets whether the layout manager will automatically wrap controls to the next available line if there is insufficient 
		/// space remaining on the current line. Default value is <b>True</b>.
		/// </para>
		/// </remarks>
		/// <example>
		/// <para class="body">This example turns off wrapping of the controls.</para> 
        /// <code>
		/// UltraFlowLayoutManager theFlowLayoutManager;
        ///	this.theFlowLayoutManager.WrapItems = false;
		/// </code> 
		/// </example>
		[LocalizedDescription("LD_UltraFlowLayoutManager_P_WrapItems")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(WrapItemsDefault)]
		public bool WrapItems 
		{
			get
			{
                return this.FlowLayoutManager.WrapItems;
			}
			set
			{
                // Setting this to false keeps all items on one line even when they overflow the
                // container.
                this.FlowLayoutManager.WrapItems = value;
				
                this.PerformLayout(true);

				this.NotifyPropChange(ControlLayoutManagerPropertyIds.WrapItems);
			}
		}

		#endregion //Public

		#endregion //Properties		

		#region Methods
		#region Public
		/// <summary>
		/// Creates a new Layout Manager
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.Win.Layout.LayoutManagerBase CreateLayoutManager()
		{
			// Each component creates its own FlowLayoutManager. The FlowLayoutManager property
			// casts back to this type.
			return new Infragistics.Win.Layout.FlowLayoutManager();
		}

		#endregion //Public

		#region Protected/Internal

		#region InitializeConstraint
		/// <summary>
		/// Called when the constraint for a ControlItem needs to be
		/// initialized.
		/// </summary>
		protected override void InitializeConstraint(ControlLayoutItem cli)
		{
            // The FlowLayout manager will 'inherit' the LayoutAppearance of the container.
            // so no need to assign a constraint to our control layout item.
		}
		#endregion //InitializeConstraint

		#endregion //Protected/Internal

		#endregion Methods

		#region IP stuff

		#region About

        /// <summary>
        /// Returns an About Infragistics dialog.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignOnly(true)]
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraPopupControlContainer_P_About")]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        [MergableProperty(false)]
        [ParenthesizePropertyName(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object About
        {
            // This is a design-time hook only. The Editor attribute shows the About dialog, and
            // the value itself is always null.
            get { return null; }
        }

        #endregion //About

        #region IUltraLicensedComponent Implementation

        /// <summary>
        /// This may be null when license validation could not find its file.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

        #endregion IUltraLicensedComponent Implementation

		#endregion //IP stuff
	}
}
