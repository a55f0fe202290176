// Stand-in for the Csla business-object library: read-only objects and lists, name/value
// lists and commands, written from the calls in EltaRia.WindowsUI and EltaRia.BusinessLayer.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security;
using Csla.Authorization;
using Csla.Collections;
using Csla.Util;

namespace Csla.Collections
{
    /// <summary>A binding list that refuses every change while IsReadOnly is true.</summary>
    [Serializable]
    public abstract class ReadOnlyBindingList<C> : BindingList<C>, IDataPortalTarget, ICloneable
    {
        private bool _isReadOnly = true;

        protected ReadOnlyBindingList()
        {
            AllowNew = false;
            AllowEdit = false;
            AllowRemove = false;
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            protected set { _isReadOnly = value; }
        }

        private void CheckWritable()
        {
            if (_isReadOnly)
                throw new NotSupportedException("The list is read-only");
        }

        protected override void InsertItem(int index, C item)
        {
            CheckWritable();
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            CheckWritable();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, C item)
        {
            CheckWritable();
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            CheckWritable();
            base.ClearItems();
        }

        protected override object AddNewCore()
        {
            CheckWritable();
            return base.AddNewCore();
        }

        object ICloneable.Clone()
        {
            return ObjectCloner.Clone(this);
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
    }
}

namespace Csla
{
    [Serializable]
    public abstract class ReadOnlyListBase<T, C> : ReadOnlyBindingList<C>
        where T : ReadOnlyListBase<T, C>
    {
        public T Clone()
        {
            return (T)ObjectCloner.Clone(this);
        }
    }

    /// <summary>A read-only list of key and value pairs, such as ids and names for a combo box.</summary>
    [Serializable]
    public abstract class NameValueListBase<K, V> : ReadOnlyBindingList<NameValueListBase<K, V>.NameValuePair>
    {
        [Serializable]
        public class NameValuePair
        {
            private readonly K _key;
            private readonly V _value;

            public NameValuePair(K key, V value)
            {
                _key = key;
                _value = value;
            }

            public K Key
            {
                get { return _key; }
            }

            public V Value
            {
                get { return _value; }
            }

            public override string ToString()
            {
                return Convert.ToString(_value);
            }
        }

        /// <summary>Criteria that name the list type to fetch.</summary>
        [Serializable]
        public class Criteria
        {
            /// <summary>
            /// This stub ignores listType and keeps nothing, unlike Csla, whose Criteria stores the
            /// list type it is given.
            /// </summary>
            public Criteria(Type listType)
            {
            }
        }

    }

    /// <summary>A read-only business object: values are set only by its DataPortal_Fetch.</summary>
    [Serializable]
    public abstract class ReadOnlyBase<T> : IDataPortalTarget, ICloneable, IAuthorizeReadWrite
        where T : ReadOnlyBase<T>
    {
        private readonly AuthorizationRules _authorizationRules = new AuthorizationRules();

        protected ReadOnlyBase()
        {
            AddAuthorizationRules();
        }

        protected abstract object GetIdValue();

        protected virtual void AddAuthorizationRules()
        {
        }

        protected AuthorizationRules AuthorizationRules
        {
            get { return _authorizationRules; }
        }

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

        bool IAuthorizeReadWrite.CanWriteProperty(string propertyName)
        {
            return false;
        }

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? base.ToString() : id.ToString();
        }

        public T Clone()
        {
            return (T)ObjectCloner.Clone(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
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
    }

    /// <summary>An action run through the data portal by its DataPortal_Execute.</summary>
    [Serializable]
    public abstract class CommandBase : IDataPortalTarget
    {
        protected virtual void DataPortal_Execute()
        {
            throw new NotSupportedException("Execute is not supported by " + GetType().Name);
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
    }
}
