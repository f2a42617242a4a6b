using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.DropBox;


/// <summary>
/// Folder listing request. Every field is always sent, and the defaults turn on the media, sharing,
/// mounted and non-downloadable extras.
/// </summary>
public class ListFolderRequest : RequestBase
{
    /// <summary>
    /// An empty string is the default path and is always sent. Callers must set Path for anything
    /// other than the default target.
    /// </summary>
    public string Path { get; init; } = "";


    /// <summary>
    /// If <see langword="true"/>, the list folder operation will be applied recursively to all subfolders and the response
    /// will contain contents of all subfolders.
    /// </summary>
    public bool Recursive { get; init; }


    /// <summary>
    /// If <see langword="true"/>, the response will include files and folders that were deleted.
    /// </summary>
    public bool Include_Deleted { get; init; }


    /// <summary>
    /// If <see langword="true"/>, the response will include the sub-path "media_info" for the file.
    /// </summary>
    public bool Include_Media_Info { get; init; } = true;


    /// <summary>
    /// If <see langword="true"/>, the response will include the field "has_explicit_shared_members" for the file.
    /// </summary>
    public bool Include_Has_Explicit_Shared_Members { get; init; } = true;


    /// <summary>
    /// If <see langword="true"/>, the contents of mounted folders will be included in the results.
    /// </summary>
    public bool Include_Mounted_Folders { get; init; } = true;


    /// <summary>
    /// If <see langword="true"/>, entries that are non-downloadable will be included in the results.
    /// </summary>
    /// <see href="https://www.dropbox.com/developers/reference/non-downloadable-files"/>
    public bool Include_Non_Downloadable_Files { get; init; } = true;


    /// <summary>
    /// The maximum number of results to return per request.
    /// This parameter is optional.
    /// The default value is 2,000.
    /// There is a limit of 2,000 entries or 150 MB (less overhead) per response.
    /// If the event limit is hit before 2,000 entries or the size limit is hit before 150 MB (approximately 130 MB of content
    /// after overhead), the response will be truncated.
    /// This is indicated in the response by setting has_more to <see langword="true"/>.
    /// </summary>
    public int Limit { get; init; } = 2000;


    /// <inheritdoc/>
    protected override object GetNextContent() => new ExpandoObject()
        .AddProperty(Path, nameof(Path))
        .AddProperty(Recursive, nameof(Recursive))
        .AddProperty(Include_Deleted, nameof(Include_Deleted))
        .AddProperty(Include_Media_Info, nameof(Include_Media_Info))
        .AddProperty(Include_Has_Explicit_Shared_Members, nameof(Include_Has_Explicit_Shared_Members))
        .AddProperty(Include_Mounted_Folders, nameof(Include_Mounted_Folders))
        .AddProperty(Include_Non_Downloadable_Files, nameof(Include_Non_Downloadable_Files))
        .AddProperty(Limit, nameof(Limit));
}
