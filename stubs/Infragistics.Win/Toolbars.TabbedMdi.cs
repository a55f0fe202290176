// Stand-in for the tabbed MDI lookup of the suite's core library (Infragistics.Win.UltraWinTabs) that the
// toolbars part asks whether an MDI parent shows its children as tabs.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>A manager that shows the MDI children of a form as tabs.</summary>
	public interface ITabbedMdiManager
	{
		bool Enabled { get; }
	}

	/// <summary>Finds the tabbed MDI manager of an MDI parent form.</summary>
	public static class MdiParentManager
	{
		/// <summary>Returns the control of the form that is its tabbed MDI manager, or null.</summary>
		public static ITabbedMdiManager GetTabbedMdiManager(Form form)
		{
			foreach (Control control in form.Controls)
			{
				ITabbedMdiManager manager = control as ITabbedMdiManager;
				if (manager != null)
					return manager;
			}
			return null;
		}
	}
}
