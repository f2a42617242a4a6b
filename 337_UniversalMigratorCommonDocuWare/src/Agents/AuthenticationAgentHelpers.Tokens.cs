/*
 * Turns a DocuWare access token or refresh token into an ApiClient for one shard. Both methods try
 * the caller's application first and then ApiClientApplications.All, keeping the first client that
 * comes back. They return null when neither application yields a client.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Common.DocuWare.Agents;

internal static partial class AuthenticationAgentHelpers
{
    public static async Task<ApiClient?>
        RefreshTokenAuthenticationAsync(ILogger Logger, ApiClientApplication Application, Shard Shard, string RefreshToken, CancellationToken Token = default)
    {
        ApiClient? ret  = default;
        var        lst = new List<ApiClientApplication> { Application };

        // The shared application goes after the caller's, so it is only tried as a fallback.
        // Distinct collapses the two to one entry when Application already equals All.
        lst.Add(ApiClientApplications.All);

        var Apps = lst.WhereIsNotNull().Distinct().ToImmutableArray();
        // The shard's endpoint is resolved once and reused for every application attempt.
        var Auth = await AuthenticationEndpoint.FromShardAsync(Shard, Token);

        foreach (var App in Apps)
        {
            ret = await ApiClient.FromRefreshTokenAsync(Auth, App, RefreshToken, Token);

            // A non-null client ends the search. If every attempt returns null, ret stays null and
            // that is returned.
            if (ret is not null) break;
        }

        return ret;
    }

    public static async Task<ApiClient?>
        AccessTokenAuthenticationAsync(ILogger Logger, ApiClientApplication Application, Shard Shard, string AccessToken, CancellationToken Token = default)
    {
        ApiClient? ret  = default;
        var        lst = new List<ApiClientApplication> { Application };

        lst.Add(ApiClientApplications.All);

        var Apps = lst.WhereIsNotNull().Distinct().ToImmutableArray();
        var auth = await AuthenticationEndpoint.FromShardAsync(Shard, Token);

        foreach (var App in Apps)
        {
            ret = await ApiClient.FromAccessTokenAsync(auth, App, AccessToken, Token);

            if (ret is not null) break;
        }

        return ret;
    }
}
