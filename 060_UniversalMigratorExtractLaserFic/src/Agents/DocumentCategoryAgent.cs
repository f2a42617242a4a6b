/*
 * Emits document category packets from the custom-field preset groups that belong to the resolved
 * document category field. GetItemsAsync filters the shared preset cache down to that field, and
 * ConvertItemAsync builds one packet from each group's first preset when the category include
 * setting allows it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LaserFiche.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LaserFiche.Agents
{
    internal class DocumentCategoryAgent
        : Agent<IGrouping<(long CustomFieldId, string Text), CustomFieldPreset>, Include_Any>
    {
        public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

        public required CustomFieldPresetCache Cache { protected get; init; }

        public required ResolvedDocumentCategoryCustomFieldDefinition DocumentCategoryProperty { protected get; init; }

        public required CustomFieldPresetCache_ByCustomFieldId_ByText CustomFieldPresetCache_ByCustomFieldId_ByText { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(
            IGrouping<(long CustomFieldId, string Text), CustomFieldPreset> Group, QueryExtractorInputContext InputContext)
        {
            // The id depends only on the group key, so each field id and text pair maps to one
            // category id.
            string Id = GetDocumentCategoryId(Group.Key.CustomFieldId, Group.Key.Text);
            // Only the first preset's display order and value are used; any further presets in the
            // group are ignored.
            CustomFieldPreset First = Group.First();

            // Id and First are computed before this check, so they are evaluated even when the
            // setting is off and nothing is yielded.
            if (Include_DocumentCategory.IsEnabled(false))
            {
                yield return new Frame<DocumentCategoryPacket>
                {
                    Original =
                    {
                        Id = Id,
                        DisplayOrder = First.DisplayOrder,
                        Subject = First.Value
                    }
                }.Create();                
            }
        }

        protected override async IAsyncEnumerable<IGrouping<(long CustomFieldId, string Text), CustomFieldPreset>> GetItemsAsync(
            CancellationToken Token)
        {
            // When the document category field did not resolve to a value, no groups are produced;
            // otherwise the filtered groups are copied into a list before being yielded.
            if (DocumentCategoryProperty.Value is { } Value)
                foreach (IGrouping<(long CustomFieldId, string Text), CustomFieldPreset> Row in 
                         CustomFieldPresetCache_ByCustomFieldId_ByText.ByIds.Where(x => x.Key.CustomFieldDefinitionId == Value.Id).ToList())
                    yield return Row;
        }
    }
}
