/*
 * Wraps ICardEndpoint so that fetching a card's content package goes through
 * DefaultEndpointThrottle's InvokeAsync as a deferred call to the wrapped endpoint.
 */
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class CardEndpointThrottle(ICardEndpoint Base)
    : DefaultEndpointThrottle<ICardEndpoint>(Base), ICardEndpoint
{
    public Task<ContentPackage> GetContentPackageAsync(string CardId)
    {
        return InvokeAsync(() => Base.GetContentPackageAsync(CardId));
    }
}
