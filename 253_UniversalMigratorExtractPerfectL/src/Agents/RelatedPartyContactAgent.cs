/*
 * Turns one related-party contact record into a stream of migration packets: the contact itself, a
 * note, postal addresses, phone numbers, email addresses, custom field values and a related-party
 * category membership. Each section runs only when its own Include toggle reports enabled, and the
 * sections always run in this order. A single id from GetRelatedPartyContactId is reused as the
 * contact id, as the seed of every child id, and as the parent reference that ties each child back
 * to the contact under the ContactPacket content type. The contact and category frames use Create,
 * while every other frame goes through CreateIfValid.
 */
#pragma warning disable PossibleMultipleEnumeration
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Agent for RelatedPartyContact input rows. Every packet it yields is built inside
/// ConvertItemAsync from that one input row.
/// </summary>
internal class RelatedPartyContactAgent : Agent<RelatedPartyContact, Include_Any>
{
    /// <summary>
    /// The required Include toggles are set at construction and read only by the agent and its
    /// subclasses. Each one switches a single section of ConvertItemAsync on or off independently,
    /// so disabling the contact toggle still leaves children that point at the contact id.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    /// <summary>
    /// Yields object because the packet types differ from section to section. Callers receive
    /// frames in section order: contact, note, addresses, phones, emails, custom fields, then
    /// category.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(RelatedPartyContact Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the Id of the contact, note and category frames, and as the
        // base of every aggregate child id. This means the same value appears under several packet
        // types.
        var relatedPartyContactId = GetRelatedPartyContactId(Input.Id);
        // Used as the parent type in child Parent references, so every child points at the contact
        // packet rather than at the source row.
        var contactContentType = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // Name parts are kept in locals because they feed both the blank check below and the
            // packet fields.
            var firstName = Input.FirstName;
            var middleName = Input.MiddleName;
            var lastName = Input.LastName;

            var fullName = "";

            var kind = ContactPacketKind.Individual;

            // The record becomes an Organization only when all three name parts are blank, and its
            // FullName is then taken from Employer. If any one part has text, for example only
            // LastName is set, kind stays Individual and FullName stays empty.
            if (firstName.IsBlank() && middleName.IsBlank() && lastName.IsBlank())
            {
                kind = ContactPacketKind.Organization;
                fullName = Input.Employer;
            }

