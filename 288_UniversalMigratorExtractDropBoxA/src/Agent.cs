using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.DropBox.Agents;

/// <summary>
/// Base for the DropBox extractor agents, which take no agent arguments: they read through the
/// clients that the sign-in resolved, and keep source records as JSON written by the connectivity's
/// serializer.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required Common.DropBox.Agents.ApiClientInfoResults ApiClients { protected get; init; }

	protected static string Serialize<T>(T Content) => Connectivity.DropBox.ConfiguredJsonSerializers.Default.Serialize(Content);
}
