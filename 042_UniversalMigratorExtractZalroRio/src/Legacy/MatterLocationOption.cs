using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// A record from the <c>[MatterLocationOptions]</c> table in the ZalroRio source database.
/// </summary>
internal record MatterLocationOption : LegacyRecord<long>
{
    /// <summary>
    /// The value of the <c>[Name]</c> column corresponding to the column declaration order of the
    /// <c>[MatterLocationOptions]</c> table.
    /// </summary>
    public required string? Subject { get; init; }

    /// <summary>
    /// Only the Name value is shown after the base display. It may be null.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    /// <summary>
    /// Parses a row from the <c>[MatterLocationOptions]</c> table in the ZalroRio source database.
    /// </summary>
    private static MatterLocationOption Parser(DataReaderParserContext Context)
    {
        // A table with a single used column keeps it as the scalar Subject, not an array. The same
        // trimming flag as the other string reads is passed.
        return new MatterLocationOption
        {
            Id = Context.TryParseLong(LegacyResourceAccessor.Text["Index"]!),
            Subject = Context.TryParseString(LegacyResourceAccessor.Text["Name"]!, true)
        };
    }

    /// <summary>
    /// Enumerates all rows from the <c>[MatterLocationOptions]</c> table in the ZalroRio source database.
    /// </summary>
    public static IAsyncEnumerable<MatterLocationOption> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The resource query must return the Index and Name columns that Parser looks up.
        string Query = LegacyResourceAccessor.SQL["MatterLocationOption"]!;

        // All the work happens when the caller enumerates, and Token applies for the whole
        // listing.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
