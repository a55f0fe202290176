/*
 * Delegate for import events carrying EltaRiaImportEventArgs from CSVSQLImport.
 */
namespace EltaRia.BusinessLayer.Utilities
{
	public delegate void EltaRiaImportEventHandler(object sender, CSVSQLImport.EltaRiaImportEventArgs e);
}
