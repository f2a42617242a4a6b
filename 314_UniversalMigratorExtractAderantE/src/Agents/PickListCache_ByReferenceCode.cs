/*
 * Indexes the PickList cache by Reference_Code with case-insensitive keys, and after setup keeps
 * the DocType pick list at hand.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PickListCache_ByReferenceCode : AsyncLookup<string, PickList>
{
    public required PickListCache Cache { protected get; init; }

    public PickList? DocType { get; private set; }

    /// <summary>
    /// The base initialization runs first so that ByIds is read only after it returns; DocType is
    /// the first pick list under PickList.IDs.DocType, or null if that entry is empty.
    /// </summary>
    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync().ConfigureAwait(false);
        DocType = ByIds[PickList.IDs.DocType].FirstOrDefault();
    }

    /// <summary>
    /// Keys match ignoring case under invariant culture, so "ABC" and "abc" name the same pick
    /// list.
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer()
        => StringComparer.InvariantCultureIgnoreCase;

    protected override string GetId(PickList Input)
        => Input.Reference_Code;

    protected override IAsyncEnumerable<PickList> GetValuesAsync()
        => Cache;
}
