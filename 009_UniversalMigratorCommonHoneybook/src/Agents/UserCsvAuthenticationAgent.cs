/*
 * Replays user accounts cached in a CSV file. Rows are read from the user CSV cache path and
 * converted to accounts, and each account is signed in with its user name and password on the
 * shard. This agent uses Include_Any and AgentBaseArgs, while the other agents use Include_All and
 * NoAgentArgs.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Agents;

public class UserCsvAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_Any, AgentBaseArgs>
{
    public required Authorization_UserCsv Authorization_Users { protected get; init; }
	public required Authorization_UserCsv_CachePath Authorization_UserCsv_CachePath { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// Both the base check and the CSV user setting must be enabled.
	/// </summary>
	protected override bool IsEnabled() => base.IsEnabled() && Authorization_Users.IsEnabled();

	/// <summary>
	/// Token is not passed to the CSV reader, so this stream does not observe it.
	/// </summary>
	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
		=> CsvAuthenticationAgentHelpers.FromCsvAsync<UserCsv, Authorization_UserAccount>(x => x.ToUserAccount(), Authorization_UserCsv_CachePath);

	protected override async Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.UserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context.UserName, Context.Password, Token).DefaultAwait();
}
