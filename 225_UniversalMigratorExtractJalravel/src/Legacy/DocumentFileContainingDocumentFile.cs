/*
 * Reads the parent-to-child links between documents from T_DocumentContainingDocumentRecord.
 * ListAsync sends a select-all query to LegacyParser.ListAsync, which maps each row through Parser
 * into a record holding the two document ids. The record derives from the non-generic
 * LegacyRecord, and Parser sets no Id, so a link is identified only by its pair of ids.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Represents the DocumentContainingDocumentRecord
/// </summary>
internal partial record DocumentFileContainingDocumentFile : LegacyRecord
{
    #region In database
    public required long ParentDocumentId { get; init; }

    public required long ChildDocumentId { get; init; }
    #endregion


    #region Customizations
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
    #endregion

    #region Database connection parsing
    private static DocumentFileContainingDocumentFile Parser(DataReaderParserContext Context) => new()
    {
        ParentDocumentId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldParentDocumentId),
        ChildDocumentId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldChildDocumentId),
    };

    public static IAsyncEnumerable<DocumentFileContainingDocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Has no WHERE clause, so links whose documents DocumentFile.ListAsync skips as deleted
        // are still returned.
        const string Query = $"select * from dbo.T_DocumentContainingDocumentRecord";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
    #endregion
}
