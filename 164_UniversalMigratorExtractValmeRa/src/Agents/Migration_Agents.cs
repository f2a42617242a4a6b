/*
 * Turns legacy client records and shared notes into migration packets. ClientAgent reads each
 * ClientMatter from its cache and yields a contact packet, then phone, email, web, postal and
 * category-membership packets, with each group gated by its own include setting. Every one of
 * those packets points back to the contact through the client id. CommonNoteAgent resolves a
 * note's parent to a target table and id, then yields a note packet when either the contact-note
 * or matter-note setting accepts that table. Both agents produce packets lazily as an async
 * stream, so nothing is built until the caller enumerates it.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents
{
    /// <summary>
    /// Agent for processing legacy valmera client records.
    /// </summary>
    class ClientAgent : Agent<ClientMatter, Include_Any>
    {
        /// <summary>
        /// Each include setting decides, per record, whether ConvertItemAsync emits its group of
        /// packets.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

        /// <summary>
        /// Looked up with the record's category reference to find the target category id for the
        /// participation packet.
        /// </summary>
        public required ContactCategoryMajorClientCache_ByReferenceCode ContactCategories { protected get; init; }
        /// <summary>
        /// Source of the records this agent converts.
        /// </summary>
        public required ClientCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientMatter Input, QueryExtractorInputContext InputContext)
        {
            // The derived id is the contact's own id, and it is also the parent or id prefix of
            // every other packet built from this record.
            string? ClientId = Get_ClientId(Input.ClientReferenceCode);

            string ContactPacketTable = MigrationDbContextTables.ContactPacket;

            if (Include_Contact.IsEnabled(false))
            {
                // Only the name parts are kept from this parse, because the next line overwrites
                // the parsed kind.
                ContactPacket.ParsePersonName(Input.ClientName, out var ContactPacketKind, out string? Prefix, out string? FirstName, out string? MiddleName, out string? LastName, out string? Suffix);

                // The record's company flag takes precedence over whatever kind the name parser
                // produced.
                ContactPacketKind = Input.IsCompany ? ContactPacketKind.Company : ContactPacketKind.Individual;

                yield return new Frame<ContactPacket>()
                {
                    Original = {
                        Id = ClientId!,
                        Kind = ContactPacketKind,
                        ReferenceCode = Input.ClientReferenceCode,

                        FullName = Input.ClientName,
                        Prefix = Prefix,
                        FirstName = FirstName,
                        MiddleName = MiddleName,
                        LastName = LastName,
                        Suffix = Suffix,
                    },
                }.Create();
            }

            if (Include_ContactPhoneNumber.IsEnabled(false))
            {
                // Five fixed phone slots are walked in order. The sequence keeps their ids
                // distinct, so the mobile number gets PrefixId(ClientId, 3) and the fax gets
                // PrefixId(ClientId, 5). The fax shares the Work location with the work phones and
                // differs from them only by Kind.
                foreach (var (PhoneNumber, Extension, Location, Kind, Sequence) in new[] {
                    (Input.PhoneWork_1, Input.PhoneWork_1_Extension, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
                    (Input.PhoneWork_2, Input.PhoneWork_2_Extension, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 2),
                    (Input.PhoneMobile, default, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 3),
                    (Input.PhoneHome, default, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 4),
                    (Input.PhoneFax, default, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 5),
                })
                {
                    string PhoneAddressId = Frame.PrefixId(ClientId!, Sequence);
                    yield return new Frame<PhoneAddressPacket>()
                    {
                        Original = {
                            Id = PhoneAddressId,
                            Kind = Kind,
                            Location = Location,
                            PhoneNumber = PhoneNumber,
                            Extension = Extension,
                            Parent = PolymorphicIds.From(ClientId!, ContactPacketTable),
                        },
                    }.CreateIfValid();
                }
            }

            if (Include_ContactEmailAddress.IsEnabled(false))
            {
                // Email and web packets reuse the unprefixed client id, since each record yields
                // at most one of each and they go to separate packet types.
                yield return new Frame<EmailAddressPacket>()
                {
                    Original = {
                        Id = ClientId!,
                        Value = Input.Email,

                        Parent = PolymorphicIds.From(ClientId!, ContactPacketTable),
                    },
                }.CreateIfValid();
            }

            if (Include_ContactWebAddress.IsEnabled(false))
            {
                yield return new Frame<WebAddressPacket>()
                {
                    Original = {
                        Id = ClientId!,
                        Value = Input.WebSite,

                        Parent = PolymorphicIds.From(ClientId!, ContactPacketTable),
                    },
                }.CreateIfValid();
            }

            if (Include_ContactPostalAddress.IsEnabled(false))
            {
                // The main address is primary with sequence 1 and the billing address is sequence
                // 2, so the two postal ids never collide.
                foreach (var (AddressStreet1, AddressStreet2, AddressCity, AddressRegion, AddressPostalCode, AddressCountry, IsPrimary, Sequence) in new[] {
                    (Input.MainStreet1, Input.MainStreet2, Input.MainStreet3, Input.MainRegion, Input.MainPostalCode, Input.MainCountry, true, 1),
                    (Input.BillingStreet1, Input.BillingStreet2, Input.BillingCity, Input.BillingRegion, Input.BillingPostalCode, Input.BillingCountry, false, 2),
                })
                {
                    string PostalAddressId = Frame.PrefixId(ClientId!, Sequence);
                    // WithStreets receives the two street lines apart from the frame's other
                    // address fields.
                    yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>()
                    {
                        Original = {
                            Id = PostalAddressId,
                            IsPrimary = IsPrimary,
                            City = AddressCity,
                            Region = AddressRegion,
                            PostalCode = AddressPostalCode,
                            Country = AddressCountry,
                            Parent = PolymorphicIds.From(ClientId!, ContactPacketTable),
                        },
                    }, [AddressStreet1, AddressStreet2])
                    .CreateIfValid();
                }
            }

            if (Include_ContactCategoryParticipatingContact.IsEnabled(false))
            {
                // Translates the record's category reference into the target category id through
                // the cache.
                string? ContactCategoryId = GetContactCategoryMajorClientId(ContactCategories, Input.ContactCategoryId);
                
                // The participation packet reuses the client id and names the contact table as the
                // participant's type, tying the client's contact to its category.
                yield return new Frame<ContactCategoryParticipatingEntityPacket>()
                {
                    Original = {
                        Id = ClientId!,
                        ContactCategory = { Id = ContactCategoryId! },
                        Participant = {
                            Type = ContactPacketTable,
                            Id = ClientId!,
                        },
                    },
                }.CreateIfValid();
            }
        }

        /// <summary>
        /// Records come straight from the client cache.
        /// </summary>
        protected override IAsyncEnumerable<ClientMatter> GetItemsAsync(System.Threading.CancellationToken Token) => Cache;
    }


    class CommonNoteAgent : Agent<CommonNote, Include_Any>
    {
        public required Include_ContactNote Include_ContactNote { protected get; init; }
        public required Include_MatterNote Include_MatterNote { protected get; init; }

        /// <summary>
        /// These caches resolve matter and vendor reference codes into target ids for note parents.
        /// </summary>
        public required ClientMatterCache_ByReferenceCode Matters { protected get; init; }
        public required VendorCache_ByReferenceCode Vendors { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(CommonNote Input, QueryExtractorInputContext InputContext)
        {
            // The parent type decides both the target table and the id. Contact parents resolve
            // their reference code through GetContactId, while matter and vendor parents go
            // through their caches. Vendor notes are attached to the contact table. Any other
            // parent type falls back to the contact table with the raw reference code as the id.
            string CommonNoteId = GetCommonNoteId(Input.Id)!;

            (string Table, string? Id) = Input.ParentType switch
            {
                CommonNoteParentType.Contact => (MigrationDbContextTables.ContactPacket, GetContactId(Input.ParentReferenceCode)),
                CommonNoteParentType.Matter => (MigrationDbContextTables.MatterPacket, GetMatterIdByReferenceCode(Matters, Input.ParentReferenceCode)),
                CommonNoteParentType.Vendor => (MigrationDbContextTables.ContactPacket, GetVendorId(Vendors, Input.ParentReferenceCode)),
                _ => (MigrationDbContextTables.ContactPacket, Input.ParentReferenceCode),
            };

            // The note is kept when either include setting accepts the resolved table, so notes
            // parented on the contact table and notes parented on the matter table are each
            // checked against both settings.
            if (Include_ContactNote.Includes_Parent(Table) || Include_MatterNote.Includes_Parent(Table))
            {
                // The note date is attached to the target time zone before it is stored.
                yield return new Frame<NotePacket>()
                {
                    Original = {
                        Id = CommonNoteId,
                        Description = TextMember.FromText(Input.Description),
                        Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                        Parent = PolymorphicIds.From(Id!, Table)
                    },
                }.CreateIfValid();
            }
        }
    }
}
