/*
 * CSV agent options, adding no members to the query-extractor base.
 */
namespace UniversalMigrator.Extract.Csv.Agents;

public record AgentOptions : UniversalMigrator.Agents.QueryExtractorAgentOptionsBase;
