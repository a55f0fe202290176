#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// The UIElement for the NotesArea of the printed Agenda. This element 
	/// renders the header and the lines on the NotesArea
	/// </summary>
	public class NotesAreaUIElement : UIElement
	{
		#region Member Variables

		private bool drawLines = false;
		private TextUIElement textElement = null;
		#endregion

		#region Constructor

		public NotesAreaUIElement(UIElement parent) : base(parent)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/sets whether or not to draw the lines in Notes Areas
		/// </summary>
		public bool DrawLines
		{
			get { return this.drawLines; }
			set { this.drawLines = value; }
		}

		private TextUIElement TextElement
		{
			get
			{
				// Created once and reused, so the same instance is found by the Contains check in
				// DrawBorders.
				if (this.textElement == null)
					this.textElement = new NotesAreaHeaderUIElement(this, SR.GetString("PrintNotesAreaHeader"));

				return this.textElement;
			}
		}

		private UltraSchedulePrintControl PrintControl
		{
			get { return this.Control as UltraSchedulePrintControl; }
		}

		/// <summary>
		/// Returns Solid as the border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				return UIElementBorderStyle.Solid; 
			}
		}
		#endregion

		#region Public Methods

		#region DrawBorders

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			base.DrawBorders (ref drawParams);
			
			//We are drawing lines, so do that
			if (this.DrawLines == true)
			{
				// "Wj" covers both ascender and descender height. The extra pixel leaves room for
				// each ruled line.
				int lineHeight = Size.Ceiling(drawParams.Graphics.MeasureString("Wj", drawParams.Font)).Height + 1;
				Rectangle insideBorders = this.RectInsideBorders;

				//To account for the text element being in the Printed NotesArea
				UIElementBorderStyle borderStyle = this.BorderStyle;
				// Lines start below the header only when the header sits at the top of the inner
				// area.
				if (this.ChildElements.Contains(this.TextElement) == true)
				{
					//Only do the adjustment if the header is at the top of the notes area
					Rectangle textRect = this.TextElement.Rect;
					if (textRect.Top == insideBorders.Top)
					{
						insideBorders.Y += textRect.Height;
						insideBorders.Height -= textRect.Height;
					}
				}

				//Create an initial rect, then keep creating them now till we hit the bottom of the notes element
				Rectangle lineTextRect = new Rectangle(insideBorders.Left,
													   insideBorders.Top,
													   insideBorders.Width,
													   lineHeight);
				// Only whole line slots that end above the bottom are ruled, so a partial slot at
				// the bottom stays blank.
				while (insideBorders.Bottom > lineTextRect.Bottom)
				{
					drawParams.DrawBorders(borderStyle,
										   Border3DSide.Bottom,
										   Color.Black,
										   lineTextRect,
										   drawParams.InvalidRect);
					lineTextRect.Y += lineHeight;
				}
			}

		}
		#endregion DrawBorders

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.PrintControl.PrintDocument.ResolveNotesAreaAppearance(ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			UltraSchedulePrintControl control = this.PrintControl;
			
			this.ChildElements.Clear();

			Rectangle insideBorders = this.RectInsideBorders;

			//Use the header size
			int height = Size.Ceiling(control.PrintDocument.GetMeasurementGraphics().MeasureString("Wj", control.Font)).Height;

			//Text Element
			height ++;//The textelement has the bottom border set to it
			Rectangle rect = new Rectangle(insideBorders.Left,
										   insideBorders.Top,
										   insideBorders.Width,
										   height);
			this.TextElement.Rect = rect;
			this.ChildElements.Add(this.TextElement);
		}
		#endregion
	}
}
