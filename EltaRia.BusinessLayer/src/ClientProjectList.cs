using System;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
	[Serializable()]
	public class ClientProjectList : ReadOnlyListBase<ClientProjectList, ClientProjectInfo>
	{

		#region Private Constructors
		private ClientProjectList() {}

		private ClientProjectList(SafeDataReader dr)
		{
			Fetch(dr);
		}
		#endregion

		#region Data Access
		/// <summary>
		/// The caller owns the reader and where it is positioned; every remaining row becomes a
		/// ClientProjectInfo, and an empty reader gives an empty list.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			this.RaiseListChangedEvents = false;
			this.IsReadOnly = false;
			while (dr.Read()) 
			{
				this.Add(ClientProjectInfo.GetProject(dr));
			}
			this.RaiseListChangedEvents = true;
			this.IsReadOnly = true;
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Factory method. Returns an empty object.
		/// </summary>
		/// <returns>A reference to the fetched business object.</returns>
		/// <remarks>
		/// Factory methods are a great place to add security logic to control
		/// create access to the object. They are also an excellent place
		/// to put any code needed to log create calls.
		/// </remarks>
		internal static ClientProjectList NewClientProjectList()
		{
			return new ClientProjectList();
		}

		internal static ClientProjectList GetClientProjectList(SafeDataReader dr)
		{
			return new ClientProjectList(dr);
		}
		#endregion
	}
}
