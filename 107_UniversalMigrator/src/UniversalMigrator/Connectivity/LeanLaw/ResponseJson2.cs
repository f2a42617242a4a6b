/*
 * Extends ResponseJson with two optional arrays read from the JSON properties Charges and
 * Accounts. It exposes both through GetAllValues and prints them through PrintMembers.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeanLaw;

public record ResponseJson2 : ResponseJson
{
    [JsonPropertyName("Charges")]
    public ImmutableArray<FeeActivityTemplateJson>? FeeActivityTemplates { get; init; }

    [JsonPropertyName("Accounts")]
    public ImmutableArray<TrustAccountJson>? TrustAccounts { get; init; }

    /// <summary>
    /// Both entries are boxed; an array absent from the JSON boxes to null, so the result can hold
    /// null items.
    /// </summary>
    protected override object[] GetAllValues() => [
        FeeActivityTemplates,
        TrustAccounts
    ];

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append(nameof(ResponseJson2)).Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma follows only when the base printed something; a null array appends nothing after
        // its label.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(FeeActivityTemplates)).Append(" = ");
        builder.Append(FeeActivityTemplates);
        builder.Append(", ").Append(nameof(TrustAccounts)).Append(" = ");
        builder.Append(TrustAccounts);

        return true;
    }
}
