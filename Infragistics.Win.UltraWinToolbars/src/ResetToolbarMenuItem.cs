/*
 * A menu item that resets the toolbar passed to its constructor by calling its ResetState when
 * clicked, shows the manager's reset-toolbar text and always starts a new group. When a menu
 * element is requested, it reuses the previous element or builds a ResetToolbarUIElement, then
 * initializes it with this item.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for ResetToolbarMenuItem.
	/// </summary>
	internal class ResetToolbarMenuItem : SpecialCommandMenuItemBase
	{
        #region Private Members

        private UltraToolbar    toolbar = null;


        #endregion Private Members

		#region Constructor

        internal ResetToolbarMenuItem( UltraToolbar toolbar, MenuAgentBase menuAgent ) : base(menuAgent)
        {
            this.toolbar = toolbar;
        }
		#endregion Constructor

		#region OnClick
        protected internal override void OnClick( )
        {
            toolbar.ResetState();
        }
		#endregion OnClick

        #region GetMenuUIElement
        protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
        {
            ResetToolbarUIElement element = null;

            // Reuse needs the exact type, not a subclass, and the same parent, so an element
            // placed under another parent is never taken over.
            if (previousElement != null && previousElement.GetType() == typeof(ResetToolbarUIElement) &&
                    previousElement.Parent == parentElement)
                element = previousElement as ResetToolbarUIElement;

            if (element == null)
                element = new ResetToolbarUIElement(parentElement, this);

            // This runs for reused elements too, so an element left from an earlier build is
            // rebound to this item.
            element.InitializeElement(this);

            return element;
        }
        #endregion GetMenuUIElement

        #region GetMenuUIElementType
        protected internal override Type GetMenuUIElementType()
        {
            return typeof(ResetToolbarUIElement);
        }
        #endregion GetMenuUIElementType

        #region IsFirstInGroup
        protected internal override bool IsFirstInGroup
        {
            get { return true; }
        }
        #endregion IsFirstInGroup

        #region Text
        protected internal override string Text
        {
            get { return this.ToolbarsManager.ResetToolbarLiteral; }
        }
        #endregion Text

		#region Toolbar

		internal UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		#endregion Toolbar
    }
}
