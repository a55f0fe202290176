// Stand-in for the designer bases of the suite's core library (Infragistics.Win.Design) that the
// toolbars part builds its designers on.
using System.ComponentModel.Design;

namespace Infragistics.Win.Design
{
	/// <summary>The designer of a component that manages controls on its container.</summary>
	public class UltraComponentManagerDesigner : ComponentDesigner
	{
	}
}
