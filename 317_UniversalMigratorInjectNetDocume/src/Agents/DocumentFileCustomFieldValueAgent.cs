/*
 * Resolves each custom field value attached to a document file against earlier migration results:
 * its migrated definition id, its field type and, for preset-backed or checkbox-list fields, the
 * migrated option in place of the raw value. Every lookup goes through GetOrThrow, so a missing
 * entry fails the item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.NetDocuments.Agents
{
    internal class DocumentFileCustomFieldValueAgent :
        Agent<CustomFieldValuePacket, AttributeOptionJson, Include_DocumentFileCustomFieldValue>
    {
        /// <summary>
        /// These are required init properties, so all four maps must be given when the agent is
        /// created.
        /// </summary>
        public required SystemInfoApiCache SystemInfo { protected get; init; }
        public required Map_Id_To_Result<CustomFieldDefinitionPacket, long> DefinitionResults { protected get; init; }
        public required Map_Id_To_CustomFieldDefinitionFieldType DefinitionFieldTypes { protected get; init; }
        public required Map_Id_To_Result<CustomFieldPresetPacket, string> OptionResults { protected get; init; }

        /// <summary>
        /// Keeps the base filter and adds a condition: only values whose parent is a document file
        /// packet reach InjectItemAsync.
        /// </summary>
        protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(
            IQueryable<Frame<CustomFieldValuePacket>> DbSet)
        {
            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket);
        }

        protected async override Task<AttributeOptionJson> InjectItemAsync(
            Frame<CustomFieldValuePacket> Input,
            ConcurrentInjectorAgent9Context Context,
            AgentContext AgentContext)
        {
            var Result = (AttributeOptionJson?)null;

            // Throws for this item when its definition has no recorded result.
            var definition_id = StorageAccess
                .GetOrThrow(Input,
                    DefinitionResults,
                    x => x.Final.CustomFieldDefinition.Id);

            var definition_type = DefinitionFieldTypes.Id_To_Value.GetOrThrow(
                    Input.Final.CustomFieldDefinition.Id,
                    FrameExceptions.MissingCustomFieldDefinition);

            var value = Input.Final.Value;

            // For option-based fields the value is the key of a preset, so it is replaced with
            // that preset's migrated string result.
            if (definition_type == MigrationDbContextTables.CustomFieldPresetPacket ||
                definition_type == CustomFieldDefinitionPacketKind.CheckBoxList)
            {
                value = StorageAccess.GetOrThrow(Input, OptionResults, x => x.Final.Value);
            }

            // The repository is read only when the current scope has an id.
            if (Scope.Value?.Id != null)
            {
                var repository = Scope.Value!.RepositoryId;
            }

            return Result;
        }
    }
}
