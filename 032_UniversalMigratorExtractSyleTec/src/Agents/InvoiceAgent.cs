/*
 * Converts one legacy invoice into up to two frames: an ArInvoicePacket with status, issue date,
 * total and the serialized source row, and an ArInvoiceRelatedEntityPacket linking the invoice to
 * the entity its EntityId points at. Both frames use the invoice Id as text. The status comes from
 * ActivityStatusCache and the related table from NameCache, so both caches must be filled before
 * conversion. Each frame is gated by its own include settings.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class InvoiceAgent
    : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    /// <summary>
    /// Used to resolve tables using Entity ID.
    /// </summary>
    public required NameCache Cache { protected get; init; }
    /// <summary>
    /// Looked up by the invoice's StatusId to turn the legacy activity status code into a packet
    /// status.
    /// </summary>
    public required ActivityStatusCache ActivityStatusCache { protected get; init; }
    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        var Packet_ArInvoice_Id = $"{Input.Id}";
        // A StatusId missing from the cache maps to Active. Otherwise Deleted becomes Deleted,
        // Queued and Draft become Inactive, Reversed, Closed and Void become Archived, and every
        // other code becomes Active. The issue date is shifted into TargetTimeZone, and a null
        // Amount falls back to its default value as the total override.
        if (Include_ArInvoice.IsEnabled())
            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = ActivityStatusCache.ById.TryGetValue(Input.StatusId) is not { } x ? PacketStatus.Active : x.ActivityStatusCode switch
                    {
                        Legacy.ActivityStatusCode.Deleted => PacketStatus.Deleted,
                        Legacy.ActivityStatusCode.Queued => PacketStatus.Inactive,
                        Legacy.ActivityStatusCode.Draft => PacketStatus.Inactive,
                        Legacy.ActivityStatusCode.Locked => PacketStatus.Active,
                        Legacy.ActivityStatusCode.Finalized => PacketStatus.Active,
                        Legacy.ActivityStatusCode.Posted => PacketStatus.Active,
                        Legacy.ActivityStatusCode.Tagged => PacketStatus.Active,
                        Legacy.ActivityStatusCode.Billed => PacketStatus.Active,
                        Legacy.ActivityStatusCode.Paid => PacketStatus.Active,
                        Legacy.ActivityStatusCode.Adjusted => PacketStatus.Active,
                        Legacy.ActivityStatusCode.Reversed => PacketStatus.Archived,
                        Legacy.ActivityStatusCode.Closed => PacketStatus.Archived,
                        Legacy.ActivityStatusCode.Void => PacketStatus.Archived,
                        Legacy.ActivityStatusCode.Unknown => PacketStatus.Active,
                        _ => PacketStatus.Active
                    },
                    Id = Packet_ArInvoice_Id,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                    Issued = { At = Input.Date_Issued.WithTimeZone(TargetTimeZone.Value) },
                    Total = { Override = Input.Amount ?? default },
                },
                Source = { Content = SerializeToString(Input) },
            }
            .WithMeta(Input)
            .CreateIfValid();
        // The related-entity frame is yielded when either the contact include or the matter
        // include accepts the resolved table. It reuses the invoice Id both as its own Id and as
        // the ArInvoice reference.
        var Table = GetTableType(Cache, Input.EntityId);
        if (Include_ArInvoiceRelatedContact.Includes_Child(Table) || Include_ArInvoiceRelatedMatter.Includes_Child(Table))
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Packet_ArInvoice_Id,
                    ArInvoice = { Id = Packet_ArInvoice_Id },
                    RelatedTo = PolymorphicIds.From($"{Input.EntityId}", Table),
                }
            }
            .CreateIfValid();
    }
}
