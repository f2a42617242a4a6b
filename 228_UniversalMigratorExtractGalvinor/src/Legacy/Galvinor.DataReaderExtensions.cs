/*
 * Extension methods that read a legacy text column through TryParseString and turn it into a
 * nullable date, a time of day or multi-line text. The date and time parsers return null when the
 * text does not match their exact digit pattern.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// Parsing helpers for legacy date, time and description formats, which the records of this part
/// read their columns with.
/// </summary>
internal static class Extensions
{
    public static DateOnly? ParseDateInt(this DataReaderParserContext Context, string Field)
    {
        DateOnly? Result = null;
        // The text must be exactly four year digits, two month digits and two day digits.
        if (DateTime.TryParseExact(Context.TryParseString(Field), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var D))
            Result = DateOnly.FromDateTime(D).OldIsNull(default(DateOnly?));

        return Result;
    }
    public static DateOnly? ParseDateInt(this DataReaderParserContext Context, string Field1, string Field2)
    {
        DateOnly? Result = null;
        // The year digits come from Field1 and the month digits from Field2. The parsed date falls
        // on the first day of that month.
        var x = Context.TryParseString(Field1) + Context.TryParseString(Field2);
        // The digit check rejects signs and spaces before the exact parse runs.
        if (x.Length is 6)
            if (x.All(char.IsDigit))
                if (DateTime.TryParseExact(x, "yyyyMM", null, System.Globalization.DateTimeStyles.None, out var D))
                    Result = DateOnly.FromDateTime(D).OldIsNull(default(DateOnly?));

        return Result;
    }
    public static TimeSpan? ParseCalendarDuration(this DataReaderParserContext Context, string Field)
    {
        var x = Context.TryParseString(Field);
        TimeSpan? Result = default;
        // "0930" gives 9:30. "2400" is rejected because the hour must be below 24, and "1275" is
        // rejected because the minutes must be below 60.
        if (x?.Length is 4
            && int.TryParse(x, out var Full)
            && int.TryParse(x.AsSpan(0, 2), out var Hour) && Hour >= 0 && Hour < 24
            && int.TryParse(x.AsSpan(2, 2), out var Minutes) && Minutes >= 0 && Minutes < 60)
            Result = new TimeSpan(Hour, Minutes, 0);

        return Result;
    }
    /// <summary>
    /// Each stored line-break marker, matched in any case, becomes the platform newline.
    /// </summary>
    public static string ParseCalendarDescripton(this DataReaderParserContext Context, string Field) => Context.TryParseString(Field).Replace(CalendarDescriptionLineDelimiter, Environment.NewLine, StringComparison.InvariantCultureIgnoreCase);

    static string CalendarDescriptionLineDelimiter { get; } = "^HARD^CR^LF^";
}
