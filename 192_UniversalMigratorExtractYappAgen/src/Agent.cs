using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Yapp;

namespace UniversalMigrator.Extract.Yapp.Agents;

/// <summary>
/// Base of this extractor's query agents.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// The source record as the service's own serializer writes it.
	/// </summary>
	protected static string Serialize<T>(T Input) => ConfiguredJsonSerializers.Default.Serialize(Input);
}
