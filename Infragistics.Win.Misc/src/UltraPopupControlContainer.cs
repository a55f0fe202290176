using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win.Misc.Design;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel.Design;


namespace Infragistics.Win.Misc
{
	#region UltraPopupControlContainer

	/// <summary>
	/// The <see cref="UltraPopupControlContainer"/> component displays an arbitrary control using the <see cref="DropDownManager"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">A <see cref="UltraPopupControlContainer"/> component wraps a call to the <see cref="DropDownManager"/>'s <see cref="DropDownManager.DropDown"/> method. When its <see cref="UltraPopupControlContainer.Show()"/> method is called, it displays the <see cref="UltraPopupControlContainer.PopupControl"/> at the current mouse location.</p>
	/// <seealso cref="DropDownManager"/>
	/// <seealso cref="DropDownButton"/>
	/// <seealso cref="UltraComboEditor"/>
	/// <seealso cref="UltraDropDown"/></remarks>
	[UltraLicense("UltraPopupControlContainer")]
	[ToolboxBitmap(typeof(UltraPopupControlContainer), "PopupControlContainer.UltraPopupControlContainer.bmp")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultEvent("Opening")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultMembersShouldBePropertiesOnlyWhenTypeIsDesignedForIndexing", Justification = "Pre-existing condition." )]
	[DefaultProperty("PopupControl")]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[Designer(typeof(UltraPopupControlContainerDesigner))]
	public class UltraPopupControlContainer : UltraComponentBase, IPopupItemProvider, IPopupItem, IUltraLicensedComponent
	{
		#region Data Members

		/// <summary>
		/// Maps each displayed popup control to the container that showed it, shared by all
		/// instances. Created lazily by DropDownList, so it stays null until the first popup is
		/// added.
		/// </summary>
		private static Hashtable dropDownTable = null;

		// SSP 4/24/03 UWE428
		//
		private static readonly object EventOpening = new object( );
		/// <summary>
		/// Keys for the Events handler list; each event needs its own distinct object instance.
		/// </summary>
		private static readonly object EventOpened	= new object( );
		private static readonly object EventClosed	= new object( );

		// SSP 10/19/04 BR00349
		// Added IsDisplayed, isDisplayed, Close method and Closed event.
		//
		private bool isDisplayed = false;

		/// <summary>
		/// Set only while the popup is shown, and cleared on close-up; Close passes it to
		/// DropDownManager.CloseDropDown.
		/// </summary>
		private Control popupOwner;

		private Control popupControl;

		// AS 7/14/06 BR13796
		// When the popup owner is null we will create a hidden form as the
		// popup owner. We need to keep track of it so we can close it when
		// the drop down goes away.
		// 
		private Form nullOwnerForm;

		/// <summary>
		/// Kept only when the IContainer constructor is used; a null container is allowed and is
		/// simply not added to.
		/// </summary>
		private IContainer container;

		private UltraLicense license = null;

		#endregion //Data Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraPopupControlContainer"/>
		/// </summary>
		public UltraPopupControlContainer() 
		{
			// Holds null when validation throws FileNotFoundException, because ValidateLicense
			// swallows that exception.
			license = Utilities.ValidateLicense(typeof(UltraPopupControlContainer), this);
		}

		/// <summary>
		/// Initializes a new <see cref="UltraPopupControlContainer"/>
		/// </summary>
		/// <param name="container">The container for the UltraPopupControlContainer.</param>
		public UltraPopupControlContainer(IContainer container) : this()
		{
			this.container = container;

			if( null != this.container )
			    this.container.Add(this);
		}

		#endregion // Constructor

		#region PopupControl

		/// <summary>
		/// Returns or sets the control displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraPopupControlContainer_P_PopupControl")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]		
		public Control PopupControl
		{
			get
			{
				return this.popupControl;
			}

			set
			{
				// Assigning the same control again is a no-op, so no property-change notification
				// is raised.
				if ( this.popupControl == value )
					return;

				// SSP 10/19/04 BR00349
				// Throw an exception if the popup is displayed.
				//
				if ( this.isDisplayed )
					throw new System.InvalidOperationException( SR.GetString( "LE__Exception_7" ) );

				// The control is hidden right away so that it only becomes visible through the
				// drop-down.
				this.popupControl = value;

				// SSP 10/19/04 BR00349
				// When the control is set, hide it.
				//
				this.HideControl( value );


				// Notify of the prop change
				//
				this.NotifyPropChange((Enum)PopupControlContainerPropertyIds.PopupControl);

				
			}
		}

		#endregion // PopupControl

		#region OnDropDownManagerCloseUp

		/// <summary>
		/// Handles DropDownManager's CloseUp event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnDropDownManagerCloseUp( object sender, EventArgs e )
		{
			// SSP 10/19/04 BR00349 - IsDisplayed
			//
			this.isDisplayed = false;

			// SSP 11/12/04
			//
			this.popupOwner = null;

			// Done before Closed is raised, so FromControl no longer finds this container from
			// within a Closed handler.
			RemoveFromDropDownList( this, this.popupControl );

			// AS 7/14/06 BR13796
			// If we created the popup owner form, we need to close it when the control closes up.
			// 
			if (this.nullOwnerForm != null)
			{
				// The form may already be torn down, for example when the application is exiting;
				// Close is called only on a live form.
				if (!this.nullOwnerForm.Disposing && !this.nullOwnerForm.IsDisposed)
					this.nullOwnerForm.Close();

				this.nullOwnerForm = null;
			}

			// SSP 4/24/03 UWE428
			//
			OnClosed( EventArgs.Empty );
		}

		#endregion // OnDropDownManagerCloseUp

		#region Show

		/// <summary>
		/// Shows the popup control.
		/// </summary>
		public void Show( )
		{
			// SSP 4/24/03 UWE428
			// Pass it onto a overload.
			//
			Show( Control.MousePosition );
		}

		/// <summary>
		/// Shows the popup control specified.
		/// </summary>
		/// <param name="location">The location at which the popup should be shown.</param>
		public void Show( Point location )
		{
			// SSP 10/19/04 BR00349
			// Pass on the call to the Show( owner, location ) overload. Passing null for the
			// owner displays the popup without an owner control.
			//
			this.Show( (Control)null, location );
		}

		// SSP 10/19/04 BR00349
		// Added overloads for Show method that take in the owner argument.
		//

		/// <summary>
		/// Shows the popup control.
		/// </summary>
		/// <param name="owner">Owner control of the popup. The popup is displayed when the owner needs to be dropped down.</param>
		public void Show( Control owner )
		{
			// Control.MousePosition is in screen coordinates, so the popup opens under the cursor.
			this.Show( owner, Control.MousePosition );
		}

		/// <summary>
		/// Shows the popup control specified.
		/// </summary>
		/// <param name="owner">Owner control of the popup. The popup is displayed when the owner needs to be dropped down.</param>
		/// <param name="location">The location at which the popup should be shown.</param>
		public void Show( Control owner, Point location )
		{
			// A null owner is allowed here; Show(PopupInfo) then substitutes a hidden form.
			PopupInfo popupInfo = new PopupInfo( owner );
			popupInfo.PreferredLocation	= location;
			popupInfo.SourceControl		= owner;

			this.Show( popupInfo );
		}

		// SSP 10/19/04 BR00349
		//
		private void HideControl( Control control )
		{
			if ( null != control )
			{
				// Hide the control using the TypeDescriptor instead of setting control.Visible = false
				// directly because the Visible property can be overriden.
				// An example is ContainerControl which can overriden Visiblity property. 
				// 
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties( control );
				// Going through the property descriptor means a Visible override or a designer
				// filter on the control is respected.
				PropertyDescriptor property = null != props ? props["Visible"] : null;
				if ( null != property )
					property.SetValue( control, false );
				else
					control.Visible = false;
			}
		}


		#endregion // Show
		
		#region DropDownList
		private static void AddToDropDownList( UltraPopupControlContainer popup, Control droppedDownControl )
		{
			// Hashtable.Add throws if the same control is already a key. Closing before a re-show
			// removes the key through the close-up handler.
			DropDownList.Add( droppedDownControl, popup );
		}
		private static void RemoveFromDropDownList( UltraPopupControlContainer popup, Control droppedDownControl )
		{
			DropDownList.Remove( droppedDownControl );
		}

		private static Hashtable DropDownList
		{
			get
			{
				if ( null == dropDownTable )
					dropDownTable = new Hashtable( 4 );

				return dropDownTable;
			}
		}
		#endregion //DropDownList

		#region FromControl

		/// <summary>
		/// Returns the <see cref="UltraPopupControlContainer"/> associated with the control passed.
		/// </summary>
		/// <param name="control">The displayed popup control or one of its child controls.</param>
		/// <returns>The UltraPopupControlContainer associated with the control.</returns>
		public static UltraPopupControlContainer FromControl( Control control )
		{
			// The null check on the field comes first, so a lookup never creates the table just to
			// find it empty.
			if ( null != dropDownTable && UltraPopupControlContainer.DropDownList.Count > 0 )
			{
				ICollection coll = dropDownTable.Keys;
				// The table's keys are iterated directly, so this loop must not run while the
				// table is being changed.
				foreach ( Control key in coll )
				{
					if ( control == key || UltraPopupControlContainer.IsChildControl( key, control ) )
						return UltraPopupControlContainer.DropDownList[key] as UltraPopupControlContainer;
				}
			}

			return null;
		}

		private static bool IsChildControl( Control control, Control childControl )
		{
			// Depth-first search through all descendants, not only direct children; it returns
			// false for a control with no children.
			for ( int i = 0; i < control.Controls.Count; i++ )
			{
				Control current = control.Controls[i];
				if ( childControl == current )
					return true;

				if ( IsChildControl( current, childControl ) )
					return true;
			}
			
			return false;
		}

		#endregion // FromControl

		#region Events

		#region Opening

		/// <summary>
		/// Occurs when the control is about to expand.
		/// </summary>
		[LocalizedDescription("LD_UltraPopupControlContainer_E_Opening")]
		[LocalizedCategory("LC_Action")]
		public event CancelEventHandler Opening
		{
			add
			{
				this.Events.AddHandler(UltraPopupControlContainer.EventOpening, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPopupControlContainer.EventOpening, value);
			}
		}

		#endregion // Opening

		#region Opened

		/// <summary>
		/// Occurs when the control has been expanded.
		/// </summary>
		[LocalizedDescription("LD_UltraPopupControlContainer_E_Opened")]
		[LocalizedCategory("LC_Action")]
		public event EventHandler Opened
		{
			add
			{
				this.Events.AddHandler(UltraPopupControlContainer.EventOpened, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPopupControlContainer.EventOpened, value);
			}
		}

		#endregion // Opened

		#region Closed

		// SSP 10/19/04 BR00349 - IsDisplayed
		//
		/// <summary>
		/// Occurs when the popup has been closed.
		/// </summary>
		[LocalizedDescription("LD_UltraPopupControlContainer_E_Closed")]
		[LocalizedCategory("LC_Action")]
		public event EventHandler Closed
		{
			add
			{
				this.Events.AddHandler(UltraPopupControlContainer.EventClosed, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPopupControlContainer.EventClosed, value);
			}
		}

		#endregion // Closed

		// Raise events.
		//

		#region OnOpening

		/// <summary>
		/// Raises the <see cref="Opening"/> event
		/// </summary>
		/// <param name="e"><see cref="CancelEventArgs"/> instance containing the event data.</param>
		protected virtual void OnOpening(CancelEventArgs e)
		{
			CancelEventHandler handler = (CancelEventHandler)this.Events[UltraPopupControlContainer.EventOpening];
			if ( null != handler )
				handler( this, e );
		}

		#endregion // OnOpening

		#region OnOpened

		/// <summary>
		/// Raises the <see cref="Opened"/> event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnOpened( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[UltraPopupControlContainer.EventOpened];
			if ( null != handler )
				handler( this, e );
		}

		#endregion // OnOpened

		#region OnClosed

		/// <summary>
		/// Raises the <see cref="Closed"/> event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnClosed( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[UltraPopupControlContainer.EventClosed];
			if ( null != handler )
				handler( this, e );
		}

