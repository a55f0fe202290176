/*
 * Base classes for objects that clean up once on Dispose, for objects that report property changes
 * and carry a serializable Tag, and for lazily backed collections of them, plus a few helpers for
 * events, designers and drop-downs. DisposableObject.Dispose runs the subclass's OnDispose at most
 * once. SubObjectBase builds on it: NotifyPropChange hands a PropChangeInfo first to
 * SubObjectPropChanged listeners and then to OnObjectPropChanged. The keyed collection checks each
 * key for emptiness and case-insensitive duplicates before adding and tells each item when it
 * joins or leaves. A keyed item asks the first collection it joined to validate any new key before
 * taking it.
 */
namespace Infragistics.Shared {

    /// <summary>
    /// Implements every ICustomTypeDescriptor member by forwarding to TypeDescriptor for the
    /// wrapped component, so a subclass can override only the members it wants to change and
    /// inherit the rest.
    /// </summary>
    public abstract class CustomTypeDescriptorAdapter : System.ComponentModel.ICustomTypeDescriptor {

        protected object component = null;
        
        /// <summary>
        /// Null is rejected here, so every forwarding method can pass component to TypeDescriptor
        /// without its own check.
        /// </summary>
        protected CustomTypeDescriptorAdapter(object component) {
            if (component == null) {
                throw new System.ArgumentNullException("component");
            }
            this.component = component;
        }
        
        public virtual System.ComponentModel.TypeConverter GetConverter() {
            return System.ComponentModel.TypeDescriptor.GetConverter(component);
        }
        
        public virtual System.ComponentModel.EventDescriptorCollection GetEvents(System.Attribute[] attributes) {
            return System.ComponentModel.TypeDescriptor.GetEvents(component, attributes);
        }
        
        public virtual System.ComponentModel.EventDescriptorCollection GetEvents() {
            return System.ComponentModel.TypeDescriptor.GetEvents(component);
        }
        
        public virtual string GetComponentName() {
            return System.ComponentModel.TypeDescriptor.GetComponentName(component);
        }

        /// <summary>
        /// Reports the wrapped component as the owner of every property, whatever descriptor is
        /// passed, so property values are read and written on that object rather than on this
        /// adapter.
        /// </summary>
        public virtual object GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd) {
            return component;
        }
        
        public virtual System.ComponentModel.AttributeCollection GetAttributes() {
            return System.ComponentModel.TypeDescriptor.GetAttributes(component);
        }
        
        /// <summary>
        /// Passing the instance rather than its type lets TypeDescriptor include descriptors
        /// supplied for that particular object, such as those from a custom type descriptor it
        /// implements.
        /// </summary>
        public virtual System.ComponentModel.PropertyDescriptorCollection GetProperties(System.Attribute[] attributes) {
            return System.ComponentModel.TypeDescriptor.GetProperties(component, attributes);
        }
        
        public virtual System.ComponentModel.PropertyDescriptorCollection GetProperties() {
            return System.ComponentModel.TypeDescriptor.GetProperties(component);
        }
        
        public virtual object GetEditor(System.Type editorBaseType) {
            return System.ComponentModel.TypeDescriptor.GetEditor(component, editorBaseType);
        }
        
        public virtual System.ComponentModel.PropertyDescriptor GetDefaultProperty() {
            return System.ComponentModel.TypeDescriptor.GetDefaultProperty(component);
        }
        
        public virtual System.ComponentModel.EventDescriptor GetDefaultEvent() {
            return System.ComponentModel.TypeDescriptor.GetDefaultEvent(component);
        }

