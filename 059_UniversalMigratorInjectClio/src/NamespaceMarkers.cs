// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Storage.Extensions { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Storage.Entries { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Storage.Tasks { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Storage.Records { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Storage.Fields { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Common.Clio.Agents.Lookups { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Common.Extensions { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Agents.Settings { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Agents.Arguments { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Inject.Clio.Lookups { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Inject.Clio.Exceptions { internal static class NamespaceMarker { } }
namespace UniversalMigrator.DbEntities.Storage { internal static class NamespaceMarker { } }
namespace UniversalMigrator.Sqlite { internal static class NamespaceMarker { } }
namespace UniversalMigrator.InjectExtensions.Client { internal static class NamespaceMarker { } }
namespace UniversalMigratorCommon { internal static class NamespaceMarker { } }
namespace MC { internal static class NamespaceMarker { } }
namespace CYNOVIA.Clio.Http.Sol { internal static class NamespaceMarker { } }
namespace CYNOVIA.Clio.Http.Extensions { internal static class NamespaceMarker { } }
namespace CYNOVIA.Clio.Http.Data.Http { internal static class NamespaceMarker { } }
namespace CYNOVIA.Clio.Http.Data.Driver { internal static class NamespaceMarker { } }
namespace CYNOVIA.Clio.Extensions { internal static class NamespaceMarker { } }
namespace CYNOVIA.Clio.Entities.Json.Partials { internal static class NamespaceMarker { } }
namespace CYNOVIA.Clio.Caching.CacheObjectExtensions { internal static class NamespaceMarker { } }
namespace Clio.Common { internal static class NamespaceMarker { } }
namespace Clio.Cli.Agents { internal static class NamespaceMarker { } }

// Types that files of this part import with a using (static or alias) of their own but take
// nothing from; each marker only makes its type exist.
namespace CYNOVIA.Clio.Http { internal static class A { } }
namespace UniversalMigrator.Common.Clio { internal static class PluralKitConstants { } }
namespace UniversalMigrator.Storage.Serialization { internal static class PacketJsonSerializer { } }
namespace UniversalMigrator.Inject.Clio { internal sealed class Text { } }
internal static class TT<T> { }
