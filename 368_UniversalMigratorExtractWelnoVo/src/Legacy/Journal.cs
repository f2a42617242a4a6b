/*
 * Builds Journal records from the legacy journal table named by Journal_.NameOfTable_Journal.
 * ListAsync passes the private Parser and that table name to LegacyParser.ListAsync and returns
 * its asynchronous sequence. Parser builds one Journal from the DataReaderParserContext it
 * receives.
 */
namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal record Journal : LegacyRecord<string>
{
    public required string? MatterId
    {
        get;
        init;
    }

    public required string? CategoryId
    {
        get;
        init;
    }

    public required DateTime? Date_Transaction
    {
        get;
        init;
    }

    public required string? RemitId
    {
        get;
        init;
    }

    /// <summary>
    /// Unlike the other members this is a plain long, so TryParseLong has to supply a value rather
    /// than null.
    /// </summary>
    public required long DisplayOrder
    {
        get;
        init;
    }

    public required string? BankAccountId
    {
        get;
        init;
    }

    public required string? DepositId
    {
        get;
        init;
    }

    // GetDebugDisplayBuilder

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder runs first, so its output comes before the MatterId and CategoryId
        // added to the Data part.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(MatterId, CategoryId);
    }

    // Parser

    private static Journal Parser(DataReaderParserContext Context)
    {
        // Every member here is required, so this initializer must set each one; a new required
        // property needs a matching column read here or the code will not compile.
        return new Journal
        {
            Id = Context.TryParseString("Journal_ID", true),
            MatterId = Context.TryParseString("Matter_ID", true),
            CategoryId = Context.TryParseString("Category_ID", true),
            Date_Transaction = Context.TryParseCustomDateTime("Date_Transaction").OldIsNull(),
            RemitId = Context.TryParseString("Remit_ID", true),
            DisplayOrder = Context.TryParseLong("Display_Order"),
            BankAccountId = Context.TryParseString("BankAccount_ID", true),
            DepositId = Context.TryParseString("Deposit_ID", true)
        };
    }

    // List

    public static IAsyncEnumerable<Journal> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var nameOfTable = Journal_.NameOfTable_Journal;

        // Only the table name and Parser are specific to Journal; the connection string,
        // connection type and token are forwarded as given.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, nameOfTable, Token);
    }
}