        public virtual string GetClassName() {
            return System.ComponentModel.TypeDescriptor.GetClassName(component);
        }
    }

    /// <summary>
    /// Base for objects that need a one-time cleanup hook: Dispose sets the Disposed flag and then
    /// calls the subclass's OnDispose, and VerifyNotDisposed lets members refuse work afterwards.
    /// The static helpers compare assembly signing tokens and clone serializable objects.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public abstract class DisposableObject : System.MarshalByRefObject, System.IDisposable {

        /// <summary>
        /// Label that precedes the token value in an assembly's full name; it is matched as the
        /// suffix of each '='-separated piece.
        /// </summary>
        private const string publicKeyTokenLiteral = "PublicKeyToken";
        private bool disposed;

        /// <summary>
        /// Compares the signing token of the type's assembly with that of the assembly defining
        /// DisposableObject; null returns false rather than throwing. Two unsigned assemblies both
        /// yield "null" from their full names, so they count as the same.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static bool HasSamePublicKey(System.Type type) {
            if (type == null) {
                return false;
            }
            string typeToken = GetPublicKeyToken(type);
            string ownToken = GetPublicKeyToken(typeof(DisposableObject));
            return typeToken.Equals(ownToken);
        }
        
        /// <summary>
        /// Resolves the assembly that defines the type and reads the token from that assembly's
        /// display name.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static string GetPublicKeyToken(System.Type type) {
            if (type == null) {
                throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_2"));
            }
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(type);
            return GetPublicKeyToken(assembly);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static string GetPublicKeyToken(System.Reflection.Assembly assemblyToCheck) {
            if (assemblyToCheck == null) {
                throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_3"));
            }
            string fullName = assemblyToCheck.FullName;
            string[] parts = fullName.Split(new char[] { '=' });
            for (int i = parts.Length - 1; i > 0; i--) {
                string previous = parts[i - 1];
                if (previous.Length >= publicKeyTokenLiteral.Length) {
                    string tail = previous.Substring(previous.Length - publicKeyTokenLiteral.Length);
                    if (tail.Equals(publicKeyTokenLiteral)) {
                        // Values of up to 16 characters are returned as they are, including "null"
                        // for an unsigned assembly. A longer piece, such as a token followed by ",
                        // Retargetable", is cut to its first 16 characters, the length of a
                        // hex-encoded 8-byte token.
                        if (parts[i].Length < 17) {
                            return parts[i];
                        }
                        return parts[i].Substring(0, 16);
                    }
                }
            }
            // Reached only when no piece ends with the label. A name containing no '=' at all
            // splits into a single piece and skips the loop entirely.
            return string.Empty;
        }
        
        /// <summary>
        /// Makes a deep copy by a binary serialization round trip through memory. A null source
        /// gives null without serializing anything.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static object CloneSerializableObject(System.Runtime.Serialization.ISerializable source, System.Runtime.Serialization.SerializationBinder binder) {
            if (source == null) {
                return null;
            }
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            // Simple style records assembly names without version information, which lets
            // deserialization bind to whichever version is loaded.
            formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            formatter.Serialize(stream, source);
            // The stream must be rewound before reading back; otherwise Deserialize would start at
            // the end of the data just written.
            stream.Position = 0L;
            // The binder is set only after serializing, so it affects only how types are resolved
            // when the copy is read. A null binder keeps the formatter's default resolution.
            if (binder != null) {
                formatter.Binder = binder;
            }
            object clone = formatter.Deserialize(stream);
            stream.Close();
            return clone;
        }
        
        /// <summary>
        /// Set by the first Dispose call and never cleared; hidden from property grids and from
        /// designer code generation.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool Disposed {
            get {
                return disposed;
            }
        }
        
        protected DisposableObject() {
        }
        
        /// <summary>
        /// The flag is set before OnDispose runs. A Dispose call made from inside OnDispose, or any
        /// later call, therefore returns without running cleanup a second time.
        /// </summary>
        public void Dispose() {
            if (!disposed) {
                disposed = true;
                OnDispose();
            }
        }

        /// <summary>
        /// The exception carries the runtime type's name, so the message names the concrete
        /// subclass rather than DisposableObject.
        /// </summary>
        public void VerifyNotDisposed() {
            if (Disposed) {
                throw new System.ObjectDisposedException(GetType().ToString());
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static object ConvertValue(object value, System.Type destinationType) {
            return Infragistics.Shared.Serialization.Utils.ConvertValue(value, destinationType);
        }

        /// <summary>
        /// Subclasses put their cleanup here; it runs at most once, from the first Dispose call.
        /// </summary>
        protected abstract void OnDispose();
    }

    /// <summary>
    /// Adds change notification and a Tag to DisposableObject. Changes travel as PropChangeInfo
    /// objects through NotifyPropChange, and disposal raises SubObjectDisposed before the tag is
    /// dropped.
    /// </summary>
    public abstract class SubObjectBase : DisposableObject {

        public enum NotifyId {

            Tag = 16777216,
            
            Key = 33554432
        }
        
        /// <summary>
        /// Default SerializationInfo entry name used by the SerializeTag and DeserializeTag
        /// overloads that take no name, so writer and reader agree.
        /// </summary>
        protected const string TagSerializationName = "Tag";

        /// <summary>
        /// Backing delegates for the two events, written through the custom accessors below rather
        /// than compiler-generated fields.
        /// </summary>
        private SubObjectPropChangeEventHandler propChangedDelegate = null;
        private SubObjectDisposedEventHandler disposedDelegate = null;
        /// <summary>
        /// Cached delegate bound to this object's OnSubObjectPropChanged, created on first use by
        /// SubObjectPropChangeHandler.
        /// </summary>
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
        
        protected object tagValue = null;
        
        protected SubObjectBase() {
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public event SubObjectPropChangeEventHandler SubObjectPropChanged {
            // The first subscriber is stored directly. Later ones are combined with +=, which
            // gives the same result as Delegate.Combine on a non-null delegate.
            add {
                if (propChangedDelegate == null) {
                    propChangedDelegate = value;
                    return;
                }
                propChangedDelegate += value;
            }
            // Removing from an empty event does nothing. Removing the last handler leaves the
            // field null, which NotifyPropChange treats as having no listeners.
            remove {
                if (propChangedDelegate != null) {
                    propChangedDelegate -= value;
                }
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public event SubObjectDisposedEventHandler SubObjectDisposed {
            add {
                if (disposedDelegate == null) {
                    disposedDelegate = value;
                    return;
                }
                disposedDelegate += value;
            }
            remove {
                if (disposedDelegate != null) {
                    disposedDelegate -= value;
                }
            }
        }
        
        /// <summary>
        /// Returns one cached delegate instance, so it can be hooked to other objects'
        /// SubObjectPropChanged and later unhooked with the same instance. Changes from those
        /// objects then arrive in OnSubObjectPropChanged.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler {
            get {
                if (subObjectPropChangeHandler == null) {
                    subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
                }
                return subObjectPropChangeHandler;
            }
        }
        
        /// <summary>
        /// Empty hook reached through SubObjectPropChangeHandler; a subclass overrides it to react
        /// to changes raised by objects it has subscribed to.
        /// </summary>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange) {
        }
        
        /// <summary>
        /// Empty hook that NotifyPropChange calls after any listeners, for every change this object
        /// raises, even when nobody has subscribed.
        /// </summary>
        protected virtual void OnObjectPropChanged(PropChangeInfo propChange) {
        }
        
        /// <summary>
        /// Wraps the id in a new PropChangeInfo with this object as source and no trigger, then
        /// raises it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void NotifyPropChange(System.Enum propId) {
            NotifyPropChange(new PropChangeInfo(this, propId, null));
        }
        
        /// <summary>
        /// Like the overload above, but passes trigger into the new PropChangeInfo instead of null.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void NotifyPropChange(System.Enum propId, PropChangeInfo trigger) {
            NotifyPropChange(new PropChangeInfo(this, propId, trigger));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void NotifyPropChange(PropChangeInfo trigger) {
            // The disposed check runs only when there are listeners. A disposed object with none
            // raises nothing and still calls OnObjectPropChanged, while one with listeners throws
            // ObjectDisposedException before any of them run. The argument named trigger is the
            // change itself and is passed through unchanged.
            if (propChangedDelegate != null) {
                VerifyNotDisposed();
                propChangedDelegate(trigger);
            }
            OnObjectPropChanged(trigger);
        }
        
        [LocalizedDescription("LD_SubObjectBase_P_Tag")]
        [System.ComponentModel.TypeConverterAttribute(typeof(PrimitiveTypeConverter))]
        [System.ComponentModel.EditorAttribute(typeof(PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public virtual object Tag {
            get {
                return tagValue;
            }
            // Every assignment notifies with NotifyId.Tag, even when the new value equals the old
            // one; InitializeTag sets the value silently.
            set {
                tagValue = value;
                NotifyPropChange(NotifyId.Tag);
            }
        }
        
        /// <summary>
        /// Null and zero-length strings are skipped. Any other value is written only if
        /// Serialization.Utils.IsSafelySerializable accepts it; a string such as "abc" always
        /// returns true.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool ShouldSerializeTag() {
            if (tagValue == null) {
                return false;
            }
            if (tagValue is string) {
                return ((string)tagValue).Length > 0;
            }
            return Infragistics.Shared.Serialization.Utils.IsSafelySerializable(tagValue);
        }
        
        protected void ResetTag() {
            tagValue = null;
            NotifyPropChange(NotifyId.Tag);
        }
        
        /// <summary>
        /// Unlike the Tag setter and ResetTag, this raises no change notification and so never runs
        /// the disposed check in NotifyPropChange.
        /// </summary>
        protected void InitializeTag(object tagValue) {
            this.tagValue = tagValue;
        }
        
        /// <summary>
        /// The disposed event fires before the tag is cleared, so handlers can still read Tag.
        /// DisposableObject.Dispose guards the call, so this runs at most once.
        /// </summary>
        protected override void OnDispose() {
            if (disposedDelegate != null) {
                disposedDelegate(this);
            }
            tagValue = null;
        }
        
        /// <summary>
        /// When ShouldSerializeTag is false, nothing is added and the name is absent from info;
        /// SerializationInfo.GetValue in DeserializeTag(info, name) throws for an absent entry.
        /// </summary>
        protected void SerializeTag(System.Runtime.Serialization.SerializationInfo info, string name) {
            if (!ShouldSerializeTag()) {
                return;
            }
            // The value is stored inside an ObjectWrapper; DeserializeTagHelper unwraps it again
            // on the way back.
            Infragistics.Shared.Serialization.ObjectWrapper wrapper = new Infragistics.Shared.Serialization.ObjectWrapper(Tag);
            info.AddValue(name, wrapper);
        }
        
        protected void SerializeTag(System.Runtime.Serialization.SerializationInfo info) {
            SerializeTag(info, TagSerializationName);
        }
        
        /// <summary>
        /// Takes a single entry, as yielded when enumerating a SerializationInfo, and applies the
        /// same unwrap and check as the named overloads.
        /// </summary>
        protected void DeserializeTag(System.Runtime.Serialization.SerializationEntry entry) {
            DeserializeTagHelper(entry.Value);
        }
        
        protected void DeserializeTag(System.Runtime.Serialization.SerializationInfo info, string name) {
            object value = info.GetValue(name, typeof(object));
            DeserializeTagHelper(value);
        }
        
        protected void DeserializeTag(System.Runtime.Serialization.SerializationInfo info) {
            DeserializeTag(info, TagSerializationName);
        }

        /// <summary>
        /// Unwraps an ObjectWrapper if present, then accepts the result only when it is null or
        /// passes IsSafelySerializable. Any other value is dropped and the current tag is kept. No
        /// change notification is raised either way.
        /// </summary>
        private void DeserializeTagHelper(object value) {
            if (value is Infragistics.Shared.Serialization.ObjectWrapper) {
                value = ((Infragistics.Shared.Serialization.ObjectWrapper)value).Value;
            }
            if (value == null || Infragistics.Shared.Serialization.Utils.IsSafelySerializable(value)) {
                tagValue = value;
            }
        }
    }

    /// <summary>
    /// ICollection over a lazily created ArrayList that subclasses fill. Enumeration goes through
    /// GetItem, so overriding GetItem also changes what foreach returns.
    /// </summary>
    public abstract class DisposableObjectCollectionBase : SubObjectBase, System.Collections.ICollection, System.Collections.IEnumerable {

        private System.Collections.ArrayList list = null;
        
        protected DisposableObjectCollectionBase() {
        }
        
        public abstract bool IsReadOnly {
            get;
        }
        
        /// <summary>
        /// Bounds are enforced by ArrayList, which throws ArgumentOutOfRangeException for an index
        /// outside 0 to Count - 1.
        /// </summary>
        public virtual object GetItem(int index) {
            return List[index];
        }

        public virtual object SyncRoot {
            get {
                return List.SyncRoot;
            }
        }
        
        public virtual bool IsSynchronized {
            get {
                return List.IsSynchronized;
            }
        }
        
        /// <summary>
        /// Disposes each item that implements IDisposable, in index order, but leaves all of them
        /// in the list, so Count is unchanged afterwards.
        /// </summary>
        protected virtual void DisposeCollectionItems() {
            for (int i = 0; i < List.Count; i++) {
                System.IDisposable item = List[i] as System.IDisposable;
                if (item != null) {
                    item.Dispose();
                }
            }
        }
        
        public virtual int Count {
            get {
                return List.Count;
            }
        }
        
        /// <summary>
        /// Created on first access with the capacity the subclass gives in InitialCapacity. Every
        /// member here that touches storage goes through this property, so an override replaces the
        /// storage for all of them.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        protected virtual System.Collections.ArrayList List {
            get {
                if (list == null) {
                    list = new System.Collections.ArrayList(InitialCapacity);
                }
                return list;
            }
        }
        
        public virtual void CopyTo(System.Array array, int index) {
            List.CopyTo(array, index);
        }
        
        /// <summary>
        /// Goes through the virtual IndexOf, so a subclass that changes how items are matched
        /// changes Contains as well.
        /// </summary>
        public bool Contains(object obj) {
            return IndexOf(obj) >= 0;
        }
        
        public virtual int IndexOf(object obj) {
            return List.IndexOf(obj);
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        protected abstract int InitialCapacity {
            get;
        }
        
        /// <summary>
        /// foreach gets an enumerator that reads Count and GetItem live instead of working from a
        /// snapshot.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new DisposableObjectEnumeratorBase(this);
        }
    }
    
    /// <summary>
    /// Cursor over a DisposableObjectCollectionBase that starts at -1, before the first item.
    /// </summary>
    public class DisposableObjectEnumeratorBase : System.Collections.IEnumerator {

        private DisposableObjectCollectionBase objects;
        private int position = -1;
        
        public DisposableObjectEnumeratorBase(DisposableObjectCollectionBase objects) {
            this.objects = objects;
        }
        
        /// <summary>
        /// Advances while another index exists. Count is read on each call, so items added during
        /// enumeration are reached and removals shorten the run. For Count 3 it yields positions 0,
        /// 1 and 2, then returns false and stays at 2.
        /// </summary>
        public bool MoveNext() {
            if (position < objects.Count - 1) {
                position++;
                return true;
            }
            return false;
        }
        
        public void Reset() {
            position = -1;
        }

        /// <summary>
        /// Returns GetItem(position) without checking position. Reading Current before the first
        /// MoveNext passes -1 to GetItem, and ArrayList throws ArgumentOutOfRangeException for it.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            get {
                return objects.GetItem(position);
            }
        }
    }
}

