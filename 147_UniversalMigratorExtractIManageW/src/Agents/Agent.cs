/*
 * Base class for agents that turn each query item into output packets. Before handing an item on,
 * it needs a default API client, a default user and a resolved library scope. The sealed override
 * bundles these into an AgentContext and calls the abstract three-argument overload. If any of the
 * three is missing, the item yields nothing. Item concurrency is capped at the web-request limit.
 */
namespace UniversalMigrator.Extract.IManageWork.Agents;

abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	protected abstract IAsyncEnumerable<object?> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext Context);

	public required ApiClientInfoResults ApiClients
	{
		protected get;
		init;
	}

	public required ScopeResolverAgentResults Scope
	{
		protected get;
		init;
	}

	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	/// <summary>
	/// Returns an empty string when no default client is configured.
	/// </summary>
	protected string GetViewUrl(object? Input) => ApiClients.DefaultClient is { } Client ? Client.GetViewUrl(Input) : "";

	protected sealed override IAsyncEnumerable<object?> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		if (ApiClients.DefaultClient is { } Client &&
			ApiClients.DefaultUser is { } User &&
			Scope.Value is { } Library)
		{
			var Context = new AgentContext()
			{
				ApiClient = Client,
				User = User,
				Library = Library,
			};
			return ConvertItemAsync(Input, InputContext, Context);
		}
		else return AsyncEnumerable.Empty<object?>();
	}
}

/// <summary>
/// Carries the client, user and library that the sealed ConvertItemAsync checked for null, so
/// derived agents receive them as non-null.
/// </summary>
record AgentContext : DisplayRecord
{
	public required ApiClient ApiClient
	{
		get;
		init;
	}

	public required UserJson User
	{
		get;
		init;
	}

	public required LibraryJson Library
	{
		get;
		init;
	}
}
