/*
 * Groups every field in every cached tab's field sets under that tab's Id, so fields can be looked
 * up by tab.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ContactConfigJsonTabFieldSetFieldApiCache_ByTabId : AsyncLookup<long, ContactConfigJsonTabFieldSetField, (long, ContactConfigJsonTabFieldSetField)>
{
    public required ContactConfigJsonTabApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<(long, ContactConfigJsonTabFieldSetField)> GetValuesAsync() => Cache.Values
        .Select(x => (x, Key: x.Id)).SelectMany(x => x.x.FieldSets.EmptyIfNull(), (x, y) => (x, y)).SelectMany(x => x.y.Fields.EmptyIfNull(), (x, z) => (x.x.Key, z)).ToList().ToAsyncEnumerable();
}
