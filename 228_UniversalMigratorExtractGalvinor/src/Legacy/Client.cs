/*
 * Maps each row of a legacy client query onto an immutable Client record and streams the records
 * to the caller. ListAsync hands LegacyParser the connection string, the connection type, the
 * query from ClientTexts and the private Parser. Parser reads each column by the ClientTexts
 * constant of the same name: text with TryParseString(name, true), the flag with TryParseBool,
 * whole numbers and decimals through DefaultIsNull(0), and the one date through OldIsNull.
 * GetDebuggerDisplayBuilder extends the base display with the name and the reference code. Records
 * share no state, and each is built once in an object initializer.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// One client row of the legacy database: the client becomes a contact with its addresses,
/// phones, attorney, office and category links and custom field values. The query and the column
/// names come from <see cref="ClientTexts"/>.
/// </summary>
internal record Client : LegacyRecord<string>
{
    /// <summary>
    /// Every property is required and init-only, so Parser's object initializer must set each one
    /// or the code won't compile, and afterwards a record can only be copied with a with
    /// expression, never changed. Id, which Parser also sets, comes from the
    /// LegacyRecord&lt;string&gt; base. ReferenceCode itself comes from the ReferenceCode column.
    /// </summary>
    public required string ReferenceCode { get; init; }
    /// <summary>
    /// Read by TryParseString with true, like every string here; the debugger display shows it
    /// before ReferenceCode.
    /// </summary>
    public required string FullName { get; init; }
    /// <summary>
    /// The only flag: TryParseBool reads it with no second argument, and nothing is applied
    /// afterwards.
    /// </summary>
    public required bool IsActive { get; init; }
    /// <summary>
    /// Street_1 to Street_4 are four separate columns that Parser reads one by one; nothing here
    /// joins them into one address line.
    /// </summary>
    public required string Street_1 { get; init; }
    public required string Street_2 { get; init; }
    public required string Street_3 { get; init; }
    public required string Street_4 { get; init; }
    /// <summary>
    /// The four phones follow the same pattern, each read from its own ClientTexts column of the
    /// same name.
    /// </summary>
    public required string Phone_Business { get; init; }
    public required string Phone_Home { get; init; }
    public required string Phone_Mobile { get; init; }
    public required string Phone_Fax { get; init; }
    /// <summary>
    /// Custom_Contact_Email through Custom_Contact_FeeArrangement_Unknown are text columns read the
    /// same way as the streets, with no step after TryParseString.
    /// </summary>
    public required string Custom_Contact_Email { get; init; }
    public required string Custom_Contact_Originating_Attorney { get; init; }
    public required string Custom_Contact_ReferredBy { get; init; }
    public required string Custom_Contact_ClientType { get; init; }
    public required string Custom_Contact_ClientGroup { get; init; }
    public required string Custom_Contact_Department { get; init; }
    public required string Custom_Contact_Location { get; init; }
    public required string Custom_Contact_ContactPerson { get; init; }
    public required string Custom_Contact_AltId { get; init; }
    public required string Custom_Contact_FeeArrangement_Unknown { get; init; }
    /// <summary>
    /// Whole numbers are long?, so a row can carry no value: Parser reads each one with
    /// TryParseLong and passes the result through DefaultIsNull(0) before storing it.
    /// </summary>
    public required long? Custom_Contact_BillThreshold_BillAfterDays { get; init; }
    public required long? Custom_Contact_BillingInterval { get; init; }
    public required long? Custom_Contact_CaseRate { get; init; }
    public required long? Custom_Contact_PromptPaymentDays { get; init; }
    public required long? Custom_Contact_RateSchedule { get; init; }
    public required long? Custom_Contact_ThresholdDays { get; init; }
    /// <summary>
    /// The decimal? columns follow the long? ones: TryParseDecimal first, then DefaultIsNull(0), so
    /// the same rule applies to every decimal column.
    /// </summary>
    public required decimal? Custom_Contact_CeilingOnFees { get; init; }
    public required decimal? Custom_Contact_DiscountOnFees { get; init; }
    public required decimal? Custom_Contact_InstallmentPaymentAmount { get; init; }
    public required decimal? Custom_Contact_MinimumRetainerBalance { get; init; }
    public required decimal? Custom_Contact_PromptPaymentDiscountPercent { get; init; }
    public required decimal? Custom_Contact_RateOrAmount { get; init; }
    public required decimal? Custom_Contact_ReplenishmentAmount { get; init; }
    public required decimal? Custom_Contact_TaxCeiling { get; init; }
    public required decimal? Custom_Contact_Threshold_Amount { get; init; }
    /// <summary>
    /// The only date goes through TryParseDateOnly, then OldIsNull with default(DateOnly?), which
    /// is null, as its argument. A new column needs a property here, a constant in ClientTexts and
    /// an assignment in Parser.
    /// </summary>
    public required DateOnly? Custom_Contact_NextBillDate { get; init; }

    /// <summary>
    /// Adds the name, then the reference code, after whatever the base display already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName)
            .Data.Add(ReferenceCode);

    /// <summary>
    /// As for the matters, zero in the numeric columns becomes null and old dates are cleared.
    /// </summary>
    private static Client Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(ClientTexts.Id, true),
        ReferenceCode = Context.TryParseString(ClientTexts.ReferenceCode, true),
        FullName = Context.TryParseString(ClientTexts.FullName, true),
        IsActive = Context.TryParseBool(ClientTexts.IsActive),
        Street_1 = Context.TryParseString(ClientTexts.Street_1, true),
        Street_2 = Context.TryParseString(ClientTexts.Street_2, true),
        Street_3 = Context.TryParseString(ClientTexts.Street_3, true),
        Street_4 = Context.TryParseString(ClientTexts.Street_4, true),
        Phone_Business = Context.TryParseString(ClientTexts.Phone_Business, true),
        Phone_Home = Context.TryParseString(ClientTexts.Phone_Home, true),
        Phone_Mobile = Context.TryParseString(ClientTexts.Phone_Mobile, true),
        Phone_Fax = Context.TryParseString(ClientTexts.Phone_Fax, true),
        Custom_Contact_Email = Context.TryParseString(ClientTexts.Custom_Contact_Email, true),
        Custom_Contact_Originating_Attorney = Context.TryParseString(ClientTexts.Custom_Contact_Originating_Attorney, true),
        Custom_Contact_ReferredBy = Context.TryParseString(ClientTexts.Custom_Contact_ReferredBy, true),
        Custom_Contact_ClientType = Context.TryParseString(ClientTexts.Custom_Contact_ClientType, true),
        Custom_Contact_ClientGroup = Context.TryParseString(ClientTexts.Custom_Contact_ClientGroup, true),
        Custom_Contact_Department = Context.TryParseString(ClientTexts.Custom_Contact_Department, true),
        Custom_Contact_Location = Context.TryParseString(ClientTexts.Custom_Contact_Location, true),
        Custom_Contact_ContactPerson = Context.TryParseString(ClientTexts.Custom_Contact_ContactPerson, true),
        Custom_Contact_AltId = Context.TryParseString(ClientTexts.Custom_Contact_AltId, true),
        Custom_Contact_FeeArrangement_Unknown = Context.TryParseString(ClientTexts.Custom_Contact_FeeArrangement_Unknown, true),
        Custom_Contact_BillThreshold_BillAfterDays = Context.TryParseLong(ClientTexts.Custom_Contact_BillThreshold_BillAfterDays).DefaultIsNull(0),
        Custom_Contact_BillingInterval = Context.TryParseLong(ClientTexts.Custom_Contact_BillingInterval).DefaultIsNull(0),
        Custom_Contact_CaseRate = Context.TryParseLong(ClientTexts.Custom_Contact_CaseRate).DefaultIsNull(0),
        Custom_Contact_PromptPaymentDays = Context.TryParseLong(ClientTexts.Custom_Contact_PromptPaymentDays).DefaultIsNull(0),
        Custom_Contact_RateSchedule = Context.TryParseLong(ClientTexts.Custom_Contact_RateSchedule).DefaultIsNull(0),
        Custom_Contact_ThresholdDays = Context.TryParseLong(ClientTexts.Custom_Contact_ThresholdDays).DefaultIsNull(0),
        Custom_Contact_CeilingOnFees = Context.TryParseDecimal(ClientTexts.Custom_Contact_CeilingOnFees).DefaultIsNull(0),
        Custom_Contact_DiscountOnFees = Context.TryParseDecimal(ClientTexts.Custom_Contact_DiscountOnFees).DefaultIsNull(0),
        Custom_Contact_InstallmentPaymentAmount = Context.TryParseDecimal(ClientTexts.Custom_Contact_InstallmentPaymentAmount).DefaultIsNull(0),
        Custom_Contact_MinimumRetainerBalance = Context.TryParseDecimal(ClientTexts.Custom_Contact_MinimumRetainerBalance).DefaultIsNull(0),
        Custom_Contact_PromptPaymentDiscountPercent = Context.TryParseDecimal(ClientTexts.Custom_Contact_PromptPaymentDiscountPercent).DefaultIsNull(0),
        Custom_Contact_RateOrAmount = Context.TryParseDecimal(ClientTexts.Custom_Contact_RateOrAmount).DefaultIsNull(0),
        Custom_Contact_ReplenishmentAmount = Context.TryParseDecimal(ClientTexts.Custom_Contact_ReplenishmentAmount).DefaultIsNull(0),
        Custom_Contact_TaxCeiling = Context.TryParseDecimal(ClientTexts.Custom_Contact_TaxCeiling).DefaultIsNull(0),
        Custom_Contact_Threshold_Amount = Context.TryParseDecimal(ClientTexts.Custom_Contact_Threshold_Amount).DefaultIsNull(0),
        Custom_Contact_NextBillDate = Context.TryParseDateOnly(ClientTexts.Custom_Contact_NextBillDate).OldIsNull(default(DateOnly?)),
    };

    /// <summary>
    /// Streams the client rows; the query runs only when the sequence is enumerated.
    /// </summary>
    public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync<Client>(ConnectionString, ConnectionType, Parser, ClientTexts.Query, Token);
}
