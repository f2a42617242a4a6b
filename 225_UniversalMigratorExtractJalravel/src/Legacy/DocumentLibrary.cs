using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Represents a record from the `tblDocumentLibrary` table which stores the document library in Documatic.
/// </summary>
internal record DocumentLibrary : LegacyRecord<long>
{
    /// <summary>
    /// Gets the name of the library.
    /// </summary>
    required public string Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name);

    /// <summary>
    /// Builds one DocumentLibrary from the current row, taking only the identifier and the name;
    /// other columns are read but not kept.
    /// </summary>
    private static DocumentLibrary Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(a.ch.amt()),
        Name = Context.TryParseString(a.ch.awf(), true),
    };

    /// <summary>
    /// Streams every row of tblDocumentLibrary lazily; enumeration opens the query and cancellation
    /// goes through the token.
    /// </summary>
    public static IAsyncEnumerable<DocumentLibrary> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = """
        select *
        from tblDocumentLibrary
        """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
