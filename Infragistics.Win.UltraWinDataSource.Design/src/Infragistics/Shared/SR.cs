namespace Infragistics.Shared
{
	using System.Collections.Generic;

	/// <summary>
	/// The strings of this assembly's dialogs, by name; a name without a string is returned as it is.
	/// </summary>
	internal sealed class SR
	{
		private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
		{
			{ "DesignerForm_Title", "UltraDataSource Designer" },
			{ "DesignerForm_Title2", "Edit the data of the data source" },
			{ "DesignerForm_BtnOK", "OK" },
			{ "DesignerForm_BtnApply", "Apply" },
			{ "DesignerForm_BtnCacnel", "Cancel" },
			{ "DesignerTransactionName", "Edit UltraDataSource" },
			{ "UltraDataSourceDesigner_FailedToUpdateDataMessage", "The changes could not be applied to the data source." },
			{ "UltraDataSourceDesigner_FailedToUpdateDataTitle", "UltraDataSource Designer" },
		};

		public static string GetString( string name )
		{
			string value;
			return strings.TryGetValue( name, out value ) ? value : name;
		}
	}
}
