/*
 * Groups every picklist's options by their PicklistId, matched without regard to case.
 * GetValuesAsync walks each picklist id known to Picklists and streams that picklist's options
 * from the legacy database one picklist at a time. GetId supplies the grouping key.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class PicklistOptionsByPicklistCache() : LegacyDatabaseLookup<LegacyDatabase, string, PicklistOption>()
{
    public required PicklistCache Picklists { protected get; init; }

    protected override async IAsyncEnumerable<PicklistOption> GetValuesAsync()
    {
        foreach (string Id in Picklists.ById.Keys)
        {
            await foreach (PicklistOption Input in LegacyDb.ListPicklistOptionsAsync(Id).DefaultAwait())
            {
                yield return Input;
            }
        }
    }

    protected override string GetId(PicklistOption Input)
    {
        return Input.PicklistId;
    }

    protected override IEqualityComparer<string> GetIdsComparer()
    {
        // For example, ids "Gender" and "GENDER" fall into one group.
        return StringComparer.InvariantCultureIgnoreCase;
    }
}
