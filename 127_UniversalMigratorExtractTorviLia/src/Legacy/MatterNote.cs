/*
 * Reads matter notes from a schema's MatterJournal table into immutable MatterNote records keyed
 * by a 64-bit Id. ListAsync builds the bracket-quoted table name and passes it to
 * LegacyParser.ListAsync along with the connection details and the private Parser, and
 * LegacyParser.ListAsync returns the records as an async stream. Parser maps each column by name
 * onto the required properties.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

internal record MatterNote : LegacyRecord<Int64>
{
    /// <summary>
    /// Composite matter key that ParseMatterId builds from the Office, Client and MatterNum
    /// columns, in that order.
    /// </summary>
    public required (string OfficeId, string Client_Num, string Matter_Num) MatterId { get; init; }

    public required string UserId { get; init; }

    public required string? CreatedByUserName { get; init; }

    public required DateTime? Created_At { get; init; }

    public required string? UpdatedByUserName { get; init; }

    public required DateTime? Updated_At { get; init; }

    public required DateOnly? Date_Due { get; init; }

    public required DateTime? Completed_At { get; init; }

    public required String? CompletedByUserId { get; init; }

    public required String? Description { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(
        System.DisplayBuilder Builder
    ) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.AddExpression(MatterId);

    private static MatterNote Parser(System.Data.DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("Id"),
        MatterId = Context.ParseMatterId("Office", "Client", "MatterNum"),
        UserId = Context.TryParseString("UserId"),
        Date_Due = Context.TryParseDateOnly("Date_Due").OldIsNull(),
        Completed_At = Context.TryParseDateTime("Completed_At").OldIsNull(),
        CompletedByUserId = Context.TryParseString("CompletedByUserId"),
        Created_At = Context.TryParseDateTime("Created_At").OldIsNull(),
        CreatedByUserName = Context.TryParseString("CreatedByUserName"),
        Description = Context.TryParseString("Description"),
        UpdatedByUserName = Context.TryParseString("UpdatedByUserName"),
        Updated_At = Context.TryParseDateTime("Updated_At").OldIsNull(),
    };

    public static System.Collections.Generic.IAsyncEnumerable<MatterNote> ListAsync(
        String ConnectionString,
        UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
        String Schema,
        System.Threading.CancellationToken Token = default
    )
    {
        // Doubling each "]" keeps the schema inside its brackets, so schema a]b gives
        // [a]]b].[MatterJournal]. A null Schema concatenates as empty and gives
        // [].[MatterJournal].
        System.String TableName = "[" + Schema?.Replace("]", "]]") + "].[MatterJournal]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableName, Token);
    }
}
