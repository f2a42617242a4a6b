/*
 * Turns compact date strings into DateTimeOffset values, reading year, month, day, hour and minute
 * by position. ParseRange splits a dashed pair and sends each side through ParseDate.
 */
using System.Collections.Immutable;


namespace UniversalMigrator.Connectivity.Yapp;

public static class DynamicJsonDate
{
    public static DateTimeOffset? ParseDate(string Input)
    {
        var Result = default(DateTimeOffset?);

        // Only a twelve-character string that parses as a long is sliced; any other input, null
        // included, returns null.
        if (Input?.Length == 12 && long.TryParse(Input, out _))
        {
            int Year   = Input[.. 4].Parse().AsInt().GetValue(0);
            int Month  = Input[4 .. 6].Parse().AsInt().GetValue(0);
            int Day    = Input[6 ..8].Parse().AsInt().GetValue(0);
            int Hour   = Input[8 ..10].Parse().AsInt().GetValue(0);
            int Minute = Input[10 ..12].Parse().AsInt().GetValue(0);

            // For example, "202403150930" gives 2024-03-15 09:30 at offset TimeSpans.Zero. An
            // out-of-range part such as month 13 makes this constructor throw.
            Result = new DateTimeOffset(Year, Month, Day, Hour, Minute, second: 0, TimeSpans.Zero);
        }

        return Result;
    }

    public static (DateTimeOffset? Start, DateTimeOffset? End) ParseRange(string Input)
    {
        var Result = (Start: default(DateTimeOffset?), End: default(DateTimeOffset?));

        string[] Split = Input.SplitDash(StringSplitOptions.RemoveEmptyEntries);
        // The input must split into exactly two non-empty parts, or both ends stay null. Each end
        // can still be null on its own if ParseDate rejects it.
        if (Split.Length == 2)
        {
            DateTimeOffset? Start = ParseDate(Split[0]);
            DateTimeOffset? End   = ParseDate(Split[1]);

            Result = (Start, End);
        }

        return Result;
    }
}
