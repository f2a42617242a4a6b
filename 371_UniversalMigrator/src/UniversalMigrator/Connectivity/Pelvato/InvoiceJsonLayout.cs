/*
 * Holds invoice layout settings read from JSON: two integer line-item configurations, two
 * summary-line descriptions, a set of boolean show/include switches and a "$type" tag. The values
 * are init-only, and ToString with PrintMembers writes them out as record-style text in
 * declaration order.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record InvoiceJsonLayout : JsonRecord
{
    [JsonPropertyName("$type")]
    public string? JsonType { get; init; }
    
    /// <summary>
    /// A raw integer read from JSON and kept as a plain number. Like FeeLineItemConfiguration, it
    /// is 0 when the key is missing.
    /// </summary>
    public int ExpenseLineItemConfiguration { get; init; }
    
    public int FeeLineItemConfiguration { get; init; }
    
    /// <summary>
    /// Each boolean switch here is non-nullable, so a key missing from the payload reads as false,
    /// the same as an explicit false.
    /// </summary>
    public bool ShowStaffNameOnEntries { get; init; }

    public bool ShowRateDurationOnEntries { get; init; }

    public bool ShowRateOnEntries { get; init; }

    public bool ShowDurationOnEntries { get; init; }

    /// <summary>
    /// Nullable, so an absent description stays null and prints as nothing after its label in
    /// PrintMembers.
    /// </summary>
    public string? FeeSummaryLineDescription { get; init; }

    public string? ExpenseSummaryLineDescription { get; init; }

    public bool ShowNonBillableFees { get; init; }

    public bool ShowNonBillableExpenses { get; init; }

    public bool ShowDescriptionForEntries { get; init; }
    
    public bool IncludeNonBillableItems { get; init; }

    public override string ToString()
    {
        var sb = new StringBuilder()
            .Append(@"InvoiceJsonLayout { ");

        if (PrintMembers(sb))
            sb.Append(' ');

        return
            sb
                .Append('}')
                .ToString();
    }

    /// <summary>
    /// Booleans print through Append(object) as "True" or "False". Returning true makes ToString
    /// add a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(@", ");

        builder.Append(@"JsonType = ");
        builder.Append((object?)JsonType);
        builder.Append(@", ExpenseLineItemConfiguration = ");
        builder.Append((object?)ExpenseLineItemConfiguration);
        builder.Append(@", FeeLineItemConfiguration = ");
        builder.Append((object?)FeeLineItemConfiguration);
        builder.Append(@", ShowStaffNameOnEntries = ");
        builder.Append((object?)ShowStaffNameOnEntries);
        builder.Append(@", ShowRateDurationOnEntries = ");
        builder.Append((object?)ShowRateDurationOnEntries);
        builder.Append(@", ShowRateOnEntries = ");
        builder.Append((object?)ShowRateOnEntries);
        builder.Append(@", ShowDurationOnEntries = ");
        builder.Append((object?)ShowDurationOnEntries);
        builder.Append(@", FeeSummaryLineDescription = ");
        builder.Append((object?)FeeSummaryLineDescription);
        builder.Append(@", ExpenseSummaryLineDescription = ");
        builder.Append((object?)ExpenseSummaryLineDescription);
        builder.Append(@", ShowNonBillableFees = ");
        builder.Append((object?)ShowNonBillableFees);
        builder.Append(@", ShowNonBillableExpenses = ");
        builder.Append((object?)ShowNonBillableExpenses);
        builder.Append(@", ShowDescriptionForEntries = ");
        builder.Append((object?)ShowDescriptionForEntries);
        builder.Append(@", IncludeNonBillableItems = ");
        builder.Append((object?)IncludeNonBillableItems);

        return true;
    }
}
