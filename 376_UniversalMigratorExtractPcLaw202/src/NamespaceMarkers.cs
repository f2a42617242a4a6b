// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Data.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Events
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Events.v2
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.PcLaw2021.View.Account
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Parsing
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Views
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Reading
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Intrinsics
{
	internal static class NamespaceMarker
	{
	}
}
