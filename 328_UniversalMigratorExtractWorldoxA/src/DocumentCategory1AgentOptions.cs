/*
 * Builds the agent's options from engine options: the document category include flag enables the
 * agent, and an optional configuration supplies the row parser.
 */
using CsvHelper;

using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record DocumentCategory1AgentOptions
	: AgentOptions
{
	public DocumentCategory1CsvParser? Mapper { get; init; }

	public DocumentCategory1AgentOptions() { }

	public DocumentCategory1AgentOptions(MigrationEngineOptions Options) : this()
	{
		Enabled = Options.Include_DocumentCategory;
		// Mapper stays null when no DocumentCategory1 configuration is given.
		Mapper = Options.Include_DocumentCategory1_Config?.GetParser();
	}
}
