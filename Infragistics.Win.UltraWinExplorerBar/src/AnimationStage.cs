using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Holds the image, alpha level and rectangles used to draw one stage of an animation.
	/// </summary>
	internal class AnimationStage
	{
		#region Private Variables

		private Image image				= null;
		private Rectangle destination	= Rectangle.Empty;
		private Rectangle source		= Rectangle.Empty;
		private short alphaLevel;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance with the specified image.
		/// </summary>
		/// <param name="img">The image to draw.</param>
		internal AnimationStage ( Image img)
		{
			this.image = img;
		} 
		#endregion //Constructors
	
		#region Methods

		/// <summary>
		/// Sets necessary members.
		/// </summary>
		/// <param name="alphaLevel">The alpha level used when drawing the image.</param>
		/// <param name="source">The portion of the image to draw.</param>
		/// <param name="destination">The area to draw into.</param>
		internal void Initialize ( short alphaLevel, Rectangle source, Rectangle destination )
		{
			// Initialize can be called again to reuse one stage for successive frames over the
			// same image.
			this.alphaLevel		= alphaLevel;
			this.source			= source;
			this.destination	= destination;
		}

		internal void Draw ( Graphics g )
		{
			// The destination rectangle is passed twice, as both the draw area and the clip area.
			// The alpha level is the one set by Initialize, and it stays zero until Initialize is
			// called.
			DrawUtility.DrawImage( g, image, this.alphaLevel, this.destination, this.source, this.destination, null, false );
		}
		#endregion //Methods
	}
}
