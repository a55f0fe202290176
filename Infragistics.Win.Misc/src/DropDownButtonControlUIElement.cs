using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;

namespace Infragistics.Win
{
	/// <summary>
	/// The control element of an <see cref="UltraDropDownButton"/>: the primary button and, for a split
	/// button, the drop-down part at its right edge. The two parts are drawn from one combined state,
	/// so hot tracking either lights both and an open drop-down shows its part pressed.
	/// </summary>
	public class DropDownButtonControlUIElement : ControlUIElementBase
	{
		private SplitButtonUIElement primaryElement;
		private SplitButtonDropDownUIElement dropDownElement;

		public DropDownButtonControlUIElement( UltraDropDownButton button ) : base( button, button )
		{
		}

		private UltraDropDownButton Button
		{
			get { return this.Control as UltraDropDownButton; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			UltraDropDownButton button = this.Button;
			if ( button == null )
				return;

			if ( this.primaryElement == null )
				this.primaryElement = new SplitButtonUIElement( this );

			Rectangle rect = this.RectInsideBorders;

			if ( button.HasSplitDropDownButton )
			{
				if ( this.dropDownElement == null )
					this.dropDownElement = new SplitButtonDropDownUIElement( this );

				int width = Math.Min( UltraDropDownButton.SplitButtonWidthDefault, rect.Width );
				this.primaryElement.Rect = new Rectangle( rect.X, rect.Y, rect.Width - width, rect.Height );
				this.dropDownElement.Rect = new Rectangle( rect.Right - width, rect.Y, width, rect.Height );

				this.ChildElements.Add( this.primaryElement );
				this.ChildElements.Add( this.dropDownElement );
			}
			else
			{
				this.primaryElement.Rect = rect;
				this.ChildElements.Add( this.primaryElement );
			}

			this.primaryElement.DirtyChildElements( false );
		}

		/// <summary>
		/// The state the primary part is drawn in: hot while the pointer is over the drop-down part,
		/// and pressed while a plain drop-down button is dropped down.
		/// </summary>
		public UIElementButtonState GetPrimaryButtonState( UIElementButtonState state )
		{
			UltraDropDownButton button = this.Button;
			if ( button == null || ( state & UIElementButtonState.Disabled ) != 0 )
				return state;

			if ( button.HasSplitDropDownButton )
			{
				if ( this.dropDownElement != null && ( this.dropDownElement.IsMouseOver || button.IsDroppedDown ) )
					state |= UIElementButtonState.MouseOver;
			}
			else if ( button.IsDroppedDown )
				state |= UIElementButtonState.MouseOver | UIElementButtonState.Pressed;

			return state;
		}

		/// <summary>
		/// The state the drop-down part is drawn in: hot while the pointer is over the primary part,
		/// and pressed while the button is dropped down.
		/// </summary>
		public UIElementButtonState GetDropDownButtonState( UIElementButtonState state )
		{
			UltraDropDownButton button = this.Button;
			if ( button == null || ( state & UIElementButtonState.Disabled ) != 0 )
				return state;

			if ( this.primaryElement != null && this.primaryElement.IsMouseOver )
				state |= UIElementButtonState.MouseOver;

			if ( button.IsDroppedDown )
				state |= UIElementButtonState.MouseOver | UIElementButtonState.Pressed;

			return state;
		}

		/// <summary>
		/// Repaints the other part when one part's state changes, since each is drawn from both.
		/// </summary>
		public void NotifyButtonStateChanged( UIElement element )
		{
			UIElement other = element == this.primaryElement ? (UIElement)this.dropDownElement : this.primaryElement;

			if ( other != null && !other.Disposed )
			{
				other.DirtyChildElements( false );
				other.Invalidate();
			}
		}
	}
}
