namespace Infragistics.Excel
{
	/// <summary>
	/// Specify the type of items contained in the property set
	/// </summary>
	internal enum PropertyType
	{
		/// <summary>
		/// These numbers are stored in the file's directory entries, so they must not be
		/// renumbered.
		/// </summary>
		RootEntry = 5,
		File = 2,
		Directory = 1
	}
}
