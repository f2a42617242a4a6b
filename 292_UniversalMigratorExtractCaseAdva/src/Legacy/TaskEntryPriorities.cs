/*
 * Maps stored codes 0, 1 and 2 to High, Normal and Low. Any other code, such as 5, maps to
 * Unknown.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal static class TaskEntryPriorities
{
	public static TaskEntryPriority Parse(long Input) =>
		Input switch
		{
			0 => TaskEntryPriority.High,
			1 => TaskEntryPriority.Normal,
			2 => TaskEntryPriority.Low,
			_ => TaskEntryPriority.Unknown,
		};
}
