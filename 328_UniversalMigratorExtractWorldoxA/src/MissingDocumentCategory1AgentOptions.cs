/*
 * Options for the missing document category agent. The engine-options constructor chains to the
 * parameterless one, and then it takes Enabled from Include_MissingDocumentCategory.
 */
using CsvHelper.Configuration.Attributes;

using JetBrains.Annotations;

using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;
internal record class MissingDocumentCategory1AgentOptions : AgentOptions
{
	public MissingDocumentCategory1AgentOptions() : base()
	{
	}

	[UsedImplicitly]
	public MissingDocumentCategory1AgentOptions(MigrationEngineOptions Options) : this()
	{
		Enabled = Options.Include_MissingDocumentCategory;
	}
}
