/*
 * Turns configured SharePoint access tokens into API clients for the authentication agent base.
 * GetContextsAsync supplies the tokens from Authorization_AccessTokens as an async sequence tied
 * to the cancellation token. GetClientAsync is handed one token at a time and builds a client from
 * it against the configured shard.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public class
AccessTokenAuthenticationAgent
:
global::UniversalMigrator.Agents.AuthenticationAgentBase
<
Connectivity.Sharepoint.ApiClientToken,
Connectivity.Sharepoint.ApiClient,
global::UniversalMigrator.Agents.Include_All,
global::UniversalMigrator.Agents.NoAgentArgs
>
{
	public required global::UniversalMigrator.Agents.Authorization_AccessTokens<Connectivity.Sharepoint.ApiClientToken> Authorization_AccessTokens { protected get; init; }
	/// <summary>
	/// One shard value is used for every token, so all clients built here target the same shard.
	/// </summary>
	public required global::UniversalMigrator.Agents.Authorization_Shard<Connectivity.Sharepoint.Shard> Authorization_Shard { protected get; init; }

	protected override global::System.Collections.Generic.IAsyncEnumerable<Connectivity.Sharepoint.ApiClientToken>
	GetContextsAsync(global::System.Threading.CancellationToken Token)
	{
		return
		Authorization_AccessTokens
		.TryGetValues()
		.WithGracefulCancellation(Token)
		.ToAsyncEnumerable();
	}

	protected override async
	global::System.Threading.Tasks.Task<Connectivity.Sharepoint.ApiClient?>
	GetClientAsync(Connectivity.Sharepoint.ApiClientToken Context, global::System.Threading.CancellationToken Token)
	{
		// The client may be null, and the nullable return type passes that on to the base
		// unchanged.
		return await Connectivity
		.Sharepoint
		.ApiClient
		.FromAccessTokenAsync(Authorization_Shard.Value, Context, Token)
		.DefaultAwait();
	}
}
