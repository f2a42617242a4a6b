/*
 * Fetches the property definitions of the scoped vault through the API and yields them one by one
 * as an async stream.
 */
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Common.MFiles
{
    public class PropertyDefinitionApiQuery : ApiQuery<PropertyDefinitionJson>
    {
        protected override async IAsyncEnumerable<PropertyDefinitionJson> GetValuesAsync(
            ApiClient ApiClient,
            VaultJson Scope,
            CancellationToken Token)
        {
            // The whole list is awaited in one call before the first value is yielded.
            System.Collections.Immutable.ImmutableArray<PropertyDefinitionJson> source = await ApiClient.PropertyDefinition.ListAsync(Scope.Id, Token).DefaultAwait();
            foreach (PropertyDefinitionJson value in source)
            {
                yield return value;
            }
        }
    }
}
