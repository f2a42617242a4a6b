/*
 * Emits custom field values for the free-form field/value pairs carried on each matter, resolving
 * each field name to a definition through the lookup cache. It reads matters from the same
 * MatterCache as the matter agent. It does any work only when the MatterCustomFieldValue include
 * flag is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// Extracts MatterCustomFieldValue records for custom fields on Matter.
/// </summary>
internal class MatterCustomFieldValueAgent : Agent<Matter, Include_Any>
{
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    public required MatterCache Cache { protected get; init; }
    public required CustomFieldDefinitionCache_ByLookup CustomFieldDefinitionCache_ByLookup { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Matter Input,
        QueryExtractorInputContext InputContext)
    {
        string matterId = Input.Id;
        string matterTable = Storage.MigrationDbContextTables.MatterPacket;

        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            foreach (var (field, value) in Input.CustomFieldValues)
            {
                // The lookup is scoped by practice area, so the same field name under two practice
                // areas can resolve to different definitions, or to none.
                var cfKey = new CustomFieldDefinitionCacheKey
                {
                    ParentType = CustomFieldDefinitionParentType.Matter,
                    ParentCategory = Input.PracticeAreaId,
                    Field = field,
                };

                // Only the first matching definition is used. A field with no definition for this
                // practice area is skipped without output.
                var cf = CustomFieldDefinitionCache_ByLookup.ByIds[cfKey].FirstOrDefault();

                if (cf == null)
                    continue;

                // The id uses the definition id rather than the field name, and ReferenceCode
                // keeps the legacy field name on the packet.
                yield return new Storage.Frame<Storage.CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(matterId, matterTable, cf.Id),
                        ReferenceCode = field,
                        Value = Storage.CustomFieldValuePacket.StringValue(value),
                        Parent = Storage.PolymorphicIds.From(matterId, matterTable),
                        CustomFieldDefinition = { Id = cf.Id },
                    }
                }
                .CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
    {
        // Returns the cache as the item stream; the token is not forwarded.
        return Cache;
    }
}
