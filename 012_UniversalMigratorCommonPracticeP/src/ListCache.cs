/*
 * Loads every item of one JSON type through the endpoint the ApiClient gives for that type, and
 * yields the items to the ApiCache base one by one.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents
{
    public class ListCache<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TJson> : ApiCache<TJson> where TJson : IdJsonBase
    {
        protected override async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
        {
            var x = ApiClient.Endpoint<TJson>();
            // Because this is an async iterator, a type with no endpoint throws only when
            // enumeration begins, not when the method is called.
            if (x == null)
                throw new OperationNotImplementedForTypeException<TJson>();
            // The whole list is awaited before the first item is yielded.
            ImmutableArray<TJson> y = await x.ListAsync().DefaultAwait();
            foreach (var z in y)
                yield return z;
        }
    }
}
