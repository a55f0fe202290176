using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;

using Infragistics.Win.Misc.Design;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a button that can drop down an associated popup item.
	/// </summary>
	[DefaultProperty("PopupItem")]
	[DefaultEvent("Click")]
	[ToolboxBitmap(typeof(Infragistics.Win.Misc.UltraDropDownButton), "DropDownButton.UltraDropDownButton.bmp")]
	[Designer(typeof(UltraDropDownButtonDesigner))]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[UltraLicense( "UltraDropDownButton" )]
	public class UltraDropDownButton : UltraButtonBase, IUltraLicensedComponent
	{
		#region Constants

		/// <summary>
		/// Width in pixels taken for the arrow, both by the separate arrow element and when this
		/// control draws its own arrow; preferred size and available width use the same value.
		/// </summary>
		internal const int SplitButtonWidthDefault = 13;
        private const SplitButtonDisplayStyle StyleDefault = SplitButtonDisplayStyle.SplitButton;

		// event keys
		//
		private static readonly object EventDroppingDown	= new object();
		private static readonly object EventClosedUp		= new object();
		#endregion Constants
		
		
		#region Members

		// popup item infrastructure
		//
		private IPopupItemProvider		popupProvider;
		private string					popupItemKey;
        private IPopupItem				popupItem;
		private IPopupItem				currentPopupItem;

		// embeddable infrastructure
		//
		private Infragistics.Shared.UltraLicense license;

		private PopupInfo popupInfo;

		private DropDownButtonControlUIElement	controlElement;

		private SplitButtonDisplayStyle style = StyleDefault;
		private DefaultableBoolean rightAlignPopup = DefaultableBoolean.Default;

		#endregion Members
		
		#region Constructor

		/// <summary>
		/// Creates a new instance of the UltraDropDownButton class.
		/// </summary>
		public UltraDropDownButton() : base()
		{		
			// validate the license for this control.
			// 
			this.license = Infragistics.Win.Utilities.ValidateLicense(typeof(UltraDropDownButton),this);
		}
		#endregion Constructor

		#region Base class overrides

		#region ControlUIElement

		/// <summary>
		/// Returns the main ControlUIElementBase containing all the button-related elements.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is recreated after disposal, so callers never get a disposed
				// element.
				if (this.controlElement == null || this.controlElement.Disposed)
				{
					this.controlElement = new DropDownButtonControlUIElement( this );
				}

				return this.controlElement;
			}
		}
		#endregion ControlUIElement

		#endregion Base class overrides

        #region Style
        /// <summary>
        /// Specifies the button display style of the button
        /// </summary>
        /// <seealso cref="SplitButtonDisplayStyle"/>
        [LocalizedDescription("LD_UltraDropDownButton_P_Style")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(StyleDefault)]
        public SplitButtonDisplayStyle Style
        {
            get { return this.style; }

            set
            {
                if (this.style == value)
                    return;

                // Undefined enum values are rejected before being stored; setting the same value
                // returns early with no relayout.
                if (false == System.Enum.IsDefined(typeof(SplitButtonDisplayStyle), value))
                    throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(SplitButtonDisplayStyle));

                this.style = value;

                // Changing the style switches between the two-part and one-part layout, so child
                // elements must be rebuilt.
                this.ControlUIElement.DirtyChildElements();
                this.NotifyPropChange(DropDownButtonPropertyIds.Style);
            }
        }

        internal bool IsDesignMode { get { return this.DesignMode; } }
        #endregion // Style

		#region Popup Item
        
        #region PopupItemProvider

		/// <summary>
		/// Returns or sets the item provider that provides the PopupItems.
		/// </summary>
		[Browsable(false)]
        [DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IPopupItemProvider PopupItemProvider
		{
			get { return this.popupProvider; }
			set { this.popupProvider = value; }
		}
        #endregion PopupItemProvider

        #region PopupItemKey

		/// <summary>
		/// Returns or sets the key used to get the associated part of the PopupItemProvider.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The UltraDropDown uses the key against the PopupItemProvider to show the appropriate drop-down.  If a PopupItem is specified the key and the PopupItemProvider is not used.</para> 
		/// </remarks>
		[Browsable(false)]
        [DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string PopupItemKey
		{
			get { return this.popupItemKey; }
			set { this.popupItemKey = value; }
		}
        #endregion PopupItemKey

        #region PopupItem

		/// <summary>
		/// Returns or sets the item used when the button is dropped down.
		/// </summary>
        /// <remarks>
        /// <para>
        /// The UltraDropDown uses the PopupItem when specified
        /// (the PopupItemKey and PopupItemProvider are not used).</para> 
        /// </remarks>
		[LocalizedDescription("LD_UltraDropDownButton_P_PopupItem")]
		[LocalizedCategory("LC_Behavior")]
		public IPopupItem PopupItem
		{
			get { return this.popupItem; }
			set 
			{
				if ( this.popupItem == value )
					return;

				this.popupItem = value;

				this.NotifyPropChange( DropDownButtonPropertyIds.PopupItem );
			}
		}
        #endregion PopupItem

        #region IsDroppedDown
        
        /// <summary>
		/// Returns true if the button is dropped down (its popup item is visible).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDroppedDown
		{
			get 
			{ 
				// Dropped-down state is whether a popup item is in use, not which item is
				// configured.
				return this.currentPopupItem != null;
			}
		}
        #endregion IsDroppedDown

        #region PopupInfo
        
        private PopupInfo PopupInfo
		{
			get 
			{
				if ( this.popupInfo == null )
					this.popupInfo = new PopupInfo( this );

				return this.popupInfo;
			}
		}
        #endregion PopupInfo

		#endregion Popup Item

		#region HasSplitDropDownButton

		internal bool HasSplitDropDownButton
		{
			get { return this.style == SplitButtonDisplayStyle.SplitButton; }
		}
		#endregion HasSplitDropDownButton

		#region DefaultSize

		/// <summary>
		/// Returns the default size for this element
		/// </summary>
		/// <remarks>
		/// <p class="body">Creates and returns the default size for this element. This
		/// size will be assumed if no specific size has been assigned via the
		/// <see cref="Control.Size"/> property.</p>
		/// </remarks>
		/// <value>
		/// A fixed default size of 144 by 28 pixels.
		/// </value>
		protected override Size DefaultSize
		{
			get { return new Size( 144, 28 ) ; }
		}

		#endregion DefaultSize

		#region RightAlignPopup

		/// <summary>
		/// Returns or sets a value indicating whether the bottom left corner of the popup window is aligned with the bottom left corner of the button (when false), or with the bottom right corner of the button (when true).
		/// </summary>
		/// <remarks>
		/// <para>
		/// <b>RightAlignPopup</b> is used to determine the placement of the popup in relation to the button.</para> 
		/// </remarks>
		[LocalizedDescription("LD_UltraDropDownButton_P_RightAlignPopup")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean RightAlignPopup
		{
			get { return this.rightAlignPopup; }
			set
			{
				if (this.rightAlignPopup == value)
					return;

				if ( false == System.Enum.IsDefined( typeof( DefaultableBoolean ), value) )
					throw new InvalidEnumArgumentException( SR.GetString("LE__Exception_2"), (int)value, typeof( DefaultableBoolean) );

				this.rightAlignPopup = value;
				this.NotifyPropChange(DropDownButtonPropertyIds.RightAlignPopup );
			}
		}

		/// <summary>
		/// Returns a value indicating whether the bottom left corner of the popup window is aligned with the bottom left corner of the button (when false), or with the bottom right corner of the button (when true).
		/// </summary>
		/// <remarks>
		/// <para>
		/// <b>RightAlignPopup</b> is used to determine the placement of the popup in relation to the button.</para> 
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool RightAlignPopupResolved
		{
			get
			{
				// Default follows the system setting for right-aligned menus.
				switch (this.rightAlignPopup)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
				}

				// when set to default resolve the alignment based on the RightAlignedMenus system property.
				return System.Windows.Forms.SystemInformation.RightAlignedMenus;
			}
		}

		#endregion // RightAlignPopup

		#region Base class overrides

		#region CalculatePreferredSize

		/// <summary>
		/// Returns the preferred size of the button. This size includes everything specific to the 
		/// button except for the text and the image (e.g. borders, extra padding, etc.)
		/// </summary>
		/// <returns>A <see cref="Size"/> specifying the preferred size of the button.</returns> 
		protected override System.Drawing.Size CalculatePreferredSize()
		{
			// The base size covers borders and padding only; the arrow width is added, so a base
			// width of 80 gives 93.
			Size preferredSize = base.CalculatePreferredSize();

			// add space for the arrow indicator
			preferredSize.Width += UltraDropDownButton.SplitButtonWidthDefault;

			return preferredSize;
		}
		#endregion CalculatePreferredSize		

        #region CalculateWidthAvailable

        /// <summary>
		/// Returns the amount of space available for the button after taking into account everything specific to the 
		/// button with the exception of the text and the image (ie. borders, extra padding, etc.) .
		/// </summary>
		/// <param name="width">The original amount of space available.</param>
		/// <returns>The amount of space available for the text and the image.</returns> 
		protected override int CalculateWidthAvailable(int width)
		{
			
			width =  base.CalculateWidthAvailable(width);

			// subtract space used for the arrow indicator
			width -= UltraDropDownButton.SplitButtonWidthDefault;

			return width;
		}
		#endregion CalculateWidthAvailable

		#region IsInputKey

		/// <summary>
		/// Checks if the given key is an input key or not.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			// Any key data that includes the Down bits is kept as input, so it reaches
			// ButtonKeyDown instead of moving focus.
			if ((keyData & Keys.Down) == Keys.Down)
				return true;			

			return base.IsInputKey (keyData);
		}
		#endregion IsInputKey
        
        #region ButtonKeyDown

		/// <summary>
		/// Processes key down event
		/// </summary>
		/// <param name="e">Information about the key pressed.</param>
        protected override void ButtonKeyDown( KeyEventArgs e )
		{
			if ( e.Handled == false )
			{
				// Down only opens the popup and never closes it; Escape is the key that closes it.
				if ( e.KeyData == Keys.Down )
				{
					if ( this.IsDroppedDown == false )
					{
						this.DropDown();
					}
				}
				else if ( e.KeyData == Keys.Space  && this.HasSplitDropDownButton)
				{
					// get the split button element
					SplitButtonUIElement splitButton = this.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement)) as SplitButtonUIElement;

					// set the button state to pressed only if we are not doing a click
                    if (splitButton != null && this.ControlUIElement.ElementWithMouseCapture != splitButton)
                    {
						if (!splitButton.IsMouseDown)
							splitButton.DirtyChildElements(true);

                        splitButton.ButtonState = UIElementButtonState.Pressed;
                    }
				}
				else if ( e.KeyData == Keys.Escape )
				{
					// close the popup, if the popup is visible
					if ( this.IsDroppedDown )
					{
						this.CloseUp();
					}
				}
			}
			base.ButtonKeyDown (e);
        }
		#endregion ButtonKeyDown

        #region ButtonKeyUp

		/// <summary>
		/// Processes key up event
		/// </summary>
		/// <param name="e">Information about the key pressed.</param>
        protected override void ButtonKeyUp(KeyEventArgs e)
		{
			if ( e.KeyData == Keys.Space )
			{
				SplitButtonUIElement splitButton = this.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement)) as SplitButtonUIElement;
				
				// get the split button element and reset the button state only
				// if a click is not already in progress
				//
				if  ( splitButton != null && this.ControlUIElement.ElementWithMouseCapture != splitButton )
				{
					if (!splitButton.IsMouseDown)
						splitButton.DirtyChildElements(true);

					splitButton.Reset();
				}

				// Space raises Click only in split mode and only when no handler has marked the
				// key handled.
				if ( !e.Handled && this.HasSplitDropDownButton )
				{
					this.PerformClick();
				}

				this.ControlUIElement.DirtyChildElements( true );
            }			
			base.ButtonKeyUp (e);            
		}
		#endregion ButtonKeyUp

		#region OnPopupProviderClosed

		private void OnPopupProviderClosed( object sender, EventArgs e )
		{
			// The handler is detached before the item is cleared, so a later close of the same
			// item does not raise ClosedUp again.
			if ( this.currentPopupItem != null )
				this.currentPopupItem.Closed -= new System.EventHandler(this.OnPopupProviderClosed);
			
			this.currentPopupItem = null;

			this.ControlUIElement.DirtyChildElements( true );

			this.OnClosedUp( EventArgs.Empty );
		}
		#endregion OnPopupProviderClosed

		#region DropDown

		/// <summary>
		/// Drops down the associated popup window
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this method to drop down the associated popup window.</para>
		/// </remarks>
		public virtual void DropDown()
		{
			// A second request while a popup is open, or once the control is disposing, does
			// nothing, and DroppingDown is not raised.
			if ( this.IsDroppedDown == true )
				return;

			if ( this.IsDisposed || this.Disposing )
				return;


			System.ComponentModel.CancelEventArgs eArgs = new CancelEventArgs();

			// Handlers can cancel before any popup item is looked up or shown.
			this.OnDroppingDown( eArgs );

			if ( eArgs.Cancel )
				return;

			
			// Get the popup item

			IPopupItem popupItem = this.PopupItem;

			// A directly set PopupItem wins; the provider and key are used only when it is null,
			// and with neither there is nothing to show.
			if ( popupItem == null && this.PopupItemProvider != null )
				popupItem = this.PopupItemProvider.GetPopupItem( this.PopupItemKey );

			if ( popupItem == null )
				return;

			
			// now show the item
			
			this.currentPopupItem = popupItem;
			this.currentPopupItem.Closed += new System.EventHandler(this.OnPopupProviderClosed);

			this.PopupInfo.AlignRight = this.RightAlignPopupResolved;

			// calculate the preferred location of the popup
            if (this.PopupInfo.AlignRight)
                this.PopupInfo.PreferredLocation = this.PointToScreen(new Point(this.Width, this.Height));
            else
                this.PopupInfo.PreferredLocation = this.PointToScreen(new Point(0, this.Height));

			// The button's screen area is given as an exclusion so the popup is placed without
			// covering it.
			this.PopupInfo.ExclusionRect = this.RectangleToScreen( this.DisplayRectangle );
			this.PopupInfo.SourceControl = this;

			this.currentPopupItem.Show( this.PopupInfo );


			// if the popup failed to show itself then it is disposed
			if ( this.currentPopupItem != null && this.currentPopupItem.IsDisplayed == false )
			{
				this.currentPopupItem.Closed -= new System.EventHandler(this.OnPopupProviderClosed);
				this.currentPopupItem = null;
			}

			// dirty the child element
			
			this.ControlUIElement.DirtyChildElements( true );
		}
		#endregion DropDown

        #region CloseUp
        /// <summary>
		/// Closes the drop-down element of the button control
		/// </summary>
		public virtual void CloseUp()
		{
			if ( this.IsDroppedDown == false )
				return;


			// This only asks the item to close; state is cleared and ClosedUp raised when the
			// item's Closed event arrives.
			if ( this.currentPopupItem != null )
				this.currentPopupItem.Close();
		}
        #endregion CloseUp

        #region InvokeClick

		internal void InvokeClick()
		{
			this.OnClick( EventArgs.Empty );
		}
		#endregion InvokeClick

		#region OnLeave

		/// <summary>
		/// Called when the control loses focus.
		/// </summary>
		/// <param name="e"><see cref="EventArgs"/></param>
		/// <remarks>
		/// <p class="body">Called when the control loses focus.</p>
		/// <p class="body">This version of the method will close the down button control if it is visible.</p>
		/// </remarks>
		protected override void OnLeave(EventArgs e)
		{
			// An open popup is closed when focus leaves the control.
			if ( this.IsDroppedDown == true )
				this.CloseUp();

			base.OnLeave (e);
		}
		#endregion OnLeave
		
		#endregion Base class overrides		

		#region Events

		#region DroppingDown

		/// <summary>
		/// Occurs when a drop-down button is about to drop-down its associated popup window.
		/// </summary>
        [LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraDropDownButton_E_DroppingDown")]
		public event CancelEventHandler DroppingDown
		{
			add { base.Events.AddHandler( EventDroppingDown, value ) ; }
			remove { base.Events.RemoveHandler( EventDroppingDown, value ) ; }
		}
		#endregion DroppingDown

		#region ClosedUp

		/// <summary>
		/// Occurs when the drop-down element of a button control has closed up.
		/// </summary>
        [LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_UltraDropDownButton_E_ClosedUp")]
		public event EventHandler ClosedUp
		{
			add { base.Events.AddHandler( EventClosedUp, value ) ; }
			remove { base.Events.RemoveHandler( EventClosedUp, value ) ; }
		}
		#endregion ClosedUp

		#region Event Raisers

		#region OnDroppingDown

		/// <summary>
		/// Fires the <see cref="DroppingDown"/> event.
		/// </summary>
		protected virtual void OnDroppingDown( CancelEventArgs e )
		{
			CancelEventHandler eventDelegate = (CancelEventHandler)base.Events[ EventDroppingDown ];

			if ( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
		#endregion OnDroppingDown

		#region OnClosedUp

		/// <summary>
		/// Fires the <see cref="ClosedUp"/> event.
		/// </summary>
		protected virtual void OnClosedUp( EventArgs e )
		{
			EventHandler eventDelegate = (EventHandler)base.Events[ EventClosedUp ];

			if ( eventDelegate != null )
			{
				eventDelegate( this, e );
			}
		}
		#endregion OnClosedUp

		#endregion Event Raisers

		#endregion Events

		#region Properties

		#region About

		/// <summary>
		/// Returns design-time info about the control.
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraDropDownButton_P_About")]
		[DesignOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Infragistics.Shared.AboutDialogEditor", Justification = "The About editor is associated with a non-public class, any exceptions are dealt with within the class.")]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ParenthesizePropertyName(true)]
		[MergableProperty( false )]
		public object About
		{
			get { return null; }
		}

		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return license; }
		}
        #endregion IUltraLicensedComponent Members

		#endregion About

		#endregion Properties
	}    
}
