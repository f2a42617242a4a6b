/*
 * Turns each legacy person contact record into a lazily yielded sequence of frames: the contact
 * itself, up to three phone numbers, one email address, an employer link to a company and a
 * category membership. Each kind of output is yielded only when its matching include option is
 * enabled. All frames share one contact id derived from the record's id, which ties the phone,
 * email, relationship and category rows back to the same contact. Phone and email frames are built
 * with CreateIfValid, and the others with Create.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class ContactAgent_Person
    : Agent<Contact_Person, Include_Any>
{
    /// <summary>
    /// The include options are required and init-only, so each instance must be given all five when
    /// it is created. ConvertItemAsync reads them to decide what to yield.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact_Person Input,
        QueryExtractorInputContext InputContext)
    {
        // This id is computed once, so every frame for this person carries the same contact id.
        var contactId = GetContactId_Person(Input.Id);
        // This value is the Parent type for the phone and email frames, pointing them at the
        // contact packet table.
        string parentType = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_Contact))
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Id = contactId,
                    Kind = ContactPacketKind.Individual,
                    FullName = Input.FullName,
                    Prefix = Input.Prefix,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    Suffix = Input.Suffix,
                    Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
                }
            }.Create();

        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            // Each tuple holds the well-known key, display order, raw type text, number and
            // extension for one of the three phone slots. Combining the key with the contact id
            // through Frame.AggregateId gives each phone its own id within the contact.
            var items = new (string, int, string, string, string)[] {
                ($"{WellKnownIds.Address.Phone1}", 1, Input.Phone1_Type, Input.Phone1, Input.Phone1_Ext),
                ($"{WellKnownIds.Address.Phone2}", 2, Input.Phone2_Type, Input.Phone2, Input.Phone2_Ext),
                ($"{WellKnownIds.Address.Phone3}", 3, Input.Phone3_Type, Input.Phone3, Input.Phone3_Ext)
            };

            // The raw type text feeds three fields: it is parsed into Kind and Location, with Work
            // passed as the second argument to each Parse, and it is kept unchanged as Subject.
            foreach (var (key, order, kindString, phoneNumber, extensionString) in items)
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, key),
                        Kind = PhoneAddressPacketKinds.Parse(kindString, PhoneAddressPacketKind.Work),
                        DisplayOrder = order,
                        Subject = kindString,
                        Location = AddressPacketLocations.Parse(kindString, AddressPacketLocation.Work),
                        PhoneNumber = phoneNumber,
                        Extension = extensionString,
                        Parent = PolymorphicIds.From(contactId, parentType)
                    }
                }.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            // Only one email slot exists, and its location is fixed to Work and its display order
            // to 1.
            var items = new (string, AddressPacketLocation, int, string)[] {
                ($"{WellKnownIds.Address.Email1}", AddressPacketLocation.Work, 1, Input.Email)
            };

            foreach (var (key, location, order, address) in items)
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(contactId, key),
                        DisplayOrder = order,
                        Location = location,
                        Value = address,
                        Parent = PolymorphicIds.From(contactId, parentType)
                    }
                }.CreateIfValid();
        }

        // Links this person as Employee to the company contact found through ParentCompanyId,
        // which is marked as Employer. The frame reuses the person's contact id as its own id.
        if (FlagOptions.IsEnabled(Include_ContactRelatedContact))
            yield return new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = contactId,
                    Parent =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = GetContactId_Company(Input.ParentCompanyId),
                        Kind = ContactRelatedEntityPacketKind.Employer
                    },
                    Child =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = contactId,
                        Kind = ContactRelatedEntityPacketKind.Employee
                    }
                }
            }.Create();

        // Records the person as a participant in the category whose id is Input.Type, converted to
        // text by interpolation.
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
            yield return new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = contactId,
                    ContactCategory = { Id = $"{Input.Type}" },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = contactId
                    }
                }
            }.Create();
    }
}