namespace Infragistics.Win {

    /// <summary>
    /// Borderless list box filled from an array, with one item optionally preselected.
    /// WasItemClicked reports whether the user chose an item by clicking or by pressing Enter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.ComponentModel.ToolboxItemAttribute(false)]
    public class DropDownListBox : System.Windows.Forms.ListBox {

        private bool wasItemClicked = false;
        private bool populating = false;

        /// <summary>
        /// Sorted is set before Populate, so items are inserted in sort order and the default
        /// item's index is looked up in that order.
        /// </summary>
        public DropDownListBox(object[] items, object defaultItem, bool sorted) {
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            Visible = true;
            Sorted = sorted;
            Populate(items, defaultItem);
        }
        
        /// <summary>
        /// Defaults to a sorted list.
        /// </summary>
        public DropDownListBox(object[] items, object defaultItem) : this(items, defaultItem, true) {
        }

        /// <summary>
        /// Treating Enter as an input key makes the control receive it in OnKeyDown instead of
        /// letting the form process it first, for example as an accept button.
        /// </summary>
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData) {
            if (keyData == System.Windows.Forms.Keys.Enter) {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Clicks raised while the list is being filled do not count as a user choice.
        /// </summary>
        protected override void OnClick(System.EventArgs e) {
            if (!populating) {
                wasItemClicked = true;
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Enter records a choice and raises Click, then returns without calling base, so KeyDown
        /// subscribers never see Enter.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter) {
                wasItemClicked = true;
                OnClick(System.EventArgs.Empty);
                return;
            }
            base.OnKeyDown(e);
        }

        public bool WasItemClicked {
            get {
                return wasItemClicked;
            }
        }
        
        /// <summary>
        /// A null array leaves the list empty with nothing selected. A default item that is not in
        /// the list gives IndexOf -1, which clears the selection. The populating flag is raised for
        /// the duration so OnClick ignores clicks.
        /// </summary>
        private void Populate(object[] items, object defaultItem) {
            if (items == null) {
                return;
            }
            populating = true;
            foreach (object item in items) {
                Items.Add(item);
            }
            if (defaultItem != null) {
                SelectedIndex = Items.IndexOf(defaultItem);
            }
            populating = false;
        }
    }        
}
namespace Infragistics.Shared {

