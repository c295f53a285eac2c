// Stand-in for Mono.Android's JavaList, JavaSet and JavaDictionary: live views of Java collections, and their marshalling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
    public class JavaList<T> : Java.Lang.Object, IList<T>
    {
        public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        IList<object> Items => (IList<object>) JniVM.Target(Handle);

        List<T> Snapshot() => Items.Select(JniVM.FromJava<T>).ToList();

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : new JavaList<T>(handle, transfer);

        /// <summary>
        /// This stub always copies the items into a new java.util.ArrayList, even when they are
        /// already a JavaList, whereas Mono.Android passes a JavaList's own Java list on; so
        /// Java-side changes never reach the list given here.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IList<T> items) =>
            items == null ? IntPtr.Zero : JniVM.NewRef(new java.util.ArrayList(items.Select(i => JniVM.ToJava(i))), false);

        public T this[int index] { get => JniVM.FromJava<T>(Items[index]); set => Items[index] = JniVM.ToJava(value); }
        public int Count => Items.Count;
        public bool IsReadOnly => false;
        public void Add(T item) => Items.Add(JniVM.ToJava(item));
        public void Clear() => Items.Clear();
        public bool Contains(T item) => Items.Contains(JniVM.ToJava(item));
        public void CopyTo(T[] array, int arrayIndex) => Snapshot().CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => Snapshot().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public int IndexOf(T item) => Items.IndexOf(JniVM.ToJava(item));
        public void Insert(int index, T item) => Items.Insert(index, JniVM.ToJava(item));
        public bool Remove(T item) => Items.Remove(JniVM.ToJava(item));
        public void RemoveAt(int index) => Items.RemoveAt(index);
    }

    public class JavaSet : Java.Lang.Object, ICollection
    {
        public JavaSet(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        protected ICollection<object> Items => (ICollection<object>) JniVM.Target(Handle);

        public static ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : new JavaSet(handle, transfer);

        public int Count => Items.Count;
        public bool IsSynchronized => false;
        public object SyncRoot => this;
        public void CopyTo(Array array, int index) => Items.Select(JniVM.FromJava<object>).ToArray().CopyTo(array, index);
        IEnumerator IEnumerable.GetEnumerator() => Items.Select(JniVM.FromJava<object>).ToList().GetEnumerator();
    }

    public class JavaSet<T> : JavaSet, ICollection<T>
    {
        public JavaSet(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public static new ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : new JavaSet<T>(handle, transfer);

        public static IntPtr ToLocalJniHandle(ICollection<T> items) =>
            items == null ? IntPtr.Zero : JniVM.NewRef(new java.util.LinkedHashSet(items.Select(i => JniVM.ToJava(i))), false);

        public bool IsReadOnly => false;
        public void Add(T item) => Items.Add(JniVM.ToJava(item));
        public void Clear() => Items.Clear();
        public bool Contains(T item) => Items.Contains(JniVM.ToJava(item));
        public void CopyTo(T[] array, int arrayIndex) => Snapshot().CopyTo(array, arrayIndex);
        public bool Remove(T item) => Items.Remove(JniVM.ToJava(item));
        public IEnumerator<T> GetEnumerator() => Snapshot().GetEnumerator();

        List<T> Snapshot() => Items.Select(JniVM.FromJava<T>).ToList();
    }

    public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V>
    {
        public JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        IDictionary<object, object> Items => (IDictionary<object, object>) JniVM.Target(Handle);

        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : new JavaDictionary<K, V>(handle, transfer);

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> items)
        {
            if (items == null)
                return IntPtr.Zero;
            var map = new java.util.HashMap();
            foreach (var e in items)
                map[JniVM.ToJava(e.Key)] = JniVM.ToJava(e.Value);
            return JniVM.NewRef(map, false);
        }

        KeyValuePair<K, V> Pair(KeyValuePair<object, object> e) => new KeyValuePair<K, V>(JniVM.FromJava<K>(e.Key), JniVM.FromJava<V>(e.Value));

        List<KeyValuePair<K, V>> Snapshot() => Items.Select(Pair).ToList();

        public V this[K key] { get => JniVM.FromJava<V>(Items[JniVM.ToJava(key)]); set => Items[JniVM.ToJava(key)] = JniVM.ToJava(value); }
        /// <summary>
        /// Keys and Values are copies here, so changing them leaves the map as it is; Mono.Android
        /// wraps the Java map's live keySet and values views instead.
        /// </summary>
        public ICollection<K> Keys => Items.Keys.Select(JniVM.FromJava<K>).ToList();
        public ICollection<V> Values => Items.Values.Select(JniVM.FromJava<V>).ToList();
        public int Count => Items.Count;
        public bool IsReadOnly => false;
        public void Add(K key, V value) => Items.Add(JniVM.ToJava(key), JniVM.ToJava(value));
        public void Add(KeyValuePair<K, V> item) => Add(item.Key, item.Value);
        public void Clear() => Items.Clear();
        public bool Contains(KeyValuePair<K, V> item) => TryGetValue(item.Key, out var v) && Equals(v, item.Value);
        public bool ContainsKey(K key) => Items.ContainsKey(JniVM.ToJava(key));
        public void CopyTo(KeyValuePair<K, V> [] array, int arrayIndex) => Snapshot().CopyTo(array, arrayIndex);
        public IEnumerator<KeyValuePair<K, V>> GetEnumerator() => Snapshot().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public bool Remove(K key) => Items.Remove(JniVM.ToJava(key));
        public bool Remove(KeyValuePair<K, V> item) => Contains(item) && Remove(item.Key);

        public bool TryGetValue(K key, out V value)
        {
            var found = Items.TryGetValue(JniVM.ToJava(key), out var v);
            value = found ? JniVM.FromJava<V>(v) : default;
            return found;
        }
    }
}
