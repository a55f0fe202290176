namespace Infragistics.Win.UltraWinSchedule
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms.Design;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// Lets a property with no date be edited with the standard date picker without the empty value
    /// being replaced when the user makes no choice.
    /// </summary>
    public class NullableDateTimeEditor : System.ComponentModel.Design.DateTimeEditor
    {
        /// <summary>
        /// Edits the specified value using the specified context and an editor service that can be used to display any user interface required by the editing mode. 
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="provider">IServiceProvider</param>
        /// <param name="value">Object</param>
        /// <returns>Object</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Null, an empty string and DBNull all count as no date; the picker is seeded with the
            // current time because it cannot start from an empty value.
            if (value == null || string.Empty.Equals(value) || System.DBNull.Value.Equals(value))
            {
                DateTime orgDateTime = DateTime.Now;

                object orgValue = value;

                object newValue = base.EditValue(context, provider, orgDateTime);

                // If the picker hands back the same moment it was seeded with, the user chose
                // nothing, so the original empty value is returned instead of the current time. A
                // string result is parsed with the current culture before comparing.
                if (newValue is string && orgDateTime == DateTime.Parse((string)newValue, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AllowWhiteSpaces))
                {
                    newValue = orgValue;
                }
                else if (newValue is DateTime && (DateTime)newValue == orgDateTime)
                {
                    newValue = orgValue;
                }

                return newValue;
            }

            // A real date value goes straight to the base editor with no special handling.
            return base.EditValue(context, provider, value);
        }
    }
}
