/*
 * Indexes the summaries from WorkspaceSummaryApiCache by their Custom1 and Custom2 pair, where
 * either part may be null.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class WorkspaceSummaryApiCache_ByCustom1_ByCustom2 : AsyncDictionary<(string? Custom1, string? Custom2), WorkspaceSummaryJson, WorkspaceSummaryJson>.FromQuery<WorkspaceSummaryApiCache>
{
    protected override (string? Custom1, string? Custom2) GetId(WorkspaceSummaryJson Input)
        =>
            (Input.Custom1, Input.Custom2);
}