            // Source.Content carries the whole input row serialized to a string alongside the
            // mapped fields. Create is used here rather than CreateIfValid.
            var item = new Frame<ContactPacket>
            {
                Original =
                {
                    Id = relatedPartyContactId,
                    Kind = kind,
                    FullName = fullName,
                    Prefix = Input.Prefix,
                    FirstName = firstName,
                    MiddleName = middleName,
                    LastName = lastName,
                    Suffix = Input.Suffix,
                    Title = Input.Title,
                    Updated =
                    {
                        At = Input.Updated_At,
                        By = PolymorphicIds.FromUser(Input.Updated_By),
                    },
                },
                Source =
                {
                    Content = SerializeToString(Input),
                },
            }.Create();
            yield return item;
        }

        if (Include_ContactNote.IsEnabled())
        {
            // The note shares the contact's id as its own Id. Its description is the Notes text
            // converted through FromText, and CreateIfValid decides whether the note frame is
            // valid.
            var item = new Frame<NotePacket>
            {
                Original =
                {
                    Id = relatedPartyContactId,
                    Description = Input.Notes.FromText(),
                    Parent = PolymorphicIds.From(relatedPartyContactId, contactContentType),
                },
            }.CreateIfValid();

            yield return item;
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Six address slots are numbered by WithIndexes. Each id combines the contact id, the
            // slot's AddressLocation and that index, so two slots with the same location still get
            // distinct ids. The four street lines are attached through WithStreets before
            // CreateIfValid runs.
            var item = new[] { Input.Address1, Input.Address2, Input.Address3, Input.Address4, Input.Address5, Input.Address6 }.ToList()
                .WithIndexes()
                .Select(o =>
            {
                var (index, address) = o;
                return new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(relatedPartyContactId, $"{address.AddressLocation}", $"{index}"),
                        Location = address.AddressLocation,
                        City = address.City,
                        Region = address.State,
                        PostalCode = address.Zip,
                        Country = address.Country,
                        Parent = PolymorphicIds.From(relatedPartyContactId, contactContentType),
                    },
                }.WithStreets([address.Street_1, address.Street_2, address.Street_3, address.Street_4]).CreateIfValid();
            });
            // Select is lazy, so the address frames are built one at a time here as the loop
            // enumerates them.
            foreach (var it in item)
            {
                yield return it;
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Each tuple holds the source property name, its value, the location, the phone kind
            // and a display order. Every entry uses the Work location. Pager_0 is filed as a third
            // Beeper. Home, Other and Work numbers are all given the Mobile kind. The order
            // numbers restart for each group, so the same DisplayOrder value repeats across
            // groups.
            var item1 = new[]
            {
                (nameof(RelatedPartyContact.Phone_Beeper_1), Input.Phone_Beeper_1, AddressPacketLocation.Work, PhoneAddressPacketKind.Beeper, 1),
                (nameof(RelatedPartyContact.Phone_Beeper_2), Input.Phone_Beeper_2, AddressPacketLocation.Work, PhoneAddressPacketKind.Beeper, 2),
                (nameof(RelatedPartyContact.Phone_Pager_0), Input.Phone_Pager_0, AddressPacketLocation.Work, PhoneAddressPacketKind.Beeper, 3),
                (nameof(RelatedPartyContact.Phone_Cell_0), Input.Phone_Cell_0, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 1),
                (nameof(RelatedPartyContact.Phone_Cell_1), Input.Phone_Cell_1, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 2),
                (nameof(RelatedPartyContact.Phone_Cell_2), Input.Phone_Cell_2, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 3),
                (nameof(RelatedPartyContact.Phone_Fax_0), Input.Phone_Fax_0, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1),
                (nameof(RelatedPartyContact.Phone_Fax_1), Input.Phone_Fax_1, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 2),
                (nameof(RelatedPartyContact.Phone_Fax_2), Input.Phone_Fax_2, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 3),
                (nameof(RelatedPartyContact.Phone_Home_0), Input.Phone_Home_0, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 1),
                (nameof(RelatedPartyContact.Phone_Home_1), Input.Phone_Home_1, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 2),
                (nameof(RelatedPartyContact.Phone_Home_2), Input.Phone_Home_2, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 3),
                (nameof(RelatedPartyContact.Phone_Other_0), Input.Phone_Other_0, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 1),
                (nameof(RelatedPartyContact.Phone_Other_1), Input.Phone_Other_1, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 2),
                (nameof(RelatedPartyContact.Phone_Other_2), Input.Phone_Other_2, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 3),
                (nameof(RelatedPartyContact.Phone_Work_0), Input.Phone_Work_0, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 1),
                (nameof(RelatedPartyContact.Phone_Work_2), Input.Phone_Work_2, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 2),
                (nameof(RelatedPartyContact.Phone_Work_3), Input.Phone_Work_3, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 3),
                (nameof(RelatedPartyContact.Phone_Work_4), Input.Phone_Work_4, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 4),
                (nameof(RelatedPartyContact.Phone_Work_5), Input.Phone_Work_5, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 5),
                (nameof(RelatedPartyContact.Phone_Work_6), Input.Phone_Work_6, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 6),
                (nameof(RelatedPartyContact.Phone_Work_7), Input.Phone_Work_7, AddressPacketLocation.Work, PhoneAddressPacketKind.Mobile, 7),
            };
            // Deconstructs each tuple in array order, so the phone frames come out in the order
            // the table lists them.
            foreach (var (propertyName, phoneNumber, location, kind, index) in item1)
            {
                // The id combines the contact id, the property name and the order number. Because
                // property names are distinct, ids stay unique even where order numbers repeat.
                // Whether an empty number yields a usable frame is left to CreateIfValid.
                var item = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(relatedPartyContactId, propertyName, $"{index}"),
                        Kind = kind,
                        DisplayOrder = index,
                        Location = location,
                        PhoneNumber = phoneNumber,
                        Parent = PolymorphicIds.From(relatedPartyContactId, contactContentType),
                    },
                }.CreateIfValid();
                yield return item;
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // There are four email slots, each with Unknown location and display orders 1 through
            // 4.
            var item2 = new[]
            {
                (nameof(RelatedPartyContact.Email), Input.Email, AddressPacketLocation.Unknown, 1),
                (nameof(RelatedPartyContact.Email2), Input.Email2, AddressPacketLocation.Unknown, 2),
                (nameof(RelatedPartyContact.Emailbcc), Input.Emailbcc, AddressPacketLocation.Unknown, 3),
                (nameof(RelatedPartyContact.Email_Share), Input.Email_Share, AddressPacketLocation.Unknown, 4),
            };
            // Unlike phone ids, each email id is built from the contact id and the property name
            // alone, with no index.
            foreach (var (propertyName, email, location, index) in item2)
            {
                var item = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(relatedPartyContactId, propertyName),
                        DisplayOrder = index,
                        Location = location,
                        Value = email,
                        Parent = PolymorphicIds.From(relatedPartyContactId, contactContentType),
                    },
                }.CreateIfValid();
                yield return item;
            }
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Each tuple holds the content type, the custom field definition name and the value as
            // a string. Names come either from CustomFieldDefinitionPacketNames or from the
            // Custom_Contact_ members in scope. DateOfBirth is shifted to TargetTimeZone.Value
            // before being formatted. Custom_EmployedDate is formatted with no time zone step.
            // Flags and some dates are converted through CustomFieldValuePacket.StringValue.
            var item3 = new (string, string, string)[]
            {
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, Input.DateOfBirth.WithTimeZone(TargetTimeZone.Value).ToStringSafe()),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.SSN),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, Input.DLN),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, Input.Custom_Employer),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.BarNumber, Input.Custom_BarNumber),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Spouse_Name, Input.Custom_Spouse),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, Input.Custom_Gender),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, Input.Custom_MaritalStatus),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_City, Input.Custom_BirthCity),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race, Input.Custom_Race),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_AlsoKnownAs, Input.Custom_Alias),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Occupation, Input.Custom_Occupation),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_EmployedDate, Input.Custom_EmployedDate.ToStringSafe()),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Mail_List, Input.Custom_Mail_List),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Secretary, Input.Custom_Secretary),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Specialty, Input.Custom_Specialty),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Children, Input.Custom_Children),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_CitizenOf, Input.Custom_CitizenOf),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Religion, Input.Custom_Religion),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, Input.Custom_NativeLanguage),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Other, Input.Custom_OtherLanguage),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_IsFirm, CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsFirm)),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_IsFluentEnglish, CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsFluentEnglish)),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_IsPrivate, CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsPrivate)),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Date, CustomFieldValuePacket.StringValue(Input.Custom_Contact_MaritalDate)),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_OTL_Date, CustomFieldValuePacket.StringValue(Input.Custom_Contact_OTL_Date)),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Full_Address, Input.Custom_Contact_Full_Address),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Approved_For, Input.Custom_Contact_Approved_For),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Birth_Citizenship, Input.Custom_Contact_Birth_Citizenship),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Capacity, Input.Custom_Contact_Capacity),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Country_Code, Input.Custom_Contact_Country_Code),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Domain, Input.Custom_Contact_Domain),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Maiden, Input.Custom_Contact_EaMsName),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Entity, Input.Custom_Contact_Entity),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Incorporated, Input.Custom_Contact_Incorporated),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Place, Input.Custom_Contact_MaritalPlace),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_OTL_Id, Input.Custom_Contact_OTL_Id),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Party_type, Input.Custom_Contact_Party_type),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_PostalFormat, Input.Custom_Contact_PostalFormat),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Pronouns, Input.Custom_Contact_Pronoun),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Rol, Input.Custom_Contact_Rol),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Rolodex, Input.Custom_Contact_Rolodex),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Security, Input.Custom_Contact_Security),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Spouse, Input.Custom_Contact_Spouse),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_Type, Input.Custom_Contact_Type),
                (MigrationDbContextTables.ContactPacket, Custom_Contact_VendorCode, Input.Custom_Contact_VendorCode),
            };
            // Every entry is processed whatever its value, and CreateIfValid is left to decide
            // what an empty value yields.
            foreach (var (contentType, name, customValue) in item3)
            {
                // The definition id is looked up from the content type and field name, for example
                // (ContactPacket, BarNumber). The value id then combines that definition id with
                // the contact id, which gives one value id per field per contact.
                var customFieldDefinitionId = GetStaticCustomFieldId(contentType, name);
                var item = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(customFieldDefinitionId, relatedPartyContactId),
                        Value = customValue,
                        Parent = PolymorphicIds.From(relatedPartyContactId, contentType),
                        CustomFieldDefinition =
                        {
                            Id = customFieldDefinitionId,
                        },
                    },
                }.CreateIfValid();
                yield return item;
            }
        }

        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // Records the contact as a participant in the RelatedParty contact category. The
            // membership reuses the contact id as its own Id, and the participant is referenced by
            // type ContactPacket and that same id.
            var item = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = relatedPartyContactId,
                    ContactCategory =
                    {
                        Id = ContactCategoryPacketNames.RelatedParty,
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = relatedPartyContactId,
                    },
                },
            }.Create();
            // Yielded whenever the toggle is enabled, because Create is used rather than
            // CreateIfValid, just as for the contact frame.
            yield return item;
        }
    }
}
