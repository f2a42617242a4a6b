/*
 * Maps status text, case-insensitively, to ActivityStatus; null or unrecognised text gives Normal.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy;
internal static class ActivityStatuses
{
	public static ActivityStatus Parse(string? Input) => Input?.ToUpperInvariant() switch
	{
		"CANCELED" => ActivityStatus.Cancelled,
		"REVERSED" => ActivityStatus.Reversed,
		_ => ActivityStatus.Normal,
	};
}
