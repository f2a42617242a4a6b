namespace UniversalMigrator.Extract.LeanLaw.Agents;

/// <summary>
/// Base for this service's extractors: each reads its items from a query and keeps every item's
/// JSON as the source of the packets made from it.
/// </summary>
internal abstract class Agent<TJson, TOptions> : QueryExtractorAgent<TJson, TOptions, NoAgentArgs>
	where TOptions : class
{
	protected string Serialize(TJson Input) => SerializeToString(Input);
}
