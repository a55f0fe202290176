using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// A strongly typed enumerator that can be used to enumerate over an  <see cref="TreeNodesCollection"/> or  <see cref="SelectedNodesCollection"/>.
    /// </summary>
    /// <seealso cref="TreeNodesCollection.GetEnumerator"/>
    /// <seealso cref="SelectedNodesCollection.GetEnumerator"/>
    public class NodeEnumerator : DisposableObjectEnumeratorBase
    {
        #region Constructor

        internal NodeEnumerator(TreeNodesCollection nodes)
            : base(nodes)
        { }


        internal NodeEnumerator(SelectedNodesCollection nodes)
            : base(nodes)
        { }

        #endregion Constructor

        #region Current

        /// <summary>
        /// Returns the <b>UltraTreeNode</b> in the list at the current position of the enumerator.
        /// </summary>
        public new UltraTreeNode Current
        {
            get
            {
                // The cast through IEnumerator reaches the base class Current, so this property
                // only narrows the element type and adds no position logic.
                return (UltraTreeNode)((IEnumerator)this).Current;
            }
        }

        #endregion Current

    }
}
