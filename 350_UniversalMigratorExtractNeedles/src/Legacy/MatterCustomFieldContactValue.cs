/*
 * Streams the matter custom-field rows that carry a tab, field or contact location from the ten
 * MatterCFData tables listed in MatterCustomFieldContactValues. The public ListAsync walks those
 * tables one after another. For each table, GetParser binds the table ID into a parser, and the
 * private ListAsync sends that parser with a per-table query to LegacyParser.ListAsync. Parser
 * builds a composite Id from the table, the matter, and the tab and field locations, and it reads
 * the tab only for tables 1 to 5. The contact location is kept as a property but is left out of
 * Id.
 */
using System.Collections.Frozen;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

/// <summary>
/// Id is the six-part key set in Parser. Two rows that differ only in ContactId get equal Id
/// values, but Equals below still tells them apart.
/// </summary>
record MatterCustomFieldContactValue : LegacyRecord<(long TableId, long MatterId, long? TabGroupId, long? TabId, long? FieldGroupId, long? FieldId)>,
                                       IEquatable<MatterCustomFieldContactValue>
{
    public required long TableId { get; init; }

    public required long MatterId { get; init; }

    public required (long GroupId, long TabId)? TabId { get; init; }

    public required (long GroupId, long FieldId)? FieldId { get; init; }

    public required (long GroupId, long ContactId)? ContactId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    static DataReaderParserFactory<MatterCustomFieldContactValue, DataReaderParserContext> GetParser(long TableId)
    {
        // Only tables 1 to 5 carry a tab location. For TableId 7, for example, HasTab is false, so
        // every record from that table has a null TabId.
        var HasTab = TableId is >= 1 and <= 5;
        return Context => Parser(Context: Context, TableId: TableId, HasTabId: HasTab);
    }

    static MatterCustomFieldContactValue Parser(DataReaderParserContext Context, long TableId, bool HasTabId)
    {
        var MatterId = Context.TryParseLong<MatterCustomFieldContactValue>(x => x.MatterId);
        // The Tab column is still selected for tables 6 to 10, but its value is ignored here.
        var TabId = HasTabId? Context.TryParseIdLocation<MatterCustomFieldContactValue>(x => x.TabId) : null;
        var FieldId = Context.TryParseIdLocation<MatterCustomFieldContactValue>(x => x.FieldId);
        return new MatterCustomFieldContactValue
               {
                   Id = (TableId, MatterId, TabId?.GroupId, TabId?.Id, FieldId?.GroupId, FieldId?.Id),
                   TableId = TableId,
                   MatterId = MatterId,
                   TabId = TabId,
                   FieldId = FieldId,
                   ContactId = Context.TryParseIdLocation<MatterCustomFieldContactValue>(x => x.ContactId)
               };
    }

    public static async IAsyncEnumerable<MatterCustomFieldContactValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Each table's stream is drained fully before the next table is queried, and the same
        // token is passed to every query.
        foreach (var (tableId, tableName) in MatterCustomFieldContactValues.TableNames)
        {
            await foreach (var record in ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType, TableId: tableId, TableName: tableName, Token: Token).DefaultAwait())
                yield return record;
        }
    }

    static IAsyncEnumerable<MatterCustomFieldContactValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long TableId, string TableName, CancellationToken Token = default)
    {
        var Parser = GetParser(TableId);
        // Rows where Tab, Field and Contact are all null are skipped. TableName comes only from
        // the fixed TableNames map.
        var SqlQuery = $"SELECT \"ID\", \"MatterID\", \"Tab\", \"Field\", \"Contact\" FROM \"{TableName}\" WHERE \"Tab\" IS NOT NULL OR \"Field\" IS NOT NULL OR \"Contact\" IS NOT NULL";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(MatterCustomFieldContactValue));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"TableId = ");
        builder.Append(this.TableId.ToString());
        builder.Append($", MatterId = ");
        builder.Append(this.MatterId.ToString());
        builder.Append($", TabId = ");
        builder.Append(this.TabId.ToString());
        builder.Append($", FieldId = ");
        builder.Append(this.FieldId.ToString());
        builder.Append($", ContactId = ");
        builder.Append(this.ContactId.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Folds the base hash and then each of the five members, in declared order, with the same
        // multiplier.
        return ((((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(TableId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(MatterId)) * -1521134295 + EqualityComparer<(long GroupId, long TabId)?>.Default.GetHashCode(TabId)) * -1521134295 + EqualityComparer<(long GroupId, long FieldId)?>.Default.GetHashCode(FieldId)) * -1521134295 + EqualityComparer<(long GroupId, long ContactId)?>.Default.GetHashCode(ContactId);
    }

    public virtual bool Equals(MatterCustomFieldContactValue? other)
    {
        // As in the hash, the base record and all five members must match, and other is used only
        // after base.Equals succeeds.
        return ((object)this == other) || base.Equals(other) && EqualityComparer<long>.Default.Equals(TableId, other.TableId) && EqualityComparer<long>.Default.Equals(MatterId, other.MatterId) && EqualityComparer<(long GroupId, long TabId)?>.Default.Equals(TabId, other.TabId) && EqualityComparer<(long GroupId, long FieldId)?>.Default.Equals(FieldId, other.FieldId) && EqualityComparer<(long GroupId, long ContactId)?>.Default.Equals(ContactId, other.ContactId);
    }
}

/// <summary>
/// Maps table IDs to SQL table names. The static constructor builds the map once, and it is
/// read-only afterwards.
/// </summary>
static class MatterCustomFieldContactValues
{
    static MatterCustomFieldContactValues()
    {
        var data = new Dictionary<long, string>();
        // IDs 1 to 10 produce MatterCFData, MatterCFData2 and so on up to MatterCFData10.
        for (var tableId = 1; tableId <= 10; tableId++)
            data[tableId] = GetTableName(tableId);

        TableNames = data.ToFrozenDictionary();
    }

    /// <summary>
    ///     Gets the SQL name of a matter-specific custom data table, based on its ID.
    /// </summary>
    /// <param name="TableId">
    ///     The ID of the MatterCFData* table to get.
    /// </param>
    /// <returns>
    ///     The SQL table name of the table, allowing you to then query it directly.
    /// </returns>
    public static string GetTableName(long TableId)
    {
        // ID 1 gets no numeric suffix. Any other value, including 0 or a negative number, is
        // appended as it is, so 3 becomes MatterCFData3.
        return TableId == 1? "MatterCFData" : $"MatterCFData{TableId}";
    }

    public static FrozenDictionary<long, string> TableNames { get; }
}
