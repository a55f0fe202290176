/*
 * Logical joiners And and Or, plus None, each carrying Description text for query building.
 */
using System.Data.SqlClient;
using System.ComponentModel;

namespace EltaRia.BusinessLayer.QueryHandler
{
    public enum LogicalValue
    {
        [Description("And")]
        And,
        [Description("OR")]
        Or,
        [Description("")]
        None,
    }
}
