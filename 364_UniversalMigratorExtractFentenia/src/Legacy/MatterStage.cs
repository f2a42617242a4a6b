namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Resources = global::UniversalMigrator.Extract.Resources;

/// <summary>
/// Describes a case stage
/// </summary>
internal record MatterStage : BaseRecord, IIsSeparator
{
    /// <summary>
    /// Gets a value indicating whether the current stage is a separator, thereby
    /// indicating that this stage should be considered the final stage of a list.
    /// </summary>
    public required bool IsSeparator { get; init; }

    /// <summary>
    /// Gets the stage order.
    /// </summary>
    public required long DisplayOrder { get; init; }

    /// <summary>
    /// Adds no members to the debugger display, so it shows only what the base record builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)

        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// DisplayOrder is read through Position, so it follows that helper's conversion to long.
    /// </summary>
    private static MatterStage Parser(
        DataReaderParserContext Context)

        => new()
        {
            Id = Context.Id(
                ParserKey: Resources.Id),
            IsSeparator = Context.IsSeparator(
                ParserKey: nameof(MatterStage.IsSeparator)),
            DisplayOrder = Context.Position(
                ParserKey: "Ordinal"),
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
    /// Lists the distinct stages; default and separator rows are removed before they reach the
    /// caller.
    /// </summary>
    public static IAsyncEnumerable<MatterStage> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // DisplayName is cast to nvarchar(max) so it keeps its full length, and DisplayText is always
        // empty. The stage id is selected as both Id and Ordinal, and every row selects
        // IsSeparator as 0.
        const string LIST_STAGE = "select distinct cast (casstaid as varchar(40)) as Id, cast (casstaid as varchar(40)) as Ordinal, cast (cassNAME as nvarchar(max)) as DisplayName, cast ('' as nvarchar(1)) as DisplayText, cast (0 as bit) as IsSeparator from dbo.card_ctlstages";

        // The query gives no ORDER BY, so the order in which stages arrive is whatever the
        // database returns.
        return LegacyParser.ListAsync<MatterStage>(
                    ConnectionString: ConnectionString,
                    ConnectionType: ConnectionType,
                    Parser: Parser,
                    Query: LIST_STAGE,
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
        builder.Append(nameof(MatterStage));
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
        builder.Append(", ");

        builder.Append(nameof(this.DisplayOrder));
        builder.Append(" = ");
        builder.Append(this.DisplayOrder.ToString());
        return true;
    }

    /// <summary>
    /// The copy constructor.
    /// </summary>
    [SetsRequiredMembers]
    protected MatterStage(MatterStage original)
        : base(original)
    {
        IsSeparator = original.IsSeparator;
        DisplayOrder = original.DisplayOrder;
    }
}
