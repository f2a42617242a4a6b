// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Data.Data_Adapters
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Dialogs.Contracts
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.Agents.Wpf
{
    internal static class NamespaceMarker
    {
    }
}
