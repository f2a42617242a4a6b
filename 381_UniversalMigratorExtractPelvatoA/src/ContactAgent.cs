/*
 * Turns each contact record from a cached API query into a stream of migration packets: the
 * contact itself, employer links, phone numbers, postal addresses, email addresses, web addresses
 * and notes. GetItemsAsync exposes the cache as the item source, and ConvertItemAsync maps one
 * item at a time. Each packet group is produced only when its Include option is enabled in
 * FlagOptions. Child packet ids are aggregated from the contact id plus entity and slot keys, and
 * most child packets point back to the contact packet as their parent, so ids stay stable across
 * runs.
 */
using C;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents
{
    internal class ContactAgent : Agent<ContactItemJson, Include_Any>
    {
        /// <summary>
        /// Each Include property is checked with FlagOptions.IsEnabled before its packet group is
        /// built. They are required init properties, so all seven must be set when the agent is
        /// constructed.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactNote Include_ContactNote { protected get; init; }

        /// <summary>
        /// The cache is returned directly as the item sequence, so it must itself be an
        /// IAsyncEnumerable of ContactItemJson.
        /// </summary>
        public required ContactItemApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactItemJson Input, QueryExtractorInputContext InputContext)
        {
            // When Id is null this falls back to NulL.StringValue. The value is still used as the
            // contact id, as the first part of every child id, and as the parent id.
            string primaryId = Input.Id ?? NulL.StringValue;
            // This is used as the parent table name in PolymorphicIds.From for phone, postal,
            // email, web and note packets.
            string nodeTableName = MigrationDbContextTables.ContactPacket;
            (string, ContactItemJsonEntity?)[] entityList = new (string, ContactItemJsonEntity?)[]
            {
                ("Person", Input.Person),
                ("Company", Input.Company),
                ("GroupOfPeople", Input.GroupOfPeople)
            }.Where(x => (x.Item2 != null)).ToArray();
            // entityList keeps only the non-null entities, in Person, Company, GroupOfPeople
            // order. A record with both Person and Company therefore produces two sets of phone,
            // address, email, web and note packets, keyed "Person" and "Company". Every packet
            // from this record shares this status: a removed record still yields packets, but they
            // are marked Deleted.
            PacketStatus status = Input.Removed ? PacketStatus.Deleted : PacketStatus.Normal;

            if (FlagOptions.IsEnabled(Include_Contact))
            {
                string fullName = Input.EntityName ?? NulL.StringValue;
                string prefix = Input.Person?.Title ?? NulL.StringValue;
                string first = Input.Person?.FirstName ?? NulL.StringValue;
                string middle = Input.Person?.MiddleName ?? NulL.StringValue;
                string last = Input.Person?.LastName ?? NulL.StringValue;
                string suffix = Input.Person?.NameSuffix ?? NulL.StringValue;
                // Person takes precedence, and GroupOfPeople is mapped to Company, not to its own
                // kind. A record with only GroupOfPeople gets kind Company. A record with none of
                // the three gets Unspecified.
                ContactPacketKind kind = (Input.Person != null ? ContactPacketKind.Person : (Input.Company != null ? ContactPacketKind.Company : (Input.GroupOfPeople != null ? ContactPacketKind.Company : ContactPacketKind.Unspecified)));
                // The contact packet uses Create rather than CreateIfValid. Its source keeps the
                // whole serialized input and the view URL, and the name parts come only from
                // Person, so Company and group contacts rely on FullName.
                var item = new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Status = status,
                        Id = primaryId,
                        Kind = kind,
                        FullName = fullName,
                        Prefix = prefix,
                        FirstName = first,
                        MiddleName = middle,
                        LastName = last,
                        Suffix = suffix
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input)
                    }
                }.Create();

                yield return item;
            }

            if (FlagOptions.IsEnabled(Include_ContactRelatedContact))
            {
                // EmptyIfNull makes a missing Person or a null association list yield no links.
                // Each association links the organization as employer (parent) and this contact as
                // employee (child).
                foreach (var x in (Input.Person?.AssosciatedOrganizations).EmptyIfNull())
                {
                    string organizationId = x.OrganizationId ?? NulL.StringValue;
                    string businessRole = x.BusinessRole ?? NulL.StringValue;
                    // The id combines contact id, organization id and role. The same organization
                    // listed with two roles therefore gives two separate packets.
                    var item = new Frame<ContactRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Status = status,
                            Id = Frame.AggregateId(primaryId, organizationId, businessRole),
                            Parent =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = organizationId,
                                Kind = ContactRelatedEntityPacketKind.Employer,
                            },
                            Child =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = primaryId,
                                Kind = ContactRelatedEntityPacketKind.Employee,
                                Role = businessRole
                            }
                        }
                    }.CreateIfValid();

                    yield return item;
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
            {
                // Every entity gets all four fixed phone slots, even when a slot's PhoneJson is
                // null. Whether such a packet is kept is left to CreateIfValid.
                foreach (var (key, x) in entityList)
                {
                    (string, PhoneJson?, AddressPacketLocation, PhoneAddressPacketKind, int)[] multi = new (string, PhoneJson?, AddressPacketLocation, PhoneAddressPacketKind, int)[]
                    {
                        ("Phone", x?.Phone, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
                        ("Phone2", x?.Phone2, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 2),
                        ("Cell", x?.Cell, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 1),
                        ("Fax", x?.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1)
                    };
                    // Display order separates the two work phones: Phone is 1 and Phone2 is 2.
                    // Cell and Fax each get 1 within their own location or kind. A Person's second
                    // phone gets id parts (primaryId, "Person", "Phone2").
                    foreach ((string sub, PhoneJson? y, AddressPacketLocation location, PhoneAddressPacketKind kind, int order) in multi)
                    {
                        // PhoneNumber drops blank parts before JoinDash. Area code "555" with
                        // local number "1234" gives two parts, while a missing area code leaves
                        // only the local number.
                        var item = new Frame<PhoneAddressPacket>()
                        {
                            Original =
                            {
                                Status = status,
                                Id = Frame.AggregateId(primaryId, key, sub),
                                Kind = kind,
                                DisplayOrder = order,
                                Location = location,
                                PhoneNumber = (new[] { y?.AreaCode, y?.LocalNumber }).WhereIsNotBlank().JoinDash(),
                                Extension = y?.Extension ?? NulL.StringValue,
                                Parent = PolymorphicIds.From(primaryId, nodeTableName)
                            }
                        }.CreateIfValid();
                        yield return item;
                    }
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            {
                foreach ((string, ContactItemJsonEntity?) x in entityList)
                {
                    string key = x.Item1;
                    ContactItemJsonEntity? value = x.Item2;
                    var multi = new (string, string, ContactItemJsonMailingAddress?, AddressPacketLocation, int, bool)[]
                    {
                        ("MailingAddress", "Mailing", value?.MailingAddress, AddressPacketLocation.Archive, 1, true),
                        ("Residential", "Residential", value?.ResidentialAddress, AddressPacketLocation.Personal, 1, false),
                        ("BusinessAddress", "Business", value?.BusinessAddress, AddressPacketLocation.Work, 1, false),
                        ("RegisterAddress", "Register", value?.RegisterAddress, AddressPacketLocation.Work, 2, false),
                        ("ForwardingAddress", "Forwarding", value?.ForwardingAddress, AddressPacketLocation.Archive, 5, false),
                        ("AdditionalAddress", "Additional", value?.AdditionalAddress, AddressPacketLocation.Archive, 9, false)
                    };

                    // Six fixed address slots per entity. Only MailingAddress is flagged primary,
                    // and display orders are fixed per slot (Register 2, Forwarding 5, Additional
                    // 9), so slots sharing a location stay ordered.
                    foreach ((string sub, string subject, ContactItemJsonMailingAddress? y, AddressPacketLocation location, int order, bool isPrimary) in multi)
                    {
                        // The frame is not created yet, because street lines are added by
                        // WithStreets first. The source stores only this address, serialized, not
                        // the whole record.
                        var frame = new Frame<PostalAddressPacket>()
                        {
                            Original =
                            {
                                Status = status,
                                Id = Frame.AggregateId(primaryId, key, sub),
                                DisplayOrder = order,
                                Subject = subject,
                                Location = location,
                                IsPrimary = isPrimary,
                                City = y?.City ?? NulL.StringValue,
                                Region = y?.State ?? NulL.StringValue,
                                PostalCode = y?.ZipCode ?? NulL.StringValue,
                                Country = y?.Country ?? NulL.StringValue,
                                Parent = PolymorphicIds.From(primaryId, nodeTableName)
                            },
                            Source =
                            {
                                Content = Serialize(y)
                            }
                        };

                        // Both address lines are passed, with null lines replaced by
                        // NulL.StringValue, and the result goes through CreateIfValid.
                        var item = PostalAddressPackets.WithStreets(frame, [y?.AddressLine1 ?? NulL.StringValue, y?.AddressLine2 ?? NulL.StringValue]).CreateIfValid();
                        yield return item;
                    }
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
            {
                foreach ((string, ContactItemJsonEntity?) x in entityList)
                {
                    string key = x.Item1;
                    ContactItemJsonEntity? entity = x.Item2;
                    // There is one email per entity, with an id built from the contact id and
                    // entity key only, so Person and Company emails on one record get distinct
                    // ids.
                    var item = new Frame<EmailAddressPacket>()
                    {
                        Original =
                        {
                            Status = status,
                            Id = Frame.AggregateId(primaryId, key),
                            Value = entity?.Email ?? NulL.StringValue,
                            Parent = PolymorphicIds.From(primaryId, nodeTableName)
                        }
                    }.CreateIfValid();
                    yield return item;
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactWebAddress))
            {
                foreach ((string, ContactItemJsonEntity?) x in entityList)
                {
                    string key = x.Item1;
                    ContactItemJsonEntity? entity = x.Item2;
                    // This follows the same pattern as email, one website per entity. A null
                    // Website falls back to NulL.StringValue, and CreateIfValid decides whether
                    // the packet is kept.
                    var item = new Frame<WebAddressPacket>()
                    {
                        Original =
                        {
                            Status = status,
                            Id = Frame.AggregateId(primaryId, key),
                            Value = entity?.Website ?? NulL.StringValue,
                            Parent = PolymorphicIds.From(primaryId, nodeTableName)
                        }
                    }.CreateIfValid();

                    yield return item;
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactNote))
            {
                foreach ((string, ContactItemJsonEntity?) x in entityList)
                {
                    string key = x.Item1;
                    ContactItemJsonEntity? entity = x.Item2;
                    // Notes go through TextMember.FromText, and a null Notes value is passed to it
                    // unchanged, with no NulL.StringValue fallback.
                    var item = new Frame<NotePacket>()
                    {
                        Original =
                        {
                            Status = status,
                            Id = Frame.AggregateId(primaryId, key),
                            Description = TextMember.FromText(entity?.Notes),
                            Parent = PolymorphicIds.From(primaryId, nodeTableName)
                        }
                    }.CreateIfValid();

                    yield return item;
                }
            }
        }

        /// <summary>
        /// The cache is returned as is; the token is not passed to it here.
        /// </summary>
        protected override IAsyncEnumerable<ContactItemJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
