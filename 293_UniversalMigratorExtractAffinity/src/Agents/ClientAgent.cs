/*
 * Spreads each legacy client record into custom field value packets on its linked contact when the
 * contact custom field value option is on. Each listed client field gets one packet.
 */
#nullable enable

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

internal class ClientAgent : Agent<Client, Include_Any>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(
        Client Input,
        QueryExtractorInputContext InputContext)
    {
        // The contact id is looked up from the client id, so the values attach to the contact
        // linked to this client rather than to the raw client id.
        var ContactId = GetContactId_ByClientId(Input.Id);

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Each pair maps a definition name to the client's value. The introduced value goes
            // through ToStringSafe to become a nullable string. The referred-by entry uses a
            // shared definition name instead of a client-specific one.
            ValueTuple<string, string?>[] CustomFields_Input =
            [
                (Custom_Client_Name_Contact, Input.Custom_Client_Name_Contact),
                (Custom_Client_PartnerReferenceCode, Input.Custom_Client_PartnerReferenceCode),
                (Custom_Client_IntroducerReferenceCode, Input.Custom_Client_IntroducerReferenceCode),
                (Custom_Client_Code, Input.Custom_Client_Code),
                (Custom_Client_BusinessSource, Input.Custom_Client_BusinessSource),
                (Custom_Client_Introduced, Input.Custom_Client_Introduced.ToStringSafe()),
                (CustomFieldDefinitionPacketNames.ReferredBy_Name, Input.Custom_Client_ReferredBy),
            ];

            // A packet is built for every pair, null values included. Whether it is kept is left
            // to CreateIfValid.
            foreach (var CustomFieldValueItem_Input in CustomFields_Input)
            {
                var CustomField_Input_Name = CustomFieldValueItem_Input.Item1;
                var CustomField_Input_Value = CustomFieldValueItem_Input.Item2;

                // The definition id depends only on the contact table and field name, so it is
                // shared by all clients, while each value id adds the contact id. For example,
                // seven pairs on one client give seven values under seven shared definitions.
                var CustomField_PacketId = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomField_Input_Name);

                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CustomField_PacketId, ContactId),
                        Value = CustomField_Input_Value,

                        Parent = PolymorphicIds.FromContact(ContactId),
                        CustomFieldDefinition =
                        {
                            Id = CustomField_PacketId,
                        },
                    },
                }.CreateIfValid();
            }
        }
    }
}
