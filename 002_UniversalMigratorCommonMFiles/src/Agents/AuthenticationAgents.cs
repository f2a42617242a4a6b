/*
 * Two authentication agents that each turn a list of contexts into M-Files API clients. Each
 * supplies its contexts through GetContextsAsync and maps one context to one client through
 * GetClientAsync, the pair of overrides its base type asks for. UserAuthenticationAgent takes
 * configured user accounts and logs each one in against the configured shard.
 * ApiClientAuthenticationAgent takes clients that already exist and passes them through as they
 * are.
 */
namespace UniversalMigrator.Common.MFiles.Agents;

// Inside the namespace, so that these win over the namespace UniversalMigrator.Connectivity.
using Connectivity = UniversalMigrator.Connectivity.MFiles;
using Helpers = UniversalMigrator.Common.MFiles.AuthenticationAgentHelpers;

public class UserAuthenticationAgent
	: UniversalMigrator.Agents.AuthenticationAgentBase<UniversalMigrator.Agents.Authorization_UserAccount, Connectivity.ApiClient, UniversalMigrator.Agents.Include_All, UniversalMigrator.Agents.NoAgentArgs>
{
	public required UniversalMigrator.Agents.Authorization_Users Authorization_Users { protected get; init; }
	public required UniversalMigrator.Agents.Authorization_Shard<Connectivity.Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<UniversalMigrator.Agents.Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
	{
		// The configured values are read synchronously, given the token through
		// WithGracefulCancellation, and only then wrapped as an async sequence.
		return Authorization_Users.TryGetValues()
#pragma warning disable VSTHRD003
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();
#pragma warning restore VSTHRD003
	}

	protected override Task<Connectivity.ApiClient> GetClientAsync(
		UniversalMigrator.Agents.Authorization_UserAccount Context,
		CancellationToken Token
	)
	{
		// Each account gets its own login against the same shard, using that account's user name
		// and password.
		return Helpers.UserAuthenticationAsync(
			AgentLogger,
			Authorization_Shard.Value,
			Context.UserName,
			Context.Password,
			Token
		);
	}
}

public class ApiClientAuthenticationAgent
	: UniversalMigrator.Agents.AuthenticationAgentBase<Connectivity.ApiClient, Connectivity.ApiClient, UniversalMigrator.Agents.Include_All, UniversalMigrator.Agents.NoAgentArgs>
{
	public required UniversalMigrator.Agents.Authorization_ApiClients<Connectivity.ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<Connectivity.ApiClient> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_ApiClients.TryGetValues()
#pragma warning disable VSTHRD003
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();
#pragma warning restore VSTHRD003
	}

	protected override async Task<Connectivity.ApiClient> GetClientAsync(
		Connectivity.ApiClient Context,
		CancellationToken Token
	)
	{
		// The context already is a client, so no login is done here; the same instance is handed
		// back unchanged.
		return await Task.FromResult<Connectivity.ApiClient>(Context);
	}
}
