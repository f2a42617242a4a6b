/*
 * Reads contact passports from a legacy database and turns each row into a
 * DocumentFile_ForContactPassport record. ListAsync passes a predicate that keeps only rows whose
 * DocumentTypeId is NULL, together with the private Parser, to LegacyParser.ListAsync, which
 * streams the records asynchronously. Parser combines the shared source document file columns with
 * the passport number, issue date and place, issuing country name, and validity date and text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.Alvonix.Legacy.Extensions;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record DocumentFile_ForContactPassport : DocumentFile
{
  public required long ContactId
  {
    get; init;
  }
  public required string Number
  {
    get; init;
  }
  /// <summary>
  /// The issue and expiry dates are nullable, so a passport row can produce a record without either
  /// date.
  /// </summary>
  public required DateTime? Issued_At
  {
    get; init;
  }
  public required string Issued_Text
  {
    get; init;
  }
  public required string Issued_By_Country
  {
    get; init;
  }
  public required DateTime? Expires_At
  {
    get; init;
  }
  public required string Expires_Text
  {
    get; init;
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder);
  }

  /// <summary>
  /// Id is read from the passport id column rather than the file id column that the other parsers
  /// here use, and folder and sender stay null.
  /// </summary>
  private static DocumentFile_ForContactPassport Parser(DataReaderParserContext Context)
  {
    return new DocumentFile_ForContactPassport
    {
      Id = Context.TryParseLong(Columns.Passports_Id),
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
      Number = Context.TryParseString(
        Columns.Passports_Number,
        BreakIfInvalid: true
      ),
      Issued_At = Context.TryParseDateTime(
        Columns.Passports_IssueDate
      ).DefaultIsNull(),
      Issued_Text =
        Context.TryParseString(Columns.Passports_PlaceOfIssue, BreakIfInvalid: true),
      Issued_By_Country =
        Context.TryParseString(Columns.Settings_CountryName, BreakIfInvalid: true),
      Expires_At = Context.TryParseDateTime(
        Columns.Issue4_ValidUntilDate
      ).DefaultIsNull(),
      Expires_Text = Context.TryParseString(
        Columns.Issue4_ValidDescription,
        BreakIfInvalid: true
      )
    };
  }

  public static IAsyncEnumerable<DocumentFile_ForContactPassport> ListAsync(
    string ConnectionString,
    DatabaseConnectionType ConnectionType,
    CancellationToken Token = default
  )
  {
    // Only rows with no document type pass this filter; the [S] alias must be defined by the query
    // that this text is combined with.
    var AdditionalPredicates = "[S].[DocumentTypeId] IS NULL";

    return LegacyParser.ListAsync(
      ConnectionString,
      ConnectionType,
      Parser,
      AdditionalPredicates,
      Token
    );
  }
}
