// Stand-in for the suite's progress bar control (Infragistics.Win.UltraWinProgressBar) that the toolbars
// part's import dialogs show: the WinForms progress bar.
namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>A progress bar; TextVisible is kept for the dialogs that set it.</summary>
	public partial class UltraProgressBar : System.Windows.Forms.ProgressBar
	{
		private bool textVisible = true;

		public bool TextVisible
		{
			get { return this.textVisible; }
			set { this.textVisible = value; }
		}
	}
}
