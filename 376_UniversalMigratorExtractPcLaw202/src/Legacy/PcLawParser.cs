using System;
using System.Collections.Immutable;
using System.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal static class PcLawParser
{
    /// <summary>
    /// Status codes 0, 1 and 2 map to Active, Archived and Deleted; any other value, including one
    /// the reader cannot parse, becomes Unknown.
    /// </summary>
    public static RecordStatus TryParseRecordStatus(this DataReaderParserContext Context, string Field) =>
        Context.TryParseLong(Field) switch
        {
            0 => RecordStatus.Active,
            1 => RecordStatus.Archived,
            2 => RecordStatus.Deleted,
            _ => RecordStatus.Unknown
        };

    public static ImmutableArray<string> TryParsePcLawStringArray(this DataReaderParserContext Context, string Field)
    {
        // The stored string is split on the separator literal below, and each piece becomes one
        // array element in stored order.
        return Context
            .TryParseString(Field)
            .Split("")
            .ToImmutableArray();
    }

    public static TimeSpan TryParsePcLawTimeSpan(this DataReaderParserContext Context, string Field)
    {
        return TryParsePcLawTimeSpan(Context.TryParseString(Field));
    }

    /// <summary>
    /// Parse time: PcLaw appears to store time (ie. 7:00 AM) as 0700 --note that it does not use a colon. If
    /// the time is midnight, it stores it as 0000, but if the time is for instance 9:30 PM, it stores '2130'.
    /// </summary>
    /// <param name="TimeString"></param>
    /// <returns></returns>
    public static TimeSpan TryParsePcLawTimeSpan(string TimeString)
    {
        // Left-pads short values with zeros so "930" reads as 09:30 and "0" as 00:00. Values
        // longer than four characters are not trimmed, so only the first four digits are read.
        while (TimeString.Length < 4)
        {
            TimeString = $"0{TimeString}";
        }

        // Hours come from the first two digits and minutes from the next two; "2130" gives 21
        // hours and 30 minutes.
        var hourPortion = TimeString.Substring(0, 2).Parse().AsInt().GetValue();
        var minutePortion = TimeString.Substring(2, 2).Parse().AsInt().GetValue();

        return new TimeSpan(hourPortion, minutePortion, 0);
    }

    public static DateOnly? TryParsePcLawDate(this DataReaderParserContext Context, string Field)
    {
        return TryParsePcLawDate(Context.TryParseString(Field));
    }
        
    /// <summary>
    /// Parse date: PcLaw appers to store date as YYYYMMDD format.
    /// </summary>
    /// <param name="DateString"></param>
    /// <returns></returns>
    public static DateOnly? TryParsePcLawDate(string DateString)
    {
        DateOnly? result = null;

        // Anything other than exactly eight characters, including null, yields null rather than
        // throwing.
        if (DateString?.Length == 8)
        {
            // The layout is YYYYMMDD, so "20210315" gives year 2021, month 3, day 15.
            var yearPortion = DateString.Substring(0, 4).Parse().AsInt().GetValue();
            var monthPortion = DateString.Substring(4, 2).Parse().AsInt().GetValue();
            var dayPortion = DateString.Substring(6, 2).Parse().AsInt().GetValue();

            result = new DateOnly(yearPortion, monthPortion, dayPortion);
        }

        return result;
    }
    
    public static DateTime? TryParsePcLawDateTime(this DataReaderParserContext Context, string DateField, string TimeField)
    {
        var date = TryParsePcLawDate(Context, DateField);
        var time = TryParsePcLawTimeSpan(Context, TimeField);

        // The time is parsed even when the date is missing, but the result is null whenever the
        // date is null.
        var result = date?.ToDateTime()
            .Add(time);

        return result;
    }
}
