/*
 * Signs a user in with name and password and builds an API client from the reply. When no client
 * results, it logs the server's message, error and description.
 */
using Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal static class UserAuthenticationAgentHelpers
{
    public static async Task<ApiClient?> GetClientAsync(ILogger Logger, Authorization_Device<DeviceIdSource> Authorization_Device, string Username, string Password, CancellationToken Token)
    {
        // The device id candidates are the configured value, a username seed, the registry, the
        // device name and a random id. Null entries are removed before Aggregate resolves them
        // into the one id sent with the request.
        var DeviceId = await new List<DeviceIdSource> { Authorization_Device.TryGetValue(), DeviceIdSources.FromSeed(Username), DeviceIdSources.FromRegistry(), DeviceIdSources.FromDeviceName(), DeviceIdSources.Random() }.WhereIsNotNull().ToList().Aggregate().GetAsync(Token);
        AuthResponseJson? Auth = await AuthenticationEndpoint.TryAuthenticateAsync(AuthRequests.FromUser(Applications.Desktop_Default, Username, Password, DeviceId), Token);
        ApiClient? Result = await ApiClient.FromAuthResponseAsync(Auth);

        if (Result is null)
        {
            // The non-blank message, error and description are joined one per line to form the
            // logged text.
            var Message = new[] {Auth?.Message, Auth?.Error, Auth?.Error_Description }.WhereIsNotBlank().JoinLine();
            Logger.Error(Message, Auth?.Error, Auth?.Error_Description, Auth?.Message);
            Message.IsNotBlank();
        }

        return Result;
    }
}
