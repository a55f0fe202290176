using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enumator object for ToolCollection objects, which iterate through Tool objects
	/// (<see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> derived classes).
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ButtonTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.StateButtonTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.SubMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.LabelTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.TextBoxTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.MdiWindowListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.FontListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ComboBoxTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ListTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupControlContainerTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ControlContainerTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupGalleryTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.GalleryTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.RecentFilesTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.SystemMenuTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.DockAreaTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.QuickCustomizeTool"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbar"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolsCollectionBase"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupMenuTool.Tools"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraPopupMenuBase.Tools"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbar.Tools"/>
	public class ToolEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new <see cref="Infragistics.Win.UltraWinToolbars.ToolEnumerator"/>
		/// </summary>
		/// <param name="tools"></param>
		public ToolEnumerator(ToolsCollectionBase tools) : base(tools)
		{
		}

		/// <summary>
		/// Returns the current <see cref="Infragistics.Win.UltraWinToolbars.ToolBase"/> in the enumeration.
		/// </summary>
		public ToolBase Current
		{
			// This strongly typed Current hides the object-typed IEnumerator.Current so loops over
			// tools need no cast at the call site.
			get
			{
				// The cast assumes the base enumerator only yields ToolBase items, which holds
				// because it is built over a ToolsCollectionBase; a foreign item would throw
				// InvalidCastException here.
				return (ToolBase)((IEnumerator)this).Current;
			}
		}
	}
}
