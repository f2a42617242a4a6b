namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

/// <summary>
/// The extensions (without their dot) of the files that document generation writes.
/// </summary>
internal static class Extension
{
	public const string pdf = "pdf";
}
