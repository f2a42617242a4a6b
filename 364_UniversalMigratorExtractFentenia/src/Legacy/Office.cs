namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Resources = global::UniversalMigrator.Extract.Resources;

/// <summary>
/// Describes an office
/// </summary>
internal record Office : BaseRecord
{
    /// <summary>
    /// Read with empty strings allowed, so an office with a blank name gives "" here.
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// Adds no members to the debugger display, so it shows only what the base record builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)

        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Description is the only field read with AllowEmptyString; the others follow their helpers'
    /// defaults.
    /// </summary>
    private static Office Parser(
        DataReaderParserContext Context)

        => new()
        {
            Id = Context.Id(
                ParserKey: "OfficeIdentifier"),
            Description = Context.TryParseString(
                FieldName: nameof(Office.Description),
                AllowEmptyString: true),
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
    /// Streams every office; default rows are dropped and there is no separator filter.
    /// </summary>
    public static IAsyncEnumerable<Office> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // offShortName fills both DisplayName and DisplayText; the id is OfficeIdentifier (a number
        // as text). DisplayOrder, IsDisplayValue and ActiveStatus are the same on every row.
        const string OFFICE = "select cast (1 as tinyint) as DisplayOrder, cast (1 as bit) as IsDisplayValue, 0 as ActiveStatus, a.offAutoNumber as Code, a.offShortName as DisplayName, a.offShortName as DisplayText, a.offName as Description, convert(varchar(25),a.offAutoNumber) as OfficeIdentifier from dbo.card_offices a";

        // Rows come in the order the database returns them, since the query has no ORDER BY.
        return LegacyParser.ListAsync(
                    ConnectionString: ConnectionString,
                    ConnectionType: ConnectionType,
                    Parser: Parser,
                    Query: OFFICE,
                    Token: Token)
                .WhereIsNotDefault();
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
        builder.Append(nameof(Office));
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

        builder.Append(nameof(this.Description));
        builder.Append(" = ");
        builder.Append(this.Description);
        return true;
    }

    /// <summary>
    /// The copy constructor.
    /// </summary>
    [SetsRequiredMembers]
    protected Office(Office original)
        : base(original)
        => Description = original.Description;
}
