/*
 * Turns one legacy invoice into up to two frames, each behind its own include switch. The first is
 * the ArInvoice packet with dates moved into the target time zone. The second links that invoice
 * to its matter. Both use the invoice id written as a string, the same form ExpenseEntryAgent uses
 * for its invoice references.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.FilePro.Agents;

using UniversalMigrator.Agents;
using Legacy;
using Storage;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice
    {
        protected get;
        init;
    }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        // This string is the Id of both frames and is also what expense entries put in
        // ArInvoice.Id.
        var id = $"{Input.Id}";

        var total = Input.Amount;
        // Only the total is zeroed for a reversed invoice; Outstanding still comes from
        // Amount_BalanceOutstanding unchanged. Example: Amount 500, reversed, gives a total of 0.
        if (Input.IsReversed)
        {
            total = 0;
        }

        if (Include_ArInvoice.IsEnabled())
        {
            // Source keeps the serialized input next to the mapped fields.
            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                    Due =
                    {
                        At = Input.Due_At.WithTimeZone(TargetTimeZone.Value)
                    },
                    Issued =
                    {
                        At = Input.Issued_At.WithTimeZone(TargetTimeZone.Value)
                    },
                    Outstanding =
                    {
                        Override = Input.Amount_BalanceOutstanding
                    },
                    Total =
                    {
                        Override = total
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value)
                    }
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.Create();
        }

        // Checked independently of Include_ArInvoice, so this frame can be emitted even when the
        // invoice frame is not.
        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            var station = Input.MatterId;
            var stationType = MigrationDbContextTables.MatterPacket;

            // Reuses the invoice id as its own Id, so each invoice gives at most one matter link.
            // It ends with CreateIfValid, where the invoice frame uses Create.
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    ArInvoice =
                    {
                        Id = id
                    },
                    RelatedTo = PolymorphicIds.From(station, stationType)
                }
            }.CreateIfValid();
        }
    }
}
