/*
 * Adds design-time support to the grid, combo and drop-down controls: verbs that open the designer
 * dialog, a layout wizard or a layout reset, and a quick-start prompt drawn inside the control.
 * For grids and drop-downs the designer becomes the control's creation filter, so
 * AfterCreateChildElements can add a start button and prompt text to the prompt area. GetHitTest
 * lets clicks on that button reach the control, and the button's mouse-up calls
 * OnGridDesignerSelected. For a new control, OnSetComponentDefaults checks a per-user registry
 * flag and may defer the quick-start dialog until the control gets a parent or first paints. A
 * ComponentChanging handler, added in Initialize and removed in Dispose, turns member changes into
 * whole-component notifications.
 */
namespace Infragistics.Win.UltraWinGrid.Design
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Design;
	using System.Drawing;

	#region UltraGridDesigner

	/// <summary>
	/// UltraGridDesigner provides designer support for the UltraGrid control.
	/// </summary>
	public class UltraGridDesigner : UltraControlDesigner, IUIElementCreationFilter
	{
		/// <summary>
		/// Set once the custom verbs have been added, so later reads of Verbs return the same
		/// collection without adding them again.
		/// </summary>
		private bool verbsAdded = false;
		/// <summary>
		/// Set after the base verbs are removed the first time, so later reads keep the verbs added
		/// below.
		/// </summary>
		private bool baseVerbsCleared = false;

		#region Verbs
		
		/// <summary>
		/// Returns default verbs for the grid.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection verbs		= base.Verbs;
				
				if ( false == this.baseVerbsCleared )
				{
					verbs.Clear( );

					this.baseVerbsCleared			= true;
				}

				if ( false == this.verbsAdded && verbs != null )
				{
					// The verb text depends on the control type, but all three verbs open the same
					// designer dialog.
					if ( this.Control is UltraGrid )
					{
						verbs.Add( new DesignerVerb(
								Infragistics.Shared.SR.GetString("DesignerVerbUltraGridDesigner"),
								new EventHandler(this.OnGridDesignerSelected)));
					}
					else if ( this.Control is UltraCombo )
					{
						verbs.Add( new DesignerVerb(
							Infragistics.Shared.SR.GetString("DesignerVerbUltraComboDesigner"),
							new EventHandler(this.OnGridDesignerSelected)));
					}
					else if ( this.Control is UltraDropDown )
					{
						verbs.Add( new DesignerVerb(
							Infragistics.Shared.SR.GetString("DesignerVerbUltraDropDownDesigner"),
							new EventHandler(this.OnGridDesignerSelected)));
					}

					// The wizard and reset verbs are added for any UltraGridBase, after the
					// type-specific verb above.
					UltraGridBase ultraDataDisplayControl = this.Control as UltraGridBase;
					if ( ultraDataDisplayControl != null )
					{
						verbs.Add( new DesignerVerb(
							Infragistics.Shared.SR.GetString("DesignerVerbLayoutWizard"),
							new EventHandler(this.DisplayLayoutWizard)));

						verbs.Add( new DesignerVerb(
							Infragistics.Shared.SR.GetString("DesignerVerbResetLayout"),
							new EventHandler(this.ResetLayout)));
					}

					this.verbsAdded					= true;
				}

				return verbs;
			}
		}
		
		#endregion // Verbs

		#region OnGridDesignerSelected

		internal void OnGridDesignerSelected( object sender, System.EventArgs e )
		{
			// Opens the full dialog rather than quick-start mode. The start button also calls
			// this, passing null for both arguments.
			this.ShowDesignerDialog( false );
		}
		
		#endregion // OnGridDesignerSelected

		#region ResetLayout

		/// <summary>
		/// Asks for a Yes/No confirmation, then resets DisplayLayout inside a designer transaction.
		/// Any other answer leaves the layout untouched.
		/// </summary>
		private void ResetLayout(object sender, System.EventArgs e)
		{
			UltraGridBase ultraDataDisplayControl = this.Control as UltraGridBase;
			if ( null == ultraDataDisplayControl )
				return;

			string message							= Infragistics.Shared.SR.GetString("UltraGridDesignerResetLayoutMessage");
			string title							= Infragistics.Shared.SR.GetString("UltraGridDesignerResetLayoutTitle");

			MessageBoxButtons buttons				= MessageBoxButtons.YesNo;
			MessageBoxIcon icon						= MessageBoxIcon.Question;

			DialogResult userResponse				= MessageBox.Show( message, title, buttons, icon );

			if ( DialogResult.Yes == userResponse )
			{
				IComponentChangeService changeService = null;

				IDesignerHost host = null;
				DesignerTransaction transaction = null;

				try
				{
					// Any failure while getting services or starting the transaction is swallowed
					// here, so the reset itself still runs.
					try
					{
						changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
						host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;

						if ( host != null )
						{
							transaction = host.CreateTransaction( 
								Infragistics.Shared.SR.GetString( "Transaction_ResetLayout") );
						}

						if ( changeService != null )
						{
							// One changing/changed pair with no member marks the whole control as
							// modified before the reset.
							changeService.OnComponentChanging( ultraDataDisplayControl, null);
							changeService.OnComponentChanged( ultraDataDisplayControl, null, null, null );
						}

						// We don't want to generate a bunch of changed events since nothing on
						// the control is changing.
						//
						this.DesignerChangeNotificationsDisabled	= true;
					}
					catch ( Exception )
					{
					}

					ultraDataDisplayControl.DisplayLayout.Reset();

					// Notifications are turned back on before the commit. The finally block
					// repeats this in case Reset or Commit throws.
					this.DesignerChangeNotificationsDisabled	= false;
					transaction.Commit();
				}
				catch ( Exception )
				{
				}
				finally
				{
					// Make sure this is reset.
					//
					this.DesignerChangeNotificationsDisabled	= false;
				}
			}
		}
		
		#endregion // ResetLayout

		#region DisplayLayoutWizard

		/// <summary>
		/// Uses the host's IUIService when there is one; otherwise it shows the wizard as a plain
		/// modal dialog. Any exception from building or showing the wizard is ignored.
		/// </summary>
		private void DisplayLayoutWizard(object sender, System.EventArgs e)
		{
			try
			{
				UltraGridLayoutWizard wizard = new UltraGridLayoutWizard( this );

				IUIService UIService		= this.GetService( typeof( IUIService ) ) as IUIService;
				if ( UIService != null )
				{
					UIService.ShowDialog( wizard );
				}
				else
				{
					wizard.ShowDialog();
				}
			}
			catch ( Exception )
			{
			}
		}

		#endregion // DisplayLayoutWizard


		#region IUIElementCreationFilter Members

		/// <summary>
		/// Acts only when the parent is the designer prompt area, adding a start button and prompt
		/// text after that area's own children; all other elements are left unchanged.
		/// </summary>
		void IUIElementCreationFilter.AfterCreateChildElements( Infragistics.Win.UIElement parent )
		{
			DesignerPromptAreaUIElement promptAreaUIElement = parent as DesignerPromptAreaUIElement;
			if ( null != promptAreaUIElement )
			{
				Rectangle rectInsideBorders				= parent.RectInsideBorders;

				StartButtonUIElement startButtonElement = new StartButtonUIElement( parent,
					this, Shared.SR.GetString( "UltraGridDesignerStartButtonText" ) );

				// Pixel inset: the button is inset this much on the left, top and bottom, and the
				// text begins twice this far past the button.
				const int ELEMENT_OFFSET = 3;
				startButtonElement.Rect = new Rectangle( rectInsideBorders.X + ELEMENT_OFFSET,
					rectInsideBorders.Y + ELEMENT_OFFSET, 96,
					rectInsideBorders.Height - ( ELEMENT_OFFSET * 2 ) );

				parent.ChildElements.Add( startButtonElement );
				// Drop-downs get their own prompt; any other control gets the grid prompt.
				string startPromptText = this.Control is UltraDropDown ? 
					Shared.SR.GetString( "UltraDropDownDesignerStartPrompt" ) : 
					Shared.SR.GetString( "UltraGridDesignerStartPrompt" );
				Infragistics.Win.TextUIElement textElem = 
					new Infragistics.Win.TextUIElement( parent, startPromptText );

				// Example: with RectInsideBorders at (0,0,400,40), the button is (3,3,96,34) and
				// the text starts at x 105 with width 298, using the full inside height.
				textElem.Rect = new Rectangle(
					startButtonElement.Rect.Right + ( ELEMENT_OFFSET * 2 ),
					rectInsideBorders.Y, rectInsideBorders.Width - startButtonElement.Rect.Width - ( ELEMENT_OFFSET * 2 ),
					rectInsideBorders.Height );

				textElem.TextVAlign = Infragistics.Win.VAlign.Top;
				parent.ChildElements.Add( textElem );
			}
		}

		/// <summary>
		/// Returning false keeps the element's normal child creation, which
		/// AfterCreateChildElements then adds to.
		/// </summary>
		bool IUIElementCreationFilter.BeforeCreateChildElements( Infragistics.Win.UIElement parent )
		{
			return false;
		}

		#endregion


		#region InitializeNewComponent, Initialize

		/// <summary>Initializes the designer with the specified component.</summary>
		public override void Initialize(IComponent component)
		{
			// The handler stays hooked until Dispose. The creation filter is set only when none is
			// assigned, so an existing filter is kept.
			base.Initialize(component);

			IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( changeService != null )
			{
				changeService.ComponentChanging += new ComponentChangingEventHandler( this.OnComponentChanging );
			}
			
			if ( this.Control is UltraGrid ||
				this.Control is UltraDropDown )
			{
				UltraControlBase ultraControlBase = this.Control as UltraControlBase;
				if ( null != ultraControlBase && null == ultraControlBase.CreationFilter )
				{
					ultraControlBase.CreationFilter = this;
				}
			}
		}

		/// <summary>
		/// Gives other types in this assembly access to the protected GetService.
		/// </summary>
		internal object InternalGetService( System.Type serviceType )
		{
			return this.GetService( serviceType );
		}
		
		/// <summary>
		/// Lets other types in the assembly turn the base's change-notification suppression on or
		/// off.
		/// </summary>
		internal bool InternalDesignerChangeNotificationsDisabled
		{
			get
			{
				return base.DesignerChangeNotificationsDisabled;
			}
			set
			{
				base.DesignerChangeNotificationsDisabled = value;
			}
		}
		#endregion // InitializeNewComponent, Initialize

		#region GetHitTest
		/// <summary>
		/// The start button is a drawn element, not a child control, so returning true for points
		/// inside its button borders sends the mouse to the control instead of the design surface.
		/// The point is in screen coordinates, so the button rectangle is converted with
		/// RectangleToScreen.
		/// </summary>
		protected override bool GetHitTest( Point point )
		{
			UltraGridBase ultraGridBase = this.Control as UltraGridBase;
			if ( null != ultraGridBase && null != ultraGridBase.DisplayLayout.UIElement )
			{
				StartButtonUIElement button = ultraGridBase.DisplayLayout.UIElement.GetDescendant( typeof( StartButtonUIElement ) ) as StartButtonUIElement;
				if ( null != button )
				{
					if ( this.Control.RectangleToScreen( button.RectInsideButtonBorders ).Contains( point ) )
						return true;
				}
			}
			return base.GetHitTest (point);
		}
		#endregion

		#region OnSetComponentDefaults

		/// <summary>
		/// Called to set default values on the component.
		/// </summary>
		public override void OnSetComponentDefaults()
		{
			base.OnSetComponentDefaults();

			// CreateSubKey creates the key if it is missing. If the value is absent, the default
			// of true means the quick-start dialog is shown, and the finally block closes the key
			// even if reading or converting the value throws.
			Microsoft.Win32.RegistryKey regKey = null;

			bool showQuickStart = true;

			try
			{
				regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( UltraGridDesignerDialog.DESIGNER_REG_KEY );
			
				if ( null != regKey ) 
					showQuickStart = System.Convert.ToBoolean( 
						regKey.GetValue( "ShowQuickStartOnNewControlInstance", true ) );
			}
			finally
			{
				if ( null != regKey )
					regKey.Close();
			}

			// A control with no parent has not been added to the form yet, so the dialog waits for
			// ParentChanged; otherwise it waits for the first Paint.
			if ( showQuickStart )
			{
				// We haven't been added yet so we need to delay the dialog.
				//
				if ( null == this.Control.Parent)
				{
					this.Control.ParentChanged += new EventHandler(OnControlParentChanged);
				}
				else
				{
					this.Control.Paint += new PaintEventHandler(OnControlPaint);
				}
			}
		}

		private void OnControlPaint(object sender, PaintEventArgs e)
		{
			// Each deferred handler unhooks itself first, so the quick-start dialog opens only
			// once per new control.
			this.Control.Paint -= new PaintEventHandler(OnControlPaint);
			this.ShowDesignerDialog( true );
		}

		private void OnControlParentChanged(object sender, System.EventArgs e)
		{
			this.Control.ParentChanged -= new EventHandler(OnControlParentChanged);

			this.ShowDesignerDialog( true );
		}

		/// <summary>
		/// quickStartMode is true on the new-control path and false from the verbs and the start
		/// button. The dialog is disposed and the cursor restored even if building or showing it
		/// throws; the exception then reaches the caller.
		/// </summary>
		private void ShowDesignerDialog( bool quickStartMode )
		{
			UltraGridDesignerDialog designerDialog = null;

			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				designerDialog = new UltraGridDesignerDialog( this.Control as UltraGridBase,
					this, quickStartMode );

				IUIService UIService		= this.GetService( typeof( IUIService ) ) as IUIService;
				if ( UIService != null )
				{
					UIService.ShowDialog( designerDialog );
				}
				else
				{
					designerDialog.ShowDialog();
				}
			}
			finally
			{
				if ( designerDialog != null )
					designerDialog.Dispose();

				designerDialog = null;

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		#endregion // OnSetComponentDefaults

		#region OnComponentChanging

		private void OnComponentChanging( object sender, ComponentChangingEventArgs e )
		{
			// Echoes a change to a specific member of this component as a member-less
			// changing/changed pair on the same component. The echoed events have a null Member,
			// so they don't enter this branch again.
			if ( e.Component == this.Component && e.Member != null )
			{
				IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
				if ( changeService != null )
				{
					changeService.OnComponentChanging( this.Component, null );
					changeService.OnComponentChanged( this.Component, null, null, null );
				}
			}
		}

		#endregion // OnComponentChanging

		#region Dispose
		
		/// <summary>
		/// Cleans up the resource used by the UltraGridDesigner.
		/// </summary>
		/// <param name="disposing">true if the resources should be disposed.</param>
		protected override void Dispose( bool disposing )
		{
			// Unhooks the handler added in Initialize, so the change service no longer calls into
			// a disposed designer.
			IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( changeService != null )
				changeService.ComponentChanging -= new ComponentChangingEventHandler( this.OnComponentChanging );

			base.Dispose (disposing);
		}
		#endregion
	}

	#endregion // UltraGridDesigner

	#region UltraComboDesigner

	/// <summary>
	/// UltraComboDesigner provides designer support for the UltraCombo control.
	/// </summary>
	public class UltraComboDesigner : UltraGridDesigner
	{
		/// <summary>
		/// Gets the SelectionRules for the related component.
		/// </summary>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				UltraCombo ultraCombo = this.Control as UltraCombo;
				System.Windows.Forms.Design.SelectionRules selectionRules = base.SelectionRules;
				// With AutoSize off, the base rules pass through unchanged. With it on, only the
				// top and bottom sizing flags are cleared, and everything else the base allows is
				// kept.
				if ( null != ultraCombo && ultraCombo.AutoSize )
				{
					// Remove vertical size selection rules
					selectionRules &= ~( System.Windows.Forms.Design.SelectionRules.TopSizeable
						| System.Windows.Forms.Design.SelectionRules.BottomSizeable );
				}
				return selectionRules;
			}
		}
	}
	#endregion // UltraComboDesigner
}
