/*
 * Reads contact profile pictures from a legacy database and turns each row into a
 * DocumentFile_ForContactProfilePicture record that carries only the file data and the owning
 * ContactId. ListAsync passes a predicate that keeps only rows with a NULL DocumentTypeId, plus
 * the private Parser, to LegacyParser.ListAsync, which yields the records as an async stream.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.Alvonix.Legacy.Extensions;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record DocumentFile_ForContactProfilePicture : DocumentFile
{
  public required long ContactId
  {
    get; init;
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder);
  }

  private static DocumentFile_ForContactProfilePicture Parser(
    DataReaderParserContext Context
  )
  {
    // Only the shared file fields and ContactId are filled, with folder and sender always null, so
    // no type-specific columns are parsed.
    return new DocumentFile_ForContactProfilePicture
    {
      Id = Context.TryParseLong(Columns.FileId),
      ParentFolderId = null,
      FileStorageLocationId =
        Context.FileStorageLocationId(Columns.SourceDocuments_FileId),
      DocumentSenderId = null,
      MimeType = Context.FileType(Columns.SourceDocuments_FileType),
      CustomName = Columns.SourceDocuments_DocumentType,
      FileName = Columns.SourceDocuments_DocumentType,
      FileContent = Context.FileContent(Columns.SourceDocuments_FileContent),
      Created_At = Context.FileUploadDate(Columns.SourceDocuments_UploadDate),
      ContactId = Context.ClientId(Columns.SourceDocuments_ClientId)
    };
  }

  public static IAsyncEnumerable<DocumentFile_ForContactProfilePicture>
    ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default
    )
  {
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
