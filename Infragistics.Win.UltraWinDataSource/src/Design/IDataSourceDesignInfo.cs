namespace Infragistics.Win.UltraWinDataSource.Design
{
	/// <summary>
	/// Interface that provides design-time information for a data source.
	/// </summary>
	public interface IDataSourceDesignInfo
	{
		/// <summary>
		/// Implementers supply both flags as settable state; nothing here ties one to the other.
		/// </summary>
		bool DesignMode			{ get; set; }
		bool Initializing												{ get; set; }
	}
}
