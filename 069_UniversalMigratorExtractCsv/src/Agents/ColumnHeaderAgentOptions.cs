/*
 * Declares an abstract options record for column-header agents that adds nothing to AgentOptions.
 */
namespace UniversalMigrator.Extract.Csv.Agents;

public abstract record ColumnHeaderAgentOptions : AgentOptions;
