/*
 * Models one version of an invoice as exchanged in JSON: identifiers, debtors, entries, dates,
 * totals, display settings and status. It also turns itself into text. ToString wraps the output
 * of PrintMembers in "InvoiceJsonVersion { ... }". PrintMembers lets the JsonRecord base print
 * first, then appends every property as "Name = value" in declaration order. Nested records such
 * as AdditionalOptions print through their own ToString, so they appear inline with their own
 * braces.
 */
using System;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record InvoiceJsonVersion : JsonRecord
{
    /// <summary>
    /// Written and read under the JSON key "$type"; the other properties use the serializer's
    /// default naming.
    /// </summary>
    [JsonPropertyName("$type")]
    public string JsonType { get; init; }
    public string VersionId { get; init; }
    public string MatterId { get; init; }
    /// <summary>
    /// Nullable, so a missing or null array in the JSON stays distinct from an empty one.
    /// </summary>
    public ImmutableArray<InvoiceJsonDebtor>? Debtors { get; init; }
    public string Description { get; init; }
    public long InvoiceNumber { get; init; }
    /// <summary>
    /// IssuedDate, DueDate and PaidDate are plain long numbers, unlike ValidFrom and ValidTo, which
    /// are DateTime; the long fields print as digits with no date formatting.
    /// </summary>
    public long IssuedDate { get; init; }
    public long DueDate { get; init; }
    public DateTime ValidFrom { get; init; }
    public DateTime? ValidTo { get; init; }
    public ImmutableArray<InvoiceJsonEntry>? Entries { get; init; }
    /// <summary>
    /// Typed as object, so when System.Text.Json fills these it stores a JsonElement holding the
    /// raw JSON value rather than a typed model. The same holds for Discount, InterestSettings and
    /// each item of InterestEntries.
    /// </summary>
    public object FeesOverallSummary { get; init; }
    public object ExpensesOverallSummary { get; init; }
    public object FeesTotalOverride { get; init; }
    public object ExpensesTotalOverride { get; init; }
    public object Discount { get; init; }
    public InvoiceJsonLayout Layout { get; init; }
    public InvoiceJsonOptions AdditionalOptions { get; init; }
    public InvoiceJsonStatus Status { get; init; }
    public long PaidDate { get; init; }
    public string UserId { get; init; }
    public string InvoiceTitle { get; init; }
    public string InvoiceTitleLine2 { get; init; }
    public string Footer { get; init; }
    public bool Waived { get; init; }
    public string MerchantPaymentReference { get; init; }
    public decimal FeeTaxRate { get; init; }
    public string OriginalBoostRouteHeader { get; init; }
    public bool IsOriginalInvoice { get; init; }
    public bool HasBeenFinalized { get; init; }
    public string TemplateId { get; init; }
    public object InterestSettings { get; init; }
    public ImmutableArray<object>? InterestEntries { get; init; }
    public string InvoiceId { get; init; }

    /// <summary>
    /// Returns a string representation of this instance.
    /// </summary>
    public override string ToString()
    {
        // PrintMembers here always returns true, so the output always has a space before the
        // closing brace.
        StringBuilder builder = new StringBuilder();
        builder.Append("InvoiceJsonVersion");
        builder.Append(" { ");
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
        // A comma follows the base output only when the base printed members, so the list never
        // starts with a separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(JsonType));
        builder.Append(" = ");
        // A null string appends nothing, so a missing value shows as "Name = " with nothing after
        // it.
        builder.Append(this.JsonType);
        
        builder.Append(", ");
        builder.Append(nameof(VersionId));
        builder.Append(" = ");
        builder.Append(this.VersionId);

        builder.Append(", ");
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(this.MatterId);

        builder.Append(", ");
        builder.Append(nameof(Debtors));
        builder.Append(" = ");
        // Calling ToString on an empty nullable returns an empty string rather than throwing, so a
        // null Debtors prints an empty value; Entries, ValidTo and InterestEntries behave the same
        // way.
        builder.Append(this.Debtors.ToString());

        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(this.Description);

        builder.Append(", ");
        builder.Append(nameof(InvoiceNumber));
        builder.Append(" = ");
        builder.Append(this.InvoiceNumber.ToString());

        builder.Append(", ");
        builder.Append(nameof(IssuedDate));
        builder.Append(" = ");
        builder.Append(this.IssuedDate.ToString());

        builder.Append(", ");
        builder.Append(nameof(DueDate));
        builder.Append(" = ");
        builder.Append(this.DueDate.ToString());

        builder.Append(", ");
        builder.Append(nameof(ValidFrom));
        builder.Append(" = ");
        // DateTime.ToString uses the current culture, so ValidFrom and ValidTo can print
        // differently from one machine to another.
        builder.Append(this.ValidFrom.ToString());

        builder.Append(", ");
        builder.Append(nameof(ValidTo));
        builder.Append(" = ");
        builder.Append(this.ValidTo.ToString());

        builder.Append(", ");
        builder.Append(nameof(Entries));
        builder.Append(" = ");
        builder.Append(this.Entries.ToString());

        builder.Append(", ");
        builder.Append(nameof(FeesOverallSummary));
        builder.Append(" = ");
        // Append(object) calls the value's ToString and appends nothing for null; for a
        // JsonElement this appends the element's text.
        builder.Append(this.FeesOverallSummary);

        builder.Append(", ");
        builder.Append(nameof(ExpensesOverallSummary));
        builder.Append(" = ");
        builder.Append(this.ExpensesOverallSummary);

        builder.Append(", ");
        builder.Append(nameof(FeesTotalOverride));
        builder.Append(" = ");
        builder.Append(this.FeesTotalOverride);

        builder.Append(", ");
        builder.Append(nameof(ExpensesTotalOverride));
        builder.Append(" = ");
        builder.Append(this.ExpensesTotalOverride);

        builder.Append(", ");
        builder.Append(nameof(Discount));
        builder.Append(" = ");
        builder.Append(this.Discount);

        builder.Append(", ");
        builder.Append(nameof(Layout));
        builder.Append(" = ");
        builder.Append(this.Layout);

        builder.Append(", ");
        builder.Append(nameof(AdditionalOptions));
        builder.Append(" = ");
        // AdditionalOptions prints through InvoiceJsonOptions.ToString, which nests
        // "InvoiceJsonOptions { ... }" inside this output; Layout likewise depends on its own
        // ToString.
        builder.Append(this.AdditionalOptions);

        builder.Append(", ");
        builder.Append(nameof(Status));
        builder.Append(" = ");
        builder.Append(this.Status.ToString());

        builder.Append(", ");
        builder.Append(nameof(PaidDate));
        builder.Append(" = ");
        builder.Append(this.PaidDate.ToString());

        builder.Append(", ");
        builder.Append(nameof(UserId));
        builder.Append(" = ");
        builder.Append(this.UserId);

        builder.Append(", ");
        builder.Append(nameof(InvoiceTitle));
        builder.Append(" = ");
        builder.Append(this.InvoiceTitle);

        builder.Append(", ");
        builder.Append(nameof(InvoiceTitleLine2));
        builder.Append(" = ");
        builder.Append(this.InvoiceTitleLine2);

        builder.Append(", ");
        builder.Append(nameof(Footer));
        builder.Append(" = ");
        builder.Append(this.Footer);

        builder.Append(", ");
        builder.Append(nameof(Waived));
        builder.Append(" = ");
        builder.Append(this.Waived.ToString());

        builder.Append(", ");
        builder.Append(nameof(MerchantPaymentReference));
        builder.Append(" = ");
        builder.Append(this.MerchantPaymentReference);

        builder.Append(", ");
        builder.Append(nameof(FeeTaxRate));
        builder.Append(" = ");
        // Decimal ToString follows the current culture, so a rate of 0.2 can print as 0,2 on some
        // machines.
        builder.Append(this.FeeTaxRate.ToString());

        builder.Append(", ");
        builder.Append(nameof(OriginalBoostRouteHeader));
        builder.Append(" = ");
        builder.Append(this.OriginalBoostRouteHeader);

        builder.Append(", ");
        builder.Append(nameof(IsOriginalInvoice));
        builder.Append(" = ");
        builder.Append(this.IsOriginalInvoice.ToString());

        builder.Append(", ");
        builder.Append(nameof(HasBeenFinalized));
        builder.Append(" = ");
        builder.Append(this.HasBeenFinalized.ToString());

        builder.Append(", ");
        builder.Append(nameof(TemplateId));
        builder.Append(" = ");
        builder.Append(this.TemplateId);

        builder.Append(", ");
        builder.Append(nameof(InterestSettings));
        builder.Append(" = ");
        builder.Append(this.InterestSettings);

        builder.Append(", ");
        builder.Append(nameof(InterestEntries));
        builder.Append(" = ");
        builder.Append(this.InterestEntries.ToString());

        builder.Append(", ");
        builder.Append(nameof(InvoiceId));
        builder.Append(" = ");
        builder.Append(this.InvoiceId);

        // Always returns true: this type adds its own 34 properties whatever the base printed.
        return true;
    }
}
