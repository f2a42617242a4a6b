/*
 * Reads user records from the service: ListAsync streams the users found inside the account object
 * that the users path returns, and GetCurrentUserAsync fetches one user from users/current.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ClioGrow;

public class UserEndpoint : Endpoint<UserJson>
{
    public override async IAsyncEnumerable<UserJson> ListAsync([EnumeratorCancellation] CancellationToken Token = default)
    {
        // The users path is read as an AccountJson rather than a list, and the users are then
        // taken from its Users member.
        var by = await GetJsonItemAsync<AccountJson>("users", Token).DefaultAwait();

        // A null account or a null Users list both give an empty sequence rather than an
        // exception.
        foreach (var item in by?.Users.EmptyIfNull() ?? [])
            yield return item;
    }

    /// <summary>
    /// The current user.
    /// </summary>
    public async Task<UserJson> GetCurrentUserAsync(CancellationToken Token = default) =>
        await GetJsonItemAsync<UserJson>("users/current", Token).DefaultAwait() ?? throw new InvalidOperationException("No User object could be retrieved from /users/current.");
}
