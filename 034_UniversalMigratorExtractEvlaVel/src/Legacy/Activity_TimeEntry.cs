/*
 * Streams every row of the Activity_TimeEntry table as Activity records. The column-to-property
 * mapping is identical to the day book record's, and only the table named in the query differs.
 * LegacyParser.ListAsync runs the query and applies Parser to each row to produce the async
 * stream.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

#nullable enable

internal record Activity_TimeEntry : Activity
{
    protected static Activity_TimeEntry Parser(DataReaderParserContext Context)
    {
        // The type text is mapped before the record is built, and an unmatched or null value
        // becomes Unknown.
        var type = ActivityTypes.Parse(Context.TryParseString(nameof(Type), true));

        return new()
        {
            Id = Context.RecordId(nameof(Id)),
            ActivityCategoryId = Context.TryParseString(nameof(ActivityCategoryId), true),
            MatterId = Context.TryParseString(nameof(MatterId), true),
            UserId = Context.TryParseString(nameof(UserId), true),
            InvoiceId = Context.TryParseLong(nameof(InvoiceId)).ZeroIsNull(),
            Type = type,
            Billable = Context.TryParseBool(nameof(Billable)),
            Date = Context.TryParseDateTime(nameof(Date)),
            Units = Context.TryParseDecimal(nameof(Units)),
            Duration = Context.TryParseTimeSpan(nameof(Duration), TimeSpanFormat.Integer),
            Rate = Context.TryParseDecimal(nameof(Rate)),
            Charged = Context.TryParseDecimal(nameof(Charged)),
            Description = Context.TryParseString(nameof(Description), true),
            Created_At = Context.TryParseDateTime(nameof(Created_At)),
            Updated_At = Context.TryParseDateTime(nameof(Updated_At)),
        };
    }

    public static IAsyncEnumerable<Activity_TimeEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The table name comes from nameof, so renaming the record also changes the table queried.
        var query = $"SELECT * FROM {nameof(Activity_TimeEntry)};";

        return LegacyParser.ListAsync<Activity_TimeEntry>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
