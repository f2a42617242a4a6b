/*
 * Turns one legacy expense activity into one expense packet for each invoice it belongs to, plus
 * optional tag links. Invoice ids come from Cache, keyed by the activity's Id. When that lookup
 * gives nothing, one invoice id is made up from the activity status, so every activity still
 * yields output. Each invoice id then drives its own packet, and the tag links hang off that
 * packet's id. So an activity on invoices A and B, with tags enabled, yields two expense packets
 * and four tag link packets.
 */
namespace UniversalMigrator.Extract.Omega.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

/// <summary>
/// Needs its four init-only dependencies set before ConvertItemAsync runs, since each is read while
/// converting.
/// </summary>
internal class ExpenseActivityAgent
    : Agent<ExpenseActivity, Include_Any>
{
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }
    public required UserCache_ByFixedMatterId MatterLookupCache { protected get; init; }
    public required InvoiceRelatedExpenseActivityCache_ByTimeActivityId Cache {  protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ExpenseActivity Input,
        QueryExtractorInputContext InputContext)
    {
        // Invoice ids are kept as strings so that real ids from the cache and made-up ids can
        // share one loop.
        var invoices = new List<string>();
        foreach (var invoice in Cache.ByIds[Input.Id])
        {
            invoices.Add($"{invoice.InvoiceId}");
        }
        if (invoices.IsEmpty())
        {
            // Activities that are neither New nor WrittenOff get an id made by PrefixId from the
            // status text and Activity_BilledNoInvoiceId, so activities with the same status share
            // that id.
            if (Input.ActivityEntryStatus != ActivityStatus.New && Input.ActivityEntryStatus != ActivityStatus.WrittenOff)
            {
                var InvoiceId = Frame.PrefixId($"{Input.ActivityEntryStatus}", Activity_BilledNoInvoiceId);
                invoices.Add(InvoiceId);
            }
            else
            {
                // New and WrittenOff activities with no invoice get an id built from the name
                // UnkeyedReference instead.
                invoices.Add(nameof(UnkeyedReference)!.api());
            }
        }
        foreach (var InvoiceId in invoices)
        {
            var Include_Invoice = Include_ExpenseActivity.Includes_Invoice(InvoiceId);
            // The packet id is built from both the activity id and the invoice id, so the same
            // activity on two invoices gives two distinct ids.
            var ExpenseActivityId = GetExpenseActivityId(Input.Id, InvoiceId);
            if (Include_Invoice)
            {
                var Status = Input.ActivityEntryStatus == ActivityStatus.WrittenOff ? PacketStatus.WrittenOff : PacketStatus.Draft;
                // The IsWrittenOff flag wins over the status: an activity whose status is New but
                // whose flag is set still ends up WrittenOff.
                Status = Input.IsWrittenOff ? PacketStatus.WrittenOff : Status;
                var MatterId = GetMatterId_ByFixedMatterId(Input.FixedMatterId, MatterLookupCache);
                yield return new Frame<ExpenseActivityPacket>(
                    Original: new()
                    {
                        Status = Status,
                        Id = ExpenseActivityId,
                        Subject = Input.Subject,
                        Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                        Total = { Override = Input.Total_Override },
                        Unit = { Count = Input.Units },
                        Parent = { Type = Tables.MatterPacket, Id = MatterId },
                        ArInvoice = { Id = InvoiceId },
                        ExpenseActivityTemplate = { Id = Input.ExpenseActivityTemplateId },
                    }
                )
                {
                    Source = { Content = SerializeToString(Input) },
                }.Create();
            }
            // Tag links are only made for invoices whose expense packet was emitted, so each link
            // points at a packet that exists.
            if (Include_Invoice && Include_ActivityTagRelatedExpenseActivity.IsEnabled())
            {
                // Each expense gets exactly two tag ids, one from its task code and one from its
                // activity code.
                string[] ActivityTagIds =
                [
                    GetTagTaskCodeId(Input.TaskCode),
                    GetTagActivityCodeId(Input.ActivityCode)
                ];
                foreach (var ActivityTagId in ActivityTagIds)
                {
                    // The link id prefixes the tag id with the expense id, keeping it unique per
                    // expense and tag. Links are finished with CreateIfValid, where the expense
                    // packet uses Create.
                    yield return new Frame<ActivityTagRelatedEntityPacket>(
                        Original: new()
                        {
                            Id = Frame.PrefixId(ExpenseActivityId, ActivityTagId),
                            ActivityTag = { Id = ActivityTagId },
                            RelatedTo = PolymorphicIds.From(ExpenseActivityId, Tables.ExpenseActivityPacket),
                        }
                    ).CreateIfValid();
                }
            }
        }
    }
}
