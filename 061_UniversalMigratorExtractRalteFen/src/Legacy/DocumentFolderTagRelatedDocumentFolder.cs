using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>Links custom folder category with folders</summary>
internal record DocumentFolderTagRelatedDocumentFolder : TagRelatedEntityBase {
    /// <summary>Document folder tag link parser</summary>
    /// <param name="Context">Parser context</param>
    /// <returns>The parsed instance</returns>
    private static DocumentFolderTagRelatedDocumentFolder Parser(DataReaderParserContext Context) {
        // The id is the (tag, folder) pair, so two rows linking the same tag to the same folder
        // compare equal and collapse in the Distinct below.
        var TagId = Context.TryParseString("DocumentTypeID", true);
        var FolderId = Context.TryParseString("DocumentID", true);
        return new DocumentFolderTagRelatedDocumentFolder {
            Id = (TagId, FolderId),
            TagId = TagId,
            RelatedToId = FolderId
        };
    }

    /// <summary>Lists the <see cref="DocumentFolderTagRelatedDocumentFolder" /> instance from the requested <paramref name="ConnectionString" /></summary>
    /// <param name="ConnectionString">Connection string</param>
    /// <param name="ConnectionType">Connection type</param>
    /// <param name="Token">Cancellation token</param>
    /// <returns>The listed records</returns>
    public static IAsyncEnumerable<DocumentFolderTagRelatedDocumentFolder> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Only 'Custom' folder rows are read here, and the document's DocumentTypeID serves as the
        // tag. Rows with a null FolderType never match this filter.
        var SqlCommand = /*lang=sql*/"""
                                     SELECT DOC."DocumentTypeID" AS "DocumentTypeID",
                                            DOC."DocumentID"     AS "DocumentID"
                                     FROM "Document" AS DOC
                                     WHERE DOC."FolderType" = 'Custom'
                                     """;
        // Distinct keeps the first of each set of equal records by record value equality, so a
        // repeated tag and folder pair is yielded once.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token).Distinct();
    }

    /// <summary>Returns a <see cref="string" /> that represents this instance.</summary>
    /// <returns>A <see cref="string" /> that represents this instance.</returns>
    public override string ToString() {
        var Builder = new StringBuilder();
        Builder.Append("DocumentFolderTagRelatedDocumentFolder");
        Builder.Append(" { ");
        if (this.PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }
}
