using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

/// <summary>
/// Walks every object of the vault given as the scope, deleted ones included (the agents mark
/// them Deleted).
/// </summary>
internal class ObjectInstanceApiQuery : ApiQuery<ObjectJson>
{
    protected override IAsyncEnumerable<ObjectJson> GetValuesAsync(ApiClient ApiClient, VaultJson Scope, CancellationToken Token)
        => ApiClient.Object.GetQueryAsync(Scope.Id, [ISearchConditions.IncludeDeleted()]);
}
