using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ICal.Agents;

/// <summary>
/// Base for this extractor's query agents, which take no agent arguments.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
}
