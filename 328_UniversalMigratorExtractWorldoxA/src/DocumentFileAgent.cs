/*
 * Turns each group of document version rows into one document file record followed by one version
 * record per row. Document-level fields mix the group's first row (id, reference code, creation)
 * and last row (folder, file name, owner, category, update time), so the order of rows within a
 * group decides which values win. Groups come straight from the shared cache that the version note
 * agent also reads.
 */
using CsvHelper.Configuration.Attributes;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentFileAgent
  : Agent<DocumentFileCsvTree, DocumentFileAgentOptions>
{
  public required DocumentFileCsvTreeCache Cache { protected get; init; }
  protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileCsvTree Input, QueryExtractorInputContext InputContext)
  {
    DocumentFileCsv First = Input.First;
    DocumentFileCsv Last = Input.Last;
    // This first-row id becomes the document's id and is copied into every version record below as
    // its parent link; the owner is the matter when a matter id resolves, otherwise the contact.
    string Id = First.Document_Id;
    (string? OwnerId, string? TypeName) = PolymorphicIds.FirstValidOrBlank( [
      (GetMatterId(Last.Document_ContactId, Last.Document_MatterId), MigrationDbContextTables.MatterPacket),
      (GetContactId(Last.Document_ContactId), MigrationDbContextTables.ContactPacket)
    ] );
    string? DocumentFileName = Last.Document_FileName;
    string? DocumentFileNameExtension = Last.Document_FileNameExtension;

    // Splits the display number on dots, drops empty and blank parts and keeps the first one left,
    // so "123.4" gives "123".
    string? ReferenceCode = Input.First.Document_DisplayNumber.SplitDot( StringSplitOptions.RemoveEmptyEntries ).WhereIsNotBlank().Coalesce();

    Frame<DocumentFilePacket> DocumentFile = new();
    DocumentFile.Original.Id = Id;
    DocumentFile.Original.ReferenceCode = ReferenceCode;
    DocumentFile.Original.Folder.RelativePath = FolderNames.JoinFolderName(Last.Document_FolderName);
    DocumentFile.Original.File.Name = DocumentFileName;
    DocumentFile.Original.File.Extension = DocumentFileNameExtension;
    DocumentFile.Original.Parent = PolymorphicIds.From( OwnerId, TypeName );
    DocumentFile.Original.DocumentCategory.Id = GetDocumentCategoryId( Last.Document_Category1Id, Last.Document_Category2Id );
    DocumentFile.Original.Created.At = First.Version_Created_At;
    DocumentFile.Original.Created.By = PolymorphicIds.FromUser( GetCreatedBy( First.Version_Typist, First.Version_Author ) );
    DocumentFile.Original.Created.OnBehalfOf = PolymorphicIds.FromUser( GetCreatedOnBehalfOf( First.Version_Author ) );
    DocumentFile.Original.Updated.At = Last.Version_Updated_At;

    // The document record is emitted before its versions, which point back to it through Id.
    yield return DocumentFile.Create();

    // Numbering starts at 1, so the third row in the group gets DisplayOrder 3; each version keeps
    // its own creation and update times and creators.
    foreach ( ( int Index, DocumentFileCsv Item ) in Input.All.WithIndexes( 1 ) ) {
      string? VersionId = Item.Version_Id;
      DateTimeOffset? VersionCreatedAt = Item.Version_Created_At;
      DateTimeOffset? VersionUpdatedAt = Item.Version_Updated_At;
      Frame<DocumentFileVersionPacket> DocumentFileVersion = new();
      DocumentFileVersion.Original.Id = VersionId;
      DocumentFileVersion.Original.DisplayOrder = Index;
      DocumentFileVersion.Original.ReferenceCode = Item.Version_DisplayNumber;
      DocumentFileVersion.Original.Content.FromPath = Item.Version_FullPath;
      DocumentFileVersion.Original.DocumentFile.Id = Id;
      DocumentFileVersion.Original.Created.At = VersionCreatedAt;
      DocumentFileVersion.Original.Created.By = PolymorphicIds.FromUser( GetCreatedBy( Item.Version_Typist, Item.Version_Author ) );
      DocumentFileVersion.Original.Created.OnBehalfOf = PolymorphicIds.FromUser( GetCreatedOnBehalfOf( Item.Version_Author ) );
      DocumentFileVersion.Original.Updated.At = VersionUpdatedAt;

      yield return DocumentFileVersion.Create();
    }
  }

  /// <summary>
  /// The creator on behalf of whom the work was done is the author, and only when that author is
  /// not blank.
  /// </summary>
  protected static string? GetCreatedOnBehalfOf( string? Author ) => ( new string?[] { Author } ).WhereIsNotBlank().Coalesce();
  /// <summary>
  /// The creator is the typist when not blank, falling back to the author.
  /// </summary>
  protected static string? GetCreatedBy( string? Typist, string? Author ) => ( new string?[] { Typist, Author } ).WhereIsNotBlank().Coalesce();

  /// <summary>
  /// The cache is returned as the item stream itself, with no filtering here.
  /// </summary>
  protected override IAsyncEnumerable<DocumentFileCsvTree> GetItemsAsync( CancellationToken Token )
  {
    return Cache;
  }
}
