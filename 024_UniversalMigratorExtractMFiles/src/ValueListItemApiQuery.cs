using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

/// <summary>
/// Lists the items of one value list of the vault given as the scope; yields nothing when the
/// list id is null.
/// </summary>
internal abstract class ValueListItemApiQuery : ApiQuery<ValueListItemJson>
{
    protected abstract long? GetValueListId();

    protected override async IAsyncEnumerable<ValueListItemJson> GetValuesAsync(ApiClient ApiClient, VaultJson Scope, CancellationToken Token)
    {
        foreach (ValueListItemJson Value in await ApiClient.ValueListItem.ListAsync(Scope.Id, GetValueListId(), Token).DefaultAwait())
        {
            yield return Value;
        }
    }
}

/// <summary>
/// The document classes, extracted as document categories.
/// </summary>
internal class ClassApiQuery : ValueListItemApiQuery
{
    protected override long? GetValueListId() => (long)ValueListI.DocumentCategory;
}

internal class UserApiQuery : ValueListItemApiQuery
{
    protected override long? GetValueListId() => (long)ValueListI.User;
}

internal class UserGroupApiQuery : ValueListItemApiQuery
{
    protected override long? GetValueListId() => ValueListIds.UserGroups;
}

internal class FolderApiQuery : ValueListItemApiQuery
{
    protected override long? GetValueListId() => ValueListIds.TraditionalFolders;
}

/// <summary>
/// Caches the traditional folders keyed by their numeric id, so a folder's path can be walked up
/// through its parents.
/// </summary>
internal class FolderApiCache : AsyncDictionary<long, ValueListItemJson, ValueListItemJson>.FromQuery<FolderApiQuery>;
