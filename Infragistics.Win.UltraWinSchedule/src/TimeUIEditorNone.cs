#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;


#endregion //Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// The UITypeEditor used to edit the time in a txtEdit control.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UITypeEditorEditStyle for this editor is UITypeEditorEditStyle.None</p>
	/// </remarks>
	public class TimeUIEditorNone : UITypeEditor
	{
		#region GetEditStyle
		/// <summary>
		/// Gets the editing style
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <returns>A UITypeEditorEditStyle.</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.None;
		}
		#endregion GetEditStyle

		#region EditValue
		/// <summary>
		/// Changes the value of the object being passed in.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{

			// Without a context, instance and provider the value is returned unchanged.
			if (context != null && context.Instance != null && provider != null)
			{
				// Assumes context.PropertyDescriptor is set whenever context.Instance is set.
				TimeTypeConverter converter = context.PropertyDescriptor.Converter as TimeTypeConverter;

				if (converter != null)
				{
					// A string becomes a DateTime, or null if it cannot be parsed, while a
					// DateTime stays as it is.
					value = converter.ConvertFrom(value);
				}
			}

			return value;
		}
		#endregion //EditValue
	}
}
