using System;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>
	/// Design-time editor of a tree's Nodes collection.
	/// </summary>
	public class TreeNodeEditor : CollectionEditor
	{
		public TreeNodeEditor(Type type) : base(type) { }
	}
}
