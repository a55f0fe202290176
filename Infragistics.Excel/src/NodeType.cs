namespace Infragistics.Excel
{
	/// <summary>
	/// Defines the color of a node in a red-black tree.
	/// </summary>
	internal enum NodeType
	{
		/// <summary>
		/// Written as stored node colours; zero means red, one means black.
		/// </summary>
		Red = 0,
		Black = 1
	}
}
