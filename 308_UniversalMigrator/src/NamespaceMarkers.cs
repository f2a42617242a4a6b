// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Framework.Input
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.CasePeer.Agents.Requests
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.CasePeer.Presets
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Frames
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Primitive
{
	internal static class NamespaceMarker
	{
	}
}
