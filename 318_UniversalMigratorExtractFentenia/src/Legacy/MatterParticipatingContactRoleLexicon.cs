/*
 * Reads the role lexicon entries from the Lexicon table, limited to the one lexicon named in the
 * WHERE clause, and builds one record per entry with its key value and label. ListAsync passes the
 * SQL and Parser to __CustomParser.ListAsync. Parser reads columns by the names the query selects.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

[FenteniaForLegend("lexicon_matterparticipatingcontactrole")]
internal record MatterParticipatingContactRoleLexicon : LegacyRecord<long>, IHasLexiconId
{
    #region DebuggerDisplay Handler

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    #endregion

    #region Custom Parser

    /// <summary>
    /// A NULL key_value makes .Value throw InvalidOperationException, so every record returned
    /// carries a key. Subject takes lexicon_char through Label.
    /// </summary>
    private static MatterParticipatingContactRoleLexicon Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.Id(),
            LexiconId = Context.ColumnNames.Contains("LexiconId") ? Context.LexiconId() : 0, // the query returns no lexicon id, only the lexicon's name
            ForItemId = Context.TryParseLong("key_value")!.Value,
            Subject = Context.Label("lexicon_char"),
        };

    public static IAsyncEnumerable<MatterParticipatingContactRoleLexicon> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The WHERE clause fixes lexicon to a single value, so ordering by lexicon first has no
        // effect and rows come sorted by key_value. created_at and updated_at are selected as
        // NULL, and Parser does not read them.
        const string SQL =
            """
            SELECT
                id
              , lexicon
              , key_value /* Patch */
              , lexicon_char

              , created_at = null
              , updated_at = null
            FROM
                Lexicon
            WHERE
                lexicon = 'Lex_MatterParticipatingContactRole'
            ORDER BY
                lexicon
              , key_value
            ;
            """;

        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    #endregion

    #region ToString

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("MatterParticipatingContactRoleLexicon { ");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("ForItemId = ");
        builder.Append(ForItemId.ToString());
        builder.Append(", LexiconId = ");
        builder.Append(LexiconId.ToString());
        builder.Append(", Subject = ");
        builder.Append(Subject);
        return true;
    }
    #endregion

    #region Members

    public required long ForItemId { get; init; }
    public required long LexiconId { get; init; }
    public required string Subject { get; init; }

    #endregion
}
