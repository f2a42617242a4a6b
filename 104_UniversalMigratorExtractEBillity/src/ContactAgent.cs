/*
 * Turns each contact CSV row into a person contact packet plus child email, postal address and
 * phone packets, each group emitted only when its own include setting is enabled. Rows come from
 * the injected ContactCsvQuery, which GetItemsAsync returns as the item stream. ConvertItemAsync
 * turns one row into frames, yielded lazily as an async sequence. Every child packet gets an id
 * built from the contact id and its subject, and points back to the contact through a parent id.
 * Because of that, children still reference the contact even when the contact packet itself is
 * switched off.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EBillity.Agents
{
    internal class ContactAgent : Agent<ContactCsv, Include_Any>
    {
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        /// <summary>
        /// Source of the rows that GetItemsAsync hands out.
        /// </summary>
        public required ContactCsvQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCsv Input, QueryExtractorInputContext InputContext)
        {
            // This contact id is reused as the contact packet id, in every child id and in every
            // child's parent reference, so all packets from one row share it.
            string ContactId = GetContactId(Input.Contact_Id);
            // The table name serves as the kind half of each child's parent reference.
            string ContactKind = MigrationDbContextTables.ContactPacket;


            if (Include_Contact.IsEnabled())
            {
                var fr = new Frame<ContactPacket>();
                // Only an IsActive value of exactly 1 maps to Live; 0 or any other byte gives
                // Inactive.
                fr.Original.Status = Input.IsActive == 0x01 ? PacketStatus.Live : PacketStatus.Inactive;
                fr.Original.Id = ContactId;
                fr.Original.Kind = ContactPacketKind.Person;

                fr.Original.FirstName = Input.FirstName.Coalesce();
                fr.Original.MiddleName = Input.MiddleName.Coalesce();
                fr.Original.LastName = Input.LastName.Coalesce();
                fr.Original.Created.At = Input.InsertedDate;
                fr.Original.Updated.At = Input.UpdatedDate;

                // The whole source row is serialized and kept with the contact packet only; child
                // packets carry no source content.
                fr.Source.Content = Serialize(Input);
                yield return fr.Create();
            }


            if (Include_ContactEmailAddress.IsEnabled())
            {
                // Original

                foreach (var (Subject, Value, Location, Order) in new (string, string, AddressPacketLocation, int)[]
                {
                    (MigrationDbContextTables.EmailAddressPacket, Input.Email, AddressPacketLocation.Other, 1),
                })
                {
                    var fr = new Frame<EmailAddressPacket>();
                    // Combining the contact id with the subject keeps each child subject apart
                    // under the same contact.
                    fr.Original.Id = Frame.AggregateId(ContactId, Subject);
                    fr.Original.DisplayOrder = Order;
                    fr.Original.Subject = Subject;
                    fr.Original.Location = Location;
                    fr.Original.Value = Value.Coalesce();

                    fr.Original.Parent = PolymorphicIds.From(ContactId, ContactKind);
                    // Child packets go through CreateIfValid, while the contact packet uses
                    // Create.
                    yield return fr.CreateIfValid();

                }
            }

            if (Include_ContactPostalAddress.IsEnabled())
            {
                // Original
                foreach (var (Subject, Street1, Street2, City, Region, PostalCode, Country, (Location, Order)) in new (string, string, string, string, string, string, string, (AddressPacketLocation, int))[]
                {
                    (MigrationDbContextTables.PostalAddressPacket, Input.AddressLine1, Input.AddressLine2, Input.City, Input.State, Input.PostalCode, Input.CountryName,
                        ( AddressPacketLocation.Other , 1 )),
                })
                {
                    var fr = new Frame<PostalAddressPacket>();
                    fr.Original.Id = Frame.AggregateId(ContactId, Subject);
                    fr.Original.DisplayOrder = Order;
                    fr.Original.Subject = Subject;
                    fr.Original.Location = Location;
                    fr.Original.City = City.Coalesce();
                    fr.Original.Region = Region.Coalesce();
                    fr.Original.PostalCode = PostalCode.Coalesce();
                    fr.Original.Country = Country.Coalesce();

                    fr.Original.Parent = PolymorphicIds.From(ContactId, ContactKind);
                    // The two street lines are passed through WithStreets rather than set on
                    // Original like the other address fields.
                    yield return fr.
                    WithStreets(new[]{ Street1, Street2 }).CreateIfValid();
                }
            }

            if (Include_ContactPhoneNumber.IsEnabled())
            {
                // Original
                foreach (var (Subject, PhoneNumber, Location, Kind, Order) in new (string, string, AddressPacketLocation, PhoneAddressPacketKind, int)[] {
                    (MigrationDbContextTables.OfficePhonePacket , Input.OfficePhone, AddressPacketLocation.Office , PhoneAddressPacketKind.Landline , 1),
                    (MigrationDbContextTables.MobilePhonePacket , Input.Mobile , AddressPacketLocation.Mobile , PhoneAddressPacketKind.Landline , 1),
                    (MigrationDbContextTables.HomePhonePacket , Input.HomePhone , AddressPacketLocation.Home , PhoneAddressPacketKind.Landline , 1),
                    (MigrationDbContextTables.FaxPacket , Input.Fax , AddressPacketLocation.Office , PhoneAddressPacketKind.Fax , 1),
                })
                {
                    var fr = new Frame<PhoneAddressPacket>();
                    fr.Original.Id = Frame.AggregateId(ContactId, Subject);
                    fr.Original.Kind = Kind;
                    fr.Original.DisplayOrder = Order;
                    fr.Original.Subject = Subject;
                    fr.Original.Location = Location;
                    fr.Original.PhoneNumber = PhoneNumber.Coalesce();

                    fr.Original.Parent = PolymorphicIds.From(ContactId, ContactKind);
                    yield return fr.CreateIfValid();
                }
            }
        }



        /// <summary>
        /// Returns the injected query itself as the sequence of rows.
        /// </summary>
        protected override IAsyncEnumerable<ContactCsv> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
