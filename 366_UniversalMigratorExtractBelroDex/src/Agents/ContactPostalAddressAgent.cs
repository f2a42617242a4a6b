/*
 * Builds postal address packets for contacts. It reads contact details from the injected
 * best-per-contact cache rather than the base agent's default item source. Each detail can produce
 * two packets, one physical and one mailing. Each packet's id combines the detail id with that
 * location's subject id, and its parent is the detail's contact. Nothing is yielded when the
 * Include_ContactPostalAddress flag check fails.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelroDex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelroDex.Agents;

internal class ContactPostalAddressAgent : Agent<ContactDetail, Include_Any> {
  public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
  public required ContactDetailCache_ByContact_Best Cache { protected get; init; }

  /// <summary>
  /// Overrides the item source so that the agent enumerates the cache itself; the cancellation
  /// token is not used here.
  /// </summary>
  protected override IAsyncEnumerable<ContactDetail> GetItemsAsync(CancellationToken Token) =>
    Cache;

  protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactDetail Input, QueryExtractorInputContext InputContext) {
    // Joining this text id with each location's subject id gives the physical and mailing packets
    // from one detail two different ids.
    var Id = $"{Input.Id}";

    if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false)) {
      var ContactId = $"{Input.ContactId}";

      (string SubjectId, AddressPacketLocation Location, string? Street1, string? Street2, string? Street3, string? PostalCode)[] AddressData = [
        (Locations.Physical_SubjectId, AddressPacketLocation.Physical, Input.Address_Physical_Line1, Input.Address_Physical_Line2, Input.Address_Physical_Line3, Input.Address_Physical_PostalCode),
        (Locations.Mailing_SubjectId, AddressPacketLocation.Mailing, Input.Address_Mailing_Line1, Input.Address_Mailing_Line2, Input.Address_Mailing_Line3, Input.Address_Mailing_PostalCode)
      ];

      // Both table rows go through the same packet construction, so supporting another address
      // location only needs another row in AddressData.
      for (var I = 0; I < AddressData.Length; I++) {
        var (SubjectId, Location, Street1, Street2, Street3, PostalCode) = AddressData[I];

        // The three street lines are passed to WithStreets as one list, and the frame is emitted
        // through CreateIfValid rather than Create.
        yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket> {
          Original = {
            Id = Frame.AggregateId(Id, SubjectId),

            Subject = SubjectId,
            Location = Location,
            PostalCode = PostalCode,

            Parent = PolymorphicIds.FromContact(ContactId)
          }
        }, [Street1, Street2, Street3]).CreateIfValid();
      }
    }
  }
}
