/*
 * Loads the lookup descriptions in the LUPDESC table that belong to the AME and EXP lookup tables,
 * and turns each row into an ActivityExpenseDescription. ListAsync builds the query and passes it
 * with Parser to LegacyParser.ListAsync. Parser keys each record by table name, code and LUP
 * value.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.LegacyExtensions;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

internal record ActivityExpenseDescription : LegacyRecord<(string TAB, long? COD, long? LUP)>
{
    protected override Type EqualityContract => typeof(ActivityExpenseDescription);

    public required string? LookupCode
    {
        get;
        init;
    }
    public required long? ValueKey
    {
        get;
        init;
    }
    public required long DisplayOrder
    {
        get;
        init;
    }
    public required string? Value
    {
        get;
        init;
    }


    /// <summary>
    /// Adds nothing beyond the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            ;
    }

    private static ActivityExpenseDescription Parser(DataReaderParserContext Context)
    {
        // The three values are read once and reused for both the Id and the matching properties,
        // so the key and the fields carry the same values.
        var TableName = Context.TryParseString("TAB", false);
        var ValueKey = Context.TryParseLong("COD");
        var ValueOrder = Context.TryParseLong("LUP");
        return new ActivityExpenseDescription()
        {
            Id = (TableName, ValueKey, ValueOrder),
            LookupCode = TableName,
            ValueKey = ValueKey,
            DisplayOrder = ValueOrder,
            Value = Context.TryParseString("DES", true)
        };
    }

    public static IAsyncEnumerable<ActivityExpenseDescription> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
    {
        // Parser reads only TAB, COD, LUP and DES from this select list. The WHERE clause keeps
        // just the rows of the AME and EXP tables.
        var Command = $"SELECT `TAB`, `COD`, `DEF`, `DEL`, `DES`, `LAD`, `LUP`, `SEC`, `USR`, `SPACE` AS \"EXTRA\" FROM `{Schema}`.`LUPDESC` WHERE `TAB` IN ('AME', 'EXP');";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }

}
