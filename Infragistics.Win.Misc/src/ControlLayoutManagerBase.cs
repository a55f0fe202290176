/*
 * Connects a container control's child controls to a layout engine that a subclass supplies. Each
 * child gets a layout item, which is created through an overridable factory and given a constraint
 * by the subclass. The item is kept in a table keyed by control and mirrored, in child order, in
 * the engine's item collection. Setting ContainerControl hooks the container's add, remove,
 * dispose and layout events, which keep the table and engine in step and run layouts. The engine
 * calls back through ILayoutContainer to get the bounds, adjusted by the margins, and to position
 * each control. Layout requests made while suspended are remembered for the last ResumeLayout and
 * are skipped during two-phase initialization, while the per-control sizes and IncludeInLayout
 * flag appear in the designer as extender properties.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc.Design;
using Infragistics.Win.UltraWinDock;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The three ProvideProperty attributes pair by name with the public Get/Set methods for
	/// MinimumSize, PreferredSize and IncludeInLayout further down, so renaming either side drops
	/// the property from the designer; CanExtend limits them to direct children of
	/// ContainerControl.
	/// </summary>
	[ProvideProperty("MinimumSize", typeof(Control))]
	[ProvideProperty("PreferredSize", typeof(Control))]
	[ProvideProperty("IncludeInLayout", typeof(Control))]
	[ToolboxItemFilter("System.Windows.Forms")]
	[Designer(typeof(ControlLayoutManagerDesigner))]
	[DefaultProperty("ContainerControl")]
	public abstract class ControlLayoutManagerBase : UltraComponentBase, IExtenderProvider, ILayoutContainer, ISupportInitialize
	{
		#region Constants

		/// <summary>
		/// Registry subkey under the current-user hive that the designer reads and writes to
		/// remember whether the container selection dialog is suppressed.
		/// </summary>
		internal const string BaseRegistryKey = @"Software\Infragistics\Misc";

		#endregion Constants

		#region Private members

		/// <summary>
		/// True between ISupportInitialize.BeginInit and EndInit; while true, changing
		/// ContainerControl does not rebuild the item list and PerformLayout returns before laying
		/// out.
		/// </summary>
		private bool isInitializing = false;
		/// <summary>
		/// Maps each child Control to its ControlLayoutItem. An item can sit here before it is in
		/// the engine, for example when an extender Set method runs first, and ReloadControlsList
		/// replaces the whole table.
		/// </summary>
		private Hashtable controls = null;
		/// <summary>
		/// Set only by Dispose(true), before the container is detached.
		/// </summary>
		private bool isDisposing = false;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		/// <summary>
		/// Engine created on first use through the abstract CreateLayoutManager; it holds the
		/// ordered item collection and each item's constraint.
		/// </summary>
		private Infragistics.Win.Layout.LayoutManagerBase layoutManager	= null;
			
		private Control containerControl = null;
		/// <summary>
		/// Null until the Margins getter first runs; GetBounds, HasMargins and
		/// ShouldSerializeMargins all treat null as no margins.
		/// </summary>
		private Margins margins;
		/// <summary>
		/// Nesting depth of SuspendLayout calls; ResumeLayout never lowers it below zero.
		/// </summary>
		private int layoutSuspendedCount = 0;
		/// <summary>
		/// Set when PerformLayout is called while suspended, so ResumeLayout knows a layout was
		/// requested.
		/// </summary>
		private bool isLayoutPending = false;
		private IContainer container;

		#endregion private members

		#region Constructor/Destructor

		/// <summary>
		/// Adds itself to the given container when one is passed; with null the component belongs
		/// to no container.
		/// </summary>
		protected ControlLayoutManagerBase( IContainer container )
		{
			this.container = container;
			if ( this.container != null )
				this.container.Add( this );
		}

		protected ControlLayoutManagerBase() : this( null )
		{
		}

		#endregion // Constructor/Destructor

		#region Public Properties

		#region ContainerControl

		[LocalizedDescription("LD_ControlLayoutManagerBase_P_ContainerControl")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( null )]
		[EditorAttribute(typeof(LayoutControlContainerTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(LayoutControlContainerTypeConverter))]
		public Control ContainerControl
		{
			get
			{
				return this.containerControl;
			}
			set
			{
				// Only a real change does any work; assigning the current control again fires no
				// events and runs no layout.
				if ( this.containerControl != value )
				{
					Control prevContainerControl = this.containerControl;

					// The old container is unhooked first so its events no longer reach this
					// component after the switch.
					if ( null != this.containerControl )
					{
						this.containerControl.ControlAdded		-=	new ControlEventHandler( this.OnContainerControl_ControlAdded );
						this.containerControl.ControlRemoved		-=	new ControlEventHandler( this.OnContainerControl_ControlRemoved );
						this.containerControl.Disposed		-=	new EventHandler( this.OnContainerControl_Disposed );
						this.containerControl.Layout		-=	new LayoutEventHandler( this.OnContainerControl_Layout );
					}

					// UpdateContainerControl stores the new value in the field, so from here on
					// containerControl is the new control and only prevContainerControl still
					// holds the old one.
					this.UpdateContainerControl( this.containerControl, value );

					// Only reload the controls if this is not in initialization phase because if it is in
					// initialization phase the control will get initialized at the end of two phase initialization.
                    //
					if ( ! this.IsInitializing )
						this.ReloadControlsList( );


					// Events are hooked only when a non-null container is set; a null value, as
					// assigned by Dispose and the Disposed handler, leaves the component detached.
					if ( null != this.containerControl )
					{
						this.containerControl.ControlAdded		+=	new ControlEventHandler( this.OnContainerControl_ControlAdded );
						this.containerControl.ControlRemoved		+=	new ControlEventHandler( this.OnContainerControl_ControlRemoved );
						this.containerControl.Disposed		+=	new EventHandler( this.OnContainerControl_Disposed );
						this.containerControl.Layout		+=	new LayoutEventHandler( this.OnContainerControl_Layout );
					}

					// Goes through the container's PerformLayout; nothing happens when the new
					// value is null, and nothing is laid out while suspended or initializing.
					this.PerformLayout( true );

					this.OnContainerControlChanged( prevContainerControl, this.containerControl );

					this.NotifyPropChange( ControlLayoutManagerPropertyIds.ContainerControl );
				}
			}
		}

		#endregion // ContainerControl

		#region Margins

		[LocalizedDescription("LD_ControlLayoutManagerBase_P_Margins")]
		[LocalizedCategory("LC_Layout")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Margins Margins
		{
			get
			{
				// Created lazily so an untouched component keeps no margins object; the
				// subscription routes edits of the margins to OnSubObjectPropChanged, which relays
				// them and runs a layout.
				if ( null == this.margins )
				{
					this.margins = new Margins( 0, 0, 0, 0, true );
					this.margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.margins;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasMargins
		{
			get
			{
				return null != this.margins;
			}
		}

		protected bool ShouldSerializeMargins( )
		{
			// Serialized only when the margins exist and report values that need saving.
			return null != this.margins && this.margins.ShouldSerialize( );
		}

		public void ResetMargins( )
		{
			// Margins that were never created have nothing to reset.
			if ( null != this.margins )
				this.margins.Reset( );
		}

		#endregion // Margins

		#region IsLayoutSuspended

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool IsLayoutSuspended
		{
			get
			{
				return this.layoutSuspendedCount > 0;
			}
		}

		#endregion // IsLayoutSuspended

		#region PreferredSize

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public Size PreferredSize
		{
			get
			{
				// Without a container the size is Size.Empty; otherwise the engine measures this
				// component's items within the container.
				if ( null == this.ContainerControl )
					return Size.Empty;

				return this.LayoutManager.CalculatePreferredSize( this, this.ContainerControl );
			}
		}

		#endregion // PreferredSize

		#region MinimumSize

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public Size MinimumSize
		{
			get
			{
				// Same pattern as PreferredSize: Size.Empty without a container, else computed by
				// the engine.
				if ( null == this.ContainerControl )
					return Size.Empty;

				return this.LayoutManager.CalculateMinimumSize( this, this.ContainerControl );
			}
		}

		#endregion // MinimumSize

		#region IsInitializing

		internal bool IsInitializing
		{
			get
			{
				return this.isInitializing;
			}
		}

		#endregion // IsInitializing

		#region IsDisposing

		internal bool IsDisposing
		{
			get
			{
				return this.isDisposing;
			}
		}

		#endregion // IsDisposing

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		#endregion // IsDesignMode

		#region Controls

		private Hashtable Controls
		{
			get
			{
				// Created on first access, so callers never see a null table.
				if ( this.controls == null )
					this.controls = new Hashtable( );

				return this.controls;
			}
		}

		#endregion // Controls

		#region LayoutManager

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		
		protected Infragistics.Win.Layout.LayoutManagerBase LayoutManager
		{
			get
			{
				// The subclass chooses the engine; it is created once and then cached for the
				// component's lifetime.
				if ( null == layoutManager	)
				{
					layoutManager = this.CreateLayoutManager( );
				}

				return layoutManager;
			}
		}

		#endregion // LayoutManager

		#region SubObjectPropChangeHandler

		/// <summary>
		/// FOR INTERNAL USE. Event handler for the sub-object property change notification.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Cached so subscribing and unsubscribing use the same delegate instance.
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler

		#endregion // Public Properties

		#region Public Methods

		#region Dispose

		/// <summary>
		/// Clearing ContainerControl runs the full detach path of its setter: events are unhooked
		/// and, unless initializing, every layout item is removed before the base disposes the
		/// component.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.isDisposing = true;

				this.ContainerControl = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#endregion // Public Methods

		#region Non- Public Methods

		#region OnBeginInit

		protected virtual void OnBeginInit( )
		{
		}

		#endregion // OnBeginInit

		#region OnEndInit

		protected virtual void OnEndInit( )
		{
		}

		#endregion // OnEndInit

		#region CreateLayoutItem

		/// <summary>
		/// Factory for the item that wraps a child, so subclasses can return derived items;
		/// GetControlLayoutItem calls InitializeConstraint on the result right away.
		/// </summary>
		protected virtual ControlLayoutItem CreateLayoutItem( Control control )
		{
			return new ControlLayoutItem( control );
		}

		#endregion // CreateLayoutItem

		#region OnControlLayoutItemRemoved

		/// <summary>
		/// Called after the item has left both the table and the engine.
		/// </summary>
		protected virtual void OnControlLayoutItemRemoved( ControlLayoutItem layoutItem )
		{
		}

		#endregion // OnControlLayoutItemRemoved

		#region PerformLayout

		/// <summary>
		/// Forces the layout to be performed
		/// </summary>
		/// <param name="invalidateLayout">If true the layout is invalidated first</param>
		/// <param name="invokeControlPerformLayout">If true then container control's PerformLayout method is invoked. Otherwise the layout positions the contols itself.</param>		
		protected virtual void PerformLayout( bool invalidateLayout, bool invokeControlPerformLayout )
		{
			// Without a container there is nothing to measure or position, so even invalidation is
			// skipped.
			if ( null == this.ContainerControl )
				return;

			// Invalidation comes before the suspension check so cached engine results are dropped
			// even when the layout itself is deferred.
			if ( invalidateLayout )
				this.LayoutManager.InvalidateLayout( );

			// If the layout is suspended, don't perform the layout but remember
			// that a layout is pending.
			//
			if ( this.IsLayoutSuspended )
			{
				this.isLayoutPending = true;
				return;
			}

			// Since we hook into ControlAdded and ControlRemoved services to initialize 
			// the controls, we should not layout the control at those times. Once the
			// container control is resized the layout manager automatically performs
			// the layout.
			//
			if ( this.IsInitializing )
				return;

			// The container route calls the container's PerformLayout, which raises its Layout
			// event; that handler comes back here with invokeControlPerformLayout false, so the
			// engine runs from the event instead of recursing.
			if ( ! invokeControlPerformLayout )
			{
				Control container = this.ContainerControl;				

				// The container is suspended while the engine calls PositionItem for each item, so
				// the resulting bounds changes are grouped until the resume.
				container.SuspendLayout( );

				this.LayoutManager.LayoutContainer( this, container );

				container.ResumeLayout( true );
			}
			else
			{
				this.ContainerControl.PerformLayout( );
			}
		}

		#endregion // PerformLayout

		#region OnSubObjectPropChanged

		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Only margins changes are handled; GetBounds depends on them, so the layout is
			// invalidated and rerun before the change is passed on to listeners of this component.
			if ( propChangeInfo.Source == this.margins )
			{
				this.PerformLayout( true );

				this.NotifyPropChange( ControlLayoutManagerPropertyIds.Margins, propChangeInfo );
			}
		}

		#endregion // OnSubObjectPropChanged

		#region GetControlLayoutItem

		/// <summary>
		/// Looks the control up in the table. When it is missing and createIfNull is true, it
		/// builds an item through CreateLayoutItem, lets the subclass set its constraint and stores
		/// it, but does not add it to the engine; AddControlToList and ReloadControlsList do that.
		/// Getters pass false so reading never creates an item, and setters pass true so a value
		/// can be stored for a control not yet known.
		/// </summary>
		protected ControlLayoutItem GetControlLayoutItem( Control control, bool createIfNull )
		{
			if ( this.Controls.ContainsKey( control ) )
				return (ControlLayoutItem)this.Controls[control];
			else if ( control != null )
			{
				if ( createIfNull )
				{
					ControlLayoutItem ret = this.CreateLayoutItem( control );
					this.InitializeConstraint( ret );

					this.Controls.Add( control, ret );
					return ret;
				}
			} 

			return null;
		}

		/// <summary>
		/// Supplies the engine behind LayoutManager; it is called at most once per instance.
		/// </summary>
		protected abstract Infragistics.Win.Layout.LayoutManagerBase CreateLayoutManager( );

		/// <summary>
		/// Gives a newly created item its constraint, which is later handed to the engine together
		/// with the item.
		/// </summary>
		protected abstract void InitializeConstraint( ControlLayoutItem layoutItem );

		#endregion // GetControlLayoutItem

		#region OnContainerControlChanged

		protected virtual void OnContainerControlChanged( Control previousContainerControl, Control newContainerControl )
		{
		}

		#endregion // OnContainerControlChanged

		#region OnContainerControl_Disposed

		/// <summary>
		/// Assigning null runs the setter's full detach path, so no reference to the disposed
		/// container is kept.
		/// </summary>
		private void OnContainerControl_Disposed( object sender, EventArgs e )
		{
			this.ContainerControl = null;
		}

		#endregion // OnContainerControl_Disposed

		#region OnContainerControl_ControlAdded

		private void OnContainerControl_ControlAdded( object sender, ControlEventArgs e )
		{
			// The refresh makes the designer query the extender properties again, since CanExtend
			// depends on whether the control is a child of the container.
			TypeDescriptor.Refresh( e.Control );

			this.AddControlToList( e.Control );
			
			this.PerformLayout( true );
		}

		#endregion // OnContainerControl_ControlAdded

		#region OnContainerControl_ControlRemoved

		private void OnContainerControl_ControlRemoved( object sender, ControlEventArgs e )
		{
			// Refreshed for the same reason as in ControlAdded: the removed control no longer
			// passes CanExtend.
			TypeDescriptor.Refresh( e.Control );

			this.RemoveControlFromList( e.Control );

			this.PerformLayout( true );
		}

		#endregion // OnContainerControl_ControlRemoved

		#region OnContainerControl_Layout

		private void OnContainerControl_Layout( object sender, LayoutEventArgs e )
		{
			// Catches a child that is already in the container's Controls before ControlAdded
			// reached this component. The counts must differ by exactly one, the affected control
			// must have no item, and it must really be a child. Example: with 4 children and 3
			// engine items, a new child without an item is added here.
			if (null != e.AffectedControl &&
				this.ContainerControl.Controls.Count == this.LayoutManager.LayoutItems.Count + 1 &&
					null == this.GetControlLayoutItem( e.AffectedControl, false ) &&
						this.ContainerControl.Controls.Contains( e.AffectedControl ) )
			{
				// The control that became a child of the container control may not have
				// been added to the list yet, so add it here.
				//
				this.AddControlToList( e.AffectedControl );
			}

			// Make sure that the layout items are in the same order as the controls
			// of the container control.
			//
			this.VerifyControlsListOrder( );
			
			// The engine lays out directly instead of calling the container's PerformLayout, which
			// would raise this event again.
			this.PerformLayout( true, false );
		}

		#endregion // OnContainerControl_Layout

		#region AddControlToList

		/// <summary>
		/// Makes sure the control has an item and that the engine holds it with its constraint. An
		/// item the engine already has is removed and added again, and VerifyControlsListOrder
		/// later puts the order back in line with the container's children. The descriptor refresh
		/// happens only on the first add.
		/// </summary>
		private void AddControlToList( Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, true );

			if ( ! this.LayoutManager.LayoutItems.Contains( layoutItem ) )
			{
				this.LayoutManager.LayoutItems.Add( layoutItem, layoutItem.Constraint );
				TypeDescriptor.Refresh( control );
			}
			else
			{
				this.LayoutManager.LayoutItems.Remove( layoutItem );
				this.LayoutManager.LayoutItems.Add( layoutItem, layoutItem.Constraint );
			}
		}

		#endregion // AddControlToList

		#region RemoveControlFromList

		/// <summary>
		/// Removes the pair from the table and the item from the engine, then notifies subclasses;
		/// controls without an item are ignored.
		/// </summary>
		private void RemoveControlFromList( Control control )
		{
			if ( this.Controls.ContainsKey( control ) )
			{
				ControlLayoutItem layoutItem = (ControlLayoutItem)this.Controls[control];
				this.Controls.Remove( control );
				this.LayoutManager.LayoutItems.Remove( layoutItem );
				this.OnControlLayoutItemRemoved( layoutItem );
			}
		}

		#endregion // RemoveControlFromList

		#region OnDesignerHostLoadComplete

		// Once the designer host has finished loading, two phase initialization is complete
		// and the controls list can be reloaded.
		// 
		private void OnDesignerHostLoadComplete( object sender, EventArgs e )
		{
			// The handler unsubscribes at once, so it runs only for the load it was registered
			// for.
			IDesignerHost host = sender as IDesignerHost;
			host.LoadComplete -= new EventHandler( this.OnDesignerHostLoadComplete );

			this.ReloadControlsList( );

			// A full invalidated layout runs through the container once the reloaded list is in
			// place.
			this.PerformLayout( true, true );
		}

		#endregion // OnDesignerHostLoadComplete

		#region GetLayoutManagerForControl

		// Returns the other layout manager, if any, whose container control is the specified control.
		//
		private ControlLayoutManagerBase GetLayoutManagerForControl( Control control )
		{
			// Without a designer host, as at runtime, there is nothing to search and null is
			// returned.
			IDesignerHost designerHost = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			if ( null == designerHost || null == designerHost.Container )
				return null;
            
			foreach ( object component in designerHost.Container.Components )
			{
				ControlLayoutManagerBase layoutManager = component as ControlLayoutManagerBase;
				// This instance is skipped; the first other manager whose ContainerControl is the
				// given control is returned.
				if ( null != layoutManager && this != layoutManager && control == layoutManager.ContainerControl )
					return layoutManager;
			}

			return null;
		}

		#endregion // GetLayoutManagerForControl

		#region AreAllControlsIncludedInLayout

		/// <summary>
		/// A null container counts as all included. A child without an item counts as excluded,
		/// because GetIncludeInLayout returns false for it.
		/// </summary>
		private bool AreAllControlsIncludedInLayout( )
		{
			if ( null == ContainerControl )
				return true;

			foreach( Control ctl in ContainerControl.Controls )
			{
				if ( ! GetIncludeInLayout( ctl ) )
					return false;
			}
			
			return true;
		}

		#endregion // AreAllControlsIncludedInLayout

		#region UpdateContainerControl

		/// <summary>
		/// Update the ContainerControl for this layout manager and handles necessary task
		/// of rehooking up in the IExtenderProviderService.
		/// </summary>
		/// <param name="oldContainerControl">Current ContainerControl</param>
		/// <param name="newContainerControl">New Value for the ContainerControl</param>
		private void UpdateContainerControl( Control oldContainerControl, Control newContainerControl )
		{
			#region Refactored

			// At design time the provider is taken out of the extender service while the field
			// changes and added back afterwards. The properties of the children of both containers
			// are queried in between.
			IExtenderProviderService extenderService
				= this.GetService(typeof(IExtenderProviderService)) as IExtenderProviderService;

			// The service is not available at runtime.
			if ( null == extenderService )
			{
				// At runtime the field changes first, then the children of the old and new
				// containers get their cached descriptors refreshed.
				this.containerControl = newContainerControl;

				// Refresh the controls
				if ( null != oldContainerControl )
				{
					foreach ( Control ctl in oldContainerControl.Controls )
						TypeDescriptor.Refresh( ctl );
				}

				if ( null != newContainerControl )
				{
					foreach ( Control ctl in newContainerControl.Controls )
						TypeDescriptor.Refresh( ctl );
				}
			}
			else
			{
				extenderService.RemoveExtenderProvider(this);

				// Refresh the controls
				if ( null != oldContainerControl )
				{
					foreach ( Control ctl in oldContainerControl.Controls )
						TypeDescriptor.GetProperties( ctl );
				}

				if ( null != newContainerControl )
				{
					foreach ( Control ctl in newContainerControl.Controls )
						TypeDescriptor.GetProperties( ctl );
				}

				// Update the container control
				//
				this.containerControl = newContainerControl;

				extenderService.AddExtenderProvider(this);
			}

			#endregion // Refactored
		}

		#endregion // UpdateContainerControl

		#region GetMinimumSize

		[LocalizedDescription("LD_ControlLayoutManagerBase_P_MinimumSize")]
		[LocalizedCategory("LC_Layout")]
		public Size GetMinimumSize( Control control )
		{
			// Reading never creates an item; a control without one reports Size.Empty.
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );

			if ( null == layoutItem  )
			{
				return Size.Empty;
			}

			return layoutItem.MinimumSize;
		}


		#endregion GetMinimumSize

		#region SetMinimumSize

		public void SetMinimumSize(Control control, Size size)
		{
			// An item is created if needed, so the value can be stored before the control is in
			// the list; the layout reruns only when the value actually changes.
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, true );
			if (  null != layoutItem && size != layoutItem.MinimumSize )
			{
				layoutItem.MinimumSize = size;
				this.PerformLayout( true );
			}
		}

		#endregion SetMinimumSize

		#region ShouldSerializeMinimumSize

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeMinimumSize( Control control )
		{			
			// False for a control without an item, so controls without one write nothing.
			ControlLayoutItem item = this.GetControlLayoutItem( control, false );

			return ( null != item && item.ShouldSerializeMinimumSize( ) );
		}
		#endregion ShouldSerializeMinimumSize

		#region ResetMinimumSize

		public void ResetMinimumSize( Control control )
		{
			// A control without an item has nothing stored to reset.
			ControlLayoutItem item = this.GetControlLayoutItem( control, false );

			if ( null != item )
				item.ResetMinimumSize( );
		}

		#endregion ResetMinimumSize

		#region GetPreferredSize

		[LocalizedDescription("LD_ControlLayoutManagerBase_P_PreferredSize")]
		[LocalizedCategory("LC_Layout")]
		public Size GetPreferredSize( Control control )
		{
			// Like GetMinimumSize: no item is created, and unknown controls report Size.Empty.
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );

			if ( null == layoutItem )
			{
				return Size.Empty;
			}

			return layoutItem.PreferredSize;
		}

		#endregion GetPreferredSize

		#region SetPreferredSize

		public void SetPreferredSize(Control control, Size size)
		{
			// Same create-then-compare pattern as SetMinimumSize; the layout reruns only on a
			// change.
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, true );

			if ( null != layoutItem && layoutItem.PreferredSize != size )
			{
				layoutItem.PreferredSize = size;
				this.PerformLayout( true );
			}
		}

		#endregion SetPreferredSize

		#region ShouldSerializePreferredSize

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializePreferredSize(Control control)
		{			
			// False for controls without an item.
			ControlLayoutItem item = this.GetControlLayoutItem( control, false );

			return ( null != item && item.ShouldSerializePreferredSize( ) );
		}
		#endregion ShouldSerializePreferredSize

		#region ResetPreferredSize

		public void ResetPreferredSize(Control control)
		{
			// A control without an item has nothing stored to reset.
			ControlLayoutItem item = this.GetControlLayoutItem( control, false );

			if ( null != item )
				item.ResetPreferredSize( );
		}

		#endregion ResetPreferredSize

		#region GetIncludeInLayout

		[LocalizedDescription("LD_ControlLayoutManagerBase_P_IncludeInLayout")]
		[LocalizedCategory("LC_Layout")]
		public bool GetIncludeInLayout( Control control )
		{
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, false );

			if ( null == layoutItem )
			{
				// A control without a layout item is not part of the layout.
				return false;
			}

			return layoutItem.IncludeInLayout;
		}

		#endregion GetIncludeInLayout

		#region SetIncludeInLayout

		public void SetIncludeInLayout(Control control, bool includeInLayout)
		{
			// Creates the item if needed; the layout reruns only when the flag actually changes.
			ControlLayoutItem layoutItem = this.GetControlLayoutItem( control, true );

			if ( null != layoutItem && layoutItem.IncludeInLayout != includeInLayout )
			{
				layoutItem.IncludeInLayout = includeInLayout;
				this.PerformLayout( true );
			}
		}

		#endregion SetIncludeInLayout

		#region ShouldSerializeIncludeInLayout

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeIncludeInLayout(Control control)
		{
			// true is the default IncludeInLayout value
			bool defaultValue = true;

			// Only a stored false is written, because a missing item or true matches the default.
			ControlLayoutItem item = this.GetControlLayoutItem( control, false );

			return ( null != item && item.IncludeInLayout != defaultValue );
		}

		#endregion ShouldSerializeIncludeInLayout

		#region ResetIncludeInLayout

		public void ResetIncludeInLayout(Control control)
		{
			// Sets the flag directly, so unlike SetIncludeInLayout no layout is run here.
			ControlLayoutItem item = this.GetControlLayoutItem( control, false );

			if ( null != item  )
				item.IncludeInLayout = true;
		}

		#endregion ResetIncludeInLayout

		#region SuspendLayout

		public void SuspendLayout( )
		{
			// Calls nest: after two SuspendLayout calls, two ResumeLayout calls are needed before
			// layouts run again.
			this.layoutSuspendedCount++;
		}
		#endregion SuspendLayout 

		#region ResumeLayout

		public void ResumeLayout( )
		{
			this.ResumeLayout( true );
		}
		public void ResumeLayout( bool processingPendingLayout )
		{
			// A ResumeLayout call when the count is already zero is ignored, so the count never
			// goes negative.
			if ( this.layoutSuspendedCount > 0 )
			{
				this.layoutSuspendedCount--;

				// When the last suspension has been released and a layout was
				// requested in the meantime, perform the layout if asked to.
				//
				if ( this.layoutSuspendedCount == 0 &&
					this.isLayoutPending )
				{
					// With false, no layout is performed here even though one was requested.
					if ( processingPendingLayout )
						this.PerformLayout( true, true );
				}
			}
		}
		#endregion ResumeLayout

		#region PerformLayout

		/// <summary>
		/// Does not invalidate, so the engine may reuse cached results; both overloads take the
		/// route through the container's PerformLayout.
		/// </summary>
		public	void	PerformLayout( )
		{
			this.PerformLayout( false );
		}
		public void PerformLayout( bool invalidateLayout )
		{
			this.PerformLayout( invalidateLayout, true );
		}

		#endregion PerformLayout

		#region IsValidControlContainer

		/// <summary>
		/// Decides, checking in order, whether a control may become ContainerControl in the
		/// designer. Example: at design time a plain Button is not a Form, Panel or GroupBox and
		/// not a ScrollableControl, so it is rejected.
		/// </summary>
		internal bool IsValidControlContainer( Control control, bool excludeIfManagedByOtherLayoutMgr )
		{
			// Outside of design mode any control is accepted.
			//
			if ( ! this.DesignMode )
				return true;

			// Null means clearing the container, which is accepted here.
			if ( null == control)
				return true;

			// The current container stays valid even where the later checks would reject it.
			if ( this.ContainerControl == control )
				return true;

			// A status bar container can't be changed.
			//
			if ( this.ContainerControl is IStatusBar )
				return false;

			// Determine if the specified control is managed by another layout manager and
			// prevent the control from being a container in that case.
			//
			// --------------------------------------------------------------------
			if ( excludeIfManagedByOtherLayoutMgr )
			{
				// A control already used by another manager is rejected only when that manager
				// includes every one of its children; if any child is excluded, it is allowed.
				ControlLayoutManagerBase lm = this.GetLayoutManagerForControl( control );
				if ( null != lm && null != lm.ContainerControl && lm.AreAllControlsIncludedInLayout( ) )
					return false;
			}
			// --------------------------------------------------------------------


			// Forms, panels, groupboxes are valid containers.
			//
			if ( control is Form || control is Panel || control is GroupBox )
				return true;

			// Tab controls are not valid containers since all tabs
			// share the same panel.
			//
			if ( control is TabControl )
				return false;

			// Any other ScrollableControl is valid, as long as it is not
			// a ManagedContainerControlBase since this would cause recursive layouts
			//
			if ( ! ( control is ScrollableControl ) )
				return false;

			if ( control is ManagedContainerControlBase )
				return false;

			// ----------------------------------------------------------------------------
			if ( control is UserControl )
			{
				// if the usercontrol has controls with a designer, don't allow
				// layout managers to extend it, otherwise it can be extended
				//
				IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
				// Without a designer host a UserControl is accepted.
				if ( null != host )
				{
					foreach ( Control designerControl in control.Controls )
					{
						if ( host.GetDesigner( designerControl ) != null )
							return false;
					}
				}
			}
		
			return true;
			// ----------------------------------------------------------------------------
		}

		#endregion // IsValidControlContainer

		#region InternalReloadControlList

		/// <summary>
		/// Lets the designer rebuild the list once deserialization has finished.
		/// </summary>
		internal void InternalReloadControlList( )
		{
			this.ReloadControlsList( );
		}

		#endregion // InternalReloadControlList

		#region Interfaces

		#region ISupportInitialize implementation

		void ISupportInitialize.BeginInit()
		{
			// Only marks the phase; rebuilding the list waits for EndInit.
			this.isInitializing = true;

			this.OnBeginInit( );
		}

		void ISupportInitialize.EndInit()
		{
			// Cleared first, so layouts requested from here on are no longer skipped.
			this.isInitializing = false;

			// When the designer host is loading, defer reloading the controls list
			// until loading has completed. Otherwise reload the controls immediately.
			//
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			if ( null == host || ! host.Loading )
				this.ReloadControlsList( );
			else
				host.LoadComplete += new EventHandler( this.OnDesignerHostLoadComplete );

			this.OnEndInit( );
		}

		#endregion ISupportInitialize implementation

		#region IExtenderProvider implementation

		/// <summary>
		/// Only direct children of the current container get the extender properties, and docking
		/// areas are excluded; with no container nothing is extended.
		/// </summary>
		bool IExtenderProvider.CanExtend(object obj)
		{
			Control control = obj as Control;
			if ( null != control &&
				this.ContainerControl != null &&
				this.ContainerControl.Controls.Contains( control ) &&
				! ( control is IDockingArea )
				)
			{
				return true;
			}
			return false;
		}

		#endregion IExtenderProvider implementation

		#region ILayoutContainer methods

		void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
		{
			// The cast holds for items this component creates through CreateLayoutItem and adds to
			// the engine.
			ControlLayoutItem l = (ControlLayoutItem)item;
			l.Control.SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
		}

		Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			// Starts from the container's DisplayRectangle and adjusts it by the margins only when
			// they have been created.
			Rectangle clientBounds = this.ContainerControl.DisplayRectangle;
			
			if ( null != this.margins )
				clientBounds = this.margins.AdjustRect( clientBounds, false );

			return clientBounds;
		}

		#endregion ILayoutContainer methods

		#endregion Interfaces

		#region ReloadControlsList

		/// <summary>
		/// Rebuilds the table from the container's current children in child order, reusing
		/// existing items, and removes items for controls that are no longer children; with no
		/// container, every item is removed.
		/// </summary>
		private void ReloadControlsList( )
		{
			if ( this.ContainerControl == null )
			{
				if ( null != this.controls )
				{
					int count = this.controls.Count;
					// The keys are copied first because RemoveControlFromList removes entries from
					// the table being walked.
					object[] indexes = new object[ count ];

					// Copy the keys first since the hashtable is modified while removing the controls.
					//
					this.controls.Keys.CopyTo( indexes, 0 );

					foreach ( Control control in indexes )
					{
						this.RemoveControlFromList( control );
					}
				}
			}
			else
			{
				// A fresh table collects only the current children and replaces the old one after
				// stale entries are gone.
				Hashtable newControlsHash = new Hashtable( );
				
				// Rebuild the control list 
				//
				for ( int i = 0; i < this.ContainerControl.Controls.Count; i++ )
				{
					Control ctrl					= this.ContainerControl.Controls[i];
					ControlLayoutItem layoutItem	= this.GetControlLayoutItem( ctrl, true );

					newControlsHash[ctrl] = layoutItem;

					// New items are added with their constraint, and existing ones are moved to
					// index i. Example: children A,B,C with engine items C,A,B. At i=0, A is
					// removed and inserted at 0, giving A,C,B; at i=1, B moves to 1, giving A,B,C.
					if ( ! this.LayoutManager.LayoutItems.Contains( layoutItem ) )
					{
						this.LayoutManager.LayoutItems.Add( layoutItem, layoutItem.Constraint );
					}
					else
					{
						this.LayoutManager.LayoutItems.Remove( layoutItem );
						this.LayoutManager.LayoutItems.Insert( i, layoutItem, layoutItem.Constraint );
					}
				}

				if ( null != this.controls )
				{
					int count = this.controls.Count;
					object[] indexes = new object[ count ];

					// Copy the keys first since the hashtable is modified while removing the controls.
					//
					this.controls.Keys.CopyTo( indexes, 0 );

					foreach ( Control control in indexes )
					{
						// Stale controls still in the old table go through RemoveControlFromList
						// so subclasses are notified; this.controls is still the old table at this
						// point.
						if ( ! newControlsHash.ContainsKey( control ) )
							this.RemoveControlFromList( control );
					}
				}

				this.controls = newControlsHash;

				// Refresh the controls
				foreach ( Control ctl in this.containerControl.Controls )
				{
					// Refreshed so the designer re-evaluates the extender properties for each
					// current child.
					TypeDescriptor.Refresh( ctl );
				}
			}
		}

		#endregion // ReloadControlsList

		#region VerifyControlsListOrder

		// Verifies that the layout items are in the same order as the controls of the
		// container control and corrects the order if necessary.
		// 
		private void VerifyControlsListOrder( )
		{
			// Runs only when the counts match, because the loop pairs the i-th child with the i-th
			// engine item.
			if ( this.ContainerControl.Controls.Count != this.LayoutManager.LayoutItems.Count)
				return;

			for ( int i = 0; i < this.ContainerControl.Controls.Count; i++ )
			{
				Control control						= this.ContainerControl.Controls[i];

				// If we encounter a control which hasn't been added to the list yet, then give up on the
				// rest of the loop.
				//
				if ( ! this.Controls.Contains( control ) )
					return;

				ControlLayoutItem layoutItem		= (ControlLayoutItem)this.LayoutManager.LayoutItems[i];

				// Check to see if the item at the current index in the layoutitems collection is the one
				// that we expect it to be. If it is not the one, then remove it and insert the correct one.
				//
				if ( control != layoutItem.Control )
				{
					// Moves the child's own item to index i, keeping the constraint the engine
					// already holds for it instead of the item's Constraint property.
					ControlLayoutItem managedLayoutItem		= (ControlLayoutItem)this.controls[control];
					object layoutItemConstraint				= this.LayoutManager.LayoutItems.GetConstraint( managedLayoutItem );
					this.LayoutManager.LayoutItems.Remove( managedLayoutItem );
					this.LayoutManager.LayoutItems.Insert( i, managedLayoutItem, layoutItemConstraint );
				}
			}
		}

		#endregion // VerifyControlsListOrder

		#endregion // Non- Public Methods
	}
}
