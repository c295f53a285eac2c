// Stand-in for Mono.Android's Java.Lang.Class: the Java class of a managed peer type, whose name
// Fragment.Instantiate takes back.
using System;

namespace Java.Lang
{
    public sealed partial class Class : Object
    {
        private Class(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public string Name => Type.AssemblyQualifiedName;

        public static Class FromType(Type type) => new Class(type);
    }
}
