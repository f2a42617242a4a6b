using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// Represents a legacy Invoice record from the database.
/// </summary>
internal record Invoice : LegacyRecord<long>
{
    /// <summary>
    /// A unique numeric reference for each invoice, which starts with 100001, and increments by 1 thereafter. 
    /// </summary>
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Mapped from the numeric invStatus column by InvoiceStatuses.Parse.
    /// </summary>
    public required InvoiceStatus InvoiceStatus { get; init; }

    /// <summary>
    /// The date on which the invoice was created. If an invoice is created as draft, this attribute is blank until the finalized.
    /// </summary>
    public required DateOnly? Issued_At { get; init; }

    /// <summary>
    /// The internal ID of the matter associated with this invoice.
    /// </summary>
    public required long FixedMatterId { get; init; }

    /// <summary>
    /// A filename is given to the system generated PDF file of the invoice. The filename is made up of the name of the matter followed by the invoice reference number, for example, Amazon.com v Microsoft No 1_2013.pdf.
    /// </summary>
    public required string FileName { get; init; }

    /// <summary>
    /// A filename including the physical file extension associated with the generated PDF invoice file.
    /// </summary>
    public required string EBFileName { get; init; }

    /// <summary>
    /// Read from the invIntInc column, beside the NoChargeInterest flag, which is a separate
    /// column.
    /// </summary>
    public required bool IncludeInterest { get; init; }

    /// <summary>
    /// No cost can be applied. Default value when invoice is created is N.
    /// </summary>
    public required bool NoChargeCost { get; init; }

    /// <summary>
    /// No fee can be applied. Default value when invoice is created is N.
    /// </summary>
    public required bool NoChargeFee { get; init; }

    /// <summary>
    /// No interest can be applied. Default value when invoice is created is N.
    /// </summary>
    public required bool NoChargeInterest { get; init; }

    /// <summary>
    /// Any amount due from a previous invoices.
    /// </summary>
    public required decimal PreviousDue { get; init; }

    /// <summary>
    /// Any advanced amount automatically applied against the current period fees and costs. The figure may not be exact due to rounding pennies in VAT calculation and adjusted.
    /// </summary>
    public required decimal AdvApplied { get; init; }

    /// <summary>
    /// The first of three split advance deposit amounts, read from invAdvDep1.
    /// </summary>
    public required decimal AdvanceDeposit1Applied { get; init; }

    /// <summary>
    /// The second split advance deposit amount, read from invAdvDep2.
    /// </summary>
    public required decimal AdvanceDeposit2Applied { get; init; }

    /// <summary>
    /// The third split advance deposit amount, read from invAdvDep3.
    /// </summary>
    public required decimal AdvanceDeposit3Applied { get; init; }

    /// <summary>
    /// For backwards compatibility; the sum of the three split deposit amounts is usually the
    /// better value to use.
    /// </summary>
    public required decimal AdvanceDepositApplied { get; init; }

    /// <summary>
    /// For backwards-compatability, deprecated. Use CostBillAdvApplied instead.
    /// </summary>
    public required decimal CostAdvApplied { get; init; }

    /// <summary>
    /// Any advanced amount applied to cost including automatically and manually.
    /// </summary>
    public required decimal CostBillAdvApplied { get; init; }

    /// <summary>
    /// Any payment received in the accounting period.
    /// </summary>
    public required decimal CostPayments { get; init; }

    /// <summary>
    /// Any reversals put through against costs.
    /// </summary>
    public required decimal CostReversals { get; init; }

    /// <summary>
    /// Any write-off put through against costs.
    /// </summary>
    public required decimal CostWriteOffs { get; init; }

    /// <summary>
    /// Cost figure.
    /// </summary>
    public required decimal Costs { get; init; }

    /// <summary>
    /// Any courtesy discount entered on the invoice.
    /// </summary>
    public required decimal CourtesyDiscount { get; init; }

    /// <summary>
    /// Any advanced amount applied to fee, both automatically and manually.
    /// </summary>
    public required decimal FeeAdvApplied { get; init; }

    /// <summary>
    /// Any advanced amount allocated to fee manually.
    /// </summary>
    public required decimal FeeBillAdvApplied { get; init; }

    /// <summary>
    /// Any fee payment received in the accounting period.
    /// </summary>
    public required decimal FeePayments { get; init; }

    /// <summary>
    /// Any reversals put through against fees.
    /// </summary>
    public required decimal FeeReversals { get; init; }

    /// <summary>
    /// Any write-off put through against fees.
    /// </summary>
    public required decimal FeeWriteOffs { get; init; }

