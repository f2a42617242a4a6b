/*
 * Turns one legacy contact row into up to eight storage packets: the contact itself, a note, an
 * email address, a web address and four phone numbers. Each group has its own flag, and each flag
 * is checked independently, so child packets are still emitted when the contact packet is switched
 * off. Every packet reuses the contact's ID, and the phone IDs extend it with a suffix. Child
 * packets name the contact packet as their polymorphic parent. Packets are yielded in the order
 * contact, note, email, web, phones.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

using static ContactPacketKind;
using static FlagOptions;
using static MigrationDbContextTables;

internal class ContactAgent : Agent<Contact, Include_Any>
{
  public required Include_Contact Include_Contact { protected get; init; }

  public required Include_ContactNote Include_ContactNote { protected get; init; }

  public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

  public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

  public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
  {
    // The contact, note, email and web packets all get this same string ID and differ only by
    // packet type; a contact with Id 42 gives each of the four the ID "42".
    var packetId = $"{Input.Id}";

    // Children are linked to the contact by pairing its ID with the contact table, not by holding
    // the packet object.
    var parentTable = ContactPacket;

    if (Include_Contact.IsEnabled(false))
    {
      // Only Person maps to Person; every other value becomes Corporation.
      var contactKind = Input.Type switch
      {
        Legacy.ContactType.Person => Person,
        _ => Corporation,
      };

      var packet = new Frame<ContactPacket>
      {
        Original =
        {
          Id = packetId,
          Kind = contactKind,
          ReferenceCode = Input.ReferenceCode,
          FullName = Input.FullName,
          Prefix = Input.Prefix,
          FirstName = Input.FirstName,
          MiddleName = Input.MiddleName,
          LastName = Input.LastName,
          Suffix = Input.Suffix,
          Title = Input.Title,
        }
      };

      // The contact packet goes through Create, while every optional child below goes through
      // CreateIfValid.
      yield return packet.Create();
    }

    if (Include_ContactNote.IsEnabled(false))
    {
      // The notes text is wrapped with TextMember.FromText before it is stored as the description.
      var packet = new Frame<NotePacket>
      {
        Original =
        {
          Id = packetId,
          Description = TextMember.FromText(Input.Notes),
          Parent = PolymorphicIds.From(packetId, parentTable),
        }
      };

      yield return packet.CreateIfValid();
    }

    if (Include_ContactEmailAddress.IsEnabled(false))
    {
      var packet = new Frame<EmailAddressPacket>
      {
        Original =
        {
          Id = packetId,
          Value = Input.Email,
          Parent = PolymorphicIds.From(packetId, parentTable),
        }
      };

      yield return packet.CreateIfValid();
    }

    if (Include_ContactWebAddress.IsEnabled(false))
    {
      var packet = new Frame<WebAddressPacket>
      {
        Original =
        {
          Id = packetId,
          Value = Input.Web,
          Parent = PolymorphicIds.From(packetId, parentTable),
        }
      };

      yield return packet.CreateIfValid();
    }

    if (Include_ContactPhoneNumber.IsEnabled(false))
    {
      (string id, string? number, AddressPacketLocation location, PhoneAddressPacketKind kind)[] phoneColumns =
      [
        (Frame.PrimaryPhoneSuffix, Input.Phone_Primary, AddressPacketLocation.Business, PhoneAddressPacketKind.Phone),
        (Frame.HomePhoneSuffix, Input.Phone_Home, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone),
        (Frame.CellPhoneSuffix, Input.Phone_Cell, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone),
        (Frame.FaxPhoneSuffix, Input.Phone_Fax, AddressPacketLocation.Business, PhoneAddressPacketKind.Fax)
      ];

      // There are four columns, each with its own location: primary is Business, home is Home,
      // cell is Mobile, and fax is Business with the Fax kind. Each ID aggregates the contact ID
      // with the column suffix, and that suffix also serves as the subject.
      foreach (var (id, number, location, kind) in phoneColumns)
      {
        var packet = new Frame<PhoneAddressPacket>
        {
          Original =
          {
            Id = Frame.AggregateId(packetId, id),
            Kind = kind,
            Subject = id,
            Location = location,
            PhoneNumber = number,
            Parent = PolymorphicIds.From(packetId, parentTable),
          }
        };

        // A frame is built for every column even when its number is null; whether it is emitted is
        // left to CreateIfValid.
        yield return packet.CreateIfValid();
      }
    }
  }
}
