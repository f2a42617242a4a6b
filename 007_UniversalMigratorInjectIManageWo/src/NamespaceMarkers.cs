// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Framework.Connectivity
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Collection.Generic
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Wpf.Pages
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Windows.Controls.Section
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Wpf
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Input
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Data.Primitives
{
	internal static class NamespaceMarker
	{
	}
}
