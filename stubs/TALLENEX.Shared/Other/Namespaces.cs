// Stand-in for the maker's other libraries and programs: namespaces src/ imports but takes no type from (a namespace needs a type to exist in an assembly).
namespace TALLENEX.DSTV.NET { internal static class NamespaceMarker { } }
namespace TALLENEX.Shared.ModelObjects.Section { internal static class NamespaceMarker { } }
namespace TALLENEX.Shared.Utility.Documentation { internal static class NamespaceMarker { } }
namespace TALLENEX.Shared.Utility.Extensions { internal static class NamespaceMarker { } }
namespace TALLENEX.Shared.Utility.Graphics3D { internal static class NamespaceMarker { } }
namespace TALLENEX.Shared.Utility.Language { internal static class NamespaceMarker { } }
