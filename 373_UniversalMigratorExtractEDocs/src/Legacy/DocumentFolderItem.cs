/*
 * Loads every row of Documents_Folder_Items as a link from a parent document number to a child
 * document number, with the row's description kept as the display name. ListAsync sends the
 * unfiltered query and Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EDocs.Legacy;

internal record DocumentFolderItem : LegacyRecord<long>
{
    public required long ParentDocumentNumber { get; init; }

    public required long ChildDocumentNumber { get; init; }

    public required string DisplayName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);
    }

    /// <summary>
    /// The ParentId column becomes the parent and the Doc_Number column becomes the child; a
    /// missing description throws, while the numbers are read through TryParseLong.
    /// </summary>
    private static DocumentFolderItem Parser(DataReaderParserContext Context)
    {
        return new DocumentFolderItem
        {
            Id = Context.TryParseSystemId(),
            ParentDocumentNumber = Context.TryParseLong(KnownColumnNames.ParentId),
            ChildDocumentNumber = Context.TryParseLong(KnownColumnNames.DocNumber),
            DisplayName = Context.TryParseString(KnownColumnNames.Description, throwOnMissing: true)
        };
    }

    public static IAsyncEnumerable<DocumentFolderItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
    {
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT * FROM [Documents_Folder_Items]", Token);
    }
}
