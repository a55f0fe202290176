// Stand-in for the Csla business-object library: the editable list of child business
// objects (removed children kept in DeletedList, dirty/valid from the children, n-level undo, save through
// the data portal), written from the calls in EltaRia.WindowsUI and EltaRia.BusinessLayer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Csla.Core;
using Csla.Util;
using Csla.Validation;

namespace Csla
{
    [Serializable]
    public abstract class BusinessListBase<T, C> : BindingList<C>, IUndoableObject, IDataPortalTarget, ICloneable
        where T : BusinessListBase<T, C>
        where C : IEditableBusinessObject
    {
        private List<C> _deletedList = new List<C>();
        private bool _isChild;
        private Stack<KeyValuePair<List<C>, List<C>>> _stateStack = new Stack<KeyValuePair<List<C>, List<C>>>();

        protected BusinessListBase()
        {
        }

        /// <summary>Children removed from the list; the list's DataPortal_Update deletes them.</summary>
        protected List<C> DeletedList
        {
            get { return _deletedList; }
        }

        public bool ContainsDeleted(C item)
        {
            return _deletedList.Contains(item);
        }

        protected bool IsChild
        {
            get { return _isChild; }
        }

        protected void MarkAsChild()
        {
            _isChild = true;
        }

        public bool IsDirty
        {
            get
            {
                if (_deletedList.Count > 0)
                    return true;
                foreach (C child in this)
                    if (child.IsDirty)
                        return true;
                return false;
            }
        }

        public virtual bool IsValid
        {
            get
            {
                foreach (C child in this)
                    if (!child.IsValid)
                        return false;
                return true;
            }
        }

        public virtual bool IsSavable
        {
            get { return IsDirty && IsValid; }
        }

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            foreach (C child in this)
                child.SetParent(this);
            foreach (C child in _deletedList)
                child.SetParent(this);
        }

        protected override void InsertItem(int index, C item)
        {
            item.SetParent(this);
            base.InsertItem(index, item);
        }

        /// <summary>A removed child is marked deleted and kept in DeletedList.</summary>
        protected override void RemoveItem(int index)
        {
            C child = this[index];
            bool raise = RaiseListChangedEvents;
            base.RemoveItem(index);
            child.DeleteChild();
            if (!_deletedList.Contains(child))
                _deletedList.Add(child);
            RaiseListChangedEvents = raise;
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(0);
        }

        #region Edit

        public int EditLevel
        {
            get { return _stateStack.Count; }
        }

        void IUndoableObject.CopyState()
        {
            BeginEdit();
        }

        void IUndoableObject.UndoChanges()
        {
            CancelEdit();
        }

        void IUndoableObject.AcceptChanges()
        {
            ApplyEdit();
        }

        /// <summary>
        /// In Csla, BeginEdit, CancelEdit and ApplyEdit on a list marked as child throw
        /// NotSupportedException. In this stub none of the three checks IsChild, so a child list
        /// can be edited on its own.
        /// </summary>
        public void BeginEdit()
        {
            foreach (C child in this)
                child.CopyState();
            foreach (C child in _deletedList)
                child.CopyState();
            _stateStack.Push(new KeyValuePair<List<C>, List<C>>(new List<C>(this), new List<C>(_deletedList)));
        }

        /// <summary>Puts back the children and the deleted list of the last BeginEdit, each child as it was.</summary>
        public void CancelEdit()
        {
            if (_stateStack.Count == 0)
                return;
            KeyValuePair<List<C>, List<C>> state = _stateStack.Pop();
            foreach (C child in state.Key)
                child.UndoChanges();
            foreach (C child in state.Value)
                child.UndoChanges();
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            Items.Clear();
            foreach (C child in state.Key)
                Items.Add(child);
            _deletedList = state.Value;
            RaiseListChangedEvents = raise;
            ResetBindings();
        }

        public void ApplyEdit()
        {
            if (_stateStack.Count == 0)
                return;
            _stateStack.Pop();
            foreach (C child in this)
                child.AcceptChanges();
            foreach (C child in _deletedList)
                child.AcceptChanges();
        }

        #endregion

        #region Save

        public virtual T Save()
        {
            if (_isChild)
                throw new NotSupportedException("A child list is saved through its parent");
            if (EditLevel > 0)
                throw new InvalidOperationException("The list is still being edited; call ApplyEdit before Save");
            if (!IsValid)
                throw new ValidationException("The list holds an object that is not valid and can not be saved");
            if (!IsDirty)
                return (T)this;
            return DataPortal.Update((T)this);
        }

        public T Clone()
        {
            return (T)ObjectCloner.Clone(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException("Update is not supported by " + GetType().Name);
        }

        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e)
        {
        }

        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
        }

        void IDataPortalTarget.OnInvoke(DataPortalEventArgs e)
        {
            DataPortal_OnDataPortalInvoke(e);
        }

        void IDataPortalTarget.OnInvokeComplete(DataPortalEventArgs e)
        {
            DataPortal_OnDataPortalInvokeComplete(e);
        }

        void IDataPortalTarget.MarkNewObject()
        {
        }

        void IDataPortalTarget.MarkOldObject()
        {
        }

        #endregion
    }
}
