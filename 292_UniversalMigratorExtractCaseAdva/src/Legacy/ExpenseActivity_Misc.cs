/*
 * Turns rows of a legacy result set into immutable expense records that carry the matter they
 * belong to. ListAsync hands the static Parser and a query string from a.bo to
 * LegacyParser.ListAsync, then filters the stream with WhereIdIsValid. The debugger display shows
 * the Description. ToString and PrintMembers replace the record's generated text with labels that
 * also come from a.bo.
 */
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record ExpenseActivity_Misc : LegacyRecord<Int64>, IHasMatterId
{
    public required Int64 MatterId { get; init; }
    public required Int64 Type { get; init; }
    public required String Description { get; init; }
    public required Decimal Amount { get; init; }
    public required System.DateTime Created_At { get; init; }

    #region Debugger Display

    /// <summary>
    /// Appends the Description after whatever the base builder already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    #endregion

    #region Instantiate

    /// <summary>
    /// Reads each column through a key from a.bo. MatterId goes through Context.CaseId with the
    /// same key that Matter uses for its own Id, so both record types derive the matter link the
    /// same way. The null-forgiving operator only silences the compiler on Description.
    /// </summary>
    private static ExpenseActivity_Misc Parser(DataReaderParserContext Context) => new()
    {
        Type = Context.TryParseLong(a.bo.aob()),
        Id = Context.TryParseLong(a.bo.aoc()),
        MatterId = Context.CaseId(a.bo.adf()),
        Description = Context.TryParseString(a.bo.adm(), true)!,
        Amount = Context.TryParseDecimal(a.bo.aod()),
        Created_At = Context.TryParseDateTime(a.bo.aks()),
    };

    #endregion

    #region Listing

    public static IAsyncEnumerable<ExpenseActivity_Misc> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Sql = a.bo.aoe();
        // WhereIdIsValid runs on records that have already been parsed, so Parser still sees every
        // row.
        return LegacyParser.ListAsync<ExpenseActivity_Misc>(ConnectionString, ConnectionType, Parser, Sql, Token)
            .WhereIdIsValid();
    }

    #endregion

    #region ToString

    /// <summary>
    /// PrintMembers here always returns true, so a space is always written before the closing
    /// brace.
    /// </summary>
    public override String ToString()
    {
        var Builder = new System.Text.StringBuilder();
        Builder.Append(a.bo.aof());
        Builder.Append(a.bo.abx());
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    protected override Boolean PrintMembers(System.Text.StringBuilder builder)
    {
        // The base members decide whether a separator is needed, so none is written ahead of the
        // first field.
        if (base.PrintMembers(builder))
        {
            builder.Append(a.bo.aby());
        }
        builder.Append(a.bo.adp());
        builder.Append(this.MatterId.ToString());
        builder.Append(a.bo.adq());
        builder.Append(this.Type.ToString());
        builder.Append(a.bo.adu());
        builder.Append((Object)this.Description);
        builder.Append(a.bo.aog());
        builder.Append(this.Amount.ToString());
        builder.Append(a.bo.alb());
        builder.Append(this.Created_At.ToString());
        return true;
    }

    #endregion
}
