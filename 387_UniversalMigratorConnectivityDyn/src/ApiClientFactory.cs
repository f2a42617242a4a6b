/*
 * Builds API clients from a token by first proving that the token works and only then returning a
 * client with retries. A handler gets the token cookie, one HttpClient is built on it, and a
 * client without retries asks for the current system user; a non-blank user id counts as success.
 * Only on success is a second client made on the same HttpClient, with retry on HTTP status errors
 * and on exceptions; otherwise the result is null. Subclasses supply Create to choose the concrete
 * client type.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public abstract class ApiClientFactory<TApiClient> where TApiClient : ApiClientBase
{

    public async Task<TApiClient> FromAccessTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
    {
        TApiClient ret = default;
        var Success = false;

        var httpHandler = HttpClientHandlers.Create();

        // With a null shard or token no cookie is set; FromSessionToken then returns null as well,
        // so the call ends with null.
        if (Shard is not null && ApiToken is not null)
            ApiToken.ApplyTo(Shard, httpHandler);

        var httpClient = HttpClientFactory.Create(httpHandler);

        try
        {
            var api = FromSessionToken_Fast(Shard, ApiToken, httpClient);

            if (api is not null)
            {
                var owner = await api.SystemUser.GetCurrentUserAsync(Token).DefaultAwait();

                if (owner?.Id is { } id && id.IsNotBlank())
                    Success = true;
            }
        }
        catch (Exception X)
        {
            // Any failure of the probe, such as a network error or an ApiException, leaves Success
            // false instead of propagating, so an unusable token gives null.
            X.Ignore();
        }

        if (Success)
        {
            ret = FromSessionToken_Reliable(Shard, ApiToken, httpClient);
        }

        return ret;
    }

    private TApiClient FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken, HttpClient HttpClient)
    {
        var sender = HttpRequestMessageSenders
            .SendUsingHttpClient(HttpClient, HttpCompletionOption.ResponseContentRead);

        return FromSessionToken(Shard, ApiToken, sender);
    }

    private TApiClient FromSessionToken_Reliable(Shard Shard, ApiClientToken ApiToken, HttpClient HttpClient)
    {
        var sender = HttpRequestMessageSenders
            .SendUsingHttpClient(HttpClient, HttpCompletionOption.ResponseContentRead)
            .RetryOnHttpStatusErrors()
            .RetryOnException();

        return FromSessionToken(Shard, ApiToken, sender);
    }

    private TApiClient FromSessionToken(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        TApiClient ret = default;

        if (Shard is not null && ApiToken is not null)
            ret = Create(Shard, ApiToken, Sender);

        return ret;
    }

    protected abstract TApiClient Create(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender);
}
