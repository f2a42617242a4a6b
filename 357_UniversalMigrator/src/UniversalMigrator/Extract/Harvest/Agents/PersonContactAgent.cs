/*
 * Expands each cached person record into up to four kinds of packets: the person contact, its
 * email address, its phone numbers and an employer relation to the client company. Each kind is
 * emitted only when its own include flag is enabled. All of them hang off the same person id, so
 * child ids and parent links stay consistent across packets. The serialized input is stored only
 * on the contact packet itself.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Harvest.Agents;
internal class PersonContactAgent: Agent<PersonJson, Include_Any> {
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required JsonCache<PersonJson> Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonJson Input, QueryExtractorInputContext InputContext) {
        // Computed once and reused as the contact id, as the parent of every address packet, and
        // as both the id and the child of the employer relation.
        var Id = GetPersonId(Input);
        var Parent_ = MigrationDbContextTables.ContactPacket;
        // The employer is the person's client company; when there is no client, the
        // null-conditional access passes null here.
        var Employer = GetCompanyId(Input.Client?.Id);
        if (FlagOptions.IsEnabled(Include_Contact)) {
            var Person_ = new Frame<ContactPacket> {

            };
            Person_.Original.Status = ActiveStatus(Input);
            Person_.Original.Id = Id;
            Person_.Original.Kind = ContactPacketKind.Person;
            Person_.Original.FirstName = Input.First_Name.Coalesce();
            Person_.Original.LastName = Input.Last_Name.Coalesce();
            Person_.Original.Created.At = Input.Created_At;
            Person_.Original.Updated.At = Input.Updated_At;
            Person_.Source.Content = Serialize(Input);
            yield return Person_.Create<ContactPacket>();
        }

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress)) {
            // A one-row table keeps email handling in the same suffix, location, value and order
            // shape as the phone loop.
            foreach (var (Suffix, Location, Format, SubOrder) in new[] {
                ("Email", AddressPacketLocation.Work, Input.Email, 0)
            }) {
                var Email = new Frame<EmailAddressPacket> {

                };
                // Child ids combine the person id with a fixed suffix, so each address gets a
                // stable id that is distinct from its siblings and from the contact.
                Email.Original.Id = Frame.AggregateId(Id, Suffix);
                Email.Original.DisplayOrder = SubOrder;
                Email.Original.Location = Location;
                Email.Original.Value = Format.Coalesce();
                Email.Original.Parent = PolymorphicIds.From(Id, Parent_);
                yield return Email.CreateIfValid<EmailAddressPacket>();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber)) {
            // Office, mobile and fax numbers each get their own packet. All three share display
            // order 0, and the suffix doubles as the subject label.
            foreach (var (Suffix, Location, Kind, SubOrder, Format) in new[] {
                ("PhoneOffice", AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 0, Input.Phone_Office),
                ("PhoneCell", AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 0, Input.Phone_Mobile),
                ("PhoneFax", AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 0, Input.Fax)
            }) {
                var Phone_ = new Frame<PhoneAddressPacket> {

                };
                Phone_.Original.Id = Frame.AggregateId(Id, Suffix);
                Phone_.Original.Kind = Kind;
                Phone_.Original.DisplayOrder = SubOrder;
                Phone_.Original.Subject = Suffix;
                Phone_.Original.Location = Location;
                Phone_.Original.PhoneNumber = Format.Coalesce();
                Phone_.Original.Parent = PolymorphicIds.From(Id, Parent_);
                yield return Phone_.CreateIfValid<PhoneAddressPacket>();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactRelatedContact)) {
            var ContactRelatedContact_ = new Frame<ContactRelatedEntityPacket> {

            };
            // The relation reuses the person id as its own id, which matches one employer link per
            // person.
            ContactRelatedContact_.Original.Id = Id;
            ContactRelatedContact_.Original.Parent.Type = MigrationDbContextTables.ContactPacket;
            ContactRelatedContact_.Original.Parent.Id = Employer;
            ContactRelatedContact_.Original.Parent.Kind = ContactRelatedEntityPacketKind.Employer;
            ContactRelatedContact_.Original.Child.Type = MigrationDbContextTables.ContactPacket;
            ContactRelatedContact_.Original.Child.Id = Id;
            ContactRelatedContact_.Original.Child.Kind = ContactRelatedEntityPacketKind.Employee;
            // The person's title becomes the employee's role within the employer.
            ContactRelatedContact_.Original.Child.Role = Input.Title.Coalesce();
            yield return ContactRelatedContact_.CreateIfValid<ContactRelatedEntityPacket>();
        }

        yield break;
    }

    protected override IAsyncEnumerable<PersonJson> GetItemsAsync(CancellationToken Token) {
        return Cache;
    }
}
