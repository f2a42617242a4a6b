/*
 * Wires the second custom-field picklist into the CSV pipeline.
 * CustomFieldDefinitionPicklist2DynamicCsvCache reads raw rows from
 * Include_CustomDefinition2_PicklistSource. CustomFieldDefinitionPicklist2CsvCache converts those
 * rows into CustomFieldDefinitionPicklistCsv records with the mapper stored in the agent options.
 */
using CsvHelper;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal record CustomFieldDefinitionPicklist2AgentOptions : CustomFieldDefinitionPicklistBaseAgentOptions
    {
        public CustomFieldDefinitionPicklist2AgentOptions()
        {
        }

        /// <summary>
        /// The base constructor handles the shared options first. Enabled, Mapper and Name are then
        /// overwritten from the second picklist's settings; Mapper is null if PicklistConfig2 is
        /// absent.
        /// </summary>
        public CustomFieldDefinitionPicklist2AgentOptions(MigrationEngineOptions Options) : base(Options)
        {
            Enabled = Options.Include_CustomDefinition2;
            Mapper = Options.Include_CustomDefinition_PicklistConfig2?.GetParser();
            Name = Options.Include_CustomDefinition2_Name;
        }
    }

    internal class CustomFieldDefinitionPicklist2CsvCache : Csv.Agents.ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv, CustomFieldDefinitionPicklist2DynamicCsvCache>
    {
        public required CustomFieldDefinitionPicklist2AgentOptions Context { protected get; init; }

        protected override IAsyncEnumerable<CustomFieldDefinitionPicklistCsv> GetValuesAsync()
        {
            // Maps each raw row from the second picklist's dynamic cache, through Cache.Values,
            // with the configured mapper.
            return GetRecordsAsync(Context.Mapper, Cache.Values);
        }
    }

    internal class CustomFieldDefinitionPicklist2DynamicCsvCache : Csv.Agents.DynamicCsvValuesCache
    {
        public required CustomFieldDefinitionPicklist2AgentOptions Context { protected get; init; }

        public required Include_CustomDefinition2_PicklistSource Source { protected get; init; }

        protected override IAsyncEnumerable<DynamicCsv> GetValuesAsync()
        {
            // Raw rows are built from the value returned by Source.TryGetValue().
            return GetRecordsAsync(Source.TryGetValue());
        }
    }
}
