/*
 * Holds one INFORMATION_SCHEMA.COLUMNS row as an immutable record. Parser reads the fields by
 * column name, maps DATA_TYPE to a ColumnType and IS_NULLABLE to a bool, and fills every required
 * property.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Microsoft.Data.SqlClient.InformationSchema;

public record class Column : DisplayRecord
{
    // Required for parsing.
    public required string Catalog { get; init; }

    // Required for parsing.
    public required string Schema { get; init; }

    // Required for parsing.
    public required string Table { get; init; }

    // Required for parsing.
    public required string Name { get; init; }

    // Required for parsing.
    public required long DisplayOrder { get; init; }

    // Required for parsing.
    public required string DefaultValue { get; init; }

    // Required for parsing.
    public required ColumnType Type { get; init; }

    // Required for parsing.
    public required string TypeString { get; init; }

    // Required for parsing.
    public required bool Nullable { get; init; }

    /// <summary>
    /// Adds the mapped type and the column qualified by its table, such as Orders.Id, to the base
    /// display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add($"{Table}.{Name}");
    }

    /// <summary>
    /// Reads the current row by INFORMATION_SCHEMA column names; ORDINAL_POSITION, the column's
    /// position within its table, becomes DisplayOrder.
    /// </summary>
    internal static Column Parser(DataReaderParserContext Context)
    {
        string DbCatalog = Context.TryParseString("TABLE_CATALOG", true);

        string DbSchema = Context.TryParseString("TABLE_SCHEMA", true);

        string DbTable = Context.TryParseString("TABLE_NAME", true);

        string DbColumn = Context.TryParseString("COLUMN_NAME", true);

        long DbOrder = Context.TryParseLong("ORDINAL_POSITION");

        string DbDefaultValue = Context.TryParseString("COLUMN_DEFAULT", true);

        string DbDataType = Context.TryParseString("DATA_TYPE", true);

        string DbIsNullable = Context.TryParseString("IS_NULLABLE", true);

        // TypeString keeps the raw DATA_TYPE text, so a type name the parser does not recognise is
        // still visible while Type is Unknown.
        ColumnType DataType = ColumnTypes.Parse(DbDataType);
        // Case-insensitive: YES or yes gives true; NO and any other text give false.
        bool IsNullable = DbIsNullable.ToUpperInvariant() switch
        {
            "YES" => true,
            _ => false,
        };

        return new Column()
        {
            Catalog = DbCatalog,
            Schema = DbSchema,
            Table = DbTable,
            Name = DbColumn,
            DisplayOrder = DbOrder,
            DefaultValue = DbDefaultValue,
            Type = DataType,
            TypeString = DbDataType,
            Nullable = IsNullable,
        };
    }
}
