namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Resources = global::UniversalMigrator.Extract.Resources;

/// <summary>
/// Describes a role played by a contact on a matter
/// </summary>
internal record MatterParticipatingContactRole : BaseRecord, IIsSeparator
{
    /// <summary>
    /// Gets a value indicating whether the current role is a separator, thereby
    /// indicating that this role should be considered the final role of a list.
    /// </summary>
    public required bool IsSeparator { get; init; }

    /// <summary>
    /// Adds no members to the debugger display, so it shows only what the base record builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)

        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// IsSeparator is read from its own column so separator rows can be told apart and filtered
    /// after parsing.
    /// </summary>
    private static MatterParticipatingContactRole Parser(
        DataReaderParserContext Context)

        => new()
        {
            Id = Context.Id(
                ParserKey: Resources.Id),
            IsSeparator = Context.IsSeparator(
                ParserKey: nameof(MatterParticipatingContactRole.IsSeparator)),
            DisplayName = Context.DisplayName(
                ParserKey: Resources.DisplayName),
            DisplayText = Context.DisplayText(
                ParserKey: Resources.DisplayText),
            // The query selects no audit columns, so they are read only where the result has them.
            Created_At_Utc = Context.ColumnNames.Contains(Resources.Created_At_Utc) ? Context.Created_At(
                ParserKey: Resources.Created_At_Utc) : default,
            Updated_At_Utc = Context.ColumnNames.Contains(Resources.Updated_At_Utc) ? Context.Updated_At(
                ParserKey: Resources.Updated_At_Utc) : default,
            Created_By = Context.ColumnNames.Contains(Resources.Created_By) ? Context.Created_By(
                ParserKey: Resources.Created_By) : null,
            Updated_By = Context.ColumnNames.Contains(Resources.Updated_By) ? Context.Updated_By(
                ParserKey: Resources.Updated_By) : null,
        };

    /// <summary>
    /// Returns the distinct roles ordered by reference code, after both default and separator rows
    /// are removed.
    /// </summary>
    public static IAsyncEnumerable<MatterParticipatingContactRole> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Codes 0, 1 and 4 all map to 'Client', and any code not listed gives a null DisplayName.
        // Only reference rows of type 165 whose code matches a role in use are kept. Every row
        // selects IsSeparator as 0.
        const string MATTER_PARTICIPANT_ROLE = "select distinct CAST(roles.conroll AS VARCHAR(36)) AS Id, roles.conroll as Ordinal, CAST(CASE roles.conroll WHEN 1 THEN 'Client' WHEN 4 THEN 'Client' WHEN 0 THEN 'Client' WHEN 2 THEN 'Opposing Party' WHEN 3 THEN 'Third Party' WHEN 9 THEN 'Other' END AS NVARCHAR (20)) AS DisplayName, this_ref.conRetrieveDescription AS DisplayText, CAST(0 AS BIT) AS IsSeparator FROM (SELECT DISTINCT conroll FROM dbo.card_contact) AS roles INNER JOIN dbo.FenteniaReference AS this_ref ON this_ref.conRetrieveCode = roles.conroll INNER JOIN  dbo.FenteniaReferenceType AS a_r_type ON this_ref.conRetrieveTypeId = a_r_type.conRetrieveTypeId WHERE (a_r_type.conRetrieveTypeId = 165) ORDER BY Ordinal";

        // WhereIsNotSeparator runs after WhereIsNotDefault, so a row is kept only if it passes
        // both.
        return LegacyParser.ListAsync<MatterParticipatingContactRole>(
                    ConnectionString: ConnectionString,
                    ConnectionType: ConnectionType,
                    Parser: Parser,
                    Query: MATTER_PARTICIPANT_ROLE,
                    Token: Token)
                .WhereIsNotDefault()
                .WhereIsNotSeparator();
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(MatterParticipatingContactRole));
        builder.Append(" { ");

        // The space is added only when members were printed.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Prints the member.
    /// </summary>
    /// <param name="builder">The builder.</param>
    /// <returns>True if successful.</returns>
    protected override bool PrintMembers(
        StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append("; ");
        }

        builder.Append(nameof(this.IsSeparator));
        builder.Append(" = ");
        builder.Append(this.IsSeparator.ToString());
        return true;
    }

    /// <summary>
    /// The copy constructor.
    /// </summary>
    [SetsRequiredMembers]
    protected MatterParticipatingContactRole(MatterParticipatingContactRole original)
        : base(original)
        => IsSeparator = original.IsSeparator;
}
