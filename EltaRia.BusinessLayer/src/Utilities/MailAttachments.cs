/*
 * Holds MailAttachment items as a plain generic list without added behavior.
 */
using System.Collections.Generic;

namespace EltaRia.BusinessLayer.Utilities
{
    public class MailAttachments : List<MailAttachment>
    { 
        public MailAttachments() : base()
        { 
        }

    }
}
