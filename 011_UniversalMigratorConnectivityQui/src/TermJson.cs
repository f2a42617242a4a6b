/*
 * Maps a payment term as read from JSON; only its name goes into the debugger display that the
 * base record builds.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record TermJson : JsonBase
{
    [JsonPropertyName("Name")]
    public required string Name { get; init; }

    [JsonPropertyName("Type")]
    public required TermType Type { get; init; }

    [JsonPropertyName("Active")]
    public required bool IsActive { get; init; }

    [JsonPropertyName("DiscountPercent")]
    public required decimal DiscountPercent { get; init; }

    /// <summary>
    /// The nullable day counts carry a DueDays_ or DayOfMonth_ prefix in C# that the wire names
    /// drop: DueDays_DueAfterDays reads the DueDays key, and DayOfMonth_DueDayOfMonth reads
    /// DayOfMonthDue.
    /// </summary>
    [JsonPropertyName("DueDays")]
    public required int? DueDays_DueAfterDays { get; init; }

    [JsonPropertyName("DiscountDays")]
    public required int? DueDays_DiscountBeforeDays { get; init; }

    [JsonPropertyName("DayOfMonthDue")]
    public required int? DayOfMonth_DueDayOfMonth { get; init; }

    [JsonPropertyName("DiscountDayOfMonth")]
    public required int? DayOfMonth_DiscountBeforeDayOfMonth { get; init; }

    [JsonPropertyName("DueNextMonthDays")]
    public required int? DayOfMonth_DueNextMonthDays { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
}
