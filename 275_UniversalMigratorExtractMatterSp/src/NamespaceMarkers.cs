// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Data.Linkers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Readers
{
	internal static class NamespaceMarker
	{
	}
}

// A type that files of this part name in an alias of their own but take nothing from; the marker
// only makes it exist.
namespace UniversalMigrator.Data.Readers
{
	internal static class LegacySchema
	{
	}
}

namespace Framework.LegacyEncryption
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Versions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Migration.Serialization
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.MatterSphere.Agents.Matters
{
	internal static class NamespaceMarker
	{
	}
}
