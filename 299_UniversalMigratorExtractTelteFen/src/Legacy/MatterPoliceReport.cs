/*
 * Loads every row of dbo.POLICE_REPORT as a MatterPoliceReport holding its matter link, subject,
 * description and audit columns. It does this by passing the query and Parser to
 * LegacyParser.ListAsync, which calls Parser for each row.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterPoliceReport : LegacyBase
{
    public required long? MatterId { get; init; }
    public required string? Subject { get; init; }
    public required string? Description { get; init; }

    /// <summary>
    /// Adds no fields to the base debugger text, so the subject and description are not shown in
    /// it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Subject and Description are read with required: true. The CREATED_WHEN and UPDATED_WHEN
    /// timestamps pass through OldIsNull before they become Created_At and Updated_At.
    /// </summary>
    private static MatterPoliceReport Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("ID"),
            MatterId = Context.TryParseLong("MATTER_ID"),
            Subject = Context.TryParseString("SUBJECT", required: true),
            Description = Context.TryParseString("DESCRIPTION", required: true),
            Created_ById = Context.TryParseLong("CREATED_BY"),
            Created_At = Context.TryParseDateTime("CREATED_WHEN").OldIsNull(),
            Updated_ById = Context.TryParseLong("UPDATED_BY"),
            Updated_At = Context.TryParseDateTime("UPDATED_WHEN").OldIsNull(),
        };

    public static IAsyncEnumerable<MatterPoliceReport> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        const string sql =
            """
            SELECT
              ID,
              MATTER_ID,
              SUBJECT,
              DESCRIPTION,
              CREATED_BY,
              CREATED_WHEN,
              UPDATED_BY,
              UPDATED_WHEN
            FROM dbo.POLICE_REPORT
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

}
