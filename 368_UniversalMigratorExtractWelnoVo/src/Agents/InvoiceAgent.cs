/*
 * Converts a legacy invoice into as many as two packets. The first is an AR invoice packet holding
 * the invoice number, issue date, outstanding amount, total and creation time. The second is a
 * related-entity packet that links the invoice to its matter or to its client's contact. Both
 * packets carry the same id, and the related packet's ArInvoice points back to that id. Each
 * output sits behind its own include, and every include here defaults to off.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    public required ClientCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetInvoiceId(Input.Id);

        // The matter is the default parent. It switches to the client's contact only when the
        // matter id is blank and the client id is not. If both ids are blank, the parent stays a
        // matter built from the blank matter id.
        string Parent = MigrationDbContextTables.MatterPacket;
        string ParentId = GetMatterId(Input.MatterId);

        if (Input.MatterId.IsBlank() && Input.ClientId.IsNotBlank())
        {
            Parent = MigrationDbContextTables.ContactPacket;
            ParentId = GetContactId_ByClientId(Cache, Input.ClientId);
        }

        // The invoice packet does not depend on which parent was chosen, so it can be emitted even
        // when no related packet follows.
        if (Include_ArInvoice.IsEnabled(Default: false))
        {
            var Frame = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.InvoiceNumber,
                    Issued =
                    {
                        At = Input.Issued_At.WithTimeZone(TargetTimeZone.Value),
                    },
                    Outstanding =
                    {
                        Override = Input.Outstanding,
                    },
                    Total =
                    {
                        Override = Input.Total,
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    },
                },
            };

            yield return Frame.Create();
        }

        // The include that applies depends on the parent type. For example, an invoice with a
        // blank matter id and a filled client id yields a link only if the related-contact include
        // is on, whatever the related-matter include says.
        if ((Include_ArInvoiceRelatedMatter.IsEnabled(Default: false)
        && Parent == MigrationDbContextTables.MatterPacket) ||

        (Include_ArInvoiceRelatedContact.IsEnabled(Default: false)
        && Parent == MigrationDbContextTables.ContactPacket))
        {
            // This reuses the invoice packet's id, so the link and the invoice share one
            // identifier.
            var Frame = new Frame<ArInvoiceRelatedEntityPacket>()
            {
                Original =
                {
                    Id = Id,
                    ArInvoice = { Id = Id },
                    RelatedTo = PolymorphicIds.From(ParentId, Parent),
                },
            };

            yield return Frame.CreateIfValid();
        }
    }
}
