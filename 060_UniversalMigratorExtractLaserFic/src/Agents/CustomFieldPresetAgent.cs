/*
 * Turns cached groups of custom-field presets, keyed by field id and text, into preset packets,
 * with one copy for each parent packet table that any of the three include settings accepts.
 * GetItemsAsync hands the cached groups over unchanged, and ConvertItemAsync uses each group's
 * first preset for display order and subject. Ids are built from the parent table as well as the
 * group key, so the same preset gives a distinct packet per parent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LaserFiche.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LaserFiche.Agents
{
    internal class CustomFieldPresetAgent
        : Agent<IGrouping<(long CustomFieldId, string Text), CustomFieldPreset>, Include_Any>
    {
        public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }

        public required Include_DocumentFileVersionCustomFieldPreset Include_DocumentFileVersionCustomFieldPreset { protected get; init; }

        public required Include_DocumentFolderCustomFieldPreset Include_DocumentFolderCustomFieldPreset { protected get; init; }

        public required CustomFieldPresetCache_ByCustomFieldId_ByText Cache { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(
            IGrouping<(long CustomFieldId, string Text), CustomFieldPreset> Group, QueryExtractorInputContext InputContext) 
        {
            // The three parents are tried in a fixed order, so one group yields between zero and
            // three packets.
            foreach (string Parent in new[] {
                MigrationDbContextTables.DocumentFilePacket,
                MigrationDbContextTables.DocumentFileVersionPacket,
                MigrationDbContextTables.DocumentFolderPacket
            })
            {
                // A parent is skipped only when all three include settings reject it; acceptance
                // by any one of them is enough.
                if (Include_DocumentFileCustomFieldPreset.Includes_Parent(Parent) == false
                    && Include_DocumentFileVersionCustomFieldPreset.Includes_Parent(Parent) == false
                    && Include_DocumentFolderCustomFieldPreset.Includes_Parent(Parent) == false)
                    continue;

                // An empty group or a blank first value produces nothing, and since this test
                // ignores Parent, such a group yields no packets at all.
                if (Group.FirstOrDefault() is not { } r || r.Value.IsNotBlank() == false)
                    continue;

                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = GetCustomFieldPresetId(Parent, Group.Key.CustomFieldId, Group.Key.Text),
                        DisplayOrder = r.DisplayOrder,
                        Subject = r.Value,
                        CustomFieldDefinition =
                        {
                            Id = GetCustomFieldDefinitionId(Parent, Group.Key.CustomFieldId)    
                        }    
                    }
                }.Create();
            }
        }

        protected override IAsyncEnumerable<IGrouping<(long CustomFieldId, string Text), CustomFieldPreset>> GetItemsAsync(
            CancellationToken Token) => Cache.ByIds.ToAsyncEnumerable();
    }
}
