using System.Diagnostics.CodeAnalysis;
using UniversalMigrator;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal static class __DataReaderExtensions
{
    /// <summary>
    /// Null when the column is missing or holds zero or less, so zero cannot stand for the epoch
    /// itself. For example, 86400 gives 1970-01-02 00:00 UTC, which is then shifted to the
    /// machine's time zone.
    /// </summary>
    public static DateTime? ContactEaseParseDateTime(this DataReaderParserContext This, string ColumnName)
    {
        DateTime? ret = default;
        var n = This.TryParseLong(ColumnName);
        if (n > 0)
        {
            var dt = EpochDateTime;
            dt = dt.AddSeconds(n);
            // This only converts because EpochDateTime has Kind Utc. The result depends on the
            // time zone of the host running the migration.
            ret = dt.ToLocalTime();
        }
        return ret;
    }

    /// <summary>
    /// The default column lets callers read the row GUID without naming it.
    /// </summary>
    public static string GuidId(this DataReaderParserContext This, string ColumnName = "rowguid")
        => This.TryParseString(ColumnName, true);

    // The Unix epoch (or Unix time, POSIX time, or POSIX epoch) is the number of seconds that have elapsed since January 1, 1970 (midnight UTC/GMT), not counting leap seconds (in ISO 8601: 1970-01-01T00:00:00Z)
    public static DateTime EpochDateTime { get; } = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
}
