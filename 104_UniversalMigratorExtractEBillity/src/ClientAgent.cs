/*
 * Turns each client CSV row into contact-related packet frames: a contact, an email address, a
 * postal address and three phone entries, with each packet type controlled by its own include
 * switch. GetItemsAsync supplies rows from the injected ClientCsvQuery, and ConvertItemAsync
 * yields frames for each row lazily. Every child packet gets its id by combining the contact id
 * with a subject label, and it points back to the contact through a polymorphic parent reference.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EBillity.Agents;

internal class ClientAgent : Agent<ClientCsv, Include_Any>
{
    /// <summary>
    /// Each include switch is checked separately in ConvertItemAsync, so turning one off drops only
    /// that packet type and the others are still produced.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    /// <summary>
    /// Rows come from this query unchanged, and GetItemsAsync returns it as the item sequence.
    /// </summary>
    public required ClientCsvQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientCsv Input, QueryExtractorInputContext InputContext)
    {
        // The contact id is derived once and reused as the contact's own id and as the seed and
        // parent for every child, so children stay linked to it even when the contact stage is
        // disabled.
        var ContactId = GetClientId(Input.Client_Id);
        var Parent = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // Only a client type equal to "CORPORATE", ignoring case, becomes Business; null or
            // any other value falls back to Person.
            var Kind = Input.ClientType?.ToUpperInvariant() is "CORPORATE" ? ContactPacketKind.Business : ContactPacketKind.Person;

            // IsActive 1 maps to Active and every other value, 0 included, to Deleted; the
            // serialized row is kept as the packet's source content. Unlike the child packets,
            // this frame uses Create rather than CreateIfValid.
            var ValueFrame = new Frame<ContactPacket>
            {
                Original =
                {
                    Status = Input.IsActive is 1 ? PacketStatus.Active : PacketStatus.Deleted,
                    Id = ContactId,
                    Kind = Kind,
                    ReferenceCode = Input.CustomClient_Id.Coalesce(),
                    FullName = Input.ClientName.Coalesce(),
                    FirstName = Input.FirstName.Coalesce(),
                    MiddleName = Input.MiddleName.Coalesce(),
                    LastName = Input.LastName.Coalesce(),
                    Created = { At = Input.InsertedDate },
                    Updated = { At = Input.UpdatedDate },
                },
                Source = { Content = Serialize(Input) },
            }
            .Create();

            yield return ValueFrame;
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            (string Subject, string? Input, AddressPacketLocation Location, int Order)[] Values =
            [
                ("Email", Input.Email, AddressPacketLocation.Home, 1),
            ];

            // Each entry's id is the aggregate of the contact id and its subject, for example
            // (ContactId, "Email"), so subjects must stay distinct within a contact.
            foreach (var (Subject, Value, Location, Order) in Values)
            {
                var ValueFrame = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, Subject),
                        DisplayOrder = Order,
                        Subject = Subject,
                        Location = Location,
                        Value = Value.Coalesce(),
                        Parent = PolymorphicIds.From(ContactId, Parent),
                    },
                }
                .CreateIfValid();

                yield return ValueFrame;
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            (string Subject, string? AddressLine1, string? AddressLine2, string? City, string? State, string? PostalCode, string? CountryName, (AddressPacketLocation Location, int Order))[] Values =
            [
                ("Address", Input.AddressLine1, Input.AddressLine2, Input.City, Input.State, Input.PostalCode, Input.CountryName, (AddressPacketLocation.Home, 1)),
            ];

            foreach (var (Subject, Street1, Street2, City, Region, PostalCode, Country, (Location, Order)) in Values)
            {
                // Both street lines go through WithStreets instead of named fields; State is
                // stored as Region.
                var ValueFrame = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, Subject),
                        DisplayOrder = Order,
                        Subject = Subject,
                        Location = Location,
                        City = City.Coalesce(),
                        Region = Region.Coalesce(),
                        PostalCode = PostalCode.Coalesce(),
                        Country = Country.Coalesce(),
                        Parent = PolymorphicIds.From(ContactId, Parent),
                    },
                }
                .WithStreets([
                    Street1, 
                    Street2]).CreateIfValid();

                yield return ValueFrame;
            }
        }

        // Phone and Fax share the Work location and differ only by subject and kind, while Mobile
        // uses the Mobile location. All three entries have display order 1, and each subject
        // yields its own aggregate id.
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            (string Subject, string? Input, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int Order)[] Values =
            [
                ("Phone", Input.Phone, AddressPacketLocation.Work, PhoneAddressPacketKind.Voice, 1),
                ("Mobile", Input.Mobile, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Voice, 1),
                ("Fax", Input.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1),
            ];

            foreach (var (Subject, Value, Location, Kind, Order) in Values)
            {
                var ValueFrame = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, Subject),
                        Kind = Kind,
                        DisplayOrder = Order,
                        Subject = Subject,
                        Location = Location,
                        PhoneNumber = Value.Coalesce(),
                        Parent = PolymorphicIds.From(ContactId, Parent),
                    },
                }
                .CreateIfValid();

                yield return ValueFrame;
            }
        }
    }

    /// <summary>
    /// The cancellation token is not used here; the query object itself is enumerated as the
    /// asynchronous source.
    /// </summary>
    protected override IAsyncEnumerable<ClientCsv> GetItemsAsync(CancellationToken Token) => Cache;
}
