/*
 * Turns each legacy arbitrator contact row into a stream of migration packets: a person contact,
 * one postal address, up to three phone numbers, one email address and a contact-category
 * participation. Each group is emitted only when its Include switch is enabled. The groups are
 * independent, so any subset can run. One aggregate id, built from the row's Id, ties them
 * together: it is the contact and category packet Id, and child packets derive their ids from it
 * and name it as their parent.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

class ContactAgent_Arbitrator : Agent<Contact_Arbitrator, Include_Any>
{

    /// <summary>
    /// Required init-only switches, checked for each input row in ConvertItemAsync; turning one off
    /// removes only that packet group.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }


    /// <summary>
    /// Packets are yielded lazily in a fixed order: contact, address, phones, email, category.
    /// Children reference the contact by id and type rather than by object, so they are still built
    /// when the contact group is disabled.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact_Arbitrator Input, QueryExtractorInputContext InputContext)
    {

        // Reused as the contact id, the category id and the parent key of every child packet.
        string aggregateId = GetContactId_Arbitrator(Input.Id);

        string aggregateType = MigrationDbContextTables.ContactPacket;


        if (this.Include_Contact.IsEnabled())
        {

            var contact = new ContactPacket { Id = aggregateId };

            contact.Kind = ContactPacketKind.Person;
            contact.FullName = Input.FullName;
            contact.Prefix = Input.Prefix;
            contact.FirstName = Input.FirstName;
            contact.MiddleName = Input.MiddleName;
            contact.LastName = Input.LastName;
            contact.Suffix = Input.Suffix;
            // The legacy timestamp is given the target time zone.
            contact.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);

            yield return contact.Create();

        }


        if (this.Include_ContactPostalAddress.IsEnabled())
        {

            // A single-entry table whose id and subject are both the primary subject; the child id
            // combines the contact id with that subject.
            foreach ((string id, string subject, AddressPacketLocation location, int order, string street, string street2, string city, (string Code, string Name) region) in
                new[]
                {
                    (ContactAddressSubject.Primary, ContactAddressSubject.Primary, AddressPacketLocation.Work, 1, Input.Address_Line1, Input.Address_Line2, Input.Address_City, (Input.Address_Region, Input.Address_PostalCode)) ,
                })
            {

                var address = new PostalAddressPacket { Id = Frame.AggregateId(aggregateId, id) };

                address.DisplayOrder = order;

                address.Subject = subject;

                address.Location = location;

                address.IsPrimary = true;

                address.City = city;

                address.Region = region.Code;

                // The region tuple was built as (Address_Region, Address_PostalCode), so its Name
                // element carries the postal code.
                address.PostalCode = region.Name;

                address.Parent = PolymorphicIds.From(aggregateId, aggregateType);

                // Both street lines are passed on. Child packets go through CreateIfValid, while
                // the contact and category use Create.
                yield return address.WithStreets([street, street2]).CreateIfValid();

            }

        }


        if (this.Include_ContactPhoneNumber.IsEnabled())
        {

            // Three fixed slots with display orders 1 to 3. Each slot is converted whether or not
            // its number is filled, and the result goes through CreateIfValid.
            foreach ((string id, int order, string type, string number, string extension) in
                new[]
                {
                    (ContactPhoneNumberSubject.Primary , 1 ,Input.Phone1_Type ,Input.Phone1 ,Input.Phone1_Ext ) ,
                    (ContactPhoneNumberSubject.Secondary , 2 ,Input.Phone2_Type ,Input.Phone2 ,Input.Phone2_Ext ) ,
                    (ContactPhoneNumberSubject.Other , 3 ,Input.Phone3_Type ,Input.Phone3 ,Input.Phone3_Ext ) ,
                })
            {

                var phone = new PhoneAddressPacket { Id = Frame.AggregateId(aggregateId, id) };

                phone.Kind = PhoneAddressPacketKinds.Parse(type);

                phone.DisplayOrder = order;

                // The raw legacy phone type serves as kind, subject and location source; Work is
                // passed as the fallback location.
                phone.Subject = type;

                phone.Location = AddressPacketLocations.Parse(type, AddressPacketLocation.Work);

                phone.PhoneNumber = number;

                phone.Extension = extension;

                phone.Parent = PolymorphicIds.From(aggregateId, aggregateType);

                yield return phone.CreateIfValid();

            }

        }


        if (this.Include_ContactEmailAddress.IsEnabled())
        {

            foreach ((string id, AddressPacketLocation location, int order, string emailAddress) in
                new[]
                {
                    (ContactEmailAddressSubject.Primary , AddressPacketLocation.Work , 1 ,Input.Email )
                })
            {

                var email = new EmailAddressPacket { Id = Frame.AggregateId(aggregateId, id) };

                email.DisplayOrder = order;

                email.Location = location;

                email.Value = emailAddress;

                email.Parent = PolymorphicIds.From(aggregateId, aggregateType);

                yield return email.CreateIfValid();

            }

        }


        if (this.Include_ContactCategoryParticipatingContact.IsEnabled())
        {

            var category = new ContactCategoryParticipatingEntityPacket { Id = aggregateId };

            // The legacy Type is turned into text by interpolation and used directly as the
            // category id.
            category.ContactCategory.Id = $"{Input.Type}";

            category.Participant.Type = MigrationDbContextTables.ContactPacket;

            // The participant is the contact itself, with the same id and table name that the
            // child packets use as their parent.
            category.Participant.Id = aggregateId;

            yield return category.Create();

        }

    }

}
