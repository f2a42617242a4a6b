namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;

/// <summary>
/// A banking account (including trust accounts and checking accounts, etc).
/// </summary>
internal record Bank : LegacyRecord<Int64>
{
    /// <para>
    /// Identifier for the bank
    /// </para>
    public required Int64 Bank_Number { get; init; }

    /// <para>
    /// Name of the bank
    /// </para>
    public required String? Bank_Description { get; init; }

    /// <para>
    /// Account description
    /// </para>
    public required String? Account_Description { get; init; }

    /// <para>
    /// Whether the account is inactive
    /// </para>
    public required Boolean IsInactive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Shows the account number as data and the bank name as a postfix after the base record
        // display.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Bank_Number)
            .Postfix.Add(Bank_Description);
    }

    private static Bank Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("Id"),
        Bank_Number = Context.TryParseLong("Bank_Number"),
        Bank_Description = Context.TryParseString("Bank_Description", true),
        Account_Description = Context.TryParseString("Account_Description", true),
        IsInactive = Context.TryParseBool("Inactive")
    };

    /// <summary>
    /// The query runs against the ACC table and yields one Bank per row, parsed by Parser.
    /// </summary>
    public static IAsyncEnumerable<Bank> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Id and Bank_Number both read the acct column, so the record key equals the account
        // number. Rows come back in ascending acct order, and that is the order ListAsync yields
        // them.
        var SelectLine = """select acct as Id, acct as Bank_Number, Bname as Bank_Description, Aname as Account_Description, kLastActiveRec as InActive from ACC order by acct""";
        
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectLine, Token);
    }
}
