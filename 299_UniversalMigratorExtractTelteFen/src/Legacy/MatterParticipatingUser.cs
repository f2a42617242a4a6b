/*
 * Reads every row of dbo.MATTER and turns each into one MatterParticipatingUser holding the
 * matter's originating, paralegal and case-manager user ids plus ten responsible-user slots.
 * ListAsync passes its SQL and Parser to LegacyParser.ListAsync, which runs the query on the given
 * connection and hands each result row to Parser. Before any row reaches Parser, the query
 * rewrites a stored 0 in each user column to NULL. Parser then also passes each of those values
 * through DefaultIsNull.
 */
namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal partial record MatterParticipatingUser : LegacyRecord<long>
{
    /// <summary>
    /// Holds the same value as Id because both come from MATTER_NO, so there is one record per
    /// matter row.
    /// </summary>
    public required long MatterId { get; init; }
    public required long? OriginatingId { get; init; }
    public required long? ParalegalId { get; init; }
    public required long? CaseManagerId { get; init; }
    /// <summary>
    /// Role1_Id to Role10_Id are filled from RESP_USER1_ID to RESP_USER10_ID in the same numeric
    /// order. The query has already turned a 0 in any of these slots into NULL.
    /// </summary>
    public required long? Role1_Id { get; init; }
    public required long? Role2_Id { get; init; }
    public required long? Role3_Id { get; init; }
    public required long? Role4_Id { get; init; }
    public required long? Role5_Id { get; init; }
    public required long? Role6_Id { get; init; }
    public required long? Role7_Id { get; init; }
    public required long? Role8_Id { get; init; }
    public required long? Role9_Id { get; init; }
    public required long? Role10_Id { get; init; }

    /// <summary>
    /// Only the originating, paralegal and case-manager ids are added to the debugger text; the ten
    /// role slots are left out of it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(OriginatingId)
            .Postfix.AddExpression(ParalegalId)
            .Postfix.AddExpression(CaseManagerId)
            ;

    private static MatterParticipatingUser Parser(DataReaderParserContext Context)
    {
        // MATTER_NO is read once through its MATTER_ID alias, and that one value is used for both
        // Id and MatterId.
        var id = Context.TryParseLong("MATTER_ID");
        return new MatterParticipatingUser
        {
            Id = id,
            MatterId = id,
            OriginatingId = Context.TryParseLong("ORIGINATING_ID").DefaultIsNull(),
            ParalegalId = Context.TryParseLong("PARALEGAL_ID").DefaultIsNull(),
            CaseManagerId = Context.TryParseLong("CASE_MANAGER_ID").DefaultIsNull(),
            Role1_Id = Context.TryParseLong("RESP_USER1_ID").DefaultIsNull(),
            Role2_Id = Context.TryParseLong("RESP_USER2_ID").DefaultIsNull(),
            Role3_Id = Context.TryParseLong("RESP_USER3_ID").DefaultIsNull(),
            Role4_Id = Context.TryParseLong("RESP_USER4_ID").DefaultIsNull(),
            Role5_Id = Context.TryParseLong("RESP_USER5_ID").DefaultIsNull(),
            Role6_Id = Context.TryParseLong("RESP_USER6_ID").DefaultIsNull(),
            Role7_Id = Context.TryParseLong("RESP_USER7_ID").DefaultIsNull(),
            Role8_Id = Context.TryParseLong("RESP_USER8_ID").DefaultIsNull(),
            Role9_Id = Context.TryParseLong("RESP_USER9_ID").DefaultIsNull(),
            Role10_Id = Context.TryParseLong("RESP_USER10_ID").DefaultIsNull(),
        };
    }

    public static IAsyncEnumerable<MatterParticipatingUser> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // Every alias here must match a column name that Parser looks up, so renaming one without
        // changing Parser breaks the lookup of that column. Each CASE maps 0 to NULL: a matter
        // whose RESP_USER4_ID is 0 gives Parser a NULL RESP_USER4_ID column instead of the id 0.
        const string sql =
            """
            SELECT
              MATTER_NO AS MATTER_ID,
              CASE
                WHEN RESP_USER1_ID = 0 THEN NULL
                ELSE RESP_USER1_ID
              END AS RESP_USER1_ID,
              CASE
                WHEN RESP_USER2_ID = 0 THEN NULL
                ELSE RESP_USER2_ID
              END AS RESP_USER2_ID,
              CASE
                WHEN RESP_USER3_ID = 0 THEN NULL
                ELSE RESP_USER3_ID
              END AS RESP_USER3_ID,
              CASE
                WHEN RESP_USER4_ID = 0 THEN NULL
                ELSE RESP_USER4_ID
              END AS RESP_USER4_ID,
              CASE
                WHEN RESP_USER5_ID = 0 THEN NULL
                ELSE RESP_USER5_ID
              END AS RESP_USER5_ID,
              CASE
                WHEN RESP_USER6_ID = 0 THEN NULL
                ELSE RESP_USER6_ID
              END AS RESP_USER6_ID,
              CASE
                WHEN RESP_USER7_ID = 0 THEN NULL
                ELSE RESP_USER7_ID
              END AS RESP_USER7_ID,
              CASE
                WHEN RESP_USER8_ID = 0 THEN NULL
                ELSE RESP_USER8_ID
              END AS RESP_USER8_ID,
              CASE
                WHEN RESP_USER9_ID = 0 THEN NULL
                ELSE RESP_USER9_ID
              END AS RESP_USER9_ID,
              CASE
                WHEN RESP_USER10_ID = 0 THEN NULL
                ELSE RESP_USER10_ID
              END AS RESP_USER10_ID,
              CASE
                WHEN ORIGINATING_ID = 0 THEN NULL
                ELSE ORIGINATING_ID
              END AS ORIGINATING_ID,
              CASE
                WHEN PARALEGAL_ID = 0 THEN NULL
                ELSE PARALEGAL_ID
              END AS PARALEGAL_ID,
              CASE
                WHEN CASE_MANAGER_ID = 0 THEN NULL
                ELSE CASE_MANAGER_ID
              END AS CASE_MANAGER_ID
            FROM dbo.MATTER
            """;
        // The query has no WHERE clause, so every matter row yields one record, even when all of
        // its user columns are NULL.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

}
