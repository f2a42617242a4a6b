using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// Matters
/// This table holds the primary information about all matters.
/// </summary>
internal record Matters : LegacyRecord<string>
{
    #region Columns

    // From Matters
    /// <summary>
    /// Status of Matter ( 0 = Pending, 1 = Active )
    /// </summary>
    public required bool IsActive { get; init; }
    /// <summary>
    /// Date this matter was created
    /// </summary>
    public required DateOnly? DateOpened { get; init; }
    /// <summary>
    /// Date this matter was closed
    /// </summary>
    public required DateOnly? DateClosed { get; init; }
    /// <summary>
    /// Matter Reference ID
    /// </summary>
    public required string MatterReferenceCode { get; init; }
    /// <summary>
    /// Reference to ClientID
    /// </summary>
    public required string ClientReferenceCode { get; init; }
    /// <summary>
    /// Default Matter Description ( Title )
    /// </summary>
    public required string Subject { get; init; }
    /// <summary>
    /// A Description of the Matter
    /// </summary>
    public required string Description { get; init; }
    /// <summary>
    /// Matter Type
    /// </summary>
    public required string Custom_Matter_MatterType { get; init; }
    /// <summary>
    /// Matter Group
    /// </summary>
    public required string Custom_Matter_MatterGroup { get; init; }
    /// <summary>
    /// Threshold days till we show this matter
    /// </summary>
    public required long? Custom_Matter_ThresholdDays { get; init; }
    /// <summary>
    /// Rate Schedule number
    /// </summary>
    public required long? Custom_Matter_RateSchedule { get; init; }
    /// <summary>
    /// Next Date this matter should be billed
    /// </summary>
    public required DateOnly? Custom_Matter_NextBillDate { get; init; }
    /// <summary>
    /// Matter Location
    /// </summary>
    public required string Custom_Matter_Location { get; init; }
    /// <summary>
    /// Billing interval
    /// </summary>
    public required long? Custom_Matter_BillingInterval { get; init; }
    /// <summary>
    /// Matter Department
    /// </summary>
    public required string Custom_Matter_Department { get; init; }
    /// <summary>
    /// Rate or amount
    /// </summary>
    public required decimal? Custom_Matter_RateOrAmount { get; init; }
    /// <summary>
    /// Prompt Payment Discount Percent
    /// </summary>
    public required decimal? Custom_Matter_PromptPaymentDiscountPercent { get; init; }
    /// <summary>
    /// Matter Tax Cap
    /// </summary>
    public required decimal? Custom_Matter_TaxCeiling { get; init; }
    /// <summary>
    /// Case Rate for this matter
    /// </summary>
    public required long? Custom_Matter_CaseRate { get; init; }
    /// <summary>
    /// Billing Attorney for this matter
    /// </summary>
    public required string Custom_Matter_BillingAttorney { get; init; }
    /// <summary>
    /// Responsible Attorney for this matter
    /// </summary>
    public required string Custom_Matter_ResponsibleAttorney { get; init; }
    /// <summary>
    /// Matter Title
    /// </summary>
    public required string Custom_Matter_Matter_Title { get; init; }
    /// <summary>
    /// Additional Description Line 1
    /// </summary>
    public required string Custom_Matter_Line2 { get; init; }
    /// <summary>
    /// Additional Description Line 2
    /// </summary>
    public required string Custom_Matter_Line3 { get; init; }
    /// <summary>
    /// Additional Description Line 3
    /// </summary>
    public required string Custom_Matter_Line4 { get; init; }
    /// <summary>
    /// Additional Description Line 4
    /// </summary>
    public required string Custom_Matter_Line5 { get; init; }

    #endregion

