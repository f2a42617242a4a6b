/*
 * Reads practice-area rows from the legacy database into PracticeArea records, each pairing a
 * category number with its subject text. The static Parser maps one row, and ListAsync hands it to
 * LegacyParser.ListAsync together with the ORM_SQL_LIST query to produce an async stream.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

internal partial record PracticeArea : LegacyRecord<long>
{
    /// <summary>
    /// Read from its own column and kept separate from the inherited Id.
    /// </summary>
    public required long CategoryNumber { get; init; }

    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only Subject is added to the base debugger text; CategoryNumber is left out.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }
    
    private static PracticeArea Parser(DataReaderParserContext Context)
    {
        return new PracticeArea()
        {
            Id = Context.TryParseLong(COLUMN_ID),
            CategoryNumber = Context.TryParseLong(COLUMN_CATEGORYNUMBER),
            Subject = Context.TryParseString(COLUMN_SUBJECT, true),
        };
    }

    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
    {
        var sqlQuery = ORM_SQL_LIST;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlQuery, Token);
    }
}
