/*
 * Translates a nullable numeric status code into a WorkItemEntryStatus: 1 gives Pending, 2 gives
 * Finalized, and null or any other number gives Unknown.
 */
namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class WorkItemEntryStatuses {
    public static WorkItemEntryStatus Parse(long? Input) => Input switch {
        1 => global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryStatus.Pending,
        2 => global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryStatus.Finalized,
        _ => global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryStatus.Unknown
    };
}
