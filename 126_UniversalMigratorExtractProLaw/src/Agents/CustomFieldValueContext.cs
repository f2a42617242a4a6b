/*
 * Pairs one table definition with its column definitions, and gives debugger views a label showing
 * the table's database name and column count.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.ProLaw.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal record CustomFieldValueContext : DisplayRecord
{
    public required TableDefinition Table { get; init; }

    public required ImmutableArray<ColumnDefinition> Columns { get; init; }

    /// <summary>
    /// Extends the inherited display with the table's database name as data and a column count as
    /// postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Table.DbTableName)
        .Postfix.AddCount(Columns, "Columns");
}
