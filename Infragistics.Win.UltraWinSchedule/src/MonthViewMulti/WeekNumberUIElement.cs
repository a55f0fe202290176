using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// UIElement used to display week numbers in the UltraMonthViewMulti control
    /// </summary>
	public class WeekNumberUIElement : TextUIElement
	{
		private UltraMonthViewMultiBase monthViewMulti = null;
		private int weekNumber = 0;

        /// <summary>
        /// Shared by all instances; filled once by the static constructor.
        /// </summary>
        internal static AppearanceData defaultAppData;

        static WeekNumberUIElement()
        {
            defaultAppData = new AppearanceData();
            defaultAppData.BackColor = Color.Transparent;
            defaultAppData.ForeColor = SystemColors.WindowText;
            defaultAppData.BorderColor = SystemColors.WindowText;
            defaultAppData.TextHAlign = HAlign.Center;
            defaultAppData.TextVAlign = VAlign.Middle;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public WeekNumberUIElement(UIElement parent,
            int weekNumber) : base(
                parent, 
                weekNumber.ToString())
		{
            // The base constructor already set the text from weekNumber.
            this.weekNumber = weekNumber;
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;

        }

        internal void Reset(int weekNumber)
        {
            this.weekNumber = weekNumber;
            // The displayed text has to follow the number, because the base element draws Text.
            this.Text = this.weekNumber.ToString();
        }

        /// <summary>
        /// Returns the week object that this element is linked with
        /// </summary>
		public Week Week
		{
			get 
			{ 
				// This element must sit under a WeekUIElement; the week is read from there instead
				// of being stored here.
				WeekUIElement parentElem = (WeekUIElement)this.GetAncestor(typeof(WeekUIElement));
				return parentElem.Week;
			}
		}

        private VisibleMonth VisibleMonth
        {
            get { return this.GetContext(typeof(VisibleMonth), true) as VisibleMonth; }
        }

        #region Border

        /// <summary>
        /// Gets the border style for the element.
        /// </summary>
        /// <value>An UIElementBorderStyle value which is the style to apply
        /// to the border of this object</value>
        /// <remarks>
        /// <p class="body">Normally, a button style is applied only to objects that are clickable.</p>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // With week numbers hidden the area is kept but drawn without a border.
                if (this.monthViewMulti.WeekNumbersVisible)
                {
                    return UIElementBorderStyle.Solid;
                }

                return UIElementBorderStyle.None;
            }
        }

        /// <summary>
        /// Determines which side(s) of the UIElement should have a border.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                // Only the right edge is drawn, separating the number from the day area.
                return System.Windows.Forms.Border3DSide.Right;
            }
        }
        #endregion

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance for the week element
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
        {
            this.monthViewMulti.ResolveWeekHeaderAppearance(this.Week, ref appearance, ref requestedProps, false);
        }
        #endregion

        #region DrawForeground

        /// <summary>
        /// Draws the foreground of the element, in this case the text
        /// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // If we're displaying week numbers, then do the normal element drawing, otherwise
            // don't do anything.
            //
            if (this.monthViewMulti.WeekNumbersVisible)
            {
                // The appearance is copied, changed and assigned back, so the override applies to
                // this draw only. The font size is the appearance size if one is set, otherwise
                // the control font, scaled by WeekNumberPercent.
                if (this.monthViewMulti.OverrideFontSettings)
                {
                    { AppearanceData fontOverride = drawParams.AppearanceData; this.monthViewMulti.InitializeFontOverride( ref fontOverride ); drawParams.AppearanceData = fontOverride; }

                    float origSize;

                    if (drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.FontSizeInPoints))
                    {
                        origSize = drawParams.AppearanceData.FontData.SizeInPoints;
                    }
                    else
                    {
                        origSize =this.Control.Font.SizeInPoints;
                    }

                    origSize = origSize * UltraMonthViewMultiBase.MetricInfo.WeekNumberPercent;
                    drawParams.AppearanceData.FontData.SizeInPoints = origSize;
                }
                // Nothing is drawn when week numbers are hidden.
                base.DrawForeground (ref drawParams);
            }
        }

        #endregion

        #region SelectableItem
        /// <summary>
        /// Gets the item that this week number area represents which should either be
        /// null or a <see cref="Week"/> object
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                // Without week selection, clicks fall through to whatever the parent selects.
                if (this.monthViewMulti.AllowWeekSelection)
                {
                    return this.Week;
                }
                else if (this.Parent != null)
                {
                    return this.Parent.SelectableItem;
                }

                return null;
            }
        }
        #endregion

        #region DrawBackground

        #region DrawBackColor
        /// <summary>
        /// Draws the background color
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Fill stays inside the right border so the border line stays visible.
            drawParams.DrawBackColor(this.RectInsideBorders);
        }
        #endregion // DrawBackColor

        #endregion // DrawBackground


  
    }
}
