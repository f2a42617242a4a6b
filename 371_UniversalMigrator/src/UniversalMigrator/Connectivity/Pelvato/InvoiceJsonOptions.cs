/*
 * Holds invoice display flags that System.Text.Json reads and writes, and turns them into text for
 * logs or debugging. ToString writes the type name and an opening brace, then calls PrintMembers.
 * PrintMembers lets the JsonRecord base print its own members first, then appends each property
 * here as "Name = value" in declaration order. Booleans print as True or False, so a default
 * instance shows every flag as False.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record InvoiceJsonOptions : JsonRecord
{
    /// <summary>
    /// Serialized under the JSON key "$type" rather than under the property name; the other
    /// properties here use the serializer's default naming.
    /// </summary>
    [JsonPropertyName("$type")]
    public string JsonType { get; init; }
    public bool ShowInvoiceSummary { get; init; }
    public bool ShowAccountSummary { get; init; }
    public bool ShowTransactionHistory { get; init; }
    public bool HidePriorBalance { get; init; }
    public bool ShowSummaryForTimekeepers { get; init; }
    public bool HidePaymentSummary { get; init; }
    public bool ShowHoursSummary { get; init; }
    public bool HideFeeTotal { get; init; }
    public bool HideFeeTotalSummary { get; init; }

    /// <summary>
    /// Returns a string representation of this instance.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("InvoiceJsonOptions");
        builder.Append(" { ");
        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // giving "InvoiceJsonOptions { ... HideFeeTotalSummary = False }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends the members of this instance to the supplied string builder.
    /// </summary>
    /// <param name="builder"> The string bulider to append members into. </param>
    /// <returns> Whether or not members were appended. </returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base printed something, so a base with no members
        // leaves no leading separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(JsonType));
        builder.Append(" = ");
        // A null JsonType appends nothing, so it prints as "JsonType = " with an empty value.
        builder.Append(this.JsonType);

        builder.Append(", ");
        builder.Append(nameof(ShowInvoiceSummary));
        builder.Append(" = ");
        builder.Append(this.ShowInvoiceSummary.ToString());

        builder.Append(", ");
        builder.Append(nameof(ShowAccountSummary));
        builder.Append(" = ");
        builder.Append(this.ShowAccountSummary.ToString());

        builder.Append(", ");
        builder.Append(nameof(ShowTransactionHistory));
        builder.Append(" = ");
        builder.Append(this.ShowTransactionHistory.ToString());

        builder.Append(", ");
        builder.Append(nameof(HidePriorBalance));
        builder.Append(" = ");
        builder.Append(this.HidePriorBalance.ToString());

        builder.Append(", ");
        builder.Append(nameof(ShowSummaryForTimekeepers));
        builder.Append(" = ");
        builder.Append(this.ShowSummaryForTimekeepers.ToString());

        builder.Append(", ");
        builder.Append(nameof(HidePaymentSummary));
        builder.Append(" = ");
        builder.Append(this.HidePaymentSummary.ToString());

        builder.Append(", ");
        builder.Append(nameof(ShowHoursSummary));
        builder.Append(" = ");
        builder.Append(this.ShowHoursSummary.ToString());

        builder.Append(", ");
        builder.Append(nameof(HideFeeTotal));
        builder.Append(" = ");
        builder.Append(this.HideFeeTotal.ToString());

        builder.Append(", ");
        builder.Append(nameof(HideFeeTotalSummary));
        builder.Append(" = ");
        builder.Append(this.HideFeeTotalSummary.ToString());

        // Returns true even when the base printed nothing, because this type always adds JsonType
        // and its nine flags.
        return true;
    }
}
