/*
 * Loads practice areas from a legacy database as string-keyed records holding only a subject and a
 * last-modified time. ListAsync passes the SQL text from Keys.PracticeArea and the private Parser
 * to LegacyParser, which builds the records.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record PracticeArea : LegacyRecord<string>
{
    public required string? Subject { get; init; }

    public required DateTime? Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Id is read as a string to match the LegacyRecord&lt;string&gt; base. Subject also uses
    /// TryParseString with true, not the Description helper that the pick-list records use.
    /// </summary>
    private static PracticeArea Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(Keys.PracticeArea.PracticeArea_ID, true),
        Subject = Context.TryParseString(Keys.PracticeArea.Subject, true),
        Updated_At = Context.Last_Modified(Keys.PracticeArea.Updated_At)
    };

    /// <summary>
    /// Hands the query and Parser to LegacyParser and returns its sequence unchanged.
    /// </summary>
    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQLQuery = Keys.PracticeArea.SQLQuery;
        return LegacyParser.ListAsync<PracticeArea>(ConnectionString, ConnectionType, Parser, SQLQuery, Token);
    }
}
