/*
 * Base for caches that hold one picklist's options. GetValuesAsync takes the group stored under
 * PicklistId in the shared PicklistOptionsByPicklistCache, so Cache must be set before any values
 * are loaded.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal abstract class PicklistOptionCache(string PicklistId) : AsyncDictionary<string, PicklistOption>
{
    public required PicklistOptionsByPicklistCache Cache { protected get; init; }

    protected string PicklistId { get; } = PicklistId;

    protected override IAsyncEnumerable<PicklistOption> GetValuesAsync()
    {
        return Cache.ByIds[PicklistId].ToAsyncEnumerable();
    }
}
