using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// The MonthViewSingle OwnerHeaderDropDownButtonUIElement for the MonthViewSingle control.
    /// </summary>
    public class OwnerHeaderDropDownButtonUIElement : DropDownButtonUIElement
    {
        #region Private Constants
        internal const int PADDING = 1;
        internal const int MAX_HEIGHT = 16;
        #endregion Private Constants

        #region Private Variables

        private UltraMonthViewSingleBase ultraMonthViewSingleBase = null;
        private OwnerHeaderUIElement ownerHeaderUIElement  = null;
        #endregion Private Variables

        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <b>OwnerHeaderDropDownButtonUIElement</b> class.
        /// </summary>
        /// <param name="parent">Parent <b>UIElement</b>.</param>
        public OwnerHeaderDropDownButtonUIElement(UIElement parent) : base(parent)
        {
        }

        #endregion Constructor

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

        #region OnMouseDown
        /// <summary>
        /// Shows the owner drop-down list.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="adjustableArea"></param>
        /// <param name="captureMouseForElement"></param>
        /// <returns></returns>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The pressed state is set before DoDropDown and then returned to hot, so it shows
            // only while DoDropDown runs.
            this.ButtonState = UIElementButtonState.Pressed;

            //This is the method that shows the dropdown list
            this.OwnerHeaderUIElement.DoDropDown(this.Rect);

            this.ButtonState = UIElementButtonState.Hot;

            // Returning true marks the mouse-down as handled.
            return true;
        }
        #endregion OnMouseDown

        #region InitAppearance
        /// <summary>
        /// Initializes appearance data for this element
        /// </summary>
        /// <param name="appearance">Appearance data to initialize</param>
        /// <param name="requestedProps">Properties that need values</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The field is filled only through the OwnerHeaderUIElement property, so the property
            // is used here to run that lazy lookup before the appearance is resolved.
            if (this.OwnerHeaderUIElement != null)
            {
                if ((AppearancePropFlags.Appearance & requestedProps) == AppearancePropFlags.Appearance &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.Appearance))
                {
                    // The Appearance flag is removed when nothing set it, so the header resolution
                    // is not asked for it.
                    requestedProps = requestedProps & ~AppearancePropFlags.Appearance;
                }

                this.UltraMonthViewSingleBase.ResolveOwnerHeaderAppearance(this.ownerHeaderUIElement.Owner, ref appearance, ref requestedProps);
            }
        }
        #endregion InitAppearance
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

        #region OwnerHeaderUIElement
        internal OwnerHeaderUIElement OwnerHeaderUIElement
        {
            get
            {
                if (this.ownerHeaderUIElement == null)
                    this.ownerHeaderUIElement = this.GetAncestor(typeof(OwnerHeaderUIElement)) as OwnerHeaderUIElement;

                return this.ownerHeaderUIElement;
            }
        }
        #endregion OwnerHeaderUIElement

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
