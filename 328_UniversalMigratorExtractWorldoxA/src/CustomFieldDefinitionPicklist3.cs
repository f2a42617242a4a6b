/*
 * Wires the third custom-field picklist into the CSV pipeline.
 * CustomFieldDefinitionPicklist3DynamicCsvCache loads raw rows from
 * Include_CustomDefinition3_PicklistSource. CustomFieldDefinitionPicklist3CsvCache turns those
 * rows into CustomFieldDefinitionPicklistCsv records using the mapper kept in the agent options.
 */
using CsvHelper;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal record CustomFieldDefinitionPicklist3AgentOptions : CustomFieldDefinitionPicklistBaseAgentOptions
    {
        public CustomFieldDefinitionPicklist3AgentOptions()
        {
        }

        /// <summary>
        /// After the base constructor runs on the same options, Enabled, Mapper and Name are taken
        /// from the third picklist's settings; Mapper is null when PicklistConfig3 is not set.
        /// </summary>
        public CustomFieldDefinitionPicklist3AgentOptions(MigrationEngineOptions Options) : base(Options)
        {
            Enabled = Options.Include_CustomDefinition3;
            Mapper = Options.Include_CustomDefinition_PicklistConfig3?.GetParser();
            Name = Options.Include_CustomDefinition3_Name;
        }
    }

    internal class CustomFieldDefinitionPicklist3CsvCache : Csv.Agents.ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv, CustomFieldDefinitionPicklist3DynamicCsvCache>
    {
        public required CustomFieldDefinitionPicklist3AgentOptions Context { protected get; init; }

        protected override IAsyncEnumerable<CustomFieldDefinitionPicklistCsv> GetValuesAsync()
        {
            // Converts the third picklist's raw rows, read from Cache.Values, with Context.Mapper.
            return GetRecordsAsync(Context.Mapper, Cache.Values);
        }
    }

    internal class CustomFieldDefinitionPicklist3DynamicCsvCache : Csv.Agents.DynamicCsvValuesCache
    {
        public required CustomFieldDefinitionPicklist3AgentOptions Context { protected get; init; }

        public required Include_CustomDefinition3_PicklistSource Source { protected get; init; }

        protected override IAsyncEnumerable<DynamicCsv> GetValuesAsync()
        {
            // The rows come from the value that Source.TryGetValue() yields.
            return GetRecordsAsync(Source.TryGetValue());
        }
    }
}
