/*
 * Wraps one description string for a dropdown entry. The constructor is private, so instances come
 * only from NewSelectValue, and the setter can change the text afterwards.
 */
using System;

namespace EltaRia.BusinessLayer.QueryHandler
{
    /// <summary>
    /// Hold query BussinessObject required for Dropdown.
    /// </summary>
    [Serializable()]
    public class SelectValue
    {
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private SelectValue(string description)
        {
            _description = description;
        }

        public static SelectValue NewSelectValue(string description)
        {
            return new SelectValue(description);
        }
    }
}
