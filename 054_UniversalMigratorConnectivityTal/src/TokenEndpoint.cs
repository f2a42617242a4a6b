/*
 * Obtains a token by POSTing to the token path with no content set and deserializing the body into
 * a TokenResponseJson.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public class TokenEndpoint : Endpoint
{
    public Task<TokenResponseJson?> GetAsync(CancellationToken Token = default)
    {
        var AbsoluteUri = this.AbsoluteUri(Paths.Tokens);
        var Message     = ApiClient.Builder.HttpPost().Uri(AbsoluteUri);
        return GetJsonAsync<TokenResponseJson?>(Message, Token);
    }
}
