using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;


/// <summary>
/// Represents a matter settlement record from legacy database.
/// Tracks settlement lifecycle including dates, amounts, and workflow status.
/// </summary>
internal record SettlementObject : AuditRecord<long>
{
    /// <summary>
    /// Gets the matter identifier being settled.
    /// </summary>
#nullable enable
    public required long? Matter_Id { get; init; }

    /// <summary>
    /// Gets the settlement type code.
    /// </summary>
    public required long? SettelmentType_Id { get; init; }

    /// <summary>
    /// Gets the date settlement agreement received.
    /// </summary>
    public required DateTime? Date_Received { get; init; }

    /// <summary>
    /// Gets the date settlement received from client.
    /// </summary>
    public required DateTime? Date_From_Client { get; init; }

    /// <summary>
    /// Gets the date settlement approved by client.
    /// </summary>
    public required DateTime? Date_Approved { get; init; }

    /// <summary>
    /// Gets the date of actual settlement.
    /// </summary>
    public required DateTime? Date_Settle { get; init; }

    /// <summary>
    /// Gets the date of release/dismissal.
    /// </summary>
    public required DateTime? Date_Release_Dismiss { get; init; }

    /// <summary>
    /// Gets the date settlement documents received.
    /// </summary>
    public required DateTime? Date_Document_Received { get; init; }

    /// <summary>
    /// Gets the date client signed settlement documents.
    /// </summary>
    public required DateTime? Date_Client_Signed { get; init; }

    /// <summary>
    /// Gets the date sent to opposing attorney.
    /// </summary>
    public required DateTime? Date_Sent_To_Attorney { get; init; }

    /// <summary>
    /// Gets the date sent to judge for approval.
    /// </summary>
    public required DateTime? Date_Sent_To_judge { get; init; }

    /// <summary>
    /// Gets the date sent to client.
    /// </summary>
    public required DateTime? Date_Sent_To_Client { get; init; }

    /// <summary>
    /// Gets the date judge signed order.
    /// </summary>
    public required DateTime? Date_Judge_Signed { get; init; }

    /// <summary>
    /// Gets the date settlement check mailed.
    /// </summary>
    public required DateTime? Date_Check_Mailed { get; init; }

    /// <summary>
    /// Gets the date matter closing.
    /// </summary>
    public required DateTime? Date_Closing { get; init; }

    /// <summary>
    /// Gets the date settlement payment received for closing.
    /// </summary>
    public required DateTime? Date_Close_Settlement_Received { get; init; }

    /// <summary>
    /// Gets the settlement amount paid.
    /// </summary>
    public required decimal? Amount_Paid { get; init; }

    /// <summary>
    /// Gets the attorney fee from settlement.
    /// </summary>
    public required decimal? Settlement_Fee { get; init; }

    /// <summary>
    /// Gets the settlement notes and details.
    /// </summary>
    public required string? Comments { get; init; }

    /// <summary>
    /// Gets the settlement closing number/reference.
    /// </summary>
    public required string? Close_Settlement_Nbr { get; init; }
#nullable disable

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.AddExpression(Matter_Id, Strings.Settlement_Matter_Id_Expression);

