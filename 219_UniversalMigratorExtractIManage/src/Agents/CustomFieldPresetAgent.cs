/*
 * Emits one custom field preset packet for each row of each picklist custom table in the legacy
 * database, as long as the preset include filter accepts the document file packet as parent.
 * GetItemsAsync does the reading and packet building, while ConvertItemAsync passes each item on
 * unchanged.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IManage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManage.Agents
{
    internal class CustomFieldPresetAgent : Agent<object, Include_Any>
    {
        public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }

        /// <summary>
        /// Yields the input exactly once and untouched; all mapping already happens when the items
        /// are read.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
        {
            yield return Input;
        }

        protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
        {
            // Fixed for the whole run and passed to the parent include test for every row.
            string CustomFieldPresetPacketNo = MigrationDbContextTables.DocumentFilePacket;
            foreach (int TableId in CustomColumns.Picklist.Keys)
            {
                await foreach (CustomTableBase CustomTable in LegacyDb.ListCustomTableAsync(TableId, Token).DefaultAwait())
                {
                    // Rows at level 2 and 3 put their parent ids into the preset id, so a preset
                    // is identified by its table id plus its whole chain of ids; any other row
                    // type throws UnreachableException.
                    string CustomFieldPresetId = CustomTable is CustomTable1 Custom1 ? AgentHelpers.GetCustom1PresetId(TableId, Custom1.Id)
                        : CustomTable is CustomTable2 Custom2 ? AgentHelpers.GetCustom2PresetId(TableId, Custom2.Parent1Id, Custom2.Id)
                        : CustomTable is CustomTable3 Custom3 ? AgentHelpers.GetCustom3PresetId(TableId, Custom3.Parent1Id, Custom3.Parent2Id, Custom3.Id)
                        : throw new UnreachableException();

                    string CustomFieldDefinitionId = AgentHelpers.GetCustomId(TableId);

                    if (Include_DocumentFileCustomFieldPreset.Includes_Parent(CustomFieldPresetPacketNo))
                    {
                        // Disabled rows are still emitted, with status Archived rather than
                        // Active.
                        yield return new Frame<CustomFieldPresetPacket>()
                        {
                            Original =
                            {
                                Status = CustomTable.IsEnabled ? PacketStatus.Active : PacketStatus.Archived,
                                Id = CustomFieldPresetId,
                                ReferenceCode = CustomTable.ReferenceCode,
                                Subject = CustomTable.Subject,
                                CustomFieldDefinition =
                                {
                                    Id = CustomFieldDefinitionId,
                                },
                            },
                        }.Create();
                    }
                }
            }
        }
    }
}
