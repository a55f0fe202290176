using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	// The members of the shared controls collection that its callers use and its file lacks: adding
	// and removing controls, which hooks and unhooks their Disposed and ParentChanged events and
	// reparents them through OnControlAdded and OnControlRemoved.
	public partial class SharedControlsCollection
	{
		/// <summary>
		/// Adds a control; it is shown on the selected tab's page unless that tab excludes it.
		/// </summary>
		/// <param name="control">The control to add.</param>
		/// <returns>The index of the control.</returns>
		public int Add(Control control)
		{
			if (null == control)
				throw new ArgumentNullException("control");

			int index = this.IndexOf(control);
			if (index >= 0)
				return index;

			index = this.List.Add(control);
			control.Disposed += this.ControlDisposedHandler;
			control.ParentChanged += this.ControlParentChangedHandler;
			this.OnControlAdded(control);
			return index;
		}

		/// <summary>
		/// Removes the control at the specified index.
		/// </summary>
		/// <param name="index">The index of the control.</param>
		public void RemoveAt(int index)
		{
			Control control = this[index];
			this.List.RemoveAt(index);
			control.Disposed -= this.ControlDisposedHandler;
			control.ParentChanged -= this.ControlParentChangedHandler;
			this.OnControlRemoved(control);
		}

		/// <summary>
		/// Removes all the controls.
		/// </summary>
		public void Clear()
		{
			for (int i = this.Count - 1; i >= 0; i--)
				this.RemoveAt(i);
		}

		private void OnControlDisposed(object sender, EventArgs e)
		{
			Control control = sender as Control;
			if (null != control)
				this.Remove(control);
		}
	}
}
