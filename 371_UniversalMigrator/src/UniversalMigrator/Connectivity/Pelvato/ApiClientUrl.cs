/*
 * Reads activity codes, authentication tokens and bank accounts from the Pelvato API through the
 * shared ApiClient. Activity codes come from a single GraphQL query. Logon and refresh send JSON
 * POST requests through ApiClient's default sender. Bank accounts come back as one JSON array. A
 * token from LogonAsync carries the refresh cookie and device id that RefreshAsync needs later.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Reflection.PortableExecutable;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http.Headers;
using System.Web;

namespace UniversalMigrator.Connectivity.Pelvato
{
    public class ActivityCodeEndpoint : Endpoint<ActivityCodeBaseJson>
    {
        [SuppressMessage("Style", "IDE0060", Justification = "Undecided...")]
        public override async IAsyncEnumerable<ActivityCodeBaseJson> ListAsync(
            CancellationToken Token = default)
        {
            var Query = Queries.ActiveActivityCodesQuery();
            var Request = new GraphqlRequestJson
            {
                OperationName = Queries.ActiveActivityCodesQueryName(),
                Query = Query
            };

            GraphqlResponseJson<ActivityCodeResponseJson>? Response;
            ActivityCodeBaseJson[] ActivityCodes;
            Response = await ApiClient
                .Graphql
                .GetResponseAsync<ActivityCodeResponseJson>(Request, Token)
                .DefaultAwait();

            // Merges the four code lists from one response in a fixed order: activity, UTBMS
            // activity, UTBMS custom task, then UTBMS task. A missing response, data object or
            // list adds nothing, and OfType drops null entries. For example, 3 activity codes and
            // 2 UTBMS task codes give 5 items.
            ActivityCodes = new[]
            {
                (Response?.Data?.ActivityCodes).EmptyIfNull().OfType<ActivityCodeBaseJson>(),
                (Response?.Data?.UtbmsActivityCodes).EmptyIfNull().OfType<ActivityCodeBaseJson>(),
                (Response?.Data?.UtbmsCustomTaskCodes).EmptyIfNull().OfType<ActivityCodeBaseJson>(),
                (Response?.Data?.UtbmsTaskCodes).EmptyIfNull().OfType<ActivityCodeBaseJson>()
            }
            .SelectMany(x => x)
            .ToArray();
            // The whole array is built before the first yield, so the cancellation token only
            // affects the GraphQL call.
            foreach (var ActivityCode in ActivityCodes)
            {
                yield return ActivityCode;
            }

            yield break;
        }
    }

    public class AuthenticationEndpoint : Endpoint
    {
        public async Task<ApiClientToken> LogonAsync(
            string Email,
            string Password,
            CancellationToken Token = default)
        {
            ApiClientToken? Result = null;

            // A blank email or password skips the request, and Result stays null.
            if (Email.IsNotBlank() && Password.IsNotBlank())
            {
                var Uri = AbsoluteUri(AuthenticationUris.AuthenticationUri());
                Dictionary<string, string> LogonJson = new()
                {
                    { AuthenticationRecords.EmailName(), Email },
                    { AuthenticationRecords.PasswordName(), Password }
                };

                // Each logon sends a new GUID in the originator header.
                var Request = HttpRequestMessageBuilders.Default
                    .HttpPost()
                    .Uri(Uri)
                    .JsonContent(LogonJson)
                    .MessageHeaders(
                        AuthenticationRecords.SbAppOriginatorName(),
                        $"{Guid.NewGuid()}");

                var Response = await ApiClient.DefaultSender.SendAsync(Request, Token).DefaultAwait();

                MessageJson<AuthenticationResponseJson>? Message = await AcceptJsonAsync<MessageJson<AuthenticationResponseJson>>(Response, Token).DefaultAwait();
                // The refresh token comes from the first Set-Cookie entry with the refresh-token
                // name; if no such cookie exists, it is null.
                string? RefreshToken = Response.Headers
                    .SetCookie()
                    .Where(x => x.Name.Value.AsText().Equals(ApiClientTokenNames.RefreshToken))
                    .FirstOrDefault()?.Value.Value;
                string? SbId = Message?.Message?.Id;
                string? DeviceId = Message?.Message?.DeviceKey;

                // The token combines the reply's Id and DeviceKey with the cookie value, and any
                // of these may be null.
                Result = ApiClientTokens.FromBearer(SbId, DeviceId, RefreshToken);
            }
            
            return Result;
        }

        public async Task<ApiClientToken?> RefreshAsync(
            ApiClientToken ApiClientToken,
            CancellationToken Token = default)
        {
            ApiClientToken? Result = null;

            // A refresh is attempted only when CanRefresh holds and both the refresh token and
            // device id are present; otherwise null is returned without a request.
            if (ApiClientToken.CanRefresh())
            {
                string? RefreshToken = ApiClientToken.RefreshToken;
                string? DeviceId = ApiClientToken.DeviceId;

                if ((RefreshToken != null) && (DeviceId != null))
                {
                    string Uri = AbsoluteUri(AuthenticationUris.AuthenticationRefreshUri());
                    (string, string)[] RefreshTokenCookie =
                    [
                        (ApiClientTokenNames.RefreshToken, RefreshToken)
                    ];
                    // The device id travels in the JSON body, while the refresh token travels as a
                    // cookie.
                    Dictionary<string, string> HeaderJson = new()
                    {
                        { ApiClientTokenNames.DeviceId, DeviceId }
                    };

                    IHttpRequestMessageBuilder Request = HttpRequestMessageBuilders.Default
                        .HttpPost()
                        .Uri(Uri)
                        .Cookie(RefreshTokenCookie)
                        .JsonContent(HeaderJson);

                    MessageJson<AuthenticationResponseJson>? Message = await AcceptJsonAsync<MessageJson<AuthenticationResponseJson>>(ApiClient.DefaultSender, Request, Token).DefaultAwait();

                    string? SbId = Message?.Message?.Id;
                    string? NewDeviceId = Message?.Message?.DeviceKey;

                    // This reply's cookies are not read, so the new token keeps the old refresh
                    // token but takes the device key returned by the server.
                    Result = ApiClientTokens.FromBearer(SbId, NewDeviceId, RefreshToken);
                }
            }
            return Result;
        }
    }

    /// <summary>
    /// Payload of an authentication message; this code reads only Id and DeviceKey.
    /// </summary>
    public record AuthenticationResponseJson : JsonRecord
    {
        public string? Access { get; init; }
        public string? DeviceKey { get; init; }
        public string? Id { get; init; }
        public string? Region { get; init; }
        public string? ProductId { get; init; }
        public string? Type { get; init; }
    }

    public class BankAccountEndpoint : AllEndpoint<BankAccountJson>
    {
        public override Task<ImmutableArray<BankAccountJson>?> GetPageAsync(
            CancellationToken Token = default)
        {
            // One request asks for all bank accounts, and the reply is read as a single nullable
            // array with no paging.
            var Uri = AllUri(BankAccountUris.AllBankAccounts());

            return AcceptJsonAsync<ImmutableArray<BankAccountJson>?>(ApiClient.DefaultSender, Uri, Token);
        }
    }
}
