/*
 * Reads every Chronology row as a note entry holding its comment text and its local date.
 * ListAsync passes the SQL and Parser to __CustomParser.ListAsync, and the debugger display adds
 * Description as data.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

[FenteniaLegacy("note_entries")]
internal record NoteEntry : LegacyRecord<long>
{
    #region DebuggerDisplay Handler

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

    #endregion

    #region Custom Parser

    /// <summary>
    /// Date_Local comes from the date column through .Value, so a NULL date throws
    /// InvalidOperationException. Description is read from comment with TryParseString. The query
    /// selects created_at and updated_at as NULL.
    /// </summary>
    private static NoteEntry Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.Id(),
            AuthorId = Context.ColumnNames.Contains("AuthorId") ? Context.AuthorId() : 0, // the query returns no author
            Description = Context.TryParseString("comment", true),
            Date_Local = Context.TryParseDateTime("date")!.Value,
            Created_At_Utc = Context.Created_At_Utc("created_at"),
            Updated_At_Utc = Context.Updated_At_Utc("updated_at"),
        };

    public static IAsyncEnumerable<NoteEntry> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Unlike the participating-contact query on the same table, this one has no WHERE clause,
        // so rows with a NULL people_id are included. Rows are sorted by file_no even though
        // file_no is not selected. people_id and matter_id are selected, but Parser does not read
        // them.
        const string SQL =
            """
            SELECT
                id
              , people_id
              , matter_id
              , comment
              , date
              , created_at = null
              , updated_at = null
            FROM
                Chronology
            ORDER BY
                file_no
            ;
            """;

        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    #endregion

    #region ToString

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("NoteEntry { ");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("AuthorId = ");
        builder.Append(AuthorId.ToString());
        builder.Append(", Description = ");
        builder.Append(Description);
        builder.Append(", Date_Local = ");
        builder.Append(Date_Local.ToString());
        builder.Append(", Created_At_Utc = ");
        builder.Append(Created_At_Utc.ToString());
        builder.Append(", Updated_At_Utc = ");
        builder.Append(Updated_At_Utc.ToString());
        return true;
    }
    #endregion

    #region Members

    public required long AuthorId { get; init; }
    public required string Description { get; init; }
    public required DateTime Date_Local { get; init; }
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    #endregion
}
