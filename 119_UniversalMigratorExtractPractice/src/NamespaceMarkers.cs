// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Storage.Preservation
{
	internal static class NamespaceMarker_PracticeEvolve
	{
	}
}

namespace UniversalMigrator.Storage.PracticeManagement
{
	internal static class NamespaceMarker_PracticeEvolve
	{
	}
}

namespace UniversalMigrator.Storage.Patterns.Validation
{
	internal static class NamespaceMarker_PracticeEvolve
	{
	}
}

namespace UniversalMigrator.Extract.PracticeEvolve.Agents.Collections
{
	internal static class NamespaceMarker
	{
	}
}
