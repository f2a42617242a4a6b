/*
 * Applies a precomputed basic-authorization value to the request. The method finishes
 * synchronously and ignores the cancellation token.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public record BasicApiClientToken : ApiClientToken
{
    public required string Value { get; init; }

    public override async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
    {
        Target.AddAuthorizationBasic(Value);
    }
}
