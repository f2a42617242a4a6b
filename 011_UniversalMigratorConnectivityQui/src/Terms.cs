namespace UniversalMigrator.Connectivity.Quickbooks;

using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

/// <summary>
/// Unknown is the first member, so it is the value a default TermType takes; it has no JSON name
/// and so covers terms whose type is absent.
/// </summary>
[SuppressMessage("Style", "RCS1257:Add enum parameterless constructor", Justification = "Romanizer.")]
[SuppressMessage("Design", "CA1008:Enums should have zero value.", Justification = "Romanizer.")]
public enum TermType
{
    Unknown,
    /// <summary>
    /// The JSON name, not the member name, is what gets read and written, so renaming DueDays does
    /// not change the wire value.
    /// </summary>
    [JsonStringEnumMemberName("STANDARD")]
    DueDays, //Json - STANDARD // Summary - Payment date driven from actual transaction date
    [JsonStringEnumMemberName("DATE_DRIVEN")]
    DayOfMonth //Json - DATE_DRIVEN // Summary - Payment date driven from a particular day of month in the future month
}

public static class TermSchema
{
    public const string SyncToken = "SyncToken";
    public const string Name = "Name";
    public const string Type = "Type";
    public const string DiscountPercent = "DiscountPercent";

    /// <summary>
    /// The prefix names the TermType this field applies to; the constant's value is the service's
    /// field name.
    /// </summary>
    public const string DueDays_DueAfterDays = "DueDays";
    public const string DueDays_DiscountBeforeDays = "DiscountDays";

    /// <summary>
    /// These three fields apply only to DayOfMonth terms and are paired with the DayOfMonth JSON
    /// value.
    /// </summary>
    public const string DayOfMonth_DueDayOfMonth = "DayOfMonthDue";
    public const string DayOfMonth_DiscountBeforeDayOfMonth = "DiscountDayOfMonth";
    public const string DayOfMonth_DueNextMonthDays = "DueNextMonthDays";

    public const string IsActive = "Active";
}
