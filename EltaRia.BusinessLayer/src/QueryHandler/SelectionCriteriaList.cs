/*
 * A serializable list of SelectionCriteria that adds no members.
 */
using System;
using System.Collections.Generic;

using Csla;

namespace EltaRia.BusinessLayer.QueryHandler
{
    [Serializable()]
    public class SelectionCriteriaList : List<SelectionCriteria>
    { 
        
    }
}
