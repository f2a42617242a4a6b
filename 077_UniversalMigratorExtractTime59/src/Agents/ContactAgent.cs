/*
 * Turns each legacy contact record into a stream of migration packets: the contact itself, an
 * optional point-of-contact person and the link between them, phone numbers, an email address, a
 * billing address and a category membership. GetItemsAsync supplies the records straight from the
 * CSV cache, and ConvertItemAsync maps one record to its packets. Each section runs only when its
 * Include_ switch is enabled. Every packet Id is built from the record's Id, and child packets
 * combine that Id with a subject name, so one record always produces the same set of Ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.Time59.Agents;

internal class ContactAgent : Agent<Contact, Include_Any>
{
    /// <summary>
    /// Creates distinct <see cref="ContactPacket"/>
    /// for:
    /// - <see cref="Contact.FullName"/>
    /// - <see cref="Contact.PointOfContact"/>
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    /// <summary>
    /// Gates the employer/employee link between the contact and its point of contact; it is checked
    /// only when PointOfContact is not blank.
    /// </summary>
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    /// <summary>
    /// The next four switches gate the phone, email, postal-address and category sections
    /// independently of each other.
    /// </summary>
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    /// <summary>
    /// Serves as the whole input sequence; GetItemsAsync returns it as-is.
    /// </summary>
    public required ContactCsvCache Cache { protected get; init; }


    /// <summary>
    /// Yields packets in a fixed order: contact, point of contact, relation, phones, email,
    /// address, category. The yield order follows the order of the sections below.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        #region Script
        // Root of every Id in this method; child Ids are aggregated from it so they stay unique
        // per record.
        string ContactPacketId = $"{Input.Id}";

        // Parent type used by the relation and by every address packet to point back at this
        // contact.
        string EntityTypeTable = MigrationDbContextTables.ContactPacket;

        #region Contact - <Company Name>
        if (Include_Contact.IsEnabled())
        {
            ContactPacketKind Kind;
            string Prefix;
            string FirstName;
            string MiddleName;
            string LastName;
            string Suffix;

            // ParseName fills Kind and the five name parts from the single FullName string; they
            // are all written to the packet below.
            ContactPacket.ParseName(Input.FullName, out Kind, out Prefix, out FirstName, out MiddleName, out LastName, out Suffix);

            Frame<ContactPacket> Create = new();
            // Inactive records are still emitted, marked Deleted rather than skipped.
            Create.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;
            Create.Original.Id = ContactPacketId;
            Create.Original.Kind = Kind;
            Create.Original.FullName = Input.FullName;
            Create.Original.Prefix = Prefix;
            Create.Original.FirstName = FirstName;
            Create.Original.MiddleName = MiddleName;
            Create.Original.LastName = LastName;
            Create.Original.Suffix = Suffix;
            // Only this primary packet carries the serialized source record.
            Create.Source.Content = Serialize(Input);

            // Uses Create, whereas the address and category sections below go through
            // CreateIfValid.
            yield return Create.Create();
        }
        #endregion
        #region Contact - <Point Of Contact>
        // Both the point-of-contact packet and its relation depend on this non-blank check.
        if (Input.PointOfContact.IsNotBlank())
        {
            // For example, Id 42 combined with the subject "PointOfContact" gives an Id distinct
            // from the contact packet "42".
            string ContactPacketId_PointOfContact = Frame.AggregateId(ContactPacketId, $"{nameof(Input.PointOfContact)}");

            // Reuses the contact switch, so turning it off suppresses both contact packets.
            if (Include_Contact.IsEnabled())
            {
                ContactPacketKind Kind;
                string Prefix;
                string FirstName;
                string MiddleName;
                string LastName;
                string Suffix;

                ContactPacket.ParseName(Input.PointOfContact, out Kind, out Prefix, out FirstName, out MiddleName, out LastName, out Suffix);

                Frame<ContactPacket> Create = new();
                // Status follows the owning record's IsActive flag.
                Create.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;
                Create.Original.Id = ContactPacketId_PointOfContact;
                Create.Original.Kind = Kind;
                Create.Original.FullName = Input.PointOfContact;
                Create.Original.Prefix = Prefix;
                Create.Original.FirstName = FirstName;
                Create.Original.MiddleName = MiddleName;
                Create.Original.LastName = LastName;
                Create.Original.Suffix = Suffix;

                yield return Create.Create();
            }


            // Links the record as Employer (parent) to the point-of-contact packet as Employee
            // (child).
            if (Include_ContactRelatedContact.IsEnabled())
            {
                Frame<ContactRelatedEntityPacket> Create = new();
                // The relation reuses the contact's Id, giving at most one such relation per
                // record.
                Create.Original.Id = ContactPacketId;

                Create.Original.Parent.Type = EntityTypeTable;
                Create.Original.Parent.Id = ContactPacketId;
                Create.Original.Parent.Kind = ContactRelatedEntityPacketKind.Employer;

                Create.Original.Child.Type = MigrationDbContextTables.ContactPacket;
                Create.Original.Child.Id = ContactPacketId_PointOfContact;
                Create.Original.Child.Kind = ContactRelatedEntityPacketKind.Employee;

                yield return Create.Create();
            }
        }
        #endregion
        #region PackBase.ContactPersonPhone
        // Three fixed slots. Cell maps to Other, and fax is a Work location with Fax kind; all use
        // DisplayOrder 1. Each slot's Id aggregates the contact Id with its property name, such as
        // "Phone_Work".
        if (Include_ContactPhoneNumber.IsEnabled())
            foreach ((string Subject, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int DisplayOrder, string PhoneNumber) in new (string, AddressPacketLocation, PhoneAddressPacketKind, int, string)[]
        {
            (nameof(Contact.Phone_Work), AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1, Input.Phone_Work),
            (nameof(Contact.Phone_Cell), AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, 1, Input.Phone_Cell),
            (nameof(Contact.Phone_Fax), AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1, Input.Phone_Fax)
        })
            {
                Frame<PhoneAddressPacket> Create = new();
                Create.Original.Id = Frame.AggregateId(ContactPacketId, Subject);
                Create.Original.Kind = Kind;
                Create.Original.DisplayOrder = DisplayOrder;
                Create.Original.Subject = Subject;
                Create.Original.Location = Location;
                Create.Original.PhoneNumber = PhoneNumber;

                // Ties the phone packet to the contact row in the contact table.
                Create.Original.Parent = PolymorphicIds.From(ContactPacketId, EntityTypeTable);

                yield return Create.CreateIfValid();
            }
        #endregion
        #region PackBase.ContactPersonMail
        // A single slot for the record's one Email value, placed at the Work location.
        if (Include_ContactEmailAddress.IsEnabled())
            foreach ((string Subject, AddressPacketLocation Location, int DisplayOrder, string Value) in new (string, AddressPacketLocation, int, string)[]
        {
            (nameof(Contact.Email), AddressPacketLocation.Work, 1, Input.Email)
        })
            {
                Frame<EmailAddressPacket> Create = new();
                Create.Original.Id = Frame.AggregateId(ContactPacketId, Subject);
                Create.Original.DisplayOrder = DisplayOrder;
                Create.Original.Subject = Subject;
                Create.Original.Location = Location;
                Create.Original.Value = Value;

                Create.Original.Parent = PolymorphicIds.From(ContactPacketId, EntityTypeTable);

                yield return Create.CreateIfValid();
            }
        #endregion
        #region PackBase.ContactPersonAddress
        // One billing address slot whose Id is keyed by the BillingAddress1_To1 property name.
        if (Include_ContactPostalAddress.IsEnabled())
            foreach ((string Subject, AddressPacketLocation Location, string To1, string To2, string Street1, string Street2, string City, (string Region, string PostalCode, string Country)) in new (string, AddressPacketLocation, string, string, string, string, string, (string, string, string))[]
        {
                (nameof(Contact.BillingAddress1_To1), AddressPacketLocation.Billing,
                 Input.BillingAddress1_To1, Input.BillingAddress1_To2, Input.BillingAddress1_Street1, Input.BillingAddress1_Street2, Input.BillingAddress1_City, (Input.BillingAddress1_Region, Input.BillingAddress1_PostalCode, Input.BillingAddress1_Country))
        })
            {
                Frame<PostalAddressPacket> Create = new();
                Create.Original.Id = Frame.AggregateId(ContactPacketId, Subject);
                Create.Original.Subject = Subject;
                Create.Original.Location = Location;

                // Blank parts are dropped before joining, so "Accounts" and "Payable" give
                // "Accounts Payable", while "Accounts" and a blank give "Accounts".
                Create.Original.AttentionTo = new string?[] { To1, To2 }.WhereIsNotBlank().JoinSpace();
                Create.Original.City = City;
                Create.Original.Region = Region;
                Create.Original.PostalCode = PostalCode;
                Create.Original.Country = Country;

                Create.Original.Parent = PolymorphicIds.From(ContactPacketId, EntityTypeTable);

                // Street lines are handed to WithStreets rather than set on the packet directly.
                yield return PostalAddressPackets.WithStreets(Create, [Street1, Street2]).CreateIfValid();
            }
        #endregion
        #region ContactCategoryParticipatingContact - <Group>
        // Records membership of the contact in the category named by its Group value.
        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            Frame<ContactCategoryParticipatingEntityPacket> Create = new();
            Create.Original.Id = ContactPacketId;

            // Group is used directly as the category Id.
            Create.Original.ContactCategory.Id = Input.Group;

            Create.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
            Create.Original.Participant.Id = ContactPacketId;

            yield return Create.CreateIfValid();
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// The cache itself is the item sequence, with no filtering here.
    /// </summary>
    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => Cache;
}
