// Stand-in for Mono.Android's Android.Resource: the framework ids a layout names as @android:id/...
namespace Android
{
    public class Resource
    {
        public class Id
        {
            public const int Tabcontent = 0x01020011;
            public const int TabHost = 0x01020012;
            public const int Tabs = 0x01020013;
        }
    }
}

// Namespaces the app imports without using a type from them.
namespace Android.Hardware { internal static class NamespaceMarker { } }
namespace Android.Security { internal static class NamespaceMarker { } }
