/*
 * Supplies a single previous_versions_exclude argument, formatted by ArgRequests.GetBool, which
 * defaults to true unless the caller sets it false.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;
public record DocumentSummaryArgRequest : ArgRequest
{
    public bool PreviousVersions_Exclude { get; init; } = true;
    public override List<(string Element, string Value)> GetArgs()
    {
        return new()
            {
                ("previous_versions_exclude", ArgRequests.GetBool(PreviousVersions_Exclude))
            };
    }
}
