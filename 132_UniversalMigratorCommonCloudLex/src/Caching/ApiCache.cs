/*
 * Flattens the folder trees of every cached document category into a single sequence, giving each
 * folder copy its parent's id. It also defines a base query that yields API results only when a
 * default client and a default user are both available. Derived queries supply the actual
 * enumeration for that client and user.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Common.CloudLex.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class DocumentFolderApiCache : AsyncDictionary<long, DocumentCategoryJsonFolder>
{
    public required DocumentCategoryApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<DocumentCategoryJsonFolder> GetValuesAsync()
    {
        foreach (var category in Cache.Values)
        {
            foreach (var folder in category.Folders.EmptyIfNull())
            {
                // Top-level folders of a category are passed a null parent id.
                foreach (var value in GetValues(folder, null))
                {
                    yield return value;
                }
            }
        }
    }

    protected IEnumerable<DocumentCategoryJsonFolder> GetValues(DocumentCategoryJsonFolder Input,
        long? ParentId)
    {
        // The record `with` copy keeps the cached folder's own Parent_Id unchanged.
        var copy = Input with { Parent_Id = ParentId };
        // Pre-order: each folder comes before all of its descendants.
        yield return copy;
        foreach (var child in Input.Folders.EmptyIfNull())
        {
            // Children get this folder's Id as their parent id.
            var descendants = GetValues(child, Input.Id);
            foreach (var descendant in descendants)
            {
                yield return descendant;
            }
        }
    }
}

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync(
        [EnumeratorCancellation] CancellationToken Token)
    {
        var client = ApiClients.DefaultClient;
        // If the default client or user is null, the sequence ends empty instead of failing.
        if (client is not null)
        {
            var user = ApiClients.DefaultUser;
            if (user is not null)
            {
                await using var enumerator = GetValuesAsync(client, user, Token).DefaultAwait().GetAsyncEnumerator();
                while (await enumerator.MoveNextAsync().DefaultAwait())
                {
                    var value = enumerator.Current;
                    yield return value;
                }
            }
        }
    }

    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, UserJson User,
        CancellationToken Token);
}
