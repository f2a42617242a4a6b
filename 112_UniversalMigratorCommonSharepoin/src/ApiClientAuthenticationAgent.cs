/*
 * Feeds ready-made SharePoint API clients through the same authentication agent base as the
 * token-based agents. The configured clients are themselves the contexts: GetContextsAsync lists
 * them, and GetClientAsync hands each one back unchanged, with no network call or conversion.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public class
ApiClientAuthenticationAgent
:
global::UniversalMigrator.Agents.AuthenticationAgentBase
<
Connectivity.Sharepoint.ApiClient,
Connectivity.Sharepoint.ApiClient,
global::UniversalMigrator.Agents.Include_All,
global::UniversalMigrator.Agents.NoAgentArgs
>
{
	public required global::UniversalMigrator.Agents.Authorization_ApiClients<Connectivity.Sharepoint.ApiClient> Authorization_ApiClients { protected get; init; }

	protected override global::System.Collections.Generic.IAsyncEnumerable<Connectivity.Sharepoint.ApiClient>
	GetContextsAsync(global::System.Threading.CancellationToken Token)
	{
		return
		Authorization_ApiClients
		.TryGetValues()
		.WithGracefulCancellation(Token)
		.ToAsyncEnumerable();
	}

	protected override async
	global::System.Threading.Tasks.Task<Connectivity.Sharepoint.ApiClient?>
	GetClientAsync(Connectivity.Sharepoint.ApiClient Context, global::System.Threading.CancellationToken Token)
	{
		// The context already is the client, and widening it to the nullable type only matches the
		// base signature.
		Connectivity.Sharepoint.ApiClient? Value = Context;

		return Value;
	}
}
