using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The top level container UIElement for the UltraTabControl.
	/// </summary>
	public class UltraTabControlUIElement : ControlUIElementBase
	{
		#region Private Members

		/// <summary>
		/// The child elements below are cached and rebuilt lazily when null or disposed, so
		/// PositionChildElements can clear and re-add them on each layout pass.
		/// </summary>
		private UltraTabControlBase tabControl;
		private NotePageEarMarkUIElement leftEarMarkUIElement = null;
		private NotePageEarMarkUIElement rightEarMarkUIElement = null;
		private WizardNavigationUIElement wizardUIElement = null;
		private TabPageNumberUIElement pageNumberElement = null;
		private UIElement tabAreaUIElement = null;
        private TabPageAreaUIElement tabPageAreaUIElement = null;


		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTabControlUIElement"/> class.
		/// </summary>
		/// <param name="tabControl">The UltraTabControl instance owning this UIElement.</param>
		public UltraTabControlUIElement( UltraTabControlBase tabControl ) : 
			base( tabControl, tabControl, true )
		{
			this.tabControl = tabControl;
		}
		#endregion //Constructor
    
		#region Base class overrides

		#region BorderStyle

		/// <summary>
		/// Gets the border style of the object
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{			
			get
			{
				// Only the NotePage style gets a raised border. NotePageFlat and every other style
				// draw no border here.
				if ( this.tabControl.Style == UltraTabControlStyle.NotePage )
					return UIElementBorderStyle.Raised;

				return UIElementBorderStyle.None;
			}
		}

		#endregion //BorderStyle

		#region CurrentState

		/// <summary>
		/// Gets the combination of state flags that correspond to the current state. (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">The CurrentState property is used by the UI Element to determine, among other things, which Actions are valid for the current state of the UltraTabControl and what UIRole objects are included in the calculation of the CurrentAppearance.</p>
		/// </remarks>
		protected override long CurrentState
		{
			get
			{
				return ( long ) this.tabControl.CurrentState;
			}
		}

        #endregion //CurrentState

        #region DrawBackColor

        // Don't draw the background if we have a tab page area.

        /// <summary>
        /// Overriden. Called at the very beginning of the drawing operation to let the element draw its back color, if any. The will not be called by the framework if DrawParams.DrawBackColor is set to false. 
        /// </summary>
        /// <param name="drawParams">Reference to a valid initialized UIElementDrawParams instance that acts as input and output. This struct will contain various information that can be used for drawing operations.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // When a page area child exists it paints the background itself, and painting it here
            // too would draw the client area twice.
            UIElement tabPageAreaUIElement = this.GetDescendant(typeof(TabPageAreaUIElement));
            if (null == tabPageAreaUIElement)
                base.DrawBackColor(ref drawParams);
        }

        /// <summary>
        /// Overriden. Called during the drawing operation to let the element draw its background image, if any.
        /// </summary>
        /// <param name="drawParams">Reference to a valid initialized UIElementDrawParams instance that acts as input and output. This struct will contain various information that can be used for drawing operations.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // This uses the same rule as DrawBackColor, so the image background is only drawn when
            // no page area child exists.
            UIElement tabPageAreaUIElement = this.GetDescendant(typeof(TabPageAreaUIElement));
            if (null == tabPageAreaUIElement)
                base.DrawImageBackground(ref drawParams);
        }

        #endregion // DrawBackColor

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance of the element from the client area appearance of the tab control.
		/// </summary>
		/// <param name="appearance">AppearanceData structuret to fill</param>
		/// <param name="requestedProps">Properties being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Resolving the appearance through a disposed or disposing control is skipped, and the
			// base resolution still runs.
			if ( ! this.tabControl.IsDisposed && ! this.tabControl.Disposing )
			{
				// These flag bits are cleared before the control resolves the client area
				// appearance, so that call does not supply them.
				requestedProps = requestedProps & ~(AppearancePropFlags)0x3E00008;
				requestedProps = requestedProps & ~(AppearancePropFlags)0x80000000;

				this.tabControl.ResolveClientAreaAppearance( ref appearance, ref requestedProps );

			}

			// Runs in every case, so any properties still requested after the control's resolution
			// fall back to the base defaults.
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region KeyActionMappings

		/// <summary>
		/// Returns the KeyActionMappingsBase for the UltraTabControlUIElement.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings 
		{ 
			get
			{ 
				return this.tabControl.KeyActionMappings; 
			} 
		}

		#endregion //KeyActionMappings

		#region OnPreMouseDown

		/// <summary>
		/// Invoked before mouse down event has been processed by the element.
		/// </summary>
		/// <param name="msgInfo">Struct that contains information about the mouse message as well as mouse event args like X, Y coordinates and button states etc...</param>
		/// <returns>Returning a true from this method indicates this event has been handled by the element and will not be processed any further by the control framework in order to minimize flicker.</returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			// Right-clicks are ignored here, so a context menu on a tab does not move focus.
			UIElement elem = this.ElementFromPoint( new System.Drawing.Point( msgInfo.X, msgInfo.Y ) );

			if ( null != elem && System.Windows.Forms.MouseButtons.Right != msgInfo.Buttons )
			{
				UltraTab tabItem = elem.GetContext( typeof( UltraTab ), true ) as UltraTab;

				// if the tabControl doesn't already have focus and there's a tab under the mouse then
				// try to give focus to the tabcontrol. if it can't take focus then stop the
				// mousedown processing
				if ( null != tabItem && this.tabControl.Enabled && !this.tabControl.Focused )
				{
					// If the control refuses focus, returning true stops the mouse down, so the
					// tab cannot be activated without focus.
					if ( !this.tabControl.InternalSetFocus())
						return true;

					// Focus may have gone to a child control rather than the tab control. At run
					// time the click stops unless focus ended up somewhere within the control, but
					// the designer lets it through.
					if ( ! this.tabControl.ContainsFocus && ! this.tabControl.IsDesignMode )
						return true;
				}
			}
				
			return false;
		}
		#endregion //OnPreMouseDown

		#region PerformKeyAction
		/// <summary>
		/// Called by OnKeyDown. Performs the action indicated by the action code passed in.
		/// </summary>
		/// <param name="actionCode">Action code expressed as an enum of the specific type for the UIElement.</param>
		/// <param name="shiftKeyDown">Read only, allows elements to check if the shift key was down when the keyaction was generated.</param>
		/// <param name="ctlKeyDown">Read only, allows elements to check if the ctl key was down when the keyaction was generated.</param>
		/// <returns>Returns a boolean indicating whether the action was performed.</returns>
		protected override bool PerformKeyAction( System.Enum actionCode, bool shiftKeyDown, bool ctlKeyDown ) 
		{						
			// we know actionCode will be of type UltraTabControlAction when called by the UltraTabControlUIElement.ProcessKeyDown method
			return this.tabControl.PerformAction( (UltraTabControlAction)actionCode );
		}

		#endregion //PerformKeyAction

		#region PositionChildElements

		/// <summary>
		/// Override of element's PositionChildElements method. Finishes positioning elements before they are drawn.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Layout is skipped entirely during or after disposal, leaving the existing children
			// untouched.
			if ( this.tabControl.IsDisposed || this.tabControl.Disposing )
				return;

			// Children are rebuilt from scratch each pass, so an element dropped for the current
			// style or state disappears.
			this.ChildElements.Clear();

			// Get the RectInsideBorders for this element.
			//
			Rectangle insideBorders =	this.RectInsideBorders;			
			Rectangle r  =  insideBorders;

			switch (this.tabControl.Style)
			{
				// UltraWizard
				//
				case UltraTabControlStyle.Wizard:
					if (this.tabControl.IsDesignMode)
					{
						// The wizard box is the 84-pixel page number width plus room for two ear
						// marks, pinned to the top right corner. It only appears in the designer.
						r.Width  = UltraTabControlBase.TabPageNumberUIElementWidth + 2*TabControl.NotePageEarMarkTopRight.Size.Width;
						r.Height = 15;
						r.Y = insideBorders.Y;
						r.X = insideBorders.Right - r.Width;
						this.WizardUIElement.Rect = r;
						this.ChildElements.Add(this.WizardUIElement);
					}
					break;
				// UltraTabControl
				//
				case UltraTabControlStyle.NotePage:
				case UltraTabControlStyle.NotePageFlat:
					// Page # UIElement
					//
					if (this.tabControl.IsDesignMode)
					{
						// Pinned to the top right. The right ear mark below is shifted 86 pixels
						// left, which is this 84-pixel width plus a 2-pixel gap, so the two do not
						// overlap.
						r.Width  = UltraTabControlBase.TabPageNumberUIElementWidth;
						r.Height = UltraTabControlBase.TabPageNumberUIElementHeight;
						r.Y = insideBorders.Y;
						r.X = insideBorders.Right - r.Width;

						this.PageNumberElement.Rect = r;
						this.ChildElements.Add(this.PageNumberElement);
					}

					// Left/Right ear UIElements
					//
					if (this.tabControl.Tabs.Count > 0) 
					{
						// The left ear mark needs a selected tab. In the designer this outer test
						// also passes with none selected, but the inner check still requires one.
						if (null != this.tabControl.SelectedTab || this.tabControl.IsDesignMode)
						{
							// don't show left ear mark for active tab if it's first visible tab 
							// unless UltraTabControl is in design-time
							//
							if (this.tabControl.SelectedTab != null)
							{
								// In the designer, and only for UltraTabControl itself, the left
								// ear mark also shows on the first tab. Otherwise it is hidden on
								// the first selectable tab.
								if ( (this.tabControl.IsDesignMode && this.tabControl is UltraTabControl)
										||
										this.tabControl.SelectedTab != this.tabControl.VisibleTabs.FirstSelectableTab )
								{
									r = insideBorders;
									r.Size = TabControl.NotePageEarMarkTopLeft.Size;
									this.LeftEarMarkUIElement.Rect = r;
									this.ChildElements.Add(this.LeftEarMarkUIElement);
								}
							}
						}

						// don't show right ear mark not for active tab if it's last visible tab 
						if (null == this.tabControl.SelectedTab || this.tabControl.SelectedTab != this.tabControl.VisibleTabs.LastSelectableTab)
						{
							// r still carries the width from the earlier blocks until Size is set
							// here, which is why Size is set before X is computed from r.Width.
							r.Size = TabControl.NotePageEarMarkTopRight.Size;
							r.Y = insideBorders.Y;
							r.X = insideBorders.Right - r.Width;
							
							// If we are in design mode then move the element over so the design time
							// elements don't over lap with it.
							//
							if ( this.tabControl.IsDesignMode )
								r.Offset( -86, 0 );

							this.RightEarMarkUIElement.Rect = r;
							this.ChildElements.Add(this.RightEarMarkUIElement);
						}
					}

					break;

				default:
				{
					#region New Code

					// Default styles split the inside area into the header rectangle and the page
					// area, with the page area taking the remainder.
					Rectangle headerRect = this.tabControl.TabHeaderAreaRect;
					Rectangle tabPageRect = insideBorders;

					// With no visible tabs the page area keeps the whole inside rectangle.
					if (this.tabControl.Tabs.VisibleTabsCount > 0)
					{
						// The page area overlaps the header by its top border width so the two
						// borders merge. For example, a 20-pixel header and a 2-pixel border
						// shrink the page by 18 and move it down by 18.
						int borderWidth = this.TabPageAreaUIElement.GetBorderWidths( this.TabPageAreaUIElement.BorderStyle, System.Windows.Forms.Border3DSide.Top ).Top;

						switch (this.tabControl.TabOrientation)
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:
							default:
								// For top tabs the page area shrinks and moves down. For bottom
								// and right tabs it only shrinks, because the header sits after
								// it.
								tabPageRect.Height -= headerRect.Height - borderWidth;
								tabPageRect.Y += headerRect.Height - borderWidth;
								break;
							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
								tabPageRect.Height -= headerRect.Height - borderWidth;
								break;
							case TabOrientation.LeftTop:
							case TabOrientation.LeftBottom:
								tabPageRect.Width  -= headerRect.Width - borderWidth;
								tabPageRect.X += headerRect.Width - borderWidth;
								break;
							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:
								tabPageRect.Width  -= headerRect.Width - borderWidth;
								break;
						}
					}

					this.TabPageAreaUIElement.Rect = tabPageRect;

					this.ChildElements.Add(this.TabPageAreaUIElement);

					// The page area is added before the header area, so the header comes later in
					// the child list and overlays the shared border.
					this.TabAreaUIElement.Rect = headerRect;

					this.ChildElements.Add(this.TabAreaUIElement);

					#endregion //New Code

					break;
				}
            }
		}

		#endregion PositionChildElements

		#endregion Base class overrides
    
        #region Properties

        #region TabControl

        /// <summary>
        /// Gets the owning ultra tab control
        /// </summary>
		public UltraTabControlBase TabControl
		{
			get
			{
				return this.tabControl;
			}
		}

        #endregion //TabControl

		#region LeftEarMarkUIElement

		private NotePageEarMarkUIElement LeftEarMarkUIElement
		{
			get
			{
				// The left and right ear marks are the same element type, told apart by the
				// boolean flag, which is true for left.
				if 	( null == this.leftEarMarkUIElement ||
					this.leftEarMarkUIElement.Disposed )
					this.leftEarMarkUIElement = new NotePageEarMarkUIElement( this, this.tabControl, true );

				return this.leftEarMarkUIElement;
			}
		}
		#endregion // LeftEarMarkUIElement

		#region RightEarMarkUIElement

		private NotePageEarMarkUIElement RightEarMarkUIElement
		{
			get
			{
				if 	( null == this.rightEarMarkUIElement ||
					this.rightEarMarkUIElement.Disposed )
					this.rightEarMarkUIElement = new NotePageEarMarkUIElement( this, this.tabControl, false );

				return this.rightEarMarkUIElement;
			}
		}
		#endregion // RightEarMarkUIElement

		#region TabAreaUIElement

        /// <summary>
        /// Returns the tab area element.
        /// </summary>
		private UIElement TabAreaUIElement
		{
			get
			{
				if ( null == this.tabAreaUIElement ||
					 this.tabAreaUIElement.Disposed )
					 this.tabAreaUIElement = this.tabControl.TabManager.CreateTabAreaUIElement( this );

				return this.tabAreaUIElement;
			}
		}
		#endregion // TabAreaUIElement

		#region TabPageAreaUIElement

        /// <summary>
        /// Returns the Page area UIElement. Creates one if one doesn't exist.
        /// </summary>
        private TabPageAreaUIElement TabPageAreaUIElement
        {
            get
            {
                if ( null == this.tabPageAreaUIElement ||
                    this.tabPageAreaUIElement.Disposed )
                    this.tabPageAreaUIElement = new TabPageAreaUIElement( this, this.tabControl );

                return this.tabPageAreaUIElement;
            }
        }
		#endregion // TabPageAreaUIElement

		/// <summary>
		/// Returns the page area element, or null before the first layout.
		/// </summary>
		internal TabPageAreaUIElement TabPageAreaElement
		{
			get { return this.tabPageAreaUIElement; }
		}

		#region PageNumberElement

		private TabPageNumberUIElement PageNumberElement
		{
			get
			{
				if 	( null == this.pageNumberElement ||
					this.pageNumberElement.Disposed )
					this.pageNumberElement = new TabPageNumberUIElement( this, this.tabControl );

				return this.pageNumberElement;
			}
		}
		#endregion // PageNumberElement

		#region WizardUIElement

		private WizardNavigationUIElement WizardUIElement
		{
			get
			{
				if 	( null == this.wizardUIElement ||
					this.wizardUIElement.Disposed )
					this.wizardUIElement = new WizardNavigationUIElement( this, this.tabControl );

				return this.wizardUIElement;
			}
		}
		#endregion // WizardUIElements
		#endregion //Properties
	}
}
