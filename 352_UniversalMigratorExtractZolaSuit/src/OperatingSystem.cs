namespace UniversalMigrator.Extract.ZolaSuite.Agents;

/// <summary>
/// The platform names that the agents' SupportedOSPlatform attributes give.
/// </summary>
internal static class OperatingSystem
{
	public const string Windows = nameof(Windows);
}
