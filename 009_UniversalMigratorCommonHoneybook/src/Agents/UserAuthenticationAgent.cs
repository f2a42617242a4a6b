/*
 * Signs in with configured user names and passwords. Each account becomes a context, and the
 * helper exchanges its credentials for an API client on the shard. PersistClientAsync writes the
 * account as CSV to the user CSV cache path, the same path UserCsvAuthenticationAgent reads
 * accounts back from.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Agents;

public class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Users Authorization_Users { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
	public required Authorization_UserCsv_CachePath Authorization_UserCsv_CachePath { protected get; init; }

	/// <summary>
	/// Applies the token's cancellation to the configured account list before it becomes an async
	/// stream.
	/// </summary>
	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
		=> Authorization_Users.TryGetValues()
		.WithGracefulCancellation(Token)
		.ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.UserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();

	/// <summary>
	/// Converts each account with ToCsv and hands it to the shared CSV helper together with the
	/// cache path.
	/// </summary>
	protected override async Task PersistClientAsync(Authorization_UserAccount Context, CancellationToken Token)
		=> await CsvAuthenticationAgentHelpers.PersistAsync(Context, x => x.ToCsv(), Authorization_UserCsv_CachePath).DefaultAwait();
}
