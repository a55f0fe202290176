using System.Data.SqlClient;
using System;
using EltaRia.BusinessLayer.Security;
using Csla.Attributes;
using Csla.Data;
using Csla.Validation;

namespace EltaRia.BusinessLayer
{
	/// <summary>
	/// Child list of client projects keyed by ProjectId; loaded from a parent's reader.
	/// </summary>
	[Serializable]
	public class ClientProjects : Csla.BusinessListBase<ClientProjects, ClientProject>
	{
		/// <summary>
		/// Returns the project from the collection.
		/// </summary>
		/// <param name="projectId"></param>
		/// <returns></returns>
		public ClientProject GetItem(int projectId)
		{
			foreach (ClientProject projectAssignment in this)
			{
				// Matches on ProjectId, not the object id; the first match wins.
				if (projectAssignment.ProjectId == projectId)
				{
					return projectAssignment;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns whether the collection contains the project.
		/// </summary>
		/// <param name="projectId"></param>
		/// <returns></returns>
		public bool Contains(int projectId)
		{
			// Overload by project id; a separate scan from GetItem with the same match rule.
			foreach (ClientProject projectAssignment in this)
			{
				if (projectAssignment.ProjectId == projectId)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Provides access to the collection.
		/// </summary>
		/// <returns></returns>
		internal static ClientProjects NewClientProjects()
		{
			return new ClientProjects();
		}

		/// <summary>
		/// Provides access to a populated collection.
		/// </summary>
		/// <param name="dr">SafeDataReader</param>
		/// <returns></returns>
		internal static ClientProjects GetClientProjects(SafeDataReader dr)
		{
			return new ClientProjects(dr);
		}

		/// <summary>
		/// Default Constructor.
		/// </summary>
		private ClientProjects()
		{
			MarkAsChild();
		}

		/// <summary>
		/// SafeDataReader Constructor.
		/// </summary>
		/// <param name="dr">SafeDataReader.</param>
		private ClientProjects(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// Fetches the specified data reader.
		/// </summary>
		/// <param name="dr">The data reader.</param>
		private void Fetch(SafeDataReader dr)
		{
			RaiseListChangedEvents = false;
			// Reads all remaining rows of the current result set.
			while (dr.Read())
			{
				Add(ClientProject.GetProject(dr));
			}
			RaiseListChangedEvents = true;
		}
	}
}
