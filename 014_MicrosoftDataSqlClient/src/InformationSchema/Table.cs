/*
 * Holds one INFORMATION_SCHEMA.TABLES row as an immutable record built by Parser. The debugger
 * display shows the table type and the name, with a null name shown as empty text.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Microsoft.Data.SqlClient.InformationSchema;

public record class Table : DisplayRecord
{
    // Required for parsing.
    public required string Catalog { get; init; }

    // Required for parsing.
    public required string Schema { get; init; }

    // Required for parsing.
    public required string Name { get; init; }

    // Required for parsing.
    public required TableType Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Name ?? "");
    }

    /// <summary>
    /// Reads the row by INFORMATION_SCHEMA column names and passes the TABLE_TYPE text to
    /// TableTypes.Parse, which decides Table, View or Unknown.
    /// </summary>
    internal static Table Parser(DataReaderParserContext Context)
    {
        string DbCatalog = Context.TryParseString("TABLE_CATALOG", true);

        string DbSchema = Context.TryParseString("TABLE_SCHEMA", true);

        string DbName = Context.TryParseString("TABLE_NAME", true);

        TableType Type = TableTypes.Parse(Context.TryParseString("TABLE_TYPE", true));

        return new Table()
        {
            Catalog = DbCatalog,
            Schema = DbSchema,
            Name = DbName,
            Type = Type,
        };
    }
}
