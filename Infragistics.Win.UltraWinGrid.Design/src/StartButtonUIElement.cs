/*
 * A bold button with a hand cursor that the grid designer draws in the control's quick-start
 * prompt area. Releasing the left mouse button on it opens the designer dialog through the
 * UltraGridDesigner passed to the constructor.
 */
namespace Infragistics.Win.UltraWinGrid.Design
{
	/// <summary>
	/// The element that is used to display the start button.
	/// </summary>
	internal class StartButtonUIElement : Infragistics.Win.ButtonUIElement
	{
		private UltraGridDesigner ultraGridDesigner = null;
		internal StartButtonUIElement( Infragistics.Win.UIElement parent,
											 UltraGridDesigner ultraGridDesigner,
											 string text ): base( parent )
		{
			this.ultraGridDesigner = ultraGridDesigner;
			this.Text = text;
		}

		public override Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
			get
			{
				return Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
			}
		}

		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				return System.Windows.Forms.Cursors.Hand;
			}
		}

		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			// Cursor is removed from the requested properties so the Cursor override above decides
			// the pointer.
			requestedProps &= ~Infragistics.Win.AppearancePropFlags.Cursor;

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Acts only when the press started on this button; base handling runs either way.
			if ( this.leftButtonDown && this.ultraGridDesigner != null )
			{
				ultraGridDesigner.OnGridDesignerSelected( null, null );
			}
			return base.OnMouseUp (e);
		}
	}
}
