/*
 * Holds a tax code definition as an immutable record: its GUID, rate percent, name and
 * description, GlTaxCode, row version, splits, and deleted, group and usable flags. The debugger
 * view adds the GUID, name and deleted state to the base display. ToString wraps the PrintMembers
 * output in the type name and braces.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

public record TaxCodeJson : JsonRecord
{
    public string TaxCodeGUID { get; init; }

    public decimal RatePercent { get; init; }

    public string TaxCodeDescription { get; init; }

    public string TaxCodeName { get; init; }

    public bool Deleted { get; init; }

    public string GlTaxCode { get; init; }

    public long RowVersion { get; init; }

    public object TaxCodeSplits { get; init; }

    public bool IsGroupTaxCode { get; init; }

    public bool IsTaxCodeUsable { get; init; }

    /// <summary>
    /// The GUID goes to the Id part, the name to Data, and the Deleted flag to the Status part of
    /// the display chain, in that order after the base has added its own parts.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(TaxCodeGUID)
            .Data.Add(TaxCodeName)
            .Status.IsDeleted(Deleted);

    public override String ToString()
    {
        var builder = new StringBuilder();

        builder.Append("TaxCodeJson");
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
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(TaxCodeGUID));
        builder.Append(" = ");
        builder.Append(this.TaxCodeGUID);

        builder.Append(", ");
        builder.Append(nameof(RatePercent));
        builder.Append(" = ");
        // RatePercent prints with the current culture and its stored scale, so 10.00m gives
        // RatePercent = 10.00.
        builder.Append(this.RatePercent.ToString());

        builder.Append(", ");
        builder.Append(nameof(TaxCodeDescription));
        builder.Append(" = ");
        builder.Append(this.TaxCodeDescription);

        builder.Append(", ");
        builder.Append(nameof(TaxCodeName));
        builder.Append(" = ");
        builder.Append(this.TaxCodeName);

        builder.Append(", ");
        builder.Append(nameof(Deleted));
        builder.Append(" = ");
        // Here Deleted is a bool and prints as True or False, unlike the long-typed flags in
        // TaskCodeFeeJson.
        builder.Append(this.Deleted.ToString());

        builder.Append(", ");
        builder.Append(nameof(GlTaxCode));
        builder.Append(" = ");
        builder.Append(this.GlTaxCode);

        builder.Append(", ");
        builder.Append(nameof(RowVersion));
        builder.Append(" = ");
        builder.Append(this.RowVersion.ToString());

        builder.Append(", ");
        builder.Append(nameof(TaxCodeSplits));
        builder.Append(" = ");
        // TaxCodeSplits is typed object, so StringBuilder.Append(object) writes whatever that
        // object's ToString returns, and nothing when it is null.
        builder.Append(this.TaxCodeSplits);

        builder.Append(", ");
        builder.Append(nameof(IsGroupTaxCode));
        builder.Append(" = ");
        builder.Append(this.IsGroupTaxCode.ToString());

        builder.Append(", ");
        builder.Append(nameof(IsTaxCodeUsable));
        builder.Append(" = ");
        builder.Append(this.IsTaxCodeUsable.ToString());

        return true;
    }
}
