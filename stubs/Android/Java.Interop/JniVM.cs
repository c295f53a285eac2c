// Stand-in for the Java VM behind JNI: object references, class lookup and method dispatch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop
{
    // Java objects live here as plain objects: string, boxed bool/int/long, java.util collections, and the classes of
    // the Java libraries on the class path(C# types named as their Java classes). A managed peer created by `new`
    // (Java.Lang.Object) is its own Java object; its Java methods are reached through its[Register] connectors.
    public static class JniVM
    {
        // The Java libraries on the class path, as the .aar/.jar a binding project carries.
        static readonly string[] ClassPath = { "Stubs.Torvarel" };

        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, (object Target, bool Global)> refs = new Dictionary<IntPtr, (object, bool)>();
        static readonly ConditionalWeakTable<object, Java.Lang.Object> peers = new ConditionalWeakTable<object, Java.Lang.Object>();
        static readonly Dictionary<string, java.lang.Class> classes = new Dictionary<string, java.lang.Class>();
        static readonly Dictionary<string, MethodBase> members = new Dictionary<string, MethodBase>();
        static readonly Dictionary<(Type, string), Delegate> handlers = new Dictionary<(Type, string), Delegate>();
        static Dictionary<string, List<Type>> registered;
        static int registeredFrom;
        static long next = 0x1000;

        /// <summary>
        /// A local reference made here stays until DeleteRef removes it, while JNI also frees local
        /// references when the native method that made them returns.
        /// </summary>
        public static IntPtr NewRef(object target, bool global)
        {
            if (target == null)
                return IntPtr.Zero;
            lock (gate) {
                var handle = (IntPtr) (next += 8);
                refs[handle] = (target, global);
                return handle;
            }
        }

        // A managed peer's reference to itself does not keep it alive: what Java holds, it holds directly.
        internal static IntPtr NewSelfRef(Java.Lang.Object peer) => NewRef(new WeakReference(peer), true);

        public static object Target(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (gate)
                return refs.TryGetValue(handle, out var r) ? (r.Target is WeakReference w ? w.Target : r.Target) : throw new InvalidOperationException($"JNI: 0x{handle:x} is not a live reference");
        }

        public static void DeleteRef(IntPtr handle, bool global)
        {
            if (handle == IntPtr.Zero)
                return;
            lock (gate) {
                if (!refs.TryGetValue(handle, out var r) || r.Global != global)
                    throw new InvalidOperationException($"JNI: 0x{handle:x} is not a live {(global ? "global" : "local")} reference");
                refs.Remove(handle);
            }
        }

        internal static void RegisterPeer(object target, Java.Lang.Object peer)
        {
            if (!(target is Java.Lang.Object))
                peers.AddOrUpdate(target, peer);
        }

        internal static void UnregisterPeer(object target, Java.Lang.Object peer)
        {
            if (target != null && peers.TryGetValue(target, out var p) && p == peer)
                peers.Remove(target);
        }

        // The managed object for a Java reference: the registered peer, or a new wrapper of the best bound type.
        public static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            var target = Target(handle);
            var peer = target as Java.Lang.Object;
            if (peer == null)
                peers.TryGetValue(target, out peer);
            if (peer != null && type.IsInstanceOfType(peer)) {
                if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
                    DeleteRef(handle, transfer == JniHandleOwnership.TransferGlobalRef);
                return peer;
            }
            if (target is Java.Lang.Object)
                throw new InvalidCastException($"Unable to convert instance of type '{target.GetType()}' to type '{type}'.");
            var wrapper = ClassChain(target.GetType()).SelectMany(Registered)
                .FirstOrDefault(t => type.IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface);
            if (wrapper == null)
                wrapper = type.IsAbstract || type.IsInterface ? type.Assembly.GetType(type.FullName + "Invoker", true) : type;
            return (IJavaObject) Activator.CreateInstance(wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { handle, transfer }, null);
        }

        public static object ToJava(object value) => value switch {
            IJavaObject o => Target(o.Handle),
            null or string or bool or int or long => value,
            _ => throw new ArgumentException($"JNI: {value.GetType()} has no Java form"),
        };

        public static object FromJava(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value) && !(type == typeof(object) && IsJavaObject(value)))
                return value;
            if (type == typeof(string))
                return JavaToString(value);
            return GetObject(NewRef(value, false), JniHandleOwnership.TransferLocalRef, type == typeof(object) ? typeof(Java.Lang.Object) : type);
        }

        static bool IsJavaObject(object value) => !(value is Java.Lang.Object || value is string || value is bool || value is int || value is long);

        public static T FromJava<T>(object value) => (T) FromJava(value, typeof(T));

        public static string JavaToString(object value) => value is bool b ? (b ? "true" : "false") : value is Java.Lang.Object peer ? peer.GetType().FullName : value?.ToString();

        // Classes

        public static java.lang.Class FindClass(string name)
        {
            lock (classes)
                if (classes.TryGetValue(name, out var c))
                    return c;
            var type = name switch {
                "java/lang/Object" => typeof(object), "java/lang/String" => typeof(string), "java/lang/Long" => typeof(long?),
                "java/lang/Integer" => typeof(int?), "java/lang/Boolean" => typeof(bool?), _ => null,
            };
            var csName = name.Replace('/', '.').Replace('$', '+');
            type ??= AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(csName)).FirstOrDefault(t => t != null);
            foreach (var jar in ClassPath) {
                if (type != null)
                    break;
                try {
                    type = Assembly.Load(jar).GetType(csName);
                } catch (System.IO.FileNotFoundException) {
                }
            }
            lock (classes)
                return classes.TryGetValue(name, out var c) ? c : classes[name] = new java.lang.Class(name, type);
        }

        public static string ClassName(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string)) return "java/lang/String";
            if (t == typeof(object)) return "java/lang/Object";
            if (t == typeof(long)) return "java/lang/Long";
            if (t == typeof(int)) return "java/lang/Integer";
            if (t == typeof(bool)) return "java/lang/Boolean";
            var reg = t.GetCustomAttribute<RegisterAttribute>(false);
            if (reg != null)
                return reg.Name;
            var ns = t.Namespace ?? "";
            return ns.ToLowerInvariant().Replace('.', '/') + "/" + t.FullName.Substring(ns.Length + 1).Replace('+', '$');
        }

        public static java.lang.Class ClassOf(object target) => FindClass(ClassName(target.GetType()));

        static IEnumerable<string> ClassChain(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                yield return ClassName(t);
            yield return "java/lang/Object";
        }

        static IEnumerable<Type> Registered(string javaName)
        {
            lock (gate) {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (registered == null || registeredFrom != assemblies.Length) {
                    registeredFrom = assemblies.Length;
                    registered = assemblies.Where(a => a.GetName().Name == "Stubs.Android" || a.GetReferencedAssemblies().Any(r => r.Name == "Stubs.Android"))
                        .SelectMany(a => a.GetTypes())
                        .Select(t => (t, r: t.GetCustomAttribute<RegisterAttribute>(false))).Where(x => x.r != null)
                        .GroupBy(x => x.r.Name).ToDictionary(g => g.Key, g => g.Select(x => x.t).ToList());
                }
                return registered.TryGetValue(javaName, out var list) ? list.ToArray() : Type.EmptyTypes;
            }
        }

        // Whether a managed peer is an instance of a Java class: its type or an interface carries that class's[Register].
        internal static bool PeerIsInstance(Java.Lang.Object peer, string javaName) =>
            javaName == "java/lang/Object" || peer.GetType().GetInterfaces().Concat(Bases(peer.GetType()))
                .Any(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == javaName);

        static IEnumerable<Type> Bases(Type t)
        {
            for (; t != null; t = t.BaseType)
                yield return t;
        }

        // Calls

        public static object Call(object target, string name, string signature, params object[] args)
        {
            if (target == null)
                throw new NullReferenceException($"JNI: {name}{signature} called on null");
            if (target is Java.Lang.Object peer)
                return CallPeer(peer, name, signature, args);
            if (name == "toString" && signature == "()Ljava/lang/String;" && target.GetType().GetMethod("toString", Type.EmptyTypes) == null)
                return JavaToString(target);
            if (name == "longValue" && signature == "()J" && target is long l)
                return l;
            return Invoke(Find(target.GetType(), name, signature, false), target, args);
        }

        public static object CallStatic(java.lang.Class cls, string name, string signature, params object[] args) =>
            Invoke(Find(cls.Type, name, signature, true, cls.Name), null, args);

        public static object NewObject(java.lang.Class cls, string signature, params object[] args) =>
            Invoke(Find(cls.Type, "<init>", signature, false, cls.Name), null, args);

        public static object GetStaticField(java.lang.Class cls, string name, string signature)
        {
            var type = cls.Type ?? throw new MissingFieldException($"No Java stand-in class {cls.Name}");
            foreach (var n in new[] { name, name + "_" }) {  // a field named as a nested class takes a trailing _
                var f = type.GetField(n, BindingFlags.Public | BindingFlags.Static);
                if (f != null && Sig(f.FieldType) == signature)
                    return f.GetValue(null);
            }
            throw new MissingFieldException($"The Java stand-in {cls.Name} has no static field {name} {signature}");
        }

        static object Invoke(MethodBase m, object target, object[] args)
        {
            return m is ConstructorInfo c ? c.Invoke(BindingFlags.DoNotWrapExceptions, null, args, null)
                : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static MethodBase Find(Type type, string name, string signature, bool isStatic, string className = null)
        {
            className ??= ClassName(type);
            if (type == null)
                throw new MissingMethodException($"No Java stand-in class {className} for {name}{signature}");
            var key = type.AssemblyQualifiedName + "|" + isStatic + "|" + name + signature;
            lock (members) {
                if (members.TryGetValue(key, out var found))
                    return found;
                var flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
                var candidates = name == "<init>" ? type.GetConstructors().Cast<MethodBase>() : type.GetMethods(flags).Where(m => m.Name == name);
                var wanted = Parse(signature);
                var m = candidates.FirstOrDefault(c => Descriptors(c).SequenceEqual(wanted))
                    ?? candidates.FirstOrDefault(c => Descriptors(c).Zip(wanted).All(p => p.First == p.Second || p.First == "Ljava/lang/Object;" && p.Second.Length > 1) && Descriptors(c).Count() == wanted.Count)
                    ?? throw new MissingMethodException($"The Java stand-in {className} has no {(isStatic ? "static " : "")}{name}{signature}");
                return members[key] = m;
            }
        }

        static IEnumerable<string> Descriptors(MethodBase m) =>
            m.GetParameters().Select(p => Sig(p.ParameterType)).Append(m is MethodInfo mi ? Sig(mi.ReturnType) : "V");

        /// <summary>
        /// Only void, boolean, int and long get primitive descriptors here; any other type, such as
        /// double, is written as an L class descriptor, where JNI uses D, F, C, S or B.
        /// </summary>
        public static string Sig(Type t) =>
            t == typeof(void) ? "V" : t == typeof(bool) ? "Z" : t == typeof(int) ? "I" : t == typeof(long) ? "J"
            : t.IsArray ? "[" + Sig(t.GetElementType()) : "L" + ClassName(t) + ";";

        // The parameter descriptors of a JNI method signature, then its return descriptor.
        public static List<string> Parse(string signature)
        {
            var list = new List<string>();
            for (int i = 1; i < signature.Length; i++) {
                if (signature[i] == ')')
                    continue;
                int start = i;
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
                list.Add(signature.Substring(start, i - start + 1));
            }
            return list;
        }

        // Java calling a method of a managed peer: through the connector its[Register] names, as registered natives are.
        static object CallPeer(Java.Lang.Object peer, string name, string signature, object[] args)
        {
            Delegate handler;
            lock (handlers)
                if (!handlers.TryGetValue((peer.GetType(), name + signature), out handler)) {
                    var method = peer.GetType().GetInterfaces().Concat(Bases(peer.GetType()))
                        .SelectMany(t => t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        .Select(m => (m, r: m.GetCustomAttribute<RegisterAttribute>(false)))
                        .FirstOrDefault(x => x.r != null && x.r.Name == name && x.r.Signature == signature && !string.IsNullOrEmpty(x.r.Connector));
                    if (method.m != null) {
                        var connector = method.r.Connector.Split(':', 2);
                        var owner = connector.Length > 1 ? Type.GetType(connector[1], true) : method.m.DeclaringType;
                        handler = (Delegate) owner.GetMethod(connector[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
                    }
                    handlers[(peer.GetType(), name + signature)] = handler;
                }
            if (handler == null) {
                // With no connector, toString gives the managed type's full name, while Java's
                // Object.toString gives the class name, an @ and the hash code in hex.
                if (name == "toString" && signature == "()Ljava/lang/String;")
                    return peer.GetType().FullName;
                throw new MissingMethodException($"Java: {peer.GetType()} has no Java method {name}{signature}");
            }
            var types = Parse(signature);
            var locals = new List<IntPtr>();
            IntPtr Local(object o) { var h = NewRef(o, false); locals.Add(h); return h; }
            var native = new List<object> { IntPtr.Zero, Local(peer) };
            native.AddRange(args.Select((a, i) => types[i].Length > 1 ? Local(a) : a));
            try {
                var result = handler.DynamicInvoke(native.ToArray());
                if (types[^1].Length == 1)
                    return result;
                var h = (IntPtr) result;
                var value = Target(h);
                DeleteRef(h, false);
                return value;
            } catch (TargetInvocationException e) {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            } finally {
                foreach (var h in locals)
                    DeleteRef(h, false);
            }
        }

        // Reads JNI arguments as the signature types them: Java objects by reference, primitives by value.
        public static unsafe object[] Args(string signature, long* args)
        {
            var types = Parse(signature);
            var values = new object[types.Count - 1];
            for (int i = 0; i < values.Length; i++)
                values[i] = types[i] switch {
                    "Z" => args[i] != 0, "I" => (int) args[i], "J" => args[i], _ => Target((IntPtr) args[i]),
                };
            return values;
        }
    }
}
