/*
 * Loads the legacy column catalogue, one record per table and column, leaving out the computed
 * count and text columns that the documented query excludes. Parser upper-cases both names, builds
 * a composite (table, column) key, converts the type text to a ColumnDefinitionType and flags
 * user-defined fields by their UDF_ prefix, while the small helper classes here supply those
 * conversions and two table labels.
 */
using System.Data.SqlClient;
using static Framework.TryAccessStatics;
using static System.AequorStatics;
using static System.StringExtensions_Display;
using static Statements;
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

/*
Data Source: Pracman60 on localhost (5.9.6020.1)Database Name: Pracman60_20260116120918
Query Name: PracMan 6 Column Definitions.queryDocumented: 2026-01-16T12:09:18
SELECT UPPER(Table_Name)   AS Table_Name, 
       UPPER(Column_Name)  AS Column_Name, 
       Column_Subject      AS Column_Subject, 
       Column_Type         AS Column_Type
FROM   Column_Definition
WHERE  Column_Name NOT IN (       'ACTION_DATE_COUNT',       'ACTION_FIXED_DATE_COUNT',       'ACTION_SQUARE_DATE_COUNT',       'TIME_BILLED_TEXT',       'UNBILLED_AMT_TEXT',       'WIP_ACCUM_TOTAL_WGS_TEXT',       'WIP_ACCUM_TOTAL_TEXT')
ORDER BY Table_Name, Column_Name */

internal static class ColumnDefinitionTypes
{
    /// <summary>
    /// Matching ignores case because the input is upper-cased first, so "Date/Time" gives Date,
    /// while null or any unlisted text such as "Integer" falls through to Unknown.
    /// </summary>
    public static ColumnDefinitionType Parse(string? Input) =>
        Input?.ToUpperInvariant() switch
        {
            "BOOLEAN" => ColumnDefinitionType.Boolean,
            "MEMO" => ColumnDefinitionType.Memo,
            "DATE/TIME" => ColumnDefinitionType.Date,
            "DOUBLE" => ColumnDefinitionType.Double,
            "DECIMAL" => ColumnDefinitionType.Decimal,
            "STRING" => ColumnDefinitionType.String,
            _ => ColumnDefinitionType.Unknown
        };
}


internal static class TableDefinitions
{
    public static RegionalizedString Client { get; } = "Client".AsText();
    public static RegionalizedString Matter { get; } = "Matter".AsText();
}


internal static partial class ColumnDefinitions
{
    const string UDFPrefix = "UDF_";

    /// <summary>
    /// Compares the prefix ignoring case, so "udf_Referral" and "UDF_REFERRAL" both count as
    /// custom.
    /// </summary>
    public static bool IsCustom(string Column_Name) =>
        Column_Name.StartsWith(UDFPrefix, StringComparison.InvariantCultureIgnoreCase);
}


internal record ColumnDefinition : LegacyRecord<(string Table_Name, string Column_Name)>
{
    public required string Table_Name { get; init; }
    public required string Column_Name { get; init; }
    public required string Column_Subject { get; init; }
    public required ColumnDefinitionType Column_Type { get; init; }
    public required bool IsCustom { get; init; }

    
    /// <summary>
    /// Adds the column type, the subject and a TABLE.COLUMN postfix to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Column_Type)
            .Data.Add(Column_Subject)
            .Postfix.Add($"{Table_Name}.{Column_Name}");


    private static ColumnDefinition? Parser(DataReaderParserContext Context)
    {
        // Upper-cased here as well as in the documented query, so the tuple Id, the stored names
        // and the IsCustom check all use one casing.
        var Table_Name = Context.TryParseString(Columns.Table_Name).ToUpperInvariant();
        var Column_Name = Context.TryParseString(Columns.Column_Name).ToUpperInvariant();

        // Id is the (table, column) pair, matching the key type the record declares, so two
        // definitions share a key only when both names match.
        return new ColumnDefinition
        {
            Id = (Table_Name, Column_Name),
            Table_Name = Table_Name,
            Column_Name = Column_Name,
            Column_Subject = Context.TryParseString(Columns.Column_Subject),
            Column_Type = ColumnDefinitionTypes.Parse(Context.TryParseString(Columns.Column_Type)),
            IsCustom = ColumnDefinitions.IsCustom(Column_Name)
        };
    }

    public static IAsyncEnumerable<ColumnDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = Statements.SQL;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
