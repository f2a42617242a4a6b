// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Common.ZenleVik.Http { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Common.ZenleVik.Results { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Configuration.ZenleVik { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Undo.ZenleVik.Http { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Logging { internal static class NamespaceMarker { } }
