/*
 * Endpoint at an empty relative path. GetCurrentUserAsync returns the first listed item, or null
 * when the listing is empty.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.HubSpot;

public class UserDataEndpoint : Endpoint<UserJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri("");

    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default) => await ListAsync(Token).FirstOrDefaultAsync(Token).DefaultAwait();
}
