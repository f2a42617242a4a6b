/*
 * Reads each matter's document folder tree as raw XML text. It uses the same
 * LegacyParser.ListAsync path as the other legacy records, with docFolder_SqlCommand and the
 * Parser below.
 */
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record MatterDocumentFolderTree : LegacyRecord<long>
{
    public required long MatterId { get; init; }

    public required string TreeXml { get; init; }

    /// <summary>
    /// Shows the whole XML text in the debugger display, so long trees appear in full.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(TreeXml);

    static MatterDocumentFolderTree Parser(DataReaderParserContext Context)
    {
        // The folder key is read once and used for both Id and MatterId, so the two always hold
        // the same value.
        long DocumentFolderId = Context.TryParseLong(Resource_MatterSphere.docFolder_id);
        return new MatterDocumentFolderTree
        {
            Id = DocumentFolderId,
            MatterId = DocumentFolderId,
            TreeXml = Context.TryParseString(Resource_MatterSphere.docFolder_tree),
        };
    }

    public static IAsyncEnumerable<MatterDocumentFolderTree> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SqlCommand = Resource_MatterSphere.docFolder_SqlCommand;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
    }
}
