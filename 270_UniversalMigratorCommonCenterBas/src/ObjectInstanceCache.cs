/*
 * Fills a string-keyed cache of ObjectInstanceJson by returning the required, init-only Query
 * itself as the asynchronous sequence of values to read.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public abstract class ObjectInstanceCache<TQuery> : DictionaryApiCache<string, ObjectInstanceJson>
    where TQuery : ObjectInstanceQuery
    {
        public required TQuery Query { protected get; init; }

        protected override IAsyncEnumerable<ObjectInstanceJson> GetValuesAsync()
        {
            return Query;
        }
    }
}
