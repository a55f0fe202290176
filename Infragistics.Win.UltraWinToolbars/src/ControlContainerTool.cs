using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ControlContainerTool Class

	/// <summary>
	/// Class that represents a container for arbitrary controls that can be
	/// added to toolbars or menus.
	/// </summary>
	[Serializable]
    [TypeConverter(typeof(ControlContainerTool.ControlContainerToolConverter))]
	public partial class ControlContainerTool : ToolBase, ISerializable
	{
		#region Private Vars

		// This counter is used to keep track of whether the control container
		// tool needs to be resized. By maintaining this counter, we can use
		// minimize the number of resizes that occur when loading toolbars.
		private int resizeSequence = 0;

		// The min sizes of buttons
		internal static readonly int MINIMUM_CONTROL_CONTAINER_HEIGHT = 8;
		/// <summary>
		/// Minimum tool width in pixels; a hosted control narrower than this still gets at least
		/// this much room.
		/// </summary>
		internal static readonly int MINIMUM_CONTROL_CONTAINER_WIDTH = 8;

		/// <summary>
		/// Padding in pixels added on each side of the control, so the tool is 2 wider than the
		/// control alone, e.g. a 100 wide control gives a 102 wide tool before the caption.
		/// </summary>
		internal static readonly int CONTROL_CONTAINER_WIDTH_BUFFER = 1;

		private string								controlName					 = null;
		private ControlContainerToolExtraSharedProps	serializedProps	  			 = null;
		/// <summary>
		/// The control whose Resize event is currently hooked, kept so the handler can be removed
		/// from that same control when the hosted control changes.
		/// </summary>
		private Control								controlEventHooked			 = null;

		#endregion Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new <b>ControlContainerTool</b>.
		/// </summary>
		/// <param name="key">The unique key of the tool.</param>
		public ControlContainerTool( string key )
			: base( key ) {}

		/// <summary>
		/// Method used for deserialization of tool settings.
		/// </summary>
		/// <param name="info">Serialization info that was recorded during the save process. Indicates the specific data elements being specified.</param>
		/// <param name="context">The source and destination of a serialized stream.</param>
		/// <remarks>
		/// <p class="body">
		/// The ISerializable constructor is used during design-time deserialization
		/// of controls.
		/// </p>
		/// </remarks>
		protected ControlContainerTool( SerializationInfo info, StreamingContext context )
			: base( info, context ) 
		{
			// Fields are cleared explicitly because this constructor runs instead of the field
			// initializers' normal path for deserialized instances and must start from a known
			// state.
			resizeSequence			= 0;
			controlName				= null;
			serializedProps			= null;
			controlEventHooked		= null;

			// Entries are read by name in whatever order they were saved; unknown names are
			// ignored so older or newer streams still load.
			SerializationInfoEnumerator serializeEnumerator = info.GetEnumerator();

			while (serializeEnumerator.MoveNext())
			{
				SerializationEntry currentSerializationEntry = serializeEnumerator.Current;
					
				switch (currentSerializationEntry.Name)
				{
					case "CanSetWidth":
						// CanSetWidth is staged in SerializedProps because the shared props cannot
						// be reached until the tool is added to a manager in Initialize.
						bool val = (bool) Utils.DeserializeProperty( currentSerializationEntry, typeof(bool), false, out bool foundIt );
						if ( foundIt )
							this.SerializedProps.canSetWidth = val;
						break;
					case "Control":
						// Only the control's name is stored; it is resolved to a real control in
						// Initialize once the toolbars manager is available.
						controlName = (string) Utils.DeserializeProperty( currentSerializationEntry, typeof( string ), controlName );
						break;
					case "VerticalDisplayStyle":
						// The current staged value is passed as the default so a missing or
						// unreadable entry leaves ShowAsButton in place.
						this.SerializedProps.verticalDisplayStyle = (VerticalDisplayStyle) Utils.DeserializeProperty( currentSerializationEntry, typeof(VerticalDisplayStyle), this.SerializedProps.verticalDisplayStyle);
						break;
				}
			}
		}

		#endregion Constructors

		#region ISerializable

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}	
		#endregion ISerializable

		#region Properties

		#region CanSetWidth

		/// <summary>
		/// Returns or sets a value that determines whether the tool can be resized to fill all available space on the toolbar. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>CanSetWidth</b> property specifies whether or not the <b>ControlContainerTool</b> can be explicitly resized through the logical size.
		/// Size calculations applied to the <b>ControlContainerTool</b> before this property is changed to true may not apply afterwards.  This is due
		/// to the fact that this flag is more relevant to forcing the size of logical parent objects which contain the control of this tool than the 
		/// physical size of the control itself.  By default this property is set to <b>false</b>.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_ControlContainerTool_P_CanSetWidth")]
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[ Browsable(true) ]
		public bool CanSetWidth
		{
			get
			{ 
				return this.ExtraSharedProps.CanSetWidth; 
			}

			set
			{ 
				this.ExtraSharedProps.CanSetWidth = value; 
			}
		}

		/// <summary>
		/// Returns true when CanSetWidth differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeCanSetWidth()
		{
			return this.ExtraSharedProps.CanSetWidth;
		}

		/// <summary>
		/// Resets CanSetWidth to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCanSetWidth() 
		{
			this.ExtraSharedProps.CanSetWidth = false;
		}
		#endregion CanSetWidth

		#region Control

		/// <summary>
		/// Returns or sets the control represented by the tool.
		/// </summary>
		[LocalizedDescription("LD_ControlContainerTool_P_Control")]
		[ LocalizedCategory("LC_Data") ]
		[ EditorBrowsable(EditorBrowsableState.Always) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[ TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter))]
		[ Browsable(true) ]
		public override Control Control
		{
			get
			{ 
				// Reading Control also brings the control's visibility in line with the tool, so
				// callers see a consistent state.
				this.SynchronizeVisibleSetting();
				return this.ExtraSharedProps.Control; 
			}
			set 
			{ 
				if ( value != this.ExtraSharedProps.Control )
				{
					// The uniqueness check is skipped while loading or before the tool has a root,
					// since other tools may not yet be resolved and a false conflict would be
					// thrown.
					if ( this.ToolbarsManager != null && value != null && !this.ToolbarsManager.Loading && this.SharedProps.RootTool != null )
					{
						ToolBase ccTool = this.ToolbarsManager.GetControlContainerTool( value );
						// A control may belong to only one shared tool; instances sharing these
						// SharedProps are the same tool and are allowed.
						if ( ccTool != null && ccTool.SharedProps != this.SharedProps )
							throw new NotSupportedException( SR.GetString( "LER_Exception_2", ccTool.ToString() ) );
					}

					this.ExtraSharedProps.Control = value; 
				}			
			}
		}

		/// <summary>
		/// Returns true if the Control property should be serialized. (for internal use only)
		/// </summary>
		protected bool ShouldSerializeControl()
		{
			return null != this.ExtraSharedProps.Control;
		}

		/// <summary>
		/// Resets Control to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetControl() 
		{
			this.ExtraSharedProps.Control = null;
		}

		#endregion Control

		#region VerticalDisplayStyle

		/// <summary>
		/// Returns or sets the display style of the tool on vertical toolbars.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting the display style on vertical toolbars makes
		/// it possible to configure the tool so that it is not usable on vertical toolbars.</p>
		/// </remarks>
		/// <seealso cref="VerticalDisplayStyle"/>
		[LocalizedDescription("LD_ControlContainerTool_P_VerticalDisplayStyle")]
		[ LocalizedCategory("LC_Appearance") ]
		public VerticalDisplayStyle VerticalDisplayStyle
		{
			get
			{ 
				return this.ExtraSharedProps.VerticalDisplayStyle; 
			}
			set
			{ 
				this.ExtraSharedProps.VerticalDisplayStyle = value; 
			}
		}

		/// <summary>
		/// Returns true if the VerticalDisplayStyle property should be serialized. (for internal use only)
		/// </summary>
		protected internal bool ShouldSerializeVerticalDisplayStyle() 
		{
			// Only the root tool serializes this, because the value is shared by all instances and
			// saving it per instance would duplicate it.
			if ( this.IsRootTool && this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.ShowAsButton )
				return true;

			return false;
		}

		/// <summary>
		/// Resets VerticalDisplayStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVerticalDisplayStyle() 
		{
			this.VerticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
		}
		#endregion VerticalDisplayStyle

		#region ResizePending

		/// <summary>
		/// Pending means the tool was last sized under an older settings sequence; setting true
		/// forces sequence 0, which is treated as differing from the manager's current sequence,
		/// and setting false records the current one.
		/// </summary>
		internal bool ResizePending
		{
			set
			{
				if( value == true )
					this.resizeSequence = 0;
				else
					this.resizeSequence = this.ToolbarsManager.SettingsSequence;
			}
			get
			{
				return ( this.resizeSequence == this.ToolbarsManager.SettingsSequence ) ? false : true;
			}
		}
		#endregion ResizePending

		#region SerializedProps

		/// <summary>
		/// Holding area for values read during deserialization, created lazily and copied into the
		/// shared props in Initialize, then dropped.
		/// </summary>
		private ControlContainerToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( serializedProps == null )
					this.serializedProps = new ControlContainerToolExtraSharedProps(this);
				return this.serializedProps;
			}
		}
		#endregion SerializedProps

		#region ExtraSharedProps
		/// <summary>
		/// Props are stored in the slot just past the base class's extra slots, which is why
		/// ExtraSharedPropsCount adds one.
		/// </summary>
		private ControlContainerToolExtraSharedProps ExtraSharedProps 
		{
			get 
			{
				// Created on first access; the owner is the root tool when one exists so all
				// instances share one owner for change notifications.
				if ( this.GetExtraSharedProps( base.ExtraSharedPropsCount ) == null )
				{
					ControlContainerToolExtraSharedProps props;

					// The props are shared by all instances, so they belong to the root tool.
					//
					if ( this.SharedProps.RootTool != null )
						props = new ControlContainerToolExtraSharedProps( this.SharedProps.RootTool as ControlContainerTool );
					else
						props = new ControlContainerToolExtraSharedProps( this );

					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
				}
				return (ControlContainerToolExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}
		#endregion ExtraSharedProps

		#endregion Properties

		#region Methods

		#region Reset
		/// <summary>
		/// Resets all properties of the tool to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetControl();
			this.ResetCanSetWidth();
			this.ResetVerticalDisplayStyle();
		}
		#endregion Reset

		#region OnControlSet
		// This method is called by ControlContainerToolExtraSharedProps when the control changes.
		internal void OnControlSet()
		{
			// Remove the resize handler if it's been hooked
			if ( this.controlEventHooked != null )
			{
                // Unhook first so a previously hosted control no longer drives this tool's width.
                this.controlEventHooked.Resize -= new EventHandler( this.OnControlResized );
			}
			
			// Store a reference to the new control, and hook its resize handler
			this.controlEventHooked = this.ExtraSharedProps.Control;

			if ( this.controlEventHooked != null )
			{
                this.controlEventHooked.Resize += new EventHandler( this.OnControlResized );
			}
		}
		#endregion OnControlSet

		#region CalculateLogicalSizeHelper

		private Size CalculateLogicalSizeHelper( bool calcMinimumSize )
		{
			// On vertical toolbars the control is not shown, so the tool is sized like a button.
			if ( this.IsVertical )
				return this.CalculateLogicalSizeOfToolInstanceAsButton();

			Size size = Size.Empty;

			// If we're computing the minimum size for the tool, we select
			// hard-wired dimensions.
			//
			if ( calcMinimumSize )
			{
				size = new Size( MINIMUM_CONTROL_CONTAINER_WIDTH, MINIMUM_CONTROL_CONTAINER_HEIGHT );
			}
			// Otherwise, we compute the actual size, basing our height on the
			// height of the container. Our width will be additionally padded so
			// that we can show a line between controls.
			else if ( this.Control != null )
			{
				size = this.Control.Size;
				size.Width += 2 * CONTROL_CONTAINER_WIDTH_BUFFER;
				// Worked example: a 4 wide control gives 4 + 2 = 6, raised to the minimum of 8.
				size.Width = Math.Max( MINIMUM_CONTROL_CONTAINER_WIDTH, size.Width );
				// Add an extra pixel to the ControlContainerTool for the toolbar's bottom border.
				size.Height += 1;
			}
			// If there's no control assigned, we'll show a string which indicates
			// the lack of a control. In many cases, we'll be measuring the width of this string.
			else
			{
				AppearanceData appData = new AppearanceData();
				// A fixed set of appearance flags used for text measurement; the same value is
				// used in CalculateTextSize so both measure with the same font settings.
				AppearancePropFlags requestedProps = (AppearancePropFlags)65011720;

				this.ResolveAppearance( true, ref appData, ref requestedProps, this.DrawAsActive, false );

				string text = SR.GetString("ControlNotSet");

				// Measure the text of the control not set string if one is specified.
				// Otherwise use a string such as "Wy" for the measurement.
				//
				if ( null != text && text.Length > 0 )
					size = ToolbarsManager.MeasureString( appData, null, text );
				else
					size = ToolbarsManager.MeasureString( appData, null, "Wy" );
			}

			Size captionSize = this.CalculateTextSize( );

			// Add extra width for caption.
			//
			if ( !captionSize.IsEmpty )
			{
				// The caption sits beside the control, so widths add while height takes the larger
				// of the two.
				size.Width += captionSize.Width;

				size.Height = Math.Max( size.Height, captionSize.Height );
			}

			// Do not take into consideration width restrictions if we're calculating minimum
			// size of the tool or if this is used for design purposes.
			//
			if ( !calcMinimumSize && null != this.InstanceProps )
			{
				int maxWidth = this.MaxWidthResolved;

				if ( maxWidth > 0 )
					size.Width = Math.Min( size.Width, maxWidth );

				size.Width = Math.Max( size.Width, this.MinWidthResolved );
			}

			return size;
		}

		#endregion CalculateLogicalSizeHelper

		#region CalculateTextSize

		private Size CalculateTextSize( )
		{
			Size textSize = Size.Empty;

			// If the instance shows text and we have a ToolbarsManager, 
			// figure out how big our text part should be.
			//
			if ( this.InstanceDisplaysText && this.ToolbarsManager != null )
			{
				string caption = this.CaptionResolved;

				if ( caption != null && caption.Length > 0 )
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags requestedProps = (AppearancePropFlags)65011720;

					this.ResolveAppearance( true, ref appData, ref requestedProps, this.DrawAsActive, false );

					textSize = this.ToolbarsManager.MeasureString( appData, null, caption );
					// Label padding separates the caption from the hosted control.
					textSize.Width += ToolbarsManager.Metrics.EditorLabelPadding;
				}
			}

			return textSize;
		}

		#endregion CalculateTextSize

		#region OnControlResized

		private void OnControlResized( object sender, EventArgs e )
		{
			// Exceptions are swallowed because this runs inside the control's Resize event and
			// must not break the control's own layout.
			try
			{
				if ( sender == this.ExtraSharedProps.Control )
				{
				    SynchronizeToolWidthFromControl();
				}
			} 
			catch ( Exception )
			{
			}
		}
		#endregion OnControlResized

		#region SetToolWidthHelper

		private void SetToolWidthHelper( int width )
		{
			this.SharedProps.Width = width;
			ToolEnumerator enumerator = this.SharedProps.ToolInstances.GetEnumerator();

			// Synchronize the width on all the instances of the tool being shared.
			//
			while ( enumerator.MoveNext() )
			{
				ToolBase tool = enumerator.Current;

				if ( !tool.IsRootTool && tool.InstanceProps != null )
					tool.InstanceProps.Width = width;
			}

			// Dirty the Element collection of the tool based UIElement so that
			// the Toolbar UIElement recalculates the child element positions.
			//
			if ( this.OwnerIsToolbar )
			{
				UltraToolbarsDockArea dockArea =
					this.ToolbarsManagerInControl.GetToolbarDockArea( this.OwningToolbar );

				if ( dockArea != null )
					dockArea.DirtyChildElements( );
			}
		}

		#endregion SetToolWidthHelper

		#region SynchronizeControlWidthFromTool

		private void SynchronizeControlWidthFromTool()
		{
			// Setting the control's size raises Resize, which would call back into the opposite
			// synchronizer; this flag stops that loop.
			if ( this.ExtraSharedProps.SynchronizingWidth )
				return;

			// Width is not synchronized until the manager is initialized and finished loading,
			// since widths are still being restored then.
			if( this.ToolbarsManager == null ||
				!this.ToolbarsManager.Initialized || 
				this.ToolbarsManager.Loading )
				return;

			Control control = this.ExtraSharedProps.Control;

			if ( control == null )
				return;

			// Do not synchronize width on vertical toolbars.
			//
			if( this.IsVertical || this.IsToolbarBeingDragged )
				return;

			ExtraSharedProps.SynchronizingWidth = true;

			try
			{
                UIPermission permission = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
				permission.Assert( );

				// Set the control size corresponding the resolved width of the tool.
				//
				int width = this.WidthResolved;
				// Worked example: tool width 150 with a 40 wide caption gives a control width of
				// 150 - 2 - 40 = 108.
				width -= 2 * CONTROL_CONTAINER_WIDTH_BUFFER;

				// Account for the caption.
				//
				Size textSize = this.CalculateTextSize( );

				width -= textSize.Width;

				Size ctlSize = control.Size;

				if ( width != ctlSize.Width )
				{
					control.Size = new Size( width, ctlSize.Height );

					// Set the width on all the instances.
					//
					this.SetToolWidthHelper( control.Size.Width + 2 * CONTROL_CONTAINER_WIDTH_BUFFER 
						+ textSize.Width );
				}
			}
			catch 
			{
				// Exception may happen if the assembly doesn't have the unmanaged code
				// permission which is OK if we don't synchronize the width of the tool and
				// the control. So ignore the exception.
				//
			}
			finally
			{
				ExtraSharedProps.SynchronizingWidth = false;
			}
		}

		#endregion SynchronizeControlWidthFromTool

		#region SynchronizeToolWidthFromControl

		private void SynchronizeToolWidthFromControl()
		{
			if ( this.ExtraSharedProps.SynchronizingWidth )
				return;

			if( this.ToolbarsManager == null ||
				!this.ToolbarsManager.Initialized || 
				this.ToolbarsManager.Loading )
				return;

			Control control = this.ExtraSharedProps.Control;

			if ( control == null )
				return;

			// Do not synchronize width on vertical toolbars.
			//
			if( this.IsVertical || this.IsToolbarBeingDragged )
				return;

			ExtraSharedProps.SynchronizingWidth = true;

			try
			{

				int width = this.WidthResolved;
				Size ctlSize = control.Size;
				ctlSize.Width += 2 * CONTROL_CONTAINER_WIDTH_BUFFER;

				// Inverse of the control-from-tool step: control width plus 2 of padding plus
				// caption width, e.g. 108 + 2 + 40 = 150.
				ctlSize.Width = ctlSize.Width + this.CalculateTextSize( ).Width;
				
				if ( width != ctlSize.Width )
				{
					this.SetToolWidthHelper( ctlSize.Width );
				}
			}
			catch 
			{
				// Exception may happen if the assembly doesn't have the unmanaged code
				// permission which is OK if we don't synchronize the width of the tool and
				// the control. So ignore the exception.
				//
			}
			finally
			{
				ExtraSharedProps.SynchronizingWidth = false;
			}
		}

		#endregion SynchronizeToolWidthFromControl

		#region SynchronizeVisibleSetting

		// Synchronizes the visibility of the control with the visibility of the tool.
		//
		private void SynchronizeVisibleSetting( )
		{
			if( this.ToolbarsManager == null ||
				!this.ToolbarsManager.Initialized || 
				this.ToolbarsManager.Loading )
				return;

			Control control = this.ExtraSharedProps.Control;

			if ( control == null )
				return;

			try
			{
                UIPermission permission = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
                permission.Assert();

                ToolBase targetTool;

				// If the tool is attached to a parent tool, that tool
				// determines the visibility of the control.
				if ( this.AttachedParentTool != null )
					targetTool = this.AttachedParentTool;
				else
					targetTool = this;

				bool toolVisibleResolved = targetTool.VisibleResolved;

				if ( !toolVisibleResolved )
				{
					if ( control.Visible )
						control.Visible = false;
				}
				else if ( !control.Visible && control.Parent is UltraToolbarsDockArea && targetTool.UIElement != null )
				{
					// Don't show the control if it has no UIElement.
					//
					control.Visible = true;
				}
			}
			catch 
			{
				// Exception may happen if the assembly doesn't have the unmanaged code
				// permission which is OK if we don't synchronize the visibility of the tool and
				// the control. So ignore the exception.
				//
			}
		}

		#endregion SynchronizeVisibleSetting

		#region Overridden Methods

		#region CalculateLogicalSizeOfToolInstance
		/// <summary>
		/// Returns the size of the tool based on its containing toolbar's
		/// orientation and button style.
		/// </summary>
		/// <returns>The size of the toolbar if placed on a horizontal toolbar.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			return this.CalculateLogicalSizeHelper( false );
		}
		#endregion CalculateLogicalSizeOfToolInstance

		#region CanSetDisplayStyle
		/// <summary>
		/// Gets a value indicating whether the tools display style may be set to
		/// a value other than <see cref="T:ToolDisplayStyle.Default"></see>.
		/// </summary>
		/// <value>
		///	<p class="body"><b>true</b> if setting the display style to a value 
		///	other than <see cref="T:ToolDisplayStyle.Default"></see> is supported.
		///	</p>
		/// </value>
		protected internal override bool CanSetDisplayStyle
		{
			get 
			{ 
				return false;
			}
		}
		#endregion CanSetDisplayStyle

		#region CanSetToolWidth
		/// <summary>
		/// Gets a value indicating whether the tool width may be set in the widths collection.
		/// </summary>
		/// <value>
		///	<p class="body"><b>true</b> if the tool width may be set in the widths collection.
		///	</p>
		/// </value>
		protected internal override bool CanSetToolWidth
		{
			get 
			{ 
				// We can always set the width in the designer, and when
				// CanSetWidth is true, in normal runtime situations.
				//
				if ( null != this.OwningToolbar && this.OwningToolbar.IsVertical )
					return false;

				if ( null != this.ToolbarsManager && this.ToolbarsManager.IsDesignMode )
					return true;

				return this.CanSetWidth;
			}
		}
		#endregion CanSetToolWidth

		#region Clone
		/// <summary>
		/// Creates a clone of the tool.
		/// </summary>
		/// <param name="cloneNewInstance">Used to differentiate whether the clone
		/// is being created to support tool sharing or whether it is for another
		/// reason. If true, properties that may be unique to each instance
		/// will be initialized in the cloned instance.</param>
		/// <returns>A clone of the tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The control is not copied: a control can have only one parent, so the clone starts
			// with no control.
			ControlContainerTool clonedTool = new ControlContainerTool( this.Key );

			clonedTool.InitializeFrom( this, cloneNewInstance );

			// Don't clone the control, since controls can only exist on a single form.
			//

			return clonedTool;
		}
		#endregion Clone

		#region DefaultAccessibleRole
		/// <summary>
		/// Returns the default AccessibleRole value for an object of this type.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				// The control itself should provide the proper information.
				//
				return AccessibleRole.None;
			}
		}
		#endregion DefaultAccessibleRole

		#region DefaultAction
		/// <summary>
		/// Returns the default Action for the control.
		/// </summary>
		protected override string DefaultAction
		{
			get
			{
				// The control itself should provide the proper information.
				//
				return null;
			}
		}
		#endregion DefaultAction

		#region DefaultAllowMultipleInstances
		/// <summary>
		/// Gets a value indicating whether multiple instances of the tool may be 
		/// present in a toolbars manager. This property is false by default.
		/// It is only overridden by the separator tool.
		/// </summary>
		protected internal override bool DefaultAllowMultipleInstances
		{ 
			// Multiple instances of a Control Container Tool are disallowed since it does
			// not make any sense to effectively clone a control.
			//
			get { return false; }
		}
		#endregion DefaultAllowMultipleInstances

        #region DefaultInstanceDisplaysTextOnToolbars

        /// <summary>
        /// Returns the default resolved property value for the <see cref="ToolBase.InstanceDisplaysTextOnToolbars"/> property.
        /// </summary>
        /// <remarks>
        /// <br />
        /// <p class="body">
        /// This property is provided so that the base class can query the derived classes for alternative 
        /// default values.  This provides greater flexibility as opposed to having a predefined default 
        /// value in the base class, and further allows design behavior change by simply changing from 
        /// one tool type to another.  This is a protected member, and not meant for direct 
        /// developer usage.
        /// </p>
        /// </remarks>
        protected internal override bool DefaultInstanceDisplaysTextOnToolbars
        {
            get
            {
                return false;
            }
        }

        #endregion //DefaultInstanceDisplaysTextOnToolbars
  
        #region DefaultInstanceDisplaysImageOnToolbars

        /// <summary>
        /// Returns the default resolved property value for the <see cref="ToolBase.InstanceDisplaysImageOnToolbars"/> property.
        /// </summary>
        /// <remarks>
        /// <br />
        /// <p class="body">
        /// This property is provided so that the base class can query the derived classes for alternative 
        /// default values.  This provides greater flexibility as opposed to having a predefined default 
        /// value in the base class, and further allows design behavior change by simply changing from 
        /// one tool type to another.  This is a protected member, and not meant for direct 
        /// developer usage.
        /// </p>
        /// </remarks>
        protected internal override bool DefaultInstanceDisplaysImageOnToolbars
        {
            get
            {
                return false;
            }
        }

        #endregion //DefaultInstanceDisplaysImageOnToolbars
  
        #region GetObjectData

		/// <summary>
		/// Populates the SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <remarks>
		/// <p class="body">
		/// This method is used to serializing using the Xml serialization engine.
		/// </p>
		/// </remarks>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData(info, context);

			if ( this.ShouldSerializeCanSetWidth() ) 
				Utils.SerializeProperty( info, "CanSetWidth", this.CanSetWidth );

			if ( this.ShouldSerializeControl() ) 
				Utils.SerializeProperty( info, "Control", this.Control.Name );

			if ( this.ShouldSerializeVerticalDisplayStyle() ) 
				Utils.SerializeProperty( info, "VerticalDisplayStyle", this.VerticalDisplayStyle );
		}
		
		#endregion GetObjectData

		#region GetToolbarUIElement

		/// <summary>
		/// Returns the <see cref="UIElement"/> used to represent the tool 
		/// on a horizontal toolbar.
		/// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The previous element.</param>
		/// <param name="drawAsActive">If true, the element is being drawn active.</param>
		/// <param name="drawAsPressed">If true, the element is being drawn pressed.</param>
		/// <returns>The instance of the tool's <see cref="UIElement"/>.</returns>
		protected override UIElement GetToolbarUIElement( ToolBase tool, 
			UIElement parentElement, UIElement previousElement,
			bool drawAsActive, bool drawAsPressed )
		{
			ControlContainerToolUIElement toolElement = null;

			// Verify whether we can resue the previous element. Preserve the active tracked 
			// elements.
			//
			if ( previousElement != null && previousElement.GetType() == typeof( ControlContainerToolUIElement ) )
			{
				toolElement = previousElement as ControlContainerToolUIElement;
			}

			if ( toolElement == null )
			{
				// Create a new element and add it to the parent's child element list.
				//
				toolElement = new ControlContainerToolUIElement( parentElement, tool, this.Control );
			}
			else
			{
				toolElement.InitializeElement( tool, this.Control );
			}

			return toolElement;
		}

		/// <summary>
		///  Returns a System.Type object used to represent the type of UIElement to be associated 
		///  with this tool when displayed on the toolbar.
		/// </summary>
		/// <returns>The type of UIElement to be associated with this tool when displayed on the toolbar.</returns>
		/// <seealso cref="ToolBase.GetToolbarUIElementType">GetToolbarUIElementType</seealso>
		protected internal override System.Type GetToolbarUIElementType()
		{
			return typeof( ControlContainerToolUIElement );
		}
		#endregion GetToolbarUIElement

		#region GetVerticalToolbarUIElement

		/// <summary>
		/// Returns the <see cref="UIElement"/> used to represent the tool 
		/// on a vertical toolbar.
		/// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The previous element.</param>
		/// <param name="drawAsActive">If true, the element is being drawn active.</param>
		/// <param name="drawAsPressed">If true, the element is being drawn pressed.</param>
		/// <returns>The instance of the tool's <see cref="UIElement"/>.</returns>
		protected override UIElement GetVerticalToolbarUIElement( ToolBase tool, 
			UIElement parentElement, UIElement previousElement, 
			bool drawAsActive, bool drawAsPressed )
		{
			UltraToolbar toolbar = this.OwningToolbar;
			if ( null == toolbar )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_1") );

			ButtonToolUIElement element = previousElement as ButtonToolUIElement;
			
			// The previous element is reused only if it already belongs to this parent, keeping
			// its pressed state.
			if ( element != null && element.Parent == parentElement )
			{
				if ( element.IsMouseDownAndOver )
					drawAsPressed = true;

				element.InitializeElement( tool );
			}
			else
				element = new ButtonToolUIElement( parentElement, tool, UIElementButtonType.NotSpecial );

			// Clear the image first since we don't want to inherit the image from the 
			// previous ui element.
			element.Image = null;

			AppearanceData appData = new AppearanceData( );
			Image image = null;

			// Flags requesting image-related appearance properties for the button shown on
			// vertical toolbars.
			AppearancePropFlags requestedProps = (AppearancePropFlags)448;

			this.ResolveAppearance( ref appData, ref requestedProps, drawAsActive, drawAsPressed );

			if ( null != appData.Image )
				image = appData.GetImage( this.ImageList );

			// With no image and no text the button would be blank, so a default image is used.
			if ( image == null && this.InstanceDisplaysText == false )
				image = this.DefaultImage;

			if ( image != null )
			{
				element.Image = image;
				element.ImagePadding = new Size( DEFAULT_IMAGE_PADDING, DEFAULT_IMAGE_PADDING );
				element.ScaledImageSize = this.ToolbarsManagerInControl.ImageSizeToolbarResolved;
				element.ScaleImage = ToolbarsManager.ShouldScaleImage( image.Size, element.ScaledImageSize ) ? ScaleImage.Always : ScaleImage.Never;
				element.ReserveShadowSpace = true;
				
				element.ImageAndTextElement.ImageElement.ColorMaps = 
					tool.GetColorRemapTable( appData.Image, true );
			}				

			return element;
		}

		/// <summary>
		///  Returns a System.Type object used to represent the type of UIElement to be associated 
		///  with this tool when displayed on a vertical toolbar.
		/// </summary>
		/// <returns>The type of UIElement to be associated with this tool when displayed on a vertical toolbar.</returns>
		/// <seealso cref="ToolBase.GetToolbarUIElementType">GetToolbarUIElementType</seealso>
		protected internal override System.Type GetVerticalToolbarUIElementType()
		{
			return typeof( ButtonToolUIElement );
		}

		#endregion GetVerticalToolbarUIElement

		#region Initialize
		/// <summary>
		/// Initializes the tool. Called when the tool is added to the ToolbarsManager.
		/// </summary>
		/// <param name="parentCollection">The tool collection to which the tool is being added.</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Staged deserialized values are moved into the shared props here, the first point
			// where those props can be created correctly.
			if( null != this.serializedProps )
			{
				this.ExtraSharedProps.canSetWidth		= this.serializedProps.canSetWidth;
				this.ExtraSharedProps.verticalDisplayStyle= this.serializedProps.verticalDisplayStyle;

				this.serializedProps = null;
			}
			
			if ( this.controlName == null )
				return;

			// If we don't have a toolbarsmanager, we can't resolve the control.
			if ( null == this.ToolbarsManager )
				return;

			// The name is cleared after lookup so a later Initialize does not resolve it again;
			// the control setter also runs its uniqueness check here.
			this.Control = this.ToolbarsManager.GetControlFromName( this.controlName );
			this.controlName = null;

			// Synchronize the width after the control has been initialized.
			//
			this.SynchronizeControlWidthFromTool(  );
		}
		#endregion Initialize

		#region InitializeFrom
		/// <summary>
		/// Initializes the tool using the settings of the specified tool.
		/// </summary>
		/// <param name="sourceTool">The tool whose property settings are to be copied.</param>
		/// <param name="cloneNewInstance">If true, certain properties are not copied since they should 
		///	be unique to a particular tool instance.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, 
			bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// CanSetWidth is copied only for a full copy; a new instance shares the props with its
			// source already.
			if ( !cloneNewInstance )
			{
				this.ExtraSharedProps.canSetWidth = 
					( ( ControlContainerTool )sourceTool ).ExtraSharedProps.CanSetWidth;
			}
		}
		#endregion InitializeFrom

		#region InternalSetToolWithContainedControl

		/// <summary>
		/// This for internal use only.
		/// </summary>
		/// <param name="tool">Tool whose UIElement contains the control.</param>
		protected internal override void InternalSetToolWithContainedControl( 
			ToolBase tool )
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}
		#endregion // InternalSetToolWithContainedControl

		#region IsControlContainer

		/// <summary>
		/// Returns true if the tool is a ControlContainerTool.
		/// </summary>
		public override bool IsControlContainer
		{
			get 
			{
				return true;
			}
		}
		#endregion IsControlContainer

		#region IsContainedControlShared
		
		/// <summary>
		/// Returns true because control container tools are always shared.
		/// </summary>
		protected internal override bool IsContainedControlShared
		{
			get
			{
				return true;
			}
		}
		#endregion IsContainedControlShared

		#region IsVisibleOnMenus
		/// <summary>
		/// Gets a value indicating whether the tool can be displayed in menus. 
		/// </summary>
		protected internal override bool IsVisibleOnMenus
		{
			get { return false; }
		}
		#endregion IsVisibleOnMenus

		#region IsVisibleOnToolbars
		/// <summary>
		/// Gets a value indicating whether the tool can be displayed in toolbars. 
		/// </summary>
		protected internal override bool IsVisibleOnToolbars
		{
			get 
			{ 
				if ( null == this.ToolbarsManager || 
					this.ToolbarsManager.IsDesignMode ||
					null != this.ExtraSharedProps.Control )
					return true;

				return false;
			}
		}
		#endregion IsVisibleOnToolbars

		#region IsVisibleOnVerticalToolbars
		/// <summary>
		/// Gets a value indicating whether the tool can be displayed on vertical toolbars. 
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get 
			{ 
				if ( this.ExtraSharedProps.VerticalDisplayStyle == VerticalDisplayStyle.Hide )
					return false;

				return this.IsVisibleOnToolbars;
			}
		}
		#endregion IsVisibleOnVerticalToolbars

		#region MinimumSize

		/// <summary>
		/// Specifies the minimum size the tool can be.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false) ]
		public override Size MinimumSize
		{
			get
			{
				return this.CalculateLogicalSizeHelper( true );
			}
		}
		#endregion MinimumSize

		#region OnCustomizeModeBegin

		/// <summary>
		/// Called after the UltraToolbarsManager enters customize mode for the first time.
		/// </summary>
		protected internal override void OnCustomizeModeBegin( )
		{
			this.ExtraSharedProps.OnCustomizeModeBegin( );
		}
		#endregion OnCustomizeModeBegin

		#region OnCustomizeModeEnd

		/// <summary>
		/// Called after the UltraToolbarsManager leaves customize mode.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{
			this.ExtraSharedProps.OnCustomizeModeEnd( );
		}
		#endregion OnCustomizeModeEnd
		
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when notification is received from a sub object of a property change.
		/// </summary>
		/// <param name="propChange">Object that describes the change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Indicate that the layout needs to be calculated.
			this.ResizePending = true;

			base.OnSubObjectPropChanged( propChange );

			// Synchronize the visibility setting of the control.
			//
			this.SynchronizeVisibleSetting( );

			if ( propChange.PropId is PropertyIds )
			{	

				switch ( (PropertyIds) propChange.PropId )
				{
					case PropertyIds.Width:

						// Synchronize the control's width after the tool's width changes.
						//
						this.SynchronizeControlWidthFromTool( );
						break;
				}
			}
		}
		#endregion OnSubObjectPropChanged

		#region OnVisibleChanged

		/// <summary>
		/// Called when ToolBase.Visible property is set.
		/// </summary>
		protected internal override void OnVisibleChanged( )
		{
			// Synchronize the visibility setting of the control.
			//
			this.SynchronizeVisibleSetting( );
		}
		#endregion // OnVisibleChanged

		#region ShouldSerializeWidthProperties

		/// <summary>
		/// Provided in case width property values need to be serialized.
		/// </summary>
		protected internal override bool ShouldSerializeWidthProperties 
		{ 
			get 
			{ 
				return true;
			}
		}
		#endregion
	
		#region ToolWithContainedControl

		/// <summary>
		/// Returns the tool who's UIElement is providing the UIElement
		/// that contains the control represented by this tool. Typically,
		/// this occurs when a ControlContainerTool is added to the toolbar.
		/// </summary>
		protected internal override ToolBase ToolWithContainedControl
		{
			get 
			{
				return this.ExtraSharedProps.ToolWithControl; 
			}
		}

		#endregion ToolWithContainedControl

		#endregion Overridden Methods

		#endregion Methods

		#region InternalProperties

		#region ExtraSharedPropsCount 

		/// <summary>
		/// Returns the number of properties that are not managed by the SubObjectPropChangeEventArgs class.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false) ]
		protected override int ExtraSharedPropsCount
		{
			// Increment by one since we need to store the control container specific
			// shared props, which are shared across all the instances of the tool.
			// 
			get { return base.ExtraSharedPropsCount + 1; }
		}
		#endregion ExtraSharedPropsCount 

		#endregion
	
		#region Nested Classes

		#region ControlContainerToolConverter
		/// <summary>
		/// Converter for the ControlContainerTool object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This class is used by the Windows Forms Designer to serialize the object.
		/// </p>
		/// </remarks>
		public class ControlContainerToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Gets a value indicating whether this <b>ControlContainerToolConverter</b> can 
			/// convert the object to the specified type 
			/// </summary>
			/// <param name="context">The <see cref="ITypeDescriptorContext"/> used to format the parameters.</param>
			/// <param name="destinationType">The Type to which the value is to be converted.</param>
			/// <returns><b>True</b>, if this converter can convert the object to the specified type.</returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context
				, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
				{
					return true;
				}

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the tool to the specified type.
			/// </summary>
			/// <param name="context">The <see cref="ITypeDescriptorContext"/> used to format the parameters.</param>
			/// <param name="culture">The <see cref="CultureInfo"/>.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">The Type to which the value is to be converted.</param>
			/// <returns>The converted object.</returns>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context
				, System.Globalization.CultureInfo culture
				, object value
				, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(ControlContainerTool).GetConstructor(new Type[] {typeof(string)});
					ControlContainerTool dataSourceTool = (ControlContainerTool)value;
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] {dataSourceTool.Key}, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion ControlContainerToolConverter

		#region ControlContainerToolExtraSharedProps

		private class ControlContainerToolExtraSharedProps : SubObjectBase
		{
			#region Private Vars
			private ControlContainerTool	owningTool		= null;
			private Control					control			= null;

			private Point					locationPreCustomize;

			internal bool	canSetWidth				= false;
			private bool	customizing				= false;

			internal VerticalDisplayStyle	verticalDisplayStyle= VerticalDisplayStyle.ShowAsButton;

			private ToolBase				toolWithControl		= null;

			private bool					synchronizingWidth	= false;
			#endregion Private Vars

			#region Constructor

			internal ControlContainerToolExtraSharedProps( ControlContainerTool owningTool )
			{ 
				this.owningTool = owningTool;
			}
			#endregion Constructor

			#region Properties

			#region CanSetWidth

			internal bool CanSetWidth
			{
				get
				{ 
					return this.canSetWidth; 
				}
				set
				{ 
					if ( value != this.canSetWidth )
					{
						// Each setter checks that modification is allowed before changing, and
						// only notifies when the value actually changes.
						this.owningTool.VerifyCanBeModified();

						this.canSetWidth = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.CanSetWidth );
					}
				}
			}
			#endregion CanSetWidth

			#region Control

			internal Control Control
			{
				get
				{ 
					return this.control; 
				}
				set
				{ 
					if ( value != this.control )
					{
						this.owningTool.VerifyCanBeModified();

						this.control = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.Control );

						// Call when the control changes.
						//
						this.owningTool.OnControlSet();
					}
				}
			}
			#endregion Control

			#region SynchronizingWidth

			// Prevents infinite recursions when synchronizing the widths
			// of the control and the control container tool.
			//
			internal bool SynchronizingWidth
			{
				get
				{ 
					return this.synchronizingWidth; 
				}
				set
				{ 
					this.synchronizingWidth = value;
				}
			}
			#endregion SynchronizingWidth

			#region VerticalDisplayStyle

			internal VerticalDisplayStyle VerticalDisplayStyle
			{
				get
				{ 
					return this.verticalDisplayStyle; 
				}
				set
				{ 
					if ( value != this.verticalDisplayStyle )
					{
						this.owningTool.VerifyCanBeModified();

						// Casting any integer to the enum compiles, so undefined values are
						// rejected here.
						if ( !Enum.IsDefined( typeof( VerticalDisplayStyle ), value ) )
							throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_51") );

						this.verticalDisplayStyle = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.VerticalDisplayStyle );
					}
				}
			}
			#endregion VerticalDisplayStyle

			#region ToolWithControl

			// This is the tool who's ui element provides the
			// ui element which contains the control of this control container tool.
			//
			internal ToolBase ToolWithControl
			{
				set 
				{ 
					if ( value != this.toolWithControl )
						this.toolWithControl = value;
				}

				get 
				{
					if ( null == this.toolWithControl )
						return null;

					try
					{
						// If the control has been removed from its parent, no tool is treated as
						// holding it; a null control throws and falls through to returning the
						// stored tool.
						if ( null == this.Control.Parent )
							return null;
					}
					catch 
					{
					}

					return this.toolWithControl; 
				}
			}

			#endregion ToolWithControl

			#endregion Properties

			#region Methods

			internal void OnCustomizeModeBegin()
			{
				// Guards against nested begin calls so the saved location is not overwritten by
				// the off-screen one.
				if ( this.customizing || null == this.control )
					return;

				this.customizing = true;

				// We don't want to change the location in design mode.
				//
				if ( owningTool.ToolbarsManager.IsDesignMode )
					return;

				this.locationPreCustomize = this.control.Location;
				// The control is moved far off-screen during customization so it does not sit over
				// the toolbars being rearranged; the old location is restored at end.
				this.control.Location = new Point( -10000, -10000 );
			}

			internal void OnCustomizeModeEnd()
			{
				if ( !this.customizing )
					return;

				// customizing is cleared even in design mode so a later begin starts fresh.
				this.customizing = false;

				// We didn't change the location in design mode.
				//
				if ( owningTool.ToolbarsManager.IsDesignMode )
					return;

				if ( null != this.control )
					this.control.Location = locationPreCustomize;
			}
			#endregion Methods
		}
		#endregion ControlContainerToolExtraSharedProps
		#endregion Nested Classes
	}
	#endregion ControlContainerTool Class

}
