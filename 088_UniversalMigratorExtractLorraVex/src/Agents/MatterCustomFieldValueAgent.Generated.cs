/*
 * Converts each matter custom field value into one value packet tied to its matter and to its
 * definition, if the include switch allows it. The stored value is taken from the contact,
 * picklist item or free-text column.
 */
namespace UniversalMigrator.Extract.LorraVex.Agents;

using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Extract.LorraVex.Legacy;
using global::UniversalMigrator.Storage;

internal class MatterCustomFieldValueAgent : Agent<MatterCustomFieldValue, Include_Any>
{
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterCustomFieldValue Input,
        QueryExtractorInputContext InputContext)
    {
        // With the switch off, the input yields nothing.
        if (this.Include_MatterCustomFieldValue.IsEnabled())
        {
            yield return new Frame<CustomFieldValuePacket>
            {
                Original =
                {
                    Id = Input.Id,
                    Value =
                        new[]
                        {
                            Input.Value_ContactId,
                            Frame.PrefixId(
                                Input.MatterCustomFieldDefinitionId,
                                Input.Value_PicklistItemId),
                            Input.Value_Other,
                        }
                        .WhereIsNotBlank()
                        .Coalesce(),

                    Parent =
                        PolymorphicIds
                        .From(
                            Input.MatterId,
                            MigrationDbContextTables.MatterPacket),

                    CustomFieldDefinition =
                    {
                        Id = Input.MatterCustomFieldDefinitionId,
                    },
                },
            }
            .WithMeta(Input)
            .CreateIfValid();
        }
    }
}
