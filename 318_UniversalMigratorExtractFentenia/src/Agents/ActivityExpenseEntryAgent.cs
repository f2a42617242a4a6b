/*
 * Turns each legacy activity expense entry into at most one expense activity packet frame, emitted
 * only when its invoice passes the expense-activity include and the flag check also succeeds. The
 * packet's parent is built from the entry's matter id in the matter packet group, its template
 * comes from the billing code, and its created and updated times are shifted from UTC into the
 * target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class ActivityExpenseEntryAgent : Agent<ActivityExpenseEntry, Include_Any>
{
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityExpenseEntry Input, QueryExtractorInputContext InputContext)
    {
        // The id is aggregated from the entry id together with its matter id, not from the entry
        // id alone.
        string Id = Frame.AggregateId($"{Input.Id}", $"{Input.MatterId}");
        string InvoiceId = $"{Input.InvoiceId}";

        // Includes_Invoice is tested first; when either test fails the method yields nothing and
        // the entry is dropped.
        if (Include_ExpenseActivity.Includes_Invoice(InvoiceId) && FlagOptions.IsEnabled(Include_ExpenseActivity, false))
        {
            (string Id, string Group) Parent = PolymorphicIds.FirstValidOrBlank([new($"{Input.MatterId}", MigrationDbContextTables.MatterPacket)]);
            // Total is set as an override with the entry's own total, while rate and count are
            // copied separately rather than derived from each other.
            yield return FrameExtensions.Create(new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id = Id,
                    Description = Input.Description,
                    Date = Input.Date,
                    Total =
                    {
                        Override = Input.Total,
                    },
                    Unit =
                    {
                        Rate = Input.UnitAmount,
                        Count = Input.Quantity,
                    },
                    Parent = PolymorphicIds.From(Parent.Id, Parent.Group),
                    ArInvoice = { Id = InvoiceId },
                    ExpenseActivityTemplate = { Id = GetBillingCodeId(Input.BillingCodeId) },
                    User = { Id = $"{Input.UserId}" },
                    Created =
                    {
                        At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser($"{Input.Created_By}"),
                    },
                    Updated =
                    {
                        At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value),
                    },
                }
            });
        }
    }
}
