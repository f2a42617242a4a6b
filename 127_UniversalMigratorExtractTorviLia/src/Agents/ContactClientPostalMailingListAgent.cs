/*
 * Maps one legacy mailing-list membership row to a contact custom field value whose value is the
 * preset id for the row's mailing-list code. The parent is the client's contact when IsClient is
 * set and the postal contact otherwise, the same choice ContactClientPostalAgent makes.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;
using LegacyOutputEntity = UniversalMigrator.Extract.TorviLia.Legacy.ContactClientPostalMailingList;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ContactClientPostalMailingListAgent : Agent<LegacyOutputEntity, Include_Any>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LegacyOutputEntity Input, QueryExtractorInputContext InputContext)
    {
        string CustomFieldValueId = GetContactClientPostalMailingListAgentId(Input.Id);
        string CreatedByUserId = GetUserIdByUsername(Input.Created_ByUserId);
        string ParentId = Input.IsClient ? GetContactClientId(Input.ClientId) : GetContactPostalAddressId(Input.ContactPostalId);
        // The preset id is looked up by the pair of the MaillingLists option definition and the
        // row's code.
        string MailingListPresetId = GetContactMailingListPresetId((CustomOptionDefinitions.MaillingLists, Input.MailingList_Code));
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Built only from the ContactPacket table name and the mailing-list field constant, so
            // every row points at one shared definition.
            string CustomFieldDefinitionId = Frame.AggregateId(MigrationDbContextTables.ContactPacket, Custom_Contact_MailingList);
            // The creation stamp uses the row's time converted to TargetTimeZone and the user id
            // resolved from its username above.
            Frame<CustomFieldValuePacket> Output = new Frame<CustomFieldValuePacket>()
            {
                Original =
                {
                    Id = CustomFieldValueId,
                    Value = MailingListPresetId,
                    Parent = PolymorphicIds.FromContact(ParentId),
                    CustomFieldDefinition =
                    {
                        Id = CustomFieldDefinitionId
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(CreatedByUserId)
                    }
                }
            }.CreateIfValid();
            yield return Output;
        }
    }
}
