// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist (a marker in a nested namespace makes its parents exist too).

namespace UniversalMigrator.Annotations
{
	/// <summary>
	/// Every marker is an empty internal static class: static so it cannot be instantiated, and
	/// internal so it stays out of other assemblies. They can all share the name NamespaceMarker
	/// only because each sits in a different namespace; a second type of that name in any one of
	/// these namespaces would not compile.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Client
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Graph.Utilities
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Json.Serializers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Interactive.Inject.Agents
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Interactive.Scan.Agents
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Repositories
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Workloads.Inject
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Resources
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Globalization
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Inject.Graph.Agents.Clients.Create
{
	/// <summary>
	/// Once the last using of one of these namespaces goes away, its marker can go too; a using for
	/// another namespace that holds no type needs a marker of its own here.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Inject.Graph.Agents.Documents.Folders
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Inject.Graph.Agents.IDR.Clients
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Inject.Graph.Agents.IDR.Communications.Calls
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Inject.Graph.Agents.Including
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Inject.Graph.Agents.Matters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Inject.Graph.Endpoints
{
	internal static class NamespaceMarker
	{
	}
}

namespace Microsoft.Graph.Sites.Item.Drives.Item.Bundles
{
	/// <summary>
	/// This marker sits in a namespace of the Microsoft Graph client library; because it is
	/// internal, it adds nothing to that namespace as seen from other assemblies.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
