namespace Infragistics.Win.UltraWinToolbars
{
    using System;

	/// <summary>
	/// Delegate for the BeforeShortcutKeyProcessed event.
	/// </summary>
    public delegate void BeforeShortcutKeyProcessedEventHandler(object sender, BeforeShortcutKeyProcessedEventArgs e);
}
