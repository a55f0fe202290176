using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinStatusBar.Design
{
	/// <summary>
	/// Converter for the PanelControl associated with a Panel
	/// </summary>
	public class PanelControlConverter : ReferenceConverter
	{
		/// <summary>
		/// Initializes a new PanelControlConverter
		/// </summary>
		/// <param name="type">Underlying type</param>
		public PanelControlConverter(Type type) : base(type) { }
		
		// Determines whether a value can be assigned to a Panel
		private bool AllowControlForPanelStyle(Control control, UltraStatusPanel panel)
		{
			// Styles other than CharacterPosition and ControlContainer accept any control.
			switch (panel.Style)
			{
				case PanelStyle.CharacterPosition:
				{
					// Only a RichTextBox is supported for this style
					return (control is RichTextBox);
				}
					
				case PanelStyle.ControlContainer:
				{
					// Cannot Support forms
					if (control is Form)
						return false;

					// Cannot support the StatusBar
					if (control == panel.UltraStatusBar)
						return false;

					// Cannot support parents of the StatusBar
					// it would create an infinite loop
					Control ctlParent = panel.UltraStatusBar.Parent;
					// Walks every ancestor of the status bar; hosting one of them inside a panel
					// would make the control its own descendant.
					while (ctlParent != null)
					{
						if (control == ctlParent)
							return false;
						else 
							ctlParent = ctlParent.Parent;
					}

					// no problems found
					return true;
				}

				default:
				{
					// by default return true
					return true;
				}
			} 
		}

		/// <summary>
		/// Determines if a value is a valid value
		/// </summary>
		/// <param name="context">Description of the target column</param>
		/// <param name="value">Current reference value of the target column</param>
		/// <returns>True if the value change is okay, otherwise false.</returns>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value) 
		{
			Control control = value as Control;
			// Non-null values that are not controls are rejected; null is always allowed so the
			// reference can be cleared.
			if(value != null && control == null) 
				return false;
			
			if (value == null)
				return true;

			// Without a context the owning panel is unknown, so a non-null control cannot be
			// checked and is refused.
			if (context == null)
				return false;

            UltraStatusPanel panel = context.Instance as UltraStatusPanel;

			// A panel not yet attached to a status bar is refused, since the ControlContainer
			// check dereferences its UltraStatusBar.
			if (panel == null || panel.UltraStatusBar == null)
				return false;

            return this.AllowControlForPanelStyle(control, panel);
		}
	}
}
