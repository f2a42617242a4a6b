/*
 * Holds one tax group record read from JSON, with federal and state tax settings. Its properties
 * have public setters, so unlike TaskCodeJson the values can be changed after the object is built.
 * ToString writes the type name and braces and asks PrintMembers for the body. PrintMembers prints
 * the JsonBase members first, then each property of this record in declaration order, joined by ",
 * ".
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public record TaxGroupJson : JsonBase
{
    public string TaxExemptSectionTitle { get; set; } = "";
    public string Description { get; set; } = "";
    /// <summary>
    /// The tax amounts and rates use decimal rather than double. Their printed form comes from
    /// decimal.ToString under the current culture.
    /// </summary>
    public decimal FedTaxDisb { get; set; }
    public bool FedTaxedonState { get; set; }
    public decimal FedTaxFees { get; set; }
    public string InvoiceDisplayName { get; set; } = "";
    public string Name { get; set; } = "";
    public bool ShowTaxExemptSeparate { get; set; }
    /// <summary>
    /// The two State...Date values are stored as long. They print as plain integers, not as
    /// formatted dates.
    /// </summary>
    public long StateEffectiveInvoiceDate { get; set; }
    public long StateExemptChargesBeforeDate { get; set; }
    public decimal StateTaxDisb { get; set; }
    public decimal StateTaxFees { get; set; }
    public decimal StateTaxForFedCalc { get; set; }
    public long Status { get; set; }
    public string TaxBilled { get; set; } = "";

    /// <summary>
    /// Defines a human-readable label for the Debugger Variables window.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name);

    /// <summary>
    /// Renders all the properties of this object as a human-readable string.
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append($$"""{{nameof(TaxGroupJson)}} { """);
        // PrintMembers always returns true, so the output always ends with a space before "}".
        if (PrintMembers(sb))
            sb.Append(' ');

        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Helper method for implementing <see langword="ToString"/> in derived types.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma after the base members is added only when the base reported writing any.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($$"""{{nameof(TaxExemptSectionTitle)}} = """);
        // TaxExemptSectionTitle comes first here although it is declared before Description, so
        // the printed order matches the property order above.
        builder.Append(TaxExemptSectionTitle);
        builder.Append($$""", {{nameof(Description)}} = """);
        builder.Append(Description);
        builder.Append($$""", {{nameof(FedTaxDisb)}} = """);
        builder.Append(FedTaxDisb.ToString());
        builder.Append($$""", {{nameof(FedTaxedonState)}} = """);
        // Booleans print as "True" or "False" through bool.ToString.
        builder.Append(FedTaxedonState.ToString());
        builder.Append($$""", {{nameof(FedTaxFees)}} = """);
        builder.Append(FedTaxFees.ToString());
        builder.Append($$""", {{nameof(InvoiceDisplayName)}} = """);
        builder.Append(InvoiceDisplayName);
        builder.Append($$""", {{nameof(Name)}} = """);
        builder.Append(Name);
        builder.Append($$""", {{nameof(ShowTaxExemptSeparate)}} = """);
        builder.Append(ShowTaxExemptSeparate.ToString());
        builder.Append($$""", {{nameof(StateEffectiveInvoiceDate)}} = """);
        builder.Append(StateEffectiveInvoiceDate.ToString());
        builder.Append($$""", {{nameof(StateExemptChargesBeforeDate)}} = """);
        builder.Append(StateExemptChargesBeforeDate.ToString());
        builder.Append($$""", {{nameof(StateTaxDisb)}} = """);
        builder.Append(StateTaxDisb.ToString());
        builder.Append($$""", {{nameof(StateTaxFees)}} = """);
        builder.Append(StateTaxFees.ToString());
        builder.Append($$""", {{nameof(StateTaxForFedCalc)}} = """);
        builder.Append(StateTaxForFedCalc.ToString());
        builder.Append($$""", {{nameof(Status)}} = """);
        builder.Append(Status.ToString());
        builder.Append($$""", {{nameof(TaxBilled)}} = """);
        builder.Append(TaxBilled);

        // Always true, because this method unconditionally appends its own members.
        return true;
    }
}
