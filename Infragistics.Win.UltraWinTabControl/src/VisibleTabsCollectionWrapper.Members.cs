using System.Collections;

namespace Infragistics.Win.UltraWinTabControl
{
	// The list members that the tabs collection calls on the wrapper directly; they go through the
	// wrapper's IList implementation, which tells accessibility clients of the change.
	internal partial class VisibleTabsCollectionWrapper
	{
		internal int Add(UltraTab tab)
		{
			return ((IList)this).Add(tab);
		}

		internal void Insert(int index, UltraTab tab)
		{
			((IList)this).Insert(index, tab);
		}

		internal void RemoveAt(int index)
		{
			((IList)this).RemoveAt(index);
		}
	}
}
