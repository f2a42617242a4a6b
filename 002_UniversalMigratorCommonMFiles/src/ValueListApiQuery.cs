/*
 * Fetches the value lists of the scoped vault through the API and streams them to the caller one
 * at a time.
 */
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Common.MFiles
{
    public class ValueListApiQuery : ApiQuery<ValueListJson>
    {
        protected override async IAsyncEnumerable<ValueListJson> GetValuesAsync(
            ApiClient ApiClient,
            VaultJson Scope,
            CancellationToken Token)
        {
            // One awaited list call per enumeration, using the vault's Id as scope.
            System.Collections.Immutable.ImmutableArray<ValueListJson> source = await ApiClient.ValueList.ListAsync(Scope.Id, Token).DefaultAwait();
            foreach (ValueListJson value in source)
            {
                yield return value;
            }
        }
    }
}
