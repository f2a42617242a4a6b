/*
 * Converts one Creditor record into a stream of packets: the contact itself, then its email, phone
 * numbers, postal addresses, note and custom field values, in that order. Each group is produced
 * only when FlagOptions.IsEnabled reports its include flag as enabled; the flags are supplied
 * through the required init properties. All packets share one id from GetCreditorId. Each child
 * packet links back to the contact through a parent id built from that id and the ContactPacket
 * table path.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

/// <summary>
/// Agent whose input items are Creditor records; its six required properties are the include flags
/// tested in ConvertItemAsync, and each must be set at construction.
/// </summary>
internal class CreditorAgent : Agent<Creditor, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required Include_ContactNote Include_ContactNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Creditor Input, QueryExtractorInputContext InputContext)
    {
        // This single id is reused below as the contact id, the email and note ids, and the base
        // of every phone, address and custom field id.
        var F_id = GetCreditorId(Input.Id);
        // Only IsPerson picks the kind; false gives Organization, which later blanks the first
        // name.
        var F_kind = Input.IsPerson ? ContactPacketKind.Person : ContactPacketKind.Organization;
        var F_classPath = MigrationDbContextTables.ContactPacket;
        // Inactive creditors are still emitted, marked Deleted, rather than skipped.
        var F_status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // Organizations get an empty first name; LastName, FullName and Title are passed
            // through whatever the kind.
            var F_firstName = string.Empty;
            if (F_kind == ContactPacketKind.Person)
            {
                F_firstName = Input.FirstName;
            }
            var F_original = new Frame<ContactPacket>
            {
                Original =
                {
                    Status = F_status,
                    Id = F_id,
                    Kind = F_kind,
                    FullName = Input.FullName,
                    Prefix = Input.Salutation,
                    FirstName = F_firstName,
                    LastName = Input.LastName,
                    Title = Input.Title,
                }
            };
            // Unlike every child packet below, the contact goes through Create rather than
            // CreateIfValid.
            var F_value = F_original.Create();

            yield return F_value;
        }

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            // One primary email per creditor, so it can reuse the creditor id directly as its own
            // id.
            var F_original = new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Status = F_status,
                    Id = F_id,
                    Location = AddressPacketLocation.Primary,
                    Value = Input.Email,
                    Parent = PolymorphicIds.From(F_id, F_classPath),
                }
            };
            var F_value = F_original.CreateIfValid();

            yield return F_value!;
        }

        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            // Four fixed slots, in which DisplayOrder doubles as the id suffix; for example, the
            // mobile number gets the creditor id aggregated with "3". Mobile maps to the Shipping
            // location, while work and fax both use Primary and differ only by Kind.
            var F_PhoneNumbers = new[]
            {
                (DisplayOrder: 1, Value: Input.Phone_Home, Location: AddressPacketLocation.Home, Kind: PhoneAddressPacketKind.Telephone),
                (DisplayOrder: 2, Value: Input.Phone_Work, Location: AddressPacketLocation.Primary, Kind: PhoneAddressPacketKind.Telephone),
                (DisplayOrder: 3, Value: Input.Phone_Mobile, Location: AddressPacketLocation.Shipping, Kind: PhoneAddressPacketKind.Telephone),
                (DisplayOrder: 4, Value: Input.Phone_Fax, Location: AddressPacketLocation.Primary, Kind: PhoneAddressPacketKind.Fax),
            };
            // All four slots are attempted even when a number is empty; CreateIfValid decides what
            // comes out.
            foreach (var F_PhoneNumber in F_PhoneNumbers)
            {
                var F_original = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(F_id, $"{F_PhoneNumber.DisplayOrder}"),
                        Kind = F_PhoneNumber.Kind,
                        DisplayOrder = F_PhoneNumber.DisplayOrder,
                        Location = F_PhoneNumber.Location,
                        PhoneNumber = F_PhoneNumber.Value,
                        Parent = PolymorphicIds.From(F_id, F_classPath),
                    }
                };
                var F_value = F_original.CreateIfValid();

                yield return F_value!;
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // > Assumes Physical Address details include City, State & Zip.
            var F_Addresses = new[]
            {
                (DisplayOrder: 0, Subject: "Mailing", Location: AddressPacketLocation.Mailing, AttentionTo: Input.Address_Mailing_AttentionTo, Line1: Input.Address_Mailing_Line1, Line2: Input.Address_Mailing_Line2, Line3: Input.Address_Mailing_Line3, City: string.Empty, Region: string.Empty, PostalCode: string.Empty),
                (DisplayOrder: 1, Subject: "Physical", Location: AddressPacketLocation.Primary, AttentionTo: string.Empty, Line1: Input.Address_Physical_Line1, Line2: Input.Address_Physical_Line2, Line3: string.Empty, City: Input.Address_Physical_City, Region: Input.Address_Physical_Region, PostalCode: Input.Address_Physical_PostalCode),
            };
            foreach (var F_Address in F_Addresses)
            {
                var F_original = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(F_id, $"{F_Address.DisplayOrder}"),
                        DisplayOrder = F_Address.DisplayOrder,
                        Subject = F_Address.Subject,
                        Location = F_Address.Location,
                        AttentionTo = F_Address.AttentionTo,
                        City = F_Address.City,
                        Region = F_Address.Region,
                        PostalCode = F_Address.PostalCode,
                        Parent = PolymorphicIds.From(F_id, F_classPath),
                    }
                };
                // The street lines are not set in the initializer; WithStreets receives all three,
                // empty ones included.
                var F_value = F_original.WithStreets([F_Address.Line1, F_Address.Line2, F_Address.Line3]).CreateIfValid();

                yield return F_value!;
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            // The note shares the creditor id, and its text is wrapped by TextMember.FromText.
            var F_original = new Frame<NotePacket>
            {
                Original =
                {
                    Id = F_id,
                    Description = TextMember.FromText(Input.Note),
                    Parent = PolymorphicIds.From(F_id, F_classPath),
                }
            };
            var F_value = F_original.CreateIfValid();

            yield return F_value!;
        }

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            // Well-Known Fields:
            var customFields = new[]
            {
                (Custom_Contact_Creditor_DefDays, CustomFieldValuePacket.StringValue(Input.Custom_DefDays)),
                (Custom_Contact_DX, Input.Custom_DX),
                (CustomFieldDefinitionPacketNames.Australia_BusinessNumber, Input.Custom_Abn),
                (CustomFieldDefinitionPacketNames.Australia_CompanyNumber, Input.Custom_Acn),
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Custom_Birth_Date)),
                (CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Input.Custom_TaxNumber),
            };
            foreach (var customField in customFields)
            {
                // The value id combines class path, creditor id and definition name, while the
                // definition id omits the creditor id, so its inputs are identical for every
                // creditor that has that field.
                var F_original = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(F_classPath, F_id, customField.Item1),
                        Value = customField.Item2,
                        Parent = PolymorphicIds.From(F_id, F_classPath),
                        CustomFieldDefinition = { Id = Frame.AggregateId(F_classPath, customField.Item1) },
                    }
                };
                var F_value = F_original.CreateIfValid();

                yield return F_value!;
            }
            // Each Key/Value entry becomes a value whose definition name is the
            // Migration_Settings_Name_Custom_Field_ prefix followed by the key.
            foreach (var System_Settings_CustomField_Name in Input.Custom_Values)
            {
                var F_customFieldDefinitionId = Frame.AggregateId(F_classPath, $"{Migration_Settings_Name_Custom_Field_}{System_Settings_CustomField_Name.Key}");
                // Here the value id nests the already aggregated definition id rather than the raw
                // key, unlike the well-known fields above.
                var F_original = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(F_classPath, F_id, F_customFieldDefinitionId),
                        Value = System_Settings_CustomField_Name.Value,
                        Parent = PolymorphicIds.From(F_id, F_classPath),
                        CustomFieldDefinition = { Id = F_customFieldDefinitionId },
                    }
                };
                var F_value = F_original.CreateIfValid();
                yield return F_value!;
            }
        }
    }
}
