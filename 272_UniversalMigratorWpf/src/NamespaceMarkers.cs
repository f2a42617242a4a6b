// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace AdditionalPersistence
{
    /// <summary>
    /// Being static and empty, the marker cannot be instantiated or inherited, and it declares
    /// nothing that a caller could use.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Framework.Model
{
    internal static class NamespaceMarker
    {
    }
}

namespace Framework.Options
{
    internal static class NamespaceMarker
    {
    }
}

namespace Framework.Threading
{
    internal static class NamespaceMarker
    {
    }
}

namespace Framework.Windows.Logging
{
    internal static class NamespaceMarker
    {
    }
}

namespace Framework.Windows.Wpf.Logging
{
    internal static class NamespaceMarker
    {
    }
}

namespace Framework.Windows.Wpf.Theming.Expression.Media
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Migrator
{
    /// <summary>
    /// Each namespace holds its own class named NamespaceMarker, so these identical names never
    /// clash with one another. Code that imports two of these namespaces and writes NamespaceMarker
    /// bare would get an ambiguity error.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.TypeMappers
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Wpf.Applications.Presentations.Origins.Implementations
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Wpf.Applications.Presentations.Destinations.Implementations
{
    internal static class NamespaceMarker
    {
    }
}
