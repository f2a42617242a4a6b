/*
 * Credential that sends its stored auth token as a request header named by
 * ApiClientTokenNames.AuthToken.
 */
namespace UniversalMigrator.Connectivity.Obvano;

using UniversalMigrator.Connectivity;

public record AuthApiClientToken : ApiClientToken
{
    public required string AuthToken { get; init; }

    public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
    {
        Target.Headers.Add(ApiClientTokenNames.AuthToken, AuthToken!);

        // Chains to the base so shared token behaviour still applies.
        return base.ApplyToAsync(Target, Token);
    }
}
