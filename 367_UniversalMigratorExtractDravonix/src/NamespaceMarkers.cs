// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Storage.Library
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common
{
	/// <summary>
	/// Marks an agent whose type name stays as written, since the engine shows and records agents by
	/// their type names.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class KeepTypeNameAttribute : Attribute
	{
	}
}
