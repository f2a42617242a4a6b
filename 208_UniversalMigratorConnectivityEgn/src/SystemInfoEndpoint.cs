/*
 * Fetches the system information record from one fixed path, with no paging and no id.
 */
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Egnyte;

public class SystemInfoEndpoint : Endpoint
{
    private static string Endpoint { get; } = "/pubapi/v2/system/info";
    
    public Task<SystemInfoJson?> GetAsync(CancellationToken Token = default)
    {
        return GetItemAsync<SystemInfoJson>(Endpoint, null, Token);
    }
}
