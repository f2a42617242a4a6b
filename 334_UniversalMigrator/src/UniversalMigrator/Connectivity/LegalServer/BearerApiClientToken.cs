/*
 * Applies a bearer access token to the request. The method finishes synchronously and ignores the
 * cancellation token.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public record BearerApiClientToken : ApiClientToken
{
    public required string Value { get; init; }

    public override async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
    {
        Target.AddAuthorizationBearer(Value);
    }
}
