/*
 * Turns each account record from Cache into a stream of frames: a ContactPacket of Kind
 * Organization for the account itself, followed by child packets for its email addresses, phone
 * numbers, postal addresses, web addresses, a social alias, a description note and a link to its
 * primary contact. GetItemsAsync supplies the records, and ConvertItemAsync maps one record at a
 * time, yielding frames as the caller pulls them. Each group is gated by its own required Include_
 * setting, so any group can be turned off without affecting the others. Child packets point back
 * to the account through its Id and the ContactPacket table, and build their own Id from that same
 * Id and a per-slot Subject.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dynamics.Caching;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dynamics.Agents
{
    /// <summary>
    /// Maps AccountJson records to frames; the per-group switches are the required properties
    /// below, each checked with IsEnabled before its group is produced.
    /// </summary>
    internal class AccountAgent : Agent<AccountJson, Include_Any>
    {
        /// <summary>
        /// Each switch must be supplied at initialization and can be read only by this class and
        /// its subclasses.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        public required Include_ContactNote Include_ContactNote { protected get; init; }
        public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
        /// <summary>
        /// Record source for GetItemsAsync, which hands it back as an
        /// IAsyncEnumerable&lt;AccountJson&gt;; being init-only, it stays the same for the agent's
        /// lifetime.
        /// </summary>
        public required AccountQuery Cache { protected get; init; }

        /// <summary>
        /// Produces every frame for one account as an async stream; nothing in the body awaits. The
        /// output order is fixed: contact, emails, phones, postal, web, social, note, related
        /// contact.
        /// </summary>
        protected override async IAsyncEnumerable<object?> ConvertItemAsync(AccountJson Input, QueryExtractorInputContext InputContext)
        {
            var Id = Input.Id ?? FA.ContactExtensions_EntityKind.Employee;
            // Every child packet's Parent pairs this table with Id, tying it to the contact frame
            // emitted below; the link is set even when Include_Contact is off.
            var ParentType = MigrationDbContextTables.ContactPacket;

            // Only the account's own frame is finished with WithMeta and Create; every child frame
            // below ends with CreateIfValid instead.
            if (Include_Contact.IsEnabled())
            {
                // Source keeps the Serialize output of the whole input and the GetViewUrl link,
                // which no child packet carries.
                yield return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id = Id,

                        Kind = ContactPacketKind.Organization,

                        FullName = FA.StringExtensions.Coalesce(Input.Name)
                    },
                    Source =
                    {
                        Content = Serialize(Input),

                        View_Url = GetViewUrl(Input)
                    }
                }.WithMeta(Input).Create();
            }

            if (Include_ContactEmailAddress.IsEnabled())
            {
                // Three fixed slots map EmailAddress1 to 3 onto DisplayOrder 1 to 3, all with
                // Location Work; the loop does not skip empty addresses itself, so every slot
                // reaches CreateIfValid.
                foreach (var (Subject, Value, Location, DisplayOrder) in new[]
                {
                    (FA.ContactEmailAddresses.Primary, Input.EmailAddress1, AddressPacketLocation.Work, 1),
                    (FA.ContactEmailAddresses.Secondary, Input.EmailAddress2, AddressPacketLocation.Work, 2),
                    (FA.ContactEmailAddresses.Tertiary, Input.EmailAddress3, AddressPacketLocation.Work, 3),
                })
                {
                    // Id is built by Frame.AggregateId from the account Id and the slot's Subject.
                    yield return new Frame<EmailAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Subject),

                            DisplayOrder = DisplayOrder,

                            Subject = Subject,

                            Location = Location,

                            Value = FA.StringExtensions.Coalesce(Value),

                            Parent = PolymorphicIds.From(Id, ParentType)
                        }
                    }.CreateIfValid();
                }
            }

            if (Include_ContactPhoneNumber.IsEnabled())
            {
                // DisplayOrder groups the twelve numbers: the four account-level ones (three
                // telephones and the fax) share 0 with Location Work, while Address1's fax and
                // telephones take 10 to 13 and Address2's take 20 to 23, both with Location Other.
                // For example, Address2_Telephone2 gets 22, which is higher than every Address1
                // number.
                foreach (var (Subject, PhoneNumber, Location, Kind, DisplayOrder) in new[]
                {
                    (FA.ContactPhoneAddresses.Primary, Input.Telephone1, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 0),
                    (FA.ContactPhoneAddresses.Secondary, Input.Telephone2, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 0),
                    (FA.ContactPhoneAddresses.Tertiary, Input.Telephone3, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 0),
                    (FA.ContactPhoneAddresses.Fax, Input.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 0),

                    (FA.ContactPhoneAddresses.Address1_Fax, Input.Address1_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 10),
                    (FA.ContactPhoneAddresses.Address2_Fax, Input.Address2_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 20),

                    (FA.ContactPhoneAddresses.Address1_Telephone1, Input.Address1_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 11),
                    (FA.ContactPhoneAddresses.Address1_Telephone2, Input.Address1_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 12),
                    (FA.ContactPhoneAddresses.Address1_Telephone3, Input.Address1_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 13),

                    (FA.ContactPhoneAddresses.Address2_Telephone1, Input.Address2_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 21),
                    (FA.ContactPhoneAddresses.Address2_Telephone2, Input.Address2_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 22),
                    (FA.ContactPhoneAddresses.Address2_Telephone3, Input.Address2_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 23),
                })
                {
                    // Kind separates Phone from Fax on the same packet type, which lets telephones
                    // and faxes share this one loop.
                    yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Subject),

                            Kind = Kind,

                            DisplayOrder = DisplayOrder,

                            Subject = Subject,

                            Location = Location,

                            PhoneNumber = FA.StringExtensions.Coalesce(PhoneNumber),

                            Parent = PolymorphicIds.From(Id, ParentType)
                        }
                    }.CreateIfValid();
                }
            }

            if (Include_ContactPostalAddress.IsEnabled())
            {
                // Each row carries the city-to-country fields as a nested tuple that is
                // deconstructed in place; the explicit array type gives every field a nullable
                // string type. Address1 gets DisplayOrder 1 and Address2 gets 2, both with
                // Location Work.
                foreach (var (Subject, Location, DisplayOrder, Id2, Street1, Street2, Street3, (City, Region, County, PostalCode, Country)) in new (string? Subject, AddressPacketLocation Location, int DisplayOrder, string? Id2, string? Street1, string? Street2, string? Street3, (string? City, string? Region, string? County, string? PostalCode, string? Country))[]
                {
                    (FA.ContactPostalAddresses.Address1, AddressPacketLocation.Work, 1, Input.Address1_AddressId, Input.Address1_Line1, Input.Address1_Line2, Input.Address1_Line3, (Input.Address1_City, Input.Address1_StateOrProvince, Input.Address1_County, Input.Address1_PostalCode, Input.Address1_Country)),
                    (FA.ContactPostalAddresses.Address2, AddressPacketLocation.Work, 2, Input.Address2_AddressId, Input.Address2_Line1, Input.Address2_Line2, Input.Address2_Line3, (Input.Address2_City, Input.Address2_StateOrProvince, Input.Address2_County, Input.Address2_PostalCode, Input.Address2_Country)),
                })
                {
                    // Street lines are not set in Original; all three lines go to WithStreets as
                    // one array before CreateIfValid.
                    yield return new Frame<PostalAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Subject),

                            DisplayOrder = DisplayOrder,

                            Subject = Subject,

                            Location = Location,

                            City = FA.StringExtensions.Coalesce(City),
                            Region = FA.StringExtensions.Coalesce(Region),
                            PostalCode = FA.StringExtensions.Coalesce(PostalCode),
                            County = FA.StringExtensions.Coalesce(County),
                            Country = FA.StringExtensions.Coalesce(Country),

                            Parent = PolymorphicIds.From(Id, ParentType)
                        }
                    }.WithStreets(new[] { Street1, Street2, Street3 }).CreateIfValid();
                }
            }

            if (Include_ContactWebAddress.IsEnabled())
            {
                // WebSiteUrl and FtpSiteUrl both get DisplayOrder 1 but differ in Location, Work
                // versus Other.
                foreach (var (Subject, Value, Location, DisplayOrder) in new[]
                {
                    (FA.ContactWebAddresses.Primary, Input.WebSiteUrl, AddressPacketLocation.Work, 1),
                    (FA.ContactWebAddresses.Secondary, Input.FtpSiteUrl, AddressPacketLocation.Other, 1),
                })
                {
                    yield return new Frame<WebAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Subject),

                            DisplayOrder = DisplayOrder,

                            Subject = Subject,

                            Location = Location,

                            Value = FA.StringExtensions.Coalesce(Value),

                            Parent = PolymorphicIds.From(Id, ParentType)
                        }
                    }.CreateIfValid();
                }
            }

            if (Include_ContactSocialAddress.IsEnabled())
            {
                // A one-row table keeps the same loop shape as the other groups; Platform comes
                // from the table rather than from the input.
                foreach (var (Subject, Platform, Alias) in new[]
                {
                    (FA.ContactSocialAddresses.Twitter_Primary, FA.SocialPlatforms.Twitter, Input.PrimaryTwitterId),
                })
                {
                    // Unlike the other address packets, this one sets no Subject, Location or
                    // DisplayOrder; Subject only feeds the Id.
                    yield return new Frame<SocialAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Subject),

                            Alias = FA.StringExtensions.Coalesce(Alias),

                            Platform = Platform,

                            Parent = PolymorphicIds.From(Id, ParentType)
                        }
                    }.CreateIfValid();
                }
            }

            if (Include_ContactNote.IsEnabled())
            {
                // The single row pairs the note Subject with the account's Description field.
                foreach (var (Subject, Description) in new[]
                {
                    (FA.ContactNotes.Description, Input.Description),
                })
                {
                    // Description is built by TextMember.FromText rather than by the Coalesce call
                    // used for the other text fields.
                    yield return new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Subject),

                            Description = TextMember.FromText(Description),

                            Parent = PolymorphicIds.From(Id, ParentType)
                        }
                    }.CreateIfValid();
                }
            }

            // When this switch is on, one relationship packet is emitted per account.
            if (Include_ContactRelatedContact.IsEnabled())
            {
                // Unlike the other groups, this packet has no Parent built with PolymorphicIds;
                // both ends are written out as ContactPacket references, with PrimaryContact_Id on
                // one end and the account Id on the other.
                foreach (var (Subject, ParentId, ParentKind, ParentRole, ChildId, ChildKind, ChildRole) in new[]
                {
                    (FA.ContactRelatedContacts.ContactPersonnel, Input.PrimaryContact_Id, ContactRelatedEntityPacketKind.Employee, FA.ContactExtensions_EntityKind.Employee, Id, ContactRelatedEntityPacketKind.Employer, ContactRelatedEntityPacketKind.Employer),
                })
                {
                    // The account is the child here, with Kind Employer, and the primary contact
                    // is the parent, with Kind Employee; each side's role is its own kind.
                    // Swapping the two sides reverses the direction of the relationship.
                    yield return new Frame<ContactRelatedEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Subject),

                            Parent =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = FA.StringExtensions.Coalesce(ParentId),
                                Kind = FA.StringExtensions.Coalesce(ParentKind),
                                Role = FA.StringExtensions.Coalesce(ParentRole)
                            },
                            Child =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = FA.StringExtensions.Coalesce(ChildId),
                                Kind = FA.StringExtensions.Coalesce(ChildKind),
                                Role = FA.StringExtensions.Coalesce(ChildRole)
                            }
                        }
                    }.CreateIfValid();
                }
            }
        }

        /// <summary>
        /// Hands back the Cache object itself; no filtering or ordering is applied here.
        /// </summary>
        protected override IAsyncEnumerable<AccountJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
