/*
 * Loads the legacy LookUpCodeType table as a stream of records that hold only an Id and a Subject.
 * ListAsync passes a two-column SELECT and the private Parser mapper to LegacyParser.ListAsync,
 * and the Subject is appended to the debugger display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal record LookUpCodeType : LegacyRecord<string>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    #region Фабрики

    /// <summary>Одиночная загрузка из row.</summary>
    private static LookUpCodeType Parser(DataReaderParserContext Context) =>
        new() {
                  Id = Context.TryParseString(LookUpCodeTypeColumns.Id),
                  Subject = Context.TryParseString(LookUpCodeTypeColumns.Subject)
              };

    /// <summary>Поток всех записей таблицы. Enumeration неблокирующая.</summary>
    public static IAsyncEnumerable<LookUpCodeType> ListAsync(string ConnectionString,
                                                             DatabaseConnectionType ConnectionType,
                                                             CancellationToken Token = default)
    {
        // This query has no ORDER BY, unlike the LookUpCode query, so the database decides the row
        // order and callers should not rely on it.
        var SqlText = $"""
                       SELECT [LookUpCodeType].[Id],
                              [LookUpCodeType].[Subject]
                       FROM [LookUpCodeType]
                       """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlText, Token);
    }
    #endregion
}
