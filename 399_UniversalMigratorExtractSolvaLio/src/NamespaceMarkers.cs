// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Extract.SolvaLio.Workload
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Printers.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Abstractions.Profile
{
	internal static class NamespaceMarker
	{
	}
}

namespace System
{
	/// <summary>
	/// Imported with a using static of its own; the date helpers that the files call stand in the
	/// base extensions.
	/// </summary>
	internal static class DateOnlyExtensions
	{
	}
}
