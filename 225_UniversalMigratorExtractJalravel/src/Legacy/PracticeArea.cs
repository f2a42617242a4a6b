using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Represents a record from the `tblMatters` table which stores the main information about a client.
/// </summary>
internal record PracticeArea : LegacyRecord
{
    /// <summary>
    /// Gets the category for the matter, which is a grouping.
    /// </summary>
    required public string Category { get; init; }

    /// <summary>
    /// Gets the instance for the matter, which is details for a more, detailed grouping.
    /// </summary>
    required public string Instance { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add([Category, Instance]);

    /// <summary>
    /// Keeps only the category and instance of a matter row and no identifier, so two matters with
    /// the same pair give equal records.
    /// </summary>
    private static PracticeArea Parser(DataReaderParserContext Context) => new()
    {
        Category = Context.TryParseString(a.ch.avq(), true),
        Instance = Context.TryParseString(a.ch.awk(), true),
    };

    /// <summary>
    /// Reads the whole matters table rather than a separate table, since practice areas exist only
    /// as values on matters.
    /// </summary>
    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = """
        select *
        from tblMatters
        """;
        // Distinct relies on record value equality, so each category and instance pair is yielded
        // once; for example three matters with the same pair give one PracticeArea. It has to
        // remember every pair already seen while the stream runs.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token).Distinct();
    }
}
