using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Infragistics.Win.Misc.Design
{
	/// <summary>
	/// Designer class for auto-sizing controls.
	/// </summary>
	public class AutoSizeControlBaseDesigner : UltraControlDesigner
	{
		/// <summary>
		/// Returns the selection rules that dictate possible resizing operations for this component,
		/// as well as if the behavior service should consider the component's controldesigner a snap line
		/// provider.
		/// </summary>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				SelectionRules rules = base.SelectionRules;

				if ( this.Control is AutoSizeControlBase &&
					( (AutoSizeControlBase) this.Control ).AutoSize )
				{
					// With AutoSize on, a control that allows width changes may be resized only
					// sideways; otherwise all sizing handles are removed.
					if (( (AutoSizeControlBase) this.Control ).IsWidthResizeAllowed)
					{
						rules &= ~SelectionRules.TopSizeable;
						rules &= ~SelectionRules.BottomSizeable;
					}
					else
						rules &= ~SelectionRules.AllSizeable;
				}

				return rules;
			}
		}
	}
}
