/*
 * Builds Judgment records from the legacy judgment table named by Judgment_.NameOfTable_Judgment.
 * Each record holds four amounts, seven dates, a court file number and a vacated flag for one
 * matter. ListAsync passes the private Parser and that table name to LegacyParser.ListAsync and
 * returns its asynchronous sequence. Parser builds one record from the DataReaderParserContext it
 * receives.
 */
namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal record Judgment : LegacyRecord<string>
{
    public required string? MatterId
    {
        get;
        init;
    }

    /// <summary>
    /// Principal, Interest, Fees and Costs are separate nullable decimals, each read by
    /// TryParseDecimal from its own column and never summed here.
    /// </summary>
    public required decimal? Principal
    {
        get;
        init;
    }

    public required decimal? Interest
    {
        get;
        init;
    }

    public required decimal? Fees
    {
        get;
        init;
    }


    public required decimal? Costs
    {
        get;
        init;
    }

    /// <summary>
    /// The seven Custom_Matter dates are DateOnly and carry no time of day, unlike the DateTime
    /// used for Journal.Date_Transaction.
    /// </summary>
    public required DateOnly? Custom_Matter_JudgementDate
    {
        get;
        init;
    }

    public required DateOnly? Custom_Matter_DocketDate
    {
        get;
        init;
    }

    public required DateOnly? Custom_Matter_RenewDate
    {
        get;
        init;
    }

    public required DateOnly? Custom_Matter_ExpirationDate
    {
        get;
        init;
    }

    public required DateOnly? Custom_Matter_VacateDate
    {
        get;
        init;
    }

    public required DateOnly? Custom_Matter_AwardDate
    {
        get;
        init;
    }

    public required DateOnly? Custom_Matter_EffectiveDate
    {
        get;
        init;
    }

    public required string? Custom_Matter_CourtFileNumber
    {
        get;
        init;
    }

    /// <summary>
    /// This is the only non-nullable member declared here, so every record has a definite true or
    /// false vacated state.
    /// </summary>
    public required bool Custom_Matter_IsVacated
    {
        get;
        init;
    }

    // GetDebugDisplayBuilder

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Base output comes first, then MatterId is appended as a postfix expression labelled with
        // DisplayStrings.MatterId.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(MatterId, DisplayStrings.MatterId);
    }

    // Parser

    private static Judgment Parser(DataReaderParserContext Context)
    {
        // All members are required, so this initializer has to assign each one; the string
        // arguments are the source column names the context reads.
        return new Judgment
        {
            Id = Context.TryParseString("Judgment_ID", true),
            MatterId = Context.TryParseString("Matter_ID", true),
            Principal = Context.TryParseDecimal("Principal"),
            Interest = Context.TryParseDecimal("Interest"),
            Fees = Context.TryParseDecimal("Fees"),
            Costs = Context.TryParseDecimal("Costs"),
            Custom_Matter_JudgementDate = Context.TryParseDateOnly("Custom_Matter_JudgementDate").OldIsNull(),
            Custom_Matter_DocketDate = Context.TryParseDateOnly("Custom_Matter_DocketDate").OldIsNull(),
            Custom_Matter_RenewDate = Context.TryParseDateOnly("Custom_Matter_RenewDate").OldIsNull(),
            Custom_Matter_ExpirationDate = Context.TryParseDateOnly("Custom_Matter_ExpirationDate").OldIsNull(),
            Custom_Matter_VacateDate = Context.TryParseDateOnly("Custom_Matter_VacateDate").OldIsNull(),
            Custom_Matter_AwardDate = Context.TryParseDateOnly("Custom_Matter_AwardDate").OldIsNull(),
            Custom_Matter_EffectiveDate = Context.TryParseDateOnly("Custom_Matter_EffectiveDate").OldIsNull(),
            Custom_Matter_CourtFileNumber = Context.TryParseString("Custom_Matter_CourtFileNumber", true),
            Custom_Matter_IsVacated = Context.TryParseBool("Custom_Matter_IsVacated")
        };
    }

    // List

    public static IAsyncEnumerable<Judgment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var NameOfTable = Judgment_.NameOfTable_Judgment;

        // Only the table name and Parser are specific to Judgment; the connection details and
        // Token are forwarded to LegacyParser.ListAsync unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, NameOfTable, Token);
    }
}
