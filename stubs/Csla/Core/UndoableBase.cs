// Stand-in for the Csla business-object library: n-level undo (BeginEdit, CancelEdit,
// ApplyEdit) by copying an object's own fields onto a stack, written from the calls in EltaRia.WindowsUI and EltaRia.BusinessLayer.
using System;
using System.Collections.Generic;
using System.Reflection;
using Csla.Attributes;

namespace Csla.Core
{
    /// <summary>An object whose state can be copied and later restored or accepted.</summary>
    public interface IUndoableObject
    {
        int EditLevel { get; }
        void CopyState();
        void UndoChanges();
        void AcceptChanges();
    }

    /// <summary>What a business list needs from its children.</summary>
    public interface IEditableBusinessObject : IUndoableObject
    {
        bool IsDirty { get; }
        bool IsValid { get; }
        bool IsNew { get; }
        bool IsDeleted { get; }
        void DeleteChild();
        void SetParent(object parent);
    }

    [Serializable]
    public abstract class UndoableBase : IUndoableObject
    {
        private static readonly Dictionary<Type, FieldInfo[]> _fieldCache = new Dictionary<Type, FieldInfo[]>();

        [NotUndoable]
        private Stack<object[]> _stateStack = new Stack<object[]>();

        protected int EditLevel
        {
            get { return _stateStack.Count; }
        }

        int IUndoableObject.EditLevel
        {
            get { return EditLevel; }
        }

        private static FieldInfo[] UndoFields(Type type)
        {
            lock (_fieldCache)
            {
                FieldInfo[] fields;
                if (!_fieldCache.TryGetValue(type, out fields))
                {
                    var list = new List<FieldInfo>();
                    for (Type t = type; t != null && t != typeof(UndoableBase); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (f.IsNotSerialized || f.IsDefined(typeof(NotUndoableAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
                                continue;
                            list.Add(f);
                        }
                    }
                    fields = list.ToArray();
                    _fieldCache[type] = fields;
                }
                return fields;
            }
        }

        /// <summary>Pushes a copy of every field; child objects copy their own state.</summary>
        public void CopyState()
        {
            FieldInfo[] fields = UndoFields(GetType());
            var values = new object[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                values[i] = fields[i].GetValue(this);
                var child = values[i] as IUndoableObject;
                if (child != null)
                    child.CopyState();
            }
            _stateStack.Push(values);
        }

        /// <summary>Restores the fields from the last copy; a call with no copy does nothing.</summary>
        public void UndoChanges()
        {
            if (_stateStack.Count == 0)
                return;
            FieldInfo[] fields = UndoFields(GetType());
            object[] values = _stateStack.Pop();
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].SetValue(this, values[i]);
                var child = values[i] as IUndoableObject;
                if (child != null)
                    child.UndoChanges();
            }
            OnUndone();
        }

        /// <summary>Drops the last copy, keeping the current values.</summary>
        public void AcceptChanges()
        {
            if (_stateStack.Count == 0)
                return;
            _stateStack.Pop();
            foreach (FieldInfo f in UndoFields(GetType()))
            {
                var child = f.GetValue(this) as IUndoableObject;
                if (child != null)
                    child.AcceptChanges();
            }
        }

        protected virtual void OnUndone()
        {
        }
    }
}

namespace Csla.Attributes
{
    /// <summary>A field left out of the undo copy.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotUndoableAttribute : Attribute
    {
    }
}
