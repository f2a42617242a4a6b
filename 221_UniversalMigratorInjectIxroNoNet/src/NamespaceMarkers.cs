// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.

namespace UniversalMigrator.Common.Extensions
{
    /// <summary>
    /// Each marker is an empty static class: it cannot be instantiated or inherited and has no
    /// members. Nothing can call it or depend on it beyond its name.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Common.IxroNo.Extensions
{
    /// <summary>
    /// Deleting a marker breaks compilation of every file whose using directive names this
    /// namespace, unless some other type in the same compilation also declares it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Common.IxroNo.Win
{
    /// <summary>
    /// The namespace text must match the using directive character for character. A misspelling
    /// here declares a different namespace and leaves the directive unresolved.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Common.IxroNo.NetDocuments.Win
{
    /// <summary>
    /// Being internal, the marker stays invisible to other assemblies and adds nothing to this
    /// assembly's public types.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Common.Projects
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Connectivity.Aws
{
    /// <summary>
    /// Every marker shares the simple name NamespaceMarker. A file that imports two of these
    /// namespaces and writes the name unqualified gets an ambiguous-reference error, so qualify it
    /// fully.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Connectivity.MicrosoftAzure
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Connectivity.MicrosoftAzure.DataLakeStorageGen2
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Connectivity.MicrosoftAzure.FileStorage
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Data.Components
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Diagnostics
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.IO.Aws.S3
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.IO.MicrosoftAzure.DataLakeStorageGen2
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.IO.MicrosoftAzure.FileStorage
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.IO.NetDocuments
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Connectivity
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Data.Models
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.IO.NetDocuments
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.MicrosoftAzure.DataLakeGen2.Connectivity
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.MicrosoftAzure.FileStorage.File.Connectivity
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Win
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Wpf.LoadProject
{
    /// <summary>
    /// If a real type is later added to one of these namespaces, that type alone makes the
    /// namespace exist. The marker can stay, since an empty static class adds no behaviour.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.Categories
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.FileExtensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.FileInvalid
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.Report
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.IxroNo.Wpf.Options.PostMigration
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.NetDocuments.Wpf
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Inject.NetDocuments.Wpf.LoadProject
{
    /// <summary>
    /// Each namespace needs its own declaration: the marker in
    /// UniversalMigrator.Inject.NetDocuments.Wpf does not declare this LoadProject namespace,
    /// because types in a parent namespace do not bring child namespaces into existence.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Streams
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Transactions
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Windows
{
    internal static class NamespaceMarker
    {
    }
}

