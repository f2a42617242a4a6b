/*
 * Reads contact custom documents from a legacy database and turns each result row into a
 * DocumentFile_ForContactCustomDocument record. ListAsync builds a SQL predicate that keeps only
 * rows whose document type has FileCategory 1. It passes that predicate, the connection details
 * and the private Parser to LegacyParser.ListAsync, which returns the records as an async stream.
 * Parser fills the inherited file fields from the source document columns and adds filing,
 * approval, expiry and sponsor details.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.Alvonix.Legacy.Extensions;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// Every property is required, so any code that creates this record must set all of them in its
/// initializer; Parser does.
/// </summary>
internal record DocumentFile_ForContactCustomDocument : DocumentFile
{
  public required long ContactId
  {
    get; init;
  }
  public required long TypeId
  {
    get; init;
  }
  public required string Description
  {
    get; init;
  }
  /// <summary>
  /// Filed_At, Approved_At and Expired_At are nullable, so a row can yield a record without that
  /// date; each date pairs with a text field read from its own column.
  /// </summary>
  public required DateTime? Filed_At
  {
    get; init;
  }
  public required string Filed_Text
  {
    get; init;
  }
  public required DateTime? Approved_At
  {
    get; init;
  }
  public required string Approved_Text
  {
    get; init;
  }
  public required DateTime? Expired_At
  {
    get; init;
  }
  public required string Expired_Text
  {
    get; init;
  }
  public required string Sponsor
  {
    get; init;
  }

  /// <summary>
  /// Adds none of this record's own properties, so the debugger display shows only what the base
  /// DocumentFile builds.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder);
  }

  private static DocumentFile_ForContactCustomDocument Parser(
    DataReaderParserContext Context
  )
  {
    // Id is read from the file id column, and ParentFolderId and DocumentSenderId are always null
    // for this kind of file.
    return new DocumentFile_ForContactCustomDocument
    {
      Id = Context.TryParseLong(Columns.FileId),
      ParentFolderId = null,
      FileStorageLocationId =
        Context.FileStorageLocationId(Columns.SourceDocuments_FileId),
      DocumentSenderId = null,
      MimeType = Context.FileType(Columns.SourceDocuments_FileType),
      CustomName = Columns.SourceDocuments_DocumentType,
      FileName = Context.FileName(Columns.SourceDocuments_FileName),
      FileContent = Context.FileContent(Columns.SourceDocuments_FileContent),
      Created_At = Context.FileUploadDate(Columns.SourceDocuments_UploadDate),
      ContactId = Context.ClientId(Columns.SourceDocuments_ClientId),
      TypeId = Context.TypeId(Columns.SourceCerenadeSettingsDocumentTypes_Id),
      Description = Context.TryParseString(
        Columns.SourceDocuments_AdditionalInformation,
        BreakIfInvalid: true
      ),
      Filed_At = Context.TryParseDateTime(
        Columns.Issue4_FilingDate
      ).DefaultIsNull(),
      Filed_Text = Context.TryParseString(
        Columns.Issue4_FilingDescription,
        BreakIfInvalid: true
      ),
      Approved_At = Context.TryParseDateTime(
        Columns.Issue4_ApprovalDate
      ).DefaultIsNull(),
      Approved_Text = Context.TryParseString(
        Columns.Issue4_ApprovalDescription,
        BreakIfInvalid: true
      ),
      Expired_At = Context.TryParseDateTime(
        Columns.Issue4_ValidUntilDate
      ).DefaultIsNull(),
      Expired_Text = Context.TryParseString(
        Columns.Issue4_ValidDescription,
        BreakIfInvalid: true
      ),
      Sponsor =
        Context.TryParseString(
          Columns.Issue4_CustomerResponsibility,
          BreakIfInvalid: true
        )
    };
  }

  public static IAsyncEnumerable<DocumentFile_ForContactCustomDocument>
    ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default
    )
  {
    // The correlated subquery looks up the row's DocumentTypeId in CerenadeSettings_DocumentTypes
    // with FileCategory 1. When no type matches, the subquery yields NULL, NULL > 0 is not true,
    // and the row is left out. The [S] alias must be defined by the query that this text is
    // combined with.
    var AdditionalPredicates =
      "(\r\n    SELECT 1\r\n    FROM [dbo].[CerenadeSettings_DocumentTypes] AS [D]\r\n    WHERE\r\n        [S].[DocumentTypeId] = [D].[Id]\r\n        AND\r\n        [D].[FileCategory] = 1\r\n) > 0";

    return LegacyParser.ListAsync(
      ConnectionString,
      ConnectionType,
      Parser,
      AdditionalPredicates,
      Token
    );
  }
}
