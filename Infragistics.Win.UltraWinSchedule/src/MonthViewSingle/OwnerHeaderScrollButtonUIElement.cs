using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// The MonthViewSingle OwnerHeaderScrollButtonUIElement for the MonthViewSingle control.
    /// </summary>
    public class OwnerHeaderScrollButtonUIElement : ScrollButtonUIElement
    {
        #region Private Constants
        internal const int PADDING = 1;
        internal const int MAX_HEIGHT = 16;
        #endregion Private Constants

        #region Private Variables

        private UltraMonthViewSingleBase ultraMonthViewSingleBase = null;
        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="scrollButtonType"></param>
        public OwnerHeaderScrollButtonUIElement(UIElement parent, ScrollButton scrollButtonType)
            : base(parent, scrollButtonType)
        {
        }
        #endregion Constructor

        #region Public Methods

        #region Initialize()
        /// <summary>
        /// Initializes the scroll button type of this element.
        /// </summary>
        public void Initialize(ScrollButton scrollButtonType)
        {
            this.ScrollButtonType = scrollButtonType;
        }
        #endregion Initialize()

        #region VerifyEnabledState()

        internal void VerifyEnabledState()
        {
            // A button is disabled at its end of the scroll range. For example, the left button is
            // disabled when the scroll position equals MinHorzScrollPos.
            if (this.ScrollButtonType == ScrollButton.Left)
            {
                if (this.UltraMonthViewSingleBase.HorizontalScrollPos == this.UltraMonthViewSingleBase.MinHorzScrollPos)
                    this.Enabled = false;
                else
                    this.Enabled = true;
            }

            if (this.ScrollButtonType == ScrollButton.Right)
            {
                if (this.UltraMonthViewSingleBase.HorizontalScrollPos == this.UltraMonthViewSingleBase.MaxHorzScrollPos)
                    this.Enabled = false;
                else
                    this.Enabled = true;
            }
        }
        #endregion VerifyEnabledState()

        #endregion Public Methods

        #region Protected/Virtual Methods

        #region DrawTheme
        /// <summary>
        /// Returns false so that the element is not drawn using themes.
        /// </summary>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            return false;
        }
        #endregion DrawTheme

        #region OnClick
        /// <summary>
        /// It handles the <b>Click</b> event for this object.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();

            // Any other button type scrolls by 0, so DoOwnerScroll receives a no-op step.
            int step = 0;

            if (this.ScrollButtonType == ScrollButton.Left)
                step = -1; // Scroll left...
            else if (this.ScrollButtonType == ScrollButton.Right)
                step = 1;  // Scroll right...

            // Perform the owner scroll via the <b>UltraMonthViewSingleBase</b> control.
            this.UltraMonthViewSingleBase.DoOwnerScroll(step);

            // Make sure the button enabled state is updated
            this.VerifyEnabledState();
        }
        #endregion OnClick

        #endregion Protected/Virtual Methods

        #region Properties

        #region UltraMonthViewSingleBase
        /// <summary>
        /// Returns a reference to the <b>UltraMonthViewSingleBase</b> control.
        /// </summary>
        public UltraMonthViewSingleBase UltraMonthViewSingleBase
        {
            get
            {
                if (this.ultraMonthViewSingleBase == null)
                    this.ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;

                return this.ultraMonthViewSingleBase;
            }
        }
        #endregion UltraMonthViewSingleBase

        #region Base Class Overrides

        #region ButtonStyle

        /// <summary>Returns the value for the button style.</summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                return UIElementButtonStyle.FlatBorderless;
            }
        }
        #endregion ButtonStyle

        #endregion Base Class Overrides

        #endregion Properties
    }
}
