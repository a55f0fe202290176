// Stand-in for the Csla business-object library: the editable business object base
// (new/dirty/valid/deleted state, validation and authorization rules, property change notice, n-level
// undo, save through the data portal), written from the calls in EltaRia.WindowsUI and EltaRia.BusinessLayer.
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using Csla.Attributes;
using Csla.Authorization;
using Csla.Util;
using Csla.Validation;

namespace Csla.Util
{
    /// <summary>Deep copies through binary serialization.</summary>
    public static class ObjectCloner
    {
        public static object Clone(object obj)
        {
            using (var buffer = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(buffer, obj);
                buffer.Position = 0;
                return formatter.Deserialize(buffer);
            }
        }
    }
}

namespace Csla.Core
{
    [Serializable]
    public abstract class BusinessBase : UndoableBase, IEditableBusinessObject, IDataPortalTarget, INotifyPropertyChanged,
        IEditableObject, IDataErrorInfo, ICloneable, IAuthorizeReadWrite
    {
        private bool _isNew = true;
        private bool _isDirty = true;
        private bool _isDeleted;
        [NotUndoable]
        private bool _isChild;
        [NotUndoable]
        private ValidationRules _validationRules;
        [NotUndoable]
        private AuthorizationRules _authorizationRules;
        [NotUndoable, NonSerialized]
        private bool _bindingEdit;
        [NotUndoable, NonSerialized]
        private object _parent;
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        protected BusinessBase()
        {
            _validationRules = new ValidationRules(this);
            _authorizationRules = new AuthorizationRules();
            AddBusinessRules();
            AddAuthorizationRules();
        }

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            _validationRules.SetTarget(this);
            AddBusinessRules();
        }

        #region State

        [Browsable(false)]
        public bool IsNew
        {
            get { return _isNew; }
        }

        [Browsable(false)]
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        [Browsable(false)]
        public virtual bool IsDirty
        {
            get { return _isDirty; }
        }

        [Browsable(false)]
        public virtual bool IsValid
        {
            get { return _validationRules.IsValid; }
        }

        [Browsable(false)]
        public virtual bool IsSavable
        {
            get { return IsDirty && IsValid; }
        }

        protected internal bool IsChild
        {
            get { return _isChild; }
        }

        protected void MarkAsChild()
        {
            _isChild = true;
        }

        /// <summary>The list that holds this child object; set when the child is added to it.</summary>
        protected object Parent
        {
            get { return _parent; }
        }

        void IEditableBusinessObject.SetParent(object parent)
        {
            _parent = parent;
        }

        protected virtual void MarkNew()
        {
            _isNew = true;
            _isDeleted = false;
            MarkDirty();
        }

        protected virtual void MarkOld()
        {
            _isNew = false;
            MarkClean();
        }

        protected void MarkDeleted()
        {
            _isDeleted = true;
            MarkDirty();
        }

        protected void MarkDirty()
        {
            _isDirty = true;
            OnPropertyChanged(string.Empty);
        }

        protected void MarkClean()
        {
            _isDirty = false;
            OnPropertyChanged(string.Empty);
        }

        /// <summary>Marks a root object for deletion; the next Save deletes it.</summary>
        public virtual void Delete()
        {
            if (_isChild)
                throw new NotSupportedException("A child object is deleted by removing it from its parent list");
            MarkDeleted();
        }

        void IEditableBusinessObject.DeleteChild()
        {
            MarkDeleted();
        }

        #endregion

        #region Rules

        protected ValidationRules ValidationRules
        {
            get { return _validationRules; }
        }

        protected AuthorizationRules AuthorizationRules
        {
            get { return _authorizationRules; }
        }

        protected virtual void AddBusinessRules()
        {
        }

        protected virtual void AddAuthorizationRules()
        {
        }

        [Browsable(false)]
        public virtual BrokenRulesCollection BrokenRulesCollection
        {
            get { return _validationRules.GetBrokenRules(); }
        }

        /// <summary>Whether the user may read the calling property; throws SecurityException if not and asked to.</summary>
        public bool CanReadProperty(bool throwOnFalse, [CallerMemberName] string propertyName = "")
        {
            bool result = CanReadProperty(propertyName);
            if (throwOnFalse && !result)
                throw new SecurityException("Property get not allowed: " + propertyName);
            return result;
        }

        public virtual bool CanReadProperty(string propertyName)
        {
            return _authorizationRules.IsReadAllowed(propertyName);
        }

