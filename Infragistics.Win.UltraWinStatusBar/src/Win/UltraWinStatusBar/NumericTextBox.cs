namespace Infragistics.Win.UltraWinStatusBar
{
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// A textbox that only accepts digits.
	/// </summary>
	[ToolboxItem(false)]
	public class NumericTextBox : TextBox
	{
		#region Constants

		/// <summary>
		/// Edit control style that restricts typed characters to digits.
		/// </summary>
		private const int ES_NUMBER = 0x2000;

		#endregion Constants

		#region Constructor
		
		/// <summary>
		/// NumericTextBox constructor
		/// </summary>
		public NumericTextBox()
		{
		}

		#endregion Constructor

		#region Properties

		#region CreateParams

		/// <summary>
		/// Adds the number style to the window's create params.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				// Set in CreateParams so the style is present when the window handle is created.
				cp.Style |= ES_NUMBER;

				return cp;
			}
		}

		#endregion CreateParams

		#endregion Properties

	}
}
