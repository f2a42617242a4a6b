/*
 * Turns rows of a custom-data table into records holding a numeric id plus the other column
 * values, kept both in column order and keyed by column name. ListInternalAsync builds a query for
 * the named table and passes a parser to LegacyParser.ListAsync. Each derived parser calls
 * GetIdColumn to choose the id column, then BaseParser to split the row.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal record CustomFieldValues
    : LegacyRecord<long>
{
    private readonly ImmutableArray<string> values;
    private readonly ImmutableDictionary<string, string> valuesByName;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Id);

    public required ImmutableArray<string> Values { get => values; init => values = value; }
    public required ImmutableDictionary<string, string> ValuesByName { get => valuesByName; init => valuesByName = value; }

    /// <summary>
    /// The id column is chosen in order of preference. For columns Cust_ID, Rate and Notes, no name
    /// equals "Cust" exactly, so the StartsWith rule selects Cust_ID.
    /// </summary>
    protected static string GetIdColumn(DataReaderParserContext Context)
    {
        const string Prefix = "Cust";
        string? IdColumn = null;

        // First, try to match the column that is exactly the Prefix.
        IdColumn ??= Context.ColumnPositions
            .Where(x => x.AsText().Equals(Prefix))
            .FirstOrDefault();

        // Second, try to match the column that starts with the Prefix.
        IdColumn ??= Context.ColumnPositions
            .Where(x => x.AsText().StartsWith(Prefix))
            .FirstOrDefault();

        // Finally, fall back to the first usable column position regardless of its name.
        IdColumn ??= Context.ColumnPositions.Coalesce();

        return IdColumn;
    }

    protected static CustomFieldValues BaseParser(string IdColumn, DataReaderParserContext Context)
    {
        var Id = Context.TryParseLong(IdColumn);
        var ValuesList = new List<string>();
        // Name lookups ignore case, so two columns differing only in case share one dictionary
        // entry holding the later value, while both values stay in the list.
        var ValuesDictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        // Skips the column chosen by GetIdColumn, so values line up with the remaining columns
        // regardless of its position.
        for (var I = 0; I < Context.ColumnPositions.Length; I++)
        {
            var Name = Context.ColumnPositions[I];
            if (Name == IdColumn)
            {
                continue;
            }
            var Value = Context.DataReader[I].Parse().AsString().GetValue().TrimSafe();
            ValuesList.Add(Value);
            ValuesDictionary[Name] = Value;
        }
        return new CustomFieldValues
        {
            Id = Id,
            Values = ImmutableCollectionsMarshal.AsImmutableArray(ValuesList.ToArray()),
            ValuesByName = ValuesDictionary.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase)
        };
    }

    protected static IAsyncEnumerable<T> ListInternalAsync<T>(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        DataReaderParserFactory<T, DataReaderParserContext> Parser,
        string TableName,
        CancellationToken Token = default)
        where T : CustomFieldValues
    {
        // The query orders by Cust_ID by name, so the table needs that column whichever column
        // GetIdColumn later picks as the id.
        var Query = "Select * from " + TableName + " order by Cust_ID";
        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            Query,
            Token
        );
    }
}
