/*
 * Translates a nullable numeric type code into a WorkItemEntryType, mapping 0 through 3 to
 * TimedFee, CostRecovery, ItemisedFee and Leave, and anything else to Unknown.
 */
namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class WorkItemEntryTypes {
    /// <summary>
    /// Zero is a real code (TimedFee), so a null input and an input of 0 give different results.
    /// </summary>
    public static global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryType Parse(long? Input) => Input switch {
        0 => global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryType.TimedFee,
        1 => global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryType.CostRecovery,
        2 => global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryType.ItemisedFee,
        3 => global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryType.Leave,
        _ => global::UniversalMigrator.Extract.PracticeEvolve.Legacy.WorkItemEntryType.Unknown
    };
}
