using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Implemented by a control whose scroll bars a <see cref="ScrollbarControl"/> keeps: it gives the
	/// ranges and visibility of each bar and is told when one scrolls.
	/// </summary>
	public interface IScrollableControl
	{
		bool IsScrollShown(ScrollBarType scrollBarType);
		void DirtyControl();
		Rectangle RectInsideBorders { get; }
		int MaxSize(ScrollBarType scrollBarType);
		int MinSize(ScrollBarType scrollBarType);
		int LargeChange(ScrollBarType scrollBarType);
		void OnScroll(ScrollBarType scrollBarType, ScrollEventArgs arg, ref int newPosition);
		Control Control { get; }
	}
}
