/*
 * Gives the paged company listing, using a fixed path on the shard's API host with the caller's
 * page parameters.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public class CompanyEndpoint : PageEndpoint<CompanyJson>
{
    public override Task<GetPageResponseJson<CompanyJson>?> GetPageAsync(IQueryParameters Parameters, CancellationToken Token = default)
    {
        return base.GetPageAsync<CompanyJson>(a.k.qt(), Parameters, Token);
    }
}
