/*
 * Manages the resource assignments of one project as a child collection that the parent loads from
 * a reader and saves with its own connection. Items are found by time id or by resource plus a
 * start and end built from separate date and time strings. Assign refuses an exact duplicate, and
 * HasConflicts checks for overlap with the resource's other assignments. EmailResources sends a
 * templated mail for each flagged item: the template is filled from the resource, project,
 * practice and assignment, then sent through the practice's SMTP server.
 */
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using System;
using System.Net.Mail;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class ProjectResources : BusinessListBase<ProjectResources, ProjectResource>
    {
        public enum MailTemplates { ResourceTemplate = 1, ClientTemplate = 2 }

        /// <summary>
        /// True as soon as one item has RequiresEmail; an empty list gives false.
        /// </summary>
        public bool CanEmailResources()
        {
            foreach (ProjectResource r in this)
            {
                if (r.RequiresEmail) return true;
            }
            return false;
        }

        public ProjectResource GetItem(int resourceId, string startDate, string endDate)
        {
            foreach (ProjectResource item in this)
            {
                if (item.TimeId < 0)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Builds each item's start and end by joining its date and time strings and parsing them
        /// with Convert.ToDateTime in the current culture; a pair that does not parse throws
        /// FormatException. Only an exact match of resource, start and end returns the item.
        /// </summary>
        public ProjectResource GetItem(int resourceId, DateTime startDate, DateTime endDate)
        {
            foreach (ProjectResource item in this)
            {
                DateTime i = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledStart, item.ScheduledTimeStart));
                DateTime j = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledEnd, item.ScheduledTimeEnd));

                if (item.ResourceId == resourceId && i == startDate && j == endDate)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Returns the first item with this TimeId, or null.
        /// </summary>
        public ProjectResource GetItem(int timeId)
        {
            foreach (ProjectResource item in this)
            {
                if (item.TimeId.Equals(timeId)) return item;
            }

            return null;
        }

        /// <summary>
        /// Loads the resource and its assignments and reports any overlap: a start or end strictly
        /// inside an existing assignment, or a range covering it. Against an existing 09:00–12:00,
        /// a request for 11:00–13:00 conflicts (start inside), 08:00–12:00 conflicts (covers it),
        /// but 12:00–14:00 does not, because the comparisons are strict, so touching ranges pass.
        /// </summary>
        public bool HasConflicts(int resourceId, DateTime scheduledStart, DateTime scheduledEnd)
        {
            Resource resource = Resource.GetResource(resourceId);

            ResourceAssignments assignments = resource.Assignments;

            foreach (ResourceAssignment item in assignments)
            {
                DateTime i = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledStart, item.ScheduledTimeStart));
                DateTime j = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledEnd, item.ScheduledTimeEnd));

                if (scheduledStart > i && scheduledStart < j) return true;
                if (scheduledEnd > i && scheduledEnd < j) return true;
                if (scheduledStart <= i && scheduledEnd >= j) return true;
            }

            return false;
        }

        /// <summary>
        /// Only an identical resource, start and end counts as a duplicate; a different but
        /// overlapping range is still added. For a duplicate the resource is loaded just to name it
        /// in the InvalidOperationException.
        /// </summary>
        public void Assign(int resourceId, DateTime scheduledStart, DateTime scheduledEnd)
        {
            if (!Contains(resourceId, scheduledStart, scheduledEnd))
            {
                ProjectResource pr = ProjectResource.NewProjectResource(resourceId, scheduledStart, scheduledEnd);
                Add(pr);
            }
            else
            {
                Resource resource = Resource.GetResource(resourceId);
                throw new System.InvalidOperationException(
                    string.Format("{0} is already assigned to this project for these dates",
                        resource.FullName));
            }
        }

        /// <summary>
        /// Compares the raw date strings only, without the time parts, and removes the first match;
        /// break stops the loop before the changed list is enumerated again.
        /// </summary>
        public void Remove(int resourceId, string scheduledStart, string scheduledEnd)
        {
            foreach (ProjectResource item in this)
            {
                if (item.ResourceId == resourceId && 
                    item.ScheduledStart == scheduledStart && 
                    item.ScheduledEnd == scheduledEnd)
                {
                    Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// index tracks each item's position next to the foreach so RemoveAt can be used; break
        /// ends the loop right after the removal, which would otherwise invalidate the enumerator.
        /// </summary>
        public void Remove(int timeId)
        {
            int index = 0;

            foreach (ProjectResource item in this)
            {
                if (item.TimeId.Equals(timeId))
                {
                    RemoveAt(index);
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Same date-and-time joining and exact match as GetItem(int, DateTime, DateTime).
        /// </summary>
        public bool Contains(int resourceId, DateTime scheduledStart, DateTime scheduledEnd)
        {
            foreach (ProjectResource item in this)
            {
                DateTime i = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledStart, item.ScheduledTimeStart));
                DateTime j = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledEnd, item.ScheduledTimeEnd));

                if (item.ResourceId == resourceId && i == scheduledStart && j == scheduledEnd)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks only in DeletedList, that is, items removed since the last save.
        /// </summary>
        public bool ContainsDeleted(int resourceId)
        {
            foreach (ProjectResource item in DeletedList)
            {
                if (item.ResourceId == resourceId) return true;
            }
            return false;
        }

        /// <summary>
        /// The same template id, attachments and CC go to every flagged item; an exception from one
        /// send stops the rest.
        /// </summary>
        public void EmailResources(int projectId, Utilities.MailAttachments attachments, int templateId, string mailCC)
        {
            foreach (ProjectResource item in this)
            {
                if (item.RequiresEmail) SendResourceEmail(item, projectId, attachments, templateId, mailCC);
            }
        }

        #region [ Persistence Methods ]
        /// <summary>
        /// The template is loaded once per item, and the four mappers are applied to it in turn
        /// before Subject and Body are read from it.
        /// </summary>
        private void SendResourceEmail(ProjectResource projectResource, int projectId, Utilities.MailAttachments attachments, int templateId, string mailCC)
        {
            EmailTemplates.EmailTemplate template = EmailTemplates.EmailTemplate.GetEmailTemplate(templateId);

            EmailTemplates.Mapping.PropertyMapper fromResource  = new EltaRia.BusinessLayer.EmailTemplates.Mapping.PropertyMapper(Resource.GetResource(projectResource.ResourceId));
            EmailTemplates.Mapping.PropertyMapper fromProject   = new EltaRia.BusinessLayer.EmailTemplates.Mapping.PropertyMapper(Project.GetProject(projectId));
            EmailTemplates.Mapping.PropertyMapper fromPractice  = new EltaRia.BusinessLayer.EmailTemplates.Mapping.PropertyMapper(Practice.GetPractice());
            EmailTemplates.Mapping.PropertyMapper fromAssignment  = new EltaRia.BusinessLayer.EmailTemplates.Mapping.PropertyMapper(projectResource);

            fromResource.MapTemplate(template);
            fromProject.MapTemplate(template);
            fromPractice.MapTemplate(template);
            fromAssignment.MapTemplate(template);

            // From is parsed as a MailAddress and turned back into a string; a malformed address
            // throws FormatException.
            string mailFrom     = new MailAddress(template.From).ToString();
            // Loads the resource again, this time for the recipient address.
            string mailTo       = Resource.GetResource(projectResource.ResourceId).Email;
            string mailCopyTo   = mailCC;
            string mailSubject  = template.Subject;
            string mailBody     = template.Body;

            SendMail(mailFrom, mailTo, mailCopyTo, mailSubject, mailBody, attachments);            
        }

        /// <summary>
        /// Needs an email server set on the practice, and without one throws
        /// InvalidOperationException. An empty recipient throws before anything is sent, and an
        /// empty CC is skipped.
        /// </summary>
        private void SendMail(string mailFrom, string mailTo, string mailCC, string subject, string body, Utilities.MailAttachments attachments)
        {
            string mailServer = Practice.GetPractice().EmailServer;
            if (mailServer != string.Empty)
            {
                try
                {
                    using (MailMessage emailMessage = new MailMessage())
                    {
                    emailMessage.From = new MailAddress(mailFrom);

                    if (mailTo != string.Empty)
                        emailMessage.To.Add(mailTo);
                    else
                        throw new InvalidOperationException("No email address is specified for this resource.");

                    if (mailCC != string.Empty) emailMessage.CC.Add(mailCC);

                    emailMessage.Subject = subject;

                    // Template bodies are sent as HTML.
                    emailMessage.IsBodyHtml = true;

                    foreach (Utilities.MailAttachment item in attachments)
                    {
                        // Each attachment is opened from the file name it gives; a missing file
                        // throws here, before sending.
                        emailMessage.Attachments.Add(new Attachment(item.FileName));
                    }

                    emailMessage.Body = body;

                    using (SmtpClient email = new SmtpClient(mailServer))
                    {
                        // The send is synchronous, so SMTP failures reach the handlers below.
                        email.Send(emailMessage);
                    }
                    }
                }
                catch (System.Net.Mail.SmtpException smtp)
                {
                    throw smtp;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
                throw new InvalidOperationException("Email server not specified");
        }

		/// <summary>
		/// Internal factories, so only code in this assembly, such as the parent project, creates
		/// the collection.
		/// </summary>
		internal static ProjectResources NewProjectResources()
		{
			return new ProjectResources();
		}

		internal static ProjectResources GetProjectResources(SafeDataReader dr)
		{
			return new ProjectResources(dr);
		}

		/// <summary>
		/// MarkAsChild makes the collection save through its parent rather than through its own
		/// Save.
		/// </summary>
		private ProjectResources()
		{
			MarkAsChild();
		}
		
		private ProjectResources(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		
		/// <summary>
		/// Reads every remaining row from a reader the caller has already positioned, with list
		/// change events off while loading.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			RaiseListChangedEvents = false;
			while (dr.Read())
			{
				this.Add(ProjectResource.GetResource(dr));
			}
			RaiseListChangedEvents = true;
		}
		
		/// <summary>
		/// Uses the parent's open connection and project. Deletes run first and DeletedList is
		/// cleared; then new items are inserted and the others updated.
		/// </summary>
		internal void Update(SqlConnection cn, Project project)
		{
			RaiseListChangedEvents = false;
			foreach (ProjectResource item in DeletedList)
			{
			    item.DeleteSelf(cn, project);
			}
			DeletedList.Clear();
			
			foreach (ProjectResource item in this)
			{
			    if (item.IsNew)
			    {
			        item.Insert(cn, project);
			    }
			    else
			    {
			        item.Update(cn, project);
			    }
			}
			RaiseListChangedEvents = true;
		}
		#endregion
    }
}
