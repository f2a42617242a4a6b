/*
 * Turns one legacy invoice into a receivable invoice frame and, when its parent kind is wanted, a
 * frame linking the invoice to the record it belongs to. The status is worked out first and used
 * only by the invoice frame. The parent type, read from the key field, decides whether the link
 * frame is emitted. Both frames use the same invoice id, so the link refers to the invoice frame
 * produced alongside it.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        string? InvoiceId = GetInvoiceId(Input.Id);
        // Draft invoices map to the draft status; every other invoice status maps to the default
        // status.
        PacketStatus InvoicePacketStatus = Input.InvoiceStatus == InvoiceStatus.Draft ? PacketStatus.Draft : PacketStatus.Default;
        string? ParentType = GetParentType(Input.KeyFieldId);

        // This check runs after the draft mapping, so a reversed draft invoice still ends up with
        // the deleted status.
        if (Input.IsReversed)
        {
            InvoicePacketStatus = PacketStatus.Deleted;
        }

        if (Include_ArInvoice.IsEnabled())
        {
            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = InvoicePacketStatus,
                    Id = InvoiceId,
                    DisplayOrder = Input.DisplayOrder,
                    ReferenceCode = $"{Input.InvoiceNumber}",
                    Due = { At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value!) },
                    Issued = { At = Input.Date_Issued.WithTimeZone(TargetTimeZone.Value!) },
                    Outstanding = { Override = Input.Total_Outstanding },
                    Total = { Override = Input.Total_Override },
                    Deleted = { At = Input.Date_Reversed.WithTimeZone(TargetTimeZone.Value!) },
                },
                Source = { Content = SerializeToString(Input) },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
        }

        // Either switch accepting the parent type is enough. Unlike the invoice frame, which uses
        // Create, the link frame is built with CreateIfValid.
        if (Include_ArInvoiceRelatedMatter.Includes_Child(ParentType) || Include_ArInvoiceRelatedContact.Includes_Child(ParentType))
        {
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = InvoiceId,
                    ArInvoice = { Id = InvoiceId },
                    RelatedTo = PolymorphicIds.From(GetKeyFieldId(Input.KeyFieldId), ParentType),
                },
            }.CreateIfValid();
        }
    }
}
