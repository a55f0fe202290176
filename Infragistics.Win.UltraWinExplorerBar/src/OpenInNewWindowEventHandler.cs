namespace Infragistics.Win.UltraWinExplorerBar
{
    using System.Windows.Forms;

    /// <summary>
    /// The delegate of the <see cref="UltraExplorerBar.OpenInNewWindow"/> event.
    /// </summary>
    public delegate void OpenInNewWindowEventHandler(object sender, OpenInNewWindowEventArgs e);
}
