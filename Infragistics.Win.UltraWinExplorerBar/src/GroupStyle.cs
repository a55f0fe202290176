namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the style of a group area of an UltraExplorerBarGroup.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraExplorerBarGroup.Style"/> property takes a value from this enumeration.</p>
	/// <p class="body">UltraExplorerBarGroup.Style property controls how the items of the group will be displayed.
	/// Individual values of the style allow you to specify whether the items are displayed with or without text,
	/// with small or large images and whether the text is displayed next to or below the image.
	/// </p>
	/// </remarks>
	/// <seealso cref="UltraExplorerBarGroup.Style"/>
	public enum GroupStyle
	{
		/// <summary>
		/// Specifies that default group style should be used as specified by the 
		/// <see cref="UltraExplorerBar.Style"/> property.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Specifies that group items should be rendered with small images and without text.
		/// </summary>
		SmallImages = 1,

		/// <summary>
		/// Specifies that group items should be rendered with text and small images displayed next to the text.
		/// </summary>
		SmallImagesWithText = 2,

		/// <summary>
		/// Specifies that group items should be rendered with large images and without text.
		/// </summary>
		LargeImages = 3,

		/// <summary>
		/// Specifies that group items should be rendered with text and large images displayed next to the text.
		/// </summary>
		LargeImagesWithText = 4,

		/// <summary>
		/// Specifies that group items should be rendered with large images and the text displayed below the image.
		/// </summary>
		LargeImagesWithTextBelow = 5,

		/// <summary>
		/// Specifies that the group contains a control container.
		/// </summary>
		ControlContainer = 6
	}

}
