/*
 * Expense entry with amount, date, description and vendor, plus optional marketing source, case
 * type and office ids.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record ExpenseJson : JsonRecord<Int64>
{
    public Decimal Amount { get; init; }
    public DateTimeOffset ExpenseDate { get; init; }
    public String? ExpenseDescription { get; init; }
    public Int64? MarketingSourceId { get; init; }
    public Int64? CaseTypeId { get; init; }
    public Int64? OfficeId { get; init; }
    public String? Vendor { get; init; }

    /// <summary>
    /// The debugger display shows the description as data, then the amount and the marketing source
    /// id as postfixes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(ExpenseDescription).Postfix.Add(Amount).Postfix.AddExpression(MarketingSourceId);
}
