using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// UIElement for UltraButton control
	/// </summary>
	public class UltraButtonControlUIElement : ControlUIElementBase
	{
		// UltraButtonControlUIElement doesn't contain any real UIElements apart from the
		// UltraButtonUIElement.
		//
		private UltraButtonUIElement buttonElement = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="button">The UltraButton that hosts this element.</param>
		public UltraButtonControlUIElement( UltraButton button ) : base( button, button )
		{
		}

		/// <summary>
		/// The UltraButton instance that's the host for this UIElement.
		/// </summary>
		public UltraButton Button 
		{
			get
			{
				// This is null only when the hosting control is not an UltraButton.
				return this.Control as UltraButton;
			}
		}

		/// <summary>
		/// Returns/sets the border style of the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The border comes from the button element, so this element draws none of its own.
				return UIElementBorderStyle.None;
			}
		}

		private UltraButtonUIElement ButtonElement
		{
			get
			{
				// The same button element is reused across layouts rather than recreated.
				if ( null == this.buttonElement  )
				{
					this.buttonElement = new UltraButtonUIElement( this );
				}

				return this.buttonElement;
			}
		}

		/// <summary>
		/// Called by the Elements collection to position its elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The list is cleared before the single button element is added back, so it never
			// holds a duplicate.
			this.ChildElements.Clear();

			this.ButtonElement.DirtyChildElements(false);
			// The button element fills the whole area inside the borders.
			this.ButtonElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add( this.ButtonElement );
		}
	}
}
