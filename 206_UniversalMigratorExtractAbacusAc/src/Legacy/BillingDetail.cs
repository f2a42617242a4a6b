/*
 * Reads every row of the legacy BillDetail table and turns each into a BillingDetail record keyed
 * by RecptNo. The record carries client, matter, date and statement number, the four billed
 * component totals, and their sum. ListAsync passes the SQL and Parser to LegacyParser.ListAsync
 * and returns its async sequence. GetDebuggerDisplayBuilder shows the statement number and the
 * total.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal record BillingDetail : LegacyRecord<long>
{
    private static BillingDetail Parser(
        DataReaderParserContext Context
    )
    {
        var billedFees =
            Context.TryParseDecimal( "TotFees" );

        var billedHardCosts =
            Context.TryParseDecimal( "TotHardCost" );

        var billedSoftCosts =
            Context.TryParseDecimal( "TotSoftCost" );

        var billedTaxes =
            Context.TryParseDecimal( "TotTax" );

        // Billed is the sum of the four components, not a column of its own. For example, fees
        // 100, hard costs 20, soft costs 5 and tax 12.50 give 137.50. A new component column must
        // be added here as well.
        var billed =
            billedFees + billedHardCosts + billedSoftCosts + billedTaxes;

        return
            new()
            {
                Id =
                    Context.TryParseLong( "RecptNo" ),

                ClientCode =
                    Context.TryParseString( "ClientID" ),

                MatterCode =
                    Context.TryParseString( "MatterID" ),

                Date =
                    Context.TryParseDateTime( "Rdate" ),

                Display_Number =
                    Context.TryParseLong( "StmtNo" ),

                Billed_Fees =
                    billedFees,

                Billed_HardCosts =
                    billedHardCosts,

                Billed_SoftCosts =
                    billedSoftCosts,

                Billed_Taxes =
                    billedTaxes,

                Billed =
                    billed
            };
    }


    public required string ClientCode { get; init; }

    public required string MatterCode { get; init; }

    public required DateTime Date { get; init; }

    public required long Display_Number { get; init; }


    public required decimal Billed_Fees { get; init; }

    public required decimal Billed_HardCosts { get; init; }

    public required decimal Billed_SoftCosts { get; init; }

    public required decimal Billed_Taxes { get; init; }

    public required decimal Billed { get; init; }


    /// <summary>
    /// Extends the base display with the statement number in the data section and the summed Billed
    /// total as the postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    )
    {
        var result =
            base.GetDebuggerDisplayBuilder( Builder )
                .Data
                    .Add( $"Display #{Display_Number}" )
                .Postfix
                    .Add( Billed );

        return
            result;
    }


    public static IAsyncEnumerable<BillingDetail> ListAsync(
        string                ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken     Token =
            default
    )
    {
        // There is no WHERE clause, so every BillDetail row is returned. The column names must
        // match those Parser reads.
        var query =
            (
                """
                SELECT	A.RecptNo,
                        A.ClientID,
                        A.MatterID,
                        A.Rdate,
                        A.StmtNo,
                        A.TotFees,
                        A.TotHardCost,
                        A.TotSoftCost,
                        A.TotTax

                FROM	BillDetail A
                """
            );


        return
            LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                query,
                Token
            );
    }
}
