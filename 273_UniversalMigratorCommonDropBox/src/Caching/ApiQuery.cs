/*
 * Base query that yields JSON values from the Dropbox API only when a default client and a default
 * user are both present, then picks an overload by the user's runtime type.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.DropBox.Agents;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox.Caching;

public class ApiQuery<TJson> : AsyncQuery<TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        // If either default is null, or the client is not an ApiClient, the sequence is empty.
        if (ApiClients.DefaultClient is ApiClient ApiClient && ApiClients.DefaultUser is object Scope)
            await foreach (TJson Value in GetValuesAsync(ApiClient, Scope, Token).DefaultAwait())
                yield return Value;
    }

    /// <summary>
    /// A CurrentUserJson scope goes to the user overload and a CurrentAdminJson scope to the admin
    /// overload; any other type yields nothing.
    /// </summary>
    protected virtual IAsyncEnumerable<TJson> GetValuesAsync(
        ApiClient ApiClient, object Scope, CancellationToken Token) =>
        Scope switch
        {
            CurrentUserJson CurrentUser => GetValuesAsync(ApiClient, CurrentUser, Token),
            CurrentAdminJson CurrentAdmin => GetValuesAsync(ApiClient, CurrentAdmin, Token),
            _ => AsyncEnumerable.Empty<TJson>(),
        };

    /// <summary>
    /// Yields nothing unless a derived class overrides it for this scope.
    /// </summary>
    protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(
        ApiClient ApiClient, CurrentUserJson Scope, [EnumeratorCancellation] CancellationToken Token)
    {
        yield break;
    }

    protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(
        ApiClient ApiClient, CurrentAdminJson Scope, [EnumeratorCancellation] CancellationToken Token)
    {
        yield break;
    }
}
