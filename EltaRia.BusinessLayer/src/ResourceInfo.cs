using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Provides a class that holds all the necessary fields about a resource 
    /// in a view used for checking assignments.
    /// </summary>
    [Serializable()]
    public class ResourceInfo : ReadOnlyBase<ResourceInfo>
    {
        private int _id;
        private string _code;
        private string _name;
        private string _firstName;
        private string _lastName;
        private int _position;
        private string _email;
        private SmartDate _startDate;
        private double _rate;
        private string _mobileNumber;
        private bool _schedulable;
        private bool _partner;
        private bool _inCharge;
        private string _status;
        /// <summary>
        /// Starts as an empty list so Assignments is never null, even for an instance that was not
        /// loaded from a reader.
        /// </summary>
        private ResourceAssignmentList _assignments = ResourceAssignmentList.NewResourceAssignmentList();

        /// <summary>
        /// Returns the resource's id.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Returns the resource's code.
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Returns the resource's name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Returns the resource's firstname.
        /// </summary>
        public string FirstName
        {
            get { return _firstName; }
        }

        /// <summary>
        /// Returns the resource's lastname.
        /// </summary>
        public string LastName
        {
            get { return _lastName; }
        }

        /// <summary>
        /// Returns the resource's position.
        /// </summary>
        public int Position
        {
            get { return _position; }
        }

        /// <summary>
        /// Returns the resource's email.
        /// </summary>
        public string Email
        {
            get { return _email; }
        }

        /// <summary>
        /// Returns the resource's startdate.
        /// </summary>
        public SmartDate StartDate
        {
            get { return _startDate; }
        }

        /// <summary>
        /// Returns the resource's rate.
        /// </summary>
        public double Rate
        {
            get { return _rate; }
        }

        /// <summary>
        /// Returns the resource's mobile number.
        /// </summary>
        public string MobileNumber
        {
            get { return _mobileNumber; }
        }

        /// <summary>
        /// Returns whether the resource is able to be schedule.
        /// </summary> 
        public bool Schedulable
        {
            get { return _schedulable; }
        }

        /// <summary>
        /// Returns whether the resource is a partner.
        /// </summary> 
        public bool Partner
        {
            get { return _partner; }
        }

        /// <summary>
        /// Returns whether the resource is in charge.
        /// </summary> 
        public bool InCharge
        {
            get { return _inCharge; }
        }

        /// <summary>
        /// Returns the resource's current status.
        /// </summary>
        public string Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Returns a collection of the resource's assignments.
        /// </summary>
        public ResourceAssignmentList Assignments
        {
            get { return _assignments; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Returns the resource's infomation.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            return _name;
        }

        private ResourceInfo()
        { /* require use of factory methods */ }


        internal ResourceInfo(SafeDataReader dr)
        {
            _id = dr.GetInt32("ResourceID");
            _code = dr.GetString("StaffIntegrationLink");
            // Display name joins first and last name with one space; a missing part leaves a
            // leading or trailing space.
            _name = string.Format("{0} {1}", dr.GetString("FirstName"), dr.GetString("LastName"));
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _position = dr.GetInt32("PositionID");
            _email = dr.GetString("Email");
            _startDate = dr.GetSmartDate("StartDate");
            _rate = dr.GetDouble("Rate");
            _mobileNumber = dr.GetString("Mobile");
            _schedulable = dr.GetBoolean("Schedulable");
            _partner = dr.GetBoolean("Partner");
            _inCharge = dr.GetBoolean("InCharge");
            _status = dr.GetString("Status");
            // Each instance opens its own connection for its assignments, so loading a list of N
            // resources runs N extra queries.
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Resource_SelectByIDWithLeave";
                    cm.Parameters.AddWithValue("@ID", _id);
                    using (SafeDataReader dataReader = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The procedure returns the resource row first and the assignments second;
                        // the first row is skipped and NextResult moves to the assignments.
                        dataReader.Read();
                        dataReader.NextResult();
                        _assignments = ResourceAssignmentList.GetResourceAssignmentList(dataReader);
                    }
                }
            }
        }
    }
}
