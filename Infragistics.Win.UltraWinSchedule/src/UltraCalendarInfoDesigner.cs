using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule {
    #region CalendarInfoConverter

    /// <summary>
    /// Type converter for UltraCalendarInfo that does not expose child properties.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CalendarInfoConverter : ComponentConverter {
        public CalendarInfoConverter()
            : base(typeof(UltraCalendarInfo)) {

        }

        /// <summary>
        /// Returning false hides the child properties of UltraCalendarInfo in the property grid, so
        /// they cannot be expanded there.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
            return false;
        }

    }
    #endregion CalendarInfoConverter

    #region UltraCalendarInfoDesigner

	/// <summary>
	/// Links the data bindings to the designed form's binding context when the component is first
	/// placed.
	/// </summary>
	public class UltraCalendarInfoDesigner : Infragistics.Shared.UltraComponentDesigner
	{
		#region OnSetComponentDefaults

		/// <summary>
		/// Performs additional initialization after the component has been created.
		/// </summary>
		public override void OnSetComponentDefaults()
		{
			base.OnSetComponentDefaults();
			/* We get the root control and set it as the BindingContextControl on DataBindingsForAppointments and DataBindingsForOwners.
			 */
			IDesignerHost host = (System.ComponentModel.Design.IDesignerHost)GetService( typeof( System.ComponentModel.Design.IDesignerHost ) );

			// RootComponent is a Control only when the design surface is a form or user control;
			// for a component-only surface the cast gives null and the bindings are left unset.
			Control rootControl = host.RootComponent as Control;

			if ( rootControl != null )
			{
                // Both data bindings get the same root control, so appointments and owners share
                // one binding context.
                UltraCalendarInfo calendarInfo = (UltraCalendarInfo)this.Component;
                calendarInfo.DataBindingsForAppointments.BindingContextControl = rootControl;
                calendarInfo.DataBindingsForOwners.BindingContextControl = rootControl;
			}

		}
		#endregion //OnSetComponentDefaults
	}
    #endregion    // UltraCalendarInfoDesigner
}
