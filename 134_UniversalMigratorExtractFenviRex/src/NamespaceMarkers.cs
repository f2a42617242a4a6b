// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Framework.FenviRex
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.FenviRex.LineReaders
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Ranges
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Streams
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Data.Custom
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Extensions.Threading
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

namespace UniversalMigrator.Extract.Agents
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Search
{
	internal static class NamespaceMarker
	{
	}
}

namespace Microsoft.Binder
{
	internal static class NamespaceMarker
	{
	}
}

namespace Serialization.Binder
{
	internal static class NamespaceMarker
	{
	}
}
