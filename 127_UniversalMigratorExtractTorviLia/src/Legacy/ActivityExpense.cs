/*
 * Reads every row of the WIPEXP table in the given schema and turns each into an immutable
 * ActivityExpense record. ListAsync builds the SELECT text and hands it, together with the private
 * Parser, to LegacyParser.ListAsync to produce the stream. Parser reads columns by name, so each
 * column it asks for must appear in the query's select list. Each record is keyed by a five-part
 * Id built from AXP, ATM, INV, CLI and MTR.
 */
using UniversalMigrator.Extract.TorviLia.LegacyExtensions;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.LegacyExtensions;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

internal record ActivityExpense : LegacyRecord<(long AXP, long ATM, string INV, string CLI, string MTR)>
{
    protected override Type EqualityContract => typeof(ActivityExpense);

    public required long? InvoiceId
    {
        get;
        init;
    }

    /// <summary>
    /// Pairs the ATM code with Context.EmptyChar(5) instead of a column value. This gives the same
    /// two-part shape as ActivityExpenseTemplate's Id, which is built from ATM and SPACE.
    /// </summary>
    public required (string? AXP, string? ATM) ActivityExpenseTemplateId
    {
        get;
        init;
    }

    public required bool IsBilled
    {
        get;
        init;
    }

    public required string? FilterCode
    {
        get;
        init;
    }

    public required long? LookUpKey
    {
        get;
        init;
    }

    public required decimal Quantity_Revised
    {
        get;
        init;
    }

    public required decimal Quantity_Original
    {
        get;
        init;
    }

    public required decimal Total_Original
    {
        get;
        init;
    }

    public required decimal Total_Revised
    {
        get;
        init;
    }

    public required DateOnly? Date
    {
        get;
        init;
    }

    public required (string? CLI, string? MAT, string? SUB) MatterId
    {
        get;
        init;
    }

    public required string? UserId
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The postfix shows client, matter and sub-matter, and repeats the matter when EmptyIsNull
        // yields null for SUB. For example, CLI 100, MAT 7 and an empty SUB display as "
        // (100/7-7)".
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Date)
            .Postfix.AddExpression(MatterId, x => $" ({x.CLI}/{x.MAT}-{x.SUB.EmptyIsNull() ?? x.MAT})");
    }

    private static ActivityExpense Parser(DataReaderParserContext Context)
    {
        // MatterId comes from the CLI, MTR and SUB columns, all three of which the query selects.
        var MatterIDs = Context.ParseMatterId("CLI", "MTR", "SUB");

        // ATM is read twice, as a long for the Id and as a string for the template key. ACT feeds
        // both Quantity_Revised and Quantity_Original, so the two start out equal.
        return new ActivityExpense
        {
            Id = (
                Context.TryParseLong("AXP"),
                Context.TryParseLong("ATM"),
                Context.TryParseString("INV", false)!,
                Context.TryParseString("CLI", false)!,
                Context.TryParseString("MTR", false)!
            ),
            ActivityExpenseTemplateId = (Context.TryParseString("ATM", true), Context.EmptyChar(5)),
            InvoiceId = Context.TryParseLong("INV").ZeroIsNull<long>(),
            IsBilled = Context.TryParseBoolYN("BIL"),
            MatterId = MatterIDs,
            UserId = Context.TryParseString("USR", true),
            FilterCode = Context.TryParseString("MTR", false),
            LookUpKey = Context.TryParseLong("LUP"),
            Date = Context.ParseDateInt("DAT").OldIsNull<DateOnly, DateOnly?>(),
            Quantity_Revised = Context.TryParseDecimal("ACT"),
            Quantity_Original = Context.TryParseDecimal("ACT"),
            Total_Revised = Context.TryParseDecimal("AEA"),
            Total_Original = Context.TryParseDecimal("AOA"),
        };
    }

    public static IAsyncEnumerable<ActivityExpense> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
    {
        // CLI and MTR are selected twice and SPACE is renamed EXTRA. Rows come back ordered by
        // MTR, CLI, INV and MVT, descending.
        var Command = 
            $"""
            SELECT
                `AXP`, `INV`, `CLI`, `MTR`, `ATM`, `BIL`, `USR`
            ,    `CLI`, `MTR`, `SUB`
            ,    `ACT`, `AOA`, `AEA`
            ,    `COD`, `LUP`, `DAT`
            ,    `SPACE` AS "EXTRA"
            FROM `{Schema}`.`WIPEXP` ORDER BY (`MTR`, `CLI`, `INV`, `MVT`) DESC
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
