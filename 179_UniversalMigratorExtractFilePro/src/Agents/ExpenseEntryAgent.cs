/*
 * Turns one legacy expense entry into at most one expense activity frame, and only when
 * Include_ExpenseActivity accepts the entry's invoice. The frame links the activity to its matter,
 * its invoice and its expense template by string ids. Those ids must match the ids the invoice and
 * template agents give their own packets.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.FilePro.Agents;

using UniversalMigrator.Agents;
using Legacy;
using Storage;

internal class ExpenseEntryAgent : Agent<ExpenseEntry, Include_Any>
{
    /// <summary>
    /// Gate checked per item by invoice id, not by a simple on/off switch, so entries on excluded
    /// invoices yield nothing.
    /// </summary>
    public required Include_ExpenseActivity Include_ExpenseActivity
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseEntry Input, QueryExtractorInputContext InputContext)
    {
        // The template id below goes through GetExpenseEntryTemplateId, the same helper
        // ExpenseEntryTemplateAgent uses for its own ids, so the two packets line up.
        var id = GetExpenseEntryId(Input.Id);

        // Formatted the same way InvoiceAgent formats its invoice ids, so this string matches the
        // ArInvoice packet id.
        var Invoice_Id = $"{Input.InvoiceId}";
        if (Include_ExpenseActivity.Includes_Invoice(Invoice_Id))
        {
            // A missing quantity becomes a count of 0, and a missing matter id falls back to
            // NoMatterId.
            yield return new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id = id,
                    DisplayOrder = Input.DisplayOrder,
                    Description = Input.Description,
                    Date = Input.TransDate,
                    Total =
                    {
                        Override = Input.Amount
                    },
                    Unit =
                    {
                        Kind = BillingUnitKind.GivenUnitCount,
                        Count = Input.Quantity ?? 0
                    },
                    Parent =
                    {
                        Type = MigrationDbContextTables.MatterPacket,
                        Id = Input.MatterId ?? NoMatterId
                    },
                    ArInvoice =
                    {
                        Id = Invoice_Id
                    },
                    ExpenseActivityTemplate =
                    {
                        Id = GetExpenseEntryTemplateId(Input.ExpenseEntryTemplateId)
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value)
                    }
                }
            }.Create();
        }
    }
}
