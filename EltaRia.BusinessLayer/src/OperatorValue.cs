/*
 * Comparison operators for building query conditions, each tagged with a Description attribute
 * giving its SQL-style text (=, Like, Between, In, >, <, >=, <=); their values run from 0 to 7 in
 * declared order.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Validation;

namespace EltaRia.BusinessLayer
{
    public enum OperatorValue
    {
        [Description("=")]
        Equals,
        [Description("Like")]
        Like,
        [Description("Between")]
        Between,
        [Description("In")]
        In,
        [Description(">")]
        GreaterThan,
        [Description("<")]
        LessThan,
        [Description(">=")]
        GreaterThanEquals,
        [Description("<=")]
        LessThanEquals,
    } 
}
