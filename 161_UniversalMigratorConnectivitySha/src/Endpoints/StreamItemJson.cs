#nullable enable
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// One list or library entry with its path, parent, authors and dates; several JSON names contain
/// dots or differ from the property names, so renaming a property must keep its JsonPropertyName.
/// </summary>
public record StreamItemJson : JsonRecord, IHasId<string>
{
    /// <summary>
    /// The ID of the list item.
    /// </summary>
    [JsonPropertyName("UniqueId")]
    public string? Id { init; get; }

    /// <summary>
    /// The ID of the list that contains the list item.
    /// </summary>
    public string? ParentList_Id { init; get; }

    /// <summary>
    /// The number of child items in the folder.
    /// </summary>
    [JsonPropertyName("ItemChildCount")]
    public string? Child_Items { init; get; }

    /// <summary>
    /// The number of child folders in the folder.
    /// </summary>
    [JsonPropertyName("FolderChildCount")]
    public string? Child_Folders { init; get; }

    /// <summary>
    /// The ID of the user who created the list item.
    /// </summary>
    [JsonPropertyName("Author.Id")]
    public string? Created_By { init; get; }

    /// <summary>
    /// The time when the list item was created.
    /// </summary>
    [JsonPropertyName("Created.")]
    public DateTimeOffset Created_At { init; get; }

    /// <summary>
    /// The ID of the user who made the last modification to the list item.
    /// </summary>
    [JsonPropertyName("Editor.Id")]
    public string? Updated_By { init; get; }

    /// <summary>
    /// The time when the list item was last modified.
    /// </summary>
    [JsonPropertyName("Modified.")]
    public DateTimeOffset Updated_At { init; get; }

    /// <summary>
    /// The ID of the user who has the item checked out; null when the response carries no value for
    /// it.
    /// </summary>
    [JsonPropertyName("CheckoutUser.Id")]
    public string? CheckedOut_By { init; get; }

    /// <summary>
    /// The content type of the list item.
    /// </summary>
    public string? ContentType { init; get; }

    /// <summary>
    /// The content type identifier of the list item.
    /// </summary>
    public string? ContentTypeId { init; get; }

    /// <summary>
    /// The content version of the list item.
    /// </summary>
    public string? ContentVersion { init; get; }

    /// <summary>
    /// The ID of the parent folder item.
    /// </summary>
    [JsonPropertyName("ParentUniqueId")]
    public string? Parent_Id { init; get; }

    /// <summary>
    /// The path of the parent folder.
    /// </summary>
    [JsonPropertyName("FileDirRef")]
    public string? Parent_Path { init; get; }

    /// <summary>
    /// The leaf segment in the server-relative path for that file.
    /// </summary>
    [JsonPropertyName("FileLeafRef")]
    public string? Name { init; get; }

    /// <summary>
    /// The file name of the list item.
    /// </summary>
    [JsonPropertyName("FileLeafRef.Name")]
    public string? FileName { init; get; }

    /// <summary>
    /// The file extension of the list item.
    /// </summary>
    [JsonPropertyName("FileLeafRef.Suffix")]
    public string? FileExtension { init; get; }

    /// <summary>
    /// The server-relative path of the list item.
    /// </summary>
    [JsonPropertyName("FileRef")]
    public string? Full_Path { init; get; }

    /// <summary>
    /// Title of the list item.
    /// </summary>
    [JsonPropertyName("Title")]
    public string? Title { init; get; }

    /// <summary>
    /// Adds the server-relative path to the debugger display, so entries are told apart by
    /// Full_Path.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Full_Path);
    }
}
