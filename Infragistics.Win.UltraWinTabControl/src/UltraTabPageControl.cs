/*
 * A panel that holds the content of one tab, plus a shared-controls variant whose children the tab
 * control records as shared. The tab control links itself in through InitializeTab or
 * InitializeTabControl; until then the page paints and behaves like a plain panel. Once linked,
 * the page paints its background from the tab control's resolved client-area appearance and
 * mirrors its Enabled state onto the tab. At design time it snaps its location and size to the tab
 * control's tab page area. Its child collection refuses nested pages and registers children of the
 * shared-controls page with the tab control.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	[DesignerAttribute(typeof(Infragistics.Win.UltraWinTabControl.Design.UltraTabPageControlDesigner))]
	[ToolboxItemAttribute(false)]
	public class UltraTabPageControl : IGPanel,
	Infragistics.Win.UltraWinDock.IDockableControl
	{
		/// <summary>
		/// Only read and written through HasReparentedSharedControls.
		/// </summary>
		private bool					hasReparentedSharedControls;
		private Rectangle				lastDisplayRectPainted					= Rectangle.Empty;
		/// <summary>
		/// Owning tab control; null until InitializeTab or InitializeTabControl runs, and the null
		/// checks in this class treat null as not yet attached.
		/// </summary>
		private UltraTabControlBase		tabControl								= null;
		/// <summary>
		/// Stays null when only InitializeTabControl was called.
		/// </summary>
		private UltraTab				tab										= null;

		/// <summary>
		/// Initializes a new <see cref="UltraTabPageControl"/> instance.
		/// </summary>
		public UltraTabPageControl()
		{
			// Double-buffered user painting with a full repaint on resize; the background is drawn
			// in OnPaintBackground.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// The page is positioned by its tab control (see OnLocationChanged and OnResize), so
		/// Anchor is hidden from the property grid and the editor and never serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AnchorStyles Anchor
		{
			get
			{
				return base.Anchor;
			}
			
			set
			{
				base.Anchor = value;
			}
		}		

		/// <summary>
		/// Overridden. Returns or sets the background color for the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}

			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Overridden. Returns or sets the background image for the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}

			set
			{
				base.BackgroundImage = value;
			}
		}


		/// <summary>
		/// Substitutes the nested collection so every child added or removed goes through its
		/// checks.
		/// </summary>
		protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance()
		{
			return new UltraTabPageControlCollection( this );
		}

		protected override void Dispose( bool disposing )
		{			
			base.Dispose( disposing );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			
			set
			{
				base.Dock = value;
			}
		}

		/// <summary>
		/// Overidden. Returns or sets the foreground color of the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public override Color ForeColor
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

		protected override void OnEnabledChanged( EventArgs e )
		{
			base.OnEnabledChanged (e);

			if (this.tabControl != null && 
				this.tab != null)
			{
				// The page's Enabled is pushed to its tab only after the tab control reports
				// Initialized; earlier changes are not mirrored.
				if ( this.tabControl.Initialized )
					this.tab.InternalSetEnabled( this.Enabled );
			}
		}

		protected override void OnLocationChanged(EventArgs e)
		{				
			base.OnLocationChanged( e );

			if (!IsHandleCreated)
				return;

			// Design-time only: the location is snapped to the origin of the tab control's
			// TabPageRect. This applies to the page of the selected tab, or to the shared page of
			// a tab strip.
			if (!this.Size.IsEmpty &&
				this.tabControl != null &&
				this.tabControl.Initialized &&
				this.tabControl.IsDesignMode &&
				tabControl.IsHandleCreated &&
				!this.tabControl.ConvertingInboxTab)
			{
				// Since the reparent of the contents happens before the
				// proper size of the control is set, we need to make sure
				// we are syncing the sizes properly.
				//
				if (( this is UltraTabSharedControlsPage && this.tabControl is UltraTabStripControl) || 
					( this is UltraTabSharedControlsPage == false && this.tabControl.SelectedTab != null
					 && this.tabControl.SelectedTab.HasTabPage
					 && this.tabControl.SelectedTab.TabPage == this
					 && tabControl.SelectedTab == tab ))
				{
					Point loc = tabControl.TabPageRect.Location;			
					
					// Setting Location runs this handler again, which then finds the locations
					// equal and stops.
					if ( this.Location != loc )
						this.Location = loc;
				}
			}
		}

		/// <summary>
		/// Standard painting is also used while the tab control reports IsUpdating.
		/// </summary>
		protected override void OnPaintBackground( PaintEventArgs e )
		{
			// If we haven't been associated with a tabcontrol, just do the standard
			// paint background
			//
			if ( this.tabControl == null || this.tabControl.IsUpdating )
				base.OnPaintBackground (e);
			else
				this.PaintBackground (e);
		}

		/// <summary>
		/// Raises the Paint event for handlers; the background has already been drawn in
		/// OnPaintBackground.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{			
			base.RaisePaintEvent( this, e );
		}
 
		/// <summary>
		/// Draws either a transparent background or the resolved back color and image. For the
		/// second case, the graphics are shifted into the tab control's coordinates so the fill
		/// lines up with the tab page area rectangle. At design time it also captions the
		/// shared-controls page.
		/// </summary>
		private void PaintBackground(PaintEventArgs e)
		{
			// First draw the tab page background using our resolved appearance
			//
			AppearanceData accessibilityColorBackground = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.TabControl.ResolveClientAreaAppearance(ref accessibilityColorBackground, ref requestedProps);

			// Property-page styles count as themed only when the tab control supports themes and
			// visual styles are supported, active and applied to the application's controls.
			bool isScheme =
				this.TabControl.Style == UltraTabControlStyle.PropertyPage ||
				this.TabControl.Style == UltraTabControlStyle.PropertyPageSelected;
			
			// We need to support schemes only if themes are supported.
			//
			if (isScheme)
				isScheme = this.TabControl.SupportThemes 
				&& XPThemes.ThemesSupported 
				&& XPThemes.IsThemeActive 
				&& XPThemes.AppControlsThemeThemed;

			// The ui element is not getting invalidated when an element
			// was added or removed - and the mouse processing needs an element to check for - so we'll just
			// make sure that they are created here first
			((UIElement)this.TabControl.UIElement).VerifyChildElements( true );

            TabPageAreaUIElement tabPageAreaElement = this.TabControl.UIElement.TabPageAreaElement;

			// Then, TRANSPARENT here so we can blend with the realonly page and draw like snap to any background
			if ( isScheme || this.BackColor.A < 255 )
			{
				this.PaintTransparentBackground(e.Graphics, e.ClipRectangle);
			}
			else
			{
				Rectangle controlRect;

                    controlRect = this.TabControl.TabPageAreaRectForBorders;

				Point pt = e.Graphics.RenderingOrigin;
				// Moving the origin by the page's Left and Top maps tab control coordinates onto
				// the page. For example, with the page at (4, 24), the point (4, 24) of
				// controlRect lands on the page's (0, 0).
				e.Graphics.TranslateTransform((float)-this.Left, (float)-this.Top);
				e.Graphics.RenderingOrigin = new Point(-this.Left, -this.Top);

				Rectangle offsetRect = e.ClipRectangle;
				// The clip rectangle is moved the opposite way, into the same tab control
				// coordinates.
				offsetRect.Offset (this.Left, this.Top);

				DrawUtility.DrawBackColor( 
					TabControl, 
					e.Graphics, 
					ref accessibilityColorBackground, 
					controlRect, 
					offsetRect,
					this.TabControl.Enabled && Enabled,
					this.TabControl.AlphaBlendMode);

				// Draw image background.
				//
				if (null != accessibilityColorBackground.ImageBackground)
				{				
					// The image is laid out against the tab page area element's inside-border
					// rectangle when that element exists and differs.
					if ( null != tabPageAreaElement && controlRect != tabPageAreaElement.RectInsideBorders )
						controlRect = tabPageAreaElement.RectInsideBorders;
					

					DrawUtility.DrawImageBackground(e.Graphics, 
						ref accessibilityColorBackground,
						this.TabControl.AlphaBlendMode,
						offsetRect,
						this.TabControl, 
						controlRect,
						null);
				}

				// Restores the rendering origin and undoes the translation so later painting on
				// this graphics uses page coordinates again.
				e.Graphics.RenderingOrigin = pt;
				e.Graphics.TranslateTransform((float)this.Left, (float)this.Top);
			}

			if (this.TabControl is Infragistics.Win.UltraWinTabControl.UltraTabStripControl || !(this.Parent is Infragistics.Win.UltraWinTabControl.UltraTabStripControl))
			{
				if (this.TabControl != null && this.TabControl.IsDesignMode)
				{
					// At design time the shared-controls page shows a localized caption; nothing
					// is drawn when the resource string is null or empty.
					if (this is UltraTabSharedControlsPage)
					{
						string text = SR.GetString("SharedControlsPageDesignTimeLiteral");

						if (text != null && text.Length > 0)
						{
							Brush brush = Utilities.CreateSolidBrush(accessibilityColorBackground.GetForeColor(false));
							Rectangle clientRect = this.ClientRectangle;
							Size mRect = e.Graphics.MeasureString(text, this.TabControl.DesignTimeLiteralFont).ToSize();
							Rectangle strRect = new Rectangle( Point.Empty, mRect );

							// Each axis is centered only when the text fits. For example, a
							// 100-pixel string in a 300-pixel client gets X = 100, then 102 after
							// the offset below; wider text stays at 0, then 2.
							if ( strRect.Width < clientRect.Width )
								strRect.X = ( clientRect.Width - strRect.Width ) / 2;

							if ( strRect.Height < clientRect.Height )
								strRect.Y = ( clientRect.Height - strRect.Height ) / 2;

							// Takes care of the focus rectangle take up space
							strRect.X += 2;

							e.Graphics.DrawString( text, this.TabControl.DesignTimeLiteralFont, brush, strRect );
							brush.Dispose();
						}
					}
				}
			}

		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			if (!this.IsHandleCreated)
				return;

			// Fixes a problem in design-time where the
			// control is being removed by reparenting.
			//

			if (!this.Size.IsEmpty &&
				this.tabControl != null &&
				this.tabControl.Initialized && 
				this.tabControl.IsDesignMode &&
				tabControl.IsHandleCreated &&
				!this.tabControl.ConvertingInboxTab)
			{
					// At design time, a size that differs from TabPageSize is corrected through
					// BeginInvoke, so the resize happens after the current Resize handling
					// returns.
					Size ts = this.tabControl.TabPageSize;
					
					if (!ts.IsEmpty && 
						this.Size != ts )
					{
						BeginInvoke(new MethodInvoker(this.SynchronizeSize));
					}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			
			set
			{
				base.TabIndex = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool TabStop
		{
			get
			{
				return base.TabStop;
			}

			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Overidden. Returns or sets the text associated with the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public override string Text
		{
			get
			{
				return base.Text;
			}
			
			set
			{
				base.Text = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Visible
		{
			get
			{
				return base.Visible;
			}

			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// Read-only here; assigned only through InitializeTab.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTabPageControl_P_Tab")]
		[LocalizedCategory("LC_Misc")]
		public UltraTab Tab
		{
			get
			{
				return this.tab;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public UltraTabControlBase TabControl
		{
			get
			{
				return this.tabControl;
			}
		}

		#region IDockableControl Members

		/// <summary>
		/// Pages always report that they cannot be docked.
		/// </summary>
		bool Infragistics.Win.UltraWinDock.IDockableControl.AllowDocking
		{
			get { return false; }
		}

		#endregion

		#region UltraTabPageControlCollection

		/// <summary>
		/// Child collection that refuses nested pages and tab pages and reports additions to the
		/// shared-controls page to the tab control.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		private class UltraTabPageControlCollection : Control.ControlCollection
		{
			private UltraTabPageControl owner = null;

			internal UltraTabPageControlCollection( UltraTabPageControl owner ) :
				base( owner )
			{
				this.owner = owner;
			}

			public override void Add( Control value )
			{
				// Both TabPage and any UltraTabPageControl, including the shared-controls page,
				// are refused with an ArgumentException.
				if ( value is TabPage || value is UltraTabPageControl )
					throw new ArgumentException( SR.GetString("LE_V2_Exception_13") );
				else
				{
					// The base add runs first, so the control is already parented to the page
					// before the workaround and the shared registration.
					base.Add (value);

					if (this.owner.TabControl != null)
					{
						// The TextBox workaround runs only at design time.
						if ( owner.tabControl.IsDesignMode )
							this.DoTextBoxReparentWorkaround( value );

						// controls added to the shared controls page are shared by all tabs
						if ( this.owner.TabControl.SharedControlsPage == this.owner )
							this.owner.TabControl.SharedControls.Add( value );
							
					}
				}

			}

			// ===================================================================================
			public override void Remove( Control value )
			{
				base.Remove(value);

				// A TextBox leaving the page is reparented too, so the same workaround runs at
				// design time.
				if ( owner.TabControl != null && owner.tabControl.IsDesignMode )
					this.DoTextBoxReparentWorkaround( value );
			}

			// ===================================================================================
			private void DoTextBoxReparentWorkaround( Control control )
			{
				// At design time, a reparented TextBox does not have its handle properly
				// recreated. Changing the ScrollBars property and restoring it forces the
				// handle to be recreated.
				// 

				TextBox textBox = control as TextBox;

				if ( textBox != null )
				{
					// The value is flipped and then restored. For example, None becomes Both and
					// then None again, so the property always ends where it started.
					ScrollBars originalScrollBar = textBox.ScrollBars;

					if ( originalScrollBar == ScrollBars.None )
						textBox.ScrollBars = ScrollBars.Both;
					else
						textBox.ScrollBars = ScrollBars.None;

					textBox.ScrollBars = originalScrollBar;
				}
			}
		}

		#endregion // UltraTabPageControlCollection

		// ===================================================================================
		internal bool HasReparentedSharedControls
		{
			get
			{
				return this.hasReparentedSharedControls;
			}
			set
			{
				this.hasReparentedSharedControls = value;
			}
		}

		// ===================================================================================
		internal void InitializeTab( UltraTab tab )
		{
			// The tab control is taken from the tab, so a tab not yet in a tab control leaves the
			// page unattached.
			this.tab = tab;
			this.tabControl = tab.TabControl;
		}

		// ===================================================================================
		internal void InitializeTabControl( UltraTabControlBase tabControl )
		{
			// Attaches without a tab, so Tab stays null and OnEnabledChanged does not mirror
			// Enabled.
			this.tabControl = tabControl;
		}

		// ===================================================================================
		internal void OnPropertiesChanged()
		{
			// Outside design mode this does nothing.
			if ( this.DesignMode )
			{
				try
				{
					IComponentChangeService changeServ = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

					if ( changeServ != null )
					{
						// A changing/changed pair with no member tells design-time listeners that
						// the page as a whole changed; any exception from the service is
						// swallowed.
						changeServ.OnComponentChanging( this, null );
						changeServ.OnComponentChanged( this, null, null, null );
					}
				}
				catch ( Exception )
				{
				}
			}
		}

		// ===================================================================================
		internal void SetRegion(Region region)
		{
			// A SecurityException leaves the current Region unchanged.
			try
			{
				new UIPermission( UIPermissionWindow.AllWindows );
				this.Region = region;
			}
			catch ( SecurityException )
			{
				// setting the window region probably isn't critical, so ignore
			}
		}

		// workhorse method - resizes the control to the same size as its tab control
		private void SynchronizeSize( )
		{
			// Reads TabPageSize again when the deferred call runs, so an empty size or a size that
			// already matches leaves the page alone.
			Size ts = this.tabControl.TabPageSize;
					
			if (!ts.IsEmpty && 
				this.Size != ts )
			{
				this.Size = ts;
			}
		}
	}



	/// <summary>
	/// The shared-controls page; it hides Enabled from designers and the editor while keeping the
	/// base behavior.
	/// </summary>
	[ToolboxItemAttribute(false)]
	public class UltraTabSharedControlsPage : UltraTabPageControl
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BrowsableAttribute(false)]					
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}

			set
			{
				base.Enabled = value;
			}
		}
	}


}
