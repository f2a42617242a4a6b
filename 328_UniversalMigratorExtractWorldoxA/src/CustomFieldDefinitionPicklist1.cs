/*
 * Wires the first custom-field picklist into the CSV pipeline.
 * CustomFieldDefinitionPicklist1DynamicCsvCache reads raw rows from
 * Include_CustomDefinition1_PicklistSource. CustomFieldDefinitionPicklist1CsvCache maps those rows
 * into CustomFieldDefinitionPicklistCsv records using the mapper from the agent options.
 */
using CsvHelper;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal record CustomFieldDefinitionPicklist1AgentOptions : CustomFieldDefinitionPicklistBaseAgentOptions
    {
        public CustomFieldDefinitionPicklist1AgentOptions()
        {
        }

        /// <summary>
        /// The base constructor runs first with the same options. After it, Enabled, Mapper and
        /// Name take the first picklist's settings; Mapper stays null when PicklistConfig1 is
        /// unset.
        /// </summary>
        public CustomFieldDefinitionPicklist1AgentOptions(MigrationEngineOptions Options) : base(Options)
        {
            Enabled = Options.Include_CustomDefinition1;
            Mapper = Options.Include_CustomDefinition_PicklistConfig1?.GetParser();
            Name = Options.Include_CustomDefinition1_Name;
        }
    }

    internal class CustomFieldDefinitionPicklist1CsvCache : Csv.Agents.ParsedCsvValuesCache<CustomFieldDefinitionPicklistCsv, CustomFieldDefinitionPicklist1DynamicCsvCache>
    {
        public required CustomFieldDefinitionPicklist1AgentOptions Context { protected get; init; }

        protected override IAsyncEnumerable<CustomFieldDefinitionPicklistCsv> GetValuesAsync()
        {
            // Parses the rows held by the matching dynamic cache, reached through Cache.Values,
            // with Context.Mapper.
            return GetRecordsAsync(Context.Mapper, Cache.Values);
        }
    }

    internal class CustomFieldDefinitionPicklist1DynamicCsvCache : Csv.Agents.DynamicCsvValuesCache
    {
        public required CustomFieldDefinitionPicklist1AgentOptions Context { protected get; init; }

        public required Include_CustomDefinition1_PicklistSource Source { protected get; init; }

        protected override IAsyncEnumerable<DynamicCsv> GetValuesAsync()
        {
            // The raw rows come from whatever Source.TryGetValue() returns.
            return GetRecordsAsync(Source.TryGetValue());
        }
    }
}
