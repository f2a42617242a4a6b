/*
 * Agent that signs in accounts read back from the user CSV cache, the same file the user agent
 * writes. Each row is mapped to an account by ToUserAccount and passed to the shared sign-in
 * helper together with the device id setting. The agent is active only when both the base checks
 * and the CSV setting allow it.
 */
using Framework;
using Microsoft.VisualBasic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Extract.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;
internal class UserCsvAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_Any, AgentBaseArgs>
{
    public required Authorization_UserCsv Authorization_Users { protected get; init; }
    public required Authorization_UserCsv_CachePath Authorization_UserCsv_CachePath { protected get; init; }
    public required Authorization_Device<DeviceIdSource> Authorization_Device { get; init; }
    protected override bool IsEnabled()
    {
        return base.IsEnabled() && this.Authorization_Users.IsEnabled();
    }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return CsvAuthenticationAgentHelpers.FromCsvAsync<UserCsv, Authorization_UserAccount>(x => x.ToUserAccount(), Authorization_UserCsv_CachePath);
    }

    protected override async Task<ApiClient?> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        ApiClient ret = await UserAuthenticationAgentHelpers.GetClientAsync(this.AgentLogger, Authorization_Device, Context.UserName, Context.Password, Token);
        return ret;
    }
}
