/*
 * Runs the drop-down that lists a quick-customize tool's buttons, each with an add/remove check
 * mark, by overriding the hooks of MenuAgentBase. The images, the appearance and the animation
 * state come from the QuickCustomizeTool given to the constructor. Animation reads and writes go
 * to whichever toolbar or menu owns that tool. Cancelling a pending drop-down and closing the
 * popup both end by asking the tool to close its add/remove menu, so the tool's own open/closed
 * state stays in step with the popup.
 */
using System;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
    internal class AddRemoveButtonsAgent : MenuAgentBase
    {
        #region Private Variables

        /// <summary>
        /// The tool this agent serves. The constructor sets it once, and all other members read it
        /// through QuickCustomizeTool.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.QuickCustomizeTool popupMenuTool = null;


        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// The base call reads the tool's ToolbarsManager before the field is assigned, so a null
        /// tool throws a NullReferenceException here.
        /// </summary>
        public AddRemoveButtonsAgent(Infragistics.Win.UltraWinToolbars.QuickCustomizeTool popupMenuTool) :
            base(popupMenuTool.ToolbarsManager)
        {
            this.popupMenuTool = popupMenuTool;
        }

        #endregion Constructor

        #region Base Class Overrides

        #region EnforceIsVisibleOnMenus

        protected internal override bool EnforceIsVisibleOnMenus
        {
            get
            {
                return false;
            }
        }

        #endregion EnforceIsVisibleOnMenus

        #region GetPopupControl

        /// <summary>
        /// The popup is sized with CalculateRequiredDropDownSize before it is returned, so the
        /// caller gets a control that is already large enough for the items.
        /// </summary>
        protected internal override PopupControlBase GetPopupControl()
        {
            AddRemoveButtonsPopupControl control = new AddRemoveButtonsPopupControl(this);

            control.Size = this.CalculateRequiredDropDownSize( );

            return control;
        }

        #endregion // GetPopupControl

        #region HideNonRecentlyUsedItems

        protected internal override bool HideNonRecentlyUsedItems
        {
            get
            {
                return false;
            }
        }

        #endregion HideNonRecentlyUsedItems

        #region ImageBaseSize

        protected internal override System.Drawing.Size ImageBaseSize
        {
            get
            {
                return this.ToolbarsManager.ImageSizeSmall;
            }
        }

        #endregion ImageBaseSize

        #region ImageList

        protected internal override System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return this.QuickCustomizeTool.ImageList;
            }
        }

        #endregion ImageList

        #region IsMenuAnimationActive

        /// <summary>
        /// The getter always reports true in Office2000 style. Otherwise it uses the owning
        /// toolbar's menu-animation flag or the owning menu's sub-menu flag, and true when the tool
        /// has neither owner. The setter writes only to an owner, so with no owner the value is
        /// dropped.
        /// </summary>
        protected internal override bool IsMenuAnimationActive
        {
            get
            {
                if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
                    return true;

                if (this.QuickCustomizeTool.OwnerIsToolbar)
                    return this.QuickCustomizeTool.OwningToolbar.IsMenuAnimationActive;

                if (this.QuickCustomizeTool.OwnerIsMenu)
                    return this.QuickCustomizeTool.OwningMenu.IsSubMenuAnimationActive;

                return true;
            }

            set
            {
                if (this.QuickCustomizeTool.OwnerIsToolbar)
                    this.QuickCustomizeTool.OwningToolbar.IsMenuAnimationActive = value;
                else if (this.QuickCustomizeTool.OwnerIsMenu)
                    this.QuickCustomizeTool.OwningMenu.IsSubMenuAnimationActive = value;
            }
        }

        #endregion IsMenuAnimationActive

        #region OkToDropDown

        /// <summary>
        /// A drop-down is allowed only when at least one menu item is visible. With zero visible
        /// items the popup is never shown.
        /// </summary>
        protected internal override bool OkToDropDown
        {
            get
            {
                return 0 != this.VisibleMenuItemCount;
            }
        }

        #endregion OkToDropDown

        #region OnPendingDropDownCancelled

        protected internal override void OnPendingDropDownCancelled( )
        {
            this.QuickCustomizeTool.CloseAddRemoveButtonsMenu( );
        }

        #endregion // OnPendingDropDownCancelled

		#region OnPopupClosed

		/// <summary>
		/// Sub-menu animation is switched back on for the tool before the base handling runs. The
		/// tool's CloseAddRemoveButtonsMenu comes last, after the base class has finished with the
		/// closed popup.
		/// </summary>
		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			this.QuickCustomizeTool.IsSubMenuAnimationActive = true;
            
			base.OnPopupClosed( sender, e );

            this.QuickCustomizeTool.CloseAddRemoveButtonsMenu( );
		}

		#endregion	// OnPopupClosed

		#region ProcessLeftArrowKey

		/// <summary>
		/// Closes the drop-down at once (false means no delay) and returns true to mark the key as
		/// handled, so left arrow backs out of this menu.
		/// </summary>
		protected internal override bool ProcessLeftArrowKey()
        {
            this.CloseDropDown( false );
            return true;
        }

        #endregion ProcessLeftArrowKey

        #region ResolveMenuAppearance

        /// <summary>
        /// The appearance is resolved as a popup of the quick-customize tool, so that tool's popup
        /// appearance settings style this menu.
        /// </summary>
        protected internal override void ResolveMenuAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
        {
            this.ToolbarsManager.ResolvePopupAppearance(this.QuickCustomizeTool, ref appearance, ref requestedProps);
        }

        #endregion ResolveMenuAppearance

        #region ShowAddRemoveCheckColumn

        /// <summary>
        /// Returning true reserves the check-mark column: MenuItemBase.Size adds
        /// CheckMarkElementSize.Width plus 2 to every item's width when this is set.
        /// </summary>
        protected internal override bool ShowAddRemoveCheckColumn
        {
            get
            {
                return true;
            }
        }

        #endregion ShowAddRemoveCheckColumn

		#region ShowSupplementalDropShadows	

		protected override bool ShowSupplementalDropShadows				
		{
			get	
			{
				return false;
			}
		}

		#endregion ShowSupplementalDropShadows	

		#endregion Base Class Overrides

        #region Private Properties

        internal QuickCustomizeTool QuickCustomizeTool
        {
            get
            {
                return this.popupMenuTool;
            }
        }

        #endregion Private Properties
    }
}
