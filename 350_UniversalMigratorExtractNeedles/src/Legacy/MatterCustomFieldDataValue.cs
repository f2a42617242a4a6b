/*
 * Reads the legacy matter custom-field tables and turns each row into a record. Each record is
 * keyed by table, matter and, for tables 1 to 5 only, a tab location. The public ListAsync walks
 * the table list from MatterCustomFieldDataValues. For each table it builds a parser that captures
 * the table id and whether tab columns exist, then streams the rows that parser produces. Every
 * column outside the shared excluded set goes into CustomValuesByColumn.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

[SuppressMessage("Performance",
                 "CA1812: Avoid uninstantiated internal classes",
                 Justification = "Required")]
internal record MatterCustomFieldDataValue : LegacyRecord<(long TableId, long MatterId, long? Tab_Matter_Id, long? TabId)>
{
  public required long TableId { get; init; }

  public required long MatterId { get; init; }

  /// <summary>
  /// Null for rows from tables 6 and up, which are parsed without reading any tab columns.
  /// </summary>
  public required (long Tab_Matter_Id, long TabId)? TabId { get; init; }

  public required DateTime Updated_At { get; init; }

  /// <summary>
  /// Holds only the columns left after ExcludedColumns is removed, so the matter key, tab columns,
  /// timestamp and Link columns do not appear again here.
  /// </summary>
  public required ImmutableDictionary<string, string> CustomValuesByColumn { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder);

  /// <summary>
  /// The returned factory closes over TableId and the tab flag, so each table gets its own parser.
  /// For example, table 3 reads tab columns while table 7 does not.
  /// </summary>
  private static DataReaderParserFactory<MatterCustomFieldDataValue, DataReaderParserContext> GetParser(long TableId)
  {
    var HasTab = TableId is >= 1 and <= 5;

    return Context => Parser(Context,
                             TableId,
                             HasTab);
  }

  private static MatterCustomFieldDataValue Parser(DataReaderParserContext Context,
                                                   long TableId,
                                                   bool HasTabId)
  {
    var MatterId = Context.TryParseLong(nameof(MatterCustomFieldDataValue.MatterId));
    (long Tab_Matter_Id, long TabId)? TabId = !HasTabId
                                                ? null
                                                : Context.TryParseIdLocation("Tab_Matter_Id",
                                                                             nameof(MatterCustomFieldDataValue.TabId));
    var Updated_At = Context.TryParseDateTime(nameof(MatterCustomFieldDataValue.Updated_At));
    // The tab parts stay null when the table has no tab. For example, table 7 gives (7, MatterId,
    // null, null). Including TableId keeps rows for the same matter in different tables from
    // sharing an id.
    var Id = (TableId,
              MatterId,
              TabId?.Tab_Matter_Id,
              TabId?.TabId);
    // Uses the same case-insensitive exclusion set for every table, whether or not that table
    // actually has tab columns.
    var CustomValuesByColumn = CustomFieldValues.Parse(Context,
                                                       MatterCustomFieldDataValues.ExcludedColumns);

    return new MatterCustomFieldDataValue
           {
             Id = Id,
             TableId = TableId,
             MatterId = MatterId,
             TabId = TabId,
             Updated_At = Updated_At,
             CustomValuesByColumn = CustomValuesByColumn,
           };
  }

  /// <summary>
  /// Streams the tables one after another. The next table's query starts only after every row of
  /// the current table has been yielded, and the same token is passed into each per-table read.
  /// </summary>
  public static async IAsyncEnumerable<MatterCustomFieldDataValue> ListAsync(string ConnectionString,
                                                                             Storage.DatabaseConnectionType ConnectionType,
                                                                             CancellationToken Token = default)
  {
    foreach (var (TableId, TableName) in MatterCustomFieldDataValues.TableNames)
    {
      await foreach (var Value in MatterCustomFieldDataValue.ListAsync(ConnectionString,
                                                                       ConnectionType,
                                                                       TableId,
                                                                       TableName,
                                                                       Token)
                                                            .DefaultAwait())
      {
        yield return Value;
      }
    }
  }

  /// <summary>
  /// Selects every column so that whatever custom columns a table has reach the parser. TableName
  /// is only ever supplied from TableNames.
  /// </summary>
  private static IAsyncEnumerable<MatterCustomFieldDataValue> ListAsync(string ConnectionString,
                                                                        Storage.DatabaseConnectionType ConnectionType,
                                                                        long TableId,
                                                                        string TableName,
                                                                        CancellationToken Token = default)
  {
    var Parser = GetParser(TableId);

    return LegacyParser.ListAsync(ConnectionString,
                                  ConnectionType,
                                  Parser,
                                  $"SELECT * FROM [{TableName}]",
                                  Token);
  }
}
