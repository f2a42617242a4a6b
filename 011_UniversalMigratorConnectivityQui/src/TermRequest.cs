/*
 * Builds the body of a payment term request. GetNextContent chains one AddProperty per Optional
 * field into an ExpandoObject, naming each entry with the key TermJson reads, and
 * IRequest<TermJson> names the record paired with the request.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record TermRequest : RequestBase, IRequest<TermJson>
{
    /// <summary>
    /// SyncToken has no counterpart in TermJson; it is only sent.
    /// </summary>
    public required Optional<string> SyncToken { get; init; }

    public required Optional<string> Name { get; init; }

    public required Optional<TermType> Type { get; init; }

    public required Optional<bool> IsActive { get; init; }

    public required Optional<decimal> DiscountPercent { get; init; }

    public required Optional<int?> DueDays_DueAfterDays { get; init; }

    public required Optional<int?> DueDays_DiscountBeforeDays { get; init; }

    public required Optional<int?> DayOfMonth_DueDayOfMonth { get; init; }

    public required Optional<int?> DayOfMonth_DiscountBeforeDayOfMonth { get; init; }

    public required Optional<int?> DayOfMonth_DueNextMonthDays { get; init; }

    /// <summary>
    /// The C# prefixes are dropped in the keys, so DayOfMonth_DueNextMonthDays is written as
    /// DueNextMonthDays and IsActive as Active, matching TermJson's attributes.
    /// </summary>
    protected override object GetNextContent()
        => new ExpandoObject()
            .AddProperty(SyncToken, "SyncToken")
            .AddProperty(Name, "Name")
            .AddProperty(Type, "Type")
            .AddProperty(IsActive, "Active")
            .AddProperty(DiscountPercent, "DiscountPercent")
            .AddProperty(DueDays_DueAfterDays, "DueDays")
            .AddProperty(DueDays_DiscountBeforeDays, "DiscountDays")
            .AddProperty(DayOfMonth_DueDayOfMonth, "DayOfMonthDue")
            .AddProperty(DayOfMonth_DiscountBeforeDayOfMonth, "DiscountDayOfMonth")
            .AddProperty(DayOfMonth_DueNextMonthDays, "DueNextMonthDays");
}
