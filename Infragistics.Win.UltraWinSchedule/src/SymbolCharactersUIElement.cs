namespace Infragistics.Win.UltraWinSchedule
{
    using System.Drawing;
    using Infragistics.Win.UltraWinSchedule;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    
    using Infragistics.Win;


    /// <summary>
    /// Shows an appointment's reminder and recurrence symbols, either as glyphs of the "MS Outlook"
    /// font or as images when that font is unavailable.
    /// </summary>
    public class SymbolCharactersUIElement : UIElement
    {
        #region Private members

        private Appointment appointment = null;
        private char[] symbolCharacters = null;
        private DefaultableBoolean isMSOutlookFontAvailable = DefaultableBoolean.Default;


        /// <summary>
        /// These are glyph codes in the symbol font, not visible letters.
        /// </summary>
        public static readonly char REMINDER_CHARACTER = 'A';
        public static readonly char RECURRENCE_CHARACTER = 'C';
        public static readonly char VARIANCE_CHARACTER = 'D';

        /// <summary>
        /// Image pixels of this color are mapped to transparent, and pixels of FOREGROUND_COLOR are
        /// mapped to the resolved fore color.
        /// </summary>
        private static readonly System.Drawing.Color TRANSPARENT_COLOR = System.Drawing.Color.Magenta;
        private static readonly System.Drawing.Color FOREGROUND_COLOR = System.Drawing.Color.Black;

        #endregion // Private members

        #region Constructor
        public SymbolCharactersUIElement(UIElement parent, Appointment appointment)
            : base(parent)
        {
            this.Initialize(appointment, null);
        }
        /// <summary>
        /// Constructors a new instance of SymbolCharactersUIElement.
        /// </summary>
        /// <param name="parent">The parent of the UIElement.</param>
        public SymbolCharactersUIElement(UIElement parent, char[] symbolCharacters)
            : base(parent)
        {
            this.Initialize(null, symbolCharacters);
        }
        /// <summary>
        /// Initializes this UIElement and its necessary objects.
        /// </summary>
        internal void Initialize(Appointment appointment, char[] symbolCharacters)
        {
            this.appointment = appointment;
            this.symbolCharacters = symbolCharacters;
        }
        #endregion // Constructor

        #region Base Methods Overrides

        #region InitAppearance

        /// <summary>
        /// Forces the symbol font and bottom alignment, and removes both flags so later resolution
        /// does not override them.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            appearance.FontData.Name = "MS Outlook";

            // Remove the font name from the requested properties
            //
            requestedProps = requestedProps & ~AppearancePropFlags.FontName;


            // Set the alignment
            //
            appearance.TextVAlign = VAlign.Bottom; // default to Bottom


            // Remove the text V flag if we set it in this alog
            //
            requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
        }

        #endregion // InitAppearance

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }



		// Overrode ClipChildren property so elements that grew out of the tile area 
		// would be clipped
		//
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}



        #endregion // Base Methods Overrides

        #region Position Override

        protected override void PositionChildElements()
        {
            UIElementsCollection childElements = this.ChildElements;

            // Reinitialize child elements
            //
            if (null != this.childElementsCollection)
                this.childElementsCollection = null;

            // In font mode one text element fills the whole area. Text wraps, so the symbols flow
            // onto further lines when space runs short.
            if (this.IsMSOutlookFontAvailable)
            {           
                // Position the TextUIElement to fill the area of this UIElement
                //
                TextUIElement textUIElement = new TextUIElement(this, SymbolCharactersResolved);
                textUIElement.Rect = this.Rect;
                textUIElement.WrapText = textUIElement.MultiLine = true;
                this.ChildElements.Add(textUIElement);
                return;
            }


            // At this point we know that we have to use images
            //
            Rectangle tileRect = this.RectInsideBorders;
            System.Drawing.Image reminderImage = null;
            System.Drawing.Image recurringImage = null;

            // The image path dereferences appointment and the control. An element made from
            // explicit characters has no appointment, so it shows no images.
            if (null == this.appointment)
                return;

            UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;


            // Let's determine which image to use for reminder
            // 
            if (this.appointment.HasReminder && this.appointment.Reminder.Enabled == true)
                reminderImage = control.ReminderSymbol;


            // At this point, let's determine which image to use for recurring
            //
            if (this.appointment.RecurringAppointmentRoot != null)
            {
                if (this.appointment.IsVariance)
                    recurringImage = control.VarianceSymbol;
                else
                    recurringImage = control.RecurrenceSymbol;
            }


            // Construct/reuse the image elements
            //
            ImageUIElement reminderImageUIElement = null;
            if (null != reminderImage)
            {
                // The reminder and recurring images each reuse an ImageUIElement from the old
                // children. Both pull from the same collection, so they never get the same
                // instance.
                reminderImageUIElement = UIElement.ExtractExistingElement(childElements, typeof(ImageUIElement), true) as ImageUIElement;
                
                // Create the element from scratch if we couldn't find any to be reused
                //
                if (null == reminderImageUIElement)
                    reminderImageUIElement = new ImageUIElement(this, reminderImage);
                else
                    reminderImageUIElement.Image = reminderImage;
            }

            ImageUIElement recurringImageUIElement = null;
            if (null != recurringImage)
            {
                recurringImageUIElement = UIElement.ExtractExistingElement(childElements, typeof(ImageUIElement), true) as ImageUIElement;

                // Create the element from scratch if we couldn't find any to be reused
                //
                if (null == recurringImageUIElement)
                    recurringImageUIElement = new ImageUIElement(this, recurringImage);
                else
                    recurringImageUIElement.Image = recurringImage;
            }


            // Let's see if we have space to position images one on top of other
            //
            int reminderImageHeight = null != reminderImage ? reminderImage.Height : 0;
            int recurringImageHeight = null != recurringImage ? recurringImage.Height : 0;


            // Keep track of the tile area and subtract elements from it as we go
            //
            Rectangle availableRect = tileRect;


            // If both images fit in the height, they are stacked vertically. Otherwise they are
            // placed side by side.
            if (reminderImageHeight + recurringImageHeight <= tileRect.Height)
            {
                // Lets see if we could postion reminder image
                //
                if (null != reminderImageUIElement)
                {
                    reminderImageUIElement.Rect = availableRect;

                    this.ChildElements.Add(reminderImageUIElement);

                    // Update the available rect by subtracting out the UIElement
                    //
                    availableRect.Y  += reminderImage.Height;
                    availableRect.Height -= reminderImage.Height;
                }
            }
            else
            {
                // Lets see if we could postion reminder image
                //
                if (null != reminderImageUIElement)
                {
                    reminderImageUIElement.Rect = availableRect;

                    this.ChildElements.Add(reminderImageUIElement);

                    // Update the available rect by subtracting out the UIElement
                    //
                    availableRect.X += reminderImage.Width;
                    availableRect.Width -= reminderImage.Width;
                }
            }


            // Let's see if we could postion recurring image
            //
            if (null != recurringImageUIElement)
            {
                recurringImageUIElement.Rect = availableRect;

                this.ChildElements.Add(recurringImageUIElement);
            }


            // Adjust colors of both elements so their foreground colors get applied
            //
            if (null != reminderImageUIElement || null != recurringImageUIElement)
            {
                // Get the forecolor resolved
                //
                Color foreColor = this.ForeColor;

                
                // Adjust each element's images
                //
                if (null != reminderImageUIElement)
                    AdjustColors(reminderImageUIElement, foreColor);
                if (null != recurringImageUIElement)
                    AdjustColors(recurringImageUIElement, foreColor);
            }
        }

        #endregion // Position

        #region Private Properties

        private string SymbolCharactersResolved
        {
            get
            {
                string symbolChars = string.Empty;

                // If set explicitly, return the value set
                //
                if (null != this.symbolCharacters)
                {
                    symbolChars = new string(this.symbolCharacters);

                    // Make sure we don't return null characters
                    //
                    if (symbolChars.Length == 0)
                        return string.Empty;
                }
                else if (null != this.appointment)
                {
                    bool hasReminder = this.appointment.HasReminder && this.appointment.Reminder.Enabled == true;
                    bool isRecurring = this.appointment.RecurringAppointmentRoot != null;
                    bool isVariance = this.appointment.IsVariance;

                    // Insert reminder and recurring characters
                    //
                    if (hasReminder)
                        symbolChars += REMINDER_CHARACTER;


                    // First check to see if it is a variance before checking if it's a 
                    // recurring appointment
                    // 
                    if (isVariance)
                        symbolChars += VARIANCE_CHARACTER;
                    else if (isRecurring)
                        symbolChars += RECURRENCE_CHARACTER;


                    // Make sure we don't return null characters
                    //
                    if (symbolChars.Length == 0)
                        return string.Empty;
                }

                return symbolChars;

            }
        }

        /// <summary>
        /// The control's answer is cached on first use and never checked again for this element.
        /// </summary>
        private bool IsMSOutlookFontAvailable
        {
            get
            {
                if (DefaultableBoolean.Default == this.isMSOutlookFontAvailable)
                {
                    UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
                    this.isMSOutlookFontAvailable = control.IsMSOutlookFontAvailable ?
                        DefaultableBoolean.True : DefaultableBoolean.False;
                }


                if (this.isMSOutlookFontAvailable != DefaultableBoolean.True)
                    return false;

                return true;
            }
        }

        #endregion // Private Properties

        #region ForeColor


        /// <summary>
        /// Resolves through a day view if there is one, otherwise through a month view. Any other
        /// control type would make monthView null.
        /// </summary>
        private Color ForeColor
        {
            get
            {
                AppearanceData appData = new AppearanceData();

                AppearancePropFlags requestedProps =
                    AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled;

                InitAppearance(ref appData, ref requestedProps);

                UltraDayView dayView = this.Control as UltraDayView;
                UltraMonthViewSingleBase monthView = this.Control as UltraMonthViewSingleBase;

                if (null != dayView)
                    dayView.ResolveAppointmentAppearance(this.appointment, ref appData, ref requestedProps);
                else
                    monthView.ResolveAppointmentAppearance(this.appointment, ref appData, ref requestedProps);

                if (this.Enabled)
                {
                    if (appData.ForeColor != Color.Empty)
                        return appData.ForeColor;
                    else
                        return SystemColors.WindowText;
                }
                else
                {
                    if (appData.ForeColorDisabled != Color.Empty)
                        return appData.ForeColorDisabled;
                    else
                        return SystemColors.ControlDark;
                }
            }
        }


        #endregion // ForeColor

        #region GetSize

        public Size GetSize()
        {
            return GetSize(0);
        }

        /// <summary>
        /// maxHeight 0 means a single line. A positive value stacks or wraps the symbols to fit
        /// within that height where possible.
        /// </summary>
        public Size GetSize(int maxHeight)
        {
            if (null == this.Control)
                return Size.Empty;


            UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;

            if (this.IsMSOutlookFontAvailable)
            {
                string symbols = SymbolCharactersResolved;

                // Make sure we return something useful in case of null symbols
                //
                if (symbols.Length == 0)
                    return Size.Empty;

                
                // Get the default font
                //
                System.Drawing.Font font = control.Font;

                
                // Initialize the symbol font
                //
                System.Drawing.Font symbolFont = null;


                // Get the appearance and resolve the font name
                // to set the MS Outlook font
                //
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags requestedProps =
                    AppearancePropFlags.FontData;

                InitAppearance(ref appData, ref requestedProps);

                if (appData.HasFontData)
                {
                    appData.FontData.Name = "MS Outlook";
                    symbolFont = appData.CreateFont(font);

                    if (null != symbolFont)
                        font = symbolFont;
                }

                // Measure the symbol characters string
                //
                Graphics gr = DrawUtility.GetCachedGraphics(control);


                Size size = Size.Empty;
                if (maxHeight > 0)
                {
                    int optimalWidth = 0;

                    // Measure each character in order to determine the max (since we want to arrange
                    // the characters in left to right fashion)
                    //
                    for (int i = 0; i < symbols.Length; i++)
                    {
                        string currentSymbol = symbols[i].ToString();
                        int width = (int)System.Math.Ceiling(gr.MeasureString(currentSymbol, font).Width);

                        optimalWidth = System.Math.Max(optimalWidth, width);
                    }

                    // With the max width, the above loop should have ensured the height
                    // fits the maxHeight
                    //
                    int optimalHeight = maxHeight;
                    // Tries widths of 1, 2, and more columns of the widest glyph until the wrapped
                    // text fits maxHeight. If none fit, the height of the last try is kept and
                    // optimalWidth stays the width of one glyph.
                    for (int numColumns = 1; numColumns <= symbols.Length; numColumns++)
                    {
                        // Get the height and adjust the optimal width accordingly
                        //
                        optimalHeight = (int)System.Math.Ceiling(gr.MeasureString(symbols, font, optimalWidth * numColumns).Height);

                        if (optimalHeight <= maxHeight)
                        {
                            optimalWidth *= numColumns;
                            break;
                        }
                    }

                    
                    // Set the size and
                    //
                    size = new Size(optimalWidth, optimalHeight);
                }
                else
                {
                    SizeF sizeF = gr.MeasureString(symbols, font);

                    // Cast to ints
                    //
                    int optimalWidth = (int)System.Math.Ceiling(sizeF.Width);
                    int optimalHeight = (int)System.Math.Ceiling(sizeF.Height);

                    size = new Size(optimalWidth, optimalHeight);
                }

                // The cached Graphics must be released on every path that takes it. Only this
                // return path acquires it.
                DrawUtility.ReleaseCachedGraphics(gr);


                // Release the dispose the custom symbol font
                //
                if (null != symbolFont)
                    symbolFont.Dispose();

                return size;
            }
            

            // At this point we know that we have to use images
            //
            System.Drawing.Image reminderImage = null;
            System.Drawing.Image recurringImage = null;
            if (null == this.appointment)
                return Size.Empty;

            // Let's determine which image to use for reminder
            // 
            if (this.appointment.HasReminder && this.appointment.Reminder.Enabled == true)
                reminderImage = control.ReminderSymbol;


            if (this.appointment.RecurringAppointmentRoot != null)
            {
                if (this.appointment.IsVariance)
                    recurringImage = control.VarianceSymbol;
                else
                    recurringImage = control.RecurrenceSymbol;
            }
            
            int reminderImageWidth = null != reminderImage ? reminderImage.Width : 0;
            int reminderImageHeight = null != reminderImage ? reminderImage.Height : 0;
            int recurringImageWidth = null != recurringImage ? recurringImage.Width : 0;
            int recurringImageHeight = null != recurringImage ? recurringImage.Height : 0;


            // This mirrors the layout choice in PositionChildElements, so the measured size
            // matches where the images are placed.
            if (maxHeight > 0 &&
                reminderImageHeight + recurringImageHeight <= maxHeight)
            {
                return new Size(System.Math.Max(reminderImageWidth, recurringImageWidth),
                    reminderImageHeight + recurringImageHeight);
            }
            else
            {
                return new Size(reminderImageWidth + recurringImageWidth,
                    System.Math.Max(reminderImageHeight, recurringImageHeight));
            }
        }

        #endregion // GetSize

        #region AdjustColors
        /// <summary>
        /// Replaces any earlier maps. Magenta becomes transparent and black takes the fore color,
        /// so one image follows the appointment's color.
        /// </summary>
        internal static void AdjustColors(ImageUIElement imageElement, Color foreColor)
        {
            if (null == imageElement)
                return;

            imageElement.ColorMaps = null;

            ColorMap[] colorMaps = new ColorMap[2];

            System.Drawing.Imaging.ColorMap cm = new System.Drawing.Imaging.ColorMap();
            cm.NewColor = Color.Transparent;
            cm.OldColor = TRANSPARENT_COLOR;
            colorMaps[0] = cm;

            cm = new System.Drawing.Imaging.ColorMap();
            cm.NewColor = foreColor;
            cm.OldColor = FOREGROUND_COLOR;
            colorMaps[1] = cm;

            imageElement.ColorMaps = colorMaps;
        }
        #endregion // AdjustColors
    }
}
