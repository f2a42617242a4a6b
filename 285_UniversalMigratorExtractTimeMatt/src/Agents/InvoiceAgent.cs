/*
 * Maps one legacy invoice to up to two frames: the invoice packet and a link from that invoice to
 * its matter. Each frame has its own include switch, checked with IsEnabled(false). Both frames
 * reuse the invoice id. Local timestamps are given the target time zone, and the creating user
 * name is resolved to a polymorphic user id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        if (Include_ArInvoice.IsEnabled(false))
        {
            // The due date comes from the billed date, the legacy balance and total are set as
            // overrides, and ReferenceCode is the transaction number as text.
            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Id = Input.Id,
                    DisplayOrder = Input.TransactionNumber,
                    ReferenceCode = $"{Input.TransactionNumber}",
                    Description = Input.Memo,
                    Due = { At = Input.BilledDate_Local.WithTimeZone(TargetTimeZone.Value) },
                    Outstanding = { Override = Input.Balance },
                    Total = { Override = Input.Total },
                    Created =
                    {
                        At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(UserName_to_Id(Input.Created_By_User_UserName)),
                    },
                    Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
                },
            }.Create();
        }
        // This switch is checked separately from the invoice switch, so the link can be emitted
        // even when the invoice packet is not.
        if (Include_ArInvoiceRelatedMatter.IsEnabled(false))
        {
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Input.Id,
                    ArInvoice = { Id = Input.Id },
                    RelatedTo = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                },
            }.Create();
        }
    }
}
