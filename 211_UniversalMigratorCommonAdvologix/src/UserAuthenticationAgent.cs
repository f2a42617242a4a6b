/*
 * Logs in to Advologix once per configured user account. Each account from Authorization_Users is
 * streamed as a context. GetClientAsync passes that account's user name and password, with the
 * shared shard, to the user-authentication helper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Linq.Expressions;
using UniversalMigrator;
using UniversalMigrator.Agents;
using Framework;

namespace UniversalMigrator.Common.Advologix.Agents;

public class UserAuthenticationAgent : AuthenticationAgentBase<
	Authorization_UserAccount,
	Connectivity.Advologix.ApiClient,
	Include_All,
	NoAgentArgs>
{
	#region Public Properties

	public required Authorization_Users Authorization_Users { protected get; init; }
	public required Authorization_Shard<Connectivity.SalesForceBase.Shard> Authorization_Shard { protected get; init; }

	#endregion

	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
	{
		return
			Authorization_Users.
			TryGetValues().
			WithGracefulCancellation(Token).
			ToAsyncEnumerable();
	}

	protected override Task<Connectivity.Advologix.ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
	{
		// The helper's task is returned directly rather than awaited, so its result and any fault
		// surface to the caller of this method.
		return AuthenticationAgentHelpers.UserAuthenticationAsync(
			AgentLogger,
			Authorization_Shard.Value,
			Context.UserName,
			Context.Password,
			Token);
	}
}
