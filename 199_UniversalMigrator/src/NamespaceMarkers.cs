// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Inject.ZenleVik.Models.UnitedStates
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.ZenleVik
{
	internal static class NamespaceMarker
	{
	}
}

namespace HtmlAgilityPack.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Universal.Common
{
	internal static class NamespaceMarker
	{
	}
}

namespace Universal.Common.Text
{
	internal static class NamespaceMarker
	{
	}
}

namespace SlapdashCli
{
	internal static class NamespaceMarker
	{
	}
}
