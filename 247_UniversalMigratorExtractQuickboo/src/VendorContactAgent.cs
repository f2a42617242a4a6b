/*
 * Turns each vendor record read from QuickBooks into a lazily yielded stream of migration frames:
 * category membership, the contact itself, and its phone, postal, email, web and note entries.
 * Each family is emitted only when its Include toggle allows it. Every child frame derives its Id
 * from the vendor Id through Frame.AggregateId and links back through a parent Id built from that
 * vendor Id and the contact packet table. The Id and parent table are computed once at the top and
 * shared by all blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;


using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.Quickbooks;

using UniversalMigrator.Common.Quickbooks;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

/// <summary>
/// The agent is driven through ConvertItemAsync, one vendor at a time, and yields plain objects so
/// that frames of different packet types can share one stream.
/// </summary>
internal class VendorContactAgent
: Agent<VendorJson, Include_Any>
{
  /// <summary>
  /// Each required toggle gates one packet family below, so every toggle must be set at init. The
  /// getters are protected, so only the agent and its subclasses read them.
  /// </summary>
  public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
  public required Include_Contact Include_Contact { protected get; init; }
  public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
  public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
  public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
  public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
  public required Include_ContactNote Include_ContactNote { protected get; init; }

  protected override async IAsyncEnumerable<Object> ConvertItemAsync(VendorJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
  {
    // A null vendor Id becomes an empty string, and this value then keys the contact and every
    // parent link below.
    var Id = Input.Id ?? String.Empty;
    var ParticipantPacketName = MigrationDbContextTables.ContactPacket;

    if (Include_ContactCategoryParticipatingContact.IsEnabled())
    {
      // The category list holds only Vendor, so each vendor yields one membership frame. Its Id
      // pairs the vendor Id with the category name, keeping it distinct per vendor and category.
      foreach (var ContactCategoryPacketName in new []
      {
        ContactCategoryPacketNames.Vendor
      })
      {
        yield return new Frame<ContactCategoryParticipatingEntityPacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(Id, ContactCategoryPacketName),
            ContactCategory = { Id = ContactCategoryPacketName },

            Participant =
            {
              Type = ParticipantPacketName,
              Id = Id
            }
          }
        }.CreateIfValid();
      }
    }

    //  ContactPacket

    if (Include_Contact.IsEnabled())
    {
      // The company name decides the contact kind further down.
      var Company = Input.Name_Company.Coalesce();

      // Middle holds the coalesced middle name only when it is not blank, so a blank middle name
      // gives an empty array.
      var Person = new PersonName()
      {
        First = Input.Name_First.Coalesce(),
        Middle = ImmutableCollectionsMarshal.AsImmutableArray(new[] { Input.Name_Middle.Coalesce() }.WhereIsNotBlank().ToArray()),
        Last = Input.Name_Last.Coalesce(),

        Prefix = Input.Name_Title ?? String.Empty,
        Suffix = Input.Name_Suffix ?? String.Empty,
      };

      // Any non-blank company name wins. For example, company "Acme" with first name "Jo" gives an
      // Organization whose FullName is "Acme" and whose name parts are all empty.
      var Kind = Company.IsNotBlank() ? ContactPacketKind.Organization : ContactPacketKind.Person;

      var IsPerson = Kind == ContactPacketKind.Person;

      yield return new Frame<ContactPacket>()
      {
        Original =
        {
          //  Keys

          Id = Id,
          Kind = Kind,

          //  Packet members

          FullName = IsPerson ? Person.Format().AsString(PersonNameFormats.FirstMiddleLast) : Company,

          Prefix = IsPerson ? Person.Prefix ?? String.Empty : String.Empty,
          FirstName = IsPerson ? Person.First ?? String.Empty : String.Empty,
          MiddleName = IsPerson ? Person.MiddleString() : String.Empty,
          LastName = IsPerson ? Person.Last ?? String.Empty : String.Empty,
          Suffix = IsPerson ? Person.Suffix ?? String.Empty : String.Empty,
        },

        Source =
        {
          Content = Serialize(Input),
          View_Url = GetViewUrl(Input)
        }
      }.WithMeta(Input).Create();  //  ContactPacket
    }

    //  ContactPhoneNumberPacket

    if (Include_ContactPhoneNumber.IsEnabled())
    {
      // DisplayOrder counts within each location and kind: primary and secondary work phones get 1
      // and 2, while mobile and fax each start at 1. The first element comes from nameof, so it
      // always names the source property.
      foreach (var (PhoneNumberPacketName, PhoneNumber, Location, Kind, Order) in new []
      {
        (nameof(Input.Phone_Primary), Input.Phone_Primary, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
        (nameof(Input.Phone_Secondary), Input.Phone_Secondary, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 2),

        (nameof(Input.Phone_Mobile), Input.Phone_Mobile, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 1),

        (nameof(Input.Phone_Fax), Input.Phone_Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1),
      })
      {
        // The Id combines the vendor Id with the property name, for example "Phone_Primary", so
        // each phone slot keeps its own Id. A null number is sent as an empty string.
        yield return new Frame<PhoneAddressPacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(Input.Id, PhoneNumberPacketName),
            Kind = Kind,
            DisplayOrder = Order,

            Location = Location,
            PhoneNumber = PhoneNumber ?? String.Empty,

            Parent = PolymorphicIds.From(Id, ParticipantPacketName)
          }
        }.CreateIfValid();


      }
    }

    // PostalAddressPacket

    if (Include_ContactPostalAddress.IsEnabled())
    {
      // Only the billing address is taken; a null one is dropped and duplicates are removed before
      // indexing.
      var Addresses = new[]
      {
        Input.Address_Billing,

      }.WhereIsNotNull().Distinct().WithIndexes();

      foreach (var (AddressPacketIndex, AddressJson) in Addresses)
      {
        // The index from WithIndexes serves as both the Id suffix and the DisplayOrder. The four
        // street lines go to WithStreets with nulls turned into empty strings.
        yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(Input.Id, Nouns.PostalAddress, $"{AddressPacketIndex}"),

            DisplayOrder = AddressPacketIndex,

            Location = AddressPacketLocation.Work,

            City = AddressJson.City ?? String.Empty,
            Region = AddressJson.Region ?? String.Empty,
            PostalCode = AddressJson.PostalCode ?? String.Empty,
            Country = AddressJson.Country ?? String.Empty,

            Parent = PolymorphicIds.From(Id, ParticipantPacketName)
          }

        },
        [
          AddressJson.Line1 ?? String.Empty,
          AddressJson.Line2 ?? String.Empty,
          AddressJson.Line3 ?? String.Empty,
          AddressJson.Line4 ?? String.Empty,

        ]).CreateIfValid();
      }

    }

    // EmailAddressPacket

    if (Include_ContactEmailAddress.IsEnabled())
    {
      // A single primary email is emitted at order 1 with a Work location.
      foreach (var (PacketName, Value, Location, Order) in new[]
      {
        (Nouns.EmailAddress, Input.Email_Primary, AddressPacketLocation.Work, 1),
      })
      {
        yield return new Frame<EmailAddressPacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(Id, PacketName),
            DisplayOrder = Order,

            Location = Location,
            Value = Value.Coalesce(),

            Parent = PolymorphicIds.From(Id, ParticipantPacketName)
          }
        }.CreateIfValid();
      }
    }

    // WebAddressPacket

    if (Include_ContactWebAddress.IsEnabled())
    {
      foreach (var (PacketName, Value, Location, Order) in new[]
      {
        (Nouns.EmailAddress, Input.WebAddress, AddressPacketLocation.Work, 1),
      })
      {
        // The web address gets one frame with order 1 and Location Work, and it is parented to the
        // contact like the other address frames.
        yield return new Frame<WebAddressPacket>()
        {
          Original =
          {
            Id = Frame.AggregateId(Id, PacketName),
            DisplayOrder = Order,

            Location = Location,
            Value = Value.Coalesce(),

            Parent = PolymorphicIds.From(Id, ParticipantPacketName)
          }
        }.CreateIfValid();
      }
    }

    // NotePacket

    foreach (var (Parent, Text) in new[]
    {
      (ParticipantPacketName, Input.Notes)

    })
    {
      // Notes are gated per parent table through Includes_Parent rather than a single IsEnabled
      // switch.
      if (!Include_ContactNote.Includes_Parent(Parent))
      {
        continue;
      }

      // The note Id pairs the vendor Id with the parent table name, giving at most one note per
      // vendor.
      yield return new Frame<NotePacket>()
      {
        Original =
        {
          Id = Frame.AggregateId(Id, Parent),
          Description = TextMember.FromText(Text),

          Parent = PolymorphicIds.From(Id, Parent)
        }
      }.CreateIfValid();
    }
  }
}
