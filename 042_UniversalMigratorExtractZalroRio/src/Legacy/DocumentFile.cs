/*
 * Reads document-file rows from a legacy database and turns each one into an immutable
 * DocumentFile record. ListAsync builds the query and passes it, together with the private Parser,
 * to LegacyParser.ListAsync, which returns the records as an async stream. Parser reads each
 * property by column name and passes values through the ZeroIsNull, DefaultIsNull, OldIsNull and
 * DiscardEmpty helpers before storing them.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

using System;
using System.Collections.Immutable;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Keyed by Int64 through LegacyRecord. Id comes from the documentfile_id column, while DocumentId
/// holds the value of the separate document_id column.
/// </summary>
internal record DocumentFile : LegacyRecord<Int64>
{
    public required Int64? MatterId { get; init; }
    public required Int64? DocumentCategoryId { get; init; }
    public required Int64? UserId { get; init; }
    public required Int64 DocumentId { get; init; }
    public required Int64? StatusId { get; init; }
    public required Int64? FolderId { get; init; }
    public required DateTime? Date { get; init; }
    public required String? FilePath { get; init; }
    /// <summary>
    /// Built from one semicolon-separated column. Blank entries and repeated entries are removed,
    /// and the first occurrence of each entry keeps its position.
    /// </summary>
    public required ImmutableArray<String> Receiptients { get; init; }
    public required String? From { get; init; }
    public required Int64? DisplayOrder { get; init; }
    public required String? Subject { get; init; }
    public required String? Description { get; init; }
    public required String? Note_1 { get; init; }
    public required String? Note_2 { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }
    public required Int64? Created_ById { get; init; }
    public required Int64? Updated_ById { get; init; }

    public required String? Header { get; init; }
    public required String? Body { get; init; }
    public required Int64? UserId_Sender_1 { get; init; }
    public required Int64? UserId_Sender_2 { get; init; }
    public required Int64? PersonId_Sender { get; init; }
    public required String? EmailAddress_Sender { get; init; }
    public required String? EmailAddress_Recipient { get; init; }
    public required Int64? UserId_Author { get; init; }
    /// <summary>
    /// Read from the same status_id column as StatusId, but passed through DefaultIsNull(0) instead
    /// of ZeroIsNull.
    /// </summary>
    public required Int64? CustomDocument_Status_Id { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Keeps whatever the base record shows, then adds Subject as the display data and
        // MatterId, DocumentCategoryId and DocumentId as postfix expressions.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Postfix.AddExpression(MatterId)
            .Postfix.AddExpression(DocumentCategoryId)
            .Postfix.AddExpression(DocumentId);
    }

    /// <summary>
    /// Row mapper that LegacyParser calls for each row. Date is built from both the document_date
    /// and document_time columns. Description and Body both read the body column. For Receiptients,
    /// RemoveEmptyEntries drops empty pieces, WhereIsNotBlank drops the rest of the blank ones, and
    /// Distinct uses the default case-sensitive string comparison. For example, "x;;y;x;Y" gives x,
    /// y, Y.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context)
        => new DocumentFile()
        {
            Id = Context.TryParseLong("documentfile_id"),
            MatterId = Context.TryParseLong("matterfile_id").ZeroIsNull(),
            DocumentId = Context.TryParseLong("document_id"),
            DocumentCategoryId = Context.TryParseLong("document_category_id").ZeroIsNull(),
            StatusId = Context.TryParseLong("status_id").ZeroIsNull(),
            FolderId = Context.TryParseLong("folder_id").ZeroIsNull(),
            DisplayOrder = Context.TryParseLong("displayorder"),
            Date = Context.TryParseDateTime("document_date", "document_time").OldIsNull(),
            FilePath = Context.TryParseString("file_path", DiscardEmpty: true),
            Receiptients = Context.TryParseString("receiptients", DiscardEmpty: true)
                .SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
                .WhereIsNotBlank()
                .Distinct()
                .ToImmutableArray(),
            From = Context.TryParseString("from", DiscardEmpty: true),
            Body = Context.TryParseString("body", DiscardEmpty: true),
            Header = Context.TryParseString("header", DiscardEmpty: true),
            Subject = Context.TryParseString("document_title", DiscardEmpty: true),
            Description = Context.TryParseString("body", DiscardEmpty: true),

            UserId = Context.TryParseLong("user_id").DefaultIsNull(0),
            UserId_Sender_1 = Context.TryParseLong("user_id_sender_1").DefaultIsNull(0),
            UserId_Sender_2 = Context.TryParseLong("user_id_sender_2").DefaultIsNull(0),
            UserId_Author = Context.TryParseLong("author_user_id").DefaultIsNull(0),
            PersonId_Sender = Context.TryParseLong("person_id_sender").DefaultIsNull(0),
            EmailAddress_Sender = Context.TryParseString("email_address_sender", DiscardEmpty: true),
            EmailAddress_Recipient = Context.TryParseString("email_address_recipient", DiscardEmpty: true),
            Note_1 = Context.TryParseString("document_note_1", DiscardEmpty: true),
            Note_2 = Context.TryParseString("document_note_2", DiscardEmpty: true),
            CustomDocument_Status_Id = Context.TryParseLong("status_id").DefaultIsNull(0),

            Created_At = Context.TryParseDateTime("date_added").OldIsNull(),
            Updated_At = Context.TryParseDateTime("last_update").OldIsNull(),

            Created_ById = Context.TryParseLong("created_by").DefaultIsNull(0),
            Updated_ById = Context.TryParseLong("updated_by").DefaultIsNull(0),
        };

    /// <summary>
    /// Streams every qualifying document-file row, mapped through Parser. The connection string and
    /// type tell LegacyParser where to run the query.
    /// </summary>
    public static IAsyncEnumerable<DocumentFile> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The inner join keeps only files whose matter exists and is not flagged REMOVED. A NULL
        // flag counts as not removed. Rows with Document_Id equal to 0 are excluded, but NULL ids
        // pass the filter, and in SQL Server's ascending order those NULL rows come first.
        String T_SQL = """
            SELECT dm.* 
            FROM [dbo].[DOCUMENTFILE] AS dm
            INNER JOIN [dbo].[MATTERFILE] AS m
                ON dm.[MATTERFILE_ID] = m.[MATTERFILE_ID]
                AND (m.[REMOVED] IS NULL OR m.[REMOVED] = 0)
            WHERE
                (dm.[Document_Id] IS NULL OR dm.[Document_Id] <> 0)
                AND  (dm.[Removed] IS NULL OR dm.[Removed] = '0')
            ORDER BY dm.[Document_Id] ASC;
            """;

        // Generic mapping call: it gets the connection details, the per-row Parser, the query text
        // and the cancellation token.
        return LegacyParser.ListAsync<DocumentFile>(ConnectionString, ConnectionType, Parser, T_SQL, Token);
    }
}
