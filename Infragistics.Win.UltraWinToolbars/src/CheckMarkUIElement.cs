using System.Drawing;
using Infragistics.Win;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for drawing checkmarks. uses a CheckMarkImageUIElement as its child
	/// </summary>
	public class CheckMarkUIElement : UIElement
	{
		#region Private Vars
		
		// the image element is cached so it isn't recreated each time
		// the child elements are positioned
		private CheckMarkImageUIElement imageElement = null;
		/// <summary>
		/// This is set through Initialize and passed on when the check mark appearance is resolved.
		/// </summary>
		private bool		isActive;
        /// <summary>
        /// This must not be null. BorderStyle, the bitmap and the appearance all use it without
        /// checking.
        /// </summary>
        private UltraToolbarsManager toolbarsManager = null;		

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="toolbarsManager"></param>
        internal CheckMarkUIElement( UIElement parentElement, UltraToolbarsManager toolbarsManager ) : base( parentElement )
		{
			this.toolbarsManager = toolbarsManager;
		}
		#endregion // Constructor

		#region overridden Borders stuff
		/// <summary>
		/// Overridden - returns all border sides
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
                return Border3DSide.Left |
                    Border3DSide.Top |
                    Border3DSide.Right |
                    Border3DSide.Bottom |
                    Border3DSide.Middle;
            }
        }

		/// <summary>
		/// Overridden - returns the BorderStyle, 
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                if ( toolbarsManager.IsXpOr2003Style )
                    return UIElementBorderStyle.Solid;

                return UIElementBorderStyle.InsetSoft;
            }
		}
		#endregion //overridden Borders stuff

		#region InitAppearance

        /// <summary>
        /// Overridden - inspects the parent context to find the menu the check mark is on
        /// and resolves the check mark appearance for it.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
            PopupMenuTool popupTool = null;
            // The parent context can be any ToolBase. A check mark outside a menu resolves its
            // appearance with a null popup.
            ToolBase tool = this.Parent.GetContext( typeof( ToolBase ) ) as ToolBase;

            // determine whether we are in a menu and not in a toolbar
            if ( null != tool && tool.OwnerIsMenu )
                popupTool = tool.OwningMenu;

			this.toolbarsManager.ResolveMenuItemCheckMarkAppearance(popupTool, ref appearance, ref requestedProps, isActive);
		}
		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Overridden - positions its CheckMarkImageUIElement's image element
		/// </summary>
		protected override void PositionChildElements()
		{
			// The bitmap is centred by integer division. For example, in a 20x20 element a 16x16
			// bitmap sits at offset (2,2). An odd remainder goes to the right and bottom.
			Rectangle uiElementRect = this.Rect;
			// set it to the size of the bitmap
            Rectangle checkMarkBitmapRect = uiElementRect;
            checkMarkBitmapRect.Size = toolbarsManager.CheckMarkBitmap.Size;

			// The child list is cleared and the cached element is added again, so it is never
			// listed twice.
			this.ChildElements.Clear();
            // center the image in the element
            checkMarkBitmapRect.Offset((uiElementRect.Width - checkMarkBitmapRect.Width)/2, (uiElementRect.Height - checkMarkBitmapRect.Height)/2 );
            this.ImageElement.Rect = checkMarkBitmapRect;
            this.ChildElements.Add(this.ImageElement);
        }
		#endregion // PositionChildElements

		#region Methods

		#region ImageElement

		internal CheckMarkImageUIElement ImageElement
		{
			get
			{
				// The element is created on first use with the manager's current bitmap. A later
				// change to CheckMarkBitmap is not picked up by this image, although the size
				// above follows it.
				if ( null == imageElement )
				{
					imageElement = new CheckMarkImageUIElement( this,this.toolbarsManager.CheckMarkBitmap );
				}
				return imageElement;
			}
		}
		#endregion // ImageElement

		#region Initialize

        /// <summary>
        /// Must be called before the appearance is resolved. Otherwise isActive stays false.
        /// </summary>
        internal void Initialize(bool isActive)
        {
            this.isActive = isActive;
        }
		#endregion // Initialize

		#endregion // Methods
    }
}
