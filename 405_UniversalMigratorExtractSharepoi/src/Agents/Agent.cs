using UniversalMigrator.Agents;
using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Connectivity.Sharepoint;

namespace UniversalMigrator.Extract.Sharepoint.Agents;

/// <summary>
/// Base of the extractor agents: the signed-in clients, whose default client the agents read the
/// site through, and the serializer that keeps each record's source JSON.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

	/// <summary>
	/// Each item may issue web requests (a file's versions and their downloads), so items run at
	/// most as many at once as web requests may.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;
}
