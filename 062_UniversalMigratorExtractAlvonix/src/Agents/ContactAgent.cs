/*
 * Fans a single legacy contact row out into a contact packet followed by its email, phone and
 * custom field value packets, each group behind its own include switch. The contact id text is the
 * key for the whole fan-out: every child id is derived from it, and every child's Parent points
 * back to it in the contact packet table. GetItemsAsync draws the rows straight from the injected
 * contact cache, and the base Agent feeds them one at a time through ConvertItemAsync. The
 * required init properties must all be set when the agent is constructed.
 */
namespace UniversalMigrator.Extract.Alvonix.Agents;

using Legacy = Cerenade.Legacy;
using UniversalMigrator.Extract.Alvonix.Legacy;

using Contact = Cerenade.Legacy.Contact;

internal class ContactAgent : Agent<Contact, UniversalMigrator.Agents.Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required Cerenade.Legacy.ContactCache Cache { protected get; init; }
    public required Cerenade.Legacy.ContactTypeCache ContactTypes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        var ContactId = $"{Input.Id}";
        var ParentTable = UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket;
        // The contact is marked Person only when its type is found in the cache and that type
        // tests as a person. A missing type id or any other type gives Business.
        var KindKey = ContactTypes.ById.TryGetValue(Input.ContactTypeId)?.Is_ContactType_Person() == true ? UniversalMigrator.Storage.ContactPacketKind.Person : UniversalMigrator.Storage.ContactPacketKind.Business;

        if (Include_Contact.IsEnabled())
        {
            var Name1 = Input.Name1;
            var Name2 = Input.Name2;
            var Name3 = Input.Name3;

            // Blank name parts are dropped before the remaining parts are joined with spaces. For
            // example, "Ann", "" and "Lee" give "Ann Lee" with no double space, while FirstName,
            // MiddleName and LastName keep the raw parts.
            var FullName = new[] { Name1, Name2, Name3 }.WhereIsNotBlank().JoinSpace();

            var Value = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.ContactPacket>
            {
                Original =
                {
                    Id = ContactId,
                    Kind = KindKey,
                    ReferenceCode = Input.DisplayNumber_Internal,
                    FullName = FullName,
                    FirstName = Name1,
                    MiddleName = Name2,
                    LastName = Name3,
                    Title = Input.Title,
                }
            }.Create();

            yield return Value;
        }

        // Shared location for the email entries below.
        const UniversalMigrator.Storage.AddressPacketLocation AddressLocation = UniversalMigrator.Storage.AddressPacketLocation.Home;

        if (Include_ContactEmailAddress.IsEnabled())
        {
            (string EmailAddressId, UniversalMigrator.Storage.AddressPacketLocation EmailLocation, string EmailValue)[] Emails = [(ContactEmailAddressIdPrefix, AddressLocation, Input.Email)];

            foreach (var (EmailAddressId, EmailLocation, EmailValue) in Emails)
            {
                // Combining the contact id with the per-slot prefix makes each email id unique
                // across contacts and stable between runs for the same contact.
                var Id = UniversalMigrator.Storage.Frame.AggregateId(ContactId, EmailAddressId);

                var Value = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Location = EmailLocation,
                        Value = EmailValue,
                        Parent = UniversalMigrator.Storage.PolymorphicIds.From(ContactId, ParentTable),
                    }
                }.CreateIfValid();

                // Whatever CreateIfValid returns is yielded as is, so empty or unusable values are
                // judged there, not in this loop.
                yield return Value;
            }
        }

        // Each phone slot has its own id prefix, so a contact can emit up to four distinct phone
        // packets, one per source column. The location and kind for each slot are fixed by its row
        // in the table, not read from the data.
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            (string PhoneAddressId, UniversalMigrator.Storage.AddressPacketLocation PhoneLocation, UniversalMigrator.Storage.PhoneAddressPacketKind PhoneKind, string PhoneValue)[] Phones =
            [
                (ContactPhoneAddressIdCellPrefix, UniversalMigrator.Storage.AddressPacketLocation.Mobile, UniversalMigrator.Storage.PhoneAddressPacketKind.Mobile, Input.Phone_Cell),
                (ContactPhoneAddressIdWorkPrefix, UniversalMigrator.Storage.AddressPacketLocation.Home, UniversalMigrator.Storage.PhoneAddressPacketKind.Mobile, Input.Phone_Evening),
                (ContactPhoneAddressIdHomePrefix, UniversalMigrator.Storage.AddressPacketLocation.Work, UniversalMigrator.Storage.PhoneAddressPacketKind.Mobile, Input.Phone_Day),
                (ContactPhoneAddressIdFaxPrefix, UniversalMigrator.Storage.AddressPacketLocation.Work, UniversalMigrator.Storage.PhoneAddressPacketKind.Fax, Input.Fax),
            ];

            foreach (var (PhoneAddressId, PhoneLocation, PhoneKind, PhoneValue) in Phones)
            {
                var Id = UniversalMigrator.Storage.Frame.AggregateId(ContactId, PhoneAddressId);

                var Value = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Kind = PhoneKind,
                        Location = PhoneLocation,
                        PhoneNumber = PhoneValue,
                        Parent = UniversalMigrator.Storage.PolymorphicIds.From(ContactId, ParentTable),
                    }
                }.CreateIfValid();

                yield return Value;
            }
        }

        // Each pair maps a custom field definition name to this contact's value. The date of birth
        // is first turned into text by CustomFieldValuePacket.StringValue, and the coded ids for
        // ethnicity, eye colour, gender and hair colour are translated through CustomFieldHelpers.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            (string CustomFieldDefinitionNameKey, string? CustomFieldValueValue)[] CustomFieldPairs =
            [
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.AlienRegistrationNumber, Input.Custom_AlienNumber),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Birth_City, Input.Custom_Birth_City),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Birth_Country, Input.Custom_Birth_Country),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Birth_Date, UniversalMigrator.Storage.CustomFieldValuePacket.StringValue(Input.Custom_DateOfBirth)),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Birth_Region, Input.Custom_Birth_Region),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Ethnicity, CustomFieldHelpers.GetEthnicityId(Input.EthnicityId)),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.EyeColor, CustomFieldHelpers.GetEyeColorId(Input.EyeColorId)),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Gender, CustomFieldHelpers.GetGenderId(Input.GenderId)),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.HairColor, CustomFieldHelpers.GetHairColorId(Input.HairColorId)),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Marriage_Status, Input.MaritalStatus),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Nationality, Input.Custom_Nationality),
                (UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.Custom_SSN),
            ];

            foreach (var (CustomFieldDefinitionNameKey, CustomFieldValueValue) in CustomFieldPairs)
            {
                // GroupId depends only on the contact table name and the field name, so it is the
                // same for every contact. It serves as the shared custom field definition id that
                // all contacts' values for that field point to.
                var GroupId = UniversalMigrator.Storage.Frame.AggregateId(UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket, CustomFieldDefinitionNameKey);
                // Adding the contact id gives one value id per field per contact. A rerun for the
                // same contact therefore yields the same id rather than a new row.
                var Id = UniversalMigrator.Storage.Frame.AggregateId(GroupId, ContactId);

                var Value = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Id,
                        Value = CustomFieldValueValue,
                        Parent = UniversalMigrator.Storage.PolymorphicIds.From(ContactId, ParentTable),
                        CustomFieldDefinition = { Id = GroupId },
                    }
                }.CreateIfValid();

                yield return Value;
            }
        }
    }

    /// <summary>
    /// The cache itself is returned as the item source, so the token is not used here and
    /// enumeration follows whatever the cache yields.
    /// </summary>
    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => Cache;
}
