using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Base for the agents that answer a lookup (drives, folders) through the default client instead
/// of extracting records; each yields its results object.
/// </summary>
internal abstract class Return_Agent<TOptions> : AgentBase<TOptions, NoAgentArgs>
	where TOptions : class
{
	public required Common.Google.Agents.ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Without a default client the lookup yields nothing.
	/// </summary>
	protected sealed override IAsyncEnumerable<object> InvokeInternalAsync(CancellationToken Token) =>
		ApiClients.DefaultClient is { } ApiClient
			? InvokeInternalAsync(ApiClient, Token)
			: AsyncEnumerable.Empty<object>();

	protected abstract IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, CancellationToken Token);
}
