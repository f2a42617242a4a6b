/*
 * Turns rows of dbo.DocMiscInfo into DocumentVersion records keyed by the pair of document id and
 * version number. Parser reads each column by name from a DataReaderParserContext. Each list
 * method hands Parser and a select statement to LegacyParser.ListAsync, which returns the records
 * as an async sequence. ListForDocumentNodeAsync limits the select to one nDocID, while ListAsync
 * reads the whole table. Both selects must keep naming every column Parser reads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal record DocumentVersion : LegacyRecord<(long DocumentNodeId, long VersionNumber)>
{
    public required long DocumentNodeId { get; init; }

    public required long VersionNumber { get; init; }

    public required string Extension { get; init; }

    public required string MimeType { get; init; }

    public required string Comment { get; init; }

    public required long? Blob_StorageId { get; init; }

    public required DateTime Updated_At { get; init; }

    public required string Updated_By { get; init; }

    /// <summary>
    /// Adds nothing to the base record's debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// The two key values are read once and reused for both Id and the separate properties, so the
    /// key and the properties cannot disagree.
    /// </summary>
    static DocumentVersion Parser(DataReaderParserContext Context)
    {
        var NodeId = Context.TryParseLong("nDocID");
        // The version number comes from nPageCount, the same column DocumentVersionPage uses, so
        // pages can be matched to versions on (nDocID, nPageCount).
        var Version = Context.TryParseLong("nPageCount");

        return new()
        {
            Id = (NodeId, Version),
            DocumentNodeId = NodeId,
            VersionNumber = Version,
            Extension = Context.TryParseString("sExtension", true),
            MimeType = Context.TryParseString("sMimeType", true),
            Comment = Context.TryParseString("sComment", true),
            Blob_StorageId = Context.TryParseLong("idStgBinData").DefaultIsNull(0),
            Updated_At = Context.TryParseDateTime("dtAccessed"),
            Updated_By = Context.TryParseSid("sSIDAccessedBy")
        };
    }

    /// <summary>
    /// The document id is written into the query text by interpolation, so only rows with that
    /// nDocID are returned.
    /// </summary>
    public static IAsyncEnumerable<DocumentVersion> ListForDocumentNodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        long DocumentNodeId,
        CancellationToken Token = default
    ) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser,
        $"""
         select 
             nDocID, nPageCount, sExtension, sMimeType, sComment, idStgBinData, dtAccessed, sSIDAccessedBy 
         from dbo.DocMiscInfo 
         where nDocID = {DocumentNodeId} 
         """,
        Token
    );

    /// <summary>
    /// Has no filter, so every version of every document is returned.
    /// </summary>
    public static IAsyncEnumerable<DocumentVersion> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    ) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser,
        """
        select 
            nDocID, nPageCount, sExtension, sMimeType, sComment, idStgBinData, dtAccessed, sSIDAccessedBy 
        from dbo.DocMiscInfo
        """,
        Token
    );
}
