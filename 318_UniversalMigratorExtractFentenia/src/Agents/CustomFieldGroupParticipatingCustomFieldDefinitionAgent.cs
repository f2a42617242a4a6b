/*
 * Turns each cached link between a custom field group and a custom field definition into
 * participation packets that tie a definition to a category. For each link it finds the group
 * once, then walks the custom table entries. An entry yields a packet only when one of three
 * participating include settings accepts its category, its table id resolves, the group exists,
 * and the table-group pair is in the group table cache. Both ids are derived per category, so one
 * link can yield several packets.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class CustomFieldGroupParticipatingCustomFieldDefinitionAgent : Agent<
    CustomFieldGroupParticipatingCustomFieldDefinition,
    Include_Any>
{
    public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
    public required Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    public required CustomFieldGroupParticipatingCustomFieldDefinitionCache
        Cache { protected get; init; }
    public required CustomFieldGroupCache
        CustomObjectDefinitions { protected get; init; }
    public required CustomObjectDefinition2TableCache_ByCustomObjectDefinitionId
        Links { protected get; init; }
    public required CustomFieldGroupCache
        Groups { protected get; init; }
    public required TableCache
        Tables { protected get; init; }
    /// <summary>
    /// Holds the table-group pairs that count; it is the same cache type whose values
    /// CustomFieldGroupAgent turns into categories.
    /// </summary>
    public required CustomFieldGroupTableCache
        GroupTables { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CustomFieldGroupParticipatingCustomFieldDefinition Input,
        QueryExtractorInputContext InputContext)
    {
        // The group is looked up once per link because it does not depend on the entry. When the
        // group id is unknown, every entry is skipped and the link yields nothing.
        CustomFieldGroup? group = Groups.ById.TryGetValue(Input.CustomFieldGroupId);

        using IEnumerator<(long CustomTableId, string category)> customTableEnumerator =
            GetCustomTables().GetEnumerator();

        while (customTableEnumerator.MoveNext())
        {
            (long customTableId, string category) = customTableEnumerator.Current;

            bool isIncluded = Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(category)
                || Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(category)
                || Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(category);

            if (!isIncluded)
                continue;

            // A table id missing from the table cache gives null, and the entry is skipped.
            Table? table = Tables.ById.TryGetValue(customTableId);

            // Requiring the table-group pair limits packets to categories whose group is actually
            // placed on that table.
            if (table is null || group is null || !GroupTables.ById.ContainsKey((table, group)))
                continue;

            // Category id is built from the link's group id, as the category record carries it.
            string customFieldGroupId = GetCustomFieldGroupId(Input.CustomFieldGroupId, category);
            // The definition id is scoped by category too, so the same definition under two
            // categories gets an id built separately for each.
            string customFieldDefinitionId = GetCustomFieldDefinitionId(Input.CustomFieldDefinitionId, category);

            // The packet id aggregates both ids, tying it to this one category and definition
            // pairing.
            string id = Frame.AggregateId(customFieldGroupId, customFieldDefinitionId);

            Frame<CustomFieldCategoryParticipatingEntityPacket> frame = new()
            {
                Original =
                {
                    Id = id,
                    CustomFieldCategory =
                    {
                        Id = customFieldGroupId
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                        Id = customFieldDefinitionId
                    },
                    Created =
                    {
                        At = Input.Created_At_Utc
                    },
                    Updated =
                    {
                        At = Input.Updated_At_Utc
                    }
                }
            };
            yield return frame.Create();
        }
    }

    /// <summary>
    /// The cache itself serves as the item stream, with no filtering by token.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldGroupParticipatingCustomFieldDefinition> GetItemsAsync(
        CancellationToken Token) =>
        Cache;
}
