/*
 * Holds a task code fee row as an immutable record: GUIDs for the task and tax code, names and
 * descriptions, rate amounts, and flags and counters stored as long integers. Only the task code
 * GUID is added to the base debugger display. ToString lists every property through PrintMembers
 * and wraps the result in the type name and braces.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

public record TaskCodeFeeJson : JsonRecord
{
    public string TaskCodeGUID { get; init; }

    public string TaxCodeGUID { get; init; }

    public string NameFileAs { get; init; }

    public string BillingDescription { get; init; }

    public long GroupOnInvoice { get; init; }

    public long Deleted { get; init; }

    public decimal AmountRate { get; init; }

    public decimal IncTax { get; init; }

    public long RateID { get; init; }

    public long Timed { get; init; }

    public long RowVers { get; init; }

    public long Billing_Mode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Id.Add(TaskCodeGUID);

    public override String ToString()
    {
        var builder = new StringBuilder();

        builder.Append("TaskCodeFeeJson");
        builder.Append(" { ");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// Because this record declares PrintMembers itself, C# generates none, so a property added to
    /// the record will not appear in ToString unless it is also appended here.
    /// </summary>
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        // Each member is written as Name = value, joined by a comma and space in declaration
        // order; a null string appends nothing, so a null BillingDescription leaves
        // BillingDescription = with no value.
        builder.Append(nameof(TaskCodeGUID));
        builder.Append(" = ");
        builder.Append(this.TaskCodeGUID);

        builder.Append(", ");
        builder.Append(nameof(TaxCodeGUID));
        builder.Append(" = ");
        builder.Append(this.TaxCodeGUID);

        builder.Append(", ");
        builder.Append(nameof(NameFileAs));
        builder.Append(" = ");
        builder.Append(this.NameFileAs);

        builder.Append(", ");
        builder.Append(nameof(BillingDescription));
        builder.Append(" = ");
        builder.Append(this.BillingDescription);

        builder.Append(", ");
        builder.Append(nameof(GroupOnInvoice));
        builder.Append(" = ");
        // The long fields print as plain integers, so a GroupOnInvoice of 1 appears as
        // GroupOnInvoice = 1.
        builder.Append(this.GroupOnInvoice.ToString());

        builder.Append(", ");
        builder.Append(nameof(Deleted));
        builder.Append(" = ");
        builder.Append(this.Deleted.ToString());

        builder.Append(", ");
        builder.Append(nameof(AmountRate));
        builder.Append(" = ");
        builder.Append(this.AmountRate.ToString());

        builder.Append(", ");
        builder.Append(nameof(IncTax));
        builder.Append(" = ");
        builder.Append(this.IncTax.ToString());

        builder.Append(", ");
        builder.Append(nameof(RateID));
        builder.Append(" = ");
        builder.Append(this.RateID.ToString());

        builder.Append(", ");
        builder.Append(nameof(Timed));
        builder.Append(" = ");
        builder.Append(this.Timed.ToString());

        builder.Append(", ");
        builder.Append(nameof(RowVers));
        builder.Append(" = ");
        builder.Append(this.RowVers.ToString());

        builder.Append(", ");
        builder.Append(nameof(Billing_Mode));
        builder.Append(" = ");
        builder.Append(this.Billing_Mode.ToString());

        // Returning true tells ToString, and any derived PrintMembers, that members were written,
        // so each adds its separator.
        return true;
    }
}
