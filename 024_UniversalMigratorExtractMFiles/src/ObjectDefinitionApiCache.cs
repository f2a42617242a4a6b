using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

/// <summary>
/// Lists every object type of the vault given as the scope, fetched in one API call.
/// </summary>
internal class ObjectDefinitionApiQuery : ApiQuery<ObjectDefinitionJson>
{
    protected override async IAsyncEnumerable<ObjectDefinitionJson> GetValuesAsync(ApiClient ApiClient, VaultJson Scope, CancellationToken Token)
    {
        foreach (ObjectDefinitionJson Value in await ApiClient.ObjectDefinition.ListAsync(Scope.Id, Token).DefaultAwait())
        {
            yield return Value;
        }
    }
}

/// <summary>
/// Caches the vault's object types keyed by their numeric id.
/// </summary>
internal class ObjectDefinitionApiCache : AsyncDictionary<long, ObjectDefinitionJson, ObjectDefinitionJson>.FromQuery<ObjectDefinitionApiQuery>;
