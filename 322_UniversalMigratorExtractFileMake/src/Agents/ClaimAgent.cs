/*
 * Turns each Claim row into a custom field value on its parent contact, holding the row's value
 * under the claim-number field definition. It yields at most one frame per row, and none when the
 * contact custom field value switch is off.
 */
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class ClaimAgent : Agent<Claim, Include_Any>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required ContactToEntityIdConverter ContactIdResolver { protected get; init; }
    public required CountryCache CountryCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Claim Input, QueryExtractorInputContext InputContext)
    {
        // A row with no id of its own gets a newly generated one.
        var Id = Input.Id ?? Generator.GenerateGuid();
        var ParentId = ContactIdResolver.ResolveId(Input.ParentContactId);
        // The parent is typed as a contact packet, and the same table name also keys the field
        // definition id, which is aggregated from it and the claim-number name.
        var ParentSourcePacket = MigrationDbContextTables.ContactPacket;

        if (Include_ContactCustomFieldValue.IsEnabled())
            yield return new Frame<CustomFieldValuePacket>
            {
                Original =
                {
                    Id = Id,
                    Value = Input.Value,
                    Parent = PolymorphicIds.From(ParentId, ParentSourcePacket),
                    CustomFieldDefinition = { Id = Frame.AggregateId([ParentSourcePacket, CustomFieldDefinitionPacketNames.ClaimNumber]) }
                },
            }
            .WithMeta(Input, MetaResolver)
            .CreateIfValid();
    }
}
