/*
 * Turns one legacy Client row into several packets that attach data to the contact identified by
 * the row's party id. These are a contact-category membership, a note, a work web address, two
 * custom field values and an office membership. Each kind is produced only when its include flag
 * is enabled, and the flags are checked independently, so any subset can be emitted. Identifiers
 * derived from the client id key the packets, while the party-derived contact id is what they
 * point at as parent or participant.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

internal class ClientAgent : Agent<Client, Include_Any>
{
    /// <summary>
    /// The include flags are required and init-only, so every agent instance is built with all of
    /// them set; they are read only through the protected getters.
    /// </summary>
    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }

    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required ContactCategoryCache ContactCategoryCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (Client Input,
         QueryExtractorInputContext InputContext)
    {
        // One row gives two ids: ClientId keys the packets produced here, and LegacyContactId
        // (from Party_Id) is the contact they belong to, so every packet links to the contact
        // rather than the client.
        var ClientId = GetClientId(Input.Id);
        var LegacyContactId = GetPartyId(Input.Party_Id);
        var ContactPacketType = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            // The membership id aggregates client and category ids, so it differs for each pair;
            // the participant is the contact, typed as a contact packet.
            var ContactCategoryId = GetContactIndustryId(Input.IndustryCode_Id);
            var ContactCategoryParticipatingContactOrNull = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(ClientId, ContactCategoryId),
                    ContactCategory =
                    {
                        Id = ContactCategoryId,
                    },
                    Participant =
                    {
                        Type = ContactPacketType,
                        Id = LegacyContactId,
                    },
                },
            }.CreateIfValid();
            // Whatever CreateIfValid returns is yielded as is, with no check in this method; the
            // same holds for every CreateIfValid result below.
            yield return ContactCategoryParticipatingContactOrNull;
        }

        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            // Note and web address both reuse ClientId as their own Id; they are different packet
            // types, and each call yields at most one of each.
            var NoteOrNull = new Frame<NotePacket>
            {
                Original =
                {
                    Id = ClientId,
                    Description =
                    {
                        Text = Input.Note,
                    },
                    Parent = PolymorphicIds.From(LegacyContactId, ContactPacketType),
                },
            }.CreateIfValid();
            yield return NoteOrNull;
        }

        if (FlagOptions.IsEnabled(Include_ContactWebAddress))
        {
            var WebAddressOrNull = new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = ClientId,
                    Location = AddressPacketLocation.Work,
                    Value = Input.Website,
                    Parent = PolymorphicIds.From(LegacyContactId, ContactPacketType),
                },
            }.CreateIfValid();
            yield return WebAddressOrNull;
        }

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            // Two (definition id, value) pairs go through the same loop body. The currency value
            // is a mapped id, while the conflict-check timestamp is shifted to TargetTimeZone and
            // stored as a string value.
            foreach (var (CustomFieldDefinitionId, FieldValue) in new[]
            {
                (
                    GetCustomFieldDefinitionId(ContactPacketType, Custom_Contact_Currency),
                    GetContactCurrencyId(Input.Currency_Id)
                ),
                (
                    GetCustomFieldDefinitionId(ContactPacketType, Custom_Contact_LastConflictCheck),
                    CustomFieldValuePacket.StringValue
                        (Input.Custom_Contact_LastConflictCheck.WithTimeZone(TargetTimeZone.Value))
                ),
            })
            {
                // The Id combines definition id first and ClientId second, so the two fields of
                // one client get different ids whenever their definition ids differ.
                var ContactCustomFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CustomFieldDefinitionId, ClientId),
                        Value = FieldValue,
                        Parent = PolymorphicIds.From(LegacyContactId, ContactPacketType),
                        CustomFieldDefinition =
                        {
                            Id = CustomFieldDefinitionId,
                        },
                    },
                }.CreateIfValid();
                yield return ContactCustomFieldValue;
            }
        }

        if (FlagOptions.IsEnabled(Include_OfficeParticipatingUser))
        {
            // The office membership mirrors the category membership: an aggregate of client and
            // office ids, with the contact as participant.
            var OfficeId = GetOfficeId(Input.Office_Id);
            var OfficeParticipatingEntityOrNull = new Frame<OfficeParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(ClientId, OfficeId),
                    Office =
                    {
                        Id = OfficeId,
                    },
                    Participant =
                    {
                        Type = ContactPacketType,
                        Id = LegacyContactId,
                    },
                },
            }.CreateIfValid();
            yield return OfficeParticipatingEntityOrNull;
        }
    }
}
