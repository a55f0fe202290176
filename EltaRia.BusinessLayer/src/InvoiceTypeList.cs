using System;

using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace EltaRia.BusinessLayer
{
	/// <summary>
	/// InvoiceTypeList (Name Value List).<br />
	/// </summary>
	[Serializable()]
	public class InvoiceTypeList : NameValueListBase<int, string>
	{
		#region Singleton Object

		/// <summary>
		/// A single list is cached for the whole process until InvalidateCache is called; it is not
		/// locked, so two threads loading at once may each fetch it.
		/// </summary>
		private static InvoiceTypeList _list;

		/// <summary>
		/// The default is the first row returned by the stored procedure, so it depends on how that
		/// procedure orders its rows.
		/// </summary>
		public static int DefaultInvoiceType()
		{
			InvoiceTypeList invoiceTypeList = GetList();
			if (invoiceTypeList.Count > 0)
			{
				return invoiceTypeList.Items[0].Key;
			}
			else
			{
				// An empty list raises an error instead of returning a made-up key.
				throw new NullReferenceException("No invoice type available; default invoice type can not be returned");
			}
		}

		/// <summary>
		/// Get the list of invoice types
		/// </summary>
		/// <returns>A list of invoice types.</returns>
		public static InvoiceTypeList GetList()
		{
			if (_list == null)
				_list = Csla.DataPortal.Fetch<InvoiceTypeList>(new Criteria(typeof(InvoiceTypeList)));

			return _list;
		}

		/// <summary>
		/// Resets the cache so that the next time the data is required it is reloaded
		/// </summary>
		public static void InvalidateCache()
		{
			_list = null;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InvoiceTypeList"/> class.
		/// </summary>
		/// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
		private InvoiceTypeList() 
		{
			/* Empty constructor to emphasize the use of factory methods */
		}
		#endregion

		#region Root Data Access

		private void DataPortal_Fetch(Criteria criteria)
		{
			// Change events stay off while rows are added, so bound controls get no event for each
			// row; the list is made read-only again once it is filled.
			this.RaiseListChangedEvents = false;
			using (SqlConnection cnn = new SqlConnection(EltaRia.BusinessLayer.Database.SWConnection)) 
			{
				cnn.Open();
				using (SqlCommand cmd = cnn.CreateCommand()) 
				{
					
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.CommandText = "spSchedule_InvoiceType_SelectAll";
					
					using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))  
					{
						this.IsReadOnly = false;
						while (dr.Read()) 
						{
							this.Add(new NameValuePair(dr.GetInt32("InvoiceTypeID"), dr.GetString("InvoiceTypeDescription")));
						}
						this.IsReadOnly = true;
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}

		#endregion

	}
}
