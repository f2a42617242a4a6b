/*
 * Reads activity templates from the legacy ActTemplate table and turns each into an
 * ExpenseActivityTemplate keyed by its Code. ExpenseActivityTemplateTypes.Parse maps the EvenType
 * text to a template type, giving Unknown for null or unlisted values. ListAsync passes the SQL
 * and Parser to LegacyParser.ListAsync and returns its async sequence. GetDebuggerDisplayBuilder
 * shows the type and subject.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal static class ExpenseActivityTemplateTypes
{
    /// <summary>
    /// Upper-cases the input before comparing with the upper-cased enum member names; null or
    /// unmatched text gives Unknown.
    /// </summary>
    public static ExpenseActivityTemplateType Parse( string Input ) =>
        Input?.ToUpperInvariant() switch
        {
            "FEES" =>
                ExpenseActivityTemplateType.Fees,
            "HARDCOSTS" =>
                ExpenseActivityTemplateType.HardCosts,
            "LATEFEES" =>
                ExpenseActivityTemplateType.LateFees,
            "SOFTCOSTS" =>
                ExpenseActivityTemplateType.SoftCosts,
            "TAXES" =>
                ExpenseActivityTemplateType.Taxes,
            "OTHER" =>
                ExpenseActivityTemplateType.Other,
            _ =>
                ExpenseActivityTemplateType.Unknown,

        };
}



internal record ExpenseActivityTemplate : LegacyRecord<string>
{
    protected static ExpenseActivityTemplate Parser(
        DataReaderParserContext Context
    )
    {
        // Code is used both as the record's Id and as Display_Number, so the two always hold the
        // same value.
        var displayNumber =
            Context.TryParseString( "Code" );

        return
            new()
            {
                Id =
                    displayNumber,

                Type =
                    ExpenseActivityTemplateTypes.Parse(
                        Context.TryParseString( "EvenType" )
                    ),

                Display_Number =
                    displayNumber,

                Subject =
                    Context.TryParseString( "Subject" ),
            };
    }


    public required ExpenseActivityTemplateType Type { get; init; }

    public required string Display_Number { get; init; }

    public required string Subject { get; init; }


    /// <summary>
    /// Adds the parsed template type to the type section and the subject to the data section of the
    /// base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    )
    {
        var result =
            base.GetDebuggerDisplayBuilder( Builder )
                .Type
                    .Add( Type )
                .Data
                    .Add( Subject );

        return result;
    }


    public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(
        string                ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken     Token =
            default
    )
    {
        // Every ActTemplate row is selected, with no filter on type, so Unknown types are returned
        // too.
        var query =
            (
                """
                SELECT	A.Code,
                        A.EvenType,
                        A.Subject

                FROM	ActTemplate A
                """
            );


        return
            LegacyParser.ListAsync
            (
                ConnectionString,
                ConnectionType,
                Parser,

                query,

                Token
            );
    }
}
