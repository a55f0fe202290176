using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar.Design;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Represents a collection of <see cref="UltraStatusPanel"/> objects.
	/// </summary>
	/// <seealso cref="UltraStatusBar.Panels"/>
    [Editor(typeof(PanelsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class UltraStatusPanelsCollection : KeyedSubObjectsCollectionBase, IList, ICollection, IEnumerable
	{
		#region Private/Internal Vars

		private UltraStatusBar owningControl = null;

		#endregion // Private/Internal Vars

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="UltraStatusPanelsCollection"/>. This constructor is for internal use only.
        /// </summary>
        /// <param name="owningControl"></param>
        public UltraStatusPanelsCollection(UltraStatusBar owningControl)
        {
            // Every mutation below calls into the owning control, so a collection without an owner
            // is not allowed.
            if (owningControl == null)
                throw new ArgumentNullException();

            this.owningControl = owningControl;
        }
        #endregion Constructor

        #region Public Interface

        #region All
        /// <summary>
        /// Returns/sets all the objects in the collection
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override object[] All
        {
            get { return base.All;  }
            // Replacing the whole contents at once is refused; panels must go through Add, Insert
            // and Remove so events are hooked and the control initialised.
            set 
            { 
                // this can't be set
                throw new NotSupportedException();
            }
        }
        #endregion All

        #region InitialCapacity
		/// <summary>
		/// Overridden
		/// </summary>
		protected override int InitialCapacity { get { return 3; } }
        #endregion InitialCapacity

        #region IsReadOnly
        /// <summary>
        /// Gets whether the collection is read-only.
        /// </summary>
        public override bool IsReadOnly { get { return false; } }
        #endregion IsReadOnly

        #region OwningControl
        /// <summary>
        /// Gets a reference to the status bar item that owns this item.
        /// </summary>
        internal UltraStatusBar OwningControl { get { return this.owningControl; } }
        #endregion OwningControl

        #region IList Support
        bool IList.IsFixedSize
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get { return this.GetItem(index); }
            set
            {
				if (value == null) 
                    throw new ArgumentNullException();

				// Only existing slots may be assigned; appending through the indexer throws,
				// unlike Insert which accepts index == Count.
				if (index < 0 || index > this.Count - 1)
                    throw new ArgumentOutOfRangeException();
	
				if ((value is UltraStatusPanel) == false)
                    throw new ArgumentException(SR.GetString("LE_V2_Exception_17"));

				UltraStatusPanel panel = (UltraStatusPanel)value;
				UltraStatusPanel oldPanel = this[index];
				
				// if the Panels collection already has the item and the
				// item is in the correct position, then return
				//
				if (this.Contains(panel))
				{
					// Same panel already at this slot: nothing to do, and no change notification
					// is raised.
					if (this.IndexOf(panel) == index)
						return;
					else
						this.Remove(panel);  // remove if it's not the correct position
				}

				// The panel previously at this index is removed and the new panel takes its slot.
				this.Remove(oldPanel);
				this.AddHelper(panel, true, Math.Min(index, this.Count));
			}
        }

		/// <summary>
		/// Gets the status panel at the specified index.
		/// </summary>
		public UltraStatusPanel this[int index] 
		{
			get { return this.GetItem(index) as UltraStatusPanel;  }
		}

		/// <summary>
		/// returns the UltraStatusPanel that matches the specified key 
		/// </summary>
		public UltraStatusPanel this[string key] { get { return this.GetItem(key) as UltraStatusPanel; } }
        #endregion IList Support

        #region Methods

        #region OnSubObjectPropChanged
        /// <summary>
		/// This is used to notify the owner(UltraStatusBar) that a
		/// property of one of its sub-objects has changed.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{            
			base.NotifyPropChange(StatusBarPropertyIds.Panel, propChangeInfo);
		}
        #endregion OnSubObjectPropChanged

        #region CreateArray
        /// <summary>
        /// Creates an array of the proper type
        /// </summary>
        /// <returns></returns>
        protected override object[] CreateArray()
		{ 
			// Typed array so that All returns UltraStatusPanel[] rather than object[].
			return new UltraStatusPanel[this.Count]; 
		}
        #endregion CreateArray

        #region Add
        /// <summary>
		/// Adds a new panel to the collection using default settings.
		/// </summary>
		public UltraStatusPanel Add() 
		{
			return this.Add(string.Empty, string.Empty, PanelStyle.Text);
		}

		/// <summary>
		/// Adds a new panel to the collection using the specified key and default settings.
		/// </summary>
		/// <param name="key">The key for the new panel.</param>
		public UltraStatusPanel Add(string key) 
		{ 
			return this.Add(key, string.Empty, PanelStyle.Text);
		}

		/// <summary>
		/// Adds a new panel to the collection using the specified style.
		/// </summary>
		/// <param name="style">The style of the new panel</param>
		public UltraStatusPanel Add(PanelStyle style) 
		{ 
			return this.Add(string.Empty, string.Empty, style);
		}

		/// <summary>
		/// Adds a new panel to the collection using the specified key and default settings.
		/// </summary>
		/// <param name="key">The key for the new panel.</param>
		/// <param name="text">The text of the new panel.</param>
		public UltraStatusPanel Add(string key, string text) 
		{ 
			return this.Add(key, text, PanelStyle.Text);
		}

		/// <summary>
		/// Adds a new panel to the collection using the specified key
		/// </summary>
		/// <param name="key">The key for the new panel.</param>
		/// <param name="style">The style of the new panel</param>
		public UltraStatusPanel Add(string key, PanelStyle style) 
		{
			return this.Add(key, string.Empty, style);
		}

		/// <summary>
		/// Adds a new panel to the collection.
		/// </summary>
		/// <param name="key">The key for the new panel.</param>
		/// <param name="text">The text of the new panel.</param>
		/// <param name="style">The style of the new panel</param>
		public UltraStatusPanel Add(string key, string text, PanelStyle style) 
		{
			// validate the key doesn't already exist
			this.ValidateKeyDoesNotExist(key);

			// Key uniqueness is checked before construction, and again inside AddHelper.
			UltraStatusPanel panel = new UltraStatusPanel(key, text, style, this);
			this.AddHelper(panel, true);
			return panel;
		}

		/// <summary>
		/// Adds a new panel to the collection.
		/// </summary>
		/// <param name="value">An <see cref="UltraStatusPanel"/> object to be added to the colllection.</param>
		public int Add(object value)
		{
			// A value that is not an UltraStatusPanel becomes null and makes AddHelper throw
			// ArgumentNullException.
			return this.AddHelper(value as UltraStatusPanel, true);
		}

		/// <summary>
		/// Helper method for adding a new panel to the collection.
		/// </summary>
		/// <param name="panel">The status panel to add</param>
		/// <param name="notify">Determines if we should notify the container that the collection has changed</param>
		protected int AddHelper(UltraStatusPanel panel, bool notify)
		{
			// Appends at the end: with 3 panels the new panel gets index 3.
			int index = this.Count;
			this.AddHelper(panel, notify, index);
			return index;
		}

		/// <summary>
		/// Helper method for adding a new panel to the collection.
		/// </summary>
		/// <param name="panel">The status panel to add</param>
		/// <param name="notify">Determines if we should notify the container that the collection has changed</param>
		/// <param name="newIndex">Determines where to plugin the panel</param>
		protected int AddHelper(UltraStatusPanel panel, bool notify, int newIndex)
		{            
			if (panel == null) 
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_18"));

			// newIndex may equal Count, which appends; anything larger or negative throws.
			if (newIndex < 0 || newIndex > this.Count)
				throw new ArgumentOutOfRangeException();

            // Validate the panel if it already exists then return the index
			if (this.Contains(panel))
				return this.IndexOf(panel);

            // Validate the panel has not already been parented
			if (panel.UltraStatusBar != null && panel.UltraStatusBar != this.owningControl)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_19"));

            // validate the key is unique
			this.ValidateKeyDoesNotExist(panel.Key);

            // Insert the item internally
			this.InternalInsert(newIndex, panel);
			
			// We need to listen to the panel prop change so we can update the UI
			((SubObjectBase)panel).SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			// Anytime a new panel is added update the control so that it has reference to the new panel
			panel.InitControl(this.owningControl);

			// AddRange passes false so it can raise a single Reorder and property-change
			// notification after adding many panels.
			if ( notify )
			{
				this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);

                // notify property change
				base.NotifyPropChange(StatusBarPropertyIds.Panel);
			}

			return newIndex;
		}

		/// <summary>
		/// Insets a panel at the specified index
		/// </summary>
		/// <param name="index">Panel's index</param>
		/// <param name="panel">An <see cref="UltraStatusPanel"/>object to insert</param>
		public void Insert(int index, UltraStatusPanel panel)
		{
			this.AddHelper(panel, true, index);
		}
		#endregion //Add

        #region Clear
        /// <summary>
		/// Clears all items from the collection
		/// </summary>
		public void Clear()
		{
			// Handlers are unhooked and hosted controls released before the backing list is
			// cleared, while the panels are still reachable.
			UltraStatusPanel panel = null;
			PanelsEnumerator en = this.GetEnumerator();

			// First, perform cleanup of each item (remove pointers to other objects...)
			while ( en.MoveNext() )
			{
				panel = en.Current;
                
				// Unhook event handler
				((SubObjectBase)panel).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				
				panel.UnparentCustomControl();
			}

			// Now actually clear out the collection.
			this.InternalClear();

			this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);
			
			// notify property change
			base.NotifyPropChange(StatusBarPropertyIds.Panel);
		}
		#endregion //Clear

        #region Remove
        /// <summary>
		/// Removes a panel from the collection
		/// </summary>
		/// <param name="obj">The <see cref="UltraStatusPanel"/> to remove</param>
		public void Remove(object obj)
		{
			UltraStatusPanel pan = obj as UltraStatusPanel;
			this.Remove(pan);
		}

		/// <summary>
		/// Removes a panel from the collection
		/// </summary>
		/// <param name="panel">The <see cref="UltraStatusPanel"/> to remove</param>
		public void Remove(UltraStatusPanel panel)
		{
			// Null or foreign panels are ignored here, so the null check below is reached only if
			// Contains reports true for null.
			if (!this.Contains(panel))
				return;

			if (panel == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_20"));

			// Unhook event handler
			((SubObjectBase)panel).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			
			panel.UnparentCustomControl();
			
			this.InternalRemove(panel);

			this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);

			// notify property change
			base.NotifyPropChange(StatusBarPropertyIds.Panel);
		}

		/// <summary>
		/// Removes an <see cref="UltraStatusPanel"/> from the collection.
		/// </summary>
		/// <param name="index">Index of the panel to remove.</param>
		public void RemoveAt(int index)
		{
			// The indexer returns null for a non-panel item; an out-of-range index is left to
			// GetItem to reject.
			UltraStatusPanel panel = this[index];

			if (panel == null)
				throw new ArgumentOutOfRangeException();

			// Unhook event handler
			((SubObjectBase)panel).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			
			// As in Remove, the hosted control is unparented and an accessibility Reorder raised.
			panel.UnparentCustomControl();

			this.InternalRemoveAt(index);

			this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);
			
			// notify property change
			base.NotifyPropChange(StatusBarPropertyIds.Panel);
		}
        #endregion Remove

        #region IList Implementation
        void IList.Insert(int index, object obj)
		{
			// Non-panel objects become null and make AddHelper throw.
			this.AddHelper(obj as UltraStatusPanel, true, index);
		}
        #endregion IList Implementation

        #region AddRange
        /// <summary>
        /// Add a number of <see cref="UltraStatusPanel"/> to the collection
        /// </summary>
        /// <param name="panels"></param>
        public void AddRange(UltraStatusPanel[] panels)
        {
            if (panels == null)
                throw new ArgumentNullException();

            for (int i = 0; i < panels.Length; i++)
            {
                UltraStatusPanel group = panels[i];

                // Null and disposed panels are skipped rather than causing a throw.
                if (group != null && !group.Disposed)
                    this.AddHelper(group, false);
            }

            // One Reorder and one property change cover the whole batch, even when nothing was
            // added.
            this.owningControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder);
				
			// notify property change
			base.NotifyPropChange(StatusBarPropertyIds.Panel);
		}
        #endregion AddRange

        #region GetEnumerator
        /// <summary>
        /// Returns an enumerator for the <see cref="PanelsEnumerator"/>
        /// </summary> 
        public PanelsEnumerator GetEnumerator()
        {
			return new PanelsEnumerator(this);
		}
        #endregion GetEnumerator

        #region Contains
		/// <summary>
		/// Returns true if the <paramref name="value"/> is in the collection.
		/// Otherwise, returns false.
		/// </summary>
		/// <param name="value">Status panel to check for in the collection.</param>
		/// <returns>True if the <paramref name="value"/> is in the collection.
		/// Otherwise, returns false.</returns>
		bool IList.Contains(object value)
		{
			return base.Contains(value);
		}
        #endregion Contains

        #endregion Methods

        #endregion Public Interface
    }
    #region PanelsEnumerator Class

    /// <summary>
    /// Custom Enumerator for the <see cref="UltraStatusPanelsCollection"/>
    /// </summary>
    public class PanelsEnumerator : DisposableObjectEnumeratorBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="PanelsEnumerator"/>
        /// </summary>
        /// <param name="panels"></param>
        internal PanelsEnumerator(UltraStatusPanelsCollection panels) : base(panels) { }

        #endregion //Constructor

        #region Public Properties

        /// <summary>
        /// Current item in the enumeration
        /// </summary>
        public UltraStatusPanel Current { get { return (UltraStatusPanel)((IEnumerator)this).Current; } }

        #endregion //Public Properties
    }

    #endregion // PanelsEnumerator Class
}
