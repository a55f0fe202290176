// Stand-in for the suite's dialog controls in its core library (Infragistics.Win.IGControls) that the
// toolbars part's customize dialogs lay out: plain WinForms buttons and option buttons.
namespace Infragistics.Win.IGControls
{
	/// <summary>A push button of the suite's dialogs.</summary>
	public class IGButton : System.Windows.Forms.Button
	{
	}

	/// <summary>An option button of the suite's dialogs.</summary>
	public class IGRadioButton : System.Windows.Forms.RadioButton
	{
	}
}
