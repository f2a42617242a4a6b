/*
 * Turns each legacy expense entry into an expense activity packet, but only when its invoice
 * passes the expense-activity include filter; otherwise nothing is yielded for that entry. The
 * packet is tied to its matter, invoice and activity template by id, and its date is set in the
 * resolved target time zone.
 */
#nullable disable
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PcLaw2021.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class ActivityExpenseEntryAgent : Agent<ActivityExpenseEntry, Include_Any>
{
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required ActivityTemplateCache ActivityCodes { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityExpenseEntry Input, QueryExtractorInputContext InputContext)
    {
        var id = $"{Input.Id}";

        if (Include_ExpenseActivity.Includes_Invoice(Input.InvoiceId))
        {
            // The entry's own description wins; when it is blank, the cached template subject is
            // used, and a null from an unknown code id is dropped like any blank.
            var description = (new []{ Input.Description, ActivityCodes.ById.TryGetValue(Input.ActivityCodeId)?.Subject }).WhereIsNotBlank().Coalesce();
            
            // The rate equals the amount with a count of one, so rate × count matches the
            // overridden total: 45.00 × 1 = 45.00.
            var result = new Frame<ExpenseActivityPacket>()
                {
                    Original = {
                        Status = GetPacketStatus(Input.Status),
                        Id = id,
                        Description = description ?? string.Empty,
                        Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                        Total = { Override = Input.Amount },
                        Unit = { Rate = Input.Amount, Count = decimal.One },
                        Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                        ArInvoice = { Id = $"{Input.InvoiceId}" },
                        ExpenseActivityTemplate = { Id = $"{Input.ActivityCodeId}" }
                    }
                }
                .Create();
            
            yield return result;
        }
    }
}
