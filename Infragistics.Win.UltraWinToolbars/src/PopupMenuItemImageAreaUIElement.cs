/*
 * Draws the image or check-mark cell of one popup menu item. The item and the toolbars manager are
 * found by walking up to the nearest PopupMenuItemUIElement ancestor, so this element must sit
 * beneath one. DrawBackColor paints a highlight only while the item is active or pressed.
 * PositionChildElements places at most one child: a check mark for items that show their state
 * with one, or else the item's resolved image. Either child is centered at the agent's image size
 * and grows by one pixel on each side when highlighted without the add/remove check column.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using Infragistics.Win;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinToolbars;
using System.Security.Permissions;

using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Soap;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents an element that derives from UIElement class used to draw the image area in a menu.
	/// </summary>
	/// <seealso cref="UIElement"/>

    public class PopupMenuItemImageAreaUIElement : UIElement
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The PopupMenuItemUIElement containing the ToolBaseUIElement.</param>
        public PopupMenuItemImageAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructors

        #region Base class overrides

        #region BorderStyle

		/// <summary>
		/// Returns the element's border style.
		/// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            // Returns the same fixed style in every item state.
            get { return (UIElementBorderStyle)1; }
        }

        #endregion //BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Draws the element's back color.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams zero, used to draw the element.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Neither active nor pressed: only the base back color is drawn.
            if ((this.MenuItem.DrawAsActive == false) && (this.MenuItem.DrawAsPressed == false))
            {
				base.DrawBackColor(ref drawParams);
				return;
            }

            // When we are drawing a button up do not use the AppearanceData.BackColor at all.
            //     Use only the hatching draw option if needed. This will regulate how the background is drawn.
            // When the button is being pressed use the gradient only.

            AppearanceData appearance = new AppearanceData();
            // For pressed items, the hatch, the white second color and the gradient style are set
            // here. Their bits are removed from the request so the resolver is not asked for them.
            AppearancePropFlags requestedData = (AppearancePropFlags)0x14000001L;
            if (this.MenuItem.DrawAsPressed)
            {
                appearance.BackHatchStyle = (Infragistics.Win.BackHatchStyle)14;
                appearance.BackColor2 = Color.White;
                appearance.BackGradientStyle = (GradientStyle)1;
                requestedData &= ~((AppearancePropFlags)0x114000000L);
            }

            // Resolves with active passed as false, even when the item is drawn as active.
            this.MenuItem.ResolveAppearance(ref appearance, ref requestedData, false);

            Rectangle rectToDrawGradient = this.Rect;
            // Inflating by 1 on each side makes the gradient rectangle 2 pixels larger; for
            // example, 22x22 at (10,5) becomes 24x24 at (9,4).
            rectToDrawGradient.Inflate(1,1);


            // Passes the parent's inside-border rectangle together with the inflated rectangle.
            drawParams.DrawBackColor(ref appearance, this.Parent.RectInsideBorders, rectToDrawGradient, true);
        }

        #endregion //DrawBackColor

        #region InitAppearance

        /// <summary>
        /// Resolves the ToolBaseUIElements's AppearanceData.
        /// </summary>
        /// <param name="appearance">The appearance data that we are to modify</param>
        /// <param name="requestedProps">The properties that we need to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Resolves from the item with active passed as false.
            this.MenuItem.ResolveAppearance(ref appearance, ref requestedProps, false);
        }

        #endregion //InitAppearance

        #endregion //Base class overrides

        #region Properties

        #region MenuItem (internal use in Infragistics code only)

        internal MenuItemBase MenuItem
        {
            get
            {
                // Returns null when no PopupMenuItemUIElement ancestor exists. DrawBackColor and
                // PositionChildElements use the result without checking.
                PopupMenuItemUIElement parent = this.GetAncestor(typeof(PopupMenuItemUIElement)) as PopupMenuItemUIElement;
                if (parent != null)
                {
                    return parent.MenuItem;
                }

                return null;
            }
        }

        #endregion //MenuItem

        #region ToolbarsManager (internal use in Infragistics code only)

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                PopupMenuItemUIElement parent = this.GetAncestor(typeof(PopupMenuItemUIElement)) as PopupMenuItemUIElement;
                if (parent != null)
                {
                    return parent.ToolbarsManager;
                }

                return null;
            }
        }

        #endregion //ToolbarsManager 

        #endregion //Properties

        #region Methods

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are held for reuse while the field is cleared, so the collection is
            // rebuilt from scratch on each call.
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            // For check-mark items, a check mark appears only while pressed, and an image is never
            // shown. When not pressed, the cell has no child.
            if (this.MenuItem.DrawStateUsingCheckmark)
            {
                if (this.MenuItem.DrawAsPressed)
                {
                    CheckMarkUIElement checkElement = (CheckMarkUIElement)ExtractExistingElement(oldElements, typeof(CheckMarkUIElement), true);
                    if (checkElement == null)
                    {
                        checkElement = new CheckMarkUIElement(this, this.ToolbarsManager);
                    }
                    checkElement.Initialize(this.MenuItem.DrawAsActive);

                    Rectangle checkRect = this.RectInsideBorders;
                    Size checkSize = this.MenuItem.MenuAgent.ImageSize;
                    checkRect.Height = checkSize.Height;
                    checkRect.Width = checkSize.Width;
                    // The check mark is centered with integer division. For example, an inside
                    // width of 25 and a check width of 16 give an offset of 9/2 = 4.
                    checkRect.X = checkRect.X + ((this.RectInsideBorders.Width - checkRect.Width) / 2);
                    checkRect.Y = checkRect.Y + ((this.RectInsideBorders.Height - checkRect.Height) / 2);

                    // It grows one pixel on each side when active or pressed, but only while the
                    // add/remove check column is hidden.
                    if ((this.MenuItem.DrawAsActive && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn) ||
                        (this.MenuItem.DrawAsPressed && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn))
                    {
                        checkRect.Inflate(1,1);
                    }

                    checkElement.Rect = checkRect;
                    this.ChildElements.Add(checkElement);
                }
            }
            else
            {
                // An image child needs DisplayImage, a resolved Image and a non-null result from
                // the item's ImageList; without all three, the cell stays empty.
                if (this.MenuItem.DisplayImage)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags requestedData = (AppearancePropFlags)0x1c0L;
                    this.MenuItem.ResolveAppearance(ref appData, ref requestedData, this.MenuItem.DrawAsActive);

                    if (appData.Image != null)
                    {
                        Image image = appData.GetImage(this.MenuItem.ImageList);

                        if (image != null)
                        {
                            ImageUIElement imageChild = (ImageUIElement)ExtractExistingElement(oldElements, typeof(ImageUIElement), true);
                            if (imageChild == null)
                            {
                                imageChild = new ImageUIElement(this, image);
                            }
                            else
                            {
                                imageChild.Image = image;
                            }


                            // Pressed is checked before active, so an item that is both gets the
                            // pressed style. With the check column shown, the default style is
                            // used in every state.
                            if (this.MenuItem.DrawAsPressed && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn)
                            {
                                imageChild.BorderStyle = (UIElementBorderStyle)7;
                            }
                            else
                            {
                                if (this.MenuItem.DrawAsActive && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn)
                                    imageChild.BorderStyle = (UIElementBorderStyle)8;
                                else
                                    imageChild.BorderStyle = (UIElementBorderStyle)1;
                            }

                            // ShouldScaleImage compares the image size with the agent's base image
                            // size.
                            imageChild.Scaled = this.ToolbarsManager.ShouldScaleImage(image.Size, this.MenuItem.MenuAgent.ImageBaseSize);
                            // Color remapping is applied only when the item has a Tool.
                            if (this.MenuItem.Tool != null)
                            {
                                imageChild.ColorMaps = this.MenuItem.Tool.GetColorRemapTable(appData.Image, false);
                            }


                            Rectangle imageRect = this.RectInsideBorders;
                            Size imageSize = this.MenuItem.MenuAgent.ImageSize;
                            imageRect.Height = imageSize.Height;
                            imageRect.Width = imageSize.Width;
                            imageRect.X = imageRect.X + ((this.RectInsideBorders.Width - imageRect.Width) / 2);
                            // Centered the same way as the check mark, using the agent's image
                            // size rather than the image's own size.
                            imageRect.Y = imageRect.Y + ((this.RectInsideBorders.Height - imageRect.Height) / 2);

                            if ((this.MenuItem.DrawAsActive && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn) ||
                                (this.MenuItem.DrawAsPressed && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn))
                            {
                                imageRect.Inflate(1, 1);
                            }

                            imageChild.CenterImage = true;

                            imageChild.Rect = imageRect;
                            this.ChildElements.Add(imageChild);
                        }
                    }
                }
            }
        } 
        #endregion //PositionChildElements

        #endregion //Methods
    }
}
