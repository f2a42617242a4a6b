/*
 * Converts each legacy contact row into a stream of output packets: the contact itself, its custom
 * field values, postal addresses, phone numbers, one email address and one note. Each packet kind
 * is produced only when its include switch is enabled. Every child packet points back to the
 * contact through a parent reference built from the contact id and the contact packet table. Child
 * ids are derived from the contact id plus a distinguishing part, so they depend only on the input
 * row.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class ContactAgent : Agent<Legacy.Contact, Include_Any>
{
    /// <summary>
    /// Each include switch gates one section of ConvertItemAsync; no packet id depends on another
    /// section, so disabling one kind leaves the ids of the others unchanged.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    /// <summary>
    /// Maps the Created_By and Updated_By reference codes of a row to user ids.
    /// </summary>
    public required UserCache_ByReferenceCode UserCache { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.Contact Input, QueryExtractorInputContext InputContext)
    {
        // The legacy Id as text serves as the contact packet id and as the root of every child id
        // and Parent reference, so changing its format changes all of them.
        var OutputId = $"{Input.Id}";
        var ParentKind = MigrationDbContextTables.ContactPacket;

        // Both lookups run before any include check, so they happen even when the contact packet
        // itself is not emitted.
        var CreatorId = GetUserId_ByReferenceCode(Input.Created_By, UserCache);
        var UpdaterId = GetUserId_ByReferenceCode(Input.Updated_By, UserCache);

        var Prefix = Input.Prefix;
        var Suffix = Input.Suffix;
        var Name = Input.FullName;
        var FirstName = Input.FirstName;
        var MiddleName = Input.MiddleName;
        var LastName = Input.LastName;
        var Title = Input.Title;
        var CompanyName = Input.CompanyName;

        // A row with blank first, middle and last names is treated as a legal entity. Its name
        // becomes the first non-blank of FullName and CompanyName, and its prefix and suffix are
        // dropped. CompanyName is cleared so that the employer custom field below stays empty
        // rather than repeating the entity's own name.
        var Kind = ContactPacketKind.Natural;
        if (FirstName.IsBlank() && MiddleName.IsBlank() && LastName.IsBlank())
        {
            Kind = ContactPacketKind.Legal;
            Name = new[] { Input.FullName, Input.CompanyName }.WhereIsNotBlank().Coalesce();
            Prefix = string.Empty;
            Suffix = string.Empty;
            CompanyName = string.Empty;
        }

        if (Include_Contact.IsEnabled())
        {
            // Title and CompanyName are not set here; they are emitted as the Job_Title and
            // Employer_Name custom field values.
            var ContactPacket = new Frame<ContactPacket>
            {
                Original =
                {
                    Id = OutputId,

                    Kind = Kind,
                    ReferenceCode = Input.ReferenceCode,

                    FullName = Name,
                    Prefix = Prefix,

                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    
                    Suffix = Suffix,

                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(CreatorId),
                    },

                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(UpdaterId),
                    },
                }
            }.Create();

            yield return ContactPacket;
        }

        // Each entry pairs a custom field definition name with its raw value. Dates are turned
        // into text through CustomFieldValuePacket.StringValue. Employer_Name reads the local
        // CompanyName, which is empty for legal entities.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            (string Id, string Value)[] CustomFields =
            [
                (CustomFieldDefinitionPacketNames.BarNumber, Input.CustomField_Bar),
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.CustomField_BirthDate)!),
                (CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.CustomField_DeathDate)!),
                (CustomFieldDefinitionPacketNames.Employer_Name, CompanyName),
                (CustomFieldDefinitionPacketNames.EyeColor, Input.CustomField_Eyes),
                (CustomFieldDefinitionPacketNames.Gender, Input.CustomField_Gender),
                (CustomFieldDefinitionPacketNames.HairColor, Input.CustomField_Hair),
                (CustomFieldDefinitionPacketNames.Height, Input.CustomField_Height),
                (CustomFieldDefinitionPacketNames.Race, Input.CustomField_Race),
                (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.CustomField_SSN),
                (CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Input.CustomField_TaxId),
                (CustomFieldDefinitionPacketNames.Job_Title, Input.Title),
                (CustomFieldDefinitionPacketNames.Weight, Input.CustomField_Weight),
            ];

            for (var I = 0; I < CustomFields.Length; I++)
            {
                var (Id, Value) = CustomFields[I];

                // The id combines the contact id with the definition name, giving at most one
                // value per definition per contact. Whatever CreateIfValid returns is yielded as
                // is.
                var CustomFieldValuePacket = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(OutputId, Id),
                        Value = Value,
                        Parent = PolymorphicIds.From(OutputId, ParentKind),
                        CustomFieldDefinition =
                        {
                            Id = Id,
                        },
                    }
                }.CreateIfValid();

                yield return CustomFieldValuePacket;
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Distinct, using the address type's own equality, drops repeats among the three
            // addresses before indexing. A duplicate therefore shifts the index, and with it the
            // id suffix, of the addresses that follow it.
            foreach (var (RowIndex, PostalAddress) in new[]
            {
                Input.Address,
                Input.Address_Birth,
                Input.Address_Mailing,
            }.Distinct().WithIndexes())
            {
                var Primary_Street_1 = PostalAddress.Street_1;
                var Primary_Street_2 = PostalAddress.Street_2;

                var Primary_City_1 = PostalAddress.City;
                var Primary_State_1 = PostalAddress.State;
                var Primary_Zip_1 = PostalAddress.Zip;

                // Both street lines go through WithStreets rather than being set directly on the
                // packet.
                var PostalAddressPacket = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(OutputId, $"{RowIndex}"),
                        City = Primary_City_1,
                        Region = Primary_State_1,
                        PostalCode = Primary_Zip_1,
                        Parent = PolymorphicIds.From(OutputId, ParentKind),
                    },
                }.WithStreets(new[]
                {
                    Primary_Street_1,
                    Primary_Street_2,
                }).CreateIfValid();

                yield return PostalAddressPacket;
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // The location of the first two numbers is parsed from the number text itself. The
            // mobile and fax entries use fixed locations, and the fax entry alone uses the Fax
            // kind.
            foreach (var (RowIndex, (PhoneNumber, PhoneKind, PacketLocation)) in new[]
            {
                (Input.Phone_1, PhoneAddressPacketKind.Plain, AddressPacketLocations.Parse(Input.Phone_1)),
                (Input.Phone_2, PhoneAddressPacketKind.Plain, AddressPacketLocations.Parse(Input.Phone_2)),
                (Input.Phone_Mobile, PhoneAddressPacketKind.Plain, AddressPacketLocation.Mobile),
                (Input.Phone_Fax, PhoneAddressPacketKind.Fax, AddressPacketLocation.Work),
            }.WithIndexes())
            {
                // The id includes the kind, the location and the row index. Two entries with the
                // same kind and location therefore still get distinct ids.
                var PhoneAddressPacket = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(OutputId, $"{PhoneKind}", $"{PacketLocation}", $"{RowIndex}"),
                        Kind = PhoneKind,
                        Location = PacketLocation,
                        PhoneNumber = PhoneNumber,
                        Parent = PolymorphicIds.From(OutputId, ParentKind),
                    },
                }.CreateIfValid();

                yield return PhoneAddressPacket;
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // Only one email is emitted per contact, so the contact id plus the table kind is
            // enough to identify it.
            var EmailAddressPacket = new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(OutputId, ParentKind),
                    Location = AddressPacketLocation.Unspecified,
                    Value = Input.Email,
                    Parent = PolymorphicIds.From(OutputId, ParentKind),
                },
            }.CreateIfValid();

            yield return EmailAddressPacket;
        }

        if (Include_ContactNote.IsEnabled())
        {
            // The note uses the same id pattern as the email packet but is a different packet
            // type. Its text is wrapped through TextMember.FromText.
            var NotePacket = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(OutputId, ParentKind),
                    Description = TextMember.FromText(Input.Note),
                    Parent = PolymorphicIds.From(OutputId, ParentKind),
                }
            }.CreateIfValid();

            yield return NotePacket;
        }
    }
}
