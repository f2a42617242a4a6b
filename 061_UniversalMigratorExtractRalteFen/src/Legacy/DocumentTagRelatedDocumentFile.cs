using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>Links custom category with document files</summary>
internal record DocumentTagRelatedDocumentFile : TagRelatedEntityBase {
    /// <summary>Document tag link parser</summary>
    /// <param name="Context">Parser context</param>
    /// <returns>The parsed instance</returns>
    private static DocumentTagRelatedDocumentFile Parser(DataReaderParserContext Context) {
        // The composite (tag, document) id makes duplicate links equal, and the Distinct in
        // ListAsync relies on that.
        var TagId = Context.TryParseString("DocumentTypeID", true);
        var DocumentId = Context.TryParseString("DocumentID", true);
        return new DocumentTagRelatedDocumentFile {
            Id = (TagId, DocumentId),
            TagId = TagId,
            RelatedToId = DocumentId
        };
    }

    /// <summary>Lists the <see cref="DocumentTagRelatedDocumentFile" /> instance from the requested <paramref name="ConnectionString" /></summary>
    /// <param name="ConnectionString">Connection string</param>
    /// <param name="ConnectionType">Connection type</param>
    /// <param name="Token">Cancellation token</param>
    /// <returns>The listed records</returns>
    public static IAsyncEnumerable<DocumentTagRelatedDocumentFile> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Only rows with no DocumentType and a FolderType other than 'Custom' are read. Under SQL
        // null comparison, rows whose FolderType is NULL are excluded too.
        var SqlCommand = /*lang=sql*/"""
                                     SELECT DOC."DocumentTypeID" AS "DocumentTypeID",
                                            DOC."DocumentID"     AS "DocumentID"
                                     FROM "Document" AS DOC
                                     WHERE DOC."DocumentType" IS NULL
                                       AND DOC."FolderType" <> 'Custom'
                                     """;
        // Repeated tag and document pairs are removed by record equality before the caller sees
        // them.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token).Distinct();
    }

    /// <summary>Returns a <see cref="string" /> that represents this instance.</summary>
    /// <returns>A <see cref="string" /> that represents this instance.</returns>
    public override string ToString() {
        var Builder = new StringBuilder();
        Builder.Append("DocumentTagRelatedDocumentFile");
        Builder.Append(" { ");
        if (this.PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }
}