    /// <summary>
    /// Fee figure.
    /// </summary>
    public required decimal Fees { get; init; }

    /// <summary>
    /// Interest figure.
    /// </summary>
    public required decimal Interest { get; init; }

    /// <summary>
    /// Any advanced amounts applied to interest, both automatically and manually.
    /// </summary>
    public required decimal InterestAdvApplied { get; init; }

    /// <summary>
    /// Read from invSumIAdv, matching FeeBillAdvApplied and RetainerBillAdvApplied for interest.
    /// </summary>
    public required decimal InterestBillAdvApplied { get; init; }

    /// <summary>
    /// Any payment received in the accounting period.
    /// </summary>
    public required decimal InterestPayments { get; init; }

    /// <summary>
    /// Any reversals put through against interest.
    /// </summary>
    public required decimal InterestReversals { get; init; }

    /// <summary>
    /// Any write-off put through against interest.
    /// </summary>
    public required decimal InterestWriteOffs { get; init; }

    /// <summary>
    /// Any retainer figure.
    /// </summary>
    public required decimal Retainer { get; init; }

    /// <summary>
    /// Any advanced amount automatically applied against retainer.
    /// </summary>
    public required decimal RetainerAdvApplied { get; init; }

    /// <summary>
    /// Any advanced amount manually applied against the retainer.
    /// </summary>
    public required decimal RetainerBillAdvApplied { get; init; }

    /// <summary>
    /// Any retainer payment received in the accounting period.
    /// </summary>
    public required decimal RetainerPayments { get; init; }

    /// <summary>
    /// Any reversals put through against retainers.
    /// </summary>
    public required decimal RetainerReversals { get; init; }

    /// <summary>
    /// Any write-off put through against retainers.
    /// </summary>
    public required decimal RetainerWriteOffs { get; init; }

    /// <summary>
    /// Any subsequent allocation of a receipt to partially pay the oldest first invoice.
    /// </summary>
    public required decimal TotalWIPFees { get; init; }

    /// <summary>
    /// A total of all Fees, Costs, Courtesy Discount, Interest and Retainer.
    /// </summary>
    public required decimal PaymentsActivity { get; init; }

    /// <summary>
    /// A total of all the write-offs that is put through against fees, costs, interest and retainer.
    /// </summary>
    public required decimal WriteOffsActivity { get; init; }

    /// <summary>
    /// The date and time on which this invoice was issued to the client. This may not equal the time on which the invoice was finalized, which is when the Issued. At date is set.
    /// </summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// The user-initials associated with the user that finalized the invoice.
    /// </summary>
    public required string Created_By { get; init; }

