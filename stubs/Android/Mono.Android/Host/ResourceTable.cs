// Stand-in for Android's resource system: the app's generated Resource class gives the ids, and the
// layouts, values and assets embedded in the app give what the ids stand for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Host
{
    public sealed class ResourceTable
    {
        private readonly Assembly _assembly;
        private readonly Dictionary<(string Kind, int Id), string> _names = new Dictionary<(string, int), string>();
        private readonly Dictionary<(string Kind, string Name), int> _ids = new Dictionary<(string, string), int>();
        private readonly Dictionary<(string Kind, string Name), string> _values = new Dictionary<(string, string), string>();

        public static ResourceTable Current { get; private set; }

        private ResourceTable(Assembly assembly)
        {
            _assembly = assembly;
            var resource = assembly.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            foreach (var kind in resource.GetNestedTypes())
            {
                var kindName = kind.Name == "Attribute" ? "attr" : kind.Name.ToLowerInvariant();
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetValue(null);
                    _names[(kindName, id)] = field.Name;
                    _ids[(kindName, field.Name)] = id;
                }
            }

            foreach (var name in assembly.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/")))
            {
                using var stream = assembly.GetManifestResourceStream(name);
                foreach (var element in XDocument.Load(stream).Root.Elements())
                {
                    var kind = element.Name.LocalName == "item" ? (string)element.Attribute("type") : element.Name.LocalName;
                    _values[(kind, (string)element.Attribute("name"))] = element.Value;
                }
            }
        }

        public static void Load(Assembly appAssembly) => Current = new ResourceTable(appAssembly);

        public string NameOf(string kind, int id) => _names.TryGetValue((kind, id), out var name) ? name : null;

        public int IdOf(string kind, string name) => _ids.TryGetValue((kind, name), out var id) ? id : 0;

        /// <summary>
        /// Resolves "@string/x" and plain text alike; an alias (an item pointing at another
        /// resource) is followed.
        /// </summary>
        public string Resolve(string value)
        {
            while (value != null && value.StartsWith("@") && !value.StartsWith("@+") && value.Contains('/'))
            {
                var parts = value.Substring(1).Split('/');
                if (!_values.TryGetValue((parts[0], parts[1]), out var next))
                    return value;
                value = next;
            }
            return value;
        }

        public string GetValue(string kind, int id)
        {
            // An unknown id throws ArgumentException here, whereas Android's Resources throws
            // Resources.NotFoundException.
            var name = NameOf(kind, id) ?? throw new ArgumentException($"No {kind} resource 0x{id:x8}");
            return Resolve(_values.TryGetValue((kind, name), out var value) ? value : throw new ArgumentException($"No {kind} value {name}"));
        }

        public int GetColor(int id)
        {
            var hex = GetValue("color", id).TrimStart('#');
            var argb = Convert.ToUInt32(hex, 16);
            return (int)(hex.Length <= 6 ? argb | 0xFF000000 : argb);
        }

        /// <summary>
        /// The layout file of a layout id; a name with capitals is an alias in values.
        /// </summary>
        public XElement GetLayout(int id)
        {
            var name = NameOf("layout", id) ?? throw new ArgumentException($"No layout 0x{id:x8}");
            return GetLayout(name);
        }

        public XElement GetLayout(string name)
        {
            var file = Resolve("@layout/" + name);
            file = file.StartsWith("@layout/") ? file.Substring("@layout/".Length) : name;
            using var stream = OpenResource($"Resources/layout/{file}.xml") ?? throw new ArgumentException($"No layout file {file}");
            return XDocument.Load(stream).Root;
        }

        public Stream OpenResource(string name) => _assembly.GetManifestResourceStream(name);
    }
}
