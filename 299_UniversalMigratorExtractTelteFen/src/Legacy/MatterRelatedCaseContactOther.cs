/*
 * Loads every row of dbo.MATTER_OTHER_CONTACT as a MatterRelatedCaseContactOther participant. It
 * passes the query and Parser to LegacyParser.ListAsync, which calls Parser for each row.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedCaseContactOther : MatterParticipantBase
{
    /// <summary>
    /// The query selects no role, primary-flag or date columns, so ContactRoleId, DateFrom and
    /// DateTill stay at their defaults and IsPrimary is always false. A CONTACT_ID of 0 goes
    /// through ZeroIsNull, and the MODIFIED columns fill the Updated fields.
    /// </summary>
    private static MatterRelatedCaseContactOther Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("MATTER_OTHER_CONTACT_ID"),
            MatterId = Context.TryParseLong("MATTER_ID"),
            ContactKind = Context.ParseContactKind("CONTACT_TYPE_LIB_CODE"),
            ContactId = Context.TryParseLong("CONTACT_ID").ZeroIsNull(),
            ContactRoleId = default,
            IsPrimary = false,
            DateFrom = default,
            DateTill = default,
            Created_ById = Context.TryParseLong("CREATED_BY"),
            Created_At = Context.TryParseDateTime("CREATED_DATETIME").OldIsNull(),
            Updated_ById = Context.TryParseLong("MODIFIED_BY"),
            Updated_At = Context.TryParseDateTime("MODIFIED_DATETIME").OldIsNull(),
        };

    public static IAsyncEnumerable<MatterRelatedCaseContactOther> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        const string sql =
            """
            SELECT
              MATTER_OTHER_CONTACT_ID,
              MATTER_ID,
              CONTACT_TYPE_LIB_CODE,
              CONTACT_ID,
              CREATED_DATETIME,
              CREATED_BY,
              MODIFIED_DATETIME,
              MODIFIED_BY
            FROM dbo.MATTER_OTHER_CONTACT
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

}
