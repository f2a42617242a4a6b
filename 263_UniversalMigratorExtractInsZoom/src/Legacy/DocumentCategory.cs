/*
 * Lists document categories. LegacyParser runs the category GetAll query, and Parser turns each
 * row into a record whose Id is the folder id column and whose Subject is the category text, with
 * audit fields alongside. Repeated records are dropped before the stream is returned.
 */
using InsZoom.Migrator;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal record DocumentCategory : LegacyBase<string?>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// The key is read from the query's folder id column, so each category record is identified by
    /// a folder.
    /// </summary>
    private static DocumentCategory Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseString(Queries.DocumentCategory.Folder_Id, true),
            Subject = Context.TryParseString(Queries.DocumentCategory.Subject!, true),
            Created_At = Context.Created_At(),
            Created_By = Context.Created_By(),
            Updated_At = Context.Updated_At(),
            Updated_By = Context.Updated_By(),
        };

    public static IAsyncEnumerable<DocumentCategory> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = Queries.DocumentCategory.GetAll;
        // Distinct relies on record value equality, so only rows equal in key, subject and audit
        // fields merge.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token)
            .Distinct();
    }
}
