/*
 * Lists the libraries of one customer in a single GetListAsync call on the customer's libraries
 * path, with no paging arguments sent.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public class LibraryEndpoint : Endpoint
{
    public Task<ImmutableArray<LibraryJson>> ListAsync(long CustomerId, CancellationToken Token = default)
    {
        var data = WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}");
        return GetListAsync<LibraryJson>(ApiClient.DefaultSender, data, Token);
    }
}