    /// <summary>
    /// Stores one multicast delegate per key in a lazily created HybridDictionary. Adding combines
    /// with any handler already under that key, and removing subtracts from it.
    /// </summary>
    public sealed class EventHandlerDictionary : Infragistics.Shared.DisposableObject {

        private System.Collections.Specialized.HybridDictionary list;
        /// <summary>
        /// Capacity hint passed to HybridDictionary when it is first created; defaults to 5.
        /// </summary>
        private int initialSize = 5;
        
        public EventHandlerDictionary() {
        }
        
        public EventHandlerDictionary(int initialSize) {
            this.initialSize = initialSize;
        }
        
        /// <summary>
        /// A missing key, a null value and a non-delegate value all read as null here, so the new
        /// handler is stored directly in those cases.
        /// </summary>
        public void AddHandler(object key, System.Delegate value) {
            System.Delegate existing = List[key] as System.Delegate;
            if (existing == null) {
                List[key] = value;
                return;
            }
            List[key] = System.Delegate.Combine(existing, value);
        }
        
        /// <summary>
        /// Delegate.Remove returns null once the last handler is gone. The key then stays with a
        /// null value, which the indexer and AddHandler treat the same as an absent key.
        /// </summary>
        public void RemoveHandler(object key, System.Delegate value) {
            System.Delegate existing = List[key] as System.Delegate;
            if (existing != null) {
                List[key] = System.Delegate.Remove(existing, value);
            }
        }
        
        /// <summary>
        /// The getter returns null for an unknown key, as HybridDictionary's indexer does; the
        /// setter replaces whatever was stored.
        /// </summary>
        public System.Delegate this[object key] {
            get {
                return List[key] as System.Delegate;
            }
            set {
                List[key] = value;
            }
        }
        
        private System.Collections.Specialized.HybridDictionary List {
            get {
                if (list == null) {
                    list = new System.Collections.Specialized.HybridDictionary(initialSize);
                }
                return list;
            }
        }
        
