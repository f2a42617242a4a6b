/*
 * Converts each cached client record into migration frames: a person contact, one postal address,
 * three phone slots, one email address and a contact-category link. GetItemsAsync streams the
 * records from Cache, and ConvertItemAsync yields frames per record, with each section gated by
 * its own include toggle. Every child frame builds its id from ContactId and points back to the
 * contact as its parent, so the id computed once at the top ties the output together. Child frames
 * finish with CreateIfValid, while the contact and category frames finish with Create.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents
{
    internal class ContactAgent_Client : Agent<Contact_Client, Include_Any>
    {
        /// <summary>
        /// Each include toggle is checked once per record with IsEnabled(false); a disabled toggle
        /// skips only its own section, and the other sections still run.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

        /// <summary>
        /// Supplies the input records; GetItemsAsync returns it directly as the item stream.
        /// </summary>
        public required Contact_ClientCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact_Client Input, QueryExtractorInputContext InputContext)
        {
            // ContactId serves as the contact frame's Id, the root of every child aggregate id,
            // and the participant id in the category link.
            string ContactId = GetContactId_Client(Input.Id);

            // Paired with ContactId through PolymorphicIds.From, this table name forms the Parent
            // of every address, phone and email frame.
            string? ContactType = MigrationDbContextTables.ContactPacket;

            // The update time is converted to TargetTimeZone before it is stored.
            if (Include_Contact.IsEnabled(false))
                yield return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id = ContactId,
                        Kind = ContactPacketKind.Person,
                        FullName = Input.FullName,
                        Prefix = Input.Prefix,
                        FirstName = Input.FirstName,
                        MiddleName = Input.MiddleName,
                        LastName = Input.LastName,
                        Suffix = Input.Suffix,
                        Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
                    }
                }.Create();

            if (Include_ContactPostalAddress.IsEnabled(false))
                foreach (var T in new[]
                {
                    (Addr_Loc: AddressSubjects.Primary, Addr_Subject: Addresses.Alternate, Addr_Location: AddressPacketLocation.EntityHome, Addr_DisplayOrder: 1, Addr_Line1: Input.Address_Line1, Addr_Line2: Input.Address_Line2, Addr_City: Input.Address_City, Addr_Region: Input.Address_Region, Addr_PostalCode: Input.Address_PostalCode),
                })
                    yield return new Frame<PostalAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, T.Addr_Loc),
                            DisplayOrder = T.Addr_DisplayOrder,
                            Subject = T.Addr_Subject,
                            Location = T.Addr_Location,
                            IsPrimary = true,
                            City = T.Addr_City,
                            Region = T.Addr_Region,
                            PostalCode = T.Addr_PostalCode,
                            Parent = PolymorphicIds.From(ContactId, ContactType)
                        }
                    }.WithStreets(new[] { T.Addr_Line1, T.Addr_Line2 }).CreateIfValid();

            // Three fixed slots give ids from ContactId plus Primary, AuthorizedRepresentative and
            // Secondary, so the ids differ per slot, and display orders run 1 to 3. The raw phone
            // type string is stored as Subject and parsed twice: into Kind with Any as the
            // fallback, and into Location with EntityHome as the fallback.
            if (Include_ContactPhoneNumber.IsEnabled(false))
                foreach (var PhoneNumberHeaderGroup in new[]
                {
                    (Subject: AddressSubjects.Primary, Addr_DisplayOrder: 1, PhoneType: Input.Phone1_Type, Number: Input.Phone1, Extension: Input.Phone1_Ext),
                    (Subject: AddressSubjects.AuthorizedRepresentative, Addr_DisplayOrder: 2, PhoneType: Input.Phone2_Type, Number: Input.Phone2, Extension: Input.Phone2_Ext),
                    (Subject: AddressSubjects.Secondary, Addr_DisplayOrder: 3, PhoneType: Input.Phone3_Type, Number: Input.Phone3, Extension: Input.Phone3_Ext)
                })
                    yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, PhoneNumberHeaderGroup.Subject),
                            Kind = PhoneAddressPacketKinds.Parse(PhoneNumberHeaderGroup.PhoneType, PhoneAddressPacketKind.Any),
                            DisplayOrder = PhoneNumberHeaderGroup.Addr_DisplayOrder,
                            Subject = PhoneNumberHeaderGroup.PhoneType,
                            Location = AddressPacketLocations.Parse(PhoneNumberHeaderGroup.PhoneType, AddressPacketLocation.EntityHome),
                            PhoneNumber = PhoneNumberHeaderGroup.Number,
                            Extension = PhoneNumberHeaderGroup.Extension,
                            Parent = PolymorphicIds.From(ContactId, ContactType)
                        }
                    }.CreateIfValid();

            // One email per client, with an id from ContactId and AddressSubjects.Primary and a
            // fixed EntityHome location.
            if (Include_ContactEmailAddress.IsEnabled(false))
                foreach (var T in new[]
                {
                    (Subject: AddressSubjects.Primary, Location: AddressPacketLocation.EntityHome, DisplayOrder: 1, Addr: Input.Email)
                })
                    yield return new Frame<EmailAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, T.Subject),
                            DisplayOrder = T.DisplayOrder,
                            Location = T.Location,
                            Value = T.Addr,
                            Parent = PolymorphicIds.From(ContactId, ContactType)
                        }
                    }.CreateIfValid();

            // Concatenating with "" turns Input.Type into the category id string. The participant
            // names this contact by table and ContactId, the same id the frame itself uses.
            if (Include_ContactCategoryParticipatingContact.IsEnabled(false))
                yield return new Frame<ContactCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = ContactId,
                        ContactCategory = { Id = Input.Type + "" },
                        Participant = { Type = MigrationDbContextTables.ContactPacket, Id = ContactId }
                    }
                }.Create();
        }



        /// <summary>
        /// Cache is returned as the async sequence itself, so records are enumerated straight from
        /// it.
        /// </summary>
        protected override IAsyncEnumerable<Contact_Client> GetItemsAsync(CancellationToken Token)
            => Cache;
    }
}
