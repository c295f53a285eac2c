// Stand-in for the Java class library objects that cross JNI: Class, Enum, List/Set/Map, File, TimeUnit, JSONStringer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Java.Interop;

namespace java.lang
{
    public sealed class Class
    {
        internal Class(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        // The stand-in type of the class, or null for a class only managed code implements.
        public Type Type { get; }

        public bool isInstance(object o) =>
            o is Java.Lang.Object peer ? JniVM.PeerIsInstance(peer, Name) : o != null && Type != null && Type.IsInstanceOfType(o);

        public object newInstance() => JniVM.NewObject(this, "()V");

        public override string ToString() => (Type != null && Type.IsInterface ? "interface " : "class ") + Name.Replace('/', '.');
    }

    public abstract class Enum
    {
        readonly string enumName;

        protected Enum(string name)
        {
            enumName = name;
        }

        public string name() => enumName;

        public override string ToString() => enumName;

        protected static T ValueOf<T>(string name) where T : Enum =>
            typeof(T).GetFields().Select(f => f.GetValue(null)).OfType<T>().FirstOrDefault(e => e.enumName == name)
            ?? throw new ArgumentException($"No enum constant {typeof(T).FullName}.{name}");
    }
}

namespace java.util
{
    public interface List : IList<object> { }
    public interface Set : ICollection<object> { }
    public interface Map : IDictionary<object, object> { }

    public class ArrayList : System.Collections.Generic.List<object>, List
    {
        public ArrayList() { }
        public ArrayList(IEnumerable<object> items) : base(items) { }
        public override string ToString() => "[" + string.Join(", ", this.Select(JniVM.JavaToString)) + "]";
    }

    public class LinkedHashSet : Collection<object>, Set
    {
        public LinkedHashSet() { }
        public LinkedHashSet(IEnumerable<object> items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, object item) { if (!Contains(item)) base.InsertItem(index, item); }
        public override string ToString() => "[" + string.Join(", ", this.Select(JniVM.JavaToString)) + "]";
    }

    public class HashMap : Dictionary<object, object>, Map
    {
        public override string ToString() => "{" + string.Join(", ", this.Select(e => JniVM.JavaToString(e.Key) + "=" + JniVM.JavaToString(e.Value))) + "}";
    }
}

namespace java.util.concurrent
{
    public sealed class TimeUnit : java.lang.Enum
    {
        public static readonly TimeUnit DAYS = new TimeUnit("DAYS", 86400);

        readonly long seconds;

        TimeUnit(string name, long seconds) : base(name)
        {
            this.seconds = seconds;
        }

        /// <summary>
        /// Java's toSeconds saturates at Long.MAX_VALUE or Long.MIN_VALUE on overflow, but this
        /// stub multiplies without that check, and DAYS is its only unit.
        /// </summary>
        public long toSeconds(long duration) => duration * seconds;
    }
}

namespace java.io
{
    public sealed class File
    {
        readonly string path;

        /// <summary>
        /// The path is kept as given, while java.io.File normalizes it, dropping duplicate and
        /// trailing separators.
        /// </summary>
        public File(string path)
        {
            this.path = path;
        }

        public string getPath() => path;

        public override string ToString() => path;
    }
}

namespace org.json
{
    public sealed class JSONStringer
    {
        readonly StringBuilder text = new StringBuilder();
        readonly Stack<bool> first = new Stack<bool>();
        bool afterKey;

        public JSONStringer() { }

        JSONStringer Open(char c) { Separate(); text.Append(c); first.Push(true); return this; }
        JSONStringer Close(char c) { first.Pop(); text.Append(c); return this; }

        void Separate()
        {
            if (afterKey)
                afterKey = false;
            else if (first.Count > 0 && !first.Peek())
                text.Append(',');
            if (first.Count > 0) {
                first.Pop();
                first.Push(false);
            }
        }

        public JSONStringer @object() => Open('{');
        public JSONStringer endObject() => Close('}');
        public JSONStringer array() => Open('[');
        public JSONStringer endArray() => Close(']');

        public JSONStringer key(string name)
        {
            Separate();
            text.Append(Quote(name)).Append(':');
            afterKey = true;
            return this;
        }

        public JSONStringer value(object value)
        {
            Separate();
            // Numbers other than int and long, such as a double, are quoted as strings here, while
            // Java's JSONStringer writes any Number bare; nesting is not checked either, where
            // Java throws a JSONException.
            text.Append(value switch {
                null => "null", bool b => b ? "true" : "false", int or long => value.ToString(), _ => Quote(JniVM.JavaToString(value)),
            });
            return this;
        }

        // Backslashes, quotes and control characters are escaped, so that the text stays valid JSON.
        static string Quote(string s) => "\"" + string.Concat(s.Select(c => c switch {
            '\\' or '"' => "\\" + c, '\b' => "\\b", '\t' => "\\t", '\n' => "\\n", '\f' => "\\f", '\r' => "\\r",
            < ' ' => $"\\u{(int)c:x4}", _ => c.ToString(),
        })) + "\"";

        public override string ToString() => text.ToString();
    }
}
