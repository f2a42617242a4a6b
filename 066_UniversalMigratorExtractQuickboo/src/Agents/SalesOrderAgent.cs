/*
 * Turns one legacy sales order into a stream of migration packets: an invoice packet, billing and
 * shipping address packets, a link from the invoice to its customer as either a contact or a
 * matter, and a tag link from the order's class. Every packet is built from the same invoice id
 * derived from the order id, so they all attach to one invoice. Packets are yielded one at a time
 * as they are built. Include switches gate the invoice, related-entity and tag packets, but the
 * address packets are attempted without any switch.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal class SalesOrderAgent : Agent<SalesOrder, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required Include_TagRelatedArInvoice Include_TagRelatedArInvoiceId { protected get; init; }

    /// <summary>
    /// Used only to decide whether the customer is a matter or a contact.
    /// </summary>
    public required EntityCache Entities { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(SalesOrder Input, QueryExtractorInputContext InputContext)
    {
        var arInvoiceId = GetSalesOrderId(Input.Id);
        var arInvoicePacketTable = MigrationDbContextTables.ArInvoicePacket;

        // True only when the cache exists, holds the customer id and that entity is a matter; a
        // missing cache or an unknown customer falls through to false and is treated as a contact.
        var relatedEntity = Entities.ById?.TryGetValue(Input.CustomerId, null)?.IsMatter() == true;

        if (Include_ArInvoice.IsEnabled())
        {
            // Status is completed when the order is fully invoiced or manually closed, otherwise
            // active; the total prefers the home-currency amount, then the plain amount, then
            // zero.
            var packet = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = Input.IsFullyInvoiced || Input.IsManuallyClosed ? PacketStatus.Completed : PacketStatus.Active,

                    Id = arInvoiceId,
                    ReferenceCode = MatterPacket.Create_DisplayNumber(Input.ReferenceCode, Input.InvoiceNumber, Input.PONumber),

                    Description = Input.Notes,

                    Due = { At = Input.DateDue.WithTimeZone(TargetTimeZone.Value) },

                    Issued = { At = Input.DateTransaction.WithTimeZone(TargetTimeZone.Value) },

                    Total = { Override = Input.TotalAmount_HomeCurrency ?? Input.TotalAmount ?? 0M },
                },

                Source = { Content = SerializeToString(Input) },
            }.WithMeta(Input, TargetTimeZone).Create();

            yield return packet;
        }

        // Value tuples longer than seven elements nest the rest in Item8, so Item8.Item4 is the
        // note, Item8.Item5 the location and Item8.Item6 the display order, 1 for billing and 2
        // for shipping, which also suffixes the id so both addresses stay distinct.
        foreach (var x in new[] {
            (Input.Billing_Street_1, Input.Billing_Street_2, Input.Billing_Street_3, Input.Billing_Street_4, Input.Billing_Street_5, Input.Billing_City, Input.Billing_State,
            (Input.Billing_Province, Input.Billing_PostalCode, Input.Billing_Country, Input.Billing_Note, AddressPacketLocation.Billing, 1)),
            (Input.Ship_Street_1, Input.Ship_Street_2, Input.Ship_Street_3, Input.Ship_Street_4, Input.Ship_Street_5, Input.Ship_City, Input.Ship_State,
            (Input.Ship_Province, Input.Ship_PostalCode, Input.Ship_Country, Input.Ship_Note, AddressPacketLocation.Shipping, 2))
        })
        {
            // Region merges state and province, dropping blanks and duplicates, so a state and a
            // province that are both "ON" give one "ON".
            var packet = new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = Frame.PrefixId(arInvoiceId, x.Item8.Item6),
                    DisplayOrder = x.Item8.Item6,
                    Subject = x.Item8.Item4,
                    Location = x.Item8.Item5,

                    City = x.Item6,
                    Region = new[] { x.Item7, x.Item8.Item1 }.WhereIsNotBlank().Distinct().JoinDash(1),
                    PostalCode = x.Item8.Item2,
                    Country = x.Item8.Item3,

                    Parent = PolymorphicIds.From(arInvoiceId, arInvoicePacketTable),
                }
            }.WithStreets([x.Item1, x.Item2, x.Item3, x.Item4, x.Item5])
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();

            yield return packet;
        }

        // Because relatedEntity picks one side, at most one of these two links is built per order;
        // prefixing the id with the target table keeps it apart from the address ids.
        foreach (var x in new[]
        {
            (Packet: MigrationDbContextTables.ContactPacket, IsPacketEnabled: Include_ArInvoiceRelatedContact.IsEnabled() && !relatedEntity),
            (Packet: MigrationDbContextTables.MatterPacket, IsPacketEnabled: Include_ArInvoiceRelatedMatter.IsEnabled() && relatedEntity)
        })
        if (x.IsPacketEnabled)
        {
            var packet = new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.PrefixId(arInvoiceId, x.Packet),
                    ArInvoice = { Id = arInvoiceId },
                    RelatedTo = PolymorphicIds.From(GetEntityId(Input.CustomerId), x.Packet),
                }
            }.WithMeta(Input, TargetTimeZone)
                .CreateIfValid();

            yield return packet;
        }

        if (Include_TagRelatedArInvoiceId.IsEnabled())
        {
            // The id combines the class id with the invoice id, giving one tag link per order and
            // class.
            var packet = new Frame<TagRelatedEntityPacket>
            {
                Original =
                {
                    Id = GetClassParticipantId(Input.Class_Id, arInvoiceId),
                    Tag = { Id = GetClassId(Input.Class_Id) },
                    RelatedTo = PolymorphicIds.From(arInvoiceId, arInvoicePacketTable),
                }
            }.WithMeta(Input, TargetTimeZone)
                .CreateIfValid();

            yield return packet;
        }
    }
}
