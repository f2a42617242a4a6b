using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;

namespace UniversalMigrator.Extract.Lawcus.Agents;

/// <summary>
/// Base for this service's extractors: the signed-in clients and their team scopes, and the JSON
/// kept as each record's source content.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required GetValidApiClientResults ApiClients { protected get; init; }

	/// <summary>
	/// Items are processed at most as concurrently as web requests are allowed, since each
	/// conversion may call the service.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	protected static string Serialize<T>(T Content) => AgentHelpers.Serialize(Content);
}
