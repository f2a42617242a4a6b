/*
 * Turns each cached name record into a contact packet and a set of custom field value packets.
 * Each kind is emitted only when its include flag is enabled. GetItemsAsync streams the records
 * straight from the injected cache, and ConvertItemAsync maps one record at a time, so both
 * outputs share the record's Id as the contact key. The contact carries the serialized source
 * record, while the custom field values point back to the contact through a polymorphic parent id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

class ContactAgent : Agent<NameJson, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required NameListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(NameJson Input, QueryExtractorInputContext InputContext)
    {
        // A record without an Id cannot be keyed, so converting it throws a FormatException before
        // anything is yielded, even when both flags are off.
        string contactId = Input.Id ?? throw new FormatException();
        // This table name is used as the parent kind, so each custom field value is attached to a
        // contact packet.
        string parent = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            //Contact

            Frame<ContactPacket> item = new()
            {
                Original =
                {
                    Id = contactId,
                    Kind = Input.IsPerson ? ContactPacketKind.Person : ContactPacketKind.Organization,
                    ReferenceCode = Input.AlternateId.Coalesce(),
                    FullName = Input.FullName.Coalesce(),
                    Prefix = Input.Prefix?.Title,
                    FirstName = Input.FirstName.Coalesce(),
                    MiddleName = Input.MiddleName.Coalesce(),
                    LastName = Input.LastName.Coalesce(),
                    Suffix = Input.Suffix?.Title,
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return (object)item.Create();
        }

        // The SSN is sent as null when its coalesced text has at most one distinct character: for
        // example, 111111111 is dropped, while 123456789, with nine distinct characters, is kept.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            //Contact Additional Attributes

            string? socialSecurityNumber = Input.SSN.Coalesce().Distinct().Count() <= 1 ? null : Input.SSN;
            // A gender whose text equals the unspecified name is sent as null, like a missing
            // value.
            string? gender = Input.Gender.AsText().Equals(ConstGenderNames.Unspecified) ? null : Input.Gender;

            (string Id, object? Value)[] values =
            [
                (CustomFieldDefinitionPacketNames.Birth_Date, Input.DateOfBirth),
                (CustomFieldDefinitionPacketNames.Death_Date, Input.DateOfDeath),
                (CustomFieldDefinitionPacketNames.Employer_IdentificationNumber, Input.FederalId),
                (CustomFieldDefinitionPacketNames.Gender, gender),
                (CustomFieldDefinitionPacketNames.SocialSecurityNumber, socialSecurityNumber),
            ];

            foreach ((string fieldtId, object? value) in values)
            {
                // Each value gets its own id, built from the contact id and the field id, so the
                // five fields of one contact get five different ids.
                Frame<CustomFieldValuePacket> child = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, fieldtId),
                        Value = CustomFieldValuePacket.StringValue(value),
                        Parent = PolymorphicIds.From(contactId, parent),
                        CustomFieldDefinition = { Id = fieldtId }
                    }
                };

                // Only a result that matches the frame type is returned, so a field whose
                // CreateIfValid result is not a frame is skipped.
                if (child.CreateIfValid() is Frame<CustomFieldValuePacket> item) yield return item;
            }
        }
    }

    protected override IAsyncEnumerable<NameJson> GetItemsAsync(CancellationToken Token) => Cache;
}
