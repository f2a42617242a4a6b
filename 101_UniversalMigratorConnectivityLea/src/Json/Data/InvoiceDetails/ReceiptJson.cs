/*
 * Holds one receipt entry as an immutable record: its transaction date, memo, amount, receipt and
 * receipt item GUIDs, and a reversal flag. The debugger view adds the receipt GUID, memo and
 * amount to the base display, while ToString wraps the PrintMembers text in the type name and
 * braces.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

public record ReceiptJson : JsonRecord
{
    public DateTimeOffset TransactionDate { get; init; }

    public string Memo { get; init; }

    public decimal Amount { get; init; }

    public string ReceiptGUID { get; init; }

    public string ReceiptItemGUID { get; init; }

    public bool ReversedOrReversal { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(ReceiptGUID)
            .Data.Add(Memo)
            .Postfix.Add(Amount);

    public override String ToString()
    {
        var builder = new StringBuilder();

        builder.Append("ReceiptJson");
        builder.Append(" { ");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // Base members come first, and the comma separator is written only when the base reports
        // that it appended something.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(TransactionDate));
        builder.Append(" = ");
        // DateTimeOffset and decimal format with the current culture, so the same amount can print
        // as 12.50 or 12,50 depending on the machine; decimal keeps its scale, so 12.50m prints
        // with two decimals.
        builder.Append(this.TransactionDate.ToString());

        builder.Append(", ");
        builder.Append(nameof(Memo));
        builder.Append(" = ");
        builder.Append(this.Memo);

        builder.Append(", ");
        builder.Append(nameof(Amount));
        builder.Append(" = ");
        builder.Append(this.Amount.ToString());

        builder.Append(", ");
        builder.Append(nameof(ReceiptGUID));
        builder.Append(" = ");
        builder.Append(this.ReceiptGUID);

        builder.Append(", ");
        builder.Append(nameof(ReceiptItemGUID));
        builder.Append(" = ");
        builder.Append(this.ReceiptItemGUID);

        builder.Append(", ");
        builder.Append(nameof(ReversedOrReversal));
        builder.Append(" = ");
        builder.Append(this.ReversedOrReversal.ToString());

        return true;
    }
}
