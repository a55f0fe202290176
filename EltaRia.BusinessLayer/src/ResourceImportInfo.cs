/*
 * Holds one read-only row of resource import data taken from a data reader and exposes each column
 * through a get-only property. Every value except the integer Id is kept as text, so dates and
 * rates are not checked here; CSVSQLImport parses Rate later, when it copies the row into a
 * resource. Instances are built only through the internal reader constructor, and the Id is the
 * identity value that CSLA uses for equality.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
	/// <summary>
	/// ResourceImportInfo (read only object).<br />
	/// This is a generated <see cref="ResourceImportInfo"/> business object.
	/// </summary>
	/// <remarks>
	/// Used for display and selection lists of Resource.
	/// </remarks>
	[Serializable()]
	public class ResourceImportInfo : ReadOnlyBase<ResourceImportInfo>
	{
		#region Business Properties and Methods

		// Private fields
		private int _id;
		/// <summary>
		/// String fields start empty, so an instance built without a reader still returns empty
		/// strings rather than null from its properties.
		/// </summary>
		private string _resourceTypeId = string.Empty;
		private string _code = string.Empty;
		private string _preName = string.Empty;
		private string _lastName = string.Empty;
		private string _firstName = string.Empty;
		private string _postName = string.Empty;
		private string _startDate = string.Empty;
		private string _address1 = string.Empty;
		private string _address2 = string.Empty;
		private string _city = string.Empty;
		private string _province = string.Empty;
		private string _country = string.Empty;
		private string _postalCode = string.Empty;
		private string _phone = string.Empty;
		private string _fax = string.Empty;
		private string _mobile = string.Empty;
		private string _email = string.Empty;
		private string _positionId = string.Empty;
		private string _departmentId = string.Empty;
		private string _rate = string.Empty;


		/// <summary>
		/// Gets the Id.
		/// </summary>
		/// <value>The Id.</value>
		public int Id
		{
			get { return _id; }
		}

		public string ResourceTypeId
		{
			get { return _resourceTypeId; }
		}

		/// <summary>
		/// Code is read from the StaffIntegrationLink column. The importer matches this value
		/// against existing resources to decide whether to update one or create a new one.
		/// </summary>
		public string Code
		{
			get { return _code; }
		}

		public string PreName
		{
			get { return _preName; }
		}

		public string LastName
		{
			get { return _lastName; }
		}

		public string FirstName
		{
			get { return _firstName; }
		}

		public string PostName
		{
			get { return _postName; }
		}

		/// <summary>
		/// Kept as the raw text from the reader and copied unchanged into the resource by the
		/// importer.
		/// </summary>
		public string StartDate
		{
			get { return _startDate; }
		}

		public string Address1
		{
			get { return _address1; }
		}

		public string Address2
		{
			get { return _address2; }
		}

		public string City
		{
			get { return _city; }
		}

		public string Province
		{
			get { return _province; }
		}

		public string Country
		{
			get { return _country; }
		}

		public string PostalCode
		{
			get { return _postalCode; }
		}

		public string Phone
		{
			get { return _phone; }
		}

		public string Fax
		{
			get { return _fax; }
		}

		public string Mobile
		{
			get { return _mobile; }
		}

		public string Email
		{
			get { return _email; }
		}

		public string PositionId
		{
			get { return _positionId; }
		}

		public string DepartmentId
		{
			get { return _departmentId; }
		}

		public string Rate
		{
			get { return _rate; }
		}

		/// <summary>
		/// Returning the Id makes two instances with the same ResourceID count as the same object.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}

		public override string ToString()
		{
			// The first name alone is the display text.
			return _firstName;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceImportInfo"/> class.
		/// </summary>
		/// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
		private ResourceImportInfo()
		{
			/* Empty constructor to emphasize the use of factory methods */
		}

		/// <summary>
		/// Copies the row at the reader's current position, so the caller must already have called
		/// Read. SafeDataReader gives empty strings for null text columns. Column names are used
		/// exactly as written, including DepartMentID.
		/// </summary>
		internal ResourceImportInfo(SafeDataReader dr)
		{
			_id = dr.GetInt32("ResourceID");
			_resourceTypeId = dr.GetString("ResourceTypeID");
			_code = dr.GetString("StaffIntegrationLink");
			_preName = dr.GetString("PreName");
			_lastName = dr.GetString("LastName");
			_firstName = dr.GetString("FirstName");
			_postName = dr.GetString("PostName");
			_startDate = dr.GetString("StartDate");
			_address1 = dr.GetString("Address1");
			_address2 = dr.GetString("Address2");
			_city = dr.GetString("City");
			_province = dr.GetString("Province");
			_country = dr.GetString("Country");
			_postalCode = dr.GetString("PostalCode");
			_phone = dr.GetString("Phone");
			_fax = dr.GetString("Fax");
			_mobile = dr.GetString("Mobile");
			_email = dr.GetString("Email");
			_rate = dr.GetString("Rate");
			_positionId = dr.GetString("PositionID");
			_departmentId = dr.GetString("DepartMentID");

			// Once the fields are set, a second query runs on its own connection. It fetches the
			// same resource by Id through a stored procedure and reads the first row before the
			// reader and connection are disposed.
			using (SqlConnection cnn = new SqlConnection(EltaRia.BusinessLayer.Database.SWConnection))
			{
				cnn.Open();
				using (SqlCommand cmd = cnn.CreateCommand()) 
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.CommandText = "spSchedule_ResourceImport_SelectByID";
					cmd.Parameters.AddWithValue("@ID",_id);
					using (SafeDataReader sdr = new SafeDataReader(cmd.ExecuteReader()))
					{
						sdr.Read();

					}
				}
			}
		}

		#endregion
	}
}
