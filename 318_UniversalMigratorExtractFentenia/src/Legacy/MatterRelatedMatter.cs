/*
 * Lists parent-to-child links between matters from the matterconnections table, one record per
 * masterid and cousinid pair. The record's key is the tuple of both ids, so the pair, not a single
 * column, identifies a row. ListAsync sends the SQL and Parser through
 * __CustomParser.ListNormalAsync. The debugger display shows both ids as postfix expressions.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

[FenteniaForLegend("matter_relation_matter")]
internal record MatterRelatedMatter
    : LegacyRecord<(long matter_id_parent, long matter_id_child)>
{
    #region DebuggerDisplay Handler

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(MatterIdParent, nameof(MatterIdParent))
            .Postfix.AddExpression(MatterIdChild, nameof(MatterIdChild));

    #endregion

    #region Custom Parser

    /// <summary>
    /// Both ids are read once into locals so that the tuple Id and the two id members hold the same
    /// values. A NULL in either column makes .Value throw InvalidOperationException. dt_created and
    /// dt_updated, aliased in the SQL, fill Created_At and Updated_At through the context's UTC
    /// helpers.
    /// </summary>
    private static MatterRelatedMatter Parser(DataReaderParserContext Context)
    {
        var matter_id_parent = Context.TryParseLong("masterid")!.Value;
        var matter_id_child = Context.TryParseLong("cousinid")!.Value;

        return new()
        {
            Id = new(matter_id_parent, matter_id_child),
            MatterIdParent = matter_id_parent,
            MatterIdChild = matter_id_child,
            Created_At = Context.Created_At_Utc("created_at"),
            Updated_At = Context.Updated_At_Utc("updated_at"),
        };
    }

    public static IAsyncEnumerable<MatterRelatedMatter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Ordering by masterid and then cousinid lists each parent's children together, for
        // example (3,8) before (3,12) before (4,1).
        const string SQL =
            """
            SELECT
                    MatterConnections.masterid
                  , MatterConnections.cousinid
                  , dt_created as created_at
                  , dt_updated as updated_at
            FROM
                matterconnections
            ORDER BY
                    MatterConnections.masterid
                  , MatterConnections.cousinid
            ;
            """;

        return __CustomParser.ListNormalAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    #endregion

    #region ToString

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("MatterRelatedMatter { ");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Prints the parent and child ids and both timestamps after whatever the base writes. A null
    /// timestamp prints as an empty string, because ToString on an empty nullable returns an empty
    /// string.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("MatterIdParent = ");
        builder.Append(MatterIdParent.ToString());
        builder.Append(", MatterIdChild = ");
        builder.Append(MatterIdChild.ToString());
        builder.Append(", Created_At = ");
        builder.Append(Created_At.ToString());
        builder.Append(", Updated_At = ");
        builder.Append(Updated_At.ToString());
        return true;
    }
    #endregion

    #region Members

    public required long MatterIdParent { get; init; }
    public required long MatterIdChild { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }

    #endregion
}
