using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{


    /// <summary>
    /// Base class for all popup tools. This class is an abstract base class and cannot be instantiated. You can instantiate any of the non-abstract classes that inherit from this class.
    /// </summary>
    /// <seealso cref="ToolBase.UnderlyingTool"/>
    /// <seealso cref="PopupMenuTool"/>
	public abstract class PopupToolBase : ToolBase, IPopupItem
	{
		/// <summary>
		/// Returns the drop down arrow style used when the property is left at its default.
		/// </summary>
		protected abstract DropDownArrowStyle DefaultDropDownArrowStyle { get; }
		internal abstract MenuAgentBase CreateMenuAgent();

		private bool submenuAnimationActive = true;
		private MenuAgentBase menuAgent = null;
		private UltraToolbar popupToolbar = null;
		private PopupToolExtraSharedProps serializedProps = null;

		/// <summary>
		/// Constructor that allows initializaing the key value. Used by other constructors of derived classes.
		/// </summary>
		protected PopupToolBase( string key ) : base( key )
		{
		}



        /// <summary>
        /// Protected constructor for serialization/deserialization. Allows deserializing the persisted layout back to the tool.
        /// </summary>
        protected PopupToolBase( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // Iterate through the serialization info object.
            //
            foreach ( SerializationEntry serializationEntry in info )
            {
                switch ( serializationEntry.Name )
                {
                    case "DropDownArrowStyle":
                        // Deserilaize the DropDownArrowStyle property. 
                        //
                        this.SerializedProps.dropDownArrowStyle = (DropDownArrowStyle)Utils.DeserializeProperty( 
							serializationEntry, typeof( DropDownArrowStyle ), this.SerializedProps.dropDownArrowStyle );
                        break;

                    default:
                        break;
                }
            }
        }
        #region IPopupItem


        #region IPopupItem.Closed
        /// <summary>
        /// The handler is stored in the shared props, so every instance of the tool adds to and
        /// fires the same delegate. Delegate.Combine and Delegate.Remove accept a null value.
        /// </summary>
        event EventHandler IPopupItem.Closed
        {
            add
            {
                if ( null == this.ExtraSharedProps.popupProviderCloseDelegate )
                    this.ExtraSharedProps.popupProviderCloseDelegate = value;
                else
                    this.ExtraSharedProps.popupProviderCloseDelegate = 
						(EventHandler)Delegate.Combine( this.ExtraSharedProps.popupProviderCloseDelegate, value );
            }
            remove
            {
                if ( null != this.ExtraSharedProps.popupProviderCloseDelegate )
                    this.ExtraSharedProps.popupProviderCloseDelegate =
						(EventHandler)Delegate.Remove(this.ExtraSharedProps.popupProviderCloseDelegate, value);
            }
        }
        #endregion //IPopupItem.Closed

        #region IPopupItem.Close
        void IPopupItem.Close( )
        {
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == manager )
				return;

			// If the sharedprops returns null that means the tool it is currently in the middle
			// of disposing so exit out.
			//
			if ( null == this.SharedProps || null == this.SharedProps.RootTool )
				return;

			// Closing always goes through the root tool, whatever instance the interface was
			// called on.
			PopupToolBase  root = (PopupToolBase)this.SharedProps.RootTool;

			root.CloseDropDown( );
        }
        #endregion //IPopupItem.Close

        #region IPopupItem.Show
        void IPopupItem.Show(PopupInfo info)
        {
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == manager )
				return;

			manager.ShowPopup( this.Key, info.PreferredLocation, info.SourceControl, 
				info.ExclusionRect, info.Position, info.Owner, info.AlignRight );
        }
        #endregion //IPopupItem.Show

        #region IPopupItem.IsDisplayed
        bool IPopupItem.IsDisplayed
        {
            get
            {
				if ( null == this.SharedProps || null == this.SharedProps.RootTool )
					return false;

				// The open state is read from the root tool's menu agent, not from this instance.
				PopupToolBase root = (PopupToolBase)this.SharedProps.RootTool;
				return root.IsOpen;
            }
        }
        #endregion // IPopupItem.IsDisplayed

		#region IPopupItem.SourceControl

		/// <summary>
		/// Returns the control that sourced the popup's display.
		/// </summary>
		System.Windows.Forms.Control IPopupItem.SourceControl
		{
			get
			{
				// Only PopupToolAgentBase agents record a source control, so other agents report
				// null. If no agent has been created yet, this also returns null.
				if ( this.menuAgent is PopupToolAgentBase )
					return ((PopupToolAgentBase)this.menuAgent).SourceControl;

				return null;
			}
		}

		#endregion // IPopupItem.SourceControl
        #endregion //IPopupItem

        #region CalculateSizeOfToolInstance

        protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
        {
			// Only toolbar-owned instances are measured here. Menu-owned and unowned instances
			// both use DefaultSize.
			if ( this.OwnerIsToolbar )
			{
				Size toolSize = Size.Empty;
				Size arrowSize = Size.Empty;

				UltraToolbar owningToolbar = this.OwningToolbar;

				if ( this.DisplayDropDownArrow )
					arrowSize = this.ToolbarsManager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down, ToolbarsManager.UseLargeImagesOnToolbarResolved ?
						ArrowUIElement.ArrowSize.ExtraLarge : ArrowUIElement.ArrowSize.Small ).Size;

				// Calculate the button size the same way as for a button tool, which
				// also takes vertical toolbars into account.
				//
				toolSize = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( this );

				if ( this.DisplayDropDownArrow )
				{
					// The arrow runs along the toolbar's length, so on a vertical toolbar it adds
					// height instead of width. The arrow's width is used in both cases. For
					// example, a 7-pixel arrow with an image padding of 2 adds 7 + 2*2 = 11
					// pixels.
					if ( owningToolbar.IsVertical )
						toolSize.Height += ( arrowSize.Width + 2 * ToolBase.DEFAULT_IMAGE_PADDING );
					else
						toolSize.Width += ( arrowSize.Width + 2 * ToolBase.DEFAULT_IMAGE_PADDING );
				}

				return toolSize;
			}
			else if ( this.OwnerIsNull )
				return this.DefaultSize;
			else
				return this.DefaultSize;
        }
        #endregion //CalculateSizeOfToolInstance

		#region CanSetDisplayStyle

		/// <summary>
		/// Indicates whether the display style of the tool can be set.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected internal override bool CanSetDisplayStyle
		{
			get { return true; }
		}

		#endregion // CanSetDisplayStyle

        #region DefaultAction

        /// <summary>
        /// Gets the text that describes the default action of the tool.
        /// </summary>
        protected override string DefaultAction
        {
            get
            {
                if ( !this.EnabledResolved )
					return null;

				if ( this.IsOpen )
					return SR.GetString( "DefaultAction_Popup_Opened" );
				else
					return SR.GetString( "DefaultAction_Popup_Closed" );
            }
        }

        /// <summary>
        /// Performs the default action.
        /// </summary>
		protected override void DoDefaultAction( )
        {
			if ( !this.EnabledResolved )
				return;

			// Toggles the drop-down. It opens only when the owner can host it: a visible toolbar,
			// or a menu that is already open. In any other state DropDown would throw.
			if ( this.IsOpen )
				this.CloseDropDown( );
			else if ( ( this.OwnerIsToolbar && this.OwningToolbar.VisibleResolved ) ||
				( this.OwnerIsMenu && this.OwningMenu.IsOpen ) )
				this.DropDown( false );
        }

		#endregion // DefaultAction

        /// <summary>
        /// Returns true if the control should draw active else false.
        /// </summary>
		protected internal override bool DrawAsActive
		{
			get
			{
				// not always drawn as active - on main toolbar, drawn as pressed not active
				if ( this.IsOpen && this.OwnerIsToolbar )
					return false;

                return base.DrawAsActive;
			}
		}

		#region GetObjectData

		/// <summary>
		/// Populates the provided SerializationInfo object with the data needed to serialize the target object.
		/// </summary>
		protected override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeDropDownArrowStyle() )
				Utils.SerializeProperty( info, "DropDownArrowStyle", this.DropDownArrowStyle );
		}

		#endregion // GetObjectData

        #region GetToolbarUIElement
        /// <summary>
        /// Returns the type of derived ToolbarUIElement class to be instantiated in the element hierarchy that will draw the control.
        /// </summary>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement,
			bool drawAsActive, bool drawAsPressed )
        {
			PopupToolUIElement controlElement = null;

			// Try to reuse the existing UIElement if there is one
			//
			if (previousElement != null && previousElement.GetType() == typeof(PopupToolUIElement) )
				controlElement = previousElement as PopupToolUIElement;

			if ( null == controlElement ) 
				controlElement = new PopupToolUIElement( parentElement, tool );
			else
				controlElement.InitializeElement( tool );

			return controlElement;
        }

        /// <summary>
        /// Returns the type of derived ToolbarUIElement class to be instantiated in the element hierarchy that will draw the control.
        /// </summary>
		protected internal override System.Type GetToolbarUIElementType( )
		{
			return typeof( PopupToolUIElement );
		}
        #endregion //GetToolbarUIElement

		#region Initialize
		/// <summary>
		/// Overriden. Initialize the tool with a collection that it belongs to. Usually called right after
		/// the object is created if the ToolCollection is passed into the constructor.
		/// </summary>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );
			
			// Moves a deserialized arrow style into the shared props once the tool belongs to a
			// collection. The field is nulled afterwards, so this happens only once per
			// deserialization.
			if ( null != this.serializedProps )
			{
                // The assignment goes through the property setter, so it validates the value and
                // raises a property change notification.
                this.ExtraSharedProps.DropDownArrowStyle = this.serializedProps.dropDownArrowStyle;
				this.serializedProps = null;
			}
		}
		#endregion //Initialize

		#region InitializeFrom

		/// <summary>
		/// Initializes properties of an UltraToolbar instance from another UltraToolbar instance.
		/// </summary>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
			
			PopupToolBase sourcePopupTool = sourceTool as PopupToolBase;
			Debug.Assert ( null != sourcePopupTool );

			if (!cloneNewInstance)
			{
				// Initialize the shared properties.
				//
				this.ExtraSharedProps.dropDownArrowStyle = ((PopupToolBase)sourceTool).ExtraSharedProps.DropDownArrowStyle;
			}
		}

		#endregion InitializeFrom

        #region OnAfterToolCloseup
        /// <summary>
        /// Called after the drop-down portion of a ToolbarItem has closed.
        /// </summary>
        protected internal override void OnAfterToolCloseup( ToolDropdownEventArgs e )
        {
            base.OnAfterToolCloseup( e );

            // Only the root tool fires the shared close delegate. Without this check the handlers
            // would run once for each instance that closes.
            if ( null != this.SharedProps && this.IsRootTool )
            {
				EventHandler dlg = this.ExtraSharedProps.popupProviderCloseDelegate;
				if ( null != dlg )
					dlg( this, new EventArgs() );
            }
        }

        #endregion //OnAfterToolCloseup

        #region OnEnterKeyPressed
        /// <summary>
        /// Called when the user presses Enter key. 
        /// </summary>
        // Overrode OnEnterKeyPressed to invoke the OnToolClick method.
        //
        protected internal override bool OnEnterKeyPressed()
        {
            // Enter behaves like a click and always reports the key as handled.
            this.OnToolClick( );
            return true;
        }

        #endregion //OnEnterKeyPressed

		#region OnMnemonicPressed
        /// <summary>
        /// Gets or sets a value indicating whether we are in the middle of processing mnemonic. 
        /// </summary>
        private bool isProcessingMnemonic = false;

		/// <summary>
		/// Called when the user presses alt + buttontool's accelerator key.
		/// </summary>
		protected internal override bool OnMnemonicPressed( )
        {    
            try
            {
                // The flag is cleared in finally so that an exception thrown during mnemonic
                // handling cannot leave it set. OnToolClick reads it to decide whether to activate
                // the first menu item.
                this.isProcessingMnemonic = true;
                return base.OnMnemonicPressed( );    
            }
            finally
            {
                this.isProcessingMnemonic = false;
            }
        }

		#endregion // OnMnemonicPressed

		#region OnRemovedFromCollection


		/// <summary>
		/// Overriden. Called when the tool instance is removed from the tools collection it belongs to.
		/// </summary>
		/// <param name="collection"></param>
		protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			// If the tool instance is removed from its tools collection, close the dropdown
			// if it's open.
			// 
			if ( null != this.menuAgent && this.MenuAgent.IsOpen )
				this.MenuAgent.CloseDropDown( false );

			base.OnRemovedFromCollection(collection);
		}

		#endregion // OnRemovedFromCollection

        #region OnToolClick

		/// <summary>
		/// Called when a tool has been clicked and also by PerformClick method.
		/// </summary>
		protected internal override void OnToolClick()
		{
			// On a toolbar with a segmented arrow, clicking the main part runs the normal click
			// and does not open the drop-down. In every other case a click opens it.
			if ( this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented && this.OwnerIsToolbar )
			{
				base.OnToolClick( );
			}
			else
			{
				if ( !this.IsOpen && this.EnabledResolved )
				{
					this.DropDown( false );

					// If the tool instance is in a menu or if the alt key was held
					// down and the mnemonic of the tool is pressed, then activate 
					// the first menu item in the menu agent if no menu item is
					// active and the tool's menu is open.
					// 
					if ( this.OwnerIsMenu || this.isProcessingMnemonic )
					{
						// Activating the first item gives keyboard navigation a starting point.
						// This happens only when no item is already active.
						if ( this.MenuAgent.IsOpen && null == this.MenuAgent.ActiveMenuItem )
						{
							MenuItemBase nextMenuItem = this.MenuAgent.MenuItems.GetNextMenuItem( null, true, 
								this.MenuAgent.HideNonRecentlyUsedItems, false );

							if ( null != nextMenuItem )
								nextMenuItem.Activate( );
						}
					}
				}
			}
		}
        #endregion //OnToolClick

		#region ResolveAppearancePhase

        /// <summary>
        /// Resolves the appearance in the specified resolution phase.
        /// </summary>
        /// <param name="phase">Resolution phase.</param>
        /// <param name="manager">Ultra Toolbars Manager.</param>
        /// <param name="menuSettings">Resolved menu settings.</param>
        /// <param name="toolbarSettings">Resolved toolbar settings.</param>
        /// <param name="appearance">Resolved appearance.</param>
        /// <param name="requestedProps">Requested properties.</param>
        /// <param name="editArea">Indicates if this tool is in an edit area.</param>
        /// <param name="drawAsActive">Indicates if this tool should draw as active.</param>
        /// <param name="drawAsPressed">Indicates if this tool should draw as pressed.</param>
        /// <param name="largeImages">Indicates if this tool resolves to large images.</param>
		protected override void ResolveAppearancePhase(
			ToolBase.AppearanceResolutionPhase phase, 
			UltraToolbarsManager manager, 
			MenuSettings menuSettings,
			ToolbarSettings toolbarSettings, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			bool editArea,
			bool drawAsActive, 
			bool drawAsPressed,
			bool largeImages )
		{
			if ( phase == ToolBase.AppearanceResolutionPhase.ToolOwner )
			{
				bool isOpen = this.IsOpen;

                if ( !isOpen )
				{
                    // A tool counts as open for border purposes when the attached parent tool is
                    // open, even if its own drop-down is closed.
                    PopupToolBase parentTool = this.AttachedParentTool as PopupToolBase;
					if ( null != parentTool && parentTool.IsOpen )
						isOpen = true;
				}

				if ( ( AppearancePropFlags.BorderColor & requestedProps ) != 0 && this.OwnerIsToolbar )
				{
					if ( isOpen && manager.IsXpOr2003Style )
					{
						if ( manager.Style == ToolbarStyle.OfficeXP  )
							appearance.BorderColor = XPItemColor.MenuDroppedBorder;
						else
							appearance.BorderColor = Office2003Colors.PopupMenuBorder;

						// The flag is cleared so that base resolution does not overwrite the
						// border color set here.
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}
			}

			base.ResolveAppearancePhase( phase, manager, menuSettings,
				toolbarSettings, ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );
		}

		#endregion // ResolveAppearancePhase

        #region ShouldDisplayToolTip
        /// <summary>
        /// Specifies whether a tooltip for this object we be drawn.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public override bool ShouldDisplayToolTip
        {
            get
            {
                // When the tool shows text on a toolbar and has no segmented arrow, the text
                // already identifies it, so no tooltip is shown.
                return base.ShouldDisplayToolTip && ( this.DisplayDropDownArrowSegmented || this.OwnerIsToolbar && !this.InstanceDisplaysText );
            }
        }
		#endregion //ShouldDisplayToolTip

		#region DropDownArrowStyle
		/// <summary>
		/// Returns or sets a value indicating the style of the drop-down arrow . The default value is <see cref="Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Default"/>
		/// </summary>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_PopupToolBase_P_DropDownArrowStyle")]
		public DropDownArrowStyle DropDownArrowStyle
		{
			get{ return this.ExtraSharedProps.DropDownArrowStyle; }
            set{ this.ExtraSharedProps.DropDownArrowStyle = value; }
        }

        internal protected bool ShouldSerializeDropDownArrowStyle()
        {
            // The style is saved only for the root tool, and only when it differs from the
            // subclass default. Instances share the root's props, so saving it for them would
            // repeat it.
            return this.IsRootTool && this.DropDownArrowStyle != this.DefaultDropDownArrowStyle;
        }

		/// <summary>
		/// Resets the <see cref="DropDownArrowStyle"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDropDownArrowStyle()
		{
			this.DropDownArrowStyle = this.DefaultDropDownArrowStyle;
		}
		#endregion // DropDownArrowStyle

		#region DropDownArrowStyleResolved
		/// <summary>
		/// A value indicating whether a drop-down arrow is to be displayed. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>DropDownArrowStyleResolved</b> property returns a value of either <see cref="Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None"/> , <see cref="Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Attached"/> , or <see cref="Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented"/>.</p>
		/// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DropDownArrowStyle DropDownArrowStyleResolved
		{
			get
			{
				// On an MDI merge copy of a popup menu tool, the style is taken from the
				// underlying tool rather than from this copy's own props.
				if ( this is PopupMenuTool && this.IsMdiMergeTool && this.UnderlyingTool != null && this != this.UnderlyingTool )
					return ((PopupToolBase)this.UnderlyingTool).DropDownArrowStyleResolved;

				// Default is never returned from here. It always resolves to the subclass's
				// DefaultDropDownArrowStyle.
				return this.ExtraSharedProps.DropDownArrowStyle == DropDownArrowStyle.Default
					? this.DefaultDropDownArrowStyle : this.ExtraSharedProps.DropDownArrowStyle;
			}
		}
		#endregion // DropDownArrowStyleResolved

		#region IsOpen
		/// <summary>
		/// Indicates whether the drop down is open.
		/// </summary>
		[Browsable( false )]
		public bool IsOpen
		{
			get
			{
				if ( null == this.menuAgent )
					return false;
				return this.menuAgent.IsOpen;
			}
		}
		#endregion // IsOpen

		#region IsSubMenuAnimationActive

		internal bool IsSubMenuAnimationActive
		{
			get { return this.submenuAnimationActive; }
			set { this.submenuAnimationActive = value; }
		}

		#endregion // IsSubMenuAnimationActive

		#region MenuAgent

		internal bool IsMenuAgentCreated
		{
			get { return null != this.menuAgent; }
		}

		/// <summary>
		/// The agent is created lazily. IsMenuAgentCreated lets callers query state without forcing
		/// one to exist.
		/// </summary>
		internal MenuAgentBase MenuAgent
		{
			get
			{
				if ( null == this.menuAgent )
					this.menuAgent = this.CreateMenuAgent( );

				return this.menuAgent;
			}
		}
		#endregion // MenuAgent

		#region DisplayDropDownArrow
		internal bool DisplayDropDownArrow
		{
			get
			{
				// If we are a popup menu tool on the main menu bar then only show
				// the arrow when it is segmented.
				//
				if ( null != this.UnderlyingTool && 
					this.UnderlyingTool is PopupMenuTool && 
					null != this.InstanceProps && 
					null != this.OwningToolbar && 
					this.OwningToolbar.IsMainMenuBar )
					
					return this.DropDownArrowStyleResolved == Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
					
				return this.DropDownArrowStyleResolved != DropDownArrowStyle.None;
			}
		}
		#endregion // DisplayDropDownArrow

		#region DisplayDropDownArrowSegmented
		internal bool DisplayDropDownArrowSegmented
		{
			get
			{
				if ( !this.DisplayDropDownArrow )
					return false;

				return this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented;
			}
		}
		#endregion // DisplayDropDownArrowSegmented

		#region DropDownLocation


		/// <summary>
		/// Determines the dropdown location for this popup item.
		/// </summary>
		internal DropDownLocation DropDownLocation
		{
			get
			{
				// Positions are measured against the open drop-down's rectangle, so calling this
				// while closed throws.
				if ( !this.IsOpen ) 
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_36") );

				// If the element or its control is missing or disposed, toolRect stays empty, and
				// the comparisons below are made against the origin.
				Rectangle toolRect = new Rectangle( );
				UIElement toolElement = this.UIElement;

				if ( null != toolElement )
				{
					Control ownerControl = toolElement.Control;

					if ( null != ownerControl && ! ownerControl.IsDisposed && ! ownerControl.Disposing )
						toolRect = ownerControl.RectangleToScreen( toolElement.Rect );
				}


				if ( this.OwnerIsToolbar )
				{
					if ( this.OwningToolbar.IsVertical )
					{
						if ( this.MenuAgent.DropDownRect.Left < toolRect.Left )
							return DropDownLocation.Left;
						else
							return DropDownLocation.Right;
					}
					else
					{
						if ( this.MenuAgent.DropDownRect.Bottom < toolRect.Bottom )
							return DropDownLocation.Above;
						else
							return DropDownLocation.Below;
					}
					
				}
				else if ( this.OwnerIsMenu )
				{
					if ( this.MenuAgent.DropDownRect.Left < toolRect.Left )
						return DropDownLocation.Left;
					else
						return DropDownLocation.Right;
				}

				return DropDownLocation.Right;
			}

		}
		#endregion // DropDownLocation

		#region PopupToolbar

		internal bool HasPopupToolbar
		{
			get { return null != this.popupToolbar; }
		}

		internal UltraToolbar PopupToolbar
		{
			get
			{
				// The toolbar is rebuilt when it is missing, disposed, or detached from its
				// manager. When there is an attached parent tool, that tool owns the new toolbar
				// instead of this one.
				if (	null == this.popupToolbar 
					||	this.popupToolbar.Disposed 
					||	null == this.popupToolbar.ToolbarsManager )
				{
					// If the ToolbarsManagerInControl is null then throw an
					// InvalidOperation exception.
					//
					if (this.ToolbarsManagerInControl == null)
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_37") );

					this.popupToolbar = new UltraToolbar( string.Empty, 
						this.AttachedParentTool != null ? this.AttachedParentTool : this, ToolbarType.Popup );

					this.OnPopupToolbarCreated( );
				}

				return this.popupToolbar;
			}
		}

		/// <summary>
		/// Called when the popup's toolbar is created.
		/// </summary>
		protected virtual void OnPopupToolbarCreated()
		{

		}

		#endregion // PopupToolbar

		#region AccessibleState

		/// <summary>
		/// Accessibility State
		/// </summary>
		protected internal override System.Windows.Forms.AccessibleStates AccessibleState
		{
			get
			{
				AccessibleStates states = base.AccessibleState;
				states |= AccessibleStates.HasPopup;
				return states;
			}
		}

		#endregion // AccessibleState

		#region CloseDropDown

		internal void CloseDropDown( )
		{
			this.CloseDropDown( false );
		}


		internal void CloseDropDown( bool delay )
		{
			if ( null != this.menuAgent )
				this.menuAgent.CloseDropDown( delay );
		}


		#endregion // CloseDropDown

		#region DropDown
		internal void DropDown()
		{
			this.DropDown( false );
		}

		internal void DropDown( bool delay )
		{
			// Only instances placed on a toolbar or menu can drop down. The root tool has no UI
			// element, so it is rejected.
			if ( this.IsRootTool )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_38") );

			if ( this.OwnerIsMenu )
			{
				if ( !this.OwningMenu.IsOpen )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_39") );
			}
			else if ( this.OwnerIsToolbar )
			{
				// For nested toolbars using tearoffs, allow the dropdown when the
				// menu of the tearaway owner is open.
				//
				PopupToolBase ownerPopupTool = this.OwningToolbar.TearawayToolOwner as PopupToolBase;
				// A tool on a hidden toolbar may still drop down when that toolbar is a tearaway
				// of a popup tool whose menu is open.
				if ( ! ( null != ownerPopupTool && ownerPopupTool.IsMenuAgentCreated && ownerPopupTool.MenuAgent.IsOpen )
					&& ! this.OwningToolbar.VisibleResolved )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_40") );
			}
			else
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_41") );

			if ( !this.EnabledResolved )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_42") );

			// The checks above throw, while the checks from here on return silently. This covers
			// an already open drop-down or a tool with no live element to anchor to.
			if ( this.IsOpen )
				return;

			UIElement toolElement = this.UIElement;
			if ( null == toolElement )
				return;

			Control ownerControl = toolElement.Control;
			if ( null == ownerControl || ownerControl.IsDisposed || ownerControl.Disposing )
				return;

			Control owner = null;
			Point point = Point.Empty;
			DropDownPosition dropDownLocation = DropDownPosition.LeftOfExclusionRect;
			
			// The tool's screen rectangle is passed on as the exclusion rectangle, so the menu is
			// laid out beside it instead of covering it.
			Rectangle rect1 = ownerControl.RectangleToScreen( toolElement.Rect );

			bool alignRight;
			if ( null != this.ToolbarsManager )
				alignRight = this.ToolbarsManager.RightAlignedMenusResolved;
			else
				alignRight = System.Windows.Forms.SystemInformation.RightAlignedMenus;
			

			if ( this.OwnerIsMenu )
			{
				owner = this.OwningMenu.MenuAgent.PopupControl;
				
				// For a submenu, the anchor is the tool's left edge when menus are right-aligned,
				// and its right edge otherwise.
				if ( alignRight )
				{
					point = new Point( rect1.Left, rect1.Top );
					dropDownLocation = DropDownPosition.LeftOfExclusionRect;
				}
				else
				{
					point = new Point( rect1.Right, rect1.Top );
					dropDownLocation = DropDownPosition.RightOfExclusionRect;
				}
			}
			else
			{
				if ( this.OwningToolbar.IsVertical )
				{
					if ( alignRight )
					{
						dropDownLocation = DropDownPosition.LeftOfExclusionRect;
						point = new Point( rect1.X, rect1.Top );
					}
					else
					{
						dropDownLocation = DropDownPosition.RightOfExclusionRect;
						point = new Point( rect1.Right, rect1.Top );
					}
				}
				else
				{
					// On a horizontal toolbar the menu always opens below the tool. Right
					// alignment only changes which bottom corner is used as the anchor.
					dropDownLocation = DropDownPosition.BelowExclusionRect;

					if ( alignRight )
						point = new Point( rect1.Right, rect1.Bottom );
					else
						point = new Point( rect1.X, rect1.Bottom );
				}

				

				// Host toolbars use the manager's DockWithinContainer as the owner instead of the
				// element's control.
				if ( this.OwningToolbar.ToolbarType == ToolbarType.Popup )
					owner = this.ToolbarsManager.DockWithinContainer;
				else
					owner = toolElement.Control;
			}

			// Autoclose is turned off while customizing, so the drop-down stays open during
			// design-time editing.
			this.DropDown( owner, point, rect1, dropDownLocation, delay, false, alignRight, !this.ToolbarsManager.Customizing, null );
		}

        /// <summary>
        ///  Opens tool's drop down.
        /// </summary>
        /// <param name="owningControl">A <see cref="Control"/> specifying the owner.</param>
        /// <param name="point">A <see cref="Point"/> specifying the location.</param>
        /// <param name="exclusionRect">A <see cref="Rectangle"/> specifying the excluded rect... if the menu detects an intersection it wont lay out the menu right across the exclusion rect.</param>
        /// <param name="dropDownPosition">A <see cref="DropDownPosition"/> specifying the drop down position indication.</param>
        /// <param name="delay">Use true to delay the opening of the drop down.</param>
        /// <param name="closeIfAlreadyOpen">A bool specifying whether to close the already open drop down.</param>
        /// <param name="alignRight">A bool specifying whether to align the drop down.</param>
		/// <param name="autocloseDropdown">Indicates whether the popupitem should automatically
		/// close itself</param>
		/// <param name="sourceControl">The control that sourced the popup's display.</param>
		internal void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, 
			bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown, System.Windows.Forms.Control sourceControl )
		{
			if ( null == this.menuAgent )
			{
				this.menuAgent = this.CreateMenuAgent( );
			}
			else
			{
				// If we already have a menuAgent object, refresh the cached
				// tool instances.
				this.RefreshDropDownContents();
			}


			if ( null == this.menuAgent )
				return;


			if ( this.menuAgent is PopupToolAgentBase )
				((PopupToolAgentBase)this.menuAgent).InternalSetSourceControl( sourceControl );

            this.menuAgent.DropDown(owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown);
		}

		#endregion // DropDown

		#region RepositionDropDown

		internal void RepositionDropDown( Point newLocation, Rectangle newExclusionRect) 
		{
			if (!IsOpen)
				return;

			this.MenuAgent.RepositionDropDown( newLocation, newExclusionRect );
		}


		#endregion // RepositionDropDown

		#region RefreshDropDownContents
		/// <summary>
		/// Refreshes the drop down and its contents. This method is called when the properties of
		/// the underlying tool change.
		/// </summary>
		protected internal virtual void RefreshDropDownContents()
		{
		}
		#endregion // RefreshDropDownContents

		#region ReattachPopupToolbarOnMerge
		internal void ReattachPopupToolbarOnMerge( UltraToolbar toolbar )
		{
			this.popupToolbar = toolbar;
		}
		#endregion // ReattachPopupToolbarOnMerge

        #region Rx[ClosePopup]


        /// <summary>
        /// Closes the popup by calling 'CloseDropDown' on all instanes of this tool in addition
        /// to any attached instances.
        /// </summary>
        /// <remarks>
        /// If the tool is 'Visible' these instances will
        /// be on the toolbars. Otherwise the tool will be only shown on the diplayed drop downs
        /// of <see cref="PopupMenuTool"/>.
        /// </remarks>
        /// <seealso cref="ShowPopup()"/>
        /// <seealso cref="ShowPopup(Point)"/>
        /// <seealso cref="ShowPopup(Point, Control)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition,Control)"/>

        public void ClosePopup( )
        {
            if ( null != this.AttachedParentTool )
            {
                // Attached parent instances are closed first, then this tool's own instances, then
                // this instance. IsOpen makes each close a no-op when that drop-down is already
                // closed.
                foreach ( ToolBase tool in this.AttachedParentTool.SharedProps.ToolInstances )
                {
                    if ( null != tool )
                    {
                        PopupToolBase item = tool.UnderlyingTool as PopupToolBase;

                        if (item.IsOpen)
                            item.CloseDropDown();
                    }
                }
            }

            foreach ( ToolBase tool in this.SharedProps.ToolInstances )
            {
                // This direct cast throws if an instance is not a PopupToolBase, so the null check
                // after it never catches a type mismatch.
                PopupToolBase item = (PopupToolBase)tool;
                if (null != item)
                {
					if ( item.IsOpen )
						item.CloseDropDown();
                }
            }

            if (this.IsOpen)
				this.CloseDropDown();
        }
        #endregion //Rx[ClosePopup]








        #region Rx[ShowPopup(...)]

        /// <summary>
        /// Displays the popup components using the current mouse position.
        /// </summary>
        /// <seealso cref="ClosePopup()"/>
        /// <seealso cref="ShowPopup(Point)"/>
        /// <seealso cref="ShowPopup(Point, Control)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition,Control)"/>
		public void ShowPopup( )
        {
            // Control.MousePosition is in screen coordinates, which is what ShowPopup(Point)
            // expects.
            this.ShowPopup( Control.MousePosition );
        }

        /// <summary>
        /// Displays the popup components using the specified screen location.
        /// </summary>
        /// <param name="screenPoint">Screen location specifying the place to show the popup.</param>
        /// <seealso cref="ClosePopup()"/>
        /// <seealso cref="ShowPopup()"/>
        /// <seealso cref="ShowPopup(Point, Control)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition,Control)"/>
        public void ShowPopup(Point screenPoint)
        {
			if ( null == this.ToolbarsManager )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_43") );
            
            this.ToolbarsManager.ShowPopupHelper( 
                this,
                screenPoint,
                Rectangle.Empty,
                DropDownPosition.RightOfExclusionRect,
                null,
				null );
        }

        /// <summary>
        /// Displays the popup components using the current mouse position and the specified owner for the display control.
        /// </summary>
        /// <param name="screenPoint">Screen location specifying the place to show the popup.</param>
        /// <param name="owner">A <see cref="Control"/> specifying the owner of the display control. The control will appear above this owner</param>
        /// <seealso cref="ClosePopup()"/>
        /// <seealso cref="ShowPopup()"/>
        /// <seealso cref="ShowPopup(Point)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition,Control)"/>
        public void ShowPopup(Point screenPoint, Control owner)
        {
			if ( null == this.ToolbarsManager )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_43") );

            this.ToolbarsManager.ShowPopupHelper( 
                this,
                screenPoint,
                Rectangle.Empty,
                DropDownPosition.RightOfExclusionRect,
                null,
				owner);
        }

        /// <summary>
        /// Displays the popup components using the specified screen location and the excluded Rect.
        /// </summary>
        /// <param name="screenPoint">Screen location specifying the place to show the popup.</param>
        /// <param name="exclusionRect">A <see cref="Rectangle"/> specifying the excluded rect... if the menu detects an intersection it wont lay out the menu right across the exclusion rect.</param>
        /// <param name="dropdownPosition">A <see cref="DropDownPosition"/> specifying the drop down position indication.</param>
        /// <seealso cref="ClosePopup()"/>
        /// <seealso cref="ShowPopup()"/>
        /// <seealso cref="ShowPopup(Point)"/>
        /// <seealso cref="ShowPopup(Point, Control)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition,Control)"/>
        public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition)
        {
            if ( this.ToolbarsManager == null )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_43") );

            this.ToolbarsManager.ShowPopupHelper(
                this,
                screenPoint,
                exclusionRect,
                dropdownPosition,
                null, 
				null );
        }

        /// <summary>
        /// Displays the popup components using the given position, exlusion rectangle, and owner for the display control.
        /// </summary>
        /// <param name="screenPoint">Screen location specifying the place to show the popup.</param>
        /// <param name="exclusionRect">A <see cref="Rectangle"/> specifying the excluded rect... if the menu detects an intersection it wont lay out the menu right across the exclusion rect.</param>
        /// <param name="dropdownPosition">A <see cref="DropDownPosition"/> specifying the drop down position indication.</param>
        /// <param name="owner">A <see cref="Control"/> specifying the owner of the display control. The control will appear above this owner</param>
        /// <seealso cref="ClosePopup()"/>
        /// <seealso cref="ShowPopup()"/>
        /// <seealso cref="ShowPopup(Point)"/>
        /// <seealso cref="ShowPopup(Point, Control)"/>
        /// <seealso cref="ShowPopup(Point,Rectangle,DropDownPosition)"/>
        public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner)
        {
            if ( this.ToolbarsManager == null )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_43") );

            this.ToolbarsManager.ShowPopupHelper(
                this,
                screenPoint,
                exclusionRect,
                dropdownPosition,
                null,
				owner);
        }

        #endregion // Rx[ShowPopup(...)]

		#region Reset
		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			// This goes through the property setter, so it validates the value and notifies of the
			// change like any other assignment.
			this.ResetDropDownArrowStyle();
		}
		#endregion // Reset

		#region ExtraSharedPropsCount
		/// <summary>
		/// Returns the number of shared objects this tool supports. If you override the <see cref="SharedProps"/> you must override this property, SharedProps should return an object that derives from <see cref="Infragistics.Shared.SubObjectBase">SubObjectBase</see>. Default count is 1.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int ExtraSharedPropsCount
		{
			get { return base.ExtraSharedPropsCount + 1; }
		}

		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps
		private PopupToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// The slot index is the base class count, which makes this the last extra shared
				// object. ExtraSharedPropsCount adds one for it, so the two must stay in step. The
				// object is created lazily on first access.
				if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
				{
					PopupToolExtraSharedProps sharedProps = new PopupToolExtraSharedProps( this );
					SetExtraSharedProps( sharedProps, base.ExtraSharedPropsCount );
				}

				return (PopupToolExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}
		#endregion // ExtraSharedProps

		#region SerializedProps
        private PopupToolExtraSharedProps SerializedProps
        {
            get
            {
                // During deserialization the tool has no shared props yet, so the arrow style is
                // parked here. Initialize then copies it into ExtraSharedProps and clears this
                // field.
                if ( null == this.serializedProps )
                    this.serializedProps = new PopupToolExtraSharedProps( this );

                return this.serializedProps;
            }
        } 
        #endregion //SerializedProps

		#region SubObject  (ExtraSharedProps)
		private class PopupToolExtraSharedProps : SubObjectBase
		{
			#region Constructor

			internal PopupToolExtraSharedProps( PopupToolBase owningTool )
			{
				this.owningTool = owningTool;
				// New props start at the subclass default, not at DropDownArrowStyle.Default.
				this.dropDownArrowStyle = owningTool.DefaultDropDownArrowStyle;
			}
			#endregion // Constructor

			#region Member Variables

            internal DropDownArrowStyle dropDownArrowStyle;

			private PopupToolBase owningTool = null;

            // The close delegate is a shared property so it can be maintained in
            // popup tools that delegate their properties to another popup tool.
            //
            internal EventHandler popupProviderCloseDelegate = null;

			#endregion // Member Variables

			#region Methods

			internal DropDownArrowStyle DropDownArrowStyle
			{
				get
				{
					return this.dropDownArrowStyle;
				}
				set
				{
					if ( value != this.dropDownArrowStyle ) 
					{
						this.owningTool.VerifyCanBeModified();
						
						// The equality check runs first, so assigning the current value never
						// calls VerifyCanBeModified and never raises a change notification. An
						// undefined enum value is rejected only after VerifyCanBeModified has run.
						if ( !Enum.IsDefined( typeof( DropDownArrowStyle ), value ) )
							throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_44") );

						this.dropDownArrowStyle = value; 

						this.owningTool.CallNotifyPropChange( PropertyIds.DropDownArrowStyle );
					}
				}
			}

			#endregion // Methods
		}
		#endregion // SubObject

    }
}
