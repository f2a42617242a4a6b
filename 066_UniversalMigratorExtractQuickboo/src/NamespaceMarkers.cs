// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Extract.Common.Steps
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Common.Steps.Extensions
{
	/// <summary>Imported with a static using by the preset rows; they take nothing from it.</summary>
	internal static class StorageRecords
	{
	}
}

namespace UniversalMigrator.Storage.Legacy.Definition.Plain
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.QuickbooksDb.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
