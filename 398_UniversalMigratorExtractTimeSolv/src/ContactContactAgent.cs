/*
 * Turns each cached contact record into a set of migration packets: a person contact packet, four
 * phone packets, an email, a postal address and a note, each type gated by its own include switch.
 * GetItemsAsync hands the contact cache over as the input stream, and ConvertItemAsync yields
 * packets for one record at a time. Every child packet points back to the contact through a
 * polymorphic parent id built from the contact id and the contact packet table name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.TimeSolv.Agents;

#nullable enable

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class ContactContactAgent : Agent<ContactJson, Include_Any>
{
    /// <summary>
    /// Each switch is checked on its own, so child packets are still yielded with a parent id
    /// naming the contact even when Include_Contact is off.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required ContactApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
    {
        // This derived id anchors every packet here: the email, postal and note packets reuse it
        // as their own id, and the phone packets combine it with a field name.
        string ContactId = ContactContactId(Input.Id);
        string ContactPacketTable = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // FullName drops blank name parts before joining with a space, so a record with only
            // LastName "Smith" gives "Smith"; only this packet carries the serialized raw record
            // in Source.
            yield return new Frame<ContactPacket> { Original = { Id = ContactId, Kind = ContactPacketKind.Person, FullName = new[] { Input.FirstName, Input.LastName }.WhereIsNotBlank().JoinSpace(), Prefix = Input.Title.Coalesce(), FirstName = Input.FirstName.Coalesce(), LastName = Input.LastName.Coalesce() }, Source = { Content = Serialize(Input) } }.WithMeta(Input).Create();
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Each tuple maps one phone field to a location and kind; OfficePhone and Fax both map
            // to Work and Phone but stay apart through their Key.
            foreach ((string Key, string? Value, AddressPacketLocation Location, PhoneAddressPacketKind Kind) in new[]
            {
                (nameof(ContactJson.OfficePhone), Input.OfficePhone, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone),
                (nameof(ContactJson.CellPhone), Input.CellPhone, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone),
                (nameof(ContactJson.PagerPhone), Input.PagerPhone, AddressPacketLocation.Work, PhoneAddressPacketKind.Pager),
                (nameof(ContactJson.Fax), Input.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone)
            })
            {
                // AggregateId with the property name as Key, e.g. "CellPhone", gives the phone
                // packets of one contact distinct ids; these use CreateIfValid, while the person
                // packet uses Create.
                yield return new Frame<PhoneAddressPacket> { Original = { Id = Frame.AggregateId(ContactId, Key), Kind = Kind, Location = Location, PhoneNumber = Value.Coalesce(), Parent = PolymorphicIds.From(ContactId, ContactPacketTable) } }.CreateIfValid();
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            yield return new Frame<EmailAddressPacket> { Original = { Id = ContactId, Value = Input.Email.Coalesce(), Parent = PolymorphicIds.From(ContactId, ContactPacketTable) } }.CreateIfValid();
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Street lines are gathered in order, and the third address line goes through
            // SplitLine with empty entries removed before WithStreets receives the list.
            var Streets = new List<string?>() { Input.AddressLine1, Input.AddressLine2, Input.AddressLine3.SplitLine(StringSplitOptions.RemoveEmptyEntries) };
            yield return new Frame<PostalAddressPacket> { Original = { Id = ContactId, City = Input.City.Coalesce(), Region = Input.State.Coalesce(), PostalCode = Input.PostalCode.Coalesce(), Country = Input.Country.Coalesce(), Parent = PolymorphicIds.From(ContactId, ContactPacketTable) } }.WithStreets(Streets).CreateIfValid();
        }

        if (Include_ContactNote.IsEnabled())
        {
            // Notes goes through TextMember.FromText instead of Coalesce like the other text
            // fields.
            yield return new Frame<NotePacket> { Original = { Id = ContactId, Description = TextMember.FromText(Input.Notes), Parent = PolymorphicIds.From(ContactId, ContactPacketTable) } }.CreateIfValid();
        }
    }

    /// <summary>
    /// The cache itself is the item stream.
    /// </summary>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
