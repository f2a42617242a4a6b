// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace Connectivity.HttpClient
{
	/// <summary>
	/// Static classes are sealed and cannot have instance members, so this empty marker can never
	/// carry state or behaviour.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Language
{
	internal static class NamespaceMarker
	{
	}
}

namespace DeveloperKit.Library.Extensions.System
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.MappedTables
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Tables
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.JsonProcessing
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Parsing.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Transformations.Support.Strings
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Responses
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.Validators
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.UserInterface
{
	/// <summary>
	/// C# namespace names are case-sensitive, so each block must spell its namespace exactly as the
	/// using directives that import it do.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
