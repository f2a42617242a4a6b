using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HelloSign.Agents;

namespace UniversalMigrator.Extract.HelloSign.Agents;

/// <summary>
/// Base for the extractor agents: the signed-in clients, the id of a service record and JSON
/// serialization.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected static string GetId(IHasId<string> Input) => Input.Id;

	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);
}
