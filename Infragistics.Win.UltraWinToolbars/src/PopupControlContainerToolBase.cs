using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// PopupControlContainerToolBase is a base class for PopupMenuTool and ControlContainerTool.
    /// It implements common functionality between the 2 classes such as containing a PopupToolBar.
    /// </summary>
    public abstract class PopupControlContainerToolBase : TearawayToolBase
    {
        #region Data Members

        /// <summary>
        /// Holds a deserialized PopupAppearance until Initialize can move it into the shared props
        /// and hook up change events.
        /// </summary>
        private AppearanceHolder serializedPopupAppearanceHolder = null;

        #endregion  // Data Members

        #region Constructor

        /// <summary>
        /// Initializes an instance of the PopupControlContainerToolBase class with a key.
        /// </summary>
        /// <param name="key">Initializes the Key property when the tool is added to a collection.</param>
        protected PopupControlContainerToolBase(string key) : base(key) { }

        #endregion //Constructor

        #region Serializable

        /// <summary>
        /// Initializes a <see cref="PopupControlContainerToolBase"/> from the serialized data. 
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected PopupControlContainerToolBase( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
			foreach ( SerializationEntry serializeInfo in info )
			{
				switch ( serializeInfo.Name )
				{					
					case "PopupAppearance":
                        // The current holder is passed as the fallback, so a failed read leaves
                        // the previous value, which is null on a fresh load.
                        this.serializedPopupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( 
							serializeInfo, 
							typeof( AppearanceHolder ), 
							this.serializedPopupAppearanceHolder );
						break;
				}
			}
        }

        /// <summary>
        /// Calculates the logical size of the tool, using the size of its control when it is shown as a drop down control.
        /// </summary>
        /// <returns>The logical size of the tool.</returns>
        protected internal override Size CalculateLogicalSizeOfToolInstance( )
        {
            // When the tool sits on a tearaway toolbar as a drop-down control, its size comes from
            // the hosted control rather than from the normal tool layout.
            if (this.ShowAsDropDownControl)
            {
                UltraToolbar owner = this.OwningToolbar;

                // The TearawayToolOwner check is already part of ShowAsDropDownControl, so the
                // base path runs only if that state changes between the two reads.
                if (owner.TearawayToolOwner != null)
                {
                    if (this.Control != null)
                    {
                        // On a vertical toolbar, width and height are swapped, which implies the
                        // logical size is measured along the toolbar. A 100x20 control reports
                        // 20x100.
                        if (owner.IsVertical)
                            return new Size(this.Control.Size.Height, this.Control.Size.Width);

                        return this.Control.Size;
                    }

                    // With no control assigned, the tool falls back to DefaultSize rather than the
                    // base calculation.
                    return this.DefaultSize;
                }
            }

            return base.CalculateLogicalSizeOfToolInstance();
        }

        #endregion Serializable

        #region Base Overrides

        /// <summary>
        /// The agent belongs to the attached parent when there is one, so every instance of the
        /// tool shares one popup agent.
        /// </summary>
        internal override MenuAgentBase CreateMenuAgent()
		{
			// Use the PopupControlContainerAgent for PopupMenuTool and ControlContainerTool.
			//
			return new PopupControlContainerAgent( this.AttachedParentTool != null 
                ? this.AttachedParentTool 
                : this );
		}
        #endregion //Base Overrides

        #region DefaultDropDownArrowStyle

        /// <summary>
        /// Returns the style of the dropdown arrow.  Controls both the display of and manner in which the popup is displayed.
        /// Returns a value from the <see cref="DropDownArrowStyle"/> enumeration.
        /// </summary>
        protected override DropDownArrowStyle DefaultDropDownArrowStyle
        {
            get
            {
                return DropDownArrowStyle.Segmented;
            }
        }
        #endregion //DefaultDropDownArrowStyle	

        #region GetObjectData

        /// <summary>
        /// Called by the runtime during serialization of the object.  
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            if (this.ShouldSerializePopupAppearance())
                Utils.SerializeProperty(info, "PopupAppearance", this.ExtraSharedProps.popupAppearanceHolder);

        }
        #endregion //GetObjectData

        #region GetToolbarUIElement

        /// <summary>
        /// Returns an instance of a UIElement derived class that will then be used to draw the tool.
        /// </summary>
        /// <param name="tool">Tool for which this element is being used.</param>
        /// <param name="parentElement">Parent UIElement of the new UIElement.</param>
        /// <param name="previousElement">Originally created UIElement that can be reused.</param>
        /// <param name="drawAsActive">Draw ui element as active</param>
        /// <param name="drawAsPressed">Draw ui element as pressed</param>
        /// <returns>The UIElement used to draw the tool.</returns>
        protected override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement,
             bool drawAsActive, bool drawAsPressed)
        {
            if (this.ShowAsDropDownControl)
            {
                ControlContainerUIElement controlContainerUIElement = null;

                // An element is reused only when it has exactly this type. A derived element type
                // is replaced, not reinitialized.
                if (previousElement != null && previousElement.GetType() == typeof(ControlContainerUIElement))
                    controlContainerUIElement = previousElement as ControlContainerUIElement;

                if (controlContainerUIElement == null)
                    controlContainerUIElement = new ControlContainerUIElement(parentElement, tool, this.Control);
                else
                    controlContainerUIElement.InitializeElement(tool, this.Control);


                return controlContainerUIElement;
            }
            else
                return base.GetToolbarUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        /// <summary>
        /// Returns the type of UIElement the tool will generate
        /// </summary>
        /// <returns>The type of the UIElement.</returns>
        protected internal override Type GetToolbarUIElementType()
        {
            if (this.ShowAsDropDownControl)
            {
                return typeof(ControlContainerUIElement);
            }
            else
                return base.GetToolbarUIElementType();
        }
        #endregion //GetToolbarUIElement

        #region Initialize

		/// <summary>
		/// Initializes the state of this tool. 
		/// </summary>
		/// <param name="parentCollection">Collection that holds this tool.</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			// The staged holder takes over the shared holder and is hooked to this tool's
			// SubObjectPropChangeHandler. It is then cleared so that a repeat Initialize does not
			// hook the handler twice.
			if ( this.serializedPopupAppearanceHolder != null )
            {
                this.ExtraSharedProps.popupAppearanceHolder = this.serializedPopupAppearanceHolder;
                this.ExtraSharedProps.popupAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                this.serializedPopupAppearanceHolder = null;
            }

            // The holder is reconnected to the manager's appearance collection on every
            // Initialize, because it can only resolve a shared appearance once a manager is
            // present.
            if (this.ToolbarsManager != null && this.ExtraSharedProps.popupAppearanceHolder != null)
                this.ExtraSharedProps.popupAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

		}
        #endregion //Initialize

        #region IsControlContainer

        /// <summary>
        /// Returns true, since this tool can contain a control.
        /// </summary>
        /// 
        public override bool IsControlContainer
        {
            get
            {
                return true;
            }
        }

        #endregion //IsControlContainer

        #region OnPopupToolbarCreated

        /// <summary>
        /// Called after the popup toolbar has been created.
        /// </summary>
        protected override void OnPopupToolbarCreated()
        {

            // Set the settings property of the new tool
            //

            this.PopupToolbar.Settings.AllowDockTop = DefaultableBoolean.False;
            // Popup toolbars are kept floating. Docking is turned off on all four edges.
            this.PopupToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
            this.PopupToolbar.Settings.AllowDockLeft = DefaultableBoolean.False;
            this.PopupToolbar.Settings.AllowDockRight = DefaultableBoolean.False;
        }
        #endregion //OnPopupToolbarCreated

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when the property of a sub-object has been modified.
        /// </summary>
        /// <param name="propChange">Information about the property change.</param>
        protected override void OnSubObjectPropChanged(Shared.PropChangeInfo propChange)
        {
            // Changes from the popup appearance are reported as PopupAppearance.
            // HasPopupAppearance guards the holder dereference when there is no holder.
            if ( this.HasPopupAppearance && propChange.Source == this.ExtraSharedProps.popupAppearanceHolder.RootAppearance )
                base.NotifyPropChange(PropertyIds.PopupAppearance, propChange);
            else
                base.OnSubObjectPropChanged(propChange);
        }
        #endregion //OnSubObjectPropChanged

        #region OnTearawayToolbarCreated

        /// <summary>
        /// Called when the tearaway toolbar has been created.
        /// </summary>
        protected override void OnTearawayToolbarCreated()
        {
            // Set the settings property of the new tool
            //
            this.TearawayToolbar.Settings.AllowDockTop = DefaultableBoolean.False;
            // The tearaway toolbar is kept floating and can never dock on any edge.
            this.TearawayToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
            this.TearawayToolbar.Settings.AllowDockLeft = DefaultableBoolean.False;
            this.TearawayToolbar.Settings.AllowDockRight = DefaultableBoolean.False;
        }
        #endregion //OnTearawayToolbarCreated

        #region PopupAppearance

		/// <summary>
		/// Returns or sets the appearance for the popup container if one is created.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>PopupAppearance</b> of a <see cref="PopupControlContainerToolBase"/> is used to define the color and format of 
		/// the popup the toolbar manager creates for the tool.</p>
		/// </remarks>
		/// <seealso cref="HasPopupAppearance"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupControlContainerToolBase_P_PopupAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase PopupAppearance
        {
            get
            {
                return this.ExtraSharedProps.PopupAppearance;
            }

            set
            {
                this.ExtraSharedProps.PopupAppearance = value;
            }
        }

        /// <summary>
        /// Returns true if the tool has a popup appearance id associated with it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasPopupAppearance
        {
            get
			{
				return this.ExtraSharedProps.HasPopupAppearance;
			}
		}

        /// <summary>
        /// Called during serialization to determine if the PopupAppearance property should be serialized.
        /// Only roots need to be serialized because children share the value of the root.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializePopupAppearance()
        {
            // Only the root writes the value, because child instances read the root's shared
            // holder.
            return this.IsRootTool && this.ExtraSharedProps.ShouldSerializePopupAppearance();
        }

		/// <summary>
		/// <b>See Also:</b> <see cref="PopupAppearance"/>
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetPopupAppearance()
		{
            this.ExtraSharedProps.ResetPopupAppearance();
		}

        #endregion //PopupAppearance

        #region ShowAsDropDownControl

        private bool ShowAsDropDownControl
        {
            get
            {
                // Only a toolbar created by a tearaway owner counts here. A torn-off PopupMenuTool
                // shows its tools normally, never as embedded controls.
                if (this.OwnerIsToolbar && this.OwningToolbar.TearawayToolOwner != null)
                {
                    if (this.OwningToolbar.TearawayToolOwner is PopupMenuTool)
                        return false;

                    // A control is embedded on a tearaway toolbar, on a toolbar whose owner
                    // belongs directly to the manager, or on one owned by an MDI merge
                    // placeholder.
                    if (this.OwningToolbar.ToolbarType == ToolbarType.Tearaway ||
                        this.OwningToolbar.TearawayToolOwner.OwnerIsToolbarsManager ||
                        this.OwningToolbar.TearawayToolOwner is MdiMergePlaceholderTool)
                        return true;
                }
                return false;
            }
        }
        #endregion //ShowAsDropDownControl

		#region Reset

		/// <summary>
		/// Resets properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetPopupAppearance();
        }
        #endregion // Reset	

        #region ExtraSharedProps

        /// <summary>
        /// Returns the number of shared properties maintained by this class.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount
        {
            get
            {
                // Adds one slot after TearawayToolBase's slot. The slot index
                // base.ExtraSharedPropsCount here is the count after the parent has added its own.
                return base.ExtraSharedPropsCount + 1;
            }
        }

        private class PopupControlContainerToolBaseSharedProps : Shared.SubObjectBase
		{
            private PopupControlContainerToolBase owningTool = null;            

			internal AppearanceHolder popupAppearanceHolder = null;

			internal PopupControlContainerToolBaseSharedProps( PopupControlContainerToolBase owningTool )
			{
				this.owningTool = owningTool;
			}

			#region PopupAppearance
			internal AppearanceBase PopupAppearance 
			{
				get
				{ 
					// Reading the property creates a holder, and may attach an empty appearance to
					// it, so HasPopupAppearance is the way to test without side effects.
					if ( this.popupAppearanceHolder == null )
					{
						this.popupAppearanceHolder = new AppearanceHolder();
						this.popupAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// The collection is refreshed on every read in case the tool has moved to
					// another manager since the holder was made.
					if ( this.owningTool.ToolbarsManager != null )
						this.popupAppearanceHolder.Collection = this.owningTool.ToolbarsManager.Appearances;

					return this.popupAppearanceHolder.Appearance; 
				}
				set
				{
					// Skips the notification only when an appearance already exists and is the
					// same instance. The first assignment always notifies, even with an equal
					// value.
					if ( this.popupAppearanceHolder == null || !this.popupAppearanceHolder.HasAppearance || value != this.popupAppearanceHolder.Appearance )
					{
						// Create PopupAppearanceHolder if null
						//
						if ( this.popupAppearanceHolder == null )
						{
							this.popupAppearanceHolder = new AppearanceHolder();
							this.popupAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						}

						// set the appearances collection on the PopupAppearanceHolder
						//
						if ( this.owningTool.ToolbarsManager != null )
							this.popupAppearanceHolder.Collection = this.owningTool.ToolbarsManager.Appearances;

						// Update PopupAppearanceHolder
						//
						this.popupAppearanceHolder.Appearance = value;
						
						//notify the toolbar of the property change
						//
						this.owningTool.CallNotifyPropChange(PropertyIds.PopupAppearance);
					}
				}
			}
			#endregion PopupAppearance

			#region HasPopupAppearance
			internal bool HasPopupAppearance
			{
				get{ return ( this.popupAppearanceHolder != null && this.popupAppearanceHolder.HasAppearance ); }
			}
			#endregion HasPopupAppearance
            
			#region Resets  

            #region ResetPopupAppearance

			internal void ResetPopupAppearance()
			{
				// Reset with no appearance does nothing and raises no notification.
				if ( this.HasPopupAppearance )
				{
					this.popupAppearanceHolder.Reset();
					this.owningTool.CallNotifyPropChange(PropertyIds.PopupAppearance);
				}
            }
            #endregion // ResetPopupAppearance

			#endregion Resets	

			#region ShouldSerialize

            #region ShouldSerializePopupAppearance

			internal bool ShouldSerializePopupAppearance()
			{
                // Also asks the holder itself, so an appearance with nothing to save is left out.
                return this.HasPopupAppearance && this.popupAppearanceHolder.ShouldSerialize();
            }
            #endregion // ShouldSerializePopupAppearance

			#endregion ShouldSerialize	
		}

        private PopupControlContainerToolBaseSharedProps ExtraSharedProps
        {
            get
            {
                if (this.GetExtraSharedProps(base.ExtraSharedPropsCount) == null)
                {
                    PopupControlContainerToolBaseSharedProps props;

                    // The props are bound to the root tool when one exists, so change
                    // notifications and the manager lookup go through the root and not through
                    // this instance. If the root is not a PopupControlContainerToolBase, the "as"
                    // gives null as the owner.
                    if ( this.SharedProps.RootTool != null )
                        props = new PopupControlContainerToolBaseSharedProps(this.SharedProps.RootTool as PopupControlContainerToolBase);
                    else
                        props = new PopupControlContainerToolBaseSharedProps(this);

                    this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
                }

                return (PopupControlContainerToolBaseSharedProps)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
            }
        }
        #endregion //ExtraSharedProps		
    }
}
