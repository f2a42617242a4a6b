/*
 * Reads medical expense activity rows from the legacy database. ListAsync runs the
 * ExpenseActivity_Medical query through LegacyParser.ListAsync with the private Parser, which maps
 * each row into a record tied to a matter, and WhereIdIsValid then filters the resulting stream.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record ExpenseActivity_Medical : LegacyRecord<long>, IHasMatterId
{
    /// <summary>
    /// Read with Context.CaseId from the matter column instead of TryParseLong.
    /// </summary>
    public required long MatterId { get; init; }
    public required string? Type { get; init; }

    /// <summary>
    /// Both date bounds go through OldIsNull after parsing, which is why they are nullable.
    /// </summary>
    public required DateTime? Date_From { get; init; }
    public required DateTime? Date_Till { get; init; }

    public required string? Account { get; init; }
    public required string? Notes { get; init; }
    public required string? Payee { get; init; }
    /// <summary>
    /// Filled from the amount column with TryParseDecimal, and declared non-nullable, unlike the
    /// text fields.
    /// </summary>
    public required decimal Total { get; init; }

    /// <summary>
    /// Adds Type to the type part and Payee to the data part of the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Payee);

    private static ExpenseActivity_Medical Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(Columns.ExpenseActivity.id),
            MatterId = Context.CaseId(Columns.ExpenseActivity.matter),
            Type = Context.TryParseString(Columns.ExpenseActivity.type, true),

            Date_From = Context.TryParseDateTime(Columns.ExpenseActivity.date_from).OldIsNull(),
            Date_Till = Context.TryParseDateTime(Columns.ExpenseActivity.date_till).OldIsNull(),

            Account = Context.TryParseString(Columns.ExpenseActivity.ledger_account, true),
            Total = Context.TryParseDecimal(Columns.ExpenseActivity.amount),
            Notes = Context.TryParseString(Columns.ExpenseActivity.notes, true),
            Payee = Context.TryParseString(Columns.ExpenseActivity.payee, true),
        };

    public static IAsyncEnumerable<ExpenseActivity_Medical> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = Sql.List.ExpenseActivity_Medical;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token)
            .WhereIdIsValid();
    }
}
