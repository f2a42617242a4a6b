/*
 * Base for document agents, giving derived classes read access to a required legacy database
 * handle.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.DocumentLocator.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions: class
{
    public required LegacyDatabase LegacyDb { protected get; init; }
}
