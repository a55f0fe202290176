using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinStatusBar
{
	// The part of MarqueeInfo that its other file calls and does not hold: the starting offset of
	// the moving styles and the designer's serialization check.
	public partial class MarqueeInfo
	{
		#region InitializeOffset

		/// <summary>
		/// Places the text just outside the panel on the side that it enters from, so that it moves
		/// in from there; bouncing starts again in the set direction.
		/// </summary>
		private void InitializeOffset()
		{
			this.bounceDirection = this.MarqueeDirection;
			this.offset = Point.Empty;

			UIElement panelElement = this.panel.UIElement;
			if ( null == panelElement )
				return;

			Rectangle panelRect = panelElement.RectInsideBorders;
			Size textSize = this.panel.ImageAndTextSize;

			switch ( this.MarqueeDirection )
			{
				case Direction.RightToLeft:
					this.offset = new Point( panelRect.Width, 0 );
					break;
				case Direction.LeftToRight:
					this.offset = new Point( -textSize.Width, 0 );
					break;
				case Direction.TopToBottom:
					this.offset = new Point( 0, -textSize.Height );
					break;
				case Direction.BottomToTop:
					this.offset = new Point( 0, panelRect.Height );
					break;
			}
		}

		#endregion // InitializeOffset

		#region ShouldSerialize

		/// <summary>
		/// Returns true when a setting differs from its default.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.marqueeStyle != StyleDefault ||
				this.direction != DirectionDefault ||
				this.isActive != IsActiveDefault ||
				this.scrollAmount != ScrollAmountDefault ||
				this.delay != DelayDefault;
		}

		#endregion // ShouldSerialize
	}
}
