using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.LinkedIn.Agents;

/// <summary>
/// Base for the LinkedIn extractor agents, which take no agent arguments; source records are kept
/// as JSON written by the connectivity's serializer.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    protected static string Serialize<T>(T Content) => Connectivity.LinkedIn.ConfiguredJsonSerializers.Default.Serialize(Content);
}
