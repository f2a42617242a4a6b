/*
 * Reads the init document from an absolute URI built from c.init, with no customer in the path,
 * and returns whatever GetItemAsync yields, which may be null.
 */
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public class InitEndpoint : Endpoint
{
    public Task<InitJson?> GetAsync(CancellationToken Token = default)
    {
        var data = GetAbsoluteUri(c.init);
        return GetItemAsync<InitJson>(ApiClient.DefaultSender, data, Token);
    }
}
