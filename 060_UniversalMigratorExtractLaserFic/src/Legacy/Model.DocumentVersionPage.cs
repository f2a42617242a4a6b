/*
 * Turns rows of dbo.DocPage into DocumentVersionPage records keyed by document id, version number
 * and page id. The version number is read from nPageCount, which matches the version column
 * DocumentVersion uses. Page flags are converted into an immutable set of DocumentNodeAttribute by
 * DocumentNodeAttributes.Parse. ForDocumentNodeAsync returns the pages of one document version,
 * and ListAsync returns every page.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal record DocumentVersionPage : LegacyRecord<(long DocumentNodeId, long VersionNumber, long PageId)>
{
    public required long DocumentNodeId { get; init; }
    public required long VersionNumber { get; init; }
    public required long PageId { get; init; }
    /// <summary>
    /// PageNumber comes from nPageNum and is not part of the key, unlike PageId.
    /// </summary>
    public required long PageNumber { get; init; }
    public required long Page_StorageId { get; init; }

    /// <summary>
    /// Built from the nPageFlags column by DocumentNodeAttributes.Parse.
    /// </summary>
    public required ImmutableHashSet<DocumentNodeAttribute> Attributes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Postfix.AddExpression(PageNumber, "/ 0");

    /// <summary>
    /// Reads the three key columns once and reuses them for Id and the matching properties, then
    /// reads the page number, the storage id and the flags.
    /// </summary>
    static DocumentVersionPage Parser(DataReaderParserContext Context)
    {
        var NodeId = Context.TryParseLong("nDocID");
        var Version = Context.TryParseLong("nPageCount");
        var Page = Context.TryParseLong("nPageID");

        return new()
        {
            Id = (NodeId, Version, Page),
            DocumentNodeId = NodeId,
            VersionNumber = Version,
            PageId = Page,
            PageNumber = Context.TryParseLong("nPageNum"),
            Page_StorageId = Context.TryParseLong("idStgBinData"),
            Attributes = DocumentNodeAttributes.Parse(Context.TryParseLong("nPageFlags"))
        };
    }

    /// <summary>
    /// Filters on nDocID and on nPageCount, the column Parser treats as the version number. The
    /// result holds only pages of that one version.
    /// </summary>
    public static IAsyncEnumerable<DocumentVersionPage> ForDocumentNodeAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        long DocumentNodeId,
        long VersionNumber,
        CancellationToken Token = default
    ) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser,
        $"""
        select 
            nDocID, nPageCount, nPageID, nPageNum, idStgBinData, nPageFlags
        from dbo.DocPage 
        where nDocID = {DocumentNodeId} and nPageCount = {VersionNumber}
        """,
        Token
    );

    public static IAsyncEnumerable<DocumentVersionPage> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    ) => LegacyParser.ListAsync(
        ConnectionString,
        ConnectionType,
        Parser,
        """
        select 
            nDocID, nPageCount, nPageID, nPageNum, idStgBinData, nPageFlags
        from dbo.DocPage
        """,
        Token
    );
}
