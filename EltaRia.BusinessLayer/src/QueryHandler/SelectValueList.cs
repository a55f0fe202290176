/*
 * A serializable list of SelectValue items with no added behaviour.
 */
using System;
using System.Collections.Generic;

namespace EltaRia.BusinessLayer.QueryHandler
{
    [Serializable]
    public class SelectValueList : List<SelectValue>
    {
        public SelectValueList() 
        { 
        
        }
    }
}
