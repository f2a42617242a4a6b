/*
 * Holds one shared regionalized text built from the literal Directory.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal static class ApplicationTypes
{
	public static RegionalizedString Directory { get; } = "Directory".AsText();
}
