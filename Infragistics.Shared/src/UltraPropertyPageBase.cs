#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
#endregion

namespace Infragistics.Shared
{
	/// <summary>
	/// Base UserControl for property pages.
	/// </summary>
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class UltraPropertyPageBase : System.Windows.Forms.UserControl
	{
		#region Member Variables
		private bool isDirty = false;
		#endregion // Member Variables

		#region Methods

		/// <summary>
		/// Used to initialize the control.
		/// </summary>
		/// <param name="baseObject">typically, the component for which the user will be modifying settings.</param>
		public abstract void InitializeControl( object baseObject );
		
		/// <summary>
		/// Called to apply the changes made on the page to the edited object.
		/// </summary>
		public abstract void ApplyChanges();

		#endregion // Methods

		#region Public /internal Properties

		/// <summary>
		/// Gets a flag indicating whether the object the control is editing has changed or not.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
		}
		#endregion // Public /internal Properties

		#region Dirty state methods, Events

		#region DirtyState


		/// <summary>
		/// Occurs when the dirty state of the page changes.
		/// </summary>
		public event System.EventHandler DirtyStateChanged;		
		
		/// <summary>
		/// Raises the dirty state changed event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnDirtyStateChanged( System.EventArgs e )
		{
			if ( this.DirtyStateChanged != null )
				this.DirtyStateChanged( this, e );
		}
		#endregion // DirtyState

		#region StateDirtied

		/// <summary>
		/// State dirtied event occurs prior to the dirtied state and designed to notify the
		/// state client of a pending dirty.
		/// </summary>
		public event System.EventHandler StateDirtied;
		
		#endregion // State Dirtied
		#endregion // Dirty state methods, Events

		#region Dirty/Clean() and abstract methods of IUltraPExplorerpage
		/// <summary>
		/// Causes the IUltraPropertyPage to fire the <see cref="DirtyStateChanged"/> method. 
		/// </summary>
		protected void Dirty( )
		{
			// StateDirtied fires on every call to Dirty, while DirtyStateChanged fires only when
			// the state goes from clean to dirty.
			if ( null != this.StateDirtied )
				this.StateDirtied( this, System.EventArgs.Empty );

			if ( this.isDirty )
				return;

			this.isDirty = true;
			this.OnDirtyStateChanged( System.EventArgs.Empty );
		}

		/// <summary>
		/// Resets the Dirty flag to false.
		/// </summary>
		protected void Clean( )
		{
			// return if we're already clean
			if ( !this.isDirty )
				return;

			this.isDirty = false;
			this.OnDirtyStateChanged( System.EventArgs.Empty );
		}

		/// <summary>
		/// Called when cancelling changes.
		/// </summary>
		public virtual void CancelChanges( )
		{

		}

		/// <summary>
		/// Called to save the current state of the property control.
		/// </summary>
		protected internal virtual void SaveState()
		{}

		#endregion // Dirty/Clean() and abstract methods of IUltraPExplorerpage

		
	}
}
