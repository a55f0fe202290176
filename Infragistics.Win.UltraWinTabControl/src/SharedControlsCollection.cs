#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Forms;

#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl
{
	#region SharedControlsCollection
	
	/// <summary>
	/// The type for the <see cref="UltraTabControlBase.SharedControls"/> and <see cref="UltraTab.ExcludedSharedControls"/> collections.
	/// </summary>
    [ListBindable(false)]
	public partial class SharedControlsCollection : DisposableObjectCollectionBase
	{
		#region Member Variables

		private UltraTabControlBase tabControl;
		private UltraTab tab;

        private EventHandler controlDisposedHandler = null;
        private EventHandler controlParentChangedHandler = null;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="SharedControlsCollection"/>.
		/// </summary>		
		internal SharedControlsCollection(UltraTabControlBase tabControl, UltraTab tab)
		{
			this.tabControl		= tabControl;
			this.tab			= tab;
		}

		#endregion Constructor

		#region Base Class Overrides

		#region InitialCapacity

		/// <summary>
		/// Returns the default initial capacity for the list.
		/// </summary>
#if DEBUG
		/// <seealso cref="List"/>
#endif

		protected override int InitialCapacity
		{
			get
			{
				// We usually don't insert a large amount of tabs. So set
				// the default capacity to just 10.
				// 
				return 10;
			}
		}

		#endregion InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns false since we don't want to prevent a modification of the collection.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion IsReadOnly

		#region OnDispose

		/// <summary>
		/// Called when the collection has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
            this.Clear();
		}
		
		#endregion OnDispose

		#endregion Base Class Overrides

		#region Public Methods

		#region this[int index]

		/// <summary>
		/// Returns a control at the specified index.
		/// </summary>
		public Control this[int index]
		{
			get { return (Control)this.GetItem(index); }
		}

        #endregion this[int index]

        #region ControlDisposedHandler

        private EventHandler ControlDisposedHandler
        {
            get
            {
                if (null == this.controlDisposedHandler)
                {
                    this.controlDisposedHandler = new EventHandler(this.OnControlDisposed);
                }

                return this.controlDisposedHandler;
            }
        }

        #endregion ControlDisposedHandler

        #region ControlParentChangedHandler

        private EventHandler ControlParentChangedHandler
        {
            get
            {
                if (null == this.controlParentChangedHandler)
                {
                    this.controlParentChangedHandler = new EventHandler(this.OnControlParentChanged);
                }

                return this.controlParentChangedHandler;
            }
        }

        #endregion ControlParentChangedHandler

        #region Contains

        /// <summary>
		/// Determines if the specified control can be found in the collection.
		/// </summary>
		public bool Contains(Control control)
		{
			return this.IndexOf(control) >= 0;
		}

		#endregion Contains

		#region CopyTo

		/// <summary>
		/// Copies the items in this collection to the specified array starting at the index specified.
		/// </summary>
		public void CopyTo(Control[] array, int arrayIndex)
		{
			base.CopyTo(array, arrayIndex);
		}

		#endregion CopyTo

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator for the collection
		/// </summary>
		public SharedControlsCollection.SharedControlsEnumerator GetEnumerator()
		{
			return new SharedControlsCollection.SharedControlsEnumerator(this);
		}

		#endregion GetEnumerator

		#region Remove

		/// <summary>
		/// Removes the specified control from the collection.
		/// </summary>		
		public void Remove(Control control)
		{
			int index = this.IndexOf(control);

			if (index >= 0)
				this.RemoveAt(index);
		}

		#endregion Remove

		#endregion Public Methods

		#region Internal Methods

		#region CloneList

		internal System.Collections.ArrayList CloneList()
		{
			return this.List.Clone() as System.Collections.ArrayList;
		}

		#endregion CloneList

		#region InitTabControl

		internal void InitTabControl( UltraTabControlBase tabControl )
		{
			this.tabControl = tabControl;
		}

		#endregion InitTabControl

		#region RefreshZorder

		internal void RefreshZorder()
		{
			// don't bother if we have just one control in the shared controls
			// collection
			//
			if (this.Count < 2)
				return;

			try
			{
				System.Security.Permissions.UIPermission uiPerm = null;
				uiPerm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
				uiPerm.Assert();

				// Take the ZOrder of the controls as well as the shared controls
				// collection order into account when sorting the controls.
				// 
				this.List.Sort( new ZorderSortComparer( this ) );
			}
			catch 
			{
			}
		}

		#endregion RefreshZorder

		#endregion Internal Methods

		#region Private Methods

		#region OnControlAdded

		private void OnControlAdded( Control control )
		{
			UltraTabControlBase ctl = this.tabControl;
			if ( null == ctl && null != this.tab )
				ctl = this.tab.TabControl;

			if ( null == ctl || ctl.Initializing || ctl.IsDesignMode || ctl.Disposing || ctl.IsDisposed )
				return;

			UltraTab selectedTab = ctl.SelectedTab;
			UltraTabPageControl tabPage = null;

			if ( null != selectedTab )
			{
				if ( !selectedTab.HasExcludedSharedControls || !selectedTab.ExcludedSharedControls.Contains( control ) )
					tabPage = selectedTab.TabPage;
			}

			if (null == tabPage)
				tabPage = ctl.SharedControlsPage;

			this.ReparentControl( control, tabPage );
		}

		#endregion OnControlAdded

        #region SharedControlsEnumerator

        /// <summary>
        /// Enumerator class used for enumerating an <see cref="SharedControlsCollection"/>
        /// </summary>
        public class SharedControlsEnumerator : DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Initializes a new instance of a SharedControlsEnumerator.
            /// </summary>
            /// <param name="sharedControls">Collection that is to be enumerated.</param>
            public SharedControlsEnumerator(SharedControlsCollection sharedControls)
                : base(sharedControls) { }

            /// <summary>
            /// Gets the item to which the enumerator is currently referring to.
            /// </summary>
            public Control Current
            {
                get { return (Control)((System.Collections.IEnumerator)this).Current; }
            }
        }

        #endregion //SharedControlsEnumerator

		#region OnControlParentChanged

		private void OnControlParentChanged( object sender, EventArgs e )
		{
			Control control = sender as Control;

			if ( null == control )
				return;

			if ( null == this.tabControl || this.tabControl.IsDisposed || this.tabControl.Disposing ||
				this.tabControl.Initializing )
				return;

			// ReparentControl call below will cause this event to be generated
			// as well. That's the reason why we need to check for 
			// SharedControlBeingReparented.
			// 
			if ( control != this.tabControl.SharedControlBeingReparented )
				this.Remove( control );
		}

		#endregion OnControlParentChanged

		#region OnControlRemoved

		private void OnControlRemoved( Control control )
		{
			UltraTabControlBase ctl = this.tabControl;
			
			if ( null == ctl && null != this.tab )
				ctl = this.tab.TabControl;

			if ( null == ctl || 
				ctl.Initializing ||
				ctl.IsDesignMode ||
				ctl.Disposing ||
				ctl.IsDisposed ||
				!ctl.IsHandleCreated )
				return;

			if ( null != this.tab )
			{
				if ( this.tab == ctl.SelectedTab && ctl.SharedControls.Contains( control ) )
					this.ReparentControl( control, this.tab.TabPage );
			}
			else
			{
				try
				{
					System.Security.Permissions.UIPermission uiPerm = null;
					uiPerm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
					uiPerm.Assert();

					if ( null == ctl.Parent )
						return;
				}
				catch ( System.Security.SecurityException )
				{
					return;
				}

				this.ReparentControl( control, ctl.Parent );
			}
		}

		#endregion OnControlRemoved
		
		#region ReparentControl

		private void ReparentControl( Control control, Control newParent )
		{
			if ( !newParent.Controls.Contains( control ) )
			{
				UltraTabControlBase ctl = this.tabControl;

				if ( null == ctl && null != this.tab )
					ctl = this.tab.TabControl;

				if ( null != ctl )
				{
					try
					{
						ctl.SharedControlBeingReparented = control;

						newParent.Controls.Add( control );
					}
					finally
					{
						// Restore back the shared control being reparented in the finally block so
						// it gets restored no matter what.
						// 
						ctl.SharedControlBeingReparented = null;
					}
				}
			}
		}

		#endregion ReparentControl

		#endregion Private Methods

        #region ZorderSortComparer

		private class ZorderSortComparer : System.Collections.IComparer
		{
			// ------------------------------------------------------------------------
			private SharedControlsCollection sharedControls;
			// ------------------------------------------------------------------------
			internal ZorderSortComparer( SharedControlsCollection sharedControls ) 
			{
				this.sharedControls = sharedControls;
			}
			// ------------------------------------------------------------------------
			#region Compare

			/// <summary>
			/// Compares the two objects and returns the indicates their order.
			/// </summary>
			public int Compare( object x, object y )
			{
				Control xctl = x as Control, yctl = y as Control;

				// If the two controls are the same just return 0
				//
				if ( xctl == yctl )
					return 0;

				Control xparent = xctl.Parent, yparent = yctl.Parent;

				int xZOrder, yZOrder;

				// If the parents of the two controls are the same then just use the
				// ZOrder0 of the two controls relative to their parents.
				//
				if ( xparent == yparent )
				{
					xZOrder = xparent.Controls.IndexOf( xctl );
					yZOrder = yparent.Controls.IndexOf( yctl );

					if ( xZOrder < yZOrder )
						return -1;
					else if ( xZOrder > yZOrder )
						return 1;
				}

				// If the parents are not the same or if the two controls have the
				// same ZOrder as their parents, then use the index of the control
				// in the shared controls collection.
				//
				xZOrder = this.sharedControls.IndexOf( xctl );
				yZOrder = this.sharedControls.IndexOf( yctl );

				if ( xZOrder < yZOrder )
					return -1;
				else if ( xZOrder > yZOrder )
					return 1;

				// Both should never have the same index in the shared controls collection.
				// Also both can never have the same ZOrder with respect to their parents.
				return 0;
			}

			#endregion Compare
		}
        #endregion ZorderSortComparer
    }

	#endregion SharedControlsCollection


}
