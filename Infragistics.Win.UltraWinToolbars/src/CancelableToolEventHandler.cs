namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle cancelable events concerning a <see cref="ToolBase"/>.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void CancelableToolEventHandler(object sender, CancelableToolEventArgs e);
}
