/*
 * Agent that signs in each configured user account with its name and password. Through
 * PersistClientAsync it writes each account to the user CSV cache. It is active only when both the
 * base checks and the users setting are enabled. The device id setting is passed to the shared
 * helper that performs the sign-in.
 */
using Framework;
using Microsoft.VisualBasic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_Any, AgentBaseArgs>
{
    public required Authorization_Users Authorization_Users { protected get; init; }
    public required Authorization_Device<DeviceIdSource> Authorization_Device { get; init; }
    public required Authorization_UserCsv_CachePath Authorization_UserCsv_CachePath { protected get; init; }

    protected override bool IsEnabled()
    {
        return base.IsEnabled() && this.Authorization_Users.IsEnabled();
    }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient?> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        ApiClient ret = await UserAuthenticationAgentHelpers.GetClientAsync(this.AgentLogger, Authorization_Device, Context.UserName, Context.Password, Token);
        return ret;
    }

    protected override async Task PersistClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        // Each account is turned into a CSV row by its ToCsv and stored under the same cache path
        // that the CSV agent reads its accounts from.
        await CsvAuthenticationAgentHelpers.PersistAsync(Context, x => x.ToCsv(), this.Authorization_UserCsv_CachePath);
    }
}
