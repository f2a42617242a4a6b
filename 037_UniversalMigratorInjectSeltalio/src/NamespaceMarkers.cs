// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Inject.Seltalio.Framework
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Seltalio.Definitions.UserDefinition
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Seltalio
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Salesforce.Agents
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
