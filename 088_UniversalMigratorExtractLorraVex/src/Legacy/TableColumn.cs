/*
 * Lists the columns of one named table in the lsolution schema by querying
 * information_schema.columns. Each result row becomes a TableColumn through Parser, and the rows
 * come back in each column's ordinal position.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// A plain LegacyRecord with no audit fields: only the table and column names.
/// </summary>
[UsedImplicitly]
internal record TableColumn : LegacyRecord
{
    /// <summary>
    ///     🌐 <b>Global Searchable</b> | <i>🏷️ Parent Reference (KEY)</i>
    /// </summary>
    public required String Table { get; init; }

    /// <summary>
    ///     🌐 <b>Global Searchable</b>
    /// </summary>
    public required String Column { get; init; }

    private static TableColumn Parser(DataReaderParserContext Context)
    {
        // The quoted aliases "table" and "column" in the query are the field names read here.
        var Table = Context.TryParseString(FieldName: "table", coalesce: true);
        var Column = Context.TryParseString(FieldName: "column", coalesce: true);
        return new TableColumn { Table = Table, Column = Column };
    }

    public static IAsyncEnumerable<TableColumn> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, String Table, CancellationToken Token = default)
    {
        // Table is spliced into the string literal with backslashes and single quotes doubled. For
        // example, O'Brien becomes O''Brien and a\b becomes a\\b, so the name stays inside its
        // quotes. A null Table adds nothing, which leaves an empty name.
        var query = """
                    
                    SELECT
                          table_name  AS "table"
                          , column_name AS "column"
                    FROM
                          information_schema.columns
                    WHERE
                          table_schema = 'lsolution' AND table_name = '
                    """ + Table?.Replace("\\", "\\\\").Replace("'", "''") + """
                    '
                    ORDER BY
                          table_name
                          , ordinal_position;
                    
                    """;
        // Returns LegacyParser's sequence for this query and Parser.
        return LegacyParser.ListAsync<TableColumn>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
