// Other files import these namespaces but use no type from them. A namespace exists in C# only
// while it holds a type, so each holds one empty marker class.
namespace QUAMELIN.MyParcelLive.Android.CustomControls.Windows { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Android.CustomControls.FlexboxLayout { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Android.Views.Messenger { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Android.Views.Camera { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Android.Adapters.Pager { internal static class NamespaceMarker { } }
