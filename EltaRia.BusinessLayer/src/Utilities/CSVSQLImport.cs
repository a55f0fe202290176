/*
 * Imports CSV data into the database in two stages. First a DataTable is bulk-copied into a
 * staging table named by the caller; then the staging rows are turned into business objects and
 * saved. CopyToSQL drives the order: column mapping and bulk copy, foreign-key mapping, import
 * into live objects, then truncation of the staging table, which also runs when any step throws.
 * Only the staging names Schedule_ResourceImport and Schedule_ClientImport trigger the mapping and
 * import steps. Progress is reported through the ImportProgress event as a message and a
 * percentage, with stages starting at 0, 20, 50 and 75.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EltaRia.BusinessLayer.Admin;
using EltaRia.BusinessLayer.TimeManagement;

namespace EltaRia.BusinessLayer.Utilities
{
	public class CSVSQLImport
	{
		#region Events
		/// <summary>
		/// Carries one progress report: a text naming the current stage and a percentage between 0
		/// and 100, as the callers in this class use it.
		/// </summary>
		public class EltaRiaImportEventArgs : System.EventArgs
		{
			public string Message;
			public int Progress;

			public EltaRiaImportEventArgs(string message, int progress)
			{
				this.Message = message;
				this.Progress = progress;
			}
		}

		public event EltaRiaImportEventHandler ImportProgress;

		/// <summary>
		/// Raises ImportProgress only when a handler is attached, so an import runs the same way
		/// with no listeners.
		/// </summary>
		private void UpdateProgress(string message, int progress)
		{
			if (ImportProgress != null)
			{
				ImportProgress(this, new EltaRiaImportEventArgs(message, progress));
			}
		}

		#endregion

		#region CanImport
		public static bool CanImport()
		{
			// Import is allowed only for users who hold the role named Import Data.
			return (Security.RoleAccess.HasRoleAccess("Import Data"));
		}
		#endregion

		#region CopyToSQL
		/// <summary>
		/// The destination is a staging table, and its name also selects which live import runs
		/// afterwards. Mappings with an empty CSVField are skipped. If no mappings remain, nothing
		/// is written and an exception is thrown. After a successful bulk copy, the staging rows
		/// are moved into live objects and the staging table is emptied.
		/// </summary>
		public void CopyToSQL(DataTable csvTable, CSVMappings csvMappings, string destinationTable)
		{
			try
			{
				UpdateProgress("Mapping Fields", 0);
				SqlBulkCopy bulkCopy = new SqlBulkCopy(EltaRia.BusinessLayer.Database.SWConnection);
				bulkCopy.DestinationTableName = destinationTable;

				foreach (CSVMapping csvMapping in csvMappings)
				{
					if (csvMapping.CSVField != "")
					{
						bulkCopy.ColumnMappings.Add(csvMapping.CSVField, csvMapping.SystemField);
					}
				}
				if (bulkCopy.ColumnMappings.Count > 0)
				{
					// The truncate comes last so that the staging rows still exist during the
					// foreign-key and import steps.
					bulkCopy.WriteToServer(csvTable);
					CopyToLiveTable(destinationTable);
					TruncateTempTable(destinationTable);
				}
				else
				{
					throw new Exception("Please provide column mappings.");
				}

			}
			catch (Exception ex)
			{
				// Any failure, including the missing-mappings case, empties the staging table
				// before rethrowing, so the next import starts from an empty table.
				TruncateTempTable(destinationTable);
				throw ex;
			}

		}
		#endregion

		#region QuoteTableName
		/// <summary>
		/// Wraps a name in square brackets for use as a SQL Server identifier and doubles any
		/// closing bracket inside it; for example a]b becomes [a]]b], and null becomes [].
		/// </summary>
		private static string QuoteTableName(string tableName)
		{
			return "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
		}
		#endregion

		#region TruncateTempTable
		/// <summary>
		/// Removes every row of the staging table on a fresh connection. The name is quoted by
		/// QuoteTableName because it is placed into the command text.
		/// </summary>
		private static void TruncateTempTable(string tempTable)
		{
			using (SqlConnection cnn = new SqlConnection(EltaRia.BusinessLayer.Database.SWConnection))
			{
				cnn.Open();
				using (SqlCommand cmd = cnn.CreateCommand())
				{
					cmd.CommandText = String.Format("Truncate Table {0}", QuoteTableName(tempTable));
					cmd.CommandType = CommandType.Text;
					cmd.ExecuteNonQuery();
				}
			}
		}
		#endregion

		#region CopyToLiveTable
		/// <summary>
		/// Foreign keys are mapped first because the client import reads partner and manager fields
		/// that MapClientForeignKeys has already turned into resource ids. Any other table name
		/// skips both the mapping and the import.
		/// </summary>
		private void CopyToLiveTable(string tempTable)
		{
			UpdateProgress("Mapping Foreign Keys", 20);

			MapForeignKeys(tempTable);

			switch (tempTable)
			{
				case "Schedule_ResourceImport":
					UpdateProgress("Importing Resources", 50);
					ImportResources(50, 75);
					break;

				case "Schedule_ClientImport":
					UpdateProgress("Importing Clients", 50);
					ImportClients(50, 75);
					break;

			}
		}
		#endregion

		#region ImportResources
		/// <summary>
		/// Each import row is matched to an existing resource by Code. A match is loaded and
		/// overwritten; otherwise a new resource is created, and either one is saved. Progress
		/// scales between the two bounds: with 50, 75 and 4 rows, row 2 reports 50 + (int)(2/4*25)
		/// = 62. Setting both bounds to zero turns reporting off.
		/// </summary>
		private void ImportResources(int progressStart, int progressEnd)
		{
			ResourceImportList resourceImportList = ResourceImportList.GetResourceImportList();
			ResourceList resourceList = ResourceList.GetResourceList();
			Resource currentResource = null;
			bool resourceExists = false;

			int i = 0;
			foreach (ResourceImportInfo resourceImportInfo in resourceImportList)
			{
				i++;
				if (progressStart != 0 || progressEnd != 0)
				{
					UpdateProgress("Importing Resources", progressStart + (int)(i / (double)resourceImportList.Count * (progressEnd - progressStart)));
				}

				foreach (ResourceInfo resourceInfo in resourceList)
				{
					if (resourceImportInfo.Code == resourceInfo.Code)
					{
						currentResource = Resource.GetResource(resourceInfo.Id);
						CopyResourceData(currentResource, resourceImportInfo);
						resourceExists = true;
						break;
					}
				}
				if (!resourceExists)
				{
					currentResource = Resource.NewResource();
					CopyResourceData(currentResource, resourceImportInfo);
				}
				currentResource.Save();
				// Reset for each row, so a match on one row does not make the next row update the
				// previous resource.
				resourceExists = false;
			}
			UpdateProgress("Resources Imported", 100);
		}

		private void CopyResourceData(Resource resource, ResourceImportInfo resourceImportInfo)
		{
			resource.Code = resourceImportInfo.Code;
			resource.PreName = resourceImportInfo.PreName;
			resource.LastName = resourceImportInfo.LastName;
			resource.FirstName = resourceImportInfo.FirstName;
			resource.PostName = resourceImportInfo.PostName;
			resource.StartDate = resourceImportInfo.StartDate;
			resource.Address1 = resourceImportInfo.Address1;
			resource.Address2 = resourceImportInfo.Address2;
			resource.City = resourceImportInfo.City;
			resource.Province = resourceImportInfo.Province;
			resource.Country = resourceImportInfo.Country;
			resource.PostalCode = resourceImportInfo.PostalCode;
			resource.Phone = resourceImportInfo.Phone;
			resource.Mobile = resourceImportInfo.Mobile;
			resource.Email = resourceImportInfo.Email;
			double d;
			// Rate is assigned only when the text parses as a double, so a blank or non-numeric
			// rate leaves the resource's current rate unchanged.
			if (double.TryParse(resourceImportInfo.Rate, out d))
			{
				resource.Rate = Convert.ToDouble(resourceImportInfo.Rate);
			}
		}
		#endregion

		#region ImportClients
		// This function uses two different lists
		// The first is the ClientList so that it can collect the IDs of the
		// clients that have the CODEs from the CSV file.
		// The second list is the ClientGroups list; this list identifies
		// those clients that are in fact ClientGroups.
		// The purpose of the second list is so that the CLIENTS that
		// are linked to those ClientGroups can be readily identified.
		// Remember the client list only provides the CLIENT list,
		// not the CLIENT GROUP list which comes in a separate list.
		private void ImportClients(int progressStart, int progressEnd)
		{
			ClientImportList clientImportList = ClientImportList.GetClientImportList();
			ClientList clientList = ClientList.GetClientList();
			ClientGroups clientGroups = ClientGroups.GetClientGroups();
			Client currentClient = null;
			bool clientExists = false;

			int i = 0;
			foreach (ClientImportInfo clientImportInfo in clientImportList)
			{
				i++;
				if (progressStart != 0 || progressEnd != 0)
				{
					UpdateProgress("Importing Clients", progressStart + (int)(i / (double)clientImportList.Count * (progressEnd - progressStart)));
				}

				foreach (ClientInfo clientInfo in clientList)
				{
					if (clientImportInfo.Code == clientInfo.Code)
					{
						currentClient = Client.GetClient(clientInfo.Id);
						CopyClientData(currentClient, clientImportInfo);
						clientExists = true;
						break;
					}
				}

				// Both lists are searched. When a code matches both a client and a client group,
				// the group's object is the one saved, because this loop overwrites currentClient.
				foreach (ClientGroup clientGroup in clientGroups)
				{
					if (clientImportInfo.Code == clientGroup.Code)
					{
						currentClient = Client.GetClient(clientGroup.Id);
						CopyClientData(currentClient,clientImportInfo);
						clientExists = true;
						break;
					}
				}

				if (clientExists == false)
				{
					currentClient = Client.NewClient();
					CopyClientData(currentClient, clientImportInfo);
				}

				currentClient.Save();
				clientExists = false;
			}

			// In ClientImport, for each Client, there is a pointer
			// to the Client Group (if that Client belongs to a Client Group)
			// There IS a ClientGroup field in the Client Table of ClientImport;
			// here, we place that ClientGroup code into the ClientGroupId field
			// (hence the reason why the next routine is needed)

			UpdateProgress("Mapping Client Groups", 75);
			// The lists are fetched again because the first pass may have created clients. Each
			// client whose ClientGroupCode equals a group's Code receives that group's Id and is
			// saved again. Progress is rescaled to run from 75 to 100 over the number of groups.
			ClientList clientListB = ClientList.GetClientList();
			ClientGroups clientGroupsB = ClientGroups.GetClientGroups();
			i = 0;
			progressStart = 75;
			progressEnd = 100;
			foreach (ClientGroup clientGroup in clientGroupsB)
			{
				i++;
				if (progressStart != 0 || progressEnd != 0)
				{
					UpdateProgress("Mapping Client Groups", progressStart + (int)(i / (double)clientGroupsB.Count * (progressEnd - progressStart)));
				}
				foreach (ClientInfo clientInfo in clientListB)
				{
					if (clientInfo.ClientGroupCode == clientGroup.Code)
					{
						currentClient = Client.GetClient(clientInfo.Id);
						currentClient.ClientGroupId = clientGroup.Id;
						currentClient.Save();
					}
				}
			}
			UpdateProgress("Clients Imported", 100);
		}

		private void CopyClientData(Client client, ClientImportInfo clientImportInfo)
		{
			client.Code = clientImportInfo.Code;
			client.Name = clientImportInfo.Name;
			client.ShortName = clientImportInfo.ShortName;
			client.Address1 = clientImportInfo.Address1;
			client.Address2 = clientImportInfo.Address2;
			client.Address3 = clientImportInfo.Address3;
			client.City = clientImportInfo.City;
			client.Province = clientImportInfo.Province;
			client.Country = clientImportInfo.Country;
			client.PostalCode = clientImportInfo.PostalCode;
			client.Phone = clientImportInfo.Phone;
			client.Phone3 = clientImportInfo.Phone3;
			client.Mobile = clientImportInfo.Mobile;
			client.Email = clientImportInfo.Email;
			client.WebSite = clientImportInfo.WebSite;

			client.ContactPreName1 = clientImportInfo.ContactPreName1;
			client.ContactPreName2 = clientImportInfo.ContactPreName2;
			client.ContactPreName3 = clientImportInfo.ContactPreName3;
			client.ContactPreName4 = clientImportInfo.ContactPreName4;

			client.ContactFirstName1 = clientImportInfo.ContactFirstName1;
			client.ContactFirstName2 = clientImportInfo.ContactFirstName2;
			client.ContactFirstName3 = clientImportInfo.ContactFirstName3;
			client.ContactFirstName4 = clientImportInfo.ContactFirstName4;

			client.ContactLastName1 = clientImportInfo.ContactLastName1;
			client.ContactLastName2 = clientImportInfo.ContactLastName2;
			client.ContactLastName3 = clientImportInfo.ContactLastName3;
			client.ContactLastName4 = clientImportInfo.ContactLastName4;

			client.ContactPostName1 = clientImportInfo.ContactPostName1;
			client.ContactPostName2 = clientImportInfo.ContactPostName2;
			client.ContactPostName3 = clientImportInfo.ContactPostName3;
			client.ContactPostName4 = clientImportInfo.ContactPostName4;

			client.ContactTitle1 = clientImportInfo.ContactTitle1;
			client.ContactTitle2 = clientImportInfo.ContactTitle2;
			client.ContactTitle3 = clientImportInfo.ContactTitle3;
			client.ContactTitle4 = clientImportInfo.ContactTitle4;
			// The import's ClientGroupId holds a group code, not an id. It becomes ClientGroupCode
			// here and is resolved to an id in the second pass of ImportClients.
			client.ClientGroupCode = clientImportInfo.ClientGroupId;
			client.AlternativeAddress1 = clientImportInfo.AlternativeAddress1;
			client.AlternativeAddress2 = clientImportInfo.AlternativeAddress2;
			client.AlternativeAddress3 = clientImportInfo.AlternativeAddress3;
			client.AlternativeCity = clientImportInfo.AlternativeCity;
			client.AlternativeProvince = clientImportInfo.AlternativeProvince;
			client.AlternativeCountry = clientImportInfo.AlternativeCountry;
			client.AlternativePostalCode = clientImportInfo.AlternativePostalCode;
			// Each numeric field is assigned only when it parses as an int, so blank or unmatched
			// text leaves the client's existing value in place.
			int iint;
			if (int.TryParse(clientImportInfo.YearEnd, out iint))
			{
				client.YearEnd = Convert.ToInt32(clientImportInfo.YearEnd);
			}
			if (int.TryParse(clientImportInfo.PartnerId, out iint))
			{
				client.PartnerId = Convert.ToInt32(clientImportInfo.PartnerId);
			}
			if (int.TryParse(clientImportInfo.ManagerId, out iint))
			{
				client.ManagerId = Convert.ToInt32(clientImportInfo.ManagerId);
			}
			bool b;
			// Parses the True or False text that MapClientForeignKeys writes; any other text
			// leaves IsClientGroup unchanged.
			if (bool.TryParse(clientImportInfo.IsClientGroup, out b))
			{
				client.IsClientGroup = Convert.ToBoolean(clientImportInfo.IsClientGroup);
			}

		}
		#endregion

		#region MapForeignKeys
		/// <summary>
		/// Only the two known staging tables have a mapping step, each scaled from 20 to 50, and
		/// the resource step does nothing.
		/// </summary>
		private void MapForeignKeys(string tempTable)
		{
			switch (tempTable)
			{
				case "Schedule_ResourceImport":
					MapResourceForeignKeys(20, 50);
					break;

				case "Schedule_ClientImport":
					MapClientForeignKeys(20, 50);
					break;
			}
		}
		#endregion

		#region MapResourceForeignKeys
		private void MapResourceForeignKeys(int progressStart, int progressEnd)
		{
			// No Foreign Keys to map for the the Resource table
		}
		#endregion

		#region MapClientForeignKeys
		/// <summary>
		/// Rewrites each client staging row in place before the live import. IsClientGroup becomes
		/// True only for Y and False for anything else, and partner and manager resource codes
		/// become resource ids stored as text.
		/// </summary>
		private void MapClientForeignKeys(int progressStart, int progressEnd)
		{
			ClientImportList clientImportList = ClientImportList.GetClientImportList();
			ResourceList resourceList = ResourceList.GetResourceList();

			int i = 0;
			foreach (ClientImportInfo clientImportInfo in clientImportList)
			{
				i++;
				if (progressStart != 0 || progressEnd != 0)
				{
					UpdateProgress("Mapping Foreign Keys", progressStart + (int)(i / (double)clientImportList.Count * (progressEnd - progressStart)));
				}

				ClientImport clientImport = ClientImport.GetClientImport(clientImportInfo.Id);
				// Here the "IsClientGroup" attribute will have the value
				// of "Y" if it is; this is bad for CSV purposes, so it will be
				// adjusted to "true" if it is; if not, it will be "false". 
				// This is just a way to verify the "IsClientGroup" field
				// to see what type it is should import information on
				// that Client.
				if (clientImport.IsClientGroup == "Y")
				{
					clientImport.IsClientGroup = true.ToString();
				}
				else
				{
					clientImport.IsClientGroup = false.ToString();
				}
				// The resource scan stops once both fields have been replaced; a code with no
				// matching resource is left as it was.
				bool partnerUpdated = false;
				bool managerUpdated = false;

				// This process will replace the resource code held in
				// the Partner ID field and the Manager ID field with the
				// matching resource ID
				foreach (ResourceInfo resourceInfo in resourceList)
				{
					if (clientImport.PartnerId == resourceInfo.Code)
					{
						clientImport.PartnerId = resourceInfo.Id.ToString();
						partnerUpdated = true;
					}
					if (clientImport.ManagerId == resourceInfo.Code)
					{
						clientImport.ManagerId = resourceInfo.Id.ToString();
						managerUpdated = true;
					}
					if (partnerUpdated)
					{
						if (managerUpdated)
						{
							break;
						}
					}

				}
				clientImport.Save();
			}
		}
		#endregion

		#region GetColumnNames
		/// <summary>
		/// Runs Select * against the quoted table and returns the reader's schema table, in which
		/// each row describes one column of the destination. CommandBehavior.KeyInfo adds key
		/// information to that schema.
		/// </summary>
		public static DataTable GetColumnNames(string destinationTable)
		{
			SqlCommand cmd = new SqlCommand();

			try
			{
				DataTable schemaTable;
				SqlDataReader dr;

				SqlConnection cnn = new SqlConnection(EltaRia.BusinessLayer.Database.SWConnection);
				cnn.Open();
				cmd.Connection = cnn;

				cmd.CommandText = string.Format("Select * from {0}", QuoteTableName(destinationTable));
				dr = cmd.ExecuteReader(CommandBehavior.KeyInfo);

				schemaTable = dr.GetSchemaTable();

				return schemaTable;
			}
			catch (SqlException e)
			{
				throw e;
			}
		}
		#endregion
	}
}
