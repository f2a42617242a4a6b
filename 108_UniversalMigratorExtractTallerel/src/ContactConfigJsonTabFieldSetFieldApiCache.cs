/*
 * Collects every field of every field set of every cached tab, keyed by a long, with EmptyIfNull
 * guarding each nested collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ContactConfigJsonTabFieldSetFieldApiCache : AsyncDictionary<long, ContactConfigJsonTabFieldSetField>
{
    public required ContactConfigJsonTabApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<ContactConfigJsonTabFieldSetField> GetValuesAsync() 
        => Cache.Values.EmptyIfNull().SelectMany(x => x.FieldSets.EmptyIfNull()).SelectMany(x => x.Fields.EmptyIfNull()).ToList().ToAsyncEnumerable();
}
