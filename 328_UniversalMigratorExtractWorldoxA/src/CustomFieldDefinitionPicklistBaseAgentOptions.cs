/*
 * Settings for a picklist custom-field agent: its row parser, and a display name that becomes the
 * field definition's Subject, empty by default.
 */
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record CustomFieldDefinitionPicklistBaseAgentOptions : AgentOptions
{
public CustomFieldDefinitionPicklistCsvParser Mapper { get; init; }
public string Name { get; init; } = "";

public CustomFieldDefinitionPicklistBaseAgentOptions()
{
}


public CustomFieldDefinitionPicklistBaseAgentOptions(MigrationEngineOptions Options) : this()
{
}
}
