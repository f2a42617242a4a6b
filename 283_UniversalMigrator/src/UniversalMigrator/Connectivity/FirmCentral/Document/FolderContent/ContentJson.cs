/*
 * Models one folder-content item with every value optional, so an absent field stays null rather
 * than false or zero, and builds its debugger summary from the Id, a derived type label, the Name
 * and the FileExtension.
 */
using System.Diagnostics;
using UniversalMigrator.Connectivity.FirmCentral.UserInterface;

namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

/// <summary>
/// Represents the item as seen from within the FirmCentral agent
/// </summary>
[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record ContentJson : JsonBase
{
    public string Id { get; init; }
    public string ParentFolderId { get; init; }
    public string Name { get; init; }
    public long? OriginalItemSize { get; init; }
    public long? PersistedItemSize { get; init; }
    public ContentItemType? ItemType { get; init; }
    public string DocumentType { get; init; }
    public bool? IsFolder { get; init; }
    public string CustomerStorageId { get; init; }
    public string CreatedBy { get; init; }
    public string ModifiedBy { get; init; }
    public string ModifiedById { get; init; }
    public DateTimeOffset? ModifiedDate { get; init; }
    public DateTimeOffset? CreatedDate { get; init; }
    public ContentFolderType? FolderType { get; init; }
    public string Description { get; init; }
    public PermissionsJson Permissions { get; init; }
    public ContentFolderType? ParentFolderType { get; init; }
    public string FileExtension { get; init; }
    public long? DocumentVersion { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
         => base.GetDebuggerDisplayBuilder(Builder)
         .Id.Add(Id)
         .Type.Add(VirtualDocumentType())
         .Data.Add(Name, FileExtension);
    
    /// <summary>
    /// Gathers two candidate labels, DocumentType with null turned into an empty string and
    /// "Folder" only when IsFolder is true, then hands them to WhereIsNotBlank and then Coalesce;
    /// DocumentType null with IsFolder true gives candidates "" and "Folder".
    /// </summary>
    private string VirtualDocumentType()
            => new[] { DocumentType ?? string.Empty, IsFolder is true ? "Folder" : null }.WhereIsNotBlank().Coalesce();
}
