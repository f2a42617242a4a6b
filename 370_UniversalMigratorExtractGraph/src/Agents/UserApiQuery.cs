/*
 * Streams each user returned by the default Graph client's listing, through ApiQuery's
 * default-client selection.
 */
using Microsoft.Graph.Models;

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph.Agents;

internal class UserApiQuery : ApiQuery<User>
{
    protected override async IAsyncEnumerable<User> GetValuesAsync(ApiClient ApiClient, DirectoryObject User, [EnumeratorCancellation] CancellationToken Token) {
        // Results are buffered by ToListAsync before yielding; Token goes to both the listing and
        // the buffering.
        foreach (Microsoft.Graph.Models.User UserUser in (await (ApiClient.Client.Users.ListAsync(Token)).ToListAsync(Token).DefaultAwait())) {
            yield return UserUser;
        }
    }
}
