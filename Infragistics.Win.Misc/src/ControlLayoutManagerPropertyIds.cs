namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Property ids for the ControlLayoutManager class.
	/// </summary>
	public enum ControlLayoutManagerPropertyIds
	{
		/// <summary>
		/// Returns/sets the container control.
		/// </summary>
		ContainerControl = 0,

		/// <summary>
		/// Returns/sets the margin around the items.
		/// </summary>
		Margins = 1,

		/// <summary>
		/// Returns/sets the orientation.
		/// </summary>
		Orientation = 2,

		/// <summary>
		/// Returns/sets the horizontal gap between two items.
		/// </summary>
		HorizontalGap = 3,

		/// <summary>
		/// Returns/sets the vertical gap between two items.
		/// </summary>
		VerticalGap = 4,

		/// <summary>
		/// Returns/sets the alignment.
		/// </summary>
		Alignment = 5,

		/// <summary>
		/// Returns an horizontal layout manager that will expand each row to fit into the containing control's width.
		/// </summary>
		ExpandToFitWidth = 6,

		/// <summary>
		/// Returns an horizontal layout manager that will expand each row to fit into the containing control's height.
		/// </summary>
		ExpandToFitHeight = 7,

		/// <summary>
		/// Returns/sets a value indicating whether items should wrap into the next row if they don't fit
		/// into the current row.
		/// </summary>
		/// <seealso cref="ExpandToFitWidth"/>
		/// <seealso cref="ExpandToFitHeight"/>
		WrapItems = 8
	}
}
