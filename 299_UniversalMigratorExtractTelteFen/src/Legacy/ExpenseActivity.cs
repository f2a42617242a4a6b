/*
 * Reads legacy expense rows into immutable ExpenseActivity records. ListAsync takes the query from
 * Sql.ExpenseActivity.List and hands it, with the private Parser, to LegacyParser.ListAsync, which
 * yields one record per row. Each record holds category, matter, contact and invoice references,
 * amount and check details, and three dates, and it extends the LegacyBase debugger summary.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record ExpenseActivity : LegacyBase
{
    /// <summary>
    /// Category, matter and contact ids are nullable, and Parser fills them through DefaultIsNull.
    /// Invoice_Id is kept as text.
    /// </summary>
    public required Int64? Category_Id { get; init; }
    public required String Invoice_Id { get; init; }
    public required Decimal? Amount { get; init; }
    public required String Description { get; init; }
    public required String Comments { get; init; }
    public required String CheckNumber { get; set; }
    public required Boolean IsBillable { get; init; }
    public required Int64? Matter_Id { get; init; }
    public required Int64? Contact_Id { get; init; }
    public required DateTime? CheckDate { get; init; }
    public required DateTime? Date { get; init; }
    public required DateTime? BillDate { get; init; }

    /// <summary>
    /// Adds the description as data after the base debugger text, then appends the matter and
    /// contact ids as postfix expressions labelled Matter and Client.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Description)
            .Postfix.AddExpression(this.Matter_Id, $"Matter: {this.Matter_Id}")
            .Postfix.AddExpression(this.Contact_Id, $"Client: {this.Contact_Id}");
    }

    /// <summary>
    /// Maps one reader row to a record, with one column constant per property. Created_At is read
    /// from the same Date column as Date, and Updated_At from UpdateDate, and each of these passes
    /// through OldIsNull.
    /// </summary>
    private static ExpenseActivity Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(Sql.ExpenseActivity.Id),
            CheckNumber = Context.TryParseString(Sql.ExpenseActivity.CheckNumber),
            CheckDate = Context.TryParseDateTime(Sql.ExpenseActivity.CheckDate).OldIsNull(),
            BillDate = Context.TryParseDateTime(Sql.ExpenseActivity.BillDate).OldIsNull(),
            Date = Context.TryParseDateTime(Sql.ExpenseActivity.Date).OldIsNull(),
            IsBillable = Context.TryParseBool(Sql.ExpenseActivity.IsBillable),
            Amount = Context.TryParseDecimal(Sql.ExpenseActivity.Amount),
            Description = Context.TryParseString(Sql.ExpenseActivity.Description),
            Comments = Context.TryParseString(Sql.ExpenseActivity.Comments),
            Matter_Id = Context.TryParseLong(Sql.ExpenseActivity.Matter_Id).DefaultIsNull(),
            Contact_Id = Context.TryParseLong(Sql.ExpenseActivity.Contact_Id).DefaultIsNull(),
            Category_Id = Context.TryParseLong(Sql.ExpenseActivity.Category_Id).DefaultIsNull(),
            Invoice_Id = Context.TryParseString(Sql.ExpenseActivity.Invoice_Id),
            Created_ById = Context.TryParseLong(Sql.ExpenseActivity.Created_ById),
            Created_At = Context.TryParseDateTime(Sql.ExpenseActivity.Date).OldIsNull(),
            Updated_ById = Context.TryParseLong(Sql.ExpenseActivity.Updated_ById),
            Updated_At = Context.TryParseDateTime(Sql.ExpenseActivity.UpdateDate).OldIsNull()
        };
    }

    /// <summary>
    /// The connection string, connection type and token are passed unchanged to
    /// LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<ExpenseActivity> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var sql = Sql.ExpenseActivity.List();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
