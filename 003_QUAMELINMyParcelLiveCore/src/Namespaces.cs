// Other files import these namespaces but use no type from them. A namespace exists in C# only
// while it holds a type, so each holds one empty marker class.
namespace QUAMELIN.MyParcelLive.Core.Logging { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Core.Helpers.Interfaces { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Core.Extensions { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Core.Models { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Core.Network.Utilities { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Core.Utilities { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Core.Utilities.Providers { internal static class NamespaceMarker { } }
namespace QUAMELIN.MyParcelLive.Core.Utilities.Logging { internal static class NamespaceMarker { } }
