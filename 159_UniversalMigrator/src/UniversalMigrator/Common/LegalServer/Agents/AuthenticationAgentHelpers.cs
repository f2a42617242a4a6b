/*
 * Async wrappers that create a LegalServer API client for a shard, either from a user name and
 * password or from an access token. The result is nullable, so callers must handle a failed login.
 */
namespace UniversalMigrator.Common.LegalServer.Agents;

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Connectivity.LegalServer;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> UserAuthenticationAsync(String UserName, String Password, Shard Shard, CancellationToken Token)
    {
        return await ApiClient.FromUserAsync(UserName, Password, Shard, Token);
    }

    public static async Task<ApiClient?> AccessTokenAuthenticationAsync(String Value, Shard Shard, CancellationToken Token)
    {
        return await ApiClient.FromAccessTokenAsync(Value, Shard, Token);
    }
}
