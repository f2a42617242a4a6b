/*
 * Turns each cached billing contact record into a set of migration packets: one contact packet,
 * plus phone, postal, email, web and note packets that point back to it. The base agent gets its
 * records from GetItemsAsync, which hands back the injected cache, and passes each one to
 * ConvertItemAsync. Each kind of packet is produced only when its matching include switch reports
 * enabled, so the switches can be turned off independently. Child packets get ids built from the
 * contact id and a fixed per-slot key, and a parent reference of kind ContactPacket built from
 * that same contact id.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

/// <summary>
/// Agent over Contact records whose second type argument is Include_Any, while each section of its
/// output is gated by its own required include switch below.
/// </summary>
internal class ContactAgent : Agent<Contact, Include_Any>
{
    /// <summary>
    /// Gates only the contact packet itself; when it is off, child packets are still produced and
    /// still name this contact id as their parent.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    /// <summary>
    /// Gates all twenty-two phone slots as one group.
    /// </summary>
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    /// <summary>
    /// Gates the four postal address blocks as one group.
    /// </summary>
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    /// <summary>
    /// Gates the three email columns as one group.
    /// </summary>
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    /// <summary>
    /// Gates the single web address packet.
    /// </summary>
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    /// <summary>
    /// Gates the single note packet built from the comment column.
    /// </summary>
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    /// <summary>
    /// Source of the contacts; GetItemsAsync returns it directly as the item sequence.
    /// </summary>
    public required ContactCache Cache { protected get; init; }

    /// <summary>
    /// Yields packets for one contact in a fixed order: contact, phones, postal addresses, emails,
    /// web address, note. The sections do not depend on each other, so disabling one leaves the
    /// others and their ids unchanged.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        // Contact id as text; it becomes the contact packet id, the base of every child id and the
        // parent reference of each child.
        var id = $"{Input.Id}";
        // Every child packet points at the contact table through this kind together with id.
        var parentKind = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // Company rows become organizations and all others become persons; inactive rows are
            // still emitted but marked Deleted.
            var kind = Input.IsCompany ? ContactPacketKind.Organization : ContactPacketKind.Person;
            var reference = Input.RpKey;
            var status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;

            // The full name is split even for companies, and the first out value is discarded. For
            // a company, prefix, first and last name are then set to null, while middle name and
            // suffix are still taken from the split.
            ContactPacket.ParsePersonName(Input.FullName, out var _, out var prefix, out var firstName, out var middleName, out var lastName, out var suffix);

            // The contact packet uses Create, while every child packet below goes through
            // CreateIfValid.
            var item = new Frame<ContactPacket>
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    Kind = kind,
                    ReferenceCode = reference,
                    FullName = Input.FullName,
                    Prefix = Input.IsCompany ? null : prefix,
                    FirstName = Input.IsCompany ? null : firstName,
                    MiddleName = middleName,
                    LastName = Input.IsCompany ? null : lastName,
                    Suffix = suffix
                }
            }.Create();

            yield return item;
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // One row per phone column of the source record. The short key is combined with the
            // contact id, so each key must stay unique within this array and unchanged between
            // runs for child ids to stay the same. The four labelled slots take both location and
            // kind from parsing their label and keep the label as subject; the other slots have
            // them fixed. Extension is null for every slot.
            var phoneItems = new[]
            {
                new { id = "1WkD7P", @value = Input.Phone_Work1, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Phone, displayOrder = 1, subject = default(string) },
                new { id = "2WkD7P", @value = Input.Phone_Work2, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Phone, displayOrder = 2, subject = default(string) },
                new { id = "WkFx67", @value = Input.Phone_Work_Fax, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Fax, displayOrder = 1, subject = default(string) },
                new { id = "MoPhne", @value = Input.Phone_Mobile, extension = default(string), location = AddressPacketLocation.Mobile, kind = PhoneAddressPacketKind.Phone, displayOrder = 1, subject = default(string) },
                new { id = "Callbk", @value = Input.Phone_Callback, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Phone, displayOrder = 4, subject = "Callback" },
                new { id = "Car", @value = Input.Phone_Car, extension = default(string), location = AddressPacketLocation.Mobile, kind = PhoneAddressPacketKind.Phone, displayOrder = 2, subject = "Car" },
                new { id = "HomCo", @value = Input.Phone_Company, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Phone, displayOrder = 5, subject = "Company" },
                new { id = "HomPH1", @value = Input.Phone_Home_1, extension = default(string), location = AddressPacketLocation.Home, kind = PhoneAddressPacketKind.Phone, displayOrder = 1, subject = default(string) },
                new { id = "HomPH2", @value = Input.Phone_Home_2, extension = default(string), location = AddressPacketLocation.Home, kind = PhoneAddressPacketKind.Phone, displayOrder = 2, subject = default(string) },
                new { id = "HomFax", @value = Input.Phone_Home_Fax, extension = default(string), location = AddressPacketLocation.Home, kind = PhoneAddressPacketKind.Fax, displayOrder = 1, subject = default(string) },
                new { id = "HomeIS", @value = Input.Phone_ISDN, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Other, displayOrder = 1, subject = "ISDN" },
                new { id = "OthPh1", @value = Input.Phone_Other, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Other, displayOrder = 2, subject = default(string) },
                new { id = "OthFax", @value = Input.Phone_Other_Fax, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Fax, displayOrder = 1, subject = "Other" },
                new { id = "HomPgr", @value = Input.Phone_Pager, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Pager, displayOrder = 1, subject = default(string) },
                new { id = "HomePr", @value = Input.Phone_Primary, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Phone, displayOrder = 1, subject = "Primary" },
                new { id = "HmRd", @value = Input.Phone_Radio, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Other, displayOrder = 1, subject = "Radio" },
                new { id = "HmTlx", @value = Input.Phone_Telex, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.Other, displayOrder = 1, subject = "Telex" },
                new { id = "HmTty", @value = Input.Phone_TTY, extension = default(string), location = AddressPacketLocation.Work, kind = PhoneAddressPacketKind.TTY, displayOrder = 1, subject = default(string) },
                new { id = "HmOth1", @value = Input.Phone_1_Value, extension = default(string), location = AddressPacketLocations.Parse(Input.Phone_1_Label), kind = PhoneAddressPacketKinds.Parse(Input.Phone_1_Label), displayOrder = 1, subject = Input.Phone_1_Label },
                new { id = "HmOth2", @value = Input.Phone_2_Value, extension = default(string), location = AddressPacketLocations.Parse(Input.Phone_2_Label), kind = PhoneAddressPacketKinds.Parse(Input.Phone_2_Label), displayOrder = 1, subject = Input.Phone_2_Label },
                new { id = "HmOth3", @value = Input.Phone_3_Value, extension = default(string), location = AddressPacketLocations.Parse(Input.Phone_3_Label), kind = PhoneAddressPacketKinds.Parse(Input.Phone_3_Label), displayOrder = 1, subject = Input.Phone_3_Label },
                new { id = "HmOth4", @value = Input.Phone_4_Value, extension = default(string), location = AddressPacketLocations.Parse(Input.Phone_4_Label), kind = PhoneAddressPacketKinds.Parse(Input.Phone_4_Label), displayOrder = 1, subject = Input.Phone_4_Label }
            };

            // Every slot is passed on, including ones whose source column is empty; what happens
            // to those is decided by CreateIfValid.
            foreach (var i in phoneItems)
            {
                // For contact 42, the mobile slot gets the id Frame.AggregateId("42", "MoPhne"),
                // and its parent is the pair ("42", ContactPacket).
                var item = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, i.id),
                        Kind = i.kind,
                        DisplayOrder = i.displayOrder,
                        Subject = i.subject,
                        Location = i.location,
                        PhoneNumber = i.value,
                        Extension = i.extension,
                        Parent = PolymorphicIds.From(id, parentKind)
                    }
                }.CreateIfValid();

                yield return item;
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Four address blocks: block 0 uses the key local, and blocks 1 to 3 use the same keys
            // as the first two work phones and the work fax. All four are Local, with block 0 at
            // display order 1 and the rest at 2; county and subject are always null.
            var postalItems = new[]
            {
                new { id = "local", location = AddressPacketLocation.Local, street1 = Input.Address0_Line1, street2 = Input.Address0_Line2, street3 = Input.Address0_Line3, city = Input.Address0_City, region = Input.Address0_State, postalCode = Input.Address0_Zip, county = default(string), country = Input.Address0_Country, displayOrder = 1, subject = default(string) },
                new { id = "1WkD7P", location = AddressPacketLocation.Local, street1 = Input.Address1_Line1, street2 = Input.Address1_Line2, street3 = Input.Address1_Line3, city = Input.Address1_City, region = Input.Address1_State, postalCode = Input.Address1_Zip, county = default(string), country = Input.Address1_Country, displayOrder = 2, subject = default(string) },
                new { id = "2WkD7P", location = AddressPacketLocation.Local, street1 = Input.Address2_Line1, street2 = Input.Address2_Line2, street3 = Input.Address2_Line3, city = Input.Address2_City, region = Input.Address2_State, postalCode = Input.Address2_Zip, county = default(string), country = Input.Address2_Country, displayOrder = 2, subject = default(string) },
                new { id = "WkFx67", location = AddressPacketLocation.Local, street1 = Input.Address3_Line1, street2 = Input.Address3_Line2, street3 = Input.Address3_Line3, city = Input.Address3_City, region = Input.Address3_State, postalCode = Input.Address3_Zip, county = default(string), country = Input.Address3_Country, displayOrder = 2, subject = default(string) }
            };

            // As with phones, every block is handed on whether or not its columns hold data.
            foreach (var i in postalItems)
            {
                // The three street lines go through WithStreets instead of the initializer, and
                // only then is the packet passed to CreateIfValid.
                var item = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, i.id),
                        DisplayOrder = i.displayOrder,
                        Subject = i.subject,
                        Location = i.location,
                        City = i.city,
                        Region = i.region,
                        PostalCode = i.postalCode,
                        County = i.county,
                        Country = i.country,
                        Parent = PolymorphicIds.From(id, parentKind)
                    }
                }.WithStreets(i.street1, i.street2, i.street3).CreateIfValid();

                yield return item;
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // Three email columns with display orders 1 to 3, keyed with the same slot keys as
            // postal blocks 1 to 3.
            var emailItems = new[]
            {
                new { id = "1WkD7P", @value = Input.Email_1, displayOrder = 1 },
                new { id = "2WkD7P", @value = Input.Email_2, displayOrder = 2 },
                new { id = "WkFx67", @value = Input.Email_3, displayOrder = 3 }
            };

            foreach (var i in emailItems)
            {
                // Every email is Local and has no subject.
                var item = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, i.id),
                        DisplayOrder = i.displayOrder,
                        Location = AddressPacketLocation.Local,
                        Value = i.@value,
                        Parent = PolymorphicIds.From(id, parentKind)
                    }
                }.CreateIfValid();

                yield return item;
            }
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            // The web id puts the fixed tag web first and the contact id second, the reverse
            // argument order of the phone, postal and email ids. Display order is 0, and there is
            // one URL per contact.
            var item = new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId("web", id),
                    DisplayOrder = 0,
                    Subject = null,
                    Location = AddressPacketLocation.Local,
                    Value = Input.URL,
                    Parent = PolymorphicIds.From(id, parentKind)
                }
            }.CreateIfValid();

            yield return item;
        }

        if (Include_ContactNote.IsEnabled())
        {
            // The note wraps the comment column through TextMember.FromText; like the web id, its
            // id puts the fixed tag note before the contact id.
            var item = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId("note", id),
                    Description = TextMember.FromText(Input.Comment),
                    Parent = PolymorphicIds.From(id, parentKind)
                }
            }.CreateIfValid();

            yield return item;
        }
    }

    /// <summary>
    /// The cache itself is the item sequence, so enumeration is driven entirely by ContactCache.
    /// </summary>
    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
