/*
 * Loads every row of dbo.RELATED_ATTORNEY as a MatterRelatedAttorney that links a matter to a user
 * and a user role, together with its audit columns. It passes the query and Parser to
 * LegacyParser.ListAsync, which calls Parser on each row.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedAttorney : LegacyBase
{
    public required long? MatterId { get; init; }
    public required long? UserId { get; init; }
    public required long? UserRoleId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(MatterId)
            .Postfix.AddExpression(UserId)
            .Postfix.AddExpression(UserRoleId)
            ;

    /// <summary>
    /// Unlike the query-side CASE used for matter users, the user id is cleaned here. USER_ID goes
    /// through ZeroOrLessIsNull, so a stored 0 or a negative value such as -1 does not come through
    /// as a user id. USER_ROLE_ID is taken as read.
    /// </summary>
    private static MatterRelatedAttorney Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("ID"),
            MatterId = Context.TryParseLong("MATTER_ID"),
            UserId = Context.TryParseLong("USER_ID").ZeroOrLessIsNull(),
            UserRoleId = Context.TryParseLong("USER_ROLE_ID"),
            Created_ById = Context.TryParseLong("CREATED_BY"),
            Created_At = Context.TryParseDateTime("CREATED_WHEN").OldIsNull(),
            Updated_ById = Context.TryParseLong("UPDATED_BY"),
            Updated_At = Context.TryParseDateTime("UPDATED_WHEN").OldIsNull(),
        };

    public static IAsyncEnumerable<MatterRelatedAttorney> ListAsync(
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
              USER_ID,
              USER_ROLE_ID,
              CREATED_BY,
              CREATED_WHEN,
              UPDATED_BY,
              UPDATED_WHEN
            FROM dbo.RELATED_ATTORNEY
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

}
