using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Extract.Box.Agents;

/// <summary>
/// Base for the Box extract agents: items are converted only while at least one signed-in API client
/// exists.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Sealed so every agent keeps the guard: with no clients an item yields nothing.
	/// </summary>
	protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		var Results = AsyncEnumerable.Empty<object>();

		if (ApiClients.ApiClients.Any())
		{
			Results = ConvertItemAsync(Input, InputContext, new AgentContext { ApiClients = ApiClients.ApiClients });
		}

		return Results;
	}

	protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext Context);

	/// <summary>
	/// The source object as the Box client writes it, kept with the packet.
	/// </summary>
	protected static string Serialize<T>(T? Content)
		=> StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);
}