        /// <summary>
        /// Clears and drops the dictionary. A later access through List creates a new, empty one.
        /// </summary>
        protected override void OnDispose() {
            if (list != null) {
                list.Clear();
                list = null;
            }
        }
    }

    /// <summary>
    /// Tracks an enabled bit and a nesting counter for each event index from 0 to eventCount - 1.
    /// Every event starts enabled with a count of zero.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public abstract class EventManagerBase {

        private System.Collections.BitArray eventEnabled;
        /// <summary>
        /// Counts how many times each event has been entered without being left, one short per
        /// event.
        /// </summary>
        private short[] inProgressCount;
        
        protected EventManagerBase(int eventCount) {
            inProgressCount = new short[eventCount];
            eventEnabled = new System.Collections.BitArray(eventCount, true);
        }
        
        /// <summary>
        /// True while at least one IncrementInProgress has not been matched by DecrementInProgress.
        /// Counts nest, so after two increments and one decrement it is still true.
        /// </summary>
        protected bool InProgress(int eventIndex) {
            if (eventIndex < 0 || eventIndex >= inProgressCount.Length) {
                throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_4"), SR.GetString("LE_ArgumentOutOfRangeException_5"));
            }
            return inProgressCount[eventIndex] > 0;
        }
        
        /// <summary>
        /// No range check here; an index outside the array throws IndexOutOfRangeException from the
        /// array access.
        /// </summary>
        protected void IncrementInProgress(int eventIndex) {
            inProgressCount[eventIndex]++;
        }
        
        /// <summary>
        /// Never goes below zero, so an extra decrement is ignored.
        /// </summary>
        protected void DecrementInProgress(int eventIndex) {
            if (inProgressCount[eventIndex] > 0) {
                inProgressCount[eventIndex]--;
            }
        }
        
        protected bool IsEnabled(int eventIndex) {
            // The bound uses inProgressCount's length, which matches the BitArray because the
            // constructor sizes both from eventCount.
            if (eventIndex < 0 || eventIndex >= inProgressCount.Length) {
                throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_8"), SR.GetString("LE_ArgumentOutOfRangeException_8"));
            }
            return eventEnabled[eventIndex];
        }
        
        /// <summary>
        /// True only if every listed event is enabled, stopping at the first disabled one. An empty
        /// array returns true.
        /// </summary>
        protected bool IsEnabled(int[] eventIndexes) {
            for (int i = 0; i < eventIndexes.Length; i++) {
                if (!IsEnabled(eventIndexes[i])) {
                    return false;
                }
            }
            return true;
        }
        
        protected void SetEnabled(int eventIndex, bool enabled) {
            if (eventIndex < 0 || eventIndex >= inProgressCount.Length) {
                throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_9"), SR.GetString("LE_ArgumentOutOfRangeException_9"));
            }
            eventEnabled.Set(eventIndex, enabled);
        }
        
        /// <summary>
        /// Applied in order, so an invalid index throws after the earlier indexes have already been
        /// changed.
        /// </summary>
        protected void SetEnabled(int[] eventIndexes, bool enabled) {
            for (int i = 0; i < eventIndexes.Length; i++) {
                SetEnabled(eventIndexes[i], enabled);
            }
        }

        /// <summary>
        /// The getter is true only when every bit is set, which includes a manager with zero
        /// events. The setter enables or disables all events at once.
        /// </summary>
        public bool AllEventsEnabled {
            get {
                for (int i = 0; i < eventEnabled.Length; i++) {
                    if (!eventEnabled.Get(i)) {
                        return false;
                    }
                }
                return true;
            }
            set {
                eventEnabled.SetAll(value);
            }
        }
    }
    
    /// <summary>
    /// Lets a property grid expand a collection value into one read-only child property per item,
    /// with each child named by GetItemName.
    /// </summary>
    public class ExpandableCollectionConverter : System.ComponentModel.TypeConverter {

        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context) {
            return true;
        }
        
