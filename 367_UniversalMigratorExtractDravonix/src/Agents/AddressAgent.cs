/*
 * Turns one legacy address row into storage packets, but only when the row belongs to a contact.
 * It can emit a postal address packet and a primary phone and fax packet, and each of these two
 * groups is switched on by its own flag. Every packet takes one location derived from the address
 * type and names the same contact as its parent. The phone IDs are built on top of the postal
 * packet ID.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.PostalAddressPacket>;

namespace UniversalMigrator.Extract.Dravonix.Agents;

using static FlagOptions;

internal class AddressAgent : Agent<Address, Include_Any>
{
  /// <summary>
  /// Gates only the postal packet. The phone flag below gates the phone and fax packets separately,
  /// so either group can be emitted without the other.
  /// </summary>
  public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

  public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Address Input, QueryExtractorInputContext InputContext)
  {
    // The billing suffix is appended whatever the address type is. Both phone IDs below are built
    // from this value, so changing it changes every ID this method emits.
    var packetId = Frame.AggregateId(
      $"{Input.Id}",
      Frame.BillingAddressSuffix
    );

    var parentId = $"{Input.ParentId}";

    // Primary becomes Business, Billing becomes MailTo and any other type becomes Other; the phone
    // packets reuse this same location.
    var addressLocation = Input.Type switch
    {
      AddressType.Primary => AddressPacketLocation.Business,
      AddressType.Billing => AddressPacketLocation.MailTo,
      _ => AddressPacketLocation.Other
    };

    // Contact may have a billing address...
    if (Input.ParentType is PolymorphicObjectType.Contact)
    {
      // Only contact-owned rows reach this point; a row with any other parent type yields nothing.
      if (Include_ContactPostalAddress.IsEnabled(false))
        {
          // Streets 1 to 3 are attached through WithStreets after the initializer, not set as
          // members.
          var original = new Frame<PostalAddressPacket>
          {
            Original =
            {
              Id = packetId,
              Subject = Input.Label,
              Location = addressLocation,
              AttentionTo = Input.AttentionTo,
              City = Input.City,
              Region = Input.Region,
              PostalCode = Input.PostalCode,
              Country = Input.Country,
              Parent = PolymorphicIds.FromContact(parentId),
            }
          }
          .WithStreets(
            Input.Street1,
            Input.Street2,
            Input.Street3
          );

          // The postal frame goes through Create, while the phone frames below go through
          // CreateIfValid.
          yield return original.Create();
        }

      if (Include_ContactPhoneNumber.IsEnabled(false))
      {
        (string id, string? number, PhoneAddressPacketKind kind)[] phoneColumns =
        [
          (Frame.PrimaryPhoneSuffix, Input.Phone, PhoneAddressPacketKind.Phone),
          (Frame.FaxPhoneSuffix, Input.Fax, PhoneAddressPacketKind.Fax)
        ];

        // Builds one frame per column, primary phone then fax. Each ID aggregates the postal
        // packet ID with the column suffix, and that suffix also becomes the subject.
        foreach (var (id, number, kind) in phoneColumns)
        {
          var frame = new Frame<PhoneAddressPacket>
          {
            Original =
            {
              Id = Frame.AggregateId(packetId, id),
              Kind = kind,
              Subject = id,
              Location = addressLocation,
              PhoneNumber = number,
              Parent = PolymorphicIds.FromContact(parentId),
            }
          };

          // A number may be null; whether such a frame is emitted is left to CreateIfValid.
          yield return frame.CreateIfValid();
        }
      }
    }
  }
}
