// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace Testing.Common.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Testing.Common.Input.HtmlAgilityPack.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Messages
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details.Enums
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Document.Information
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Concerns
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Writers
{
	internal static class NamespaceMarker
	{
	}
}