    /// <summary>
    /// The debugger display adds the reference code as data and the matter id as a postfix to the
    /// base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Starting from the base builder keeps whatever LegacyRecord shows and adds these parts
        // after it.
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(ReferenceCode)
            .Postfix
                .AddExpression(FixedMatterId);
    }

    /// <summary>
    /// Creates an Invoice instance from a database reader context.
    /// </summary>
    /// <param name="Context">The database reader context.</param>
    /// <returns>An Invoice instance populated from the database.</returns>
    private static Invoice Parser(DataReaderParserContext Context)
    {
        // The status is read as a number first and only then mapped through InvoiceStatuses.Parse,
        // so whatever range of values that parser accepts decides which stored statuses load.
        long stat = Context.TryParseLong("invStatus");

        // Id and ReferenceCode both come from invNumber, one as the numeric value and one as its
        // text form from the query, so an invoice's reference code always mirrors its number.
        return new()
        {
            Id = Context.TryParseLong("invNumber"),
            ReferenceCode = Context.TryParseString("invNumber_text"),
            InvoiceStatus = InvoiceStatuses.Parse(stat),
            Issued_At = Context.TryParseDateOnly("InvDate").OldIsNull(),
            FixedMatterId = Context.TryParseLong("invFile"),
            AdvApplied = Context.TryParseDecimal("invSumAdvTakenOrg"),
            FileName = Context.TryParseString("invFName"),
            EBFileName = Context.TryParseString("EBFileName"),
            CourtesyDiscount = Context.TryParseDecimal("invCourt"),
            PaymentsActivity = Context.TryParseDecimal("PaySummTot"),
            WriteOffsActivity = Context.TryParseDecimal("WrOffSummTot"),
            CostAdvApplied = Context.TryParseDecimal("invSumCostAdv"),
            AdvanceDepositApplied = Context.TryParseDecimal("invAdvDep"), //For backwards compatability, Advdep1+ Advdep2+Advdep3 is usually a better value to use.
            PreviousDue = Context.TryParseDecimal("invSumPrev"),
            AdvanceDeposit1Applied = Context.TryParseDecimal("invAdvDep1"),
            AdvanceDeposit2Applied = Context.TryParseDecimal("invAdvDep2"),
            AdvanceDeposit3Applied = Context.TryParseDecimal("invAdvDep3"),
            CostBillAdvApplied = Context.TryParseDecimal("invSumAdvTakenC"),
            CostPayments = Context.TryParseDecimal("CostSummPay"),
            CostReversals = Context.TryParseDecimal("CostSummRev"),
            CostWriteOffs = Context.TryParseDecimal("CostSummWrO"),
            FeeAdvApplied = Context.TryParseDecimal("invSumAdvTakenF"),
            FeeBillAdvApplied = Context.TryParseDecimal("invSumFAdv"),
            FeePayments = Context.TryParseDecimal("FeeSummPay"),
            FeeReversals = Context.TryParseDecimal("FeeSummRev"),
            FeeWriteOffs = Context.TryParseDecimal("FeeSummWrO"),
            InterestAdvApplied = Context.TryParseDecimal("invSumAdvTakenI"),
            InterestBillAdvApplied = Context.TryParseDecimal("invSumIAdv"),
            InterestPayments = Context.TryParseDecimal("IntSummPay"),
            InterestReversals = Context.TryParseDecimal("IntSummRev"),
            InterestWriteOffs = Context.TryParseDecimal("IntSummWrO"),
            RetainerAdvApplied = Context.TryParseDecimal("invSumAdvTakenR"),
            RetainerBillAdvApplied = Context.TryParseDecimal("invSumRAdv"),
            RetainerPayments = Context.TryParseDecimal("RetSummPay"),
            RetainerReversals = Context.TryParseDecimal("RetSummRev"),
            RetainerWriteOffs = Context.TryParseDecimal("RetSummWrO"),
            TotalWIPFees = Context.TryParseDecimal("invSumWIPFee"),
            Fees = Context.TryParseDecimal("invSumFees"),
            Costs = Context.TryParseDecimal("invSumCosts"),
            Interest = Context.TryParseDecimal("invSumInt"),
            Retainer = Context.TryParseDecimal("invSumRet"),
            IncludeInterest = Context.TryParseBool("invIntInc"),
            NoChargeCost = Context.TryParseBool("NoCharge"),
            NoChargeFee = Context.TryParseBool("NoChargeF"),
            NoChargeInterest = Context.TryParseBool("NoChargeI"),
            Created_At = Context.TryParseDateTime("created_date", "created_time").OldIsNull(),
            Created_By = Context.TryParseString("created_by")
        };
    }

    /// <summary>
    /// Streams every invoice row from the Invoice table with no filter, so drafts and finalized
    /// invoices are both returned.
    /// </summary>
    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The select formats InvDate and created_date as yyyy-MM-dd text and also returns
        // InvNumber converted to NVARCHAR as invNumber_text, so the parser reads dates and the
        // reference code as strings. Each alias must match a column name requested in Parser;
        // renaming one on either side breaks the mapping for that field.
        const string CommandText =
            """
            SELECT FORMAT(InvDate, 'yyyy-MM-dd') InvDate, CONVERT(NVARCHAR(MAX), InvNumber) invNumber_text, invNumber, invStatus, invFile, FORMAT(created_date, 'yyyy-MM-dd') created_date, created_time, created_by, invSumAdvTakenOrg, invFName, EBFileName, invCourt, PaySummTot, WrOffSummTot, invSumCostAdv, invAdvDep, invSumPrev, invAdvDep1, invAdvDep2, invAdvDep3, invSumAdvTakenC, CostSummPay, CostSummRev, CostSummWrO, invSumAdvTakenF, invSumFAdv, FeeSummPay, FeeSummRev, FeeSummWrO, invSumAdvTakenI, invSumIAdv, IntSummPay, IntSummRev, IntSummWrO, invSumAdvTakenR, invSumRAdv, RetSummPay, RetSummRev, RetSummWrO, invSumWIPFee, invSumFees, invSumCosts, invSumInt, invSumRet, invIntInc, NoCharge, NoChargeF, NoChargeI
            FROM Invoice WITH (NOLOCK)
            """;

        // Rows are parsed one at a time by Parser as the sequence is enumerated, and the token is
        // passed through to stop the read.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
