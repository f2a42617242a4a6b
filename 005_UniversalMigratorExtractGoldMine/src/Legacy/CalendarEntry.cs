/*
 * Represents one row of the legacy history table as an immutable record, and streams those rows
 * out of the source database. ListAsync pairs a fixed SQL query with the private Parser and hands
 * both to LegacyParser.ListAsync, which returns one CalendarEntry per row. Parser maps each column
 * to a property through the DataReaderParserContext helpers. The ToString and PrintMembers
 * overrides and the debugger display builder only format an entry for logs and debugging.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.GoldMine.Legacy;

/// <summary>
/// Id comes from the inherited LegacyRecord&lt;string&gt;. Every property declared here is required
/// and init-only, so any object initializer, Parser included, must set all thirteen of them or it
/// won't compile.
/// </summary>
internal record CalendarEntry : LegacyRecord<string>
{
    /// <summary>
    /// Calendar Type
    /// </summary>
    public required string Type { get; init; }

    /// <summary>
    /// Calendar Contact Id
    /// </summary>
    public required string ContactId { get; init; }

    /// <summary>
    /// Calendar User Id
    /// </summary>
    public required string UserId { get; init; }

    /// <summary>
    /// Calendar Start Date
    /// </summary>
    public required DateTime Start_At { get; init; }

    /// <summary>
    /// Calendar Duration
    /// </summary>
    public required TimeSpan Duration { get; init; }

    /// <summary>
    /// Calendar Content
    /// </summary>
    public required string Content { get; init; }

    /// <summary>
    /// Calendar Content Type
    /// </summary>
    public required string ContentType { get; init; }

    /// <summary>
    /// Calendar Location
    /// </summary>
    public required string Location { get; init; }

    /// <summary>
    /// Calendar Ref
    /// </summary>
    public required string Ref { get; init; }

    /// <summary>
    /// Calendar Created Date
    /// </summary>
    public required DateTime Created_At { get; init; }

    /// <summary>
    /// Calendar Updated Date
    /// </summary>
    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Calendar Created User
    /// </summary>
    public required string Created_By { get; init; }

    /// <summary>
    /// Calendar Updated User
    /// </summary>
    public required string Updated_By { get; init; }

    /// <summary>
    /// Builds on whatever the base record already wrote, adding Type as the display's type part and
    /// Content as its data, so the debugger shows what kind of history row this is and its text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Content);

    /// <summary>
    /// Maps one history row to an entry. Created_By reads the same userid column as UserId.
    /// Start_At is built from both the startdt and calltime columns. Duration reads the duration
    /// column as minutes (TimeSpanFormat.Minutes). Location and Ref accept null column values.
    /// </summary>
    private static CalendarEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.RecordId("recid"),
        Type = Context.RecordType("calltype"),
        UserId = Context.UserId("userid"),
        ContactId = Context.ContactId("contactid"),
        Content = Context.ContentString("calllog"),
        ContentType = Context.ContentType("calldes"),
        Start_At = Context.TryParseDateTime("startdt", "calltime"),
        Duration = Context.TryParseTimeSpan("duration", TimeSpanFormat.Minutes),
        Location = Context.TryParseString("location", AllowNull: true),
        Ref = Context.TryParseString("callid", AllowNull: true),
        Created_At = Context.CreatedOn("created", "trancreate"),
        Updated_At = Context.LastDate("updated", "tranupdate"),
        Created_By = Context.UserId("userid"),
        Updated_By = Context.LastUser("update_user")
    };

    public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Ordering by userid and then startdt returns each user's entries together, oldest start
        // first. For example, rows for one user at 09:00 and 08:00 come back as 08:00 and then
        // 09:00.
        string Cmd = """SELECT * FROM history ORDER BY userid, startdt ASC""";
        // The same Parser delegate is used for every row the query returns, and the caller's token
        // is passed through unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Cmd, Token);
    }

    /// <summary>
    /// Produces text of the form CalendarEntry { base members, Type = X, ..., Updated_By = Y }.
    /// PrintMembers here always returns true, so a space is always placed before the closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("CalendarEntry");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator goes in only when the base wrote at least one member, so the list never
        // starts with a stray comma.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append("Type = ");
        builder.Append(Type);
        builder.Append(", ");
        builder.Append("ContactId = ");
        builder.Append(ContactId);
        builder.Append(", ");
        builder.Append("UserId = ");
        builder.Append(UserId);
        builder.Append(", ");
        builder.Append("Start_At = ");
        // The dates are written with the parameterless DateTime.ToString, so they follow the
        // current culture's format.
        builder.Append(Start_At.ToString());
        builder.Append(", ");
        builder.Append("Duration = ");
        builder.Append(Duration.ToString());
        builder.Append(", ");
        builder.Append("Content = ");
        builder.Append(Content);
        builder.Append(", ");
        builder.Append("ContentType = ");
        builder.Append(ContentType);
        builder.Append(", ");
        builder.Append("Location = ");
        builder.Append(Location);
        builder.Append(", ");
        builder.Append("Ref = ");
        builder.Append(Ref);
        builder.Append(", ");
        builder.Append("Created_At = ");
        builder.Append(Created_At.ToString());
        builder.Append(", ");
        builder.Append("Updated_At = ");
        builder.Append(Updated_At.ToString());
        builder.Append(", ");
        builder.Append("Created_By = ");
        builder.Append(Created_By);
        builder.Append(", ");
        builder.Append("Updated_By = ");
        builder.Append(Updated_By);
        return true;
    }
}
