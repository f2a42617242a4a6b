// Namespaces and a class that the files import with a using of their own; each marker only makes
// its name exist, and the logging namespace holds the exception that an agent throws.
// The frames that the office, note category and matter stage agents build, under the names they use.
global using OfficeFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.OfficePacket>;
global using NoteCategoryFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.NoteCategoryPacket>;
global using MatterStageFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.MatterStagePacket>;

namespace UniversalMigrator.Storage.Normalized
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Logging
{
	/// <summary>
	/// Thrown where a row holds a value that the extractor cannot carry over (a postal address whose
	/// country is not known).
	/// </summary>
	internal class UnsupportedException : NotSupportedException
	{
	}
}

internal static class LegacyFunctions
{
}

