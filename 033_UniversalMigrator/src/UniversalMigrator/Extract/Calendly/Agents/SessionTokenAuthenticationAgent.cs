using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Calendly;

namespace UniversalMigrator.Extract.Calendly.Agents;

/// <summary>
/// Each configured session cookie (the value of the service's session id cookie) is its own
/// context, so one client is built per cookie; a cookie the service does not accept gives none.
/// </summary>
internal class SessionTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_SessionTokens? Authorization_SessionTokens { protected get; init; }

	public required Authorization_Shard<Shard>? Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) => Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// Without a shard the sign-in goes to the service's default one.
	/// </summary>
	protected override async Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
		=> await ApiClient.FromSessionTokenAsync(Authorization_Shard?.Value ?? Shards.Default, ApiClientTokens.FromDictionary([KeyValuePair.Create(ApiClientTokenNames.SessionId, Context)]), Token).DefaultAwait();
}
