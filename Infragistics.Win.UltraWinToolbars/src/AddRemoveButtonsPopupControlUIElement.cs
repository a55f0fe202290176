/*
 * Serves as the main element of an add/remove buttons popup: it reaches its toolbar by casting its
 * popup control, and the quick-customize tool through that toolbar.
 */
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UIElement for an AddRemoveButtonsPopupControl.
	/// </summary>
	public class AddRemoveButtonsPopupControlUIElement : PopupMenuControlUIElement
	{

		#region Constructor

		internal AddRemoveButtonsPopupControlUIElement( AddRemoveButtonsPopupControl popupControl ) : base( popupControl ) { }

		#endregion

		#region Overrides
		/// <summary>
		/// Reserves one child slot per tool on the toolbar plus five more; a toolbar with 8 tools
		/// gives 13 slots.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get 
			{	return 
					this.Toolbar.Tools .Count + 5;
			}
		}
		#endregion //Overrides

		#region Properties

		/// <summary>
		/// Returns the toolbar associated with this PopupControl.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get{ return ((AddRemoveButtonsPopupControl)this.PopupControl).Toolbar; }
		}

		internal QuickCustomizeTool Tool
		{
			get{ return this.Toolbar.QuickCustomizeTool; }
		}

		#endregion Properties
	}
}
