/*
 * Loads the activity expense templates from the AMITEM table and turns each row into an
 * ActivityExpenseTemplate. Each template is keyed by its ATM code plus the SPACE column. ListAsync
 * passes the query and Parser to LegacyParser.ListAsync, and rows arrive in descending ATM order.
 */
using UniversalMigrator.Extract.TorviLia.LegacyExtensions;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.LegacyExtensions;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

internal record ActivityExpenseTemplate : LegacyRecord<(string ATM, string? X)>
{
    protected override Type EqualityContract => typeof(ActivityExpenseTemplate);

    public required bool IsDeleted
    {
        get;
        init;
    }

    /// <summary>
    /// Read from PPP and passed through DefaultIsNull with 0.0m. That call is why this property is
    /// nullable while the parsed decimal is not.
    /// </summary>
    public required decimal? DefaultAmount
    {
        get;
        init;
    }

    public required string? Description
    {
        get;
        init;
    }

    

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description)
            ;
    }

    private static ActivityExpenseTemplate Parser(DataReaderParserContext Context)
    {
        return new ActivityExpenseTemplate()
        {
            Id = (Context.TryParseString("ATM", false)!, Context.TryParseString("SPACE", false)),
            IsDeleted = Context.ParseIsDeleted("DEL"),
            DefaultAmount = Context.TryParseDecimal("PPP").DefaultIsNull(0.0m),
            Description = Context.TryParseString("AMD", true),
        };
    }

    public static IAsyncEnumerable<ActivityExpenseTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
    {
        
        // SPACE is aliased back to its own name because Parser reads the column named SPACE for
        // the second part of the Id.
        var Command = 
            $"""
            SELECT
                `ATM`, `AMD`, `DEL`
            ,    `PPP`
            ,    `COD`, `LUP`, `SPACE` AS "SPACE"
            FROM `{Schema}`.`AMITEM` 
            ORDER BY `ATM` DESC
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
