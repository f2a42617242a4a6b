/*
 * Base for query-extractor agents, fixing the agent argument type to NoAgentArgs.
 */
namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Extractors;

internal abstract class Agent<TData, TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<TData, TOptions, UniversalMigrator.Agents.NoAgentArgs> where TOptions : class
{
}
