namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle non-cancelable events concerning a <see cref="ToolBase"/>.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
}
