using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// A record from the <c>[MatterNotes]</c> table in the ZalroRio source database.
/// </summary>
internal record MatterNote : LegacyRecord<long>
{
    /// <summary>
    /// The value of the <c>[MatterId]</c> column corresponding to the column declaration order of the
    /// <c>[MatterNotes]</c> table.
    /// </summary>
    public required long? Matter_Id { get; init; }

    /// <summary>
    /// The value of the <c>[Description]</c> column corresponding to the column declaration order of the
    /// <c>[MatterNotes]</c> table.
    /// </summary>
    public required string? Description { get; init; }

    /// <summary>
    /// The value of the <c>[Date]</c> column corresponding to the column declaration order of the <c>[MatterNotes]</c>
    /// table.
    /// </summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// Only Description is shown after the base display. Matter_Id and Created_At do not appear in
    /// it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
    }

    /// <summary>
    /// Parses a row from the <c>[MatterNotes]</c> table in the ZalroRio source database.
    /// </summary>
    private static MatterNote Parser(DataReaderParserContext Context)
    {
        // The order of the initializers does not matter because each column is looked up by name.
        // Matter_Id keeps the parsed value with no DefaultIsNull applied, unlike the
        // related-client and related-company ids. Created_At passes through OldIsNull before it is
        // stored as a nullable date.
        return new MatterNote
        {
            Id = Context.TryParseLong(LegacyResourceAccessor.Text["Index"]!),
            Description = Context.TryParseString(LegacyResourceAccessor.Text["Description"]!, true),
            Matter_Id = Context.TryParseLong(LegacyResourceAccessor.Text["MatterId"]!),
            Created_At = Context.TryParseDateTime(LegacyResourceAccessor.Text["Date"]!).OldIsNull()
        };
    }

    /// <summary>
    /// Enumerates all rows from the <c>[MatterNotes]</c> table in the ZalroRio source database.
    /// </summary>
    public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The resource query must supply Index, Description, MatterId and Date under the names
        // read by Parser.
        string Query = LegacyResourceAccessor.SQL["MatterNote"]!;

        // The returned sequence is lazy, so a bad query or connection only fails at the first
        // enumeration.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
