namespace UniversalMigrator.Extract.PracticeEvolve;

/// <summary>
/// Reads a legacy date and time in the target time zone that the engine resolved, as the agents
/// hand the resolved zone itself rather than its value.
/// </summary>
internal static class ResolvedTimeZoneExtensions
{
	public static DateTimeOffset? WithTimeZone(this DateTime? This, ResolvedTimeZone TimeZone) => This.WithTimeZone(TimeZone.Value);

	public static DateTimeOffset WithTimeZone(this DateTime This, ResolvedTimeZone TimeZone) => This.WithTimeZone(TimeZone.Value);
}
