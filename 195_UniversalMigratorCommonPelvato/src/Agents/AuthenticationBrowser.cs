/*
 * Turns a completed browser login into an ApiClient. The base AuthenticationBrowser<ApiClient> is
 * pointed at the shard's login page, and DetectAsync inspects the browser's state. It reads the
 * refresh token from a cookie on the shard's web host and reads the access token, device key,
 * account id, user id and expiry from stored browser JSON. A session token is built and exchanged
 * for a client only when all of these are present and non-blank. Otherwise, or if any step throws,
 * null is returned.
 */
using Microsoft.Playwright;
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents
{
    public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
    {
        /// <summary>
        /// The shard supplies the login URI, the cookie domain filter and the shard the client is
        /// created for.
        /// </summary>
        public required Shard Shard { protected get; init; }

        protected override async Task<string?> GetUriAsync()
        {
            return Shard.WebHost.AbsoluteUri(BrowserTextKeys.LoginPath, null);
        }

        protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
        {
            ApiClient? Client = null;

            try
            {
                var Json = await BrowserContext.CookiesAsync().DefaultAwait();

                // Takes the first cookie whose name equals the refresh-token name and whose domain
                // contains the web host name, so a domain with extra prefix characters still
                // matches. The result is null if no cookie matches.
                var RefreshToken = Json
                    .Where(x => x.Name.AsText().Equals(ApiClientTokenNames.RefreshToken)
                        && x.Domain.AsText().Contains(Shard.WebHost.HostName))
                    .Select(x => x.Value)
                    .FirstOrDefault();

                var BrowserJson = await Page.GetDbJsonAsync(BrowserTextKeys.MsalTokenKey, BrowserTextKeys.NtsStaging, BrowserTextKeys.TokenKey, null).DefaultAwait();

                // Only the first element of the deserialized array is used. A null array becomes
                // empty, so FirstOrDefault yields null and the whole block is skipped.
                if (BrowserJson.IsNotBlank() && ConfiguredJsonSerializers.Default.Deserialize<ImmutableArray<BrowserTokenJson>?>(BrowserJson).EmptyIfNull<BrowserTokenJson>().FirstOrDefault() is { } Json2 &&
                    Json2.UserIdentity?.AuthToken is { } AccessToken &&
                    Json2.UserIdentity?.Custom?.DeviceKey is {} DeviceId &&
                    Json2.UserIdentity?.AccountId is {} FirmId &&
                    Json2.UserIdentity?.UserId is {} UserId &&
                    Json2.UserIdentity?.TokenExpiresAt is {} ExpiresAt &&
                    RefreshToken.IsNotBlank() &&
                    AccessToken.IsNotBlank() &&
                    DeviceId.IsNotBlank() &&
                    FirmId.IsNotBlank() &&
                    UserId.IsNotBlank())
                {
                    // TokenExpiresAt is read as whole seconds since the Unix epoch.
                    var ExpiresAt1 = DateTimeOffset.FromUnixTimeSeconds(ExpiresAt);

                    var SessionToken = new ApiClientToken
                    {
                        RefreshToken = RefreshToken,
                        AccessToken = AccessToken,
                        DeviceId = DeviceId,
                        FirmId = FirmId,
                        UserId = UserId,
                        Expires_At = ExpiresAt1
                    };

                    Client = await ApiClient.FromSessionTokenAsync(Shard, SessionToken, Token).DefaultAwait();
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a deserialization or client-creation error, is swallowed,
                // so detection reports no client instead of throwing.
                ex.Ignore();
            }

            return Client;
        }
    }

    record BrowserTokenJson : DisplayRecord
    {
        public BrowserTokenJsonUserIdentity? UserIdentity { get; init; }
    }
}