    /// <summary>
    /// Builds one record per data-reader row. Every property marked required must be set here, or
    /// the object initializer does not compile, so a new column needs both a property and a line
    /// below. Id is taken as parsed, while the two foreign keys, Matter_Id and SettelmentType_Id,
    /// also pass through DefaultIsNull. Every date passes through OldIsNull before it is stored.
    /// Amount_Paid and Settlement_Fee keep whatever TryParseDecimal returns, with no further
    /// filtering. Both string columns are read with the same true flag. The audit fields go through
    /// the context's Created_By, Updated_By, Created_At and Updated_At helpers rather than the
    /// plain TryParse calls.
    /// </summary>
    private static SettlementObject Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(Strings.Settlement_Id),
        Matter_Id = Context.TryParseLong(Strings.Settlement_Matter_Id).DefaultIsNull(),
        Date_Received = Context.TryParseDateTime(Strings.Settlement_Date_Received_DateTime).OldIsNull(),
        Date_From_Client = Context.TryParseDateTime(Strings.Settlement_Date_From_Client_DateTime).OldIsNull(),
        Date_Approved = Context.TryParseDateTime(Strings.Settlement_Date_Approved_DateTime).OldIsNull(),
        Date_Settle = Context.TryParseDateTime(Strings.Settlement_Date_Settle_DateTime).OldIsNull(),
        Date_Release_Dismiss = Context.TryParseDateTime(Strings.Settlement_Date_Release_Dismiss_DateTime).OldIsNull(),
        Date_Document_Received = Context.TryParseDateTime(Strings.Settlement_Date_Document_Received_DateTime).OldIsNull(),
        Date_Client_Signed = Context.TryParseDateTime(Strings.Settlement_Date_Client_Signed_DateTime).OldIsNull(),
        Date_Sent_To_Attorney = Context.TryParseDateTime(Strings.Settlement_Date_Sent_To_Attorney_DateTime).OldIsNull(),
        Date_Sent_To_judge = Context.TryParseDateTime(Strings.Settlement_Date_Sent_To_judge_DateTime).OldIsNull(),
        Date_Sent_To_Client = Context.TryParseDateTime(Strings.Settlement_Date_Sent_To_Client_DateTime).OldIsNull(),
        Date_Judge_Signed = Context.TryParseDateTime(Strings.Settlement_Date_Judge_Signed_DateTime).OldIsNull(),
        Date_Check_Mailed = Context.TryParseDateTime(Strings.Settlement_Date_Check_Mailed_DateTime).OldIsNull(),
        Date_Closing = Context.TryParseDateTime(Strings.Settlement_Date_Closing_DateTime).OldIsNull(),
        Date_Close_Settlement_Received = Context.TryParseDateTime(Strings.Settlement_Date_Close_Settlement_Received_DateTime).OldIsNull(),
        Amount_Paid = Context.TryParseDecimal(Strings.Settlement_Amount_Paid_Decimal),
        Settlement_Fee = Context.TryParseDecimal(Strings.Settlement_Settlement_Fee_Decimal),
        Comments = Context.TryParseString(Strings.AuditRecord_Comments_String, true),
        Close_Settlement_Nbr = Context.TryParseString(Strings.Settlement_Close_Settlement_Nbr_String, true),
        SettelmentType_Id = Context.TryParseLong(Strings.Settlement_SettelmentType_Id).DefaultIsNull(),
        Created_By_UserId = Context.Created_By(Strings.AuditRecord_Created_By_UserId_Long),
        Updated_By_UserId = Context.Updated_By(Strings.AuditRecord_Updated_By_UserId_Long),
        Created_At_Local = Context.Created_At(Strings.AuditRecord_Created_At_Local_DateTime),
        Updated_At_Local = Context.Updated_At(Strings.AuditRecord_Updated_At_Local_DateTime),
    };

    /// <summary>
    /// Lists all settlement records from the legacy database.
    /// </summary>
    /// <param name="ConnectionString">Database connection string</param>
    /// <param name="ConnectionType">Database connection type</param>
    /// <param name="Token">Cancellation token</param>
    /// <returns>Async enumerable of settlement records</returns>
    public static IAsyncEnumerable<SettlementObject> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text comes from the resource strings, like the column keys the parser reads.
        // The columns it selects must carry the names used in Parser, or those lookups will not
        // find their fields.
        var query = Strings.SettlementObject_Query;

        // Nothing is awaited in this method. The sequence is handed back to the caller to
        // enumerate, with Parser applied to each row it yields and Token passed through for
        // cancellation.
        return LegacyParser.ListAsync<SettlementObject>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
