/*
 * Sends requests to a design service that authenticate with a session token, keeps that token
 * cached for reuse, and downloads region-specific content as a temporary file.
 * GetRegionContentAsync picks a region from the user's metadata and builds a POST, which
 * GetFileAsync and DesignRequestAsync sign with the token from ApiClient.DesignTokens before
 * sending. GetTokenAsync reads the cache under a reader lock and, when nothing usable is cached,
 * starts a new session under the writer lock and stores the token it returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DesignTokenEndpoint : Endpoint, IDesignTokenEndpoint
{
    /// <summary>
    /// Null until the first session is started; read and written only while TokenLock is held.
    /// </summary>
    private string? TokenCache { get; set; }

    private AsyncReaderWriterLock TokenLock { get; } = new AsyncReaderWriterLock();

    public async Task<TemporaryFile?> GetRegionContentAsync(string? Url, object? Content, CancellationToken Token = default(CancellationToken))
    {
        var AccessToken = ApiClient.GetAccessToken();
        // Falls back to "ca" when the metadata carries no country code.
        string DocRegion = (await ApiClient.AuthenticationService.GetUserMetaData(AccessToken)).CountryCode ?? "ca";
        // For example, a code of "us" becomes "usa", while any other code is used as given.
        if (DocRegion.AsText().Equals("us"))
        {
            DocRegion = "usa";
        }

        string Uri = DesignRegionUri(Url, DocRegion);
        return await GetFileAsync(delegate(IHttpRequestMessageBuilder Request)
        {
            IHttpRequestMessageBuilder result = Request.HttpPost().Uri(Uri);
            // Without content the POST goes out with no body.
            if (Content != null)
            {
                result = result.JsonContent(Content);
            }

            return result;
        }, Token);
    }

    private async Task<IHttpRequestMessageBuilder> DesignRequestAsync(Func<IHttpRequestMessageBuilder, IHttpRequestMessageBuilder> Action, CancellationToken Token)
    {
        string DesignToken = await ApiClient.DesignTokens.GetTokenAsync(Token);
        // Starts from the unauthenticated builder so that only the design bearer token is
        // attached, then lets the caller add the method, URI and body.
        IHttpRequestMessageBuilder Request = ApiClient.UnauthenticatedBuilder.BearerAuthorization(DesignToken);
        Request = Action(Request);
        return Request;
    }

    private async Task<TemporaryFile?> GetFileAsync(Func<IHttpRequestMessageBuilder, IHttpRequestMessageBuilder> Action, CancellationToken Token)
    {
        IHttpRequestMessageBuilder Request = await DesignRequestAsync(Action, Token);
        return await GetFileAsync(ApiClient.QuickSender, Request, Token);
    }

    public async Task<string> GetTokenAsync(CancellationToken Token = default(CancellationToken))
    {
        string Payload = await GetCachedTokenAsync(Token);
        // When the cache holds nothing usable, a new session is started and its token is stored
        // for later calls.
        if (Payload.IsBlank())
        {
            Payload = await SetCachedTokenAsync(Token);
        }

        return Payload;
    }

    private async Task<string> GetCachedTokenAsync(CancellationToken Token)
    {
        using IDisposable Lock = await TokenLock.ReaderLockAsync(Token);
        return TokenCache;
    }

    private async Task<string> SetCachedTokenAsync(CancellationToken Token)
    {
        using IDisposable Lock = await TokenLock.WriterLockAsync(Token);
        string Payload = await GetNewTokenAsync(Token);
        TokenCache = Payload;
        return Payload;
    }

    private async Task<string> GetNewTokenAsync(CancellationToken Token = default(CancellationToken))
    {
        // The session request carries the product code, the region and token of the current access
        // token, and an empty object for MultiData.
        var TokenData = new Dictionary<string, object>
        {
            ["Product"] = "ca",
            ["Region"] = ApiClient.AccessToken.Region,
            ["Token"] = ApiClient.AccessToken.Token,
            ["MultiData"] = new object()
        };
        string RequestUri = DesignUri("begin_session");
        IHttpRequestMessageBuilder Request = ApiClient.UnauthenticatedBuilder.HttpPost().Uri(RequestUri).JsonContent(TokenData);
        // The response body itself is used as the token string.
        return (await GetStringAsync(Request, Token)).Coalesce();
    }
}
