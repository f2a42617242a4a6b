/*
 * Streams rows of the legacy Office table as records holding a subject, the last-update time and
 * the id of whoever made that update. ListAsync supplies the SELECT text and the private Parser
 * mapper to LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal record Office : LegacyBase
{
    public required string Subject { get; init; }
    /// <summary>
    /// This holds the updater's id, whereas LookUpCode and PostalAddress store a username.
    /// </summary>
    public required string Updated_ById { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    #region Фабрики

    /// <summary>Одиночная загрузка из row.</summary>
    private static Office Parser(DataReaderParserContext Context) =>
        new() {
                  Id = Context.TryParseString(OfficeColumns.Id),
                  Subject = Context.TryParseString(OfficeColumns.Subject),
                  Updated_At = Context.UpdatedAt(OfficeColumns.Updated_At),
                  Updated_ById = Context.TryParseString(OfficeColumns.Updated_ById)
              };

    /// <summary>Поток всех записей таблицы. Enumeration неблокирующая.</summary>
    public static IAsyncEnumerable<Office> ListAsync(string ConnectionString,
                                                     DatabaseConnectionType ConnectionType,
                                                     CancellationToken Token = default)
    {
        // There is no ORDER BY, so row order is left to the database. Parser reads the Updated_At
        // column through OfficeColumns rather than through the CommonColumns entry that the other
        // records use.
        var SqlText = $"""
                       SELECT [Office].[Id],
                              [Office].[Subject],
                              [Office].[Updated_ById],
                              [Office].[Updated_At]
                       FROM [Office]
                       """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlText, Token);
    }
    #endregion
}
