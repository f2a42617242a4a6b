/*
 * Turns each billing-address record from the injected cache into up to two packets, a postal
 * address and an email address. Each packet type has its own include switch. Both packets share
 * one id, parent contact, Billing location, status and timestamps. GetItemsAsync supplies the
 * records, and ConvertItemAsync yields one frame per enabled packet type, each carrying the
 * serialized source record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Obvano.Agents
{
  using ContactBillingAddressCache = UniversalMigrator.Common.Obvano.Caching.ContactBillingAddressApiQuery;

  internal class ContactBillingAddressAgent
    : Agent<ContactBillingAddressJson, Include_Any>
  {
    required public Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    required public Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactBillingAddressJson Input, QueryExtractorInputContext InputContext)
    {
      // Client holds the owning contact's id, and null becomes empty rather than failing; it feeds
      // both the aggregate id and the parent link.
      string id = Input.Client ?? string.Empty;
      string parentTable = MigrationDbContextTables.ContactPacket;
      // Both packets built from one record get this same id, made from the contact id and the
      // record id.
      string aggregateId = Frame.AggregateId(id, Input.Id ?? string.Empty);
      // Location is fixed to Billing here, whereas the email-address agent parses it from the
      // record's name.
      AddressPacketLocation location = AddressPacketLocation.Billing;

      if (Include_ContactPostalAddress.IsEnabled())
      {
        Frame<PostalAddressPacket>? frame = new()
        {
          Original = new PostalAddressPacket
          {
            Status = Input.bDeleted ? PacketStatus.Deleted : PacketStatus.Active,
            Id = aggregateId,
            Location = location,
            AttentionTo = Input.sName ?? string.Empty,
            Parent = PolymorphicIds.From(id, parentTable),
            Created = { At = Input.UdtCreated.WithOffset() },
            Updated = { At = Input.UdtModified.WithOffset() },
            Deleted = { At = Input.dtDeleted.WithOffset() }
          },
          Source =
          {
            Content = Serialize(Input)
          }
        };

        // The four address lines, with nulls turned into empty strings, are set before
        // CreateIfValid, so the validity step runs on the frame with its streets filled in.
        Frame<PostalAddressPacket> frameOk = frame
          .WithStreets(
            Input.sAddress1 ?? string.Empty,
            Input.sAddress2 ?? string.Empty,
            Input.sAddress3 ?? string.Empty,
            Input.sAddress4 ?? string.Empty)
          .CreateIfValid();

        yield return frameOk;
      }

      // This switch is checked on its own, independent of the postal one, so one record can yield
      // zero, one or two frames.
      if (Include_ContactEmailAddress.IsEnabled())
      {
        Frame<EmailAddressPacket>? frame = new()
        {
          Original = new EmailAddressPacket
          {
            Status = Input.bDeleted ? PacketStatus.Deleted : PacketStatus.Active,
            Id = aggregateId,
            Location = location,
            Value = Input.sEmail ?? string.Empty,
            Parent = PolymorphicIds.From(id, parentTable),
            Created = { At = Input.UdtCreated.WithOffset() },
            Updated = { At = Input.UdtModified.WithOffset() },
            Deleted = { At = Input.dtDeleted.WithOffset() }
          },
          Source =
          {
            Content = Serialize(Input)
          }
        };

        Frame<EmailAddressPacket> frameOk = frame.CreateIfValid();

        yield return frameOk;
      }
    }

    required public ContactBillingAddressCache Cache { protected get; init; }
    /// <summary>
    /// The cache is itself the async sequence returned, and Token is not used here.
    /// </summary>
    protected override IAsyncEnumerable<ContactBillingAddressJson> GetItemsAsync(CancellationToken Token)
    {
      IAsyncEnumerable<ContactBillingAddressJson> result = Cache;

      return result;
    }
  }
}