        /// <summary>
        /// Non-collections and empty collections give null, so there is nothing to expand.
        /// </summary>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes) {
            System.Collections.ICollection collection = value as System.Collections.ICollection;
            if (collection == null || collection.Count == 0) {
                return null;
            }
            System.ComponentModel.PropertyDescriptor[] descriptors = new System.ComponentModel.PropertyDescriptor[collection.Count];
            System.Collections.IEnumerator enumerator = collection.GetEnumerator();
            if (enumerator == null) {
                return null;
            }
            // An IList is read by index; any other ICollection is walked with the enumerator
            // obtained above, counting positions itself. Either way, positions match collection
            // indexes, and null items leave their slot in the descriptor array null.
            int count = collection.Count;
            System.Collections.IList list = value as System.Collections.IList;
            if (list != null) {
                for (int i = 0; i < count; i++) {
                    object item = list[i];
                    if (item != null) {
                        string itemName = GetItemName(i, item, count);
                        descriptors[i] = new CollectionItemPropertyDescriptor(item, itemName, i);
                    }
                }
            } else {
                int index = 0;
                while (enumerator.MoveNext()) {
                    object item = enumerator.Current;
                    if (item != null) {
                        string itemName = GetItemName(index, item, count);
                        descriptors[index] = new CollectionItemPropertyDescriptor(item, itemName, index);
                    }
                    index++;
                }
            }
            return new System.ComponentModel.PropertyDescriptorCollection(descriptors);
        }
        
        /// <summary>
        /// Pads the index to the number of digits in count. With count 12 the width is 2, so item 3
        /// of type Button is named " 3 - Button" and item 10 "10 - Button". A null item gets only
        /// the padded index.
        /// </summary>
        protected virtual string GetItemName(int index, object item, int count) {
            int width = count.ToString().Length;
            if (item == null) {
                return string.Format("{0}", index.ToString().PadLeft(width, ' '));
            }
            return string.Format("{0} - {1}", index.ToString().PadLeft(width, ' '), item.GetType().Name);
        }
    }

    /// <summary>
    /// Presents one fixed collection item as a read-only property whose value is the item itself,
    /// ignoring the component passed to each method.
    /// </summary>
    public class CollectionItemPropertyDescriptor : System.ComponentModel.PropertyDescriptor {

        private object baseObject;
        private string name;
        private System.Type objType;
        private int index;

        /// <summary>
        /// Reads the item's runtime type at once, so the item must not be null; the converter
        /// builds descriptors only for non-null items. The display name doubles as the property
        /// name, and no attributes are passed.
        /// </summary>
        internal CollectionItemPropertyDescriptor(object baseObject, string name, int index) : base(name, null) {
            this.baseObject = baseObject;
            this.name = name;
            objType = baseObject.GetType();
            this.index = index;
        }

        public override string Category {
            get {
                return SR.GetString("CollectionItemCategory");
            }
        }
        
        public override System.Type ComponentType {
            get {
                return objType;
            }
        }
        
        public override bool IsReadOnly {
            get {
                return true;
            }
        }
        
        public override System.Type PropertyType {
            get {
                return objType;
            }
        }
        
        /// <summary>
        /// Resettable only if the item's type has a public method named Reset; ResetValue also
        /// requires that method to take no parameters.
        /// </summary>
        public override bool CanResetValue(object component) {
            return objType.GetMethod("Reset") != null;
        }
        
        public override object GetValue(object component) {
            return baseObject;
        }
        
        /// <summary>
        /// Finds the public Reset method and invokes it on the item only when it is parameterless;
        /// otherwise it does nothing.
        /// </summary>
        public override void ResetValue(object component) {
            System.Reflection.MethodInfo method = objType.GetMethod("Reset");
            if (method == null) {
                return;
            }
            System.Reflection.ParameterInfo[] parameters = method.GetParameters();
            if (parameters == null || parameters.Length == 0) {
                method.Invoke(baseObject, null);
            }
        }

        /// <summary>
        /// The descriptor is read-only, so assignments are silently ignored.
        /// </summary>
        public override void SetValue(object component, object value){}

        /// <summary>
        /// Looks for an instance method literally named ShouldSerialize, public or not. Only a
        /// parameterless one returning bool decides. In every other case, including when no such
        /// method exists, the item is reported as needing serialization.
        /// </summary>
        public override bool ShouldSerializeValue(object component) {
            System.Reflection.MethodInfo method = objType.GetMethod("ShouldSerialize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (method == null) {
                return true;
            }
            System.Reflection.ParameterInfo[] parameters = method.GetParameters();
            if (parameters == null || parameters.Length == 0) {
                if (method.ReturnType == typeof(bool)) {
                    return (bool)method.Invoke(baseObject, null);
                }
            }
            return true;
        }

        /// <summary>
        /// The item's position in the collection at the time the descriptor was built.
        /// </summary>
        public int Index {
            get {
                return index;
            }
        }
    }
    
    /// <summary>
    /// Sub-object with a string key. The first keyed collection it joins validates every key
    /// change, and a cached, interned lowercase form of the key lets that collection look it up
    /// quickly.
    /// </summary>
    public abstract class KeyedSubObjectBase : Infragistics.Shared.SubObjectBase, Infragistics.Shared.IKeyedSubObjectEx, Infragistics.Shared.IKeyedSubObject {

        private string key = null;
        /// <summary>
        /// Cache of Key lowered with the current culture and interned. Null means not computed yet,
        /// and the cache is cleared whenever the key changes.
        /// </summary>
        private string keyLowercaseInterned = null;
        /// <summary>
        /// The first collection this object was added to; only that collection checks new keys.
        /// </summary>
        private Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection = null;
        
        protected KeyedSubObjectBase() {
        }
        
        protected KeyedSubObjectBase(string key) {
            this.key = key;
        }
        
        [System.ComponentModel.MergablePropertyAttribute(false)]
        [LocalizedDescription("LD_KeyedSubObjectBase_P_Key")]
        public virtual string Key {
            // A null key reads as string.Empty and is stored that way, so this getter never
            // returns null.
            get {
                if (key == null) {
                    key = string.Empty;
                }
                return key;
            }
            // The comparison is exact and case-sensitive, so "a" to "A" counts as a change. The
            // collection check runs before the key is stored, so a rejected key throws and leaves
            // the old key, cache and listeners untouched. Passing this lets the collection ignore
            // this object's own entry when looking for duplicates.
            set {
                if (!object.Equals(key, value)) {
                    if (primaryCollection != null) {
                        primaryCollection.ValidateKey(value, this);
                    }
                    key = value;
                    keyLowercaseInterned = null;
                    NotifyPropChange(NotifyId.Key);
                }
            }
        }
        
        /// <summary>
        /// The base Key never returns null, so this is true exactly when the key is non-empty.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public virtual bool ShouldSerializeKey() {
            string currentKey = Key;
            return currentKey != null && currentKey.Length > 0;
        }
        
        /// <summary>
        /// Goes through the Key setter, so the primary collection validates the null key; a
        /// collection with AllowEmptyKeys false rejects the reset.
        /// </summary>
        public virtual void ResetKey() {
            Key = null;
        }

        protected Infragistics.Shared.KeyedSubObjectsCollectionBase PrimaryCollection {
            get {
                return primaryCollection;
            }
            set {
                primaryCollection = value;
            }
        }

        /// <summary>
        /// Clears the reference only if the given collection is the primary one, so leaving a
        /// secondary collection keeps key validation tied to the first.
        /// </summary>
        protected virtual void OnRemovedFromCollection(Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection) {
            if (this.primaryCollection == primaryCollection) {
                this.primaryCollection = null;
            }
        }
        
        /// <summary>
        /// Keeps an existing primary collection, so an object added to a second collection stays
        /// validated against the first only.
        /// </summary>
        protected virtual void OnAddedToCollection(Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection) {
            if (this.primaryCollection == null) {
                this.primaryCollection = primaryCollection;
            }
        }
        
        string IKeyedSubObjectEx.KeyLowercaseInterned {
            get {
                return KeyLowercaseInterned;
            }
        }
        
        void IKeyedSubObject.OnAddedToCollection(Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection) {
            OnAddedToCollection(primaryCollection);
        }
        
        void IKeyedSubObject.OnRemovedFromCollection(Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection) {
            OnRemovedFromCollection(primaryCollection);
        }
        
        /// <summary>
        /// Lets a subclass drop the cache when its key changes by some route other than the Key
        /// setter.
        /// </summary>
        protected void ResetInternedKey() {
            keyLowercaseInterned = null;
        }

        /// <summary>
        /// Returns the cached value when set; otherwise lowers Key with the current culture,
        /// interns it and caches it. Empty keys are returned as they are, without caching. "Name"
        /// and "NAME" both yield the same interned instance of "name", which the collection
        /// compares by reference.
        /// </summary>
        protected virtual string KeyLowercaseInterned {
            get {
                if (keyLowercaseInterned != null) {
                    return keyLowercaseInterned;
                }
                string currentKey = Key;
                if (currentKey == null || currentKey.Length < 1) {
                    return currentKey;
                }
                keyLowercaseInterned = string.Intern(currentKey.ToLower(System.Globalization.CultureInfo.CurrentCulture));
                return keyLowercaseInterned;
            }
        }
    }    
   
    /// <summary>
    /// Adds an All array property and protected add, insert, clear and remove helpers over the base
    /// list. The helpers reject null items but raise no notifications.
    /// </summary>
    public abstract class SubObjectsCollectionBase : Infragistics.Shared.DisposableObjectCollectionBase {

        protected SubObjectsCollectionBase() {
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual object[] All {
            // The array comes from CreateArray, so a subclass can supply a more specific element
            // type. The copy is skipped when the collection is empty, and the result is a
            // snapshot.
            get {
                object[] items = CreateArray();
                if (Count > 0) {
                    List.CopyTo(items, 0);
                }
                return items;
            }
            // Replaces the contents: clears first, grows capacity once to fit, then adds each
            // element cast to SubObjectBase. A null or empty value just empties the collection. An
            // element of another type or a null element throws partway, leaving the earlier
            // elements added. Removed items are neither disposed nor notified.
            set {
                if (IsReadOnly) {
                    throw new System.NotSupportedException();
                }
                List.Clear();
                if (value != null && value.Length > 0) {
                    if (List.Capacity < value.Length) {
                        List.Capacity = value.Length;
                    }
                    for (int i = 0; i < value.Length; i++) {
                        InternalAdd((Infragistics.Shared.SubObjectBase)value[i]);
                    }
                }
            }
        }
        
        protected virtual object[] CreateArray() {
            return new object[Count];
        }
        
        /// <summary>
        /// Returns the index where the item was appended, as ArrayList.Add does.
        /// </summary>
        protected int InternalAdd(Infragistics.Shared.SubObjectBase obj) {
            if (obj == null) {
                throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_16"));
            }
            return List.Add(obj);
        }
        
        protected void InternalInsert(int index, Infragistics.Shared.SubObjectBase obj) {
            if (obj == null) {
                throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_16"));
            }
            List.Insert(index, obj);
        }
        
        protected void InternalClear() {
            List.Clear();
        }
        
        /// <summary>
        /// Removes the first item equal to the value; ArrayList ignores a value that is not in the
        /// list.
        /// </summary>
        protected void InternalRemove(Infragistics.Shared.SubObjectBase value) {
            List.Remove(value);
        }
        
        protected void InternalRemove(int index) {
            List.RemoveAt(index);
        }        
    }
    
    /// <summary>
    /// Collection of keyed items that validates keys on add and insert and looks items up by key
    /// case-insensitively. Each item is told when it joins or leaves through OnAddedToCollection
    /// and OnRemovedFromCollection.
    /// </summary>
    public abstract class KeyedSubObjectsCollectionBase : Infragistics.Shared.SubObjectsCollectionBase {

        protected KeyedSubObjectsCollectionBase() {
        }
        
        /// <summary>
        /// By default keys must be unique, compared case-insensitively, but may be empty;
        /// subclasses override these two properties to change what ValidateKey enforces.
        /// </summary>
        public virtual bool AllowDuplicateKeys {
            get {
                return false;
            }
        }
        
        public virtual bool AllowEmptyKeys {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Null or empty keys never match, so an item with an empty key cannot be looked up. With
        /// interning on, the key is lowered and interned once, and items exposing
        /// KeyLowercaseInterned are matched by reference; other items use a case-insensitive
        /// current-culture comparison. For key "Name", an item keyed "NAME" matches either way. The
        /// first match in list order wins.
        /// </summary>
        private int IndexOf(string key, bool useStringInternment) {
            if (key == null || key.Length < 1) {
                return -1;
            }
            string internedKey = null;
            if (useStringInternment) {
                internedKey = string.Intern(key.ToLower(System.Globalization.CultureInfo.CurrentCulture));
            }
            for (int i = 0; i < List.Count; i++) {
                Infragistics.Shared.IKeyedSubObject item = (Infragistics.Shared.IKeyedSubObject)GetItem(i);
                if (useStringInternment && item is Infragistics.Shared.IKeyedSubObjectEx) {
                    if (object.ReferenceEquals(internedKey, ((Infragistics.Shared.IKeyedSubObjectEx)item).KeyLowercaseInterned)) {
                        return i;
                    }
                } else if (string.Compare(item.Key, key, true, System.Globalization.CultureInfo.CurrentCulture) == 0) {
                    return i;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// InternStrings chooses the matching mode.
        /// </summary>
        public virtual int IndexOf(string key) {
            return IndexOf(key, InternStrings);
        }
        
        /// <summary>
        /// Throws ArgumentException instead of returning null when the key is not found.
        /// </summary>
        protected virtual Infragistics.Shared.IKeyedSubObject GetItem(string key) {
            int index = IndexOf(key);
            if (index < 0) {
                throw new System.ArgumentException(SR.GetString("LE_ArgumentException_10"), SR.GetString("LE_ArgumentException_11"));
            }
            return (Infragistics.Shared.IKeyedSubObject)List[index];
        }
        
        public virtual bool Exists(string key) {
            return IndexOf(key) >= 0;
        }
        
        protected internal void ValidateKey(string key) {
            ValidateKey(key, null);
        }

        /// <summary>
        /// Empty keys are rejected only if AllowEmptyKeys is false. The duplicate check that
        /// follows never fails for an empty key, because lookup by an empty key finds nothing, so
        /// many empty keys can coexist.
        /// </summary>
        protected internal void ValidateKey(string key, Infragistics.Shared.IKeyedSubObject ignoreObject) {
            if (key == null || key.Length < 1) {
                if (!AllowEmptyKeys) {
                    throw new System.ArgumentException(SR.GetString("LE_ArgumentException_12"), SR.GetString("LE_ArgumentException_14"));
                }
            }
            if (!AllowDuplicateKeys) {
                ValidateKeyDoesNotExist(key, ignoreObject);
            }
        }
        
        protected internal void ValidateKeyDoesNotExist(string key) {
            ValidateKeyDoesNotExist(key, null);
        }
        
        /// <summary>
        /// Looks up with interning off, so the comparison uses each item's current Key rather than
        /// its cached lowercase form. A match is allowed only at ignoreObject's own position, as
        /// when an item changes the case of its own key from "name" to "Name". If another item with
        /// a matching key comes earlier in the list, the check throws.
        /// </summary>
        protected internal virtual void ValidateKeyDoesNotExist(string key, Infragistics.Shared.IKeyedSubObject ignoreObject) {
            int index = IndexOf(key, false);
            if (index < 0) {
                return;
            }
            if (ignoreObject != null) {
                // Any exception raised while locating ignoreObject is swallowed and treated as no
                // match, so the duplicate error is thrown.
                try {
                    if (index == IndexOf(ignoreObject)) {
                        return;
                    }
                } catch (System.Exception) {
                }
            }
            throw new System.ArgumentException(SR.GetString("LE_ArgumentException_13"), SR.GetString("LE_ArgumentException_14"));
        }

        /// <summary>
        /// Clears through the keyed InternalClear, which notifies each removed item, then adds
        /// through the keyed InternalAdd, so each element's key is checked against the elements
        /// added before it. A duplicate in the array throws partway, leaving the earlier elements
        /// added. An element that is not an IKeyedSubObject throws InvalidCastException from the
        /// foreach.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override object[] All {
            get {
                return base.All;
            }
            set {
                if (IsReadOnly) {
                    throw new System.NotSupportedException();
                }
                InternalClear();
                if (value != null && value.Length > 0) {
                    foreach (Infragistics.Shared.IKeyedSubObject item in value) {
                        InternalAdd(item);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives All an IKeyedSubObject[], so the getter's copy is typed.
        /// </summary>
        protected override object[] CreateArray() {
            return new Infragistics.Shared.IKeyedSubObject[Count];
        }
        
        public void CopyTo(Infragistics.Shared.IKeyedSubObject[] array, int index) {
            List.CopyTo(array, index);
        }
        
        public bool Contains(Infragistics.Shared.IKeyedSubObject value) {
            return List.Contains(value);
        }
        
        public int IndexOf(Infragistics.Shared.IKeyedSubObject value) {
            return List.IndexOf(value);
        }
        
        /// <summary>
        /// The key is validated before the item is added, so a rejected item never enters the list,
        /// and the item is told of the collection only once it is in. No ignore object is passed,
        /// so re-adding an item that is already present with a non-empty key fails the duplicate
        /// check.
        /// </summary>
        protected int InternalAdd(Infragistics.Shared.IKeyedSubObject obj) {
            if (obj == null) {
                throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_15"));
            }
            ValidateKey(obj.Key);
            int index = List.Add(obj);
            obj.OnAddedToCollection(this);
            return index;
        }

        /// <summary>
        /// Same order as InternalAdd: validate, insert, then notify.
        /// </summary>
        protected void InternalInsert(int index, Infragistics.Shared.IKeyedSubObject value) {
            ValidateKey(value.Key);
            List.Insert(index, value);
            value.OnAddedToCollection(this);
        }
        
        /// <summary>
        /// Notifies every item while it can still be reached by index, then clears. This hides the
        /// base InternalClear, which does no notification.
        /// </summary>
        protected new void InternalClear() {
            for (int i = 0; i < Count; i++) {
                ((Infragistics.Shared.IKeyedSubObject)GetItem(i)).OnRemovedFromCollection(this);
            }
            List.Clear();
        }
        
        /// <summary>
        /// The item is notified before removal, even when it is not in the list; in that case
        /// List.Remove does nothing.
        /// </summary>
        protected void InternalRemove(Infragistics.Shared.IKeyedSubObject value) {
            value.OnRemovedFromCollection(this);
            List.Remove(value);
        }
        
        /// <summary>
        /// Reads the item at index before removing it, so that the item can be notified.
        /// </summary>
        protected void InternalRemoveAt(int index) {
            ((Infragistics.Shared.IKeyedSubObject)GetItem(index)).OnRemovedFromCollection(this);
            List.RemoveAt(index);
        }

        /// <summary>
        /// Returning false makes key lookups compare every item's Key directly instead of the
        /// cached interned lowercase form.
        /// </summary>
        protected virtual bool InternStrings {
            get {
                return true;
            }
        }
    } 
}
