// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Json
{
	/// <summary>
	/// The marker holds no members, so there is nothing in it to call or keep in step. The
	/// namespace name must match the using directives that name it letter for letter, because C#
	/// namespaces are case-sensitive.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Shared
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.SalesForceBase.Json.Id
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.SalesForceBase.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Abstractions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Seltalio.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Seltalio.Enumerations
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Types
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Types.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Abstractions.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Extract
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.SalesForceBase.Agents
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.DocRio.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.SalesForce.Agents
{
	/// <summary>
	/// Adding another namespace takes one more block of the same shape: the namespace with an empty
	/// internal static class inside it.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
