/*
 * Extension helpers that read legacy columns from a DataReaderParserContext by default column name
 * and convert them. Strings pass through, comma lists are split, and integer date, time and
 * duration fields become DateTime and TimeSpan values. Dates count days from a fixed base day,
 * while times and durations are hundredths of a second offset by one. The date-time readers funnel
 * through TmDateTime into ToDateTime(int, int), which wraps ToDateTime(int). CustomFields reads
 * every column a CustomFieldSchema lists into a case-insensitive map.
 */
using System.Collections.Immutable;
using System.Data;

using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

static class __DataReaderExtensions
{
    public static ImmutableDictionary<string, string?> CustomFields(this DataReaderParserContext Context, CustomFieldSchema Schema)
    {
        // Because the comparer ignores case, column names that differ only in case share one
        // entry. Assigning through the indexer lets a repeated column overwrite the earlier value
        // instead of throwing.
        var _context = new Dictionary<string, string?>(
            StringComparer.InvariantCultureIgnoreCase);

        foreach
        (
            var _column
                in
            Schema.GetColumns()
        )
        {
            _context[_column.Column] = Context.TryParseString(_column.Column);
        }

        return _context
            .ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);
    }

    public static string RemoveFormatting(this string This) =>
        This
            .ToStringSafe()
            .Replace(
                d.eb.bjq(),
                d.eb.axb(),
                StringComparison.InvariantCultureIgnoreCase);

    public static string? TmMemo(this DataReaderParserContext Context, string Field = "memo") =>
        Context.TryParseString(Field);

    /// <summary>
    /// Each code is upper-cased. The staff lists below are instead deduplicated with the default
    /// case-sensitive comparison and keep their case.
    /// </summary>
    public static ImmutableArray<string> TmCCode(this DataReaderParserContext Context, string Field = "ccode") =>
        Context
            .TryParseString(Field)!
            .SplitComma()
            .Select(_ => _.ToUpperInvariant())
            .ToImmutableArray();

    public static ImmutableArray<string> Primary_Staff_Initials(this DataReaderParserContext Context, string Field = "staff") =>
        Context
            .TryParseString(Field)!
            .SplitComma()
            .Distinct()
            .ToImmutableArray();

    public static ImmutableArray<string> Assisting_Staff_Initials(this DataReaderParserContext Context, string Field = "astaff") =>
        Context
            .TryParseString(Field)!
            .SplitComma()
            .Distinct()
            .ToImmutableArray();

    public static string? TmCreatedBy_User_Login(this DataReaderParserContext Context, string Field = "created_by") =>
        Context.TryParseString(Field);

    public static bool IsNotInactive(this DataReaderParserContext Context, string Field = "inactive") =>
        !Context.TryParseBool(Field);

    /// <summary>
    /// Unlike TmDateTime, this has no catch, so a day count outside DateTime's range throws.
    /// </summary>
    public static DateTime TmDate(this DataReaderParserContext Context, string Field = "date") =>
        ToDateTime(Context.TryParseInt(Field));

    public static bool TmBool(this DataReaderParserContext Context, string Field)
    {
        return
            Context
                .TryParseString(Field)!
                .AsText()
                .Equals(new[] { d.eb.bjr() });
    }

    public static DateTime TmUpdatedAt(this DataReaderParserContext Context, string DateField = "m_date", string TimeField = "m_time") =>
        Context.TmDateTime(DateField, TimeField);

    public static DateTime TmCreatedAt(this DataReaderParserContext Context, string DateField = "c_date", string TimeField = "c_time") =>
        Context.TmDateTime(DateField, TimeField);

    public static DateTime TmDateTill(this DataReaderParserContext Context, string DateField = "date", string TimeField = "endtime") =>
        Context.TmDateTime(DateField, TimeField);

    public static DateTime TmDateTime(this DataReaderParserContext Context, string DateField = "date", string TimeField = "time")
    {
        var _Date = Context.TryParseInt(DateField);
        var _Time = Context.TryParseInt(TimeField);

        return ToDateTime(_Date, _Time);
    }

    public static DateTime ToDateTime(int Date)
    {
        // Date counts whole days from this base day: 0 returns it unchanged, 1 gives the next day,
        // and negative values go back.
        var _Epoch = new DateTime(year: 1800, month: 12, day: 28);
        _Epoch = _Epoch.AddDays(Date);

        return _Epoch;
    }

    public static DateTime ToDateTime(int Date, int Time)
    {
        var _Epoch = DateTimes.UnknownMin;

        try
        {
            _Epoch = ToDateTime(Date);
            // Time is in hundredths of a second plus one, so 360001 gives (360001 - 1) / 100 =
            // 3600 seconds, one hour. If AddDays throws, the result stays DateTimes.UnknownMin; if
            // only AddSeconds throws, the date without its time is kept.
            _Epoch = _Epoch.AddSeconds((Time - 1f) / 100f);
        }
        catch (Exception _)
        {
            _.Ignore();
        }

        return _Epoch;
    }

    public static TimeSpan TmDuration(this DataReaderParserContext Context, string Field = "duration") =>
        TmDuration(Context.TryParseInt(Field));

    public static TimeSpan TmDuration(int Duration)
    {
        var _Epoch = TimeSpan.Zero;

        // Zero and negative durations give TimeSpan.Zero. Otherwise the same minus-one hundredths
        // rule as for times applies, so 6001 gives 60 seconds.
        if (Duration > 0)
        {
            _Epoch = TimeSpan.FromSeconds((Duration - 1f) / 100f);
        }

        return _Epoch;
    }

    /// <summary>
    /// Any nonzero value, negative ones included, counts as archived.
    /// </summary>
    public static bool TmArchived(this DataReaderParserContext Context, string Field = "archive") =>
        Context.TryParseInt(Field) != 0;

    public static string? TmId(this DataReaderParserContext Context, string Field = "sysid") =>
        Context.TryParseString(Field);

    public static string? TmContactId(this DataReaderParserContext Context, string Field = "con_id") =>
        Context.TryParseString(Field);

    public static string? TmMatterId(this DataReaderParserContext Context, string Field = "mat_id") =>
        Context.TryParseString(Field);

    public static string? TmDescription(this DataReaderParserContext Context, string Field = "desc") =>
        Context.TryParseString(Field);
}
