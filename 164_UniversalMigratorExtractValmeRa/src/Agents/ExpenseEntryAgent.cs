/*
 * Turns one legacy expense entry into at most one expense-activity packet tied to a matter. Ids
 * for the entry, invoice, matter, template and users are resolved first. Billed entries with no
 * invoice get the Billed_NoInvoice value, and written-off or reversed entries have their total
 * zeroed. Entries whose invoice the include filter rejects, or that have no matter, are skipped.
 * The packet's dates are shifted to the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.ValmeRa;
using Agents_Exp = UniversalMigrator.Agents.Include_ExpenseActivity;
using Agents_Utb = UniversalMigrator.Agents.Include_Any;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class ExpenseEntryAgent : Agent<ExpenseEntry, Agents_Utb>
{
    /// <summary>
    /// Used only to filter entries by their resolved invoice id.
    /// </summary>
    public required Agents_Exp Include_ExpenseActivity { protected get; init; }
    public required TimeKeeperCache_ByReferenceCode TimeKeepers { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseEntry        Input,
                                                                       QueryExtractorInputContext InputContext)
    {
        string Id = GetExpenseEntryId(Input.Id),
               Invoice = GetInvoiceId(Input.MatterId, Input.BillNumber);

        // A billed entry with no resolvable invoice still gets an invoice value, so the include
        // filter sees it as billed rather than blank.
        if (Invoice.IsBlank() && Input.TransactionStatus == TransactionStatus.Billed)
            Invoice = Billed_NoInvoice;

        string Matter = GetMatterId(Input.MatterId);

        // A missing override becomes 0 rather than null.
        decimal Total = Input.Total_Override ?? 0;

        // A written-off or reversed entry is still emitted, but with total 0. For example, an
        // entry with an override of 150.00 that was reversed is emitted with Total.Override = 0,
        // and its status still comes from GetTransactionPacketStatus.
        if (Input.TransactionStatus is TransactionStatus.WrittenOff or TransactionStatus.Reversed) Total = 0;

        // Skipped entries yield nothing, so the caller receives an empty sequence for them.
        if (!Include_ExpenseActivity.Includes_Invoice(Invoice) || !Matter.IsNotBlank()) yield break;

        PacketStatus Status = GetTransactionPacketStatus(Input.TransactionStatus);
        bool         Billable = Input.IsBillable;

        // Parent is the matter as a polymorphic id. The activity's user comes from the timekeeper
        // cache, while the creator comes from GetUserId.
        yield return new Frame <ExpenseActivityPacket>
                     {
                         Original =
                         {
                             Status = Status,
                             Id     = Id,
                             ReferenceCode = Input.ReferenceCode,
                             Subject = Input.Subject,
                             Description = Input.Description,
                             Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                             IsBillable = Billable,
                             Total =
                             {
                                 Override = Total
                             },
                             Parent = PolymorphicIds.From(Matter, MigrationDbContextTables.MatterPacket),
                             ArInvoice =
                             {
                                 Id = Invoice
                             },
                             ExpenseActivityTemplate =
                             {
                                 Id = GetCommonTemplateId(Input.TemplateId)
                             },
                             User =
                             {
                                 Id = GetTimeKeeperId(TimeKeepers, Input.TimeKeeperReferenceCode)
                             },
                             Created =
                             {
                                 At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                                 By = PolymorphicIds.FromUser(GetUserId(Input.Created_ById))
                             },
                             Updated =
                             {
                                 At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value)
                             }
                         }
                     }.CreateIfValid();
    }
}
