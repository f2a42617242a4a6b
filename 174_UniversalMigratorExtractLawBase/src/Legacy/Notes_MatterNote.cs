/*
 * Streams the non-deleted rows of the legacy Notes_MatterNote table as immutable records.
 * ListAsync passes a fixed SQL query and the static Parser to LegacyParser.ListAsync, which
 * returns the results as an async sequence. Parser looks up each column by its property's nameof,
 * so the SQL aliases must spell those property names exactly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

record Notes_MatterNote : LegacyRecord<Int64>
{
    public Int64 MatterId { get; init; }
    public String Author { get; init; } = "";
    public String Type { get; init; } = "";
    public String MemoRtf { get; init; } = "";
    public String Attachment { get; init; } = "";
    public DateTime DueDate { get; init; }

    /// <summary>
    /// The debugger view adds the note type and the full memo text to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(MemoRtf);

    static Notes_MatterNote Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id)),
        MatterId = Context.TryParseLong(nameof(MatterId)),
        Author = Context.TryParseString(nameof(Author)),
        Type = Context.TryParseString(nameof(Type)),
        MemoRtf = Context.TryParseString(nameof(MemoRtf)),
        Attachment = Context.TryParseString(nameof(Attachment)),
        DueDate = Context.TryParseDateTime(nameof(DueDate))
    };

    public static IAsyncEnumerable<Notes_MatterNote> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Renaming a property without changing its alias here makes Parser ask for a column the
        // query no longer returns. Type is quoted with backticks so it is read as a column name.
        const String sql = """
        SELECT ID, Matter_ID AS MatterId, Author, `Type`, Memo AS MemoRtf, Attachment, Due AS DueDate, Complete AS Completed 
        FROM Notes_MatterNote WHERE Deleted_At IS NULL
        """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
