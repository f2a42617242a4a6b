/*
 * Holds the culture tag used as the default, en-GB, as one shared value.
 */
namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal static class Cultures
{
	public static string Default { get; } = "en-GB";
}