		#endregion // OnClosed
	
		#endregion //Events

		#region IsDisplayed

		// SSP 10/19/04 BR00349 - IsDisplayed
		//
		/// <summary>
		/// Specifies whether the popup is currently being displayed.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDisplayed
		{
			get
			{
				return this.isDisplayed;
			}
		}

		/// <summary>
		/// Explicit interface implementation that forwards to the public property, so both report
		/// the same state.
		/// </summary>
		bool IPopupItem.IsDisplayed
		{
			get
			{
				return this.IsDisplayed;
			}
		}

		#endregion // IsDisplayed

		#region SourceControl

		private Control sourceControl;

		// SSP 11/30/04
		// Implemented IPopupItem interface.
		//
		/// <summary>
		/// Gets the control to which the popup belongs. The control that causes the popup to be displayed. This is usually the in-place editor which has the popup button.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control SourceControl
		{
			get
			{
				return this.sourceControl;
			}
		}

		Control IPopupItem.SourceControl
		{
			get
			{
				return this.sourceControl;
			}
		}

		#endregion // SourceControl

		// About dialog stuff.
		//

		#region About

		/// <summary>
		/// Returns an info instance. Applicable only at design time.
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraPopupControlContainer_P_About")]
		[DesignOnly(true)]
		[MergableProperty(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object About
		{
			get
			{
				// Always returns null; the value exists only so the designer shows an About entry,
				// which AboutDialogEditor opens.
				return null;
			}	
		}

		#endregion //About

		#region IUltraLicensedComponent.License

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion //IUltraLicensedComponent.License

		#region IPopupItemProvider.GetPopupItem

		IPopupItem IPopupItemProvider.GetPopupItem(string key)
		{
			// The key is ignored; this provider exposes exactly one popup item, itself.
			return this;
		}

		#endregion //IPopupItemProvider.GetPopupItem

		#region IPopupItemProvider.GetPopupList

		string[] IPopupItemProvider.GetPopupList()
		{
			// Prefers the design-time site name over Control.Name. The result stays null when no
			// PopupControl is set, giving a one-element array that holds null.
			string compName = null;
			if ( null != this.popupControl )
			{
				if ( null != this.popupControl.Site )
					compName = this.popupControl.Site.Name;
				else
					compName = this.popupControl.Name;
			}

			return	new string[]{ compName };
		}

		#endregion //IPopupItemProvider.GetPopupList

		#region IPopupItemProvider.VerifyPopupItemKey

		string IPopupItemProvider.VerifyPopupItemKey(string key)
		{
			// Whatever key is passed, this returns the current popup's name, or null when there is
			// no popup control.
			string compName = null;
			if ( null != this.popupControl )
			{
				if ( null != this.popupControl.Site )
					compName = this.popupControl.Site.Name;
				else
					compName = this.popupControl.Name;
			}

			return	compName;
		}

		#endregion //IPopupItemProvider.VerifyPopupItemKey
		
		// SSP 10/19/04 BR00349
		//
		#region Close

		/// <summary>
		/// Closes the popup if it's currently displayed.
		/// </summary>
		public virtual void Close( )
		{
			// Calling Close when nothing is displayed does nothing.
			if ( !this.IsDisplayed )
				return;
			
			// SSP 10/19/04 BR00349 - IsDisplayed
			//
			this.isDisplayed = false;

			// The flag is cleared before the manager closes the drop-down, so IsDisplayed is
			// already false while the close-up handler runs.
			DropDownManager.CloseDropDown( this.popupOwner );
		}

		#endregion // Close

		#region Show( PopupInfo info )

		/// <summary>
		/// Shows the popup with the settings specified in PopupInfo class..
		/// </summary>
		/// <param name="info">The settings used to display the popup.</param>
		public virtual void Show( PopupInfo info )
		{
			// If the popup is displayed then close it.
			//
			if ( this.IsDisplayed )
				this.Close( );

			// Call Opening event to let the app prevent for further display of the popup control.
			//
			CancelEventArgs ee = new CancelEventArgs( );
			// Opening is raised even when info or PopupControl turns out to be null below, so
			// handlers may see an Opening event with no Opened event after it.
			this.OnOpening( ee );
			if ( ee.Cancel )
				// Return without displaying it.
				return;

			// Returns silently with nothing shown if either info or PopupControl is null; no
			// exception is thrown.
			if ( null == info || null == this.popupControl )
				return;

			Control owner = info.Owner;

			// SSP 11/30/04 UWA1311
			// If owner is null then create a hidden form and make it the owner.
			// 
			if ( null == owner )
			{
				Form hiddenOwner = new Form( );
				owner = hiddenOwner;

				// AS 7/14/06 BR13796
				// We need to close this window when the drop down goes away.
				// 
				this.nullOwnerForm = hiddenOwner;

				// The form is kept out of the taskbar and placed far off screen at -10000, -10000
				// so it is never seen. It is shown and activated so the drop-down has a live,
				// focused owner window.
				hiddenOwner.ShowInTaskbar = false;
				hiddenOwner.StartPosition = FormStartPosition.Manual;
				hiddenOwner.Location = new Point( -10000, -10000 );
				hiddenOwner.TopMost = true;
				hiddenOwner.Show( );
				hiddenOwner.Activate( );
			}

			this.popupOwner = owner;

			EventHandler closeUp		= new EventHandler( this.OnDropDownManagerCloseUp );
			Rectangle exclusionRect		= info.ExclusionRect;
			Size popupSize				= this.popupControl.Size;
			Point prefLocation			= info.PreferredLocation;
			bool alignRight				= info.AlignRight;
			DropDownPosition position	= info.Position;

			// SSP 11/12/04
			//
			this.sourceControl = info.SourceControl;

			// popupSize is the control's current Size, so the control's size must be set before
			// Show is called.
			DropDownManager.DropDown( this.popupOwner, this.popupControl, null, closeUp,
				exclusionRect, popupSize, prefLocation, alignRight, true, true, true, position, true );

			// SSP 10/19/04 BR00349 - IsDisplayed
			//
			this.isDisplayed = DropDownManager.IsDroppedDown( this.popupOwner );

			if ( this.isDisplayed )
			{
				AddToDropDownList( this, this.popupControl );

				// SSP 4/24/03 UWE428
				//
				OnOpened( EventArgs.Empty );
			}
		}

		#endregion // Show( PopupInfo info )
	}

	#endregion //UltraPopupControlContainer
}
