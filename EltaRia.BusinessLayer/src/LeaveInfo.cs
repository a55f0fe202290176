/*
 * A read-only CSLA object holding one row's id, name and type id, built only inside the assembly
 * from a SafeDataReader positioned on a row with JobID, JobDescription and JobTypeID columns. The
 * object exposes the values through getters only, and ToString returns the name.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class LeaveInfo : ReadOnlyBase<LeaveInfo>
    {
        #region Business Methods

        #region " GetIdValue "

        /// <summary>
        /// Returns the id CSLA uses to identify this object, so two instances with the same JobID
        /// count as the same item.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion
        #region " Properties "

        private int _id;

        public int Id { get { return _id; } }

        private string _name;

        public string Name { get { return _name; } }

        private int _typeId;

        public int TypeId { get { return _typeId; } }

        #endregion
        #region " ToString "
        /// <summary>
        /// Returns the name so the object shows as its description when bound to lists or printed.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
        #endregion
        #endregion
        #region " Constructors "

        private LeaveInfo()
        { /* require use of factory method */ }

        /// <summary>
        /// The caller must already have called Read on the reader. SafeDataReader turns a database
        /// null into 0 or an empty string, so missing values do not throw here.
        /// </summary>
        internal LeaveInfo(SafeDataReader dr)
        {
            _id = dr.GetInt32("JobID");
            _name = dr.GetString("JobDescription");
            _typeId = dr.GetInt32("JobTypeID");


            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_Leave_SelectByID";
                    command.Parameters.AddWithValue("@ID", _id);

                    using (SafeDataReader dr1 = new SafeDataReader(command.ExecuteReader()))
                    {
                        dr1.Read();
                    }
                }
            }

        }
        #endregion

    }
}
