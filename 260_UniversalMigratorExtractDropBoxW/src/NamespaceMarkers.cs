// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Framework.Configuration.BindingModel
{
	/// <summary>
	/// Being static and empty, it can't be created, derived from or called, and being internal it
	/// adds nothing to what other assemblies can see.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Configuration.Templates
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Connections
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Extensions.Connections
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.IO.Xml.Linq
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Locking
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Windows.Debugging
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Windows.Input
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Windows.Invocation
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Windows.Media
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Xml
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Resources
{
	/// <summary>
	/// Each block repeats the same type name, NamespaceMarker, without a clash, because every copy
	/// sits in a different namespace.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Wpf.Dialogs
{
	internal static class NamespaceMarker
	{
	}
}
