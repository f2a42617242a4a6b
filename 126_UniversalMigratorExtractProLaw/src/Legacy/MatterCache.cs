/*
 * Holds matters by id, plus a dictionary that picks one matter for each client reference code.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class MatterCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, Matter>
{
}

internal class MatterCache_ByClientReferenceCode
        : AsyncDictionary<string, Matter>
{
    public required MatterCache Cache { protected get; init; }

    /// <summary>
    /// Matters are grouped by client reference code, groups with a blank code are dropped, and each
    /// group keeps the matter with the latest Opened_At. For example, two matters sharing one code
    /// yield only the later-opened one. The list is built in full before it is wrapped as an async
    /// sequence.
    /// </summary>
    protected override IAsyncEnumerable<Matter> GetValuesAsync()
        => Cache.ById.Values.GroupBy(x => x.Client_ReferenceCode)
                      .Where(x => x.Key.IsNotBlank())
                      .Select(x => (Key : x, Best: x.OrderByDescending(@as => @as.Opened_At).First()))
                      .Select(x => x.Best)
                      .ToList()
                      .ToAsyncEnumerable();
}
