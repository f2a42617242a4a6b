using UniversalMigrator.Agents;
using UniversalMigrator.Common.Zoho.Agents;
using UniversalMigrator.Connectivity.Zoho;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

/// <summary>
/// Base for this extractor's query agents: they read through the signed-in clients, so items are
/// handled at most as concurrently as web requests are allowed.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	/// <summary>
	/// The source record as the service's own serializer writes it.
	/// </summary>
	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);
}
