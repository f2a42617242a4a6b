/*
 * Maps rows of the category table to records that hold only an id and a description, by selecting
 * every column and parsing each row with the private Parser.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

/// <summary>
/// Represents a category for documents
/// </summary>
internal partial record Category :
    LegacyRecord<long> {
    public required string Description { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    private static Category Parser(DataReaderParserContext Context) => new() {
        Id = Context.TryParseLong(IdColumn),
        Description = Context.TryParseString(DescriptionColumn)
    };
    public static IAsyncEnumerable<Category> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        var sql = $"SELECT * FROM {TableName}";
        // Unlike Annotation and Archive, this goes through LegacyParser.TryListAsync rather than
        // ListAsync. It passes the same kind of parser, SQL and token.
        return LegacyParser.TryListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
#region Constants
partial record Category {
    public const string TableName = "category";
    public const string IdColumn = RecordIdColumn;
    public const string DescriptionColumn = "description";
}
#endregion
