using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Internal class which returns small clock images of a given time and color
    /// </summary>
    internal class Clock
    {
        #region Constants
        private const int DEFAULT_SIZE = 16;
        #endregion Constants

        #region Methods

        #region GetClockImage
        /// <summary>
        /// Return an image of a clock face pointing to the given time and in the appearance's colors.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static System.Drawing.Image GetClockImage(DateTime time, AppearanceData appearance)
        {
            // The appearance's back and fore colors override the defaults only when they have
            // actually been set.
            Color colorAmFace = color_am_face;
            Color colorAmHands = color_am_hands;
            if (appearance.HasPropertyBeenSet((AppearancePropFlags.BackColor)))
            {
                colorAmFace = appearance.BackColor;
            }
            if (appearance.HasPropertyBeenSet((AppearancePropFlags.ForeColor)))
            {
                colorAmHands = appearance.ForeColor;
            }
            return GetClockImage(time, colorAmFace, colorAmHands);
        }

        /// <summary>
        /// Return an image of a clock face pointing to the given time and using default colors.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static System.Drawing.Image GetClockImage(DateTime time)
        {
            return GetClockImage(time, Clock.DEFAULT_SIZE,
                color_am_face, color_am_hands);
        }

        /// <summary>
        /// Return an image of a clock face pointing to the given time and using default colors.
        /// </summary>
        /// <param name="time">Time displayed by the clock.</param>
        /// <param name="selected">Indicates if the clock face is selected.</param>
        /// <returns></returns>
        public static System.Drawing.Image GetClockImage(DateTime time, bool selected)
        {
            return GetClockImage(time, Clock.DEFAULT_SIZE, selected);
        }

        /// <summary>
        /// Return an image of a clock face pointing to the given time and in the given colors.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="colorAmFace"></param>
        /// <param name="colorAmHands"></param>
        /// <returns></returns>
        public static System.Drawing.Image GetClockImage(DateTime time,
            System.Drawing.Color colorAmFace, System.Drawing.Color colorAmHands)
        {
            return GetClockImage(time, Clock.DEFAULT_SIZE, colorAmFace, colorAmHands);
        }

        /// <summary>
        /// Return an image of a clock face pointing to the given time and using default colors.
        /// </summary>
        /// <param name="time">Time displayed by the clock.</param>
        /// <param name="size">Size of clock face image.</param>
        /// <param name="selected">Indicates if the clock face is selected.</param>
        /// <returns></returns>
        public static System.Drawing.Image GetClockImage(DateTime time, int size, bool selected)
        {
            // Selected clocks use the highlight system colors so they contrast with a selected
            // background.
            return selected ? 
                GetClockImage(time, size,
                color_am_face_selected, color_am_hands_selected) :
                GetClockImage(time, size, color_am_face, color_am_hands);
        }

        /// <summary>
        /// Return an image of a clock face pointing to the given time and in the given colors.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="size"></param>
        /// <param name="colorAmFace"></param>
        /// <param name="colorAmHands"></param>
        /// <returns></returns>
        public static System.Drawing.Image GetClockImage(DateTime time, int size,
            System.Drawing.Color colorAmFace, System.Drawing.Color colorAmHands)
        {
            // determine the relative scaling of the clock image
            double scale = Math.Max(size / DEFAULT_SIZE, 1);

            // create image and graphics objects
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(size, size);
            System.Drawing.SolidBrush brush = null;
            System.Drawing.Pen pen = null;
            System.Drawing.Graphics graphics =
                System.Drawing.Graphics.FromImage(image);

            // determine the dimensions of the clock image
            double radius = size / 2.0 - (size + 1) % 2 / 2.0;

            // determine the appropriate colors
            if (time.Hour < 12)
            {
                brush = Utilities.CreateSolidBrush(colorAmFace);
                pen = Utilities.CreatePen(colorAmHands);
            }
            else
            {
                brush = Utilities.CreateSolidBrush( colorAmHands );
                pen = Utilities.CreatePen( colorAmFace );
            }
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            // draw the clock face
            graphics.FillEllipse(brush, 0, 0, (int)(radius * 2), (int)(radius * 2));
            System.Drawing.Pen pen2 = Utilities.CreatePen( colorAmHands, 1.0f );
            graphics.DrawEllipse(pen2, 0, 0, (int)(radius * 2), (int)(radius * 2));
            pen2.Dispose();

            // draw the hour indicators
            int x, y;
            x = y = (int)radius;
            // The marks and hands are drawn one pixel inside the outline.
            radius--;
            double angle;
            for (int i = 1; i <= 12; i++)
            {
                // angle * PI is the mark angle in radians: i = 3 gives 0.5 * PI, which is 90
                // degrees, the 3 o'clock position.
                angle = i / 6.0;     // cardinal points are 6 * 30 degrees
                int dx = (int)(radius * System.Math.Sin(angle * System.Math.PI));
                int dy = (int)(radius * Math.Cos(angle * System.Math.PI));
                // A scale over 1.5 needs a size of at least 32; smaller clocks draw each mark as a
                // single pixel.
                if (scale > 1.5)
                {
                    // use a line for larger images
                    int di = (int)((radius - scale) * Math.Sin(angle * Math.PI));
                    int dj = (int)((radius - scale) * Math.Cos(angle * Math.PI));
                    graphics.DrawLine(pen, x + di, y - dj, x + dx, y - dy);
                }
                else
                {
                    // use a pixel for small images
                    image.SetPixel(x + dx, y - dy, pen.Color);
                }
            }

            // draw the clock pointers
            angle = time.Minute / 30.0;
            // On small clocks the hands start one pixel further right and down, off the center
            // pixel.
            if (scale < 1.5) { x = y = y + 1; }
            int dx2 = (int)(radius * Math.Sin(angle * Math.PI));
            int dy2 = (int)(radius * Math.Cos(angle * Math.PI));
            graphics.DrawLine(pen, x, y, x + dx2, y - dy2);
            // Uses a 24-hour value: hour 15 gives 2.5 * PI, which points the same way as 3
            // o'clock, and the hour hand does not move with the minutes.
            angle = time.Hour / 6.0;
            dx2 = (int)(radius * 0.7 * Math.Sin(angle * Math.PI));
            dy2 = (int)(radius * 0.7 * Math.Cos(angle * Math.PI));
            graphics.DrawLine(pen, x, y, x + dx2, y - dy2);

            // clean up
            graphics.Dispose();
            // The caller owns the returned bitmap and must dispose it.
            brush.Dispose();
            pen.Dispose();

            return image;
        }
        #endregion // GetClockImage

        #endregion Methods

        #region Fields

        // default colors
        static Color color_am_face = SystemColors.Window;
        static Color color_am_hands = SystemColors.WindowText;
        static Color color_am_face_selected = SystemColors.Highlight;
        static Color color_am_hands_selected = SystemColors.HighlightText;

        #endregion Fields

    }
}
