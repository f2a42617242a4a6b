/*
 * Holds one row of the legacy expense_activities table. ListAsync passes a SELECT * query and the
 * private Parser to LegacyParser.ListAsync, which returns the records as an async stream. Parser
 * reads each column by the name it is given and fills the required init-only properties. It turns
 * the kind text into an ExpenseActivityKind through ExpenseActivityKinds.Parse.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy;

// https://developers.docketwise.com/#expense-activities

/// <inheritdoc/>
internal record ExpenseActivity : LegacyRecord<long>
{
    public required long? UserId { get; init; }
    public required long? ContactId { get; init; }
    public required long? MatterId { get; init; }
    public required long? InvoiceId { get; init; }

    // description

    public required string? Description { get; init; }
    /// <summary>
    /// Amount is a non-nullable decimal and takes whatever TryParseDecimal returns for the amount
    /// column.
    /// </summary>
    public required decimal Amount { get; init; }

    // kind
    public required ExpenseActivityKind Kind { get; init; }

    // date

    public required DateOnly Date { get; init; }

    // Managed

    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }
    /// <summary>
    /// Filled from the discarded_at column through Context.Discarded_At, so a discarded row carries
    /// its discard time here.
    /// </summary>
    public required DateTimeOffset? Deleted_At { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Extends the base debugger display by adding Description to its Data section.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
    }

    // row parser

    private static ExpenseActivity Parser(DataReaderParserContext Context)
    {
        // Each string is a source column name, so a renamed column must be changed here as well.
        return new ExpenseActivity
        {
            // base
            Id = Context.Id("id"),

            // relational
            MatterId = Context.MatterId("matter_id"),
            InvoiceId = Context.InvoiceId("invoice_id"),
            ContactId = Context.ContactId("contact_id"),
            UserId = Context.UserId("user_id"),

            // primitive
            Date = Context.TryParseDateOnly("date"),
            Amount = Context.TryParseDecimal("amount"),
            Kind = ExpenseActivityKinds.Parse(Context.TryParseString("kind")),
            Description = Context.Description("description"),

            // managed
            Created_At = Context.Created_At("inserted_at"),
            Updated_At = Context.Updated_At("updated_at"),
            Deleted_At = Context.Discarded_At("discarded_at"),
        };
    }

    // select

    public static IAsyncEnumerable<ExpenseActivity> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // No WHERE clause, so every row is read, discarded rows included.
        var sql = "SELECT * FROM expense_activities";
        return LegacyParser.ListAsync<ExpenseActivity>(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