    /// <summary>
    /// Adds the subject (the wa_description column) to the debugger display, after whatever the
    /// base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    /// <summary>
    /// Maps one matfile row to a record. Zero in the numeric columns becomes null through
    /// DefaultIsNull(0), and OldIsNull clears old dates, so a blank legacy value ends up as null
    /// instead of 0. wa_type fills both Custom_Matter_Matter_Title and Description, and
    /// wa_description fills Subject. The next bill date uses ParseDateOnly, while every other
    /// column uses a TryParse call.
    /// </summary>
    static Matters Parser(DataReaderParserContext Context)
        => new()
        {
            // From Matters
            Id = Context.TryParseString("wa_id"),
            Custom_Matter_MatterType = Context.TryParseString("wa_wcsmattertype"),
            Custom_Matter_MatterGroup = Context.TryParseString("wa_wcsmattergroup"),
            IsActive = Context.TryParseBool("wa_active"),
            DateOpened = Context.TryParseDateOnly("wa_opendate").OldIsNull(default(DateOnly?)),
            DateClosed = Context.TryParseDateOnly("wa_closedate").OldIsNull(default(DateOnly?)),
            Custom_Matter_Department = Context.TryParseString("wa_department"),
            Custom_Matter_Location = Context.TryParseString("wa_branch"),
            Custom_Matter_Matter_Title = Context.TryParseString("wa_type"),
            Custom_Matter_Line2 = Context.TryParseString("wa_additline1"),
            Custom_Matter_Line3 = Context.TryParseString("wa_additline2"),
            Custom_Matter_Line4 = Context.TryParseString("wa_additline3"),
            Custom_Matter_Line5 = Context.TryParseString("wa_additline4"),
            Custom_Matter_ThresholdDays = Context.TryParseLong("wa_thresholddays").DefaultIsNull(0),
            Custom_Matter_RateSchedule = Context.TryParseLong("wa_rate").DefaultIsNull(0),
            Custom_Matter_NextBillDate = Context.ParseDateOnly("wa_nextbilldate").OldIsNull(default(DateOnly?)),
            Custom_Matter_BillingInterval = Context.TryParseLong("wa_billinterval").DefaultIsNull(0),

            // From Matters
            ClientReferenceCode = Context.TryParseString("wa_ind_gr_code"),
            MatterReferenceCode = Context.TryParseString("wa_addmattno"),
            Subject = Context.TryParseString("wa_description"),
            Description = Context.TryParseString("wa_type"),
            Custom_Matter_BillingAttorney = Context.TryParseString("wa_billatty"),
            Custom_Matter_ResponsibleAttorney = Context.TryParseString("wa_respatty"),
            Custom_Matter_RateOrAmount = Context.TryParseDecimal("wa_rateoramount").DefaultIsNull(0),
            Custom_Matter_PromptPaymentDiscountPercent = Context.TryParseDecimal("wa_pdiscperc").DefaultIsNull(0),
            Custom_Matter_TaxCeiling = Context.TryParseDecimal("wa_taxcelg").DefaultIsNull(0),
            Custom_Matter_CaseRate = Context.TryParseLong("wa_caserate").DefaultIsNull(0),
        };
    /// <summary>
    /// Streams the active-extract matters in matter-code order. The query runs only when the
    /// sequence is enumerated, and Token is passed through to the reader.
    /// </summary>
    public static IAsyncEnumerable<Matters> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // wa_description is listed twice. Only rows with extract = 0 are read, and ordering by
        // wa_addmattno gives a repeatable order across runs.
        var query
            = @"SELECT 
    wa_additline1, wa_additline2, wa_additline3, wa_additline4, wa_description, 
    wa_active, wa_addmattno, wa_billatty, wa_billinterval, wa_branch, 
    wa_caserate, wa_closedate, wa_department, wa_description, wa_ind_gr_code, 
    wa_id, wa_nextbilldate, wa_opendate, wa_pdiscperc, wa_rate, 
    wa_rateoramount, wa_respatty, wa_taxcelg, wa_thresholddays, wa_type, 
    wa_wcsmattergroup, wa_wcsmattertype
FROM matfile
WHERE extract = 0
ORDER BY wa_addmattno
";
        // LegacyParser opens the connection of the given type and calls Parser once for each row.
        return LegacyParser.ListAsync<Matters>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
