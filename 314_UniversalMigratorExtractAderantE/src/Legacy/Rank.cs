/*
 * Loads ranks from a legacy database as string-keyed records with a subject and last-modified
 * time. ListAsync sends the SQL text from Keys.Rank and the private Parser to LegacyParser, which
 * produces the sequence.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record Rank : LegacyRecord<string>
{
    public required string? Subject { get; init; }

    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// Adds only Subject to the base display. Unlike the long-keyed records, no Id expression is
    /// appended.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Id, Subject and Updated_At are all required, so each must be assigned here. Both string
    /// columns go through TryParseString with true.
    /// </summary>
    private static Rank Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(Keys.Rank.Rank_ID, true),
        Subject = Context.TryParseString(Keys.Rank.Subject, true),
        Updated_At = Context.Last_Modified(Keys.Rank.Updated_At)
    };

    public static IAsyncEnumerable<Rank> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQLQuery = Keys.Rank.SQLQuery;
        return LegacyParser.ListAsync<Rank>(ConnectionString, ConnectionType, Parser, SQLQuery, Token);
    }
}
