using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region Infragistics Source Cleanup (Region)

#region MarqueeInfo Class

/// <summary>
/// Encapsulates marquee settings.
/// </summary>
[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
public partial class MarqueeInfo : Infragistics.Shared.SubObjectBase
{
    #region Private Consts

    private const MarqueeStyle	StyleDefault				= MarqueeStyle.Scrolling;
	private const Direction		DirectionDefault			= Direction.RightToLeft;

	private const bool			IsActiveDefault				= false;
	private const int			ScrollAmountDefault			= 1;

	/// <summary>
	/// The Delay setter clamps values below 1 up to this minimum instead of throwing.
	/// </summary>
	private const int			DelayMinimum				= 1;
	private const int			DelayDefault				= 100;

    #endregion // Private Consts

    #region Private Vars

	private MarqueeStyle		marqueeStyle				= StyleDefault;
	private Direction			direction					= DirectionDefault;

	private bool				isActive					= IsActiveDefault;
	private int					scrollAmount				= ScrollAmountDefault;

	private int					delay						= DelayDefault;

	private System.Windows.Forms.Timer	timer				= null;

	// We need to know which panel we are the marquee info of so we store the 
	// panel here.
	private UltraStatusPanel	panel						= null;

	// For typing marquee style, we need to keep track of the
	// currently displayed text.
	private string				currentDisplayText			= null;

	/// <summary>
	/// This holds the panel text captured at Start, so a text change made by the application
	/// mid-run can be detected during typing.
	/// </summary>
	private string				originalPanelText			= null;

	// For scrolling.
	private System.Drawing.Point offset						= Point.Empty;

	// For flashing marqee.
	private bool				isItemVisible				= true;


	// Event handlers.
	private EventHandler	tickEventHandler				= null;


	// For switching direction of bouncing.
	private Direction		bounceDirection				    = DirectionDefault;

    #endregion // Private Vars

    #region Constructor

	/// <summary>
	/// MarqueeInfo constructor.
	/// </summary>
	/// <param name="parentPanel"></param>
	public MarqueeInfo( UltraStatusPanel parentPanel )
	{
		if ( null == parentPanel )
			throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_11" ) );

		this.panel = parentPanel;
	}

    #endregion // Constructor

    #region Public Properties

    #region MarqueeStyle

    /// <summary>
    /// Gets/sets the style of the marquee.
    /// </summary>
    [ LocalizedDescription("LD_MarqueeInfo_P_MarqueeStyle") ]
    [ LocalizedCategory( "LC_Appearance" ) ]
    [ DefaultValue(MarqueeStyle.Scrolling) ]
    public MarqueeStyle MarqueeStyle
    {
        get
        {
            return this.marqueeStyle;
        }

        set
        {
			if ( this.marqueeStyle == value )
				return;

			if ( !Enum.IsDefined( typeof( MarqueeStyle ), value ) )
				throw new InvalidEnumArgumentException( "value", (int)value, typeof( MarqueeStyle ) );

			this.marqueeStyle = value;

			this.ResetMarquee( );

			this.NotifyPropChange( StatusBarPropertyIds.MarqueeStyle );
        }
    }

    #endregion // MarqueeStyle

    #region MarqueeDirection
    /// <summary>
	/// Gets/sets the direction of marquee scrolling.
	/// </summary>
	[ LocalizedDescription("LD_MarqueeInfo_P_MarqueeDirection") ]
	[ LocalizedCategory( "LC_Appearance" ) ]
	[ DefaultValue(Direction.RightToLeft) ]
	public Direction MarqueeDirection
	{
		get
		{
			return this.direction;
		}

		set
		{
			if ( this.direction == value )
				return;

			if ( !Enum.IsDefined( typeof( Direction ), value ) )
				throw new InvalidEnumArgumentException( "value", (int)value, typeof( Direction ) );

			this.direction = value;

			this.ResetMarquee( );

			this.NotifyPropChange( StatusBarPropertyIds.Direction );
		}
	}
	#endregion // MarqueeDirection

	#region IsActive

    /// <summary>
    /// Gets/sets whether marquee is active.
    /// </summary>
    [ LocalizedDescription("LD_MarqueeInfo_P_IsActive") ]
    [ LocalizedCategory( "LC_Behavior" ) ]
    [ DefaultValue(IsActiveDefault) ]
    public bool IsActive
    {
        get
        {
			// This is reported as false whenever the panel is gone, disposed, or not in marquee
			// style, even if the stored flag is set.
			return this.IsValidObject && this.isActive;
        }

        set
        {
			// Re-setting the current value returns early, so the marquee is not restarted.
			if ( this.isActive && value )
				return;

			if ( !this.isActive && !value )
				return;

			this.isActive = value;

			// ResetMarquee runs only when IsActive reads true, so when activating, the Start call
			// that follows does the real initialization.
			this.ResetMarquee( );

			if ( value )
				this.Start( );
			else
				this.Stop( );
        }
    }

    #endregion // IsActive

    #region MarqueeScrollAmount

    /// <summary>
    /// Gets/sets the number of logical pixels that each step should move.
    /// </summary>
    [ LocalizedDescription("LD_MarqueeInfo_P_MarqueeScrollAmount") ]
    [ LocalizedCategory( "LC_Behavior" ) ]
    [ DefaultValue(ScrollAmountDefault) ]
    public int MarqueeScrollAmount
    {
        get
        {
            return this.scrollAmount;
        }

        set
        {
			if ( this.scrollAmount == value )
				return;

			// Zero or negative steps are rejected, because the animation would never move.
			if ( value < 1 )
				throw new ArgumentOutOfRangeException( );

			this.scrollAmount = value;
            this.NotifyPropChange( StatusBarPropertyIds.ScrollAmount );
        }
    }

    #endregion // ScrollAmount

    #region Delay

	/// <summary>
	/// Gets/sets the number of milliseconds between steps of the animation.
	/// </summary>
	[ LocalizedDescription("LD_MarqueeInfo_P_Delay") ]
	[ LocalizedCategory( "LC_Behavior" ) ]
	[ DefaultValue(DelayDefault) ]
	public int Delay
	{
		get
		{
			return this.delay;
		}

		set
		{
			if ( this.delay == value )
				return;

			if ( value < MarqueeInfo.DelayMinimum )
			{
				// Values below the minimum are clamped to 1 ms. When the delay is already 1,
				// nothing changes and no notification is raised.
				if ( this.delay == MarqueeInfo.DelayMinimum )
					return;
				
				this.delay = MarqueeInfo.DelayMinimum;
			}
			else
				this.delay = value;

			if ( null != this.timer )
			{
				// Setting the interval to 0 causes an exception.
				this.timer.Interval = this.delay;
			}

			this.NotifyPropChange( StatusBarPropertyIds.Delay );
		}
	}

    #endregion // Delay

	#region CurrentText

	/// <summary>
	/// Gets the currently displayed marquee text. 
	/// </summary>
	/// <remarks>During MarqueeStyle.Typing, the displayed text will be dynamic. Therefore the value of this property may be
	/// different from the Text property of a UltraStatusPanel.
	/// </remarks>
	[ Browsable(false) ]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
	public string CurrentText
	{
		get
		{
			if ( ! this.IsValidObject )
				return string.Empty;

			switch ( this.MarqueeStyle )
			{
				case MarqueeStyle.Typing:
					// if the text is not active, return the panel's text. We don't need to manipulat the string.
					if ( ! this.IsActive )
						return this.panel.Text;

						// If the original panel text and curernt panel text do not match, then
						// we need to reset the current displayed text because the application
						// could have changed the texts in the middle of running the marquee.
						//
						if ( originalPanelText != panel.Text )
						{
							currentDisplayText = string.Empty;
							originalPanelText = panel.Text;
						}


					return this.currentDisplayText;

				default:
					// if it is not Typing style, then our displayed text is the same - it does not change 
					// because of the style.
					return this.panel.Text;
			}
		}
	}

	#endregion // CurrentText

	#region CurrentScrollDirection

	private Direction		CurrentScrollDirection
	{
		get
		{
			// Bouncing follows its own direction, which flips at the edges. The other styles use
			// the configured direction.
			if ( this.MarqueeStyle == MarqueeStyle.Bouncing )
				return this.bounceDirection;

            return this.MarqueeDirection;
        }
	}

	#endregion // CurrentScrollDirection

	#endregion // Public Properties


	#region Private/Internal Properties

	#region IsValidObject

	private bool IsValidObject
	{
		get { return	null != this.panel &&
						!this.panel.Disposed &&
						!this.Disposed &&
						this.panel.Style == PanelStyle.Marquee; }
	}

	#endregion // IsValidObject


	#region IsItemVisible

	internal bool IsItemVisible
	{
		get
		{
			switch ( this.MarqueeStyle )
			{
				case MarqueeStyle.Flashing:
					return this.isItemVisible;
				default:
					return true;
			}
		}
	}
	#endregion // IsItemVisible

	#region TickEventHandler
	private EventHandler	TickEventHandler
	{
		get
		{
			if ( null == this.tickEventHandler )
				this.tickEventHandler = new EventHandler( this.OnTimerTick );

			return this.tickEventHandler;
		}
	}
	#endregion // TickEventHandler

	#endregion // Private/Internal Properties

	#region Private Methods

	#region OnTimerTick

	private void OnTimerTick( object sender, EventArgs e )
	{
		// A tick that arrives after the object became invalid, for example after the panel left
		// marquee style, stops the timer instead of stepping.
		if ( ! this.IsActive )
		{
			this.Stop( );
			return;
		}

		this.Step( );
	}
	#endregion // OnTimerTick

	#region StartTimer

	private void StartTimer()
	{
		if ( null == this.timer )
		{
			// The timer is created only once and reused. StopTimer disposes it and clears the
			// field, so the next start builds a new one.
			this.timer = Utilities.CreateTimer( );
			this.timer.Tick += this.TickEventHandler;
		}

		if ( this.timer.Interval != this.Delay )
			this.timer.Interval = this.Delay;

		if ( !this.timer.Enabled )
			this.timer.Start();
	}
	#endregion // StartTimer

	#region StopTimer

	private void StopTimer()
	{
		if ( null == this.timer )
			return;

		this.timer.Stop();
		this.timer.Tick -= this.TickEventHandler;
		this.timer.Dispose();

		this.timer = null;
	}
	#endregion // StopTimer

	#endregion // Private Methods

	#region Public Methods

	#region Start
	/// <summary>
	/// Starts the marquee.
	/// </summary>
	public void Start( )
	{
		if ( ! this.IsValidObject )
			return;

		// don't run the marquee if the panel is not on a status bar.
		if ( null == this.panel.UltraStatusBar )
			return;

		// Just to be safe
		this.Stop();

		// set the condition that says if this panel is running marquee effects or not.
		this.isActive = true;

		// Initialize the properties
		this.originalPanelText = this.panel.Text;

		switch ( this.MarqueeStyle )
		{
			case MarqueeStyle.Scrolling:
			case MarqueeStyle.Sliding:
			case MarqueeStyle.Bouncing:
				this.InitializeOffset();
				break;

			case MarqueeStyle.Typing:
				this.currentDisplayText = string.Empty;
				break;

			case MarqueeStyle.Flashing:
				this.isItemVisible = true;
				break;

		}

        // Initialize the marquee now, but don't move it until the delay time passes.
		this.StartTimer();
	}
	#endregion // Start
	
	#region Stop
	/// <summary>
	/// Stops the marquee.
	/// </summary>
	public void Stop( )
	{
		this.StopTimer( );

        // Lets stop the marquee.
        this.isActive = false;
    }
	#endregion // Stop

	#region GetDisplayRectangle

	internal Rectangle GetDisplayRectangle( Rectangle clientRect )
	{
		if ( ! this.IsActive )
			return clientRect;

		switch ( this.MarqueeStyle )
		{
			// return the size of the preferred size of the text when we are doing
			// a scroll or slide.
			case MarqueeStyle.Scrolling:
			case MarqueeStyle.Sliding:
			case MarqueeStyle.Bouncing:
			{
				Rectangle displayRect = Rectangle.Empty;

				// For moving styles the rectangle has the text's full size along the direction of
				// travel. It is shifted by the offset and may extend beyond the panel.
				Size rectSize = panel.ImageAndTextSize;

				// determine what area we should display based on the scroll
				// direction and the offset.
				//
				if ( Direction.LeftToRight == this.CurrentScrollDirection || Direction.RightToLeft == this.CurrentScrollDirection )
				{
					// for horizontal directions, use the full preferred width and
					// use the heigh of the clientRect.
					displayRect = new Rectangle(

						clientRect.X + this.offset.X,
						clientRect.Y + this.offset.Y,
						rectSize.Width,					// use our known full width
						clientRect.Height );
				}
				else
				{
					// for vertical directions, use the full preferred height and
					// use the full width of the client rect.
					displayRect = new Rectangle(

						clientRect.X + this.offset.X,
						clientRect.Y + this.offset.Y,
						clientRect.Width,
						rectSize.Height	 );								// use our known full height.
				}

				return displayRect;
			}

			// for these styles, return the actual height that can fit within the text - display all
			// of it since we only draw a fixed part at one time.
			case MarqueeStyle.Typing:
			case MarqueeStyle.Flashing:
				return clientRect;
		}

		// return the whole client rect - until we do one of the above steps.
		return clientRect;	
	}
	#endregion // GetDisplayRectangle

	#region ResetMarquee

	internal void ResetMarquee( )
	{
		if ( ! this.IsActive )
			return;

		// Stop the existing timer and start a new one. Otherwise existing timer may maintain
		// old time and cause inconsistencies.
		// 
		this.Stop( );

		this.Start( );
	}

	#endregion // ResetMarquee

	#region OnDispose

	/// <summary>
	/// Perform cleanup.
	/// </summary>
	protected override void OnDispose()
	{
		this.Stop();

		base.OnDispose();
	}

	#endregion // OnDispose

	#region UpdateOffset

	private void UpdateOffset()
	{
		if ( ! this.IsValidObject )
			return;

		if ( this.MarqueeStyle == MarqueeStyle.Flashing || this.MarqueeStyle == MarqueeStyle.Typing )
			return;

		if ( this.panel.UIElement == null )
			return;

		UIElement panelElement = this.panel.UIElement;

		Direction statePanelDirection;

		// What was the direction?
		statePanelDirection = this.CurrentScrollDirection;

		switch ( statePanelDirection )
		{
			// Move by the scroll amount to the corrsponding direction.
			case Direction.RightToLeft:
				this.offset.Offset( -this.scrollAmount, 0 );
				break;
			case Direction.LeftToRight:
				this.offset.Offset( this.scrollAmount, 0 );
				break;
			case Direction.TopToBottom:
				this.offset.Offset( 0, this.scrollAmount );
				break;
			case Direction.BottomToTop:
				this.offset.Offset( 0, -this.scrollAmount );
				break;
		}

		// for panel, the clientRect is the rect inside the borders.
		Rectangle panelElementRectangle = panelElement.RectInsideBorders;
							
		// Now, we want to get the rectangle that the panel would draw in
		// with the offset.
		Rectangle displayRect = this.GetDisplayRectangle( panelElementRectangle );

		// determine if our rectangle is outside of the panel based on the offset.
		switch ( this.MarqueeStyle )
		{
			case MarqueeStyle.Scrolling:
			{
				Rectangle r = panelElementRectangle;

				// The panel rectangle is grown by 1 pixel on each side, so the text must be fully
				// clear of the panel, edges included, before scrolling wraps around to the start.
				r.Inflate( 1, 1 );

				// once we no longer have an intersecting rect, simply move the 
				// offset to be the amount that the font of the current item will
				// need to be moved, in the case that the items fonts vary.
				if ( !r.IntersectsWith( displayRect ) )
					this.InitializeOffset();
				break;
			}
			case MarqueeStyle.Sliding:
			{
				// if the display rectangle is bigger than the client rectangle
				// and the right(assuming RightToLeft) is equal or to the left
				// of our client rect.
				if ( statePanelDirection == Direction.RightToLeft )
				{
					// Text wider than the panel stops once its far edge meets the panel's far
					// edge. Narrower text stops once its leading edge reaches the panel's leading
					// edge. For example, a 300-pixel text in a 200-pixel panel moving right to
					// left stops when its right edge reaches the panel's right edge.
					if ( displayRect.Width > panelElementRectangle.Width && 
						displayRect.Right <= panelElementRectangle.Right )
					{
						this.Stop();
					}
					else if (	displayRect.Width <= panelElementRectangle.Width &&
								displayRect.Left <= panelElementRectangle.Left )
					{
						this.Stop();
					}
				}
				else if ( statePanelDirection == Direction.LeftToRight )
				{

					if ( displayRect.Width > panelElementRectangle.Width && 
								displayRect.Left >= panelElementRectangle.Left )
					{
						this.Stop();
					}
					else if (	displayRect.Width <= panelElementRectangle.Width &&
								displayRect.Right >= panelElementRectangle.Right )
					{
						this.Stop();
					}						
				}
				else if ( statePanelDirection == Direction.TopToBottom )
				{
					if ( displayRect.Height > panelElementRectangle.Height && 
						displayRect.Top >= panelElementRectangle.Top )
					{
						this.Stop();
					}
					else if (	displayRect.Height <= panelElementRectangle.Height &&
								displayRect.Bottom >= panelElementRectangle.Bottom )
					{
						this.Stop();
					}
				}
				else if ( statePanelDirection == Direction.BottomToTop )
				{
					if ( displayRect.Height > panelElementRectangle.Height && 
								displayRect.Bottom <= panelElementRectangle.Bottom )
					{
						this.Stop();
					}
					else if (	displayRect.Height <= panelElementRectangle.Height &&
								displayRect.Top <= panelElementRectangle.Top )
					{
						this.Stop();
					}						
				}							

				break;
			}
			case MarqueeStyle.Bouncing:
			{
				// if the display rectangle is bigger than the client rectangle
				// and the right(assuming RightToLeft) is equal or to the left
				// of our client rect.
				if ( statePanelDirection == Direction.RightToLeft )
				{
					// if the right side of the bouncing item gets to the edge
					// of the panel on the right, change directions.
					if ( displayRect.Width > panelElementRectangle.Width &&
						displayRect.Right <= panelElementRectangle.Right )
					{
						this.bounceDirection = Direction.LeftToRight;
					}// if its smaller than the panel, change directions once the
					// left of the rectangle hits the left edge of the panel.
					else if (	displayRect.Width <= panelElementRectangle.Width &&
						displayRect.Left <= panelElementRectangle.Left )
					{
						this.bounceDirection = Direction.LeftToRight;
					}
				}
				else if ( statePanelDirection == Direction.LeftToRight )
				{

					if ( displayRect.Width > panelElementRectangle.Width && 
								displayRect.Left >= panelElementRectangle.Left )
					{
						this.bounceDirection = Direction.RightToLeft;
					}
					else if (	displayRect.Width <= panelElementRectangle.Width &&
								displayRect.Right >= panelElementRectangle.Right )
					{
						this.bounceDirection = Direction.RightToLeft;
					}						
				}
				else if ( statePanelDirection == Direction.TopToBottom )
				{
					if ( displayRect.Height > panelElementRectangle.Height && 
								displayRect.Top >= panelElementRectangle.Top )
					{
						this.bounceDirection = Direction.BottomToTop;
					}
					else if (	displayRect.Height <= panelElementRectangle.Height &&
								displayRect.Bottom >= panelElementRectangle.Bottom )
					{
					    this.bounceDirection = Direction.BottomToTop;
					}
				}
				else if ( statePanelDirection == Direction.BottomToTop )
				{
					if ( displayRect.Height > panelElementRectangle.Height &&
						displayRect.Bottom <= panelElementRectangle.Bottom )
					{
						this.bounceDirection = Direction.TopToBottom;
					}
					else if (	displayRect.Height <= panelElementRectangle.Height &&
						displayRect.Top <= panelElementRectangle.Top )
					{
						this.bounceDirection = Direction.TopToBottom;
					}						
				}							

				break;
			}

		}
	}

	#endregion // UpdateOffset

	#region Step

	private void Step()
	{
		// don't continue if our panel is not valid.
		if ( ! this.IsValidObject )
			return;

		int oldDisplayTextLength;
		int orginalTextLength;
		int displayTextLength;

		switch ( this.MarqueeStyle )
		{
			case MarqueeStyle.Scrolling:
			case MarqueeStyle.Sliding:
			case MarqueeStyle.Bouncing:
				this.UpdateOffset();						
				break;

			case MarqueeStyle.Typing:
				// If the control does not have any text, just empty the currentDisplayText.
				if ( null == panel.Text || 0 == panel.Text.Length )
				{
					this.currentDisplayText = string.Empty;
					break;
				}

				// if we haven't already display the whole thing, display
				// the next character.				
				oldDisplayTextLength = ( null == this.CurrentText ) ? 0 : this.CurrentText.Length;
				orginalTextLength = panel.Text.Length;
				// Once the whole text has been shown, the length wraps to 0. For a 3-character
				// text the lengths go 1, 2, 3, 0, 1 and so on.
				displayTextLength = ( oldDisplayTextLength >= orginalTextLength ) ? 0 : oldDisplayTextLength + 1;

				this.currentDisplayText = panel.Text.Substring( 0, displayTextLength );
				break;

			case MarqueeStyle.Flashing:
				// switch the switch.
				this.isItemVisible = !this.isItemVisible;
				break;
		}

		// ask panel to redraw.
		UIElement panelElement = panel.UIElement;
		if ( null != panelElement )
			panelElement.DirtyChildElements( );
	}
	#endregion // Step

	#region Reset

	/// <summary>
	/// Resets the properties of the marquee to their default values.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	public void Reset()
	{
		// Deactivating first means that the property changes that follow do not restart the
		// marquee one time each.
		this.IsActive		= false;
		this.MarqueeStyle	= MarqueeStyle.Scrolling;
		this.Delay			= DelayDefault;
		this.MarqueeDirection = DirectionDefault;
		this.MarqueeScrollAmount = ScrollAmountDefault;
	}
	#endregion // Reset


	#region ToString
	/// <summary>
	/// Overriden. Returns a string representation of the MarqueeInfo instance.
	/// </summary>
	/// <returns>String</returns>
	public override string ToString()
	{
		return string.Format("MarqueeInfo [{0}], Direction = {1}",	this.MarqueeStyle,
																	this.MarqueeDirection );
	}
	#endregion //ToString

	#endregion // Public Methods
}

#endregion //MarqueeInfo Class

	#endregion // Infragistics Source Cleanup (Region)

}
