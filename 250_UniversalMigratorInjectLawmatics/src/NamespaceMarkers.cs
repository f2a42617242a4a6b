// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Lawmatics.Connectivity
{
	/// <summary>
	/// Each marker is internal and has no members, so it adds nothing a caller can use. Without it,
	/// the using directive that names its namespace would not compile.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Lawmatics.Api
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Lawmatics.Endpoints.Event
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Lawmatics.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Lawmatics.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Enums
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Abstract
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Enums
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extensions.Columnar
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Storage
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

namespace UniversalMigrator
{
	/// <summary>
	/// Unlike the others, this class is named Default and sits in the root namespace. It too
	/// declares nothing.
	/// </summary>
	internal static class Default
	{
	}
}
