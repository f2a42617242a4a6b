// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Framework.Abstractions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Abstractions.ComponentModel
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Connectivity
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Connectivity.ComponentModel
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Connectivity.Net.Http
{
	internal static class NamespaceMarker
	{
	}
}
