// Stand-in for Mono.Android's Android.Views.LayoutInflater: builds views from the app's layout XML. An
// element names its view class (a widget name, or a full class name); android:id, text, hint and
// animateLayoutChanges are applied, and every attribute reaches the view through its IAttributeSet.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Host;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly ConcurrentDictionary<string, Type> ViewTypes = new ConcurrentDictionary<string, Type>();
        private static readonly string[] WidgetNamespaces = { "Android.Widget", "Android.Views", "Android.Webkit" };

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>
        /// Called for each view made, with its attributes; the binding inflater reads MvxBind here.
        /// </summary>
        public Action<View, IAttributeSet> ViewCreated { get; set; }

        /// <summary>
        /// This stub makes a new inflater on each call, so a ViewCreated hook set on one is not
        /// seen by the next; Android returns the context's own inflater service.
        /// </summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Create(ResourceTable.Current.GetLayout(resource), root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private View Create(XElement element, ViewGroup parent)
        {
            var attrs = new XmlAttributeSet(element);
            var type = FindViewType(element.Name.LocalName);
            // Android needs the (Context, IAttributeSet) constructor; this stub falls back to a
            // (Context) one when it is missing.
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null
                ? Activator.CreateInstance(type, Context, attrs)
                : Activator.CreateInstance(type, Context));

            var id = attrs.Get("id");
            if (id != null)
                view.Id = IdOf(id);
            if (view is global::Android.Widget.TextView textView)
            {
                var text = attrs.Get("text");
                if (text != null)
                    textView.Text = ResourceTable.Current.Resolve(text);
                var hint = attrs.Get("hint");
                if (hint != null)
                    textView.Hint = ResourceTable.Current.Resolve(hint);
            }
            if (view is ViewGroup group && attrs.Get("animateLayoutChanges") == "true")
                group.LayoutTransition = new global::Android.Animation.LayoutTransition();
            if (parent != null)
                view.LayoutParameters = parent.GenerateLayoutParams(attrs);

            if (view is ViewGroup viewGroup)
            {
                foreach (var child in element.Elements())
                    viewGroup.AddView(Create(child, viewGroup));
            }

            ViewCreated?.Invoke(view, attrs);
            return view;
        }

        public static int IdOf(string reference)
        {
            var name = reference.Substring(reference.IndexOf('/') + 1);
            if (reference.StartsWith("@android:id/"))
            {
                var field = typeof(global::Android.Resource.Id).GetFields().First(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                return (int)field.GetValue(null);
            }
            return ResourceTable.Current.IdOf("id", name);
        }

        private static Type FindViewType(string name) => ViewTypes.GetOrAdd(name, n =>
        {
            var candidates = n.Contains('.') ? new[] { n, n.StartsWith("com.") ? n.Substring(4) : n } : WidgetNamespaces.Select(ns => ns + "." + n).ToArray();
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch { return Array.Empty<Type>(); } })
                .FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && candidates.Any(c => string.Equals(t.FullName, c, StringComparison.OrdinalIgnoreCase)));
            // Android raises an InflateException for an unknown class; this stub throws
            // InvalidOperationException.
            return type ?? throw new InvalidOperationException($"The layout names the unknown view {n}");
        });
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
    }
}

namespace Android.Host
{
    /// <summary>
    /// A layout element's attributes by local name, whatever their namespace (android: or local:).
    /// </summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        private readonly XElement _element;

        public XmlAttributeSet(XElement element)
        {
            _element = element;
        }

        public string Get(string localName) => _element.Attributes().FirstOrDefault(a => a.Name.LocalName == localName)?.Value;
    }
}
