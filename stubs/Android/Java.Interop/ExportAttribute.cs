// Stand-in for Mono.Android.Export's Java.Interop.ExportAttribute: the Java name a managed method is callable by.
using System;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
