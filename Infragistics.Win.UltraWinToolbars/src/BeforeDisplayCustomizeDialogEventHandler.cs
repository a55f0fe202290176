namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraToolbarsManager.BeforeDisplayCustomizeDialog"/> event.
	/// </summary>
    public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);
}
