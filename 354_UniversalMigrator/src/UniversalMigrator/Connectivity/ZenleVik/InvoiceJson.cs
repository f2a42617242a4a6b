/*
 * Immutable invoice record on JsonBase<long>, holding nullable dates, string amounts, a Case
 * reference to a MatterJson, the bank account, a status and a number.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.JsonSerializer;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record InvoiceJson : JsonBase<long>
{
    public DateTimeOffset? Invoice_Date { get; init; }
    public DateTimeOffset? Due_Date { get; init; }
    public string Total_Amount { get; init; }
    public string Paid_Amount { get; init; }
    public IdReferenceJson<long, MatterJson> Case { get; init; }
    public BankAccountJson Bank_Account { get; init; }
    public string View_Url { get; init; }
    public InvoiceJsonStatus Status { get; init; }
    public string Invoice_Number { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // After the base's output, appends Total_Amount to Data with the label "@Total_Amount",
        // Invoice_Number to Postfix and Status to the Status part.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Total_Amount, "@Total_Amount")
            .Postfix.Add(Invoice_Number).Status.Add(Status);
    }
}
