/*
 * Reads activity time entries from a legacy database into immutable ActivityTime records.
 * ListAsync takes the query text from LeCa.Name and passes it to LegacyParser.ListAsync, together
 * with the connection details and the private Parser, and gets back an async stream of records.
 * Parser maps each column, named through LeCa.Name, onto an init-only property using the
 * DataReaderParserContext helpers. The debugger display override shows the matter, date,
 * description, category and active state.
 */
using UniversalMigrator.Common.Exceptions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

/// <summary>
/// Keyed by the long Id inherited from LegacyRecord. Every property is required, so each
/// construction site must set all of them, and the default! initializers only silence nullable
/// warnings.
/// </summary>
internal record ActivityTime : LegacyRecord<long>
{
    public required string MatterId { get; init; } = default!;

    public required long TimeKeeperId { get; init; } = default!;

    public required long CategoryId { get; init; } = default!;

    public required DateOnly Date { get; init; } = default!;

    public required long ActivityCode { get; init; } = default!;

    public required long BillCode { get; init; } = default!;

    public required string Hold { get; init; } = default!;

    public required decimal Rate { get; init; } = default!;

    public required decimal Quantity { get; init; } = default!;

    public required decimal Amount { get; init; } = default!;

    public required bool IsActive { get; init; } = default!;

    public required DateOnly? InvoiceDate { get; init; } = default!;

    public required long? InvoiceId { get; init; } = default!;

    public required decimal WorkedHours { get; init; } = default!;

    public required long SequenceNumber { get; init; } = default!;

    public required string UserID { get; init; } = default!;

    public required DateOnly Created_At { get; init; } = default!;

    public required long RateCode { get; init; } = default!;

    public required decimal SalesTax { get; init; } = default!;

    public required string Description { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(MatterId)
            .Data
            .AddMapping(Date, Description)
            .Postfix
            .Add(CategoryId)
            .Status
            .IsEnabled(IsActive);

    /// <summary>
    /// Called with a context for one result row and sets Id plus every required property, so a new
    /// property needs its column mapping added here or the initializer will not compile. IsActive
    /// is the negation of the prebilled flag, so a prebilled entry reads as inactive. The bill
    /// number goes through ZeroIsNull before it fills the nullable InvoiceId.
    /// </summary>
    private static ActivityTime Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(LeCa.Name.ActivityTimeKeyCode),
            MatterId = Context.TryParseString(LeCa.Name.MatterIndex, true),
            TimeKeeperId = Context.TryParseLong(LeCa.Name.TimeKeeperIndex),
            CategoryId = Context.TryParseLong(LeCa.Name.ActivityCategoryIndex),
            Date = Context.TryParseDateOnly(LeCa.Name.ActivityTimeDate),
            ActivityCode = Context.TryParseLong(LeCa.Name.ActivityTimeActivityCode),
            BillCode = Context.TryParseLong(LeCa.Name.ActivityTimeBillCode),
            Hold = Context.TryParseString(LeCa.Name.ActivityTimeHold, true),
            Rate = Context.TryParseDecimal(LeCa.Name.ActivityTimeRate),
            Quantity = Context.TryParseDecimal(LeCa.Name.ActivityTimeQuantity),
            Amount = Context.TryParseDecimal(LeCa.Name.ActivityTimeAmount),
            IsActive = !Context.TryParseBool(LeCa.Name.ActivityTimePrebilled),
            InvoiceDate = Context.TryParseDateOnly(LeCa.Name.ActivityTimeInvoiceDate)!,
            InvoiceId = Context.TryParseLong(LeCa.Name.ActivityTimeBillNumber)!.ZeroIsNull(),
            WorkedHours = Context.TryParseDecimal(LeCa.Name.ActivityTimeHours),
            SequenceNumber = Context.TryParseLong(LeCa.Name.ActivityTimeSequnceNo),
            UserID = Context.TryParseString(LeCa.Name.ActivityTimeUserID, true),
            Created_At = Context.TryParseDateOnly(LeCa.Name.ActivityTimeDateCreated),
            RateCode = Context.TryParseLong(LeCa.Name.ActivityTimeRateCode),
            SalesTax = Context.TryParseDecimal(LeCa.Name.ActivityTimeSalesTaxRate),
            Description = Context.TryParseString(LeCa.Name.ActivityTimeDescription, true)
        };

    /// <summary>
    /// Hands back the stream from LegacyParser.ListAsync without iterating or awaiting it here, and
    /// passes the token through unchanged; this method only selects the query and the parser.
    /// </summary>
    public static IAsyncEnumerable<ActivityTime> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = LeCa.Name.ActivityTimeQuery;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
