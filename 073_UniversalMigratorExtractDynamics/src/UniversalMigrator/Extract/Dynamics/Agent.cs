using UniversalMigrator.Common.Dynamics.Agents;
using UniversalMigrator.Common.Dynamics.Caching;
using UniversalMigrator.Connectivity.Dynamics;

namespace UniversalMigrator.Extract.Dynamics;

/// <summary>
/// Base agent of the Dynamics extract: reads the rows of one table through the default client
/// (unless the agent gives its items itself) and gives the agents the source, link and table-type
/// helpers they share.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required UriResolver UriResolver { protected get; init; }

	public required TableTypeResolver TableTypeResolver { protected get; init; }

	/// <summary>
	/// Parallel item conversion is capped by the web-request concurrency setting.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	/// <summary>
	/// The rows of the table of <typeparamref name="TData"/>; with no signed-in client there are none.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		var Result = AsyncEnumerable.Empty<TData>();

		if (ApiClients.DefaultClient is ApiClient Client)
		{
			Result = (Client.TryGetEndpoint<TData>() ?? throw new OperationNotImplementedForTypeException<TData>()).ListAsync(Token);
		}

		return Result;
	}

	protected static string Serialize<T>(T Input) => CustomJsonSerializers.Default.Serialize(Input);

	protected string GetViewUrl(object? Input) => UriResolver.GetViewUri(Input);

	protected string GetTableType(string? Input) => TableTypeResolver.GetUniversalType(Input);

	protected static string GetGenderId(long? Id) => Frame.PrefixId(Genders.Packet, Id);

	protected static string GetMaritalStatusId(long? Id) => Frame.PrefixId(MaritalStatuses.Packet, Id);
}
