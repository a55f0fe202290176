/*
 * Text element for the memo title. Its appearance comes from the print document, and instead of
 * regular borders it paints a solid 4-pixel bar in the border color along its bottom edge.
 * RectInsideBorders leaves out that strip so the text does not overlap the bar.
 */
#region Using directives

using System.Drawing;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// The UI Element for the title on the Memo.
	/// </summary>
	public class MemoTitleUIElement : TextUIElement
	{
		#region Constructor

		public MemoTitleUIElement(MemoItemUIElement parent) : base(parent, string.Empty)
		{
		}

		#endregion

		#region Private Properties

		private UltraSchedulePrintControl PrintControl
		{
			get { return this.Control as UltraSchedulePrintControl; }
		}

		#endregion

		#region Private Methods

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.PrintControl.PrintDocument.ResolveMemoTitleAppearance(ref appearance, ref requestedProps);
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Draw Bottom border - as a "solid" color

			Rectangle rect = this.Rect;
			// Moves the rectangle to the bottom strip; e.g. Y=10 with Height=30 gives a bar from
			// Y=36 to Y=40.
			rect.Y += rect.Height - 4;
			rect.Height = 4;

			AppearanceData appearance = new AppearanceData();
			// The resolved border color is used as a back color so the bar is filled rather than
			// outlined.
			appearance.BackColor = drawParams.AppearanceData.BorderColor;
			Rectangle invalidRect = Rectangle.Intersect(rect, drawParams.InvalidRect);
			DrawUtility.DrawBackColor(this.Control, drawParams.Graphics,
									  ref appearance, rect, invalidRect,
									  true, drawParams.AlphaBlendMode, ((UltraSchedulePrintControl) this.ControlElement.Control).PrintDocument.PrintColorStyle);
		}

		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = this.Rect;
				// Matches the 4-pixel bar drawn in DrawBorders.
				rect.Height -= 4;

				return rect; 
			}
		}
		#endregion
	}
}
