using System;

using Csla;

namespace EltaRia.BusinessLayer.QueryHandler
{
	/// <summary>
	/// Selection criterias to be used to select records from the database.
	/// The idea is to create a SelectionCriteria list which can then be
	/// given to the QueryHandler object to generate a 'custom' SQL query.
	/// The query can be executed using the QueryHandler and SqlDataReader
	/// object can be buinded to the underlined datagrid
	/// </summary>
	[Serializable()]
	public class SelectionCriteria
	{
		#region Constructors
		/// <summary>
		/// Creates a condition on a single property; the values to compare against go into
		/// SelectValues after construction.
		/// </summary>
		public SelectionCriteria(string propertyName, OperatorValue operatorValue) 
		{
			_propertyName = propertyName;
			_operator = operatorValue;
		}
		#endregion

		#region Public Instance fields

		/// <summary>
		/// This list starts out empty and each instance gets its own list.
		/// </summary>
		public SelectValueList SelectValues = new SelectValueList();

		#endregion

		#region Public Instance Methods

		#endregion

		#region Public Instance Properties
		public string PropertyName
		{
			get{return _propertyName;}
			set{_propertyName = value;}
		}

		public OperatorValue Operator
		{
			get{return _operator;}
			set{_operator = value;}
		}

		#endregion


		#region Private Instance Methods

		#endregion

		#region Private Instance Parameters

		private string _propertyName;
		private OperatorValue _operator;

		#endregion
	}
}
