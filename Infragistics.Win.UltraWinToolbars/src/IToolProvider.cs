namespace Infragistics.Win.UltraWinToolbars
{
    using System;

	/// <summary>
	/// Allows an object to provide an instance of a tool for a given tool id. 
	/// </summary>
	/// <remarks>
	/// Used for supporting tool ids for <see cref="MdiWindowListTool"/>, <see cref="MdiButtonTool"/>,
	/// and <see cref="MdiSystemMenuTool"/>.
	/// </remarks>
	public interface IToolProvider
	{
		/// <summary>
		/// Called when an instance of a tool is needed given a key and id.
		/// </summary>
		/// <param name="toolID">The id of the tool requested</param>
		/// <param name="key">The key of the tool</param>
		/// <returns>An instance of the requested tool created with the specified key.</returns>
		ToolBase CreateToolInstance( Guid toolID, string key );
	}
}
