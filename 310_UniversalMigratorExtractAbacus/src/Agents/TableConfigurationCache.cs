/*
 * Base for the caches that each hold the column configurations of one legacy table. A subclass
 * passes the table name to the constructor. The rows of ColumnConfigurationCache are filtered to
 * that table and then keyed by ColumnName, with case ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal abstract class TableConfigurationCache(string Table) : AsyncDictionary<string, global::UniversalMigrator.Extract.Abacus.Legacy.ColumnConfiguration>
{
    public required ColumnConfigurationCache Columns
    {
        protected get;
        init;
    }

    protected string Table { get; } = Table;

    protected override string GetId(global::UniversalMigrator.Extract.Abacus.Legacy.ColumnConfiguration Input) => Input.ColumnName;

    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

    /// <summary>
    /// Reads Columns.Values and keeps the rows whose Table text equals Table under an ordinal,
    /// case-sensitive match, although the resulting ColumnName keys match case-insensitively.
    /// </summary>
    protected override IAsyncEnumerable<global::UniversalMigrator.Extract.Abacus.Legacy.ColumnConfiguration> GetValuesAsync() =>
        Columns.Values.Where(x => x.Table.AsText().Equals(Table)).ToAsyncEnumerable();
}
