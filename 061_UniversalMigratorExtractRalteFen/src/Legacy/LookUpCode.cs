/*
 * Maps each row of the legacy LookUpCode table to an immutable record and streams all rows in
 * order of last update. ListAsync builds the SELECT text and hands it, together with the private
 * Parser row mapper, to LegacyParser.ListAsync. Parser reads the row's columns through the
 * DataReaderParserContext and also derives the category from the ParentId value.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal record LookUpCode : LegacyBase
{
    /// <summary>
    /// This value has no column of its own: Parser computes it from ParentId through
    /// LookUpCodeCategories.Parse.
    /// </summary>
    public required LookUpCodeCategory LookUpCodeCategory { get; init; }
    public required string Subject { get; init; }
    public required string UpdatedBy_Username { get; init; }
    public required string ParentId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    #region Фабрики

    /// <summary>Одиночная загрузка из row.</summary>
    private static LookUpCode Parser(DataReaderParserContext Context)
    {
        // ParentId is read once and reused for both the category and the ParentId property, so the
        // two always come from the same value.
        var parentId = Context.TryParseString(LookUpCodeColumns.ParentId);
        return new LookUpCode {
            Id = Context.TryParseString(LookUpCodeColumns.Id),
            LookUpCodeCategory = LookUpCodeCategories.Parse(parentId),
            Subject = Context.TryParseString(LookUpCodeColumns.Subject),
            ParentId = parentId,
                       Updated_At = Context.UpdatedAt(CommonColumns.UpdatedAt),
                       UpdatedBy_Username = Context.UpdatedByUserName(CommonColumns.UpdatedBy_Username)
                   };
    }

    /// <summary>Поток всех записей таблицы. Enumeration неблокирующая.</summary>
    public static IAsyncEnumerable<LookUpCode> ListAsync(string ConnectionString,
                                                         DatabaseConnectionType ConnectionType,
                                                         CancellationToken Token = default)
    {
        // Sorting by Updated_At with Id as the tiebreaker keeps the stream order fixed even when
        // several rows share a timestamp.
        var SqlText = $"""
                       SELECT [LookUpCode].[Id],
                              [LookUpCode].[ParentId],
                              [LookUpCode].[Subject],
                              [LookUpCode].[UpdatedBy_Username],
                              [LookUpCode].[Updated_At]
                       FROM [LookUpCode] 
                                        --LEFT JOIN [LookUpCode] AS [ParentLookUpCode] WITH(NOLOCK) ON  [LookUpCode].[ParentId] = [ParentLookUpCode].[Id]
                       ORDER BY [LookUpCode].[Updated_At], [LookUpCode].[Id]
                       """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlText, Token);
    }
    #endregion
}
