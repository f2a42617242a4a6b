/*
 * Adds parsing helpers to DataReaderParserContext: day-count dates, times stored in hundredths of
 * a second, a whole-row snapshot, and Id filters for parsed streams. TryParseCustomDateTime
 * combines TryParseCustomDate with TryParseCustomTime, which builds on TryParseCustomTimeSpan.
 */
namespace UniversalMigrator.Extract.JalmeVan.Legacy;

using global::System;
using global::System.Collections.Generic;
using global::System.Collections.Immutable;
using global::System.Data;
using global::System.Linq;

internal static class __DataReaderExtensions
{
    /// <summary>
    /// Day zero for stored dates, so a stored value of 4 becomes 1801-01-01.
    /// </summary>
    private static DateOnly ClarionEpoch { get; } = new DateOnly(1800, 12, 28);

    /// <summary>
    /// Evaluates to 0. Times count hundredths of a second since midnight, and 8640000 is 24 × 3600
    /// × 100, the first value past the last hundredth of a day.
    /// </summary>
    private static Int64 ClarionTime_Min { get; } = 0 * 0 * 0 * 100 * 100;
    private static Int64 ClarionTime_Max { get; } = 8640000;


    public static DateOnly? TryParseCustomDate(this DataReaderParserContext This, String Column)
    {
        DateOnly? Entry = default;
        var Day = This.TryParseInt(Column);
        // A day count of 0 or less means no date and gives null.
        if (Day > 0)
        {
            Entry = ClarionEpoch.AddDays(Day);
        }
        return Entry;
    }

    /// <summary>
    /// The day count at a column position, for a result that gives two columns one name.
    /// </summary>
    public static DateOnly? TryParseCustomDate(this DataReaderParserContext This, Int32 Ordinal)
        => This.TryParseLong(Ordinal) is var Day and > 0 ? ClarionEpoch.AddDays((int)Day) : null;

    public static DateTime? TryParseCustomDateTime(this DataReaderParserContext This, String DateColumn, String TimeColumn)
    {
        DateTime? Entry = default;
        var Date = This.TryParseCustomDate(DateColumn);
        var Time = This.TryParseCustomTime(TimeColumn);

        if (Date is { } DateValue)
        {
            // Without a usable time, the date falls at midnight.
            Entry = DateValue.ToDateTime(Time ?? TimeOnly.MinValue);
        }
        return Entry;
    }

    public static TimeSpan? TryParseCustomTimeSpan(this DataReaderParserContext This, String Column)
    {
        TimeSpan? Entry = default;
        var Time = This.TryParseLong(Column);
        // The upper bound is exclusive. For example, 360000 hundredths becomes 3600000 ms, which
        // is one hour, while 8640000 or any negative value gives null.
        if (Time >= ClarionTime_Min && Time < ClarionTime_Max)
        {
            Entry = TimeSpan.FromMilliseconds(10 * Time);
        }
        return Entry;
    }

    public static TimeOnly? TryParseCustomTime(this DataReaderParserContext This, String Column)
    {
        TimeOnly? Entry = default;
        if (This.TryParseCustomTimeSpan(Column) is { } Time)
        {
            Entry = TimeOnly.FromTimeSpan(Time);
        }
        return Entry;
    }

    /// <summary>
    /// Keys are the context's column names, and values are whatever the reader's indexer returns
    /// for the current row.
    /// </summary>
    public static ImmutableDictionary<String, Object?> TryParseAllValues(this DataReaderParserContext This) => This.ColumnNames.ToImmutableDictionary(x => x, x => This.DataReader[x]);
}
/// <summary>
/// The Int64 and String filters sit in separate classes because C# cannot overload methods that
/// differ only in generic constraints.
/// </summary>
internal static class __DataReaderExtensions_Long
{
    public static IAsyncEnumerable<TInput> WhereIdIsNotDefaultAsync<TInput>(this IAsyncEnumerable<TInput> This) where TInput : IHasId<Int64> =>
        This.Where(x => x.Id != 0);
}
internal static class __DataReaderExtensions_String
{
    public static IAsyncEnumerable<TInput> WhereIdIsNotDefaultAsync<TInput>(this IAsyncEnumerable<TInput> This) where TInput : IHasId<String> =>
        This.Where(x => x.Id.IsNotBlank());
}
