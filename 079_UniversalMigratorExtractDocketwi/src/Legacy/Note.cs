/*
 * Defines the legacy note record and how it is listed from a database. ListAsync sends a command
 * text from a.bm and the private Parser to LegacyParser.ListAsync, which yields Note records
 * asynchronously. Parser reads most columns under names from a.bm, but Parent under its own
 * property name.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal record Note : LegacyRecord<long>
{
    public required long? ContactId { get; init; }

    public required long? MatterId { get; init; }

    public required long? AssigneeId { get; init; }

    public required DateTimeOffset? Date { get; init; }

    public required string Category { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    public required DateTimeOffset? Created_At { get; init; }

    public required DateTimeOffset? Updated_At { get; init; }

    public required DateTimeOffset? Deleted_At { get; init; }

    /// <summary>
    /// This is the only id here that does not go through ZeroIsNull, so it stays a plain long.
    /// </summary>
    public required long Created_By { get; init; }

    /// <summary>
    /// The note that this one answers; a top-level note has none. Like the user, it reads the
    /// column under the name of its property.
    /// </summary>
    public required long? Parent { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Postfix.Add(Description);

    /// <summary>
    /// Contact, matter, assignee and parent ids use ZeroIsNull, unlike the DefaultIsNull(0L) calls
    /// in Matter. Description comes from TryParseString with true rather than the Description
    /// helper, and Date comes from TryParseUtcDateTimeOffset rather than a named timestamp helper.
    /// </summary>
    private static Note Parser(DataReaderParserContext Context) => new Note
    {
        Id = Context.Id(a.bm.akj()),
        ContactId = Context.TryParseLong(a.bm.alf()).ZeroIsNull(),
        MatterId = Context.TryParseLong(a.bm.alg()).ZeroIsNull(),
        AssigneeId = Context.TryParseLong(a.bm.azn()).ZeroIsNull(),
        Category = Context.TryParseString(a.bm.azo(), true),
        Subject = Context.Title(a.bm.akw()),
        Description = Context.TryParseString(a.bm.azp(), true),
        Date = Context.TryParseUtcDateTimeOffset(a.bm.axt()),
        Created_At = Context.Created_At(a.bm.akn()),
        Updated_At = Context.Updated_At(a.bm.ako()),
        Deleted_At = Context.Discarded_At(a.bm.ame()),
        Created_By = Context.TryParseLong(a.bm.azq()),
        Parent = Context.TryParseLong(nameof(Parent)).ZeroIsNull()
    };

    public static IAsyncEnumerable<Note> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var CommandText = a.bm.azr();
        // Token is handed on to LegacyParser, which does the enumeration.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
