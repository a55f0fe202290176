namespace Infragistics.Win.UltraWinDataSource.Design
{
	/// <summary>
	/// Modes of the data source designer control
	/// </summary>
	public enum UltraDataSourceDesignerControlMode
	{
		/// <summary>
		/// Editing the schema
		/// </summary>
		Schema = 0,

		/// <summary>
		/// Editing the data
		/// </summary>
		DataEntry = 1,

		/// <summary>
		/// Saving and loading
		/// </summary>
		SaveLoad = 2,
	}
}
