/*
 * Turns each expense activity record from the cached API query into migration packets.
 * GetItemsAsync supplies the records, and ConvertItemAsync yields an expense packet when the
 * invoice filter accepts the record, then custom field value packets when that option is enabled.
 * The two checks are independent, so custom field packets are still yielded for an expense whose
 * invoice was filtered out.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZenleVik.Agents;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// Class that converts expenseactivity data.
/// </summary>
class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
    /// <summary>
    /// Gets the controls used to enable or disable a option.
    /// </summary>
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    /// <summary>
    /// Controls whether custom field value packets are emitted for each expense.
    /// </summary>
    public required Include_ExpenseActivityCustomFieldValue Include_ExpenseActivityCustomFieldValue { protected get; init; }
    /// <summary>
    /// Source of the expense records, returned directly as the item stream.
    /// </summary>
    public required ExpenseActivityApiQuery Cache { protected get; init; }
    /// <inheritdoc />
    protected async override IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input,
        QueryExtractorInputContext InputContext)
    {
        string id = GetExpenseId(Input.Id);

        // Missing or unparseable units or cost become 0, so the amount is 0 rather than the
        // conversion failing; for example, units 2.5 and cost 40 give an amount of 100.
        decimal units = Input.Units.Parse().AsDecimal().TryGetValue().GetValueOrDefault();
        decimal cost = Input.Cost.Parse().AsDecimal().TryGetValue().GetValueOrDefault();
        decimal amount = units * cost;
        string invoiceId = GetInvoiceId(Input);

        if (Include_ExpenseActivity.Includes_Invoice(invoiceId))
        {
            Frame<ExpenseActivityPacket> entry = new();
            entry.Original.Id = id;
            entry.Original.Description = Input.Description.Coalesce();
            entry.Original.Date = Input.Entry_Date;
            entry.Original.IsBillable = Input.Billable;
            // The total is set explicitly to the computed units times cost.
            entry.Original.Total.Override = amount;
            entry.Original.Unit.Rate = cost;
            entry.Original.Unit.Count = units;
            entry.Original.Parent = PolymorphicIds.From(GetMatterId(Input.Case?.Id), MigrationDbContextTables.MatterPacket);
            entry.Original.ArInvoice.Id = invoiceId;
            // Records without an activity name fall back to Empty_Template.
            entry.Original.ExpenseActivityTemplate.Id = Input.Activity_Name ?? Empty_Template;
            entry.Original.User.Id = GetUserId(Input.Staff?.Id);
            entry.Source.Content = Serialize(Input);
            entry.Source.View_Url = GetViewUrl(Input);
            yield return entry.WithMeta(Input).Create();
        }

        if (Include_ExpenseActivityCustomFieldValue.IsEnabled())
        {
            // Custom field packets are tied to the expense through the same id computed above.
            await foreach (object packet in GetCustomFieldValuePacketsAsync(id, MigrationDbContextTables.ExpenseActivityPacket, Input).DefaultAwait())
            {
                yield return packet;
            }
        }
    }
    /// <inheritdoc />
    protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
