/*
 * Reads the rows of the Chronology table that name a person and turns each one into a record
 * linking a matter (file_no) to a contact (people_id), with a role and an optional representing
 * party. ListAsync passes its fixed SQL and the static Parser to __CustomParser.ListAsync and
 * returns an async stream. Parser maps one reader row to one record using the column aliases the
 * SQL produces, so the aliases and Parser's column strings must be changed together. ToString and
 * PrintMembers format the members for display.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

[FenteniaForLegend("matter_people_peopleroles")]
internal record MatterParticipatingContact : LegacyRecord<long>
{
    #region DebuggerDisplay Handler

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    #endregion

    #region Custom Parser

    /// <summary>
    /// If TryParseLong yields null for people_roleid, the ! and .Value make this row throw
    /// InvalidOperationException instead of producing a record. The representing id and string are
    /// the only optional links. The query selects created_at and updated_at as NULL, so both
    /// timestamps are whatever the context helpers produce for a null column.
    /// </summary>
    private static MatterParticipatingContact Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.Id("mpdx_id"),
            MatterId = Context.FileId("file_no"),
            ContactId = Context.PeopleId("people_id"),
            MatterParticipatingContactRoleId = Context.TryParseLong("people_roleid")!.Value,
            RepresentingPeopleId = Context.TryParseLong("represent_id").ZeroIsNull(),
            RepresentingPeopleString = Context.TryParseString("represent_str", true),
            Created_At_Utc = Context.Created_At_Utc("created_at"),
            Updated_At_Utc = Context.Updated_At_Utc("updated_at"),
        };

    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The WHERE clause drops rows without a people_id, so the non-nullable ContactId always
        // has a source value. Ordering by file_no keeps each matter's contacts together.
        const string SQL =
            """
            SELECT
                mpdx_id = ChronologyID
              , file_no
              , people_id

              , people_roleid /* added by patch */

              , represent_id = representedpeopleID
              , represent_str = represented

              , created_at = null
              , updated_at = null
            FROM   Chronology
            WHERE  Chronology.people_id IS NOT NULL -- Attempted but Resulted and 'participating' should have a PeopleId
            ORDER BY file_no
            ;
            """;

        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    #endregion

    #region ToString

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("MatterParticipatingContact { ");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// base.PrintMembers runs first, and when it returns true it has written members, so a comma
    /// separates them from these. Returning true makes ToString add a space before the closing
    /// brace, giving for example "MatterParticipatingContact { ..., MatterId = 10, ContactId = 7,
    /// ... }".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("MatterId = ");
        builder.Append(MatterId.ToString());
        builder.Append(", ContactId = ");
        builder.Append(ContactId.ToString());
        builder.Append(", RepresentingPeopleId = ");
        builder.Append(RepresentingPeopleId.ToString());
        builder.Append(", RepresentingPeopleString = ");
        builder.Append(RepresentingPeopleString);
        builder.Append(", MatterParticipatingContactRoleId = ");
        builder.Append(MatterParticipatingContactRoleId.ToString());
        builder.Append(", Created_At_Utc = ");
        builder.Append(Created_At_Utc.ToString());
        builder.Append(", Updated_At_Utc = ");
        builder.Append(Updated_At_Utc.ToString());
        return true;
    }
    #endregion

    #region Members

    public required long MatterId { get; init; }
    public required long ContactId { get; init; }
    public required long? RepresentingPeopleId { get; init; }
    public required string? RepresentingPeopleString { get; init; }
    public required long MatterParticipatingContactRoleId { get; init; }
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    #endregion
}
