/*
 * Maps legacy email rows into immutable Email records and streams them from a database. ListAsync
 * passes the private Parser, the query and the connection details to LegacyParser.ListAsync.
 * Parser fills every required property from the DataReaderParserContext it is given. The raw
 * content-type text goes through EmailContentTypes.Parse, so the record holds an enum value rather
 * than a string.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal record Email : LegacyRecord<long>
{
    public required long ContactId { get; init; }
    public required string? From_Name { get; init; }
    public required string? From_Email { get; init; }
    public required string? Importance { get; init; }
    public required string? Subject { get; init; }
    public required EmailContentType ContentType { get; init; }
    public required string? Content { get; init; }
    public required string? ProviderId { get; init; }
    public required Nullable<DateTime> Sent_At { get; init; }
    public required Nullable<DateTime> Received_At { get; init; }
    public required DateTime Created_At { get; init; }

    /// <summary>
    /// Adds nothing to the base display, so the debugger view of an email shows only what
    /// LegacyRecord&lt;long&gt; puts there.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Every required property must be set here or the object initializer will not compile.
    /// ContentType is converted through EmailContentTypes.Parse. Only the two nullable timestamps
    /// pass through OldIsNull; Created_At keeps the parsed value as it is.
    /// </summary>
    static Email Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(global::a.ay.ua()),
        ContactId = Context.TryParseLong(global::a.ay.agb()),
        From_Name = Context.TryParseString(global::a.ay.agc()),
        From_Email = Context.TryParseString(global::a.ay.agd()),
        Importance = Context.TryParseString(global::a.ay.age()),
        Subject = Context.TryParseString(global::a.ay.uf()),
        ContentType = EmailContentTypes.Parse(Context.TryParseString(global::a.ay.agf())),
        Content = Context.TryParseString(global::a.ay.agg()),
        ProviderId = Context.TryParseString(global::a.ay.agh()),
        Sent_At = Context.TryParseDateTime(global::a.ay.agi()).OldIsNull(),
        Received_At = Context.TryParseDateTime(global::a.ay.agj()).OldIsNull(),
        Created_At = Context.TryParseDateTime(global::a.ay.agk()),
    };

    /// <summary>
    /// Token defaults to none, so the enumeration can only be cancelled when a caller supplies one.
    /// </summary>
    public static IAsyncEnumerable<Email> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(
        ConnectionString: ConnectionString,
        ConnectionType: ConnectionType,
        Parser: Parser,
        Query: global::a.ay.agl(),
        Token: Token);
}
