/*
 * Reads the rows of the "Document" table whose FolderType is 'Matter' and turns each into an
 * immutable DocumentFolder record. ListAsync builds the SQL text and hands it, with the static
 * Parser as the row mapper, to LegacyParser.ListAsync. Parser looks columns up by alias, so the
 * aliases in the query and the names Parser asks for must stay in step. The query's left joins
 * supply the jurisdiction description and the subject description, which Parser reads as a
 * pipe-separated set. ToString writes the record in the same shape as the standard record
 * printout.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>Document folder</summary>
internal record DocumentFolder : LegacyBase {
    /// <summary>Parent folder id</summary>
    public required string ParentFolderId { get; init; }

    /// <summary>Display order</summary>
    public required long DisplayOrder { get; init; }

    /// <summary>Reference code</summary>
    public required string ReferenceCode { get; init; }

    /// <summary>Folder name</summary>
    public required string FolderName { get; init; }

    /// <summary>Subjects</summary>
    public required ImmutableHashSet<string> Type_Subjects { get; init; }

    /// <summary>Note</summary>
    public required string Note { get; init; }

    /// <summary>Jurisdiction</summary>
    public required string Custom_Folder_Jurisdiction { get; init; }

    /// <summary>Folder status</summary>
    public required string Custom_Folder_FolderStatus { get; init; }

    /// <summary>Assigned user id</summary>
    public required string Custom_Folder_AssignedToUserId { get; init; }

    /// <summary>Private flag</summary>
    public required bool Custom_Folder_IsPrivate { get; init; }

    /// <summary>Opening date</summary>
    public required DateTime? Custom_Folder_DateOpened { get; init; }

    /// <summary>Closing date</summary>
    public required DateTime? Custom_Folder_DateClosed { get; init; }

    /// <summary>Creation date</summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>Creator id</summary>
    public required string Created_ById { get; init; }

    /// <summary>Last updater id</summary>
    public required string Updated_ById { get; init; }

    /// <summary>Returns the debugger view</summary>
    /// <param name="Builder">Debugger display builder</param>
    /// <returns>The output and the original builder</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FolderName);

    /// <summary>Document folder parser</summary>
    /// <param name="Context">Parser context</param>
    /// <returns>The parsed instance</returns>
    private static DocumentFolder Parser(DataReaderParserContext Context) => new() {
        Id = Context.TryParseString("DocumentID", true),
        ParentFolderId = Context.TryParseString("CaseID", true),
        Type_Subjects = Context.TryParsePipe("Subject"),
        DisplayOrder = Context.TryParseLong("DisplayOrder"),
        ReferenceCode = Context.TryParseString("FileID", true),
        FolderName = Context.TryParseString("Title", true),
        Note = Context.TryParseString("Note", true),
        Custom_Folder_FolderStatus = Context.TryParseString("StatusCode", true),
        Custom_Folder_Jurisdiction = Context.TryParseString("Jurisdiction", true),
        Custom_Folder_DateOpened = Context.TryParseDateTime("StartDate").OldIsNull(),
        Custom_Folder_DateClosed = Context.TryParseDateTime("ClosingDate").OldIsNull(),
        // The list query selects no assignee: the column is read where a query gives it.
        Custom_Folder_AssignedToUserId = Context.TryParseString("AssignedToUserID", true, defaultIfColumnNotFound: true),
        Custom_Folder_IsPrivate = Context.TryParseBoolYN("IsPrivate"),
        Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
        Created_ById = Context.TryParseString("CreatedByID", true),
        Updated_At = Context.UpdatedAt("ModifiedDate"),
        Updated_ById = Context.UpdatedById("ModifiedByID")
    };

    /// <summary>Lists the <see cref="DocumentFolder" /> instance from the requested <paramref name="ConnectionString" /></summary>
    /// <param name="ConnectionString">Connection string</param>
    /// <param name="ConnectionType">Connection type</param>
    /// <param name="Token">Cancellation token</param>
    /// <returns>The listed records</returns>
    public static IAsyncEnumerable<DocumentFolder> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default) {
        // The aliases are the column names Parser reads. For example, "Notes" is read as Note,
        // "CreatedByDate" as CreatedDate, and the StateCode description as Jurisdiction, so
        // renaming an alias here means renaming it in Parser too. The left joins keep a folder
        // whose jurisdiction code or document type has no match, and the joined column then comes
        // back null. The 'Matter' filter uses the same text as DocumentFolderTypes.Matter.
        var SqlCommand = /*lang=sql*/"""
                                     SELECT DOC."DocumentID"   AS "DocumentID",
                                            DOC."CaseID"       AS "CaseID",
                                            DOC."Title"        AS "Title",
                                            DOC."FileID"       AS "FileID",
                                            DOC."StatusCode"   AS "StatusCode",
                                            DOC."StartDate"    AS "StartDate",
                                            DOC."IsPrivate"    AS "IsPrivate",
                                            STC."Description"  AS "Jurisdiction",
                                            DOC."DisplayOrder" AS "DisplayOrder",
                                            DOC."Notes"        AS "Note",
                                            DOC."ClosingDate"  AS "ClosingDate",
                                            DOC."CreatedByDate" AS "CreatedDate",
                                            DOC."CreatedByID"  AS "CreatedByID",
                                            DOC."ModifiedDate" AS "ModifiedDate",
                                            DOC."ModifiedByID" AS "ModifiedByID",
                                            LDS."Description"  AS "Subject"
                                     FROM "Document" AS DOC
                                          LEFT JOIN "StateCode" AS STC ON DOC."JurisdictionCode" = STC."StateCodeID"
                                          LEFT JOIN "LkDocumentSubject" AS LDS ON DOC."DocumentType" = LDS."DocumentType"
                                     WHERE DOC."FolderType" = 'Matter'
                                     """;
        // The connection string, connection type and token are passed through unchanged. Parser
        // maps each returned row into one record, so the column set this query selects decides
        // which fields are filled.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
    }

    /// <summary>Returns a <see cref="string" /> that represents this instance.</summary>
    /// <returns>A <see cref="string" /> that represents this instance.</returns>
    public override string ToString() {
        // The type name is written first so the result reads like "DocumentFolder { Id = ...,
        // FolderName = ... }".
        var Builder = new StringBuilder();
        Builder.Append("DocumentFolder");
        Builder.Append(" { ");
        // PrintMembers appends the member list and returns true when it wrote anything. Only then
        // is a space added before the closing brace, so a record with nothing printed gives
        // "DocumentFolder { }".
        if (this.PrintMembers(Builder))
            Builder.Append(' ');
        // The closing brace is appended in every case, so the braces always balance whatever
        // PrintMembers wrote.
        Builder.Append('}');
        // The whole text is built in one StringBuilder and converted once at the end, rather than
        // by joining strings at each step.
        return Builder.ToString();
    }
}
