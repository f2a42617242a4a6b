// Namespaces and types that the files import with a using of their own but take nothing from; each
// marker only makes its namespace or type exist.

namespace Dispatcher
{
	/// <summary>
	/// Declares one empty static class in each of a set of namespaces, plus two empty classes in
	/// UniversalMigrator, so that using directives naming these namespaces compile. C# rejects a
	/// using directive for a namespace that declares no type. The classes have no members and are
	/// never called, and every marker can be named NamespaceMarker without a clash because each one
	/// sits in its own namespace.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Numbers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Builder
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Builder.Results
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Builders
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Builders.Cli
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Containers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Core.Providers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Cache
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.MerusCase.Cache
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.MerusCase.Urls
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.MerusCase.Entities
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.MerusCase.Object.Contract.Packets
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Parameters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator
{
	/// <summary>
	/// Empty and not partial, so a second declaration named AgentExtensions in this namespace and
	/// assembly would not merge with it and would fail to compile.
	/// </summary>
	internal static class AgentExtensions
	{
	}

	internal static class CachedDeserializer
	{
	}
}
