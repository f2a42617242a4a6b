/*
 * Represents one matter row from the legacy database with its reference code, client, assigned
 * users, code identifiers and dates. ListAsync passes Parser to LegacyParser, which builds one
 * record per row of the matter table. Parser sends the optional user ids through ZeroIsNull and
 * the optional dates through OldIsNull. ToString and PrintMembers print every member after those
 * of LegacyRecord, and the debugger display adds the reference code.
 */
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal record Matter : LegacyRecord<long>
{
    /// <summary>
    /// The prefix of the table names.
    /// </summary>
    private const string ID = nameof(ID);

    public required string ReferenceCode { get; init; }

    public required long Client_Id { get; init; }

    public required string Description { get; init; }

    /// <summary>
    /// The three user ids are nullable and Parser fills them through ZeroIsNull. Client_Id has no
    /// such step and stays a plain long.
    /// </summary>
    public required long? SupervisorUserId { get; init; }

    public required long? CoCounsel1UserId { get; init; }

    public required long? CoCounsel2UserId { get; init; }

    public required string? OfficeId { get; init; }

    public required string? ProblemCodeId { get; init; }

    public required string? SpecialProblemCodeId { get; init; }

    public required string? FundingId { get; init; }

    public required string? CloseCodeId { get; init; }

    public required string? MatterStageId { get; init; }

    /// <summary>
    /// Opened_At, Closed_At and Destroy_At pass through OldIsNull in Parser. Created_At and
    /// Updated_At below are read directly and are not nullable.
    /// </summary>
    public required DateTime? Opened_At { get; init; }

    public required DateTime? Closed_At { get; init; }

    public required DateTime? Destroy_At { get; init; }

    public required DateTime Created_At { get; init; }

    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Extends the base debugger display by adding ReferenceCode to its Data, after whatever the
    /// base builder already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);


    #region Parsing
    /// <summary>
    /// Unlike the file and folder parsers, the key comes from the Matter_Id column rather than the
    /// ID column. Every other column is read by its Feature or Temporal name.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong($"{Feature.Matter_Id}"),
        ReferenceCode = Context.TryParseString($"{Feature.Reference_Code}"),
        Client_Id = Context.TryParseLong($"{Feature.Client_Id}"),
        Description = Context.TryParseString($"{Feature.Description}"),

        SupervisorUserId = Context.TryParseLong($"{Feature.Supervisor_User_Id}").ZeroIsNull(),
        CoCounsel1UserId = Context.TryParseLong($"{Feature.CoCounsel_1_User_Id}").ZeroIsNull(),
        CoCounsel2UserId = Context.TryParseLong($"{Feature.CoCounsel_2_User_Id}").ZeroIsNull(),
        OfficeId = Context.TryParseString($"{Feature.Office_Id}"),
        ProblemCodeId = Context.TryParseString($"{Feature.ProblemCode_Id}"),
        SpecialProblemCodeId = Context.TryParseString($"{Feature.SpecialProblemCode_Id}"),
        FundingId = Context.TryParseString($"{Feature.Funding_Id}"),
        CloseCodeId = Context.TryParseString($"{Feature.CloseCode_Id}"),
        MatterStageId = Context.TryParseString($"{Feature.MatterStage_Id}"),

        Opened_At = Context.TryParseDateTime($"{Feature.Opened_At}").OldIsNull(),
        Closed_At = Context.TryParseDateTime($"{Feature.Closed_At}").OldIsNull(),
        Destroy_At = Context.TryParseDateTime($"{Feature.Destroy_At}").OldIsNull(),
        Created_At = Context.TryParseDateTime($"{Temporal.Created_At}"),
        Updated_At = Context.TryParseDateTime($"{Temporal.Updated_At}"),
    };


    /// <summary>
    /// Parses the list of <see cref="Matter"/> through the <see cref="LegacyParser"/>.
    /// </summary>
    public static new IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // ID is declared in this type as the text of its own name, so the table name is that text,
        // an underscore and Feature.Matter.
        string tableName = $"{ID}_{Feature.Matter}";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"SELECT * FROM {tableName}", Token);
    }
    #endregion Parsing

    public override string ToString()
    {
        StringBuilder sb = new();

        sb.Append($"{nameof(Matter)} {{");

        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');

        return sb.ToString();
    }

    /// <summary>
    /// Prints the base members, then a separator, then every member of this type in declaration
    /// order. A null nullable member prints as empty text after the equals sign. Returning true
    /// makes ToString add a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(ReferenceCode)} = {ReferenceCode}");
        builder.Append($", {nameof(Client_Id)} = {Client_Id}");
        builder.Append($", {nameof(Description)} = {Description}");

        builder.Append($", {nameof(SupervisorUserId)} = {SupervisorUserId}");
        builder.Append($", {nameof(CoCounsel1UserId)} = {CoCounsel1UserId}");
        builder.Append($", {nameof(CoCounsel2UserId)} = {CoCounsel2UserId}");
        builder.Append($", {nameof(OfficeId)} = {OfficeId}");
        builder.Append($", {nameof(ProblemCodeId)} = {ProblemCodeId}");
        builder.Append($", {nameof(SpecialProblemCodeId)} = {SpecialProblemCodeId}");
        builder.Append($", {nameof(FundingId)} = {FundingId}");
        builder.Append($", {nameof(CloseCodeId)} = {CloseCodeId}");
        builder.Append($", {nameof(MatterStageId)} = {MatterStageId}");

        builder.Append($", {nameof(Opened_At)} = {Opened_At}");
        builder.Append($", {nameof(Closed_At)} = {Closed_At}");
        builder.Append($", {nameof(Destroy_At)} = {Destroy_At}");
        builder.Append($", {nameof(Created_At)} = {Created_At}");
        builder.Append($", {nameof(Updated_At)} = {Updated_At}");

        return true;
    }
}
