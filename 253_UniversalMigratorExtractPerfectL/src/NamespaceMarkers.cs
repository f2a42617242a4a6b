// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Agents.Implied
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extraction
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Common
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Contracts
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extensions.Debuggers
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework
{
	/// <summary>Imported with a static using by the legacy rows; they take nothing from it.</summary>
	internal static class TryAccessStatics
	{
	}

	/// <summary>Imported with a static using by the matter agent; it takes nothing from it.</summary>
	internal static class Polyfills
	{
	}
}

namespace System
{
	/// <summary>Imported with a static using by the legacy rows; they take nothing from it.</summary>
	internal static class AequorStatics
	{
	}

	/// <summary>Imported with a static using by the legacy rows; they take nothing from it.</summary>
	internal static class StringExtensions_Display
	{
	}
}

namespace UniversalMigrator.Agents
{
	/// <summary>Imported with a static using by the vendor agents; they take nothing from it.</summary>
	internal static class FlagOption<T>
	{
	}
}