        /// <summary>Whether the user may write the calling property; throws SecurityException if not and asked to.</summary>
        public bool CanWriteProperty(bool throwOnFalse = false, [CallerMemberName] string propertyName = "")
        {
            bool result = CanWriteProperty(propertyName);
            if (throwOnFalse && !result)
                throw new SecurityException("Property set not allowed: " + propertyName);
            return result;
        }

        public virtual bool CanWriteProperty(string propertyName)
        {
            return _authorizationRules.IsWriteAllowed(propertyName);
        }

        #endregion

        #region Property change

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = _propertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Checks the property's rules, marks the object dirty and tells the listeners.</summary>
        protected virtual void PropertyHasChanged([CallerMemberName] string propertyName = "")
        {
            _validationRules.CheckRules(propertyName);
            _isDirty = true;
            OnPropertyChanged(propertyName);
        }

        #endregion

        #region Edit

        // A form's own BeginEdit stands for the binding's too, so data binding opens no second edit level.
        public void BeginEdit()
        {
            _bindingEdit = true;
            CopyState();
        }

        public void CancelEdit()
        {
            _bindingEdit = false;
            UndoChanges();
        }

        public void ApplyEdit()
        {
            _bindingEdit = false;
            AcceptChanges();
        }

        protected override void OnUndone()
        {
            _validationRules.CheckRules();
            OnPropertyChanged(string.Empty);
        }

        void IEditableObject.BeginEdit()
        {
            if (!_bindingEdit)
            {
                _bindingEdit = true;
                CopyState();
            }
        }

        void IEditableObject.EndEdit()
        {
            if (_bindingEdit)
            {
                _bindingEdit = false;
                AcceptChanges();
            }
        }

        /// <summary>
        /// When binding cancels a new child that was never committed, this stub leaves it in its
        /// parent list; Csla removes such a child from its parent.
        /// </summary>
        void IEditableObject.CancelEdit()
        {
            if (_bindingEdit)
            {
                _bindingEdit = false;
                UndoChanges();
            }
        }

        #endregion

        #region IDataErrorInfo

        string IDataErrorInfo.Error
        {
            get { return IsValid ? string.Empty : BrokenRulesCollection.ToString(); }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                BrokenRule rule = BrokenRulesCollection.GetFirstBrokenRule(columnName);
                return rule == null ? string.Empty : rule.Description;
            }
        }

        #endregion

        #region Identity

        /// <summary>
        /// Equals and GetHashCode are not overridden here, so two objects with the same id are not
        /// equal. Csla's BusinessBase compares objects by GetIdValue.
        /// </summary>
        protected abstract object GetIdValue();

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? base.ToString() : id.ToString();
        }

        object ICloneable.Clone()
        {
            return ObjectCloner.Clone(this);
        }

        #endregion

        #region Data portal

        /// <summary>Checks that a root object may be saved: not a child, not in edit, and valid unless deleted.</summary>
        protected void CheckSavable()
        {
            if (_isChild)
                throw new NotSupportedException("A child object is saved through its parent");
            // Csla throws a ValidationException when an object that is still in edit is saved.
            // This stub throws InvalidOperationException, so code that catches ValidationException
            // will not see this case here.
            if (EditLevel > 0)
                throw new InvalidOperationException("The object is still being edited; call ApplyEdit before Save");
            if (!IsValid && !IsDeleted)
                throw new ValidationException("The object is not valid and can not be saved");
        }

        protected virtual void DataPortal_Insert()
        {
            throw new NotSupportedException("Insert is not supported by " + GetType().Name);
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException("Update is not supported by " + GetType().Name);
        }

        protected virtual void DataPortal_DeleteSelf()
        {
            throw new NotSupportedException("Delete is not supported by " + GetType().Name);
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
            MarkNew();
        }

        void IDataPortalTarget.MarkOldObject()
        {
            MarkOld();
        }

        #endregion
    }
}

namespace Csla
{
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase where T : BusinessBase<T>
    {
        /// <summary>Saves a root object through the data portal and returns it; a clean object is returned as it is.</summary>
        public virtual T Save()
        {
            CheckSavable();
            if (!IsDirty)
                return (T)this;
            return DataPortal.Update((T)this);
        }

        public T Clone()
        {
            return (T)Util.ObjectCloner.Clone(this);
        }
    }
}
